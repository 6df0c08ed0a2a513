/*
 * Reads and writes rows of table gasto through the static helpers of Conexion, and maps each row
 * to a RegistroGasto with leer. The queries share the column list in campos, so leer can read the
 * columns by position, and every list comes back ordered by fecha.
 */
using System;
using System.Collections.Generic;
using Entities;
using Microsoft.Data.Sqlite;

namespace DAL
{
    public class RegistroGastoDAL
    {
        /// <summary>
        /// The column order here fixes the ordinals that leer reads, so the two must change
        /// together.
        /// </summary>
        private const string campos = "SELECT id, id_estado_caja, descripcion, monto, fecha FROM gasto ";

        private static RegistroGasto leer(SqliteDataReader r)
        {
            // r[2] as string leaves Descripcion null when the column holds NULL.
            return new RegistroGasto { Id = r.GetInt32(0), Id_estado_caja = r.GetInt32(1), Descripcion = r[2] as string, Monto = r.GetDecimal(3), Fecha = Conexion.Fecha(r, 4) };
        }

        public bool insertarGasto(RegistroGasto objGasto)
        {
            return Conexion.Ejecutar("INSERT INTO gasto (id_estado_caja, descripcion, monto, fecha) VALUES (@p0, @p1, @p2, @p3)",
                objGasto.Id_estado_caja, objGasto.Descripcion, objGasto.Monto, objGasto.Fecha) > 0;
        }

        public bool modificarGasto(RegistroGasto objGasto)
        {
            // Id is passed first because the WHERE clause uses @p0, and the method returns false
            // when no row has that id.
            return Conexion.Ejecutar("UPDATE gasto SET id_estado_caja = @p1, descripcion = @p2, monto = @p3, fecha = @p4 WHERE id = @p0",
                objGasto.Id, objGasto.Id_estado_caja, objGasto.Descripcion, objGasto.Monto, objGasto.Fecha) > 0;
        }

        public RegistroGasto obtenerGasto(int id)
        {
            return Conexion.LeerUno(campos + "WHERE id = @p0", leer, id);
        }

        public List<RegistroGasto> listaGastos()
        {
            return Conexion.Leer(campos + "ORDER BY fecha", leer);
        }

        public List<RegistroGasto> listaGastosPorEC(int idEC)
        {
            return Conexion.Leer(campos + "WHERE id_estado_caja = @p0 ORDER BY fecha", leer, idEC);
        }

        /// <summary>The expenses from the day of ini to the day of fin, both included.</summary>
        public List<RegistroGasto> buscarRegistro(DateTime ini, DateTime fin)
        {
            // date() drops the time of day, so an expense at 18:30 on 10 March is found when ini
            // and fin are both 10 March.
            return Conexion.Leer(campos + "WHERE date(fecha) BETWEEN date(@p0) AND date(@p1) ORDER BY fecha", leer, ini, fin);
        }
    }
}
