/*
 * Business-layer entry point for purchases: each method creates its own ComprasDAL, passes its
 * arguments through unchanged and returns whatever the DAL returns, with no checks or
 * transformation here. It covers supplier invoices (Factura) and quick purchases (CompraRapida).
 * It lists them by a date range, lists the products of one, and saves a header together with its
 * lines. No state is kept between calls.
 */
using System;
using System.Collections.Generic;
using Entities;
using DAL;

namespace BLL
{
    public class ComprasBLL
    {
        /// <summary>
        /// Overload that also narrows invoices to one supplier; the dates go through as strings, so
        /// their format is whatever ComprasDAL expects.
        /// </summary>
        public List<Entities.Factura> listaFacturasFiltrado(int idProveedor, string fechaInicio, string fechaFin)
        {
            DAL.ComprasDAL objCompraDAL = new ComprasDAL();

            List<Entities.Factura> listaFactura = objCompraDAL.listaFacturasFiltrado(idProveedor, fechaInicio, fechaFin);

            return listaFactura;
        }

        public List<Entities.CompraRapida> listaCompraRapidaFiltrado(string fechaInicio, string fechaFin)
        {
            DAL.ComprasDAL objCompraDAL = new ComprasDAL();

            List<Entities.CompraRapida> listaCompraRapida = objCompraDAL.listaComprasRapidasFiltrado(fechaInicio, fechaFin);

            return listaCompraRapida;
        }

        /// <summary>
        /// Each tuple pairs a product with two decimal values exactly as ComprasDAL builds them;
        /// nothing here names or reorders them.
        /// </summary>
        public List<Entities.Tuple<Entities.Producto, decimal, decimal>> listaProductoCompraRapida(int idCompraRapida)
        {
            DAL.ComprasDAL objCompraDAL = new ComprasDAL();

            List<Entities.Tuple<Entities.Producto, decimal, decimal>> listaProducto = objCompraDAL.listaProductoCompraRapida(idCompraRapida);

            return listaProducto;
        }

        public List<Entities.Factura> listaFacturasFiltrado(string fechaInicio, string fechaFin)
        {
            DAL.ComprasDAL objCompraDAL = new ComprasDAL();

            List<Entities.Factura> listaFactura = objCompraDAL.listaFacturasFiltrado(fechaInicio, fechaFin);

            return listaFactura;        
        }

        public List<Entities.Tuple<Entities.Producto, decimal, decimal>> listaProductoFactura(double numero_factura, int id_proveedor)
        {
            DAL.ComprasDAL objCompraDAL = new ComprasDAL();

            List<Entities.Tuple<Entities.Producto, decimal, decimal>> listaProducto = objCompraDAL.listaProductoFactura(numero_factura, id_proveedor);

            return listaProducto;        
        }

        /// <summary>
        /// The header and its lines go to the DAL in one call; the bool is the DAL's own success
        /// flag, passed back untouched.
        /// </summary>
        public bool guardarCompraRapida(CompraRapida compra, List<Entities.Tuple<int, decimal, decimal>> listaTupla)
        {
            DAL.ComprasDAL objCompraDAL = new ComprasDAL();

            bool compraRapida = objCompraDAL.guardarCompraRapida(compra, listaTupla);

            return compraRapida;
            
        }

        public bool guardarFactura(Factura factura, List<Entities.Tuple<int, decimal, decimal>> listaTupla)
        {
            DAL.ComprasDAL objCompraDAL = new ComprasDAL();

            bool compraFactura = objCompraDAL.guardarFactura(factura, listaTupla);

            return compraFactura;
           
        }
    }
}
