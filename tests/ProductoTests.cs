/*
 * Checks categories, product lookups and stock movements on a fresh database per test. agregar
 * stores each product in Abarrotes with cost 500 and price 800. In the stock test each step builds
 * on the last, so the expected numbers are running totals.
 */
using System.Collections.Generic;
using BLL;
using Entities;
using Xunit;

namespace Tests
{
    public class ProductoTests : BaseDatos
    {
        private readonly ProductoBLL productos = new ProductoBLL();

        private void agregar(long codigo, long barra, string nombre, decimal sala, decimal bodega)
        {
            productos.agregarProducto(new Producto { Codigo_corto = codigo, Codigo_largo = barra, Nombre = nombre, Categoria = "Abarrotes", Precio_entrada = 500, Precio = 800, Stock_sala = sala, Stock_bodega = bodega });
        }

        [Fact]
        public void Categorias()
        {
            AuxiliarBLL aux = new AuxiliarBLL();
            CategoriasBLL categorias = new CategoriasBLL();
            aux.agregarCategoria("Abarrotes");
            // agregarCategoria already stored Abarrotes, so inserting it again fails.
            Assert.False(categorias.insertarCategoria(new Categoria { Nombre = "Abarrotes" }));
            Assert.True(categorias.insertarCategoria(new Categoria { Nombre = "Lácteos" }));
            Assert.True(aux.verificarExistenciaCategoria("Lácteos"));
            agregar(1, 780001, "Arroz", 5, 0);

            Categoria abarrotes = categorias.obtenerCategoria("Abarrotes");
            abarrotes.Nombre = "Despensa";
            // Renaming the category carries its products along, so Arroz is found under Despensa.
            Assert.True(categorias.modificarCategoria(abarrotes));
            Assert.Equal("Arroz", Assert.Single(productos.cargarProductosPorCategoria("Despensa")).Nombre);
            Assert.False(categorias.verificarExistencia("Abarrotes"));
            Assert.Equal(new List<string> { "Despensa", "Lácteos" }, aux.cargarCategorias());
            Assert.Equal("Despensa", Assert.Single(categorias.buscarCategoria("spen")).Nombre);

            abarrotes.Nombre = "Lácteos";
            // Renaming to a name already taken fails, and the product stays under Despensa.
            Assert.False(categorias.modificarCategoria(abarrotes));
            Assert.Single(productos.cargarProductosPorCategoria("Despensa"));
        }

        [Fact]
        public void Productos()
        {
            agregar(1, 780001, "Arroz", 5, 0);
            agregar(2, 780002, "Azúcar", 0, 10);
            Assert.Equal(2, productos.cantidadProductos());
            Assert.Equal("Arroz", productos.cargarProductoCodigo(1).Nombre);
            // Precio_final was not given, and it comes back as 800, the same as the price.
            Assert.Equal(800, productos.cargarProductoCodigo(1).Precio_final);
            Assert.Equal("Azúcar", productos.buscarProductoAuxiliarCodigoLargo("780002").Nombre);
            // Existence is checked by the long code.
            Assert.True(productos.verificarExistenciaProducto(780002));
            Assert.False(productos.verificarExistenciaProducto(780003));
            Assert.Equal(2, productos.cargarProductoNombre("Azúcar").Codigo_corto);
            Assert.Equal("Azúcar", Assert.Single(productos.buscarProducto("780002")).Nombre);
            // A matches both Arroz and Azúcar. The floor-stock search returns only Arroz, which
            // has 5 on the floor against Azúcar's 0.
            Assert.Equal(2, productos.buscarProducto("A").Count);
            Assert.Equal("Arroz", Assert.Single(productos.buscarProductoSalaProductos("A")).Nombre);

            productos.actualizarValoresProducto(2, 600, 900);
            Producto azucar = productos.cargarProductoCodigo(2);
            Assert.Equal(900, azucar.Precio);
            azucar.Nombre = "Azúcar flor";
            azucar.Stock_bodega = 99;
            // actualizarProducto saves the new name but leaves the warehouse stock at 10, not 99.
            productos.actualizarProducto(azucar);
            Assert.Equal(10, productos.cargarProductoNombre("Azúcar flor").Stock_bodega);
        }

        [Fact]
        public void Stock()
        {
            agregar(1, 780001, "Arroz", 10, 0);
            agregar(2, 780002, "Azúcar", 20, 10);
            List<Producto> lista = new List<Producto> { productos.cargarProductoCodigo(1), productos.cargarProductoCodigo(2) };
            // Quantities match products by index: 10 − 3 = 7 and 20 − 5 = 15, and adding 1 to each
            // then gives 8 and 16.
            productos.descontarStockSala(lista, new decimal[] { 3, 5 });
            Assert.Equal(7, productos.cargarProductoCodigo(1).Stock_sala);
            Assert.Equal(15, productos.cargarProductoCodigo(2).Stock_sala);
            productos.agregarStockSala(lista, new decimal[] { 1, 1 });
            Assert.Equal(8, productos.cargarProductoCodigo(1).Stock_sala);

            // Moves 4 of product 2 from the warehouse to the floor: 16 + 4 = 20 and 10 − 4 = 6.
            // The move back of 2 then raises the warehouse to 8.
            productos.traspasoStockBodegaSala(4, 2);
            Assert.Equal(20, productos.cargarProductoCodigo(2).Stock_sala);
            Assert.Equal(6, productos.cargarProductoCodigo(2).Stock_bodega);
            productos.traspasoStockSalaBodega(2, 2);
            Assert.Equal(8, productos.cargarProductoCodigo(2).Stock_bodega);
            // true adds to the warehouse (0 + 5) and false adds to the floor (8 + 2).
            productos.agregarStock(5, 1, true);
            productos.agregarStock(2, 1, false);
            Assert.Equal(5, productos.cargarProductoCodigo(1).Stock_bodega);
            Assert.Equal(10, productos.cargarProductoCodigo(1).Stock_sala);
            // This call leaves product 1 with 1 in the warehouse.
            productos.updateStock(1, 2, 1);
            Assert.Equal(1, productos.cargarProductoCodigo(1).Stock_bodega);

            productos.registrarAjuste(1, "conteo", "Ajuste");
            productos.registrarProductoAjuste(10, 5, 2, 1, 1);
            // Escalar's result for COUNT is a long here, so the expected value is written 1L to
            // compare equal.
            Assert.Equal(1L, DAL.Conexion.Escalar("SELECT COUNT(*) FROM ajuste_producto WHERE id_ajuste = (SELECT MAX(id) FROM ajuste) AND id_producto = 1"));
        }
    }
}
