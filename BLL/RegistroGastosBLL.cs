/*
 * Forwards expense inserts, edits, lookups and listings to RegistroGastoDAL, with one new DAL
 * object per call. insertarGasto and modificarGasto return the DAL's success flag. The list
 * methods return the DAL's lists unchanged: all expenses, those of one caja state id, or those
 * between two dates.
 */
using System;
using System.Collections.Generic;
using Entities;
using DAL;

namespace BLL
{
    public class RegistroGastosBLL
    {
        public bool insertarGasto(RegistroGasto objGasto)
        {
            RegistroGastoDAL objDAL = new RegistroGastoDAL();
            bool exito = objDAL.insertarGasto(objGasto);
            return exito;
        }

        public List<RegistroGasto> listaGastosPorEC(int idEC)
        {
            RegistroGastoDAL objDAL = new RegistroGastoDAL();
            List<RegistroGasto> arr = objDAL.listaGastosPorEC(idEC);

            return arr;
        }

        public List<RegistroGasto> listaGastos()
        {
            RegistroGastoDAL objDAL = new RegistroGastoDAL();
            List<RegistroGasto> arr = objDAL.listaGastos();

            return arr;
        }

        public RegistroGasto obtenerGasto(int id)
        {
            RegistroGastoDAL objDAL = new RegistroGastoDAL();
            RegistroGasto objGasto = objDAL.obtenerGasto(id);

            return objGasto;
        }

        public bool modificarGasto(RegistroGasto objGasto)
        {
            RegistroGastoDAL objDAL = new RegistroGastoDAL();
            bool exito = objDAL.modificarGasto(objGasto);

            return exito;
        }

        /// <summary>
        /// Both dates go to the DAL unchanged. This method does not check that ini comes before
        /// fin, and whether the bounds are inclusive is set by the DAL.
        /// </summary>
        public List<RegistroGasto> buscarRegistro(DateTime ini, DateTime fin)
        {
            RegistroGastoDAL objDAL = new RegistroGastoDAL();
            List<RegistroGasto> registros = objDAL.buscarRegistro(ini, fin);

            return registros;
        }
    }
}
