/*
 * User-account operations for the business layer: each method creates its own UsuarioDAL, forwards
 * its arguments and hands back the DAL's result. Users are inserted, authenticated by rut and
 * password, listed (all or only enabled ones), searched, loaded by rut or id, modified, given a
 * new password and enabled or disabled.
 */
using System.Collections.Generic;
using Entities;
using DAL;

namespace BLL
{
    public class UsuarioBLL
    {
        public bool insertarUsuario(Entities.Usuario objUsuario)
        {

            UsuarioDAL objUsuarioDAL = new UsuarioDAL();

            bool insert = objUsuarioDAL.insertarUsuario(objUsuario);

            return insert;
        }

        /// <summary>
        /// Only a bool comes back, so a caller that needs the user's data after a successful check
        /// has to load it separately, for example with obtenerUsuarioRut.
        /// </summary>
        public bool identificarUsuario(string rut, string password)
        {
            UsuarioDAL objUsuarioDAL = new UsuarioDAL();

            bool identificado = objUsuarioDAL.identificarUsuario(rut, password);

            return identificado;
        }

        public List<Entities.Usuario> listaUsuario()
        {
            UsuarioDAL objUsuarioDAL = new UsuarioDAL();

            List<Entities.Usuario> listaUsuario = objUsuarioDAL.listaUsuario();

            return listaUsuario;
        }

        public Entities.Usuario obtenerUsuarioRut(string rut)
        {

            UsuarioDAL objUsuarioDAL = new UsuarioDAL();

            Entities.Usuario objUsuario = objUsuarioDAL.obtenerUsuarioRut(rut);

            return objUsuario;
        }

        public Entities.Usuario obtenerUsuarioId(int id)
        {

            UsuarioDAL objUsuarioDAL = new UsuarioDAL();

            Entities.Usuario objUsuario = objUsuarioDAL.obtenerUsuarioId(id);

            return objUsuario;
        }

        public bool modificarUsuarioRut(Entities.Usuario objUsuario)
        {
            UsuarioDAL objUsuarioDAL = new UsuarioDAL();
            bool modificado = objUsuarioDAL.modificarUsuarioRut(objUsuario);
            return modificado;
        }

        public List<Entities.Usuario> buscarUsuario(string buscar)
        {

            UsuarioDAL objUsuarioDAL = new UsuarioDAL();

            List<Entities.Usuario> buscarUsuario = objUsuarioDAL.buscarUsuario(buscar);

            return buscarUsuario;
        }

        /// <summary>
        /// Note the argument order: password first, then rut, matching the DAL call.
        /// </summary>
        public bool modificarPassRut(string password, string rut)
        {
            UsuarioDAL objUsuarioDAL = new UsuarioDAL();
            bool modificado = objUsuarioDAL.modificarPassRut(password, rut);

            return modificado;

        }

        /// <summary>
        /// habilitado is an int, not a bool; the value is forwarded as given, with no range check
        /// here.
        /// </summary>
        public bool habilitarUsuario(int habilitado, string rut)
        {
            UsuarioDAL objUsuarioDAL = new UsuarioDAL();
            bool habilitar = objUsuarioDAL.habilitarUsuario(habilitado, rut);

            return habilitar;
        }

        /// <summary>
        /// Separate from listaUsuario, which forwards to a different DAL query with no filter
        /// argument.
        /// </summary>
        public List<Entities.Usuario> listaUsuarioHabilitado()
        {
            UsuarioDAL objUsuarioDAL = new UsuarioDAL();

            List<Entities.Usuario> listaUsuarioHabilitado = objUsuarioDAL.listaUsuarioHabilitado();

            return listaUsuarioHabilitado;        }
    }
}
