/*
 * Passes product lookups, catalogue edits, stock adjustments and transfers to ProductoDAL,
 * creating a new DAL object per call. Only the two sala stock methods add logic here. They walk a
 * product list alongside a parallel quantity array, read each product's current sala stock,
 * compute the new level and write it back through the DAL's descontarStockSala. Other stock
 * changes, including transfers between bodega and sala, are handed to the DAL as given.
 */
using System;
using System.Collections.Generic;
using Entities;
using DAL;

namespace BLL
{
    public class ProductoBLL
    {
        public Producto buscarProductoAuxiliarCodigoLargo(string codigoLargo)
        {
            ProductoDAL objDAL = new ProductoDAL();
            Producto producto = objDAL.buscarProductoAuxiliarCodigoLargo(codigoLargo);

            return producto;
        }

        public Producto cargarProductoCodigo(long codigo)
        {
            ProductoDAL objProd = new ProductoDAL();
            Producto producto = new Producto();
            producto = objProd.cargarProductoCodigo(codigo);

            return producto;
        }

        public Producto cargarProductoNombre(string nombre)
        {
            ProductoDAL objProd = new ProductoDAL();
            Producto producto = new Producto();
            producto = objProd.cargarProductoNombre(nombre);

            return producto;
        }

        public List<Producto> buscarProducto(string buscar)
        {
            ProductoDAL objDAL = new ProductoDAL();
            List<Producto> productos = new List<Producto>();
            productos = objDAL.buscarProducto(buscar);

            return productos;
        }

        public void agregarProducto(Producto objProducto)
        {
            ProductoDAL objDAL = new ProductoDAL();
            objDAL.agregarProducto(objProducto);
        }

        public int cantidadProductos()
        {
            ProductoDAL objDAL = new ProductoDAL();
            int cantidad = objDAL.cantidadProductos();

            return cantidad;
        }

        /// <summary>
        /// listaProductos and cantidades are parallel, with cantidades[i] belonging to the i-th
        /// product. The array must be at least as long as the list, or indexing throws. A null list
        /// does nothing, and an empty one makes no DAL calls.
        /// </summary>
        public void descontarStockSala(List<Producto> listaProductos, decimal[] cantidades)
        {
            if (listaProductos != null)
            {
                ProductoDAL objDAL = new ProductoDAL();
                decimal nueva = 0;
                int i = 0;
                foreach (var item in listaProductos)
                {
                    // Example: a sala stock of 10 and a quantity of 2.5 give 7.5, which is written
                    // as the new absolute level rather than as a change.
                    nueva = objDAL.stockSalaProducto(item.Codigo_corto) - cantidades[i];
                    // Codigo_corto is used as given for the stock read but converted to int for
                    // the write.
                    objDAL.descontarStockSala(Convert.ToInt32(item.Codigo_corto), nueva);
                    i++;

                }
            }
        }

        public void agregarStockSala(List<Producto> listaProductos, decimal[] cantidades)
        {
            if (listaProductos != null)
            {

                ProductoDAL objDAL = new ProductoDAL();
                decimal nueva = 0;
                int i = 0;
                foreach (var item in listaProductos)
                {
                    // Mirrors descontarStockSala but adds the quantity (10 + 3 = 13). The total
                    // goes through the same DAL write, which takes the final level rather than a
                    // change.
                    nueva = objDAL.stockSalaProducto(item.Codigo_corto) + cantidades[i];
                    objDAL.descontarStockSala(Convert.ToInt32(item.Codigo_corto), nueva);
                    i++;

                }
            }
        }

        /// <summary>
        /// The key here is a double codigo largo, unlike the long and int codes used elsewhere in
        /// this class.
        /// </summary>
        public bool verificarExistenciaProducto(double codigoLargo)
        {
            ProductoDAL objDAL = new ProductoDAL();
            bool existe = objDAL.verificarExistenciaProducto(codigoLargo);

            return existe;
        }

        public List<Producto> cargarProductosPorCategoria(string categoria)
        {
            ProductoDAL objProd = new ProductoDAL();
            List<Producto> productos = objProd.cargarProductosPorCategoria(categoria);

            return productos;
        }

        public void actualizarProducto(Producto objProducto)
        {
            ProductoDAL objProd = new ProductoDAL();
            objProd.actualizarProducto(objProducto);
        }

        public List<Producto> buscarProductoSalaProductos(string buscar)
        {
            ProductoDAL objProd = new ProductoDAL();
            List<Producto> lista = objProd.buscarProductoSalaProductos(buscar);

            return lista;
        }

        public void actualizarValoresProducto(int codigo, decimal pEntrada, decimal pVenta)
        {
            ProductoDAL objProd = new ProductoDAL();
            objProd.actualizarValoresProducto(codigo, pEntrada, pVenta);
        }

        public void registrarAjuste(int idUsuario, string comentario, string tipo)
        {
            ProductoDAL objProd = new ProductoDAL();
            objProd.registrarAjuste(idUsuario, comentario, tipo);
        }

        public void registrarProductoAjuste(decimal stockSalaInicial, decimal stockBodegaInicial, decimal stockSalaFinal, decimal stockBodegaFinal, int idProducto)
        {
            ProductoDAL objProd = new ProductoDAL();
            objProd.registrarProductoAjuste(stockSalaInicial, stockBodegaInicial, stockSalaFinal, stockBodegaFinal, idProducto);
        }

        /// <summary>
        /// Both levels are passed together, bodega before sala, which is the reverse of the
        /// sala-first order used by registrarProductoAjuste.
        /// </summary>
        public void updateStock(decimal stockBodega, decimal stockSala, int idProducto)
        {
            ProductoDAL objProd = new ProductoDAL();
            objProd.updateStock(stockBodega, stockSala, idProducto);
        }

        /// <summary>
        /// The agregarABodega flag is passed through unchanged, and the DAL decides which stock it
        /// selects.
        /// </summary>
        public void agregarStock(decimal stock, int idProducto, bool agregarABodega)
        {
            ProductoDAL objProd = new ProductoDAL();
            objProd.agregarStock(stock, idProducto, agregarABodega);
        }

        /// <summary>
        /// Transfers take a long product id, while updateStock and agregarStock take an int.
        /// </summary>
        public void traspasoStockBodegaSala(decimal stock, long idProducto)
        {
            ProductoDAL objProd = new ProductoDAL();
            objProd.traspasoStockBodegaSala(stock, idProducto);
        }

        public void traspasoStockSalaBodega(decimal stock, long idProducto)
        {
            ProductoDAL objProd = new ProductoDAL();
            objProd.traspasoStockSalaBodega(stock, idProducto);
        }
    }
}
