/*
 * Reads and writes product categories, each row mapped by leer from the two columns in campos.
 * Only insertion and renaming write, and renaming also rewrites the category name that every
 * product keeps as text.
 */
using System.Collections.Generic;
using Entities;
using Microsoft.Data.Sqlite;

namespace DAL
{
    public class CategoriasDAL
    {
        private const string campos = "SELECT id, nombre FROM categoria ";

        private static Categoria leer(SqliteDataReader r)
        {
            return new Categoria { Id = r.GetInt32(0), Nombre = r.GetString(1) };
        }

        public bool insertarCategoria(Categoria objCategoria)
        {
            // OR IGNORE turns a rejected row into zero changes, so a rejected name gives false
            // instead of an exception.
            return Conexion.Ejecutar("INSERT OR IGNORE INTO categoria (nombre) VALUES (@p0)", objCategoria.Nombre) > 0;
        }

        /// <summary>
        /// Renames the category with that Id and the products that carried its old name. A name
        /// already taken by another category changes nothing and gives false.
        /// </summary>
        public bool modificarCategoria(Categoria objCategoria)
        {
            // Products are updated first because the subquery reads the category's old name.
            // Renaming the category first would make the subquery return the new name, and no
            // product would change. NOT EXISTS leaves the products untouched when the name is
            // already taken.
            return Conexion.Ejecutar("UPDATE producto SET categoria = @p1 WHERE categoria = (SELECT nombre FROM categoria WHERE id = @p0) " +
                "AND NOT EXISTS (SELECT 1 FROM categoria WHERE nombre = @p1); UPDATE OR IGNORE categoria SET nombre = @p1 WHERE id = @p0",
                objCategoria.Id, objCategoria.Nombre) > 0;
        }

        public List<Categoria> listarCategorias()
        {
            return Conexion.Leer(campos + "ORDER BY nombre", leer);
        }

        public List<Categoria> buscarCategoria(string nombre)
        {
            // Matches the text anywhere in the name; a % or _ typed by the user acts as a
            // wildcard.
            return Conexion.Leer(campos + "WHERE nombre LIKE '%' || @p0 || '%' ORDER BY nombre", leer, nombre);
        }

        public Categoria obtenerCategoria(string nombre)
        {
            return Conexion.LeerUno(campos + "WHERE nombre = @p0", leer, nombre);
        }

        public bool verificarExistenciaCategoria(string nombre)
        {
            return obtenerCategoria(nombre) != null;
        }
    }
}
