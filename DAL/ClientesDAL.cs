/*
 * Stores clients and their running debt. Debt changes only through relative updates: agregarDeuda
 * adds to it, and pagoDeuda subtracts from it while logging the payment against a user and a
 * register. The per-register total of those payments is read back through EstadoCajaDAL.
 */
using System;
using System.Collections.Generic;
using Entities;
using Microsoft.Data.Sqlite;

namespace DAL
{
    public class ClientesDAL
    {
        private const string campos = "SELECT id, rut, nombre, rut_empresa, deuda FROM cliente ";

        private static Cliente leer(SqliteDataReader r)
        {
            // GetString needs a non-null rut; name and company rut come back null where the column
            // is NULL.
            return new Cliente { Id = r.GetInt32(0), Rut = r.GetString(1), Nombre = r[2] as string, Rut_empresa = r[3] as string, Deuda = r.GetDecimal(4) };
        }

        public bool insertarCliente(Cliente objCliente)
        {
            return Conexion.Ejecutar("INSERT OR IGNORE INTO cliente (rut, nombre, rut_empresa, deuda) VALUES (@p0, @p1, @p2, @p3)",
                objCliente.Rut, objCliente.Nombre, objCliente.Rut_empresa, objCliente.Deuda) > 0;
        }

        public bool modificarCliente(Cliente objCliente)
        {
            // Debt is left out, so editing a client never resets what they owe.
            return Conexion.Ejecutar("UPDATE OR IGNORE cliente SET rut = @p1, nombre = @p2, rut_empresa = @p3 WHERE id = @p0",
                objCliente.Id, objCliente.Rut, objCliente.Nombre, objCliente.Rut_empresa) > 0;
        }

        public Cliente obtenerClienteRut(string rut)
        {
            return Conexion.LeerUno(campos + "WHERE rut = @p0", leer, rut);
        }

        public Cliente obtenerClienteRutEmpresa(string rut)
        {
            return Conexion.LeerUno(campos + "WHERE rut_empresa = @p0", leer, rut);
        }

        public Cliente obtenerClienteId(int id)
        {
            return Conexion.LeerUno(campos + "WHERE id = @p0", leer, id);
        }

        public List<Cliente> listaCliente()
        {
            return Conexion.Leer(campos + "ORDER BY nombre", leer);
        }

        public List<Cliente> BuscarCliente(string busqueda)
        {
            // The single search value is bound once as @p0 and matched against both rut and name.
            return Conexion.Leer(campos + "WHERE rut LIKE '%' || @p0 || '%' OR nombre LIKE '%' || @p0 || '%' ORDER BY nombre", leer, busqueda);
        }

        public bool agregarDeuda(int idCliente, decimal deuda)
        {
            // Adds to the stored value instead of overwriting it: a debt of 3000 with deuda 500
            // leaves 3500.
            return Conexion.Ejecutar("UPDATE cliente SET deuda = deuda + @p0 WHERE id = @p1", deuda, idCliente) > 0;
        }

        /// <summary>Takes the payment off the client's debt and records it with the user and the register.</summary>
        public bool pagoDeuda(int idCliente, decimal monto, int idUsuario, int idEstadoCaja)
        {
            // Both statements run in one command on one connection. The INSERT ... SELECT form
            // lets the payment row reuse the same parameters.
            return Conexion.Ejecutar("UPDATE cliente SET deuda = deuda - @p1 WHERE id = @p0; " +
                "INSERT INTO pago_deuda (id_cliente, monto, id_usuario, id_estado_caja, fecha) " +
                "SELECT @p0, @p1, @p2, @p3, datetime('now', 'localtime')", idCliente, monto, idUsuario, idEstadoCaja) > 0;
        }

        public int totalDeudaPagadaEC(int idEstadoCaja)
        {
            // Convert.ToInt32 rounds the decimal total to the nearest whole number, with halves
            // going to the even one: 1250.5 gives 1250.
            return Convert.ToInt32(new EstadoCajaDAL().PagoDeudaPorEstadoCaja(idEstadoCaja));
        }
    }
}
