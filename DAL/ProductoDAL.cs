/*
 * Keeps products keyed by codigo_corto, each with prices and two stock counts: shop floor (sala)
 * and storeroom (bodega). Reads select p.* and map it with leer, whose column positions are also
 * relied on by leerLineas for return and purchase lines and by PromocionesDAL. Stock changes come
 * as absolute writes, relative adds, or transfers that move an amount between the two counts in
 * one statement. An adjustment is written as a header by registrarAjuste, followed by product
 * lines tied to the latest header.
 */
using System;
using System.Collections.Generic;
using Entities;
using Microsoft.Data.Sqlite;

namespace DAL
{
    public class ProductoDAL
    {
        /// <summary>
        /// p.* returns producto's columns in table order, which is the order leer expects.
        /// </summary>
        private const string campos = "SELECT p.* FROM producto p ";
        private const string busqueda = "(p.nombre LIKE '%' || @p0 || '%' OR p.codigo_corto = @p0 OR p.codigo_largo = @p0) ";

        /// <summary>Reads the columns of p.* from position 0 on; Precio_final is not stored and takes Precio.</summary>
        internal static Producto leer(SqliteDataReader r)
        {
            // The positions follow the table: short code, long code, name, category, purchase
            // price, price, sala, bodega.
            return new Producto
            {
                Codigo_corto = r.GetInt64(0), Codigo_largo = r.GetInt64(1), Nombre = r[2] as string, Categoria = r[3] as string,
                Precio_entrada = r.GetDecimal(4), Precio = r.GetDecimal(5), Precio_final = r.GetDecimal(5),
                Stock_sala = r.GetDecimal(6), Stock_bodega = r.GetDecimal(7)
            };
        }

        /// <summary>
        /// The lines of a table with the columns codigo, cantidad and precio, read back as
        /// (product, quantity, price).
        /// </summary>
        internal static List<Entities.Tuple<Producto, decimal, decimal>> leerLineas(string tabla, string condicion, params object[] valores)
        {
            // The eight columns of p.* come first, so quantity and price sit at positions 8 and 9.
            // ORDER BY d.rowid returns lines in the order they were written. tabla and condicion
            // are pasted into the SQL as text while values still travel as parameters. The inner
            // JOIN leaves out lines whose product row is absent.
            return Conexion.Leer("SELECT p.*, d.cantidad, d.precio FROM " + tabla + " d JOIN producto p ON p.codigo_corto = d.codigo WHERE " +
                condicion + " ORDER BY d.rowid", r => Entities.Tuple.New(leer(r), r.GetDecimal(8), r.GetDecimal(9)), valores);
        }

        public void agregarProducto(Producto objProducto)
        {
            // There is no column list, so the values must follow producto's column order. OR
            // IGNORE skips a rejected row with no error and no report.
            Conexion.Ejecutar("INSERT OR IGNORE INTO producto VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7)", objProducto.Codigo_corto,
                objProducto.Codigo_largo, objProducto.Nombre, objProducto.Categoria, objProducto.Precio_entrada, objProducto.Precio,
                objProducto.Stock_sala, objProducto.Stock_bodega);
        }

        public void actualizarProducto(Producto objProducto)
        {
            // Stock columns are left alone; they change only through the stock methods below.
            Conexion.Ejecutar("UPDATE producto SET codigo_largo = @p1, nombre = @p2, categoria = @p3, precio_entrada = @p4, precio = @p5 " +
                "WHERE codigo_corto = @p0", objProducto.Codigo_corto, objProducto.Codigo_largo, objProducto.Nombre, objProducto.Categoria,
                objProducto.Precio_entrada, objProducto.Precio);
        }

        public Producto cargarProductoCodigo(long codigo)
        {
            return Conexion.LeerUno(campos + "WHERE p.codigo_corto = @p0", leer, codigo);
        }

        public Producto cargarProductoNombre(string nombre)
        {
            return Conexion.LeerUno(campos + "WHERE p.nombre = @p0", leer, nombre);
        }

        public Producto buscarProductoAuxiliarCodigoLargo(string codigoLargo)
        {
            return Conexion.LeerUno(campos + "WHERE p.codigo_largo = @p0", leer, codigoLargo);
        }

        public bool verificarExistenciaProducto(double codigoLargo)
        {
            // Escalar returns null when no row matches, and that is the only test made.
            return Conexion.Escalar("SELECT 1 FROM producto WHERE codigo_largo = @p0", codigoLargo) != null;
        }

        public List<Producto> buscarProducto(string buscar)
        {
            return Conexion.Leer(campos + "WHERE " + busqueda + "ORDER BY p.nombre", leer, buscar);
        }

        public List<Producto> buscarProductoSalaProductos(string buscar)
        {
            // The same search, limited to products with stock on the shop floor.
            return Conexion.Leer(campos + "WHERE " + busqueda + "AND p.stock_sala > 0 ORDER BY p.nombre", leer, buscar);
        }

        public List<Producto> cargarProductosPorCategoria(string categoria)
        {
            return Conexion.Leer(campos + "WHERE p.categoria = @p0 ORDER BY p.nombre", leer, categoria);
        }

        public int cantidadProductos()
        {
            return Convert.ToInt32(Conexion.Escalar("SELECT COUNT(*) FROM producto"));
        }

        public decimal stockSalaProducto(long codigo)
        {
            // TOTAL gives 0 for an unknown code instead of NULL.
            return Convert.ToDecimal(Conexion.Escalar("SELECT TOTAL(stock_sala) FROM producto WHERE codigo_corto = @p0", codigo));
        }

        /// <summary>Writes the new absolute shop-floor stock of the product.</summary>
        public void descontarStockSala(int codigo, decimal nuevoStock)
        {
            // The caller computes the new figure and this overwrites the stored one: stock 10
            // minus a sale of 3 is passed as 7.
            Conexion.Ejecutar("UPDATE producto SET stock_sala = @p0 WHERE codigo_corto = @p1", nuevoStock, codigo);
        }

        public void actualizarValoresProducto(int codigo, decimal pEntrada, decimal pVenta)
        {
            Conexion.Ejecutar("UPDATE producto SET precio_entrada = @p0, precio = @p1 WHERE codigo_corto = @p2", pEntrada, pVenta, codigo);
        }

        public void updateStock(decimal stockBodega, decimal stockSala, int idProducto)
        {
            Conexion.Ejecutar("UPDATE producto SET stock_bodega = @p0, stock_sala = @p1 WHERE codigo_corto = @p2", stockBodega, stockSala, idProducto);
        }

        public void agregarStock(decimal stock, int idProducto, bool agregarABodega)
        {
            string columna = agregarABodega ? "stock_bodega" : "stock_sala";
            // The column name is one of the two fixed strings above, never input, and the amount
            // is added to what is stored.
            Conexion.Ejecutar("UPDATE producto SET " + columna + " = " + columna + " + @p0 WHERE codigo_corto = @p1", stock, idProducto);
        }

        public void traspasoStockBodegaSala(decimal stock, long idProducto)
        {
            // Both counts change in the same UPDATE, so their sum stays the same: moving 4 from
            // bodega 10 and sala 2 leaves 6 and 6.
            Conexion.Ejecutar("UPDATE producto SET stock_bodega = stock_bodega - @p0, stock_sala = stock_sala + @p0 WHERE codigo_corto = @p1", stock, idProducto);
        }

        public void traspasoStockSalaBodega(decimal stock, long idProducto)
        {
            Conexion.Ejecutar("UPDATE producto SET stock_sala = stock_sala - @p0, stock_bodega = stock_bodega + @p0 WHERE codigo_corto = @p1", stock, idProducto);
        }

        public void registrarAjuste(int idUsuario, string comentario, string tipo)
        {
            Conexion.Ejecutar("INSERT INTO ajuste (id_usuario, comentario, tipo, fecha) VALUES (@p0, @p1, @p2, datetime('now', 'localtime'))",
                idUsuario, comentario, tipo);
        }

        /// <summary>Adds the product line to the latest adjustment.</summary>
        public void registrarProductoAjuste(decimal stockSalaInicial, decimal stockBodegaInicial, decimal stockSalaFinal, decimal stockBodegaFinal, int idProducto)
        {
            // Must follow registrarAjuste. Values fill ajuste_producto in column order: adjustment
            // id, product (@p4), then sala and bodega before, then sala and bodega after. That
            // column order is why the parameters are taken out of sequence.
            Conexion.Ejecutar("INSERT INTO ajuste_producto SELECT MAX(id), @p4, @p0, @p1, @p2, @p3 FROM ajuste",
                stockSalaInicial, stockBodegaInicial, stockSalaFinal, stockBodegaFinal, idProducto);
        }
    }
}
