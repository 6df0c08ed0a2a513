/*
 * Holds a category row: its numeric id and its name.
 */
namespace Entities
{
    public class Categoria
    {
        public int Id { get; set; }
        public string Nombre { get; set; }
    }
}
