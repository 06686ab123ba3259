// Stands in for MS SQL Server (TDS endpoint) and forwards every statement to PostgreSQL through Npgsql.
// This file reads the settings and accepts connections on 127.0.0.1; each client gets its own session
// and its own PostgreSQL connection.
using System.Net;
using System.Net.Sockets;
using System.Text;
using Npgsql;

namespace SqlServerStandIn
{
    /// <summary>
    /// Usage: SqlServer [--port 1433] [--pg-host H] [--pg-port P] [--pg-user U] [--pg-password W].
    /// Each option falls back to an environment variable (SQLSERVER_PORT, PGHOST, PGPORT, PGUSER,
    /// PGPASSWORD). SQLSERVER_TRACE=1 prints every translated statement.
    /// </summary>
    internal static class Program
    {
        private static readonly bool Tracing = Environment.GetEnvironmentVariable("SQLSERVER_TRACE") == "1";

        internal static void Log(string message)
        {
            Console.Error.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " " + message);
        }

        internal static void Trace(string message)
        {
            if (Tracing)
            {
                Log(message);
            }
        }

        private static int Main(string[] args)
        {
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);

            string Option(string name, string variable, string fallback)
            {
                int index = Array.IndexOf(args, name);
                if (index >= 0 && index + 1 < args.Length)
                {
                    return args[index + 1];
                }
                string value = Environment.GetEnvironmentVariable(variable);
                return string.IsNullOrEmpty(value) ? fallback : value;
            }

            int port = int.Parse(Option("--port", "SQLSERVER_PORT", "1433"));
            var postgres = new NpgsqlConnectionStringBuilder
            {
                Host = Option("--pg-host", "PGHOST", "127.0.0.1"),
                Port = int.Parse(Option("--pg-port", "PGPORT", "5432")),
                Username = Option("--pg-user", "PGUSER", "postgres"),
                Password = Option("--pg-password", "PGPASSWORD", null),
                Database = "postgres",
                Options = "-c DateStyle=ISO,MDY",
                IncludeErrorDetail = true,
                // Each client session holds its own connection for its whole life.
                Pooling = false
            };

            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Log("listening on 127.0.0.1:" + port + ", PostgreSQL at " + postgres.Host + ":" + postgres.Port);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                client.NoDelay = true;
                var session = new Session(client, postgres.ConnectionString);
                new Thread(session.Run) { IsBackground = true }.Start();
            }
        }
    }
}
