// Stand-in for a mail server, which must not be reached from here. The program's mail hosts
// (mail.vendor.example, mail.sender.example) point at this machine (stubs/start.sh adds them to /etc/hosts);
// this small SMTP receiver listens on 127.0.0.1:25, accepts any login (AUTH LOGIN, the one Mono's SmtpClient
// sends; no STARTTLS) and writes each message as it came, after X-Envelope-From/X-Envelope-To lines, to
// <TMPDIR or /tmp>/mail/<time>.eml. Nothing is passed on.
//
// Settings (environment): SMTPSTANDIN_PORT (25), TMPDIR.
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace SmtpStandIn;

static class Program
{
    static readonly string Folder = Path.Combine(Path.GetTempPath(), "mail");
    static int count;

    static void Main()
    {
        int port = int.Parse(Environment.GetEnvironmentVariable("SMTPSTANDIN_PORT") is { Length: > 0 } p ? p : "25");
        Directory.CreateDirectory(Folder);
        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Console.Error.WriteLine($"SMTP stand-in on 127.0.0.1:{port}, writing to {Folder}");
        while (true)
        {
            var client = listener.AcceptTcpClient();
            new Thread(() => Serve(client)) { IsBackground = true }.Start();
        }
    }

    static void Serve(TcpClient client)
    {
        try
        {
            using var _ = client;
            using var stream = client.GetStream();
            var reader = new StreamReader(stream, Encoding.Latin1);
            var writer = new StreamWriter(stream, Encoding.Latin1) { NewLine = "\r\n", AutoFlush = true };
            string from = "";
            var to = new List<string>();
            writer.WriteLine("220 localhost SMTP stand-in");
            while (reader.ReadLine() is { } line)
            {
                string verb = line.Split(' ')[0].ToUpperInvariant(), arg = line.Length > verb.Length ? line[(verb.Length + 1)..] : "";
                switch (verb)
                {
                    case "EHLO":
                        writer.WriteLine("250-localhost");
                        writer.WriteLine("250-AUTH LOGIN");
                        writer.WriteLine("250 8BITMIME");
                        break;
                    case "AUTH":
                        writer.WriteLine("334 VXNlcm5hbWU6");                      // user name, then password
                        reader.ReadLine();
                        writer.WriteLine("334 UGFzc3dvcmQ6");
                        reader.ReadLine();
                        writer.WriteLine("235 2.7.0 Authentication successful");
                        break;
                    case "MAIL":
                        from = arg[(arg.IndexOf(':') + 1)..].Trim(); to.Clear();
                        writer.WriteLine("250 OK");
                        break;
                    case "RCPT":
                        to.Add(arg[(arg.IndexOf(':') + 1)..].Trim());
                        writer.WriteLine("250 OK");
                        break;
                    case "DATA":
                        writer.WriteLine("354 End data with <CR><LF>.<CR><LF>");
                        var message = new StringBuilder($"X-Envelope-From: {from}\r\nX-Envelope-To: {string.Join(", ", to)}\r\n");
                        while (reader.ReadLine() is { } data && data != ".")
                            message.Append(data.StartsWith('.') ? data[1..] : data).Append("\r\n");
                        string file = Path.Combine(Folder, $"{DateTime.Now:yyyyMMdd-HHmmss-fff}-{Interlocked.Increment(ref count)}.eml");
                        File.WriteAllText(file, message.ToString(), Encoding.Latin1);
                        Console.Error.WriteLine($"{DateTime.Now:T} {from} -> {string.Join(", ", to)}: {file}");
                        writer.WriteLine("250 OK queued");
                        break;
                    case "QUIT":
                        writer.WriteLine("221 Bye");
                        return;
                    default:
                        writer.WriteLine("250 OK");
                        break;
                }
            }
        }
        catch (IOException) { }
    }
}
