/*
 * Business layer for clients that forwards each call, with the same arguments, to a matching
 * method on a new ClientesDAL instance and returns that method's result unchanged. Nothing is kept
 * between calls, so the methods can be called in any order.
 */
using DAL;
using Entities;
using System.Collections.Generic;

namespace BLL
{
    public class ClienteBLL
    {
        public bool insertarCliente(Cliente objCliente)
        {
            ClientesDAL objClientesDAL = new ClientesDAL();
            // There is no try/catch here, so any exception thrown by the data layer reaches the
            // caller directly.
            bool resultado = objClientesDAL.insertarCliente(objCliente);
            return resultado;
        }

        public int totalDeudaPagadaEC(int EC)
        {
            ClientesDAL objClientesDAL = new ClientesDAL();
            int resultado = objClientesDAL.totalDeudaPagadaEC(EC);
            return resultado;
        }

        public bool modificarCliente(Cliente objCliente)
        {
            ClientesDAL objClientesDAL = new ClientesDAL();
            bool resultado = objClientesDAL.modificarCliente(objCliente);
            return resultado;
        }

        public Cliente obtenerClienteRut(string rut)
        {
            ClientesDAL objClientesDAL = new ClientesDAL();
            Cliente resultado = objClientesDAL.obtenerClienteRut(rut);
            return resultado;
        }

        public Cliente obtenerClienteRutEmpresa(string rut)
        {
            ClientesDAL objClientesDAL = new ClientesDAL();
            Cliente resultado = objClientesDAL.obtenerClienteRutEmpresa(rut);
            return resultado;
        }

        public List<Cliente> listaCliente()
        {
            ClientesDAL objClientesDAL = new ClientesDAL();
            List<Cliente> resultado = objClientesDAL.listaCliente();
            return resultado;
        }

        public List<Cliente> BuscarCliente(string busqueda)
        {
            ClientesDAL objClientesDAL = new ClientesDAL();
            List<Cliente> resultado = objClientesDAL.BuscarCliente(busqueda);
            return resultado;
        }

        /// <summary>
        /// The amount is not checked for sign or range here before it is passed on.
        /// </summary>
        public bool agregarDeuda(int idCliente, decimal deuda)
        {
            ClientesDAL objClientesDAL = new ClientesDAL();
            bool resultado = objClientesDAL.agregarDeuda(idCliente, deuda);
            return resultado;
        }

        /// <summary>
        /// The arguments go to the data layer in this order: client id, amount, user id, EC id.
        /// Both ids are ints, so swapping them would still compile.
        /// </summary>
        public bool pagoDeuda(int idCliente, decimal monto, int idUser, int idEC)
        {
            ClientesDAL objClientesDAL = new ClientesDAL();
            bool resultado = objClientesDAL.pagoDeuda(idCliente, monto, idUser, idEC);
            return resultado;
        }

        public Cliente obtenerClienteId(int id)
        {
            ClientesDAL objClientesDAL = new ClientesDAL();
            Cliente resultado = objClientesDAL.obtenerClienteId(id);
            return resultado;
        }
    }
}
