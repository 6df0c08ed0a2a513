/*
 * Persists sales, their lines and their payments in separate tables that all carry the sale
 * number. It also stores invoice-style documents in factura, with their lines in factura_producto.
 * Each method makes one or a few calls to Conexion. guardar and listar take the kind of factura
 * row as an argument, and they are internal, so the whole assembly can use them. The sums use
 * TOTAL, so a register or sale with no rows gives 0 rather than NULL.
 */
using System;
using System.Collections.Generic;
using Entities;
using Microsoft.Data.Sqlite;

namespace DAL
{
    /// <summary>
    /// Sales with their lines and payments. Sales invoices, credit notes and the purchases of
    /// ComprasDAL share the table factura, told apart by its column tipo.
    /// </summary>
    public class VentaDAL
    {
        private const string facturas = "SELECT id, numero_factura, id_proveedor, id_cliente, numero_venta, fecha, total FROM factura " +
            "WHERE tipo = @p0 AND date(fecha) BETWEEN @p1 AND @p2 ";

        private static Venta leer(SqliteDataReader r)
        {
            // The ordinals follow the SELECT in ventaTotalPorEstadoCaja, the one query that uses
            // this reader.
            return new Venta { Numero_venta = r.GetInt32(0), Fecha = Conexion.Fecha(r, 1), Total = r.GetDecimal(2), Medio = r[3] as string, Id_estado_caja = r.GetInt32(4), Id_usuario = r.GetInt32(5) };
        }

        private static Factura leerFactura(SqliteDataReader r)
        {
            return new Factura
            {
                Id = r.GetInt32(0), Numero_factura = r.GetInt64(1), Id_proveedor = r.GetInt32(2), Id_cliente = r.GetInt32(3),
                Numero_venta = r.GetInt32(4), Fecha = Conexion.Fecha(r, 5), Total = r.GetDecimal(6)
            };
        }

        /// <summary>Stores an invoice of the kind given with its (product code, quantity, price) lines.</summary>
        internal static bool guardar(string tipo, Factura factura, List<Entities.Tuple<int, decimal, decimal>> lineas)
        {
            // RETURNING id makes the insert yield the new row's id, and each line below is stored
            // under that id.
            int id = Convert.ToInt32(Conexion.Escalar("INSERT INTO factura (tipo, numero_factura, id_proveedor, id_cliente, numero_venta, fecha, total) " +
                "VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6) RETURNING id", tipo, factura.Numero_factura, factura.Id_proveedor,
                factura.Id_cliente, factura.Numero_venta, factura.Fecha, factura.Total));
            foreach (Entities.Tuple<int, decimal, decimal> linea in lineas)
            {
                // VALUES has no column list, so the arguments follow the table's column order: the
                // invoice id, then the tuple's three items.
                Conexion.Ejecutar("INSERT INTO factura_producto VALUES (@p0, @p1, @p2, @p3)", id, linea.Item1, linea.Item2, linea.Item3);
            }
            return id > 0;
        }

        /// <summary>The invoices of the kind given between two days yyyy-MM-dd, both included, and for a supplier when one is given.</summary>
        internal static List<Factura> listar(string tipo, string fechaInicio, string fechaFin, int? idProveedor = null)
        {
            // The supplier filter is added only when an id is given, but idProveedor is passed as
            // the fourth argument either way. Sorting by id after fecha gives rows with the same
            // fecha a fixed order.
            string sql = facturas + (idProveedor == null ? "" : "AND id_proveedor = @p3 ") + "ORDER BY fecha, id";
            return Conexion.Leer(sql, leerFactura, tipo, fechaInicio, fechaFin, idProveedor);
        }

        public void guardarVenta(Venta objVenta)
        {
            // fecha comes from SQLite's local clock, so objVenta.Fecha is not used.
            Conexion.Ejecutar("INSERT INTO venta (fecha, total, medio, id_estado_caja, id_usuario) VALUES (datetime('now', 'localtime'), @p0, @p1, @p2, @p3)",
                objVenta.Total, objVenta.Medio, objVenta.Id_estado_caja, objVenta.Id_usuario);
        }

        public int obtenerUltimoIdVenta()
        {
            // IFNULL turns the MAX of an empty table into 0.
            return Convert.ToInt32(Conexion.Escalar("SELECT IFNULL(MAX(numero_venta), 0) FROM venta"));
        }

        public void guardarDetalleVenta(long codigo, decimal cantidad, int numeroVenta, decimal precio, decimal precioFinal, bool fueraDeLista)
        {
            // numeroVenta fills the table's first column even though it is the method's third
            // parameter.
            Conexion.Ejecutar("INSERT INTO detalle_venta VALUES (@p0, @p1, @p2, @p3, @p4, @p5)", numeroVenta, codigo, cantidad, precio, precioFinal, fueraDeLista);
        }

        public void registrarTicket(long cantidad, decimal valor, int numeroVenta)
        {
            // The sale number fills the first column, which is the column montoTicketsPorVenta
            // filters on as numero_venta.
            Conexion.Ejecutar("INSERT INTO ticket VALUES (@p0, @p1, @p2)", numeroVenta, cantidad, valor);
        }

        public void registrarRedCompra(long numeroVoucher, decimal valor, string tipo, int numeroVenta)
        {
            Conexion.Ejecutar("INSERT INTO red_compra VALUES (@p0, @p1, @p2, @p3)", numeroVenta, numeroVoucher, valor, tipo);
        }

        public void registrarCheque(long numeroCheque, decimal valor, int numeroVenta)
        {
            Conexion.Ejecutar("INSERT INTO cheque VALUES (@p0, @p1, @p2)", numeroVenta, numeroCheque, valor);
        }

        public void agregarDescuento(int numeroVenta, decimal valor, int idUsuario)
        {
            Conexion.Ejecutar("INSERT INTO descuento VALUES (@p0, @p1, @p2)", numeroVenta, valor, idUsuario);
        }

        /// <summary>The sum of quantity times value of the tickets that paid the sale.</summary>
        public decimal montoTicketsPorVenta(int numeroVenta)
        {
            // TOTAL gives 0 when no ticket matches. For example, rows (3, 1000) and (1, 500) give
            // 3500.
            return Convert.ToDecimal(Conexion.Escalar("SELECT TOTAL(cantidad * valor) FROM ticket WHERE numero_venta = @p0", numeroVenta));
        }

        public List<Venta> ventaTotalPorEstadoCaja(int idEstadoCaja)
        {
            return Conexion.Leer("SELECT numero_venta, fecha, total, medio, id_estado_caja, id_usuario FROM venta WHERE id_estado_caja = @p0 " +
                "ORDER BY numero_venta", leer, idEstadoCaja);
        }

        public decimal totalVentaPorEstadoCaja(int idEstadoCaja)
        {
            return Convert.ToDecimal(Conexion.Escalar("SELECT TOTAL(total) FROM venta WHERE id_estado_caja = @p0", idEstadoCaja));
        }

        public decimal montoTotalPorCaja(int idCaja)
        {
            // Gives the same figure as totalVentaPorEstadoCaja for the same id.
            return totalVentaPorEstadoCaja(idCaja);
        }

        /// <summary>The ids of the registers of a day.</summary>
        public List<int> listaIdPorDia(int idDia)
        {
            // The lambda reads the first column, so the result is the register ids in ascending
            // order.
            return Conexion.Leer("SELECT id FROM estado_caja WHERE id_jornada = @p0 ORDER BY id", r => r.GetInt32(0), idDia);
        }

        public bool guardarFactura(Factura factura, List<Entities.Tuple<int, decimal, decimal>> listaTupla)
        {
            // The kind "venta" keeps sales invoices apart from credit notes, which are stored as
            // "nota" in the same table.
            return guardar("venta", factura, listaTupla);
        }

        public bool guardarNotaCredito(Factura factura, List<Entities.Tuple<int, decimal, decimal>> listaTupla)
        {
            return guardar("nota", factura, listaTupla);
        }

        public List<Factura> listaFacturasFiltrado(string fechaInicio, string fechaFin)
        {
            return listar("venta", fechaInicio, fechaFin);
        }

        public List<Factura> listaNotasCreditoFiltrado(string fechaInicio, string fechaFin)
        {
            return listar("nota", fechaInicio, fechaFin);
        }

        public List<Entities.Tuple<Producto, decimal, decimal>> listaProductoFactura(int idFactura)
        {
            // Delegates to ProductoDAL.leerLineas with table factura_producto and a filter on its
            // invoice id.
            return ProductoDAL.leerLineas("factura_producto", "d.id_factura = @p0", idFactura);
        }
    }
}
