// Stand-in for SQL Server, which cannot be had here. It listens for TDS (the SQL Server protocol) on
// 127.0.0.1:1433 and hands each request to the local PostgreSQL through Npgsql: one client connection
// is one PostgreSQL connection; the login's Initial Catalog names the PostgreSQL database (created if
// missing). Into each database it loads compat.sql (T-SQL functions and operators PostgreSQL lacks)
// and then the project's procedures, ZenviLin/sql/*.sql, again whenever those files change.
//
// Settings (environment): SQLSTANDIN_PORT (1433), SQLSTANDIN_PG_HOST (127.0.0.1), SQLSTANDIN_PG_PORT (5432),
// SQLSTANDIN_PG_USER (postgres), SQLSTANDIN_PG_PASSWORD (postgres), SQLSTANDIN_SQL_DIR (the procedures'
// folder), SQLSTANDIN_TRACE=1 (log every statement to stderr).
using System.Net;
using System.Net.Sockets;
using System.Text;
using Npgsql;

namespace SqlServerStandIn;

static class Program
{
    public static string Env(string name, string fallback) => Environment.GetEnvironmentVariable(name) is { Length: > 0 } v ? v : fallback;

    static void Main()
    {
        Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);        // VARCHAR parameters come in code page 1252
        int port = int.Parse(Env("SQLSTANDIN_PORT", "1433"));
        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Console.Error.WriteLine($"SQL Server stand-in on 127.0.0.1:{port} -> PostgreSQL {Databases.Describe()}");
        while (true)
        {
            var client = listener.AcceptTcpClient();
            client.NoDelay = true;
            new Thread(() => new Session(client).Run()) { IsBackground = true }.Start();
        }
    }
}

/// <summary>The PostgreSQL databases: connection strings, creation, and loading compat.sql and the procedures.</summary>
static class Databases
{
    static string Env(string name, string fallback) => Program.Env(name, fallback);

    static readonly string Host = Env("SQLSTANDIN_PG_HOST", "127.0.0.1"), User = Env("SQLSTANDIN_PG_USER", "postgres"),
        Password = Env("SQLSTANDIN_PG_PASSWORD", "postgres");
    static readonly int Port = int.Parse(Env("SQLSTANDIN_PG_PORT", "5432"));
    static readonly string Home = FindHome();
    static readonly string CompatFile = Path.Combine(Home, "compat.sql");
    static readonly string SqlDir = Path.GetFullPath(Env("SQLSTANDIN_SQL_DIR", Path.Combine(Home, "..", "..", "ZenviLin", "sql")));
    static readonly Dictionary<string, string> loaded = [];                  // database -> its oid and the files' dates it has
    static readonly Dictionary<string, List<(string File, int Line, string Text)>> pending = [];   // statements that failed to load
    static readonly object gate = new();

    /// <summary>The stand-in's source folder (where compat.sql is), found upwards from the program's folder.</summary>
    static string FindHome()
    {
        for (var dir = new DirectoryInfo(AppContext.BaseDirectory); dir != null; dir = dir.Parent)
            if (File.Exists(Path.Combine(dir.FullName, "compat.sql"))) return dir.FullName;
        return AppContext.BaseDirectory;
    }

    public static string Describe() => $"{Host}:{Port} as {User}; procedures from {SqlDir}";

    /// <summary>Sessions get unpooled connections: each client connection (pooled by the client) is one PostgreSQL connection.</summary>
    public static string ConnectionString(string database, bool pooled = false) => new NpgsqlConnectionStringBuilder
    {
        Host = Host, Port = Port, Username = User, Password = Password, Database = database,
        ApplicationName = "sqlserver-standin", Timeout = 15, CommandTimeout = 0, Pooling = pooled,
    }.ConnectionString;

    static List<string> Files()
    {
        var files = new List<string> { CompatFile };
        if (Directory.Exists(SqlDir))
            files.AddRange(Directory.GetFiles(SqlDir, "*.sql").Where(f => Path.GetFileName(f) != "first-run.sql").OrderBy(f => f, StringComparer.Ordinal));
        return files;
    }

    /// <summary>
    /// Creates the database if missing; loads compat.sql and the procedures into it if it lacks them or they changed
    /// (true then: the caller reloads its type cache). Statements that failed to load are tried again at each login, as
    /// those naming a table (SQL functions, views) succeed once the program has created its tables.
    /// </summary>
    public static bool Prepare(string database)
    {
        lock (gate)
        {
            var files = Files();
            string fingerprint = DatabaseOid(database) + "|" + string.Join("|", files.Select(f => File.Exists(f) ? $"{f}:{File.GetLastWriteTimeUtc(f).Ticks}:{new FileInfo(f).Length}" : f));
            if (loaded.TryGetValue(database, out var had) && had == fingerprint)
            {
                if (pending[database].Count > 0) RetryPending(database);
                return false;
            }
            using var conn = new NpgsqlConnection(ConnectionString(database));
            conn.Open();
            pending[database] = [];
            foreach (var file in files.Where(File.Exists)) Load(conn, file, pending[database]);
            loaded[database] = fingerprint;
            return true;
        }
    }

    /// <summary>The database's oid (so a database dropped and made again is loaded again); creates it if missing.</summary>
    static uint DatabaseOid(string database)
    {
        using var conn = new NpgsqlConnection(ConnectionString("postgres", pooled: true));
        conn.Open();
        using var check = new NpgsqlCommand("SELECT oid FROM pg_database WHERE datname = @n", conn);
        check.Parameters.AddWithValue("n", database);
        if (check.ExecuteScalar() is uint oid) return oid;
        using var create = new NpgsqlCommand($"CREATE DATABASE \"{database.Replace("\"", "\"\"")}\"", conn);
        create.ExecuteNonQuery();
        Console.Error.WriteLine($"created database {database}");
        return (uint)check.ExecuteScalar();
    }

    static void RetryPending(string database)
    {
        using var conn = new NpgsqlConnection(ConnectionString(database));
        conn.Open();
        foreach (var s in pending[database].ToList())
        {
            try
            {
                using var cmd = new NpgsqlCommand(s.Text, conn);
                cmd.ExecuteNonQuery();
                pending[database].Remove(s);
                Console.Error.WriteLine($"{s.File}:{s.Line}: loaded now");
            }
            catch (PostgresException) { }
        }
    }

    /// <summary>Runs a file statement by statement; a failing statement is reported and the rest still run.</summary>
    static void Load(NpgsqlConnection conn, string file, List<(string File, int Line, string Text)> failures)
    {
        int ok = 0, failed = 0;
        foreach (var (text, line) in Sql.Split(File.ReadAllText(file)))
        {
            try
            {
                using var cmd = new NpgsqlCommand(text, conn) { CommandTimeout = 0 };
                cmd.ExecuteNonQuery();
                ok++;
            }
            catch (PostgresException e)
            {
                failed++;
                failures.Add((file, line, text));
                Console.Error.WriteLine($"{file}:{line}: {e.MessageText}{(e.Position > 0 ? $" (at character {e.Position})" : "")}");
            }
        }
        Console.Error.WriteLine($"loaded {Path.GetFileName(file)} into {conn.Database}: {ok} statements{(failed > 0 ? $", {failed} FAILED" : "")}");
    }
}
