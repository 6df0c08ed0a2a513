/*
 * Business-layer pass-through for product returns: every method builds a fresh DevolucionesDAL,
 * forwards its arguments and returns the DAL's result unchanged. It records a return and its
 * product lines. It reads returns back as a full list, by id, by user or by a date range given as
 * strings.
 */
using Entities;
using DAL;
using System;
using System.Collections.Generic;

namespace BLL
{
    public class DevolucionesBLL
    {
        public bool insertDevolucion(int idUsuario, decimal valor, string comentario)
        {
            DevolucionesDAL objDevolucionesDAL = new DevolucionesDAL();
            bool insertado = objDevolucionesDAL.insertDevolucion(idUsuario, valor, comentario);
            return insertado;
        }

        /// <summary>
        /// No return id is passed, so the link between this product line and a return is left
        /// wholly to DevolucionesDAL.
        /// </summary>
        public bool insertProductoDevolucion(long idProducto, decimal cantidad, decimal precio)
        {
            DevolucionesDAL objDevolucionesDAL = new DevolucionesDAL();
            bool insertado = objDevolucionesDAL.insertProductoDevolucion(idProducto, cantidad, precio);
            return insertado;
        }

        public List<Entities.Devolucion> listarDevoluciones()
        {
            DevolucionesDAL objDevolucionesDAL = new DevolucionesDAL();

            List<Entities.Devolucion> lista = objDevolucionesDAL.listarDevoluciones();

            return lista;
        }

        /// <summary>
        /// Each tuple holds a product and two decimals, as produced by the DAL for the given return
        /// id.
        /// </summary>
        public List<Entities.Tuple<Entities.Producto, decimal, decimal>> productosDevolucion(int idDevolucion)
        {
            DevolucionesDAL objDevolucionesDAL = new DevolucionesDAL();

            List<Entities.Tuple<Entities.Producto, decimal, decimal>> lista = objDevolucionesDAL.productosDevolucion(idDevolucion);

            return lista;
        }

        /// <summary>
        /// Whatever the DAL returns for an unknown id reaches the caller as is; nothing here checks
        /// it.
        /// </summary>
        public Devolucion obtenerDevolucion(int idDevolucion)
        {
            DevolucionesDAL objDevolucionesDAL = new DevolucionesDAL();

            Entities.Devolucion objDevolucion = objDevolucionesDAL.obtenerDevolucion(idDevolucion);

            return objDevolucion;
        }

        public List<Entities.Devolucion> buscarDevolucionIdUsuario(int idUsuario)
        {
            DevolucionesDAL objDevolucionesDAL = new DevolucionesDAL();

            List<Entities.Devolucion> buscarDevolucion = objDevolucionesDAL.buscarDevolucionIdUsuario(idUsuario);

            return buscarDevolucion;
        }

        public List<Entities.Devolucion> buscarDevolucionFechas(string fechaInicio, string fechaFin)
        {
            DevolucionesDAL objDevolucionesDAL = new DevolucionesDAL();

            List<Entities.Devolucion> buscarDevolucion = objDevolucionesDAL.buscarDevolucionFechas(fechaInicio, fechaFin);

            return buscarDevolucion;
        }
    }
}
