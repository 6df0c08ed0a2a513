/*
 * Checks through VentaBLL that sales, their payment rows, invoices and credit notes, cash-register
 * reports and the sales reset land in the expected tables. Results are read back through the BLL
 * or with raw SQL via Conexion.Escalar. Every test builds on the Arroz product that the
 * constructor inserts. The sale and document numbers asserted below expect sale numbering to start
 * at 1 within each test.
 */
using System.Collections.Generic;
using BLL;
using DAL;
using Entities;
using Xunit;

namespace Tests
{
    public class VentaTests : BaseDatos
    {
        private readonly VentaBLL ventas = new VentaBLL();
        private readonly Producto arroz = new Producto { Codigo_corto = 1, Nombre = "Arroz", Precio = 1000, Precio_final = 900 };
        private readonly Producto fuera = new Producto { Codigo_corto = 0, Nombre = "Producto fuera de lista", Precio = 500, Precio_final = 500 };

        public VentaTests()
        {
            new ProductoBLL().agregarProducto(arroz);
        }

        /// <summary>
        /// Registers a one-unit Arroz sale for register state caja, so each call adds one sale
        /// number.
        /// </summary>
        private void vender(int caja, decimal total, string medio)
        {
            ventas.registrarVenta(new Venta { Total = total, Medio = medio, Id_estado_caja = caja, Id_usuario = 1 }, new List<Producto> { arroz }, new decimal[] { 1 });
        }

        [Fact]
        public void VentaConPagosYDescuento()
        {
            ventas.registrarTicket(2, 1000);
            ventas.registrarVenta(new Venta { Total = 3500, Medio = "Ticket", Id_estado_caja = 1 }, new List<Producto> { arroz, fuera }, new decimal[] { 3, 1 });
            ventas.registrarRedCompra(555, 1500, "Debito");
            ventas.registrarCheque(777, 100);
            ventas.agregarDescuento(200, 1);
            Assert.Equal(1, ventas.ultimaVenta());
            // Escalar results are compared with long literals because Assert.Equal on boxed values
            // needs the same type.
            Assert.Equal(2L, Conexion.Escalar("SELECT COUNT(*) FROM detalle_venta WHERE numero_venta = 1"));
            Assert.Equal(3L, Conexion.Escalar("SELECT cantidad FROM detalle_venta WHERE fuera_lista = 0 AND precio_final = 900"));
            Assert.Equal(0L, Conexion.Escalar("SELECT codigo FROM detalle_venta WHERE fuera_lista = 1"));
            Assert.Equal(3L, Conexion.Escalar("SELECT (SELECT COUNT(*) FROM ticket WHERE numero_venta = 1) + (SELECT COUNT(*) FROM red_compra WHERE numero_venta = 1) " +
                "+ (SELECT COUNT(*) FROM cheque WHERE numero_venta = 1)"));
            Assert.Equal(200L, Conexion.Escalar("SELECT valor FROM descuento WHERE numero_venta = 1"));
        }

        [Fact]
        public void FacturasYNotasDeCredito()
        {
            vender(1, 1000, "Efectivo");
            List<Entities.Tuple<int, decimal, decimal>> lineas = new List<Entities.Tuple<int, decimal, decimal>> { Entities.Tuple.New(1, 2m, 1000m) };
            Factura factura = new Factura { Numero_factura = 500, Id_cliente = 3, Fecha = new System.DateTime(2026, 5, 2, 10, 0, 0), Total = 2000 };
            Assert.True(ventas.guardarFactura(factura, lineas));
            vender(1, 2000, "Efectivo");
            // The assertions expect the invoice to carry sale number 2 and the credit note 3. Each
            // is one above the number of sales registered before it was saved.
            Assert.True(ventas.guardarNotaCredito(new Factura { Numero_factura = 9, Fecha = factura.Fecha, Total = 500 }, lineas));

            Factura guardada = Assert.Single(ventas.listaFacturasFiltrado("2026-05-02", "2026-05-02"));
            Assert.Equal(2, guardada.Numero_venta);
            Assert.Equal(500, guardada.Numero_factura);
            Entities.Tuple<Producto, decimal, decimal> linea = Assert.Single(ventas.listaProductoFactura(guardada.Id));
            Assert.Equal("Arroz", linea.Item1.Nombre);
            Assert.Equal(2, linea.Item2);
            Assert.Equal(3, Assert.Single(ventas.listaNotaCredito("2026-05-01", "2026-05-03")).Numero_venta);
            Assert.Empty(ventas.listaFacturasFiltrado("2026-05-03", "2026-05-31"));
        }

        [Fact]
        public void TotalesEInformes()
        {
            EstadoCajaBLL estados = new EstadoCajaBLL();
            int dia = estados.iniciarDia(1, 1, 1);
            int caja1 = estados.iniciarCaja(1, dia, 0, 1, 1, 1);
            int caja2 = estados.iniciarCaja(2, dia, 0, 1, 1, 1);
            vender(caja1, 1000, "Efectivo");
            vender(caja1, 2500, "Tarjeta Credito");
            ventas.registrarTicket(2, 1000);
            vender(caja1, 3500, "Ticket");
            vender(caja2, 4000, "Efectivo");
            // Register state 99 belongs to no register opened here, so this 8000 sale must not
            // appear in any total below.
            vender(99, 8000, "Efectivo");

            List<Entities.Tuple<string, decimal, int>> x = ventas.datosInformeX(caja1);
            Assert.Equal(new[] { "Efectivo", "Credito", "Debito", "Cheque", "Tickets", "Ropa Fuera" }, x.ConvertAll(f => f.Item1));
            // Cash totals 2500 for caja1: the 1000 cash sale plus the 1500 left of the 3500 ticket
            // sale after the 2000 in tickets (2 × 1000).
            Assert.Equal(2500, x[0].Item2);
            Assert.Equal(2500, x[1].Item2);
            Assert.Equal(2000, x[4].Item2);
            Assert.Equal(1, x[4].Item3);

            List<Entities.Tuple<string, decimal, int>> z = ventas.datosInformeZ(dia);
            // The daily cash total of 6500 is caja1's 2500 plus caja2's 4000, while its count of 2
            // matches the two sales whose medio is "Efectivo".
            Assert.Equal(6500, z[0].Item2);
            Assert.Equal(2, z[0].Item3);
            Assert.Equal(2000, z[4].Item2);

            // 7000 is the sum of caja1's three sale totals, 1000 + 2500 + 3500, with every payment
            // method included.
            Assert.Equal(7000, ventas.montoTotalPorCaja(caja1));
            Assert.Equal(ventas.montoTotalPorCaja(caja1) + ventas.montoTotalPorCaja(caja2), ventas.montoTotalPorDia(dia));
        }

        [Fact]
        public void RestablecerVentas()
        {
            vender(1, 1000, "Efectivo");
            ventas.registrarRedCompra(1, 1000, "Credito");
            Assert.True(new AuxiliarBLL().restablecerVentas());
            // After the reset the last sale number drops to 0, and the next sale is numbered 1
            // again.
            Assert.Equal(0, ventas.ultimaVenta());
            Assert.Equal(0L, Conexion.Escalar("SELECT (SELECT COUNT(*) FROM detalle_venta) + (SELECT COUNT(*) FROM red_compra)"));
            vender(1, 1000, "Efectivo");
            Assert.Equal(1, ventas.ultimaVenta());
        }
    }
}
