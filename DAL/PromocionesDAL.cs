/*
 * Manages discount promotions with start and end dates, and the products each one covers.
 * crearPromocion stores a promotion, and productosPromocion then links products to the newest one,
 * so those calls must run in that order. The listings sort promotions into current, pending and
 * expired by comparing today's local date with the stored dates, day by day.
 */
using System;
using System.Collections.Generic;
using Entities;
using Microsoft.Data.Sqlite;

namespace DAL
{
    public class PromocionesDAL
    {
        private const string campos = "SELECT id, nombre, fecha_inicio, fecha_fin, descuento FROM promocion ";
        /// <summary>
        /// Today's local date as yyyy-MM-dd text, compared against date() of the stored values.
        /// </summary>
        private const string hoy = "date('now', 'localtime') ";

        private static Promocion leer(SqliteDataReader r)
        {
            return new Promocion { Id = r.GetInt32(0), Nombre = r.GetString(1), Fecha_inicio = Conexion.Fecha(r, 2), Fecha_fin = Conexion.Fecha(r, 3), Descuento = r.GetDecimal(4) };
        }

        /// <summary>True when stored, false when the name is taken, null when it ends before it starts (nothing stored).</summary>
        public bool? crearPromocion(Promocion objPromo)
        {
            // A start equal to the end passes this check.
            if (objPromo.Fecha_fin < objPromo.Fecha_inicio)
            {
                return null;
            }
            return Conexion.Ejecutar("INSERT OR IGNORE INTO promocion (nombre, fecha_inicio, fecha_fin, descuento) VALUES (@p0, @p1, @p2, @p3)",
                objPromo.Nombre, objPromo.Fecha_inicio, objPromo.Fecha_fin, objPromo.Descuento) > 0;
        }

        public List<Promocion> listarPromociones()
        {
            return Conexion.Leer(campos + "ORDER BY id", leer);
        }

        public Promocion obtenerPromo(int idPromo)
        {
            return Conexion.LeerUno(campos + "WHERE id = @p0", leer, idPromo);
        }

        public void eliminarPromo(int idPromo)
        {
            // The links are deleted first, then the promotion, in one command.
            Conexion.Ejecutar("DELETE FROM promocion_producto WHERE id_promocion = @p0; DELETE FROM promocion WHERE id = @p0", idPromo);
        }

        public int ultimaPromo()
        {
            return Convert.ToInt32(Conexion.Escalar("SELECT IFNULL(MAX(id), 0) FROM promocion"));
        }

        /// <summary>Links the product to the latest promotion.</summary>
        public void productosPromocion(int codProd)
        {
            // promocion_producto takes the promotion id, then the product code. The promotion with
            // the highest id at that moment receives the link.
            Conexion.Ejecutar("INSERT INTO promocion_producto SELECT MAX(id), @p0 FROM promocion", codProd);
        }

        public List<Producto> listarProductosPromo(int idPromo)
        {
            // p.* comes first in the select, so ProductoDAL.leer maps it directly.
            return Conexion.Leer("SELECT p.* FROM promocion_producto pp JOIN producto p ON p.codigo_corto = pp.codigo WHERE pp.id_promocion = @p0 " +
                "ORDER BY p.nombre", ProductoDAL.leer, idPromo);
        }

        public List<Promocion> buscarPromocion(string busqueda)
        {
            return Conexion.Leer(campos + "WHERE nombre LIKE '%' || @p0 || '%' ORDER BY id", leer, busqueda);
        }

        /// <summary>The promotion if today lies within its dates, else null.</summary>
        public Promocion buscarPromocionVigente(int idPromocion)
        {
            // date() on both sides compares whole days, so a promotion is still current on its
            // last day whatever end time was stored.
            return Conexion.LeerUno(campos + "WHERE id = @p0 AND " + hoy + "BETWEEN date(fecha_inicio) AND date(fecha_fin)", leer, idPromocion);
        }

        public List<Promocion> listarPromocionesVigentes()
        {
            return Conexion.Leer(campos + "WHERE " + hoy + "BETWEEN date(fecha_inicio) AND date(fecha_fin) ORDER BY id", leer);
        }

        public List<Promocion> listarPromocionesPendientes()
        {
            // With start not after end, on any given day a promotion falls in exactly one of the
            // current, pending or expired lists.
            return Conexion.Leer(campos + "WHERE " + hoy + "< date(fecha_inicio) ORDER BY id", leer);
        }

        public List<Promocion> listarPromocionesVencidas()
        {
            return Conexion.Leer(campos + "WHERE " + hoy + "> date(fecha_fin) ORDER BY id", leer);
        }
    }
}
