/*
 * Holds a return: the id of the user, the value returned, a comment and its date.
 */
namespace Entities
{
    public class Devolucion
    {
        public int Id { get; set; }
        public int Id_usuario { get; set; }
        public decimal Valor { get; set; }
        public string Comentario { get; set; }
        public System.DateTime Fecha { get; set; }
    }
}
