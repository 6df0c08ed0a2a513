/*
 * Checks a RUT check digit in memory and forwards the commune, region, category and sales-reset
 * calls to AuxiliarDAL, returning its results unchanged. Each method builds its own AuxiliarDAL,
 * so calls share no state and can come in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DAL;
using Entities;

namespace BLL
{
    public class AuxiliarBLL
    {
    public List<string> cargarComunas(int region)
    {
        AuxiliarDAL objAuxiliar = new AuxiliarDAL();
        List<string> comunas = objAuxiliar.cargarComunas(region);

        return comunas;
    }

    public int obtenerRegion(string comuna)
    {
        AuxiliarDAL objAuxiliar = new AuxiliarDAL();
        int idRegion = objAuxiliar.obtenerRegion(comuna);

        return idRegion;
    }

    public List<string> cargarCategorias()
    {
        AuxiliarDAL objAuxiliar = new AuxiliarDAL();
        List<string> categorias = objAuxiliar.cargarCategorias();

        return categorias;
    }

    public void agregarCategoria(string categoria)
    {
        AuxiliarDAL objAuxiliar = new AuxiliarDAL();
        objAuxiliar.agregarCategoria(categoria);
    }

    public bool verificarExistenciaCategoria(string nombre)
    {
        AuxiliarDAL objAux = new AuxiliarDAL();
        bool existe = objAux.verificarExistenciaCategoria(nombre);

        return existe;
    }

    public bool verificarRut(string r)
    {
            int s = 0;
            char[] c = new char[15];
            // Upper-casing lets a lowercase k match the "K" test below.
            r = r.ToUpper().Trim();
            string[] Splited = new string[2];

            if (r.Contains("-"))
            {
                Splited = r.Split('-');
            }
            else
            {
                // Without a dash, the last character is taken as the check digit. An empty string
                // makes Substring throw.
                Splited[0] = r.Substring(0, r.Length - 1);
                Splited[1] = r.Substring(r.Length - 1);
            }
            c = Splited[0].ToCharArray();

            // Weights run 9, 8, 7, 6, 5, 4 from the rightmost body digit and then repeat. Every
            // body character must be a digit, or int.Parse throws. Example 12345678-5:
            // 8*9+7*8+6*7+5*6+4*5+3*4+2*9+1*8 = 258, and 258 % 11 = 5, which matches the check
            // digit.
            for (int i = c.Length - 1, j = 9; i >= 0; i--, j--)
            {
                if (j < 4) j = 9;

                s = s + int.Parse(c[i].ToString()) * j;
            }

            s = s % 11;
            int digito;
            if (int.TryParse(Splited[1], out digito) && s == digito)
            {
                return true;
            }
            else if ((s == 10) && Splited[1] == "K")
            {
                return true;
            }
            else
            {
                return false;
            }

        }

    public bool restablecerVentas()
    {
        AuxiliarDAL objAux = new AuxiliarDAL();
        bool restablecido = objAux.restablecerVentas();

        return restablecido;
    }

    }
}
