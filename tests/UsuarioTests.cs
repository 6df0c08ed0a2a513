/*
 * Runs one user's lifecycle through UsuarioBLL: insert, log in, disable, change password, then
 * read users back. Each step builds on rows left by earlier steps, so the order of assertions
 * matters.
 */
using BLL;
using Entities;
using Xunit;

namespace Tests
{
    public class UsuarioTests : BaseDatos
    {
        [Fact]
        public void UsuariosYLogin()
        {
            UsuarioBLL usuarios = new UsuarioBLL();
            Assert.True(usuarios.insertarUsuario(new Usuario { Rut = "12-4", Nombre = "Ana", Password = "uno", Habilitado = 1 }));
            Assert.True(usuarios.insertarUsuario(new Usuario { Rut = "6-K", Nombre = "Luis", Password = "dos", Habilitado = 1 }));
            // The third insert reuses Rut "12-4" with other data and must fail, so the Rut has to
            // stay unique.
            Assert.False(usuarios.insertarUsuario(new Usuario { Rut = "12-4", Nombre = "Otra", Password = "tres", Habilitado = 1 }));

            Assert.True(usuarios.identificarUsuario("12-4", "uno"));
            Assert.False(usuarios.identificarUsuario("12-4", "dos"));
            // Passing 0 disables "12-4", so the same correct password that logged in above is now
            // refused.
            Assert.True(usuarios.habilitarUsuario(0, "12-4"));
            Assert.False(usuarios.identificarUsuario("12-4", "uno"));

            Assert.True(usuarios.modificarPassRut("nueva", "6-K"));
            Assert.True(usuarios.identificarUsuario("6-K", "nueva"));

            // The full list still counts the disabled user, while the enabled-only list below
            // leaves just Luis.
            Assert.Equal(2, usuarios.listaUsuario().Count);
            Assert.Equal("Luis", Assert.Single(usuarios.listaUsuarioHabilitado()).Nombre);
            Assert.Equal("Ana", usuarios.obtenerUsuarioId(usuarios.obtenerUsuarioRut("12-4").Id).Nombre);
        }
    }
}
