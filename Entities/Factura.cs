/*
 * Holds an invoice row for sales, credit notes or purchases, linked to a supplier, a client or a
 * sale number.
 */
namespace Entities
{
    public class Factura
    {
        public int Id { get; set; }
        public long Numero_factura { get; set; }
        public int Id_proveedor { get; set; }
        public int Id_cliente { get; set; }
        public int Numero_venta { get; set; }
        public System.DateTime Fecha { get; set; }
        public decimal Total { get; set; }
    }
}
