/*
 * Records sales and builds cash-register reports on top of VentaDAL. A sale is saved by
 * registrarVenta, which writes the header and then its lines under the highest sale id. Payment
 * details attach to a sale by reading that same highest id, either as is (card voucher, cheque,
 * discount) or plus one (tickets, sale invoices and credit notes). The order in which callers
 * invoke these methods relative to registrarVenta therefore decides which sale each record lands
 * on. The X and Z reports group sales by payment medium into six fixed totals, per cash-register
 * state or per working day.
 */
using System;
using System.Collections.Generic;
using Entities;
using DAL;

namespace BLL
{
    public class VentaBLL
    {
        /// <summary>
        /// Saves the sale header first and only then reads the highest sale id, which serves as the
        /// id of the sale just saved for every detail line. Products and quantities are matched by
        /// position: cantidades[i] belongs to listaProductos[i]. cantidades must have at least as
        /// many entries as there are products, or the loop throws IndexOutOfRangeException. An
        /// empty product list saves a header with no lines.
        /// </summary>
        public void registrarVenta(Venta objVenta, List<Producto> listaProductos, decimal[] cantidades)
        {
          
            VentaDAL objVentaDAL = new VentaDAL();
            objVentaDAL.guardarVenta(objVenta);


            int ultimaVenta = objVentaDAL.obtenerUltimoIdVenta();
            int aux = 0;
            foreach (Producto prod in listaProductos)
            {
                // A product named exactly "Producto fuera de lista" is stored with the last flag
                // set to true; every other product gets false. Codigo_corto, Precio and
                // Precio_final are passed either way.
                if (prod.Nombre == "Producto fuera de lista")
                {
                    objVentaDAL.guardarDetalleVenta(prod.Codigo_corto, cantidades[aux], ultimaVenta,prod.Precio,prod.Precio_final, true);

                }
                else
                {
                    objVentaDAL.guardarDetalleVenta(prod.Codigo_corto, cantidades[aux], ultimaVenta, prod.Precio, prod.Precio_final, false);
                }

                aux++;
            }
        }

        /// <summary>
        /// Records the tickets under the highest sale id plus one, so it targets the sale not yet
        /// saved; called after registrarVenta, it would point one past that sale. Example: if the
        /// highest id is 41, the tickets are stored for 42.
        /// </summary>
        public void registrarTicket(long cantidad, decimal valor)
        {
            VentaDAL objVentaDAL = new VentaDAL();
            objVentaDAL.registrarTicket(cantidad, valor, objVentaDAL.obtenerUltimoIdVenta() + 1);
        }

        /// <summary>
        /// No +1 here: the voucher goes to the highest existing sale id, so this belongs after
        /// registrarVenta has saved the sale it pays for.
        /// </summary>
        public void registrarRedCompra(long numeroVoucher, decimal valor, string tipo)
        {
            VentaDAL objVentaDAL = new VentaDAL();
            objVentaDAL.registrarRedCompra(numeroVoucher, valor, tipo, objVentaDAL.obtenerUltimoIdVenta());
        }

        /// <summary>
        /// Same rule as the voucher: the cheque attaches to the highest existing sale id, so call
        /// it after the sale is saved.
        /// </summary>
        public void registrarCheque(long numeroCheque, decimal valor)
        {
            VentaDAL objVentaDAL = new VentaDAL();
            objVentaDAL.registrarCheque(numeroCheque, valor, objVentaDAL.obtenerUltimoIdVenta());
        }

        /// <summary>
        /// The discount is also tied to the highest existing sale id, stored together with the
        /// given user id.
        /// </summary>
        public void agregarDescuento(decimal valor, int idUsuario)
        {
            VentaDAL objVentaDAL = new VentaDAL();
            int numero_venta = objVentaDAL.obtenerUltimoIdVenta();
            objVentaDAL.agregarDescuento(numero_venta, valor, idUsuario);
        }

        /// <summary>
        /// Stamps the invoice with the highest sale id plus one before saving, the same convention
        /// as registrarTicket, so the invoice must be saved before the sale it belongs to. Example:
        /// highest id 41 gives Numero_venta 42. The caller's Factura object is modified in place.
        /// </summary>
        public bool guardarFactura(Factura factura, List<Entities.Tuple<int, decimal, decimal>> listaTupla)
        {
            VentaDAL objVentaDAL = new VentaDAL();

            factura.Numero_venta = objVentaDAL.obtenerUltimoIdVenta() +1;

            bool guardoFactura=objVentaDAL.guardarFactura(factura, listaTupla);

            return guardoFactura;
        }

        /// <summary>
        /// Credit notes follow the same plus-one numbering as guardarFactura and also overwrite
        /// Numero_venta on the caller's object.
        /// </summary>
        public bool guardarNotaCredito(Factura factura, List<Entities.Tuple<int, decimal, decimal>> listaTupla)
        {
            VentaDAL objVentaDAL = new VentaDAL();

            factura.Numero_venta = objVentaDAL.obtenerUltimoIdVenta() + 1;

            bool guardoFactura = objVentaDAL.guardarNotaCredito(factura, listaTupla);

            return guardoFactura;
        }

        public List<Entities.Factura> listaFacturasFiltrado(string fechaInicio, string fechaFin)
        {
            VentaDAL objVentaDAL = new VentaDAL();

            List<Entities.Factura> listaFactura = objVentaDAL.listaFacturasFiltrado(fechaInicio, fechaFin);
             
            return listaFactura;        
        }

        /// <summary>
        /// Credit notes come back as Factura objects, filtered by the same kind of string date
        /// range as listaFacturasFiltrado.
        /// </summary>
        public List<Entities.Factura> listaNotaCredito(string fechaInicio, string fechaFin)
        {
            VentaDAL objVentaDAL = new VentaDAL();

            List<Entities.Factura> listaNota = objVentaDAL.listaNotasCreditoFiltrado(fechaInicio, fechaFin);

            return listaNota;
        }

        public List<Entities.Tuple<Entities.Producto, decimal, decimal>> listaProductoFactura(int idFactura)
        {
            VentaDAL objVentaDAL = new VentaDAL();

            List<Entities.Tuple<Entities.Producto, decimal, decimal>> listaProducto = objVentaDAL.listaProductoFactura(idFactura);

            return listaProducto;         
        }

        public decimal montoTotalPorCaja(int idCaja)
        {
           VentaDAL objVentaDAL = new VentaDAL();

            decimal monto = objVentaDAL.montoTotalPorCaja(idCaja);

            return monto;
        }

        /// <summary>
        /// Fetches the ids VentaDAL groups under the given day and adds up totalVentaPorEstadoCaja
        /// for each; an empty id list gives 0. Example: ids 3 and 4 with totals 100 and 250 give
        /// 350.
        /// </summary>
        public decimal montoTotalPorDia(int idDia)
        {
            VentaDAL objVentaDAL = new VentaDAL();

            List<int> listaIdDia = new List<int>();
            decimal montoDia = 0;

            listaIdDia = objVentaDAL.listaIdPorDia(idDia);
            foreach (int id in listaIdDia)
            {
                montoDia = montoDia + objVentaDAL.totalVentaPorEstadoCaja(id);
            }

            return montoDia;
        }
        /// <summary>
        /// Exposes the highest sale id so callers can see which sale the id-based methods here will
        /// target.
        /// </summary>
        public int ultimaVenta()
        {
            VentaDAL objVentaDAL = new VentaDAL();

            int ultimoIdVenta = objVentaDAL.obtenerUltimoIdVenta();

            return ultimoIdVenta;        
        }

        /// <summary>
        /// Builds the X report for one cash-register state: every sale of that state is classified
        /// by the exact, case-sensitive text of its Medio. Any medium other than the six handled is
        /// left out of all totals and counts.
        /// </summary>
        public List<Entities.Tuple<string,decimal,int>> datosInformeX(int idEstadoCaja)
        {
            VentaDAL objVentaDAL = new VentaDAL();

            List<Venta> ventaPorCaja = objVentaDAL.ventaTotalPorEstadoCaja(idEstadoCaja);
            List<Entities.Tuple<string, decimal,int>>  listaTotales = new List<Entities.Tuple<string, decimal,int>>();

            //efectivo
            decimal efectivoFinal = 0;
            //tarjeta credito
            decimal creditoTotal = 0;
            //tarjeta debito
            decimal debitoTotal = 0;
            //cheque
            decimal chequeTotal = 0;
            //ropa fuera de lista
            decimal roFueraTotal = 0;
            //tickets
            decimal montoTicket = 0;
            
            //efectivo cantidad
            int efectivoCant = 0;
            //credito cantidad
            int creditoCant = 0;
            //debito cantidad
            int debitoCant = 0;
            //cheque cantidad
            int chequeCant = 0;
            //ropa fuera de lista cantidad
            int roFueraCant = 0;
            //tickets cantidad
            int ticketCant = 0;

            if (ventaPorCaja.Count != 0)
            {
                foreach (Venta lp in ventaPorCaja)
                {
                    // Reset per sale so only a ticket sale's own ticket amount is used.
                    decimal auxTicket = 0;

                    //cuanto es en ese medio
                    if(lp.Medio == "Efectivo")
                    {
                        efectivoFinal += lp.Total;
                        efectivoCant++;
                    }
                    else if(lp.Medio =="Tarjeta Credito")
                    {
                        creditoTotal += lp.Total;
                        creditoCant++;
                    }
                    else if (lp.Medio == "Tarjeta Debito")
                    {
                        debitoTotal += lp.Total;
                        debitoCant++;
                    }
                    else if (lp.Medio == "Cheque")
                    {
                        chequeTotal += lp.Total;
                        chequeCant++;
                    }
                    else if (lp.Medio == "Ticket")
                    {
                        // A ticket sale is split: the amount covered by tickets, from
                        // montoTicketsPorVenta, counts as ticket money and the rest counts as
                        // cash, while only the ticket count rises. Example: Total 10000 with 7000
                        // in tickets adds 7000 to montoTicket, 3000 to efectivoFinal and 1 to
                        // ticketCant; efectivoCant stays unchanged.
                        auxTicket = objVentaDAL.montoTicketsPorVenta(lp.Numero_venta);

                        montoTicket += auxTicket;

                        efectivoFinal += (lp.Total-auxTicket);
                        ticketCant++;
                    }
                    else if (lp.Medio == "Ropa Fuera de Lista")
                    {
                        roFueraTotal += lp.Total;
                        roFueraCant++;
                    }
                }
            }

        // Labels differ from the Medio strings matched above (Credito, not Tarjeta Credito).
        // Creation order puts Ropa Fuera before Tickets, but the Add calls below put Tickets
        // first, and that Add order is what fixes the list order.
        Entities.Tuple<string,decimal,int> cantEfectivo = Entities.Tuple.New("Efectivo", efectivoFinal, efectivoCant);
        Entities.Tuple<string,decimal,int> cantCredito = Entities.Tuple.New("Credito", creditoTotal, creditoCant);
        Entities.Tuple<string,decimal,int> cantDebito = Entities.Tuple.New("Debito", debitoTotal, debitoCant);
        Entities.Tuple<string,decimal,int> cantCheque = Entities.Tuple.New("Cheque", chequeTotal, chequeCant);
        Entities.Tuple<string,decimal,int> cantRoFuera = Entities.Tuple.New("Ropa Fuera",roFueraTotal,roFueraCant);   
        Entities.Tuple<string,decimal,int> cantTicket = Entities.Tuple.New("Tickets", montoTicket, ticketCant);

        listaTotales.Add(cantEfectivo);//0
        listaTotales.Add(cantCredito);//1
        listaTotales.Add(cantDebito);//2
        listaTotales.Add(cantCheque);//3
        listaTotales.Add(cantTicket);//4
        listaTotales.Add(cantRoFuera);//5
        

        return listaTotales;
        }

        /// <summary>
        /// Builds the Z report for a working day: the same classification as datosInformeX, but
        /// summed across every cash-register state EstadoCajaDAL lists for the jornada, with one
        /// VentaDAL query per state. With no states, all six entries come back with zero totals and
        /// counts.
        /// </summary>
        public List<Entities.Tuple<string, decimal, int>> datosInformeZ(int idJornada)
        {
            EstadoCajaDAL objEstadoCajaDAL = new EstadoCajaDAL();

            List<EstadoCaja> listaEstadoCaja = objEstadoCajaDAL.listarEstadosCajaJornada(idJornada);//lista de todas las cajas por dia
            VentaDAL objVentaDAL = new VentaDAL();

            //efectivo
            decimal efectivoFinal = 0;
            //tarjeta credito
            decimal creditoTotal = 0;
            //tarjeta debito
            decimal debitoTotal = 0;
            //cheque
            decimal chequeTotal = 0;
            //tickets
            decimal montoTicket = 0;
            //ropa fuera de lista
            decimal roFueraTotal = 0;

            //efectivo cantidad
            int efectivoCant = 0;
            //credito cantidad
            int creditoCant = 0;
            //debito cantidad
            int debitoCant = 0;
            //cheque cantidad
            int chequeCant = 0;
            //tickets cantidad
            int ticketCant = 0;
            //ropa fuera de lista cantidad
            int roFueraCant = 0;

            List<Entities.Tuple<string,decimal,int>> finalCantTotales = new List<Entities.Tuple<string,decimal,int>>();

            foreach (EstadoCaja ec in listaEstadoCaja)
            {
                List<Venta> listaVenta = objVentaDAL.ventaTotalPorEstadoCaja(ec.Id);

                foreach (Venta lp in listaVenta)
                {
                    decimal auxTicket = 0;

                    //cuanto es en ese medio
                    if (lp.Medio == "Efectivo")
                    {
                        efectivoFinal += lp.Total;
                        efectivoCant++;
                    }
                    else if (lp.Medio == "Tarjeta Credito")
                    {
                        creditoTotal += lp.Total;
                        creditoCant++;
                    }
                    else if (lp.Medio == "Tarjeta Debito")
                    {
                        debitoTotal += lp.Total;
                        debitoCant++;
                    }
                    else if (lp.Medio == "Cheque")
                    {
                        chequeTotal += lp.Total;
                        chequeCant++;
                    }
                    else if(lp.Medio=="Ticket")
                    {
                        // Ticket sales are split between ticket money and cash exactly as in
                        // datosInformeX.
                        auxTicket = objVentaDAL.montoTicketsPorVenta(lp.Numero_venta);

                        montoTicket += auxTicket;

                        efectivoFinal += (lp.Total - auxTicket);
                        ticketCant++;
                    }
                    else if (lp.Medio == "Ropa Fuera de Lista")
                    {
                        roFueraTotal += lp.Total;
                        roFueraCant++;
                    }
                }
            }
                Entities.Tuple<string, decimal, int> cantEfectivo = Entities.Tuple.New("Efectivo",efectivoFinal,efectivoCant);
                Entities.Tuple<string, decimal, int> cantCredito = Entities.Tuple.New("Credito",creditoTotal,creditoCant);
                Entities.Tuple<string, decimal, int> cantDebito = Entities.Tuple.New("Debito",debitoTotal,debitoCant);
                Entities.Tuple<string, decimal, int> cantCheque = Entities.Tuple.New("Cheque",chequeTotal, chequeCant);
                Entities.Tuple<string, decimal, int> cantTickets = Entities.Tuple.New("Tickets",montoTicket, ticketCant);
                Entities.Tuple<string, decimal, int> cantRoFuera = Entities.Tuple.New("Ropa Fuera", roFueraTotal, roFueraCant);   

                // Same order as the X report: Efectivo, Credito, Debito, Cheque, Tickets, Ropa
                // Fuera, so both reports can be read with the same indices.
                finalCantTotales.Add(cantEfectivo);
                finalCantTotales.Add(cantCredito);
                finalCantTotales.Add(cantDebito);
                finalCantTotales.Add(cantCheque);
                finalCantTotales.Add(cantTickets);
                finalCantTotales.Add(cantRoFuera);

                return finalCantTotales;        
        }

    }
}
