/*
 * Stores suppliers by rut and company name, and finds them by id, rut, company or a partial
 * search. Inserts and edits use OR IGNORE, so a rejected row is skipped instead of raising an
 * error.
 */
using System.Collections.Generic;
using Entities;
using Microsoft.Data.Sqlite;

namespace DAL
{
    public class ProveedorDAL
    {
        private const string campos = "SELECT id, rut, empresa FROM proveedor ";

        private static Proveedor leer(SqliteDataReader r)
        {
            return new Proveedor { Id = r.GetInt32(0), Rut = r.GetString(1), Empresa = r[2] as string };
        }

        public void agregarProveedor(Proveedor objProveedor)
        {
            // Returns nothing, so a skipped insert goes unreported; verificarExistenciaProveedor
            // can be checked first.
            Conexion.Ejecutar("INSERT OR IGNORE INTO proveedor (rut, empresa) VALUES (@p0, @p1)", objProveedor.Rut, objProveedor.Empresa);
        }

        public bool verificarExistenciaProveedor(string rut)
        {
            // True when a lookup by rut finds a row.
            return obtenerProveedorRut(rut) != null;
        }

        public List<Proveedor> listaProveedores()
        {
            return Conexion.Leer(campos + "ORDER BY empresa", leer);
        }

        public List<Proveedor> buscarProveedor(string buscar)
        {
            // @p0 serves both columns, matching anywhere in the rut or the company name.
            return Conexion.Leer(campos + "WHERE rut LIKE '%' || @p0 || '%' OR empresa LIKE '%' || @p0 || '%' ORDER BY empresa", leer, buscar);
        }

        public Proveedor cargarProveedorEmpresa(string empresa)
        {
            return Conexion.LeerUno(campos + "WHERE empresa = @p0", leer, empresa);
        }

        public Proveedor cargarProveedorId(int id)
        {
            return Conexion.LeerUno(campos + "WHERE id = @p0", leer, id);
        }

        public Proveedor obtenerProveedorRut(string rut)
        {
            return Conexion.LeerUno(campos + "WHERE rut = @p0", leer, rut);
        }

        public bool modificarProveedor(Proveedor objProveedor)
        {
            // False when no row has that id or the change was ignored.
            return Conexion.Ejecutar("UPDATE OR IGNORE proveedor SET rut = @p1, empresa = @p2 WHERE id = @p0",
                objProveedor.Id, objProveedor.Rut, objProveedor.Empresa) > 0;
        }
    }
}
