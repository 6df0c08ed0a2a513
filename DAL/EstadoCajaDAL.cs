/*
 * Opens and closes business days and the cash registers within them, and reads them back. A day
 * starts with iniciarDia. Registers start with iniciarCaja under that day's id and close with
 * cerrarCaja, and the day closes with cerrarDia. A row is open while its fecha_fin is NULL. Both
 * tables are read through the same leer by lining up their columns, and debt payments are totalled
 * here per register or per day.
 */
using System;
using System.Collections.Generic;
using Entities;
using Microsoft.Data.Sqlite;

namespace DAL
{
    /// <summary>
    /// Days (table jornada) and cash registers (table estado_caja). A day is read as an EstadoCaja
    /// with Id_jornada and Monto_inicial at 0 and its venta total in Monto_final.
    /// </summary>
    public class EstadoCajaDAL
    {
        /// <summary>
        /// Column positions here must match leer, and jornadas mirrors them so one reader serves
        /// both tables.
        /// </summary>
        private const string cajas = "SELECT id, id_jornada, id_usuario, fecha_inicio, fecha_fin, monto_inicial, monto_final, boleta_inicial, " +
            "factura_inicial, venta_inicial, boleta_final, factura_final, venta_final FROM estado_caja ";
        /// <summary>
        /// Literal 0 fills the day-id and opening-amount positions, which a day does not have.
        /// </summary>
        private const string jornadas = "SELECT id, 0, id_usuario, fecha_inicio, fecha_fin, 0, venta_total, boleta_inicial, " +
            "factura_inicial, venta_inicial, boleta_final, factura_final, venta_final FROM jornada ";

        private static EstadoCaja leer(SqliteDataReader r)
        {
            // Each GetInt32 and GetDecimal reads a fixed position of cajas or jornadas. Both dates
            // go through Conexion.Fecha, so the fecha_fin of an open row reads as
            // DateTime.MinValue.
            return new EstadoCaja
            {
                Id = r.GetInt32(0), Id_jornada = r.GetInt32(1), Id_usuario = r.GetInt32(2), Fecha_inicio = Conexion.Fecha(r, 3),
                Fecha_fin = Conexion.Fecha(r, 4), Monto_inicial = r.GetDecimal(5), Monto_final = r.GetDecimal(6),
                Boleta_inicial = r.GetInt32(7), Factura_inicial = r.GetInt32(8), Venta_inicial = r.GetInt32(9),
                Boleta_final = r.GetInt32(10), Factura_final = r.GetInt32(11), Venta_final = r.GetInt32(12)
            };
        }

        public int iniciarDia(int boletaInicial, int facturaInicial, int ventaInicial)
        {
            // RETURNING id makes the insert yield the new row id, which Escalar hands back as the
            // first column of the first row.
            return Convert.ToInt32(Conexion.Escalar("INSERT INTO jornada (fecha_inicio, boleta_inicial, factura_inicial, venta_inicial) " +
                "VALUES (datetime('now', 'localtime'), @p0, @p1, @p2) RETURNING id", boletaInicial, facturaInicial, ventaInicial));
        }

        public void cerrarDia(int id, decimal ventaTotal, int boletaFinal, int facturaFinal, int ventaFinal, int idUsuario)
        {
            // The user is written only when the day is closed.
            Conexion.Ejecutar("UPDATE jornada SET fecha_fin = datetime('now', 'localtime'), venta_total = @p1, boleta_final = @p2, " +
                "factura_final = @p3, venta_final = @p4, id_usuario = @p5 WHERE id = @p0", id, ventaTotal, boletaFinal, facturaFinal, ventaFinal, idUsuario);
        }

        public int iniciarCaja(int idUsuario, int idJornada, decimal montoInicial, int boletaInicial, int facturaInicial, int ventaInicial)
        {
            // The parameter order differs from the method's: @p0 is the day id and @p1 the user.
            return Convert.ToInt32(Conexion.Escalar("INSERT INTO estado_caja (id_jornada, id_usuario, fecha_inicio, monto_inicial, boleta_inicial, " +
                "factura_inicial, venta_inicial) VALUES (@p0, @p1, datetime('now', 'localtime'), @p2, @p3, @p4, @p5) RETURNING id",
                idJornada, idUsuario, montoInicial, boletaInicial, facturaInicial, ventaInicial));
        }

        public void cerrarCaja(int id, decimal montoFinal, int boletaFinal, int facturaFinal, int ventaFinal)
        {
            Conexion.Ejecutar("UPDATE estado_caja SET fecha_fin = datetime('now', 'localtime'), monto_final = @p1, boleta_final = @p2, " +
                "factura_final = @p3, venta_final = @p4 WHERE id = @p0", id, montoFinal, boletaFinal, facturaFinal, ventaFinal);
        }

        public int idDiaAbierto()
        {
            // An open day has no fecha_fin. With several open, the highest id wins, and IFNULL
            // gives 0 when none is open.
            return Convert.ToInt32(Conexion.Escalar("SELECT IFNULL(MAX(id), 0) FROM jornada WHERE fecha_fin IS NULL"));
        }

        public int idCajaAbierta()
        {
            return Convert.ToInt32(Conexion.Escalar("SELECT IFNULL(MAX(id), 0) FROM estado_caja WHERE fecha_fin IS NULL"));
        }

        public List<EstadoCaja> listarEstadosCajaJornada(int idJornada)
        {
            return Conexion.Leer(cajas + "WHERE id_jornada = @p0 ORDER BY id", leer, idJornada);
        }

        public EstadoCaja obtenerEstadoCaja(int idEstadoCaja)
        {
            return Conexion.LeerUno(cajas + "WHERE id = @p0", leer, idEstadoCaja);
        }

        public EstadoCaja obtenerEstadoJornada(int idJornada)
        {
            return Conexion.LeerUno(jornadas + "WHERE id = @p0", leer, idJornada);
        }

        /// <summary>The final amount of the latest closed register, "0" when none is closed.</summary>
        public string ultimoMontoConocido()
        {
            object monto = Conexion.Escalar("SELECT monto_final FROM estado_caja WHERE fecha_fin IS NOT NULL ORDER BY id DESC LIMIT 1");
            // Invariant culture keeps a dot as the decimal separator whatever the machine's
            // culture: 15000.5 gives "15000.5".
            return monto == null ? "0" : Convert.ToString(monto, System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>Every register as (id, start, day id, name of the user who opened it), newest first.</summary>
        public List<Entities.Tuple<int, DateTime, int, string>> estadosCajaRegistroGastos()
        {
            // LEFT JOIN keeps registers whose user row is absent, with the name then null.
            return Conexion.Leer("SELECT e.id, e.fecha_inicio, e.id_jornada, u.nombre FROM estado_caja e LEFT JOIN usuario u ON u.id = e.id_usuario " +
                "ORDER BY e.id DESC", r => Entities.Tuple.New(r.GetInt32(0), Conexion.Fecha(r, 1), r.GetInt32(2), r[3] as string));
        }

        /// <summary>Hours since the latest day was closed, 0 when none is.</summary>
        public decimal horasDesdeUltimaZ()
        {
            // julianday differences are in days, so 1.5 days gives 36 hours. MAX over fecha_fin
            // works because stored dates use yyyy-MM-dd HH:mm:ss, which sorts in time order.
            return Convert.ToDecimal(Conexion.Escalar("SELECT IFNULL((julianday('now', 'localtime') - julianday(MAX(fecha_fin))) * 24, 0) FROM jornada"));
        }

        public List<string> UsuariosPorEstadoJornada(int idJornada)
        {
            // DISTINCT lists a user once even if they opened several registers that day; the inner
            // JOIN leaves out registers with no matching user.
            return Conexion.Leer("SELECT DISTINCT u.nombre FROM estado_caja e JOIN usuario u ON u.id = e.id_usuario WHERE e.id_jornada = @p0 " +
                "ORDER BY u.nombre", r => r[0] as string, idJornada);
        }

        public decimal PagoDeudaPorEstadoCaja(int idCaja)
        {
            // TOTAL returns 0.0 when no payment matches, where SUM would return NULL, so Convert
            // always receives a number.
            return Convert.ToDecimal(Conexion.Escalar("SELECT TOTAL(monto) FROM pago_deuda WHERE id_estado_caja = @p0", idCaja));
        }

        public decimal PagoDeudaPorEstadoJornada(int idJornada)
        {
            // Adds up the payments of every register that belongs to the day.
            return Convert.ToDecimal(Conexion.Escalar("SELECT TOTAL(monto) FROM pago_deuda WHERE id_estado_caja IN " +
                "(SELECT id FROM estado_caja WHERE id_jornada = @p0)", idJornada));
        }
    }
}
