/*
 * Holds a user: rut, name, password, and a habilitado flag where 1 allows sign-in.
 */
namespace Entities
{
    public class Usuario
    {
        public int Id { get; set; }
        public string Rut { get; set; }
        public string Nombre { get; set; }
        public string Password { get; set; }
        public int Habilitado { get; set; }
    }
}
