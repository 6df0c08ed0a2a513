/*
 * Holds a sale: its number, time, total and payment medium, and the register session and user it
 * belongs to.
 */
namespace Entities
{
    public class Venta
    {
        public int Numero_venta { get; set; }
        public System.DateTime Fecha { get; set; }
        public decimal Total { get; set; }
        public string Medio { get; set; }
        public int Id_estado_caja { get; set; }
        public int Id_usuario { get; set; }
    }
}
