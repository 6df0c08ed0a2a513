/*
 * Holds a promotion: its name, the days it starts and ends, and its discount.
 */
namespace Entities
{
    public class Promocion
    {
        public int Id { get; set; }
        public string Nombre { get; set; }
        public System.DateTime Fecha_inicio { get; set; }
        public System.DateTime Fecha_fin { get; set; }
        public decimal Descuento { get; set; }
    }
}
