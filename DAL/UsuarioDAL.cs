/*
 * Stores and looks up rows of table usuario through Conexion. Updates find the row by rut, and
 * reads find it by rut or id. leer maps the columns of campos by position. Only users with
 * habilitado = 1 may sign in or appear in listaUsuarioHabilitado.
 */
using System.Collections.Generic;
using Entities;
using Microsoft.Data.Sqlite;

namespace DAL
{
    public class UsuarioDAL
    {
        private const string campos = "SELECT id, rut, nombre, password, habilitado FROM usuario ";

        private static Usuario leer(SqliteDataReader r)
        {
            return new Usuario { Id = r.GetInt32(0), Rut = r.GetString(1), Nombre = r[2] as string, Password = r[3] as string, Habilitado = r.GetInt32(4) };
        }

        public bool insertarUsuario(Usuario objUsuario)
        {
            // OR IGNORE makes SQLite skip a row that breaks a constraint instead of throwing, so
            // the method then returns false.
            return Conexion.Ejecutar("INSERT OR IGNORE INTO usuario (rut, nombre, password, habilitado) VALUES (@p0, @p1, @p2, @p3)",
                objUsuario.Rut, objUsuario.Nombre, objUsuario.Password, objUsuario.Habilitado) > 0;
        }

        public bool identificarUsuario(string rut, string password)
        {
            // The rut and password must both match exactly and the user must be enabled; a match
            // yields 1, and no match is taken as null, which gives false.
            return Conexion.Escalar("SELECT 1 FROM usuario WHERE rut = @p0 AND password = @p1 AND habilitado = 1", rut, password) != null;
        }

        public List<Usuario> listaUsuario()
        {
            return Conexion.Leer(campos + "ORDER BY id", leer);
        }

        public List<Usuario> listaUsuarioHabilitado()
        {
            return Conexion.Leer(campos + "WHERE habilitado = 1 ORDER BY id", leer);
        }

        public Usuario obtenerUsuarioRut(string rut)
        {
            return Conexion.LeerUno(campos + "WHERE rut = @p0", leer, rut);
        }

        public Usuario obtenerUsuarioId(int id)
        {
            return Conexion.LeerUno(campos + "WHERE id = @p0", leer, id);
        }

        public bool modificarUsuarioRut(Usuario objUsuario)
        {
            // Only nombre changes here; rut selects the row and is never rewritten.
            return Conexion.Ejecutar("UPDATE usuario SET nombre = @p0 WHERE rut = @p1", objUsuario.Nombre, objUsuario.Rut) > 0;
        }

        public List<Usuario> buscarUsuario(string buscar)
        {
            // The one parameter feeds both LIKE patterns, so a search matches a substring of
            // either rut or nombre.
            return Conexion.Leer(campos + "WHERE rut LIKE '%' || @p0 || '%' OR nombre LIKE '%' || @p0 || '%' ORDER BY id", leer, buscar);
        }

        public bool modificarPassRut(string password, string rut)
        {
            return Conexion.Ejecutar("UPDATE usuario SET password = @p0 WHERE rut = @p1", password, rut) > 0;
        }

        public bool habilitarUsuario(int habilitado, string rut)
        {
            // The value is written as given, and 1 is the value the sign-in and enabled-list
            // queries look for.
            return Conexion.Ejecutar("UPDATE usuario SET habilitado = @p0 WHERE rut = @p1", habilitado, rut) > 0;
        }
    }
}
