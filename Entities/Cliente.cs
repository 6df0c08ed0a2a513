/*
 * Holds a client: id, rut, name, a company rut and the debt still owed.
 */
namespace Entities
{
    public class Cliente
    {
        public int Id { get; set; }
        public string Rut { get; set; }
        public string Nombre { get; set; }
        public string Rut_empresa { get; set; }
        public decimal Deuda { get; set; }
    }
}
