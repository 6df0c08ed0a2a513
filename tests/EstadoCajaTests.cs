/*
 * Checks day and register sessions, debt payments grouped by register and by day, and expenses. A
 * day is opened first, and registers are opened under it and closed before the day is closed. The
 * open-day and open-register queries give 0 once nothing is open.
 */
using System;
using BLL;
using Entities;
using Xunit;

namespace Tests
{
    public class EstadoCajaTests : BaseDatos
    {
        private readonly EstadoCajaBLL estados = new EstadoCajaBLL();

        [Fact]
        public void DiaYCaja()
        {
            // An empty database reports the last known amount as the string "0".
            Assert.Equal("0", estados.ultimoMontoConocido());
            int dia = estados.iniciarDia(100, 50, 10);
            EstadoCaja jornada = estados.obtenerEstadoJornada(dia);
            // The day keeps 99 and 49 for the first two numbers given and 11 for the third.
            Assert.Equal(new[] { 99, 49, 11 }, new[] { jornada.Boleta_inicial, jornada.Factura_inicial, jornada.Venta_inicial });
            Assert.Equal(dia, estados.idDiaAbierto());

            int caja = estados.iniciarCaja(1, dia, 20000, 100, 50, 10);
            Assert.Equal(caja, estados.idCajaAbierta());
            estados.cerrarCaja(caja, 45000, 120, 52, 30);
            Assert.Equal(0, estados.idCajaAbierta());
            // The amount a register closes with becomes the last known amount.
            Assert.Equal("45000", estados.ultimoMontoConocido());
            // The first closing number, 120, is kept as 119, while the last, 30, is kept as given.
            Assert.Equal(119, estados.obtenerEstadoCaja(caja).Boleta_final);
            Assert.Equal(30, estados.obtenerEstadoCaja(caja).Venta_final);

            estados.cerrarDia(dia, 25000, 120, 52, 30, 1);
            Assert.Equal(0, estados.idDiaAbierto());
            Assert.Equal(25000, estados.obtenerEstadoJornada(dia).Monto_final);
            Assert.False(estados.mostrarMensajeZ());
        }

        [Fact]
        public void CajasDeUnDia()
        {
            UsuarioBLL usuarios = new UsuarioBLL();
            usuarios.insertarUsuario(new Usuario { Rut = "12-4", Nombre = "Ana", Password = "a", Habilitado = 1 });
            usuarios.insertarUsuario(new Usuario { Rut = "6-K", Nombre = "Luis", Password = "b", Habilitado = 1 });
            // There are two days, and the later one gets three registers, two of them opened by
            // user 1.
            int otroDia = estados.iniciarDia(1, 1, 1);
            int cajaOtroDia = estados.iniciarCaja(1, otroDia, 0, 1, 1, 1);
            int dia = estados.iniciarDia(1, 1, 1);
            int caja1 = estados.iniciarCaja(1, dia, 0, 1, 1, 1);
            int caja2 = estados.iniciarCaja(2, dia, 0, 1, 1, 1);
            estados.iniciarCaja(1, dia, 0, 1, 1, 1);

            ClienteBLL clientes = new ClienteBLL();
            clientes.insertarCliente(new Cliente { Rut = "1-9", Nombre = "Pedro", Deuda = 9000 });
            clientes.pagoDeuda(1, 1000, 1, caja1);
            clientes.pagoDeuda(1, 2000, 2, caja2);
            clientes.pagoDeuda(1, 4000, 1, cajaOtroDia);
            // 1000 and 2000 were paid at this day's registers, and the 4000 paid at the other
            // day's register is left out.
            Assert.Equal(3000, estados.PagoDeudaPorEstadoJornada(dia));
            Assert.Equal(2000, estados.PagoDeudaPorEstadoCaja(caja2));
            // Each user appears once even though Ana opened two registers.
            Assert.Equal(new[] { "Ana", "Luis" }, estados.UsuariosPorEstadoJornada(dia));
            Assert.Equal(3, estados.listarEstadosCajaJornada(dia).Count);

            var registros = estados.estadosCajaRegistroGastos();
            Assert.Equal(4, registros.Count);
            // The list runs newest first: the earliest register comes last, and index 1 is caja2,
            // opened by Luis, whose name is Item4.
            Assert.Equal(cajaOtroDia, registros[3].Item1);
            Assert.Equal("Luis", registros[1].Item4);
        }

        [Fact]
        public void Gastos()
        {
            RegistroGastosBLL gastos = new RegistroGastosBLL();
            DateTime fecha = new DateTime(2026, 3, 10, 18, 30, 0);
            Assert.True(gastos.insertarGasto(new RegistroGasto { Id_estado_caja = 7, Descripcion = "Pan", Monto = 1500, Fecha = fecha }));
            gastos.insertarGasto(new RegistroGasto { Id_estado_caja = 8, Descripcion = "Gas", Monto = 9000, Fecha = fecha.AddDays(5) });
            RegistroGasto pan = Assert.Single(gastos.listaGastosPorEC(7));
            // The time of day survives the round trip.
            Assert.Equal(fecha, pan.Fecha);
            // A date-only range still finds the 18:30 expense, and Gas, dated 15 March, falls
            // outside the range 11 to 14 March.
            Assert.Equal("Pan", Assert.Single(gastos.buscarRegistro(new DateTime(2026, 3, 10), new DateTime(2026, 3, 10))).Descripcion);
            Assert.Empty(gastos.buscarRegistro(new DateTime(2026, 3, 11), new DateTime(2026, 3, 14)));

            pan.Monto = 1800;
            Assert.True(gastos.modificarGasto(pan));
            Assert.Equal(1800, gastos.obtenerGasto(pan.Id).Monto);
            Assert.Equal(2, gastos.listaGastos().Count);
        }
    }
}
