/*
 * Looks up comunas, regions and categories, and wipes all sale records. Comuna queries go straight
 * to Conexion. The category methods pass through to a new CategoriasDAL on each call, so that
 * class's rules apply to them.
 */
using System.Collections.Generic;
using Entities;

namespace DAL
{
    public class AuxiliarDAL
    {
        public List<string> cargarComunas(int region)
        {
            return Conexion.Leer("SELECT nombre FROM comuna WHERE region = @p0 ORDER BY nombre", r => r.GetString(0), region);
        }

        /// <summary>The region number of the comuna, 0 when the name is not a comuna.</summary>
        public int obtenerRegion(string comuna)
        {
            object region = Conexion.Escalar("SELECT region FROM comuna WHERE nombre = @p0", comuna);
            // Escalar gives null both when no row matches and when the stored region is NULL.
            // SQLite integers arrive as long, hence the Convert.
            return region == null ? 0 : System.Convert.ToInt32(region);
        }

        public List<string> cargarCategorias()
        {
            return new CategoriasDAL().listarCategorias().ConvertAll(c => c.Nombre);
        }

        public void agregarCategoria(string categoria)
        {
            new CategoriasDAL().insertarCategoria(new Categoria { Nombre = categoria });
        }

        public bool verificarExistenciaCategoria(string nombre)
        {
            return new CategoriasDAL().verificarExistenciaCategoria(nombre);
        }

        /// <summary>Deletes every sale with its lines and payments, so numbering starts again at 1.</summary>
        public bool restablecerVentas()
        {
            // The detail and payment tables are emptied before venta in the same command. A
            // failing statement throws out of Ejecutar, so true is returned only when none threw.
            Conexion.Ejecutar("DELETE FROM detalle_venta; DELETE FROM ticket; DELETE FROM red_compra; DELETE FROM cheque; " +
                "DELETE FROM descuento; DELETE FROM venta");
            return true;
        }
    }
}
