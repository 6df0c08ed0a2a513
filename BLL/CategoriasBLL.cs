/*
 * Category operations are handed straight to CategoriasDAL: each method creates a new
 * CategoriasDAL, calls its matching method with the same argument and returns that result
 * unchanged. Nothing is stored between calls, so the methods need no particular order.
 */
using System.Collections.Generic;
using Entities;
using DAL;

namespace BLL
{
    public class CategoriasBLL
    {
        //insertar categoria
        public bool insertarCategoria(Categoria objCategoria)
        {
            // No validation happens here, so success or failure is whatever the data layer
            // reports.
            CategoriasDAL objDAL = new CategoriasDAL();
            bool vlrRta = objDAL.insertarCategoria(objCategoria);
            return vlrRta;
        }
        //modificar categoria
        public bool modificarCategoria(Categoria objCategoria)
        {
            CategoriasDAL objDAL = new CategoriasDAL();
            bool vlrRta = objDAL.modificarCategoria(objCategoria);
            return vlrRta;
        }
        //listar categoria
        public List<Entities.Categoria> listarCategorias()
        {
            CategoriasDAL objDAL = new CategoriasDAL();
            List<Entities.Categoria> listado = objDAL.listarCategorias();
            return listado;
        }
        //buscar categoria
        public List<Entities.Categoria> buscarCategoria(string nombre)
        {
            CategoriasDAL objDAL = new CategoriasDAL();
            // The name is passed on as given, so matching and the handling of null or empty text
            // are left to CategoriasDAL.
            List<Entities.Categoria> listado = objDAL.buscarCategoria(nombre);
            return listado;
        }
        //obtener categoria
        public Categoria obtenerCategoria(string nombre)
        {
            CategoriasDAL objDAL = new CategoriasDAL();
            // A category that is not found reaches the caller as whatever the data layer returns,
            // with no check here.
            Categoria objCategoria = objDAL.obtenerCategoria(nombre);
            return objCategoria;
        }
        //verificar existencia de una nombre de categoria
        public bool verificarExistencia(string nombre)
        {
            CategoriasDAL objDAL = new CategoriasDAL();
            bool vlrRta = objDAL.verificarExistenciaCategoria(nombre);
            return vlrRta;
        }
    }
}
