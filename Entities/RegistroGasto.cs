/*
 * Holds an expense charged to a register session, with its description, amount and time.
 */
namespace Entities
{
    public class RegistroGasto
    {
        public int Id { get; set; }
        public int Id_estado_caja { get; set; }
        public string Descripcion { get; set; }
        public decimal Monto { get; set; }
        public System.DateTime Fecha { get; set; }
    }
}
