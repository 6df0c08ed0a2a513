/*
 * Supplier operations for the business layer, each delegating directly to a new ProveedorDAL and,
 * except for the add, returning its result unchanged. Suppliers can be listed, searched by free
 * text, loaded by company name, id or rut, checked for existence by rut, added and modified.
 */
using System.Collections.Generic;
using Entities;
using DAL;

namespace BLL
{
    public class ProveedorBLL
    {
        public List<Entities.Proveedor> listaProveedor()
        {
            ProveedorDAL objProveedorDAL = new ProveedorDAL();

            List<Entities.Proveedor> listaProveedor = objProveedorDAL.listaProveedores();

            return listaProveedor;
        }

        public Entities.Proveedor cargarProveedorEmpresa(string empresa)
        {
            ProveedorDAL objProveedorDAL = new ProveedorDAL();

            Entities.Proveedor objProveedor = objProveedorDAL.cargarProveedorEmpresa(empresa);

            return objProveedor;
        }

        public Entities.Proveedor cargarProveedorId(int id)
        {
            ProveedorDAL objProveedorDAL = new ProveedorDAL();

            Entities.Proveedor objProveedor = objProveedorDAL.cargarProveedorId(id);

            return objProveedor;
        }

        /// <summary>
        /// Unlike modificarProveedor this returns nothing, so no success flag reaches the caller.
        /// </summary>
        public void agregarProveedor(Entities.Proveedor objProveedor)
        {
            ProveedorDAL objProveedorDAL = new ProveedorDAL();
            objProveedorDAL.agregarProveedor(objProveedor);
 
        }

        /// <summary>
        /// Lets callers test a rut before agregarProveedor, since the add itself reports no result.
        /// </summary>
        public bool verificarExistenciaProveedor(string rut)
        {
            ProveedorDAL objProveedorDAL = new ProveedorDAL();

            bool existe = objProveedorDAL.verificarExistenciaProveedor(rut);

            return existe;
        }

        public List<Entities.Proveedor> buscarProveedor(string buscar)
        {
            ProveedorDAL objProveedorDAL = new ProveedorDAL();

            List<Entities.Proveedor> buscarProveedor = objProveedorDAL.buscarProveedor(buscar);

            return buscarProveedor;
        }

        public Entities.Proveedor obtenerProveedorRut(string rut)
        {
            ProveedorDAL objProveedorDAL = new ProveedorDAL();

            Entities.Proveedor objProveedor = objProveedorDAL.obtenerProveedorRut(rut);

            return objProveedor;
        }

        /// <summary>
        /// The returned bool is the DAL's own result for the update, passed back as is.
        /// </summary>
        public bool modificarProveedor(Entities.Proveedor objProveedor)
        {
            ProveedorDAL objProveedorDAL = new ProveedorDAL();

            bool modificar = objProveedorDAL.modificarProveedor(objProveedor);

            return modificar;

        }




    }

}
