/*
 * Holds a supplier: its id, its rut and its company name.
 */
namespace Entities
{
    public class Proveedor
    {
        public int Id { get; set; }
        public string Rut { get; set; }
        public string Empresa { get; set; }
    }
}
