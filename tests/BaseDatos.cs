using System;
using System.IO;
using DAL;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>Points Conexion at a fresh temporary database file for each test.</summary>
    public abstract class BaseDatos
    {
        protected BaseDatos()
        {
            Conexion.Cadena = "Data Source=" + Path.Combine(Path.GetTempPath(), "super-" + Guid.NewGuid() + ".db");
        }
    }
}
