/*
 * Holds one register session or one day, whose id a register carries in Id_jornada. It records who
 * opened it, when it started and ended, the cash at each end, and the first and last receipt,
 * invoice and sale numbers.
 */
namespace Entities
{
    public class EstadoCaja
    {
        public int Id { get; set; }
        public int Id_jornada { get; set; }
        public int Id_usuario { get; set; }
        public System.DateTime Fecha_inicio { get; set; }
        public System.DateTime Fecha_fin { get; set; }
        public decimal Monto_inicial { get; set; }
        public decimal Monto_final { get; set; }
        public int Boleta_inicial { get; set; }
        public int Factura_inicial { get; set; }
        public int Venta_inicial { get; set; }
        public int Boleta_final { get; set; }
        public int Factura_final { get; set; }
        public int Venta_final { get; set; }
    }
}
