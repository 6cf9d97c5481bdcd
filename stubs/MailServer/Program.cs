// Replacement of the farm office's mail host (smtp.mail.example) for this machine. The real host cannot be had here, so
// /etc/hosts (stubs/machine-setup.sh) points the app's unchanged host name at 127.0.0.1, where this program listens.
// It speaks SMTP with STARTTLS on the given port (587 as the app uses), with the certificate that machine-setup.sh made
// for smtp.mail.example and that the machine trusts. AUTH is offered only after STARTTLS and accepts ANY user and
// password: this is a stand-in, not a mail server to expose. Nothing is relayed: each message is saved, as the raw MIME
// received, to <mails>/<UTC timestamp>-<counter>.eml.
// It also serves the local CA's revocation list over plain HTTP (--crl FILE on --crl-port, the distribution point named
// in the certificate): MailKit checks revocation by default and .NET rejects a certificate whose CRL it cannot get.
//
// Usage: MailServer [--port 587] [--mails DIR] [--cert FILE.pfx] [--cert-password PW] [--address 127.0.0.1]
//                   [--crl FILE (default: ca.crl beside the .pfx)] [--crl-port 8587]
using System.Buffers;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Security.Cryptography.X509Certificates;
using SmtpServer;
using SmtpServer.Authentication;
using SmtpServer.ComponentModel;
using SmtpServer.Mail;
using SmtpServer.Protocol;
using SmtpServer.Storage;

var opts = new Dictionary<string, string>
{
    ["--port"] = "587",
    ["--mails"] = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "sytevex-mails"),
    ["--cert"] = "/var/lib/sytevex-stubs/smtp.pfx",
    ["--cert-password"] = "",
    ["--address"] = "127.0.0.1",
    ["--crl"] = "",
    ["--crl-port"] = "8587",
};
for (int i = 0; i < args.Length; i++)
{
    if (!opts.ContainsKey(args[i]) || i + 1 >= args.Length)
    {
        Console.Error.WriteLine($"unknown or incomplete argument '{args[i]}'; known: {string.Join(" ", opts.Keys)}");
        return 2;
    }
    opts[args[i]] = args[++i];
}

string mails = Path.GetFullPath(opts["--mails"]);
Directory.CreateDirectory(mails);
var certificate = X509CertificateLoader.LoadPkcs12FromFile(opts["--cert"], opts["--cert-password"]);
var endpoint = new IPEndPoint(IPAddress.Parse(opts["--address"]), int.Parse(opts["--port"]));

var options = new SmtpServerOptionsBuilder()
    .ServerName("smtp.mail.example")
    .Endpoint(e => e
        .Endpoint(endpoint)
        .IsSecure(false)                      // plain at connect, upgraded by STARTTLS
        .Certificate(certificate)             // having a certificate makes the server offer STARTTLS
        .AllowUnsecureAuthentication(false)   // AUTH only after STARTTLS, as the real host
        .AuthenticationRequired(false))
    .Build();

var services = new ServiceProvider();
services.Add(new AnyUserAuthenticator());
services.Add(new EmlFileStore(mails));

var server = new SmtpServer.SmtpServer(options, services);
using var stop = new CancellationTokenSource();
Console.CancelKeyPress += (_, e) => { e.Cancel = true; stop.Cancel(); };
AppDomain.CurrentDomain.ProcessExit += (_, _) => stop.Cancel();

byte[] crl = File.ReadAllBytes(opts["--crl"] != "" ? opts["--crl"] : Path.Combine(Path.GetDirectoryName(Path.GetFullPath(opts["--cert"])), "ca.crl"));
var crlListener = new TcpListener(endpoint.Address, int.Parse(opts["--crl-port"]));
crlListener.Start();
_ = ServeCrlAsync();

Console.WriteLine($"MailServer: listening on {endpoint} (STARTTLS, cert {certificate.Subject}); CRL on port {opts["--crl-port"]}; mails to {mails}");
try { await server.StartAsync(stop.Token); }
catch (OperationCanceledException) { }
crlListener.Stop();
Console.WriteLine("MailServer: stopped");
return 0;

// Any GET gets the CRL (DER): the only thing this port is for.
async Task ServeCrlAsync()
{
    while (!stop.IsCancellationRequested)
    {
        using var client = await crlListener.AcceptTcpClientAsync(stop.Token);
        try
        {
            var stream = client.GetStream();
            var reader = new StreamReader(stream, Encoding.ASCII);
            while (!string.IsNullOrEmpty(await reader.ReadLineAsync(stop.Token))) { }   // request line and headers
            var head = $"HTTP/1.1 200 OK\r\nContent-Type: application/pkix-crl\r\nContent-Length: {crl.Length}\r\nConnection: close\r\n\r\n";
            await stream.WriteAsync(Encoding.ASCII.GetBytes(head), stop.Token);
            await stream.WriteAsync(crl, stop.Token);
        }
        catch (IOException) { }
    }
}

/// <summary>Stand-in authentication: every user name and password is accepted.</summary>
sealed class AnyUserAuthenticator : UserAuthenticator
{
    public override Task<bool> AuthenticateAsync(ISessionContext context, string user, string password, CancellationToken cancellationToken)
    {
        Console.WriteLine($"MailServer: AUTH accepted for '{user}'");
        return Task.FromResult(true);
    }
}

/// <summary>Saves each message as received (raw MIME) to DIR/yyyyMMdd-HHmmss-fff-NNNN.eml.</summary>
sealed class EmlFileStore(string folder) : MessageStore
{
    static int counter;

    public override async Task<SmtpResponse> SaveAsync(ISessionContext context, IMessageTransaction transaction,
        ReadOnlySequence<byte> buffer, CancellationToken cancellationToken)
    {
        int n = Interlocked.Increment(ref counter);
        string name = $"{DateTime.UtcNow:yyyyMMdd-HHmmss-fff}-{n:D4}.eml";
        string path = Path.Combine(folder, name);
        string temp = path + ".part";
        await using (var file = File.Create(temp))
        {
            foreach (var segment in buffer)
                await file.WriteAsync(segment, cancellationToken);
        }
        File.Move(temp, path);   // appears whole, never half-written
        Console.WriteLine($"MailServer: saved {path} from {transaction.From?.AsAddress()} to {string.Join(", ", transaction.To.Select(t => t.AsAddress()))}");
        return SmtpResponse.Ok;
    }
}
