/*
 * Checks purchases, returns and promotions, each test on its own fresh database. Purchases and
 * quick purchases are stored with lines built by linea, listed by day range and supplier, and read
 * back with their products. Returns are stored per user and found by user, id and day. Promotions
 * are sorted against today's date.
 */
using System;
using System.Collections.Generic;
using BLL;
using Entities;
using Xunit;

namespace Tests
{
    public class ComprasTests : BaseDatos
    {
        /// <summary>
        /// A fixed time keeps the literal day ranges below stable.
        /// </summary>
        private readonly DateTime marzo = new DateTime(2026, 3, 10, 9, 0, 0);

        /// <summary>
        /// Runs before each test and adds products 1 and 2, so the purchase and return lines name
        /// stored products.
        /// </summary>
        public ComprasTests()
        {
            new ProductoBLL().agregarProducto(new Producto { Codigo_corto = 1, Nombre = "Arroz" });
            new ProductoBLL().agregarProducto(new Producto { Codigo_corto = 2, Nombre = "Azúcar" });
        }

        private static List<Entities.Tuple<int, decimal, decimal>> linea(int codigo, decimal cantidad)
        {
            // Each line is (product code, quantity, price 700).
            return new List<Entities.Tuple<int, decimal, decimal>> { Entities.Tuple.New(codigo, cantidad, 700m) };
        }

        [Fact]
        public void Compras()
        {
            ComprasBLL compras = new ComprasBLL();
            Assert.True(compras.guardarFactura(new Factura { Numero_factura = 10, Id_proveedor = 1, Fecha = marzo, Total = 7000 }, linea(1, 10)));
            // Both invoices use number 10 and are told apart by supplier.
            Assert.True(compras.guardarFactura(new Factura { Numero_factura = 10, Id_proveedor = 2, Fecha = marzo.AddDays(1), Total = 1400 }, linea(2, 2)));
            Assert.True(compras.guardarCompraRapida(new CompraRapida { Fecha = marzo, Total = 700 }, linea(2, 1)));

            // The range 10 to 11 March includes both ends and takes both invoices, and the quick
            // purchase is not among them.
            Assert.Equal(2, compras.listaFacturasFiltrado("2026-03-10", "2026-03-11").Count);
            // Supplier 2 has only the 1400 invoice, dated 11 March.
            Assert.Equal(1400, Assert.Single(compras.listaFacturasFiltrado(2, "2026-03-01", "2026-03-31")).Total);
            // A range ending on 10 March therefore misses it.
            Assert.Empty(compras.listaFacturasFiltrado(2, "2026-03-01", "2026-03-10"));
            // An invoice is chosen by its number and its supplier, and number 10 of supplier 1
            // holds Arroz.
            Assert.Equal("Arroz", Assert.Single(compras.listaProductoFactura(10, 1)).Item1.Nombre);
            // Item2 is the quantity, 2.
            Assert.Equal(2, Assert.Single(compras.listaProductoFactura(10, 2)).Item2);

            CompraRapida rapida = Assert.Single(compras.listaCompraRapidaFiltrado("2026-03-10", "2026-03-10"));
            Assert.Equal("Azúcar", Assert.Single(compras.listaProductoCompraRapida(rapida.Id)).Item1.Nombre);
        }

        [Fact]
        public void Devoluciones()
        {
            DevolucionesBLL devoluciones = new DevolucionesBLL();
            Assert.True(devoluciones.insertDevolucion(1, 1000, "vencido"));
            devoluciones.insertProductoDevolucion(1, 1, 1000);
            Assert.True(devoluciones.insertDevolucion(2, 1400, "roto"));
            Assert.True(devoluciones.insertProductoDevolucion(2, 2, 700));

            Devolucion roto = Assert.Single(devoluciones.buscarDevolucionIdUsuario(2));
            Assert.Equal("roto", devoluciones.obtenerDevolucion(roto.Id).Comentario);
            Assert.Equal("Azúcar", Assert.Single(devoluciones.productosDevolucion(roto.Id)).Item1.Nombre);
            Assert.Equal(2, devoluciones.listarDevoluciones().Count);
            string hoy = DateTime.Now.ToString("yyyy-MM-dd");
            // Returns take the current time, so both fall in today's range and none in 2020.
            Assert.Equal(2, devoluciones.buscarDevolucionFechas(hoy, hoy).Count);
            Assert.Empty(devoluciones.buscarDevolucionFechas("2020-01-01", "2020-12-31"));
        }

        [Fact]
        public void Promociones()
        {
            PromocionesBLL promos = new PromocionesBLL();
            DateTime hoy = DateTime.Today;
            // Relative to today, Vencida ended yesterday, Pendiente starts tomorrow and Vigente
            // runs today only.
            Assert.True(promos.crearPromocion(new Promocion { Nombre = "Vencida", Fecha_inicio = hoy.AddDays(-10), Fecha_fin = hoy.AddDays(-1), Descuento = 5 }));
            Assert.True(promos.crearPromocion(new Promocion { Nombre = "Pendiente", Fecha_inicio = hoy.AddDays(1), Fecha_fin = hoy.AddDays(9), Descuento = 5 }));
            Assert.True(promos.crearPromocion(new Promocion { Nombre = "Vigente", Fecha_inicio = hoy, Fecha_fin = hoy, Descuento = 10 }));
            // A repeated name gives false and an end before the start gives null. Neither is
            // stored, so three promotions remain.
            Assert.False(promos.crearPromocion(new Promocion { Nombre = "Vigente", Fecha_inicio = hoy, Fecha_fin = hoy }));
            Assert.Null(promos.crearPromocion(new Promocion { Nombre = "Al revés", Fecha_inicio = hoy, Fecha_fin = hoy.AddDays(-1) }));
            Assert.Equal(3, promos.listarPromociones().Count);

            // ultimaPromo yields Vigente, the last promotion stored.
            int vigente = promos.ultimaPromo();
            // The next assertion expects both products on Vigente after these two calls.
            promos.productosPromocion(1);
            promos.productosPromocion(2);
            Assert.Equal(2, promos.listarProductosPromo(vigente).Count);
            Assert.Equal(10, promos.obtenerPromo(vigente).Descuento);
            Assert.Equal("Vigente", Assert.Single(promos.listarPromocionesVigentes()).Nombre);
            Assert.Equal("Pendiente", Assert.Single(promos.listarPromocionesPendientes()).Nombre);
            Promocion vencida = Assert.Single(promos.listarPromocionesVencidas());
            // An ended promotion is not returned as current.
            Assert.Null(promos.buscarPromocionVigente(vencida.Id));
            Assert.NotNull(promos.buscarPromocionVigente(vigente));
            // endi occurs only in Pendiente.
            Assert.Single(promos.buscarPromocion("endi"));

            // Deleting removes the promotion together with its product links.
            promos.eliminarPromo(vigente);
            Assert.Null(promos.obtenerPromo(vigente));
            Assert.Empty(promos.listarProductosPromo(vigente));
        }
    }
}
