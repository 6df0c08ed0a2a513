/*
 * Stores and lists purchases by passing a fixed kind, 'compra' or 'rapida', to VentaDAL, which
 * keeps both kinds in one table. A quick purchase is wrapped into a Factura on the way in and
 * unwrapped on the way out. Lines come back through ProductoDAL.leerLineas as (product, quantity,
 * price).
 */
using System.Collections.Generic;
using Entities;

namespace DAL
{
    /// <summary>Supplier invoices (kind 'compra') and quick purchases (kind 'rapida') in the table factura of VentaDAL.</summary>
    public class ComprasDAL
    {
        public bool guardarFactura(Factura factura, List<Entities.Tuple<int, decimal, decimal>> listaTupla)
        {
            return VentaDAL.guardar("compra", factura, listaTupla);
        }

        public bool guardarCompraRapida(CompraRapida compra, List<Entities.Tuple<int, decimal, decimal>> listaTupla)
        {
            // Only the date and total of a quick purchase are carried; the other Factura fields
            // keep their defaults.
            return VentaDAL.guardar("rapida", new Factura { Fecha = compra.Fecha, Total = compra.Total }, listaTupla);
        }

        public List<Factura> listaFacturasFiltrado(string fechaInicio, string fechaFin)
        {
            return VentaDAL.listar("compra", fechaInicio, fechaFin);
        }

        public List<Factura> listaFacturasFiltrado(int idProveedor, string fechaInicio, string fechaFin)
        {
            return VentaDAL.listar("compra", fechaInicio, fechaFin, idProveedor);
        }

        public List<CompraRapida> listaComprasRapidasFiltrado(string fechaInicio, string fechaFin)
        {
            // Copies back just Id, Fecha and Total, the same fields saved by guardarCompraRapida.
            return VentaDAL.listar("rapida", fechaInicio, fechaFin).ConvertAll(f => new CompraRapida { Id = f.Id, Fecha = f.Fecha, Total = f.Total });
        }

        /// <summary>The lines of a supplier's invoice, known by its number together with the supplier.</summary>
        public List<Entities.Tuple<Producto, decimal, decimal>> listaProductoFactura(double numeroFactura, int idProveedor)
        {
            // The IN subquery collects the lines of every 'compra' invoice that has that number
            // and supplier.
            return ProductoDAL.leerLineas("factura_producto", "d.id_factura IN (SELECT id FROM factura WHERE tipo = 'compra' " +
                "AND numero_factura = @p0 AND id_proveedor = @p1)", numeroFactura, idProveedor);
        }

        public List<Entities.Tuple<Producto, decimal, decimal>> listaProductoCompraRapida(int idCompraRapida)
        {
            // The id alone picks the lines, since both kinds share factura_producto.
            return ProductoDAL.leerLineas("factura_producto", "d.id_factura = @p0", idCompraRapida);
        }
    }
}
