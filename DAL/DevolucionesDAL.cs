/*
 * Records product returns as a header row (user, value, comment and local time) followed by
 * product lines. insertDevolucion must run before insertProductoDevolucion, because the lines
 * attach to whichever return has the highest id at that moment. Lines are read back through
 * ProductoDAL.leerLineas.
 */
using System.Collections.Generic;
using Entities;
using Microsoft.Data.Sqlite;

namespace DAL
{
    public class DevolucionesDAL
    {
        private const string campos = "SELECT id, id_usuario, valor, comentario, fecha FROM devolucion ";

        private static Devolucion leer(SqliteDataReader r)
        {
            // Comentario is null where the column is NULL; a missing date becomes
            // DateTime.MinValue through Conexion.Fecha.
            return new Devolucion { Id = r.GetInt32(0), Id_usuario = r.GetInt32(1), Valor = r.GetDecimal(2), Comentario = r[3] as string, Fecha = Conexion.Fecha(r, 4) };
        }

        public bool insertDevolucion(int idUsuario, decimal valor, string comentario)
        {
            return Conexion.Ejecutar("INSERT INTO devolucion (id_usuario, valor, comentario, fecha) VALUES (@p0, @p1, @p2, datetime('now', 'localtime'))",
                idUsuario, valor, comentario) > 0;
        }

        /// <summary>Adds the product line to the latest return.</summary>
        public bool insertProductoDevolucion(long idProducto, decimal cantidad, decimal precio)
        {
            // There is no column list, so the values fill devolucion_producto in its own column
            // order: return id, then code, quantity and price.
            return Conexion.Ejecutar("INSERT INTO devolucion_producto SELECT MAX(id), @p0, @p1, @p2 FROM devolucion",
                idProducto, cantidad, precio) > 0;
        }

        public List<Devolucion> listarDevoluciones()
        {
            // Sorted by highest id first, so the newest return leads.
            return Conexion.Leer(campos + "ORDER BY id DESC", leer);
        }

        public Devolucion obtenerDevolucion(int idDevolucion)
        {
            return Conexion.LeerUno(campos + "WHERE id = @p0", leer, idDevolucion);
        }

        public List<Entities.Tuple<Producto, decimal, decimal>> productosDevolucion(int idDevolucion)
        {
            return ProductoDAL.leerLineas("devolucion_producto", "d.id_devolucion = @p0", idDevolucion);
        }

        public List<Devolucion> buscarDevolucionIdUsuario(int idUsuario)
        {
            return Conexion.Leer(campos + "WHERE id_usuario = @p0 ORDER BY id DESC", leer, idUsuario);
        }

        /// <summary>The returns from day fechaInicio to day fechaFin (yyyy-MM-dd), both included.</summary>
        public List<Devolucion> buscarDevolucionFechas(string fechaInicio, string fechaFin)
        {
            // date() drops the time, so a return made late on the end day still counts. BETWEEN
            // compares text, which is why both bounds must follow that pattern.
            return Conexion.Leer(campos + "WHERE date(fecha) BETWEEN @p0 AND @p1 ORDER BY id DESC", leer, fechaInicio, fechaFin);
        }
    }
}
