/*
 * Forwards the opening, closing and lookup calls for day (jornada) and caja records to
 * EstadoCajaDAL, shifting the document counters on the way in. The opening methods return the new
 * record id, and the close methods take an id. idDiaAbierto and idCajaAbierta return open ids
 * exactly as the DAL reports them. Only mostrarMensajeZ adds logic of its own, a 24-hour
 * threshold. Each method creates a fresh DAL object, so nothing is held between calls.
 */
using System;
using System.Collections.Generic;
using Entities;
using DAL;

namespace BLL
{
    public class EstadoCajaBLL
    {
        public string ultimoMontoConocido()
        {
            EstadoCajaDAL objEstadoCaja = new EstadoCajaDAL();
            string montoInicial = objEstadoCaja.ultimoMontoConocido();

            return montoInicial;
        }

        /// <summary>
        /// Entities.Tuple is fully qualified because the file also imports System. There, the
        /// four-argument System.Tuple would make a bare Tuple ambiguous.
        /// </summary>
        public List<Entities.Tuple<int, DateTime, int, string>> estadosCajaRegistroGastos()
        {
            EstadoCajaDAL objEstado = new EstadoCajaDAL();
            List<Entities.Tuple<int, DateTime, int, string>> estados = objEstado.estadosCajaRegistroGastos();

            return estados;
        }

        public int iniciarDia(int boletaInicial, int facturaInicial, int ventaInicial)
        {
            EstadoCajaDAL objEstado = new EstadoCajaDAL();
            // boletaInicial and facturaInicial are stored one lower and ventaInicial one higher,
            // so 100, 200 and 50 are sent as 99, 199 and 51.
            int id = objEstado.iniciarDia(boletaInicial - 1, facturaInicial - 1, ventaInicial + 1);

            return id;
        }

        public void cerrarDia(int id, decimal ventaTotal, int boletaFinal, int facturaFinal, int ventaFinal, int idUsuario)
        {
            EstadoCajaDAL objEstado = new EstadoCajaDAL();
            // Closing applies the same minus one to boleta and factura but passes ventaFinal
            // unchanged, unlike the plus one applied when opening.
            objEstado.cerrarDia(id, ventaTotal, boletaFinal - 1, facturaFinal - 1, ventaFinal, idUsuario);
        }

        public int iniciarCaja(int idUsuario, int idJornada, decimal montoInicial, int boletaInicial, int facturaInicial, int ventaInicial)
        {
            EstadoCajaDAL objEstado = new EstadoCajaDAL();
            // Uses the same counter offsets as iniciarDia, sent alongside the user id, the day id
            // and the starting cash amount.
            int id = objEstado.iniciarCaja(idUsuario, idJornada, montoInicial, boletaInicial - 1, facturaInicial - 1, ventaInicial + 1);

            return id;
        }

        public void cerrarCaja(int id, decimal montoFinal, int boletaFinal, int facturaFinal, int ventaFinal)
        {
            EstadoCajaDAL objEstado = new EstadoCajaDAL();
            objEstado.cerrarCaja(id, montoFinal, boletaFinal - 1, facturaFinal - 1, ventaFinal);
        }

        public int idDiaAbierto()
        {
            EstadoCajaDAL objEstado = new EstadoCajaDAL();
            int idJornada = objEstado.idDiaAbierto();

            return idJornada;
        }

        public int idCajaAbierta()
        {
            EstadoCajaDAL objEstado = new EstadoCajaDAL();
            int idCaja = objEstado.idCajaAbierta();

            return idCaja;
        }

        public List<EstadoCaja> listarEstadosCajaJornada (int idJornada)
        {
            EstadoCajaDAL oe = new EstadoCajaDAL();
            List<EstadoCaja> estadosCaja = oe.listarEstadosCajaJornada(idJornada);

            return estadosCaja;
        }

        public EstadoCaja obtenerEstadoCaja(int idEstadoCaja)
        {
            EstadoCajaDAL oEC = new EstadoCajaDAL();
            EstadoCaja objEC = oEC.obtenerEstadoCaja(idEstadoCaja);

            return objEC;
        }

        public EstadoCaja obtenerEstadoJornada(int idJornada)
        {
            EstadoCajaDAL oEj = new EstadoCajaDAL();
            EstadoCaja objEj = oEj.obtenerEstadoJornada(idJornada);

            return objEj;
        }

        public bool mostrarMensajeZ()
        {
            EstadoCajaDAL oEC = new EstadoCajaDAL();
            decimal horasCerrado = oEC.horasDesdeUltimaZ();

            // The comparison is strict, so exactly 24 hours returns false and 24.5 returns true.
            if (horasCerrado > 24)
            {
                return true;
            }
            return false;
        }

        public List<string> UsuariosPorEstadoJornada(int idJornada)
        {
            EstadoCajaDAL acceso = new EstadoCajaDAL();
            List<string> ls = acceso.UsuariosPorEstadoJornada(idJornada);


            return ls;
        }

        /// <summary>
        /// Debt payments are totalled per day here and per caja in PagoDeudaPorEstadoCaja. Both
        /// return the DAL's decimal unchanged.
        /// </summary>
        public decimal PagoDeudaPorEstadoJornada(int idJornada)
        {
            EstadoCajaDAL acceso = new EstadoCajaDAL();
            decimal pago = acceso.PagoDeudaPorEstadoJornada(idJornada);

            return pago;
        }

        public decimal PagoDeudaPorEstadoCaja(int idCaja)
        {
            EstadoCajaDAL acceso = new EstadoCajaDAL();
            decimal pago = acceso.PagoDeudaPorEstadoCaja(idCaja);

            return pago;
        }
    }
}
