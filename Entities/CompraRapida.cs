/*
 * Holds a quick purchase: its id, date and total amount.
 */
namespace Entities
{
    public class CompraRapida
    {
        public int Id { get; set; }
        public System.DateTime Fecha { get; set; }
        public decimal Total { get; set; }
    }
}
