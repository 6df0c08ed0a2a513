/*
 * Runs one pass through the business layer, where each step uses ids returned by an earlier one.
 * The user's Id and the day's id open the register. The register's id then goes on the sale, the
 * close and the report.
 */
using System;
using System.Collections.Generic;
using BLL;
using DAL;
using Entities;

// Shows the library in use: a user, a category and two products, a day and a register, one sale,
// the stock taken off the shop floor, the register closed and its X report printed.
class Program
{
    static void Main(string[] args)
    {
        // An optional first argument names the database file, and it is set before any business
        // object is used.
        if (args.Length > 0)
        {
            Conexion.Cadena = "Data Source=" + args[0];
        }

        new UsuarioBLL().insertarUsuario(new Usuario { Rut = "12-4", Nombre = "Cajera", Password = "1234", Habilitado = 1 });
        // Reads the user back to learn the Id the database gave it.
        Usuario cajera = new UsuarioBLL().obtenerUsuarioRut("12-4");
        new AuxiliarBLL().agregarCategoria("Abarrotes");

        ProductoBLL productos = new ProductoBLL();
        productos.agregarProducto(new Producto { Codigo_corto = 1, Codigo_largo = 7800000000011, Nombre = "Arroz", Categoria = "Abarrotes", Precio_entrada = 700, Precio = 1000, Stock_sala = 50 });
        productos.agregarProducto(new Producto { Codigo_corto = 2, Codigo_largo = 7800000000028, Nombre = "Azúcar", Categoria = "Abarrotes", Precio_entrada = 900, Precio = 1200, Stock_sala = 50 });

        EstadoCajaBLL estados = new EstadoCajaBLL();
        int dia = estados.iniciarDia(1, 1, 1);
        int caja = estados.iniciarCaja(cajera.Id, dia, 20000, 1, 1, 1);

        List<Producto> carro = new List<Producto> { productos.cargarProductoCodigo(1), productos.cargarProductoCodigo(2) };
        decimal[] cantidades = { 2, 1 };
        VentaBLL ventas = new VentaBLL();
        // The total is worked out by hand: 2 × 1000 for Arroz plus 1 × 1200 for Azúcar is 3200,
        // and cantidades lines up with carro by index.
        ventas.registrarVenta(new Venta { Total = 3200, Medio = "Efectivo", Id_estado_caja = caja, Id_usuario = cajera.Id }, carro, cantidades);
        productos.descontarStockSala(carro, cantidades);

        // The closing cash is the opening 20000 plus what montoTotalPorCaja reports for this
        // register.
        estados.cerrarCaja(caja, 20000 + ventas.montoTotalPorCaja(caja), 2, 1, ventas.ultimaVenta());

        Console.WriteLine("Informe X, caja " + caja + ":");
        foreach (Entities.Tuple<string, decimal, int> fila in ventas.datosInformeX(caja))
        {
            Console.WriteLine(fila.Item1 + ": " + fila.Item2 + " (" + fila.Item3 + ")");
        }
        Console.WriteLine("Stock en sala de Arroz: " + productos.cargarProductoCodigo(1).Stock_sala);
    }
}
