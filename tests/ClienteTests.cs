/*
 * Exercises ClienteBLL and ProveedorBLL on the fresh database each test gets from BaseDatos. The
 * tests insert records, find them by each key, search, edit, and track a client's debt.
 */
using BLL;
using Entities;
using Xunit;

namespace Tests
{
    public class ClienteTests : BaseDatos
    {
        [Fact]
        public void Clientes()
        {
            ClienteBLL clientes = new ClienteBLL();
            Assert.True(clientes.insertarCliente(new Cliente { Rut = "12-4", Nombre = "Ana", Rut_empresa = "76-3" }));
            // A second client with the same rut is refused.
            Assert.False(clientes.insertarCliente(new Cliente { Rut = "12-4", Nombre = "Otra" }));
            Cliente ana = clientes.obtenerClienteRut("12-4");
            // Ana is found again through her company rut.
            Assert.Equal(ana.Id, clientes.obtenerClienteRutEmpresa("76-3").Id);

            ana.Nombre = "Ana María";
            Assert.True(clientes.modificarCliente(ana));
            Assert.Equal("Ana María", clientes.obtenerClienteId(ana.Id).Nombre);
            // The search matches part of the name, so María finds Ana María only.
            Assert.Single(clientes.BuscarCliente("María"));
            Assert.Single(clientes.listaCliente());
        }

        [Fact]
        public void Deudas()
        {
            ClienteBLL clientes = new ClienteBLL();
            clientes.insertarCliente(new Cliente { Rut = "12-4", Nombre = "Ana" });
            int id = clientes.obtenerClienteRut("12-4").Id;
            // The debt starts at 10000 after agregarDeuda.
            Assert.True(clientes.agregarDeuda(id, 10000));
            Assert.True(clientes.pagoDeuda(id, 3000, 1, 1));
            clientes.pagoDeuda(id, 2000, 1, 1);
            clientes.pagoDeuda(id, 1000, 1, 2);
            // Payments of 3000, 2000 and 1000 leave 10000 − 6000 = 4000.
            Assert.Equal(4000, clientes.obtenerClienteId(id).Deuda);
            // Only the first two payments carry register 1 as their last argument, so that
            // register collected 5000.
            Assert.Equal(5000, clientes.totalDeudaPagadaEC(1));
        }

        [Fact]
        public void Proveedores()
        {
            ProveedorBLL proveedores = new ProveedorBLL();
            proveedores.agregarProveedor(new Proveedor { Rut = "76-3", Empresa = "Distribuidora Sur" });
            proveedores.agregarProveedor(new Proveedor { Rut = "77-1", Empresa = "Lácteos Norte" });
            Proveedor sur = proveedores.obtenerProveedorRut("76-3");
            Assert.Equal(sur.Id, proveedores.cargarProveedorEmpresa("Distribuidora Sur").Id);
            Assert.True(proveedores.verificarExistenciaProveedor("76-3"));
            Assert.False(proveedores.verificarExistenciaProveedor("1-9"));
            // Norte matches only Lácteos Norte.
            Assert.Equal("Lácteos Norte", Assert.Single(proveedores.buscarProveedor("Norte")).Empresa);
            Assert.Equal(2, proveedores.listaProveedor().Count);

            sur.Empresa = "Distribuidora Austral";
            Assert.True(proveedores.modificarProveedor(sur));
            Assert.Equal("Distribuidora Austral", proveedores.cargarProveedorId(sur.Id).Empresa);
        }
    }
}
