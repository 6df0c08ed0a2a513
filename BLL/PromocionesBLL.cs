/*
 * Forwards promotion creation, listing, searching and deletion, and the handling of promotion
 * products, to PromocionesDAL. It uses one new DAL object per call and returns results unchanged.
 * Listing by group uses three separate DAL queries, so this class does no date or state filtering
 * itself. No state is kept between calls.
 */
using System.Collections.Generic;
using Entities;
using DAL;

namespace BLL
{
    public class PromocionesBLL
    {
    /// <summary>
    /// The nullable result allows three outcomes, true, false and null, and all three pass to the
    /// caller as the DAL returns them.
    /// </summary>
    public bool? crearPromocion(Promocion objPromo)
    {
        PromocionesDAL objPromoDAL = new PromocionesDAL();
        bool? creada = objPromoDAL.crearPromocion(objPromo);

        return creada;
    }

    public List<Promocion> listarPromociones()
    {
        PromocionesDAL objPromoDAL = new PromocionesDAL();
        List<Promocion> listaPromo = new List<Promocion>();
        listaPromo = objPromoDAL.listarPromociones();

        return listaPromo;
    }

    public List<Producto> listarProductosPromo(int idPromo)
    {
        PromocionesDAL objPromoDAL = new PromocionesDAL();
        List<Producto> listaProducto = new List<Producto>();
        listaProducto = objPromoDAL.listarProductosPromo(idPromo);

        return listaProducto;
    }

    public Promocion obtenerPromo(int idPromo)
    {
        PromocionesDAL objPromoDAL = new PromocionesDAL();
        Promocion objPromo = objPromoDAL.obtenerPromo(idPromo);

        return objPromo;
    }

    public void eliminarPromo(int idPromo)
    {
        PromocionesDAL objPromoDAL = new PromocionesDAL();
        objPromoDAL.eliminarPromo(idPromo);
    }

    /// <summary>
    /// Returns nothing, so whatever is done with codProd happens inside the DAL.
    /// </summary>
    public void productosPromocion(int codProd)
    {
        PromocionesDAL objPromoDAL = new PromocionesDAL();
        objPromoDAL.productosPromocion(codProd);
    }

    public List<Promocion> buscarPromocion(string busqueda)
    {
        PromocionesDAL objPromoDAL = new PromocionesDAL();
        List<Promocion> listaPromo = objPromoDAL.buscarPromocion(busqueda);

        return listaPromo;
    }

    /// <summary>
    /// obtenerPromo and buscarPromocionVigente both take an id and return one Promocion. Any
    /// difference between them lies in the DAL query.
    /// </summary>
    public Promocion buscarPromocionVigente(int idPromocion)
    {
        PromocionesDAL objPromoDAL = new PromocionesDAL();
        Promocion objPromo = objPromoDAL.buscarPromocionVigente(idPromocion);

        return objPromo;
    }

    public int ultimaPromo()
    {
        PromocionesDAL objPromoDAL = new PromocionesDAL();
        int idPromo = objPromoDAL.ultimaPromo();

        return idPromo;
    }

    /// <summary>
    /// Vigentes, pendientes and vencidas are fetched by three separate calls, so which group a
    /// promotion falls in is decided per query in the DAL.
    /// </summary>
    public List<Promocion> listarPromocionesVigentes()
    {
        PromocionesDAL objPromoDAL = new PromocionesDAL();
        List<Promocion> listaPromo = new List<Promocion>();
        listaPromo = objPromoDAL.listarPromocionesVigentes();

        return listaPromo;
    }
    public List<Promocion> listarPromocionesPendientes()
    {
        PromocionesDAL objPromoDAL = new PromocionesDAL();
        List<Promocion> listaPromo = new List<Promocion>();
        listaPromo = objPromoDAL.listarPromocionesPendientes();

        return listaPromo;
    }
    public List<Promocion> listarPromocionesVencidas()
    {
        PromocionesDAL objPromoDAL = new PromocionesDAL();
        List<Promocion> listaPromo = new List<Promocion>();
        listaPromo = objPromoDAL.listarPromocionesVencidas();

        return listaPromo;
    }
    }
}
