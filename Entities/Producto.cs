/*
 * Holds a product: its short and long codes, its category name, its entry, list and final prices,
 * and its stock on the shop floor and in the warehouse, both as decimals.
 */
namespace Entities
{
    public class Producto
    {
        public long Codigo_corto { get; set; }
        public long Codigo_largo { get; set; }
        public string Nombre { get; set; }
        public string Categoria { get; set; }
        public decimal Precio_entrada { get; set; }
        public decimal Precio { get; set; }
        public decimal Precio_final { get; set; }
        public decimal Stock_sala { get; set; }
        public decimal Stock_bodega { get; set; }
    }
}
