using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Microsoft.Data.Sqlite;

namespace DAL
{
    /// <summary>
    /// Holds the connection string and opens connections. The first time a process opens a given
    /// database it runs super.sql, which changes nothing when run again. Values always travel as
    /// parameters @p0, @p1... in the order given.
    /// </summary>
    public static class Conexion
    {
        public static string Cadena = "Data Source=super.db";

        private static readonly HashSet<string> creadas = new HashSet<string>();

        public static SqliteConnection Abrir()
        {
            SqliteConnection con = new SqliteConnection(Cadena);
            con.Open();
            lock (creadas)
            {
                if (!creadas.Contains(Cadena))
                {
                    using (Stream s = typeof(Conexion).Assembly.GetManifestResourceStream("super.sql"))
                    using (StreamReader lector = new StreamReader(s))
                    {
                        Comando(con, lector.ReadToEnd()).ExecuteNonQuery();
                    }
                    creadas.Add(Cadena);
                }
            }
            return con;
        }

        private static SqliteCommand Comando(SqliteConnection con, string sql, params object[] valores)
        {
            SqliteCommand cmd = con.CreateCommand();
            cmd.CommandText = sql;
            for (int i = 0; i < valores.Length; i++)
            {
                object valor = valores[i] is DateTime fecha ? fecha.ToString("yyyy-MM-dd HH:mm:ss") : valores[i];
                cmd.Parameters.AddWithValue("@p" + i, valor ?? DBNull.Value);
            }
            return cmd;
        }

        /// <summary>Runs a statement and returns the number of rows written or changed.</summary>
        public static int Ejecutar(string sql, params object[] valores)
        {
            using (SqliteConnection con = Abrir())
            {
                return Comando(con, sql, valores).ExecuteNonQuery();
            }
        }

        /// <summary>The first column of the first row, or null when there is none.</summary>
        public static object Escalar(string sql, params object[] valores)
        {
            using (SqliteConnection con = Abrir())
            {
                object valor = Comando(con, sql, valores).ExecuteScalar();
                return valor is DBNull ? null : valor;
            }
        }

        public static List<T> Leer<T>(string sql, Func<SqliteDataReader, T> fila, params object[] valores)
        {
            List<T> lista = new List<T>();
            using (SqliteConnection con = Abrir())
            using (SqliteDataReader r = Comando(con, sql, valores).ExecuteReader())
            {
                while (r.Read())
                {
                    lista.Add(fila(r));
                }
            }
            return lista;
        }

        /// <summary>The first row read, or null (default) when there is none.</summary>
        public static T LeerUno<T>(string sql, Func<SqliteDataReader, T> fila, params object[] valores)
        {
            List<T> lista = Leer(sql, fila, valores);
            return lista.Count > 0 ? lista[0] : default(T);
        }

        /// <summary>A stored date, or DateTime.MinValue where none is stored yet.</summary>
        public static DateTime Fecha(SqliteDataReader r, int i)
        {
            return r.IsDBNull(i) ? DateTime.MinValue : DateTime.Parse(r.GetString(i), CultureInfo.InvariantCulture);
        }
    }
}
