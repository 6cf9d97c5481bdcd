// Replaces the farm office's data-exchange service for this machine. The real service cannot be had here, so /etc/hosts
// (stubs/machine-setup.sh) points the app's unchanged host names service.example and filetransfer.example at 127.0.0.1,
// where this one process serves both, told apart by path:
//   POST /app/OhneAuth/webService.asmx   SOAP 1.1 web service (namespace and SOAPAction http://tempuri.org/<Op>) with
//        the operations the app calls: IsUserValidWithVersionCheck, DatabaseExists, GetFileList, getDBMD5Checksum,
//        DeleteDatabase. The licence operations of the client are never called by the app and are not served.
//   GET  /dbs/OhneAuth/FileTransfer.ashx?U=..&P=..&T=1&L=de         the user's farm database put ready for download
//   POST /dbs/OhneAuth/FileTransfer.ashx?U=..&P=..&T=1&L=de&MD5=..  an uploaded transaction CSV (multipart/form-data as
//        WebClient.UploadFile sends it, or the raw body), checked against MD5 and stored as pending.
// User name and password arrive encrypted by the app's own Datentransfer_Droid.Encrypt; they are decrypted with the same
// code and the pass phrase given by --pass-phrase (the start script passes the value the app's code holds).
// The state (users, ready farm databases, uploaded files) is kept in the folder --state; State.cs describes its layout.
//
// Usage:
//   DataExchangeServer --state DIR --pass-phrase TEXT [--urls https://127.0.0.1:443]
//        --Kestrel:Certificates:Default:Path FILE.pfx --Kestrel:Certificates:Default:Password ""   (the app speaks HTTPS)
//   DataExchangeServer adduser --state DIR USER PASSWORD    add a user, or set the password of one
//   DataExchangeServer ready --state DIR USER FILE          put FILE ready as USER's farm database
//
// How the app takes each answer (002_syteVexDroid/src/Klassen/DatenTransfer.cs, 001_syteVex/src/Klassen/Datentransfer.cs)
// decides what a wrong login gets:
//   IsUserValidWithVersionCheck: a fault for an outdated version (the app reports "version outdated"), else true/false;
//        false ends the download and the upload with "Benutzername oder Passwort ungültig.".
//   DatabaseExists: false; the app then shows "no database ready".
//   GetFileList: no files.
//   getDBMD5Checksum: "" (also when nothing is ready); "" differs from every checksum, so the app reports a faulty download.
//   DeleteDatabase: a fault (the app ignores it on upload and calls it on download only after a checksum match).
//   GET FileTransfer.ashx: 404; POST: 403.
// Faults of the operations other than IsUserValidWithVersionCheck carry their text in the form an ASMX service gives,
// "System.Web.Services.Protocols.SoapException: <text>" and a line break: the download cuts the text shown out of
// exactly that (between "Exception: " and the first line break), else shows the whole text. The version fault's text is the
// plain message, because the login check shows it as it is.
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using System.Xml.Linq;

if (args.Length > 0 && !args[0].StartsWith('-'))
    return Commands.Run(args);

WebApplicationBuilder builder = WebApplication.CreateBuilder(args);
builder.Logging.SetMinimumLevel(LogLevel.Warning);
string stateDir = builder.Configuration["state"];
string passPhrase = builder.Configuration["pass-phrase"];
if (string.IsNullOrEmpty(stateDir) || passPhrase == null)
{
    Console.Error.WriteLine("usage: DataExchangeServer --state DIR --pass-phrase TEXT [--urls https://127.0.0.1:443] --Kestrel:Certificates:Default:Path FILE.pfx");
    Console.Error.WriteLine("       DataExchangeServer adduser --state DIR USER PASSWORD");
    Console.Error.WriteLine("       DataExchangeServer ready --state DIR USER FILE");
    return 2;
}
if (string.IsNullOrEmpty(builder.Configuration["urls"]))
    builder.WebHost.UseUrls("https://127.0.0.1:443");

StateFolder state = new StateFolder(stateDir, passPhrase);
Directory.CreateDirectory(state.UsersDir);

WebApplication app = builder.Build();

const string ServicePath = "/app/OhneAuth/webService.asmx";
const string FileTransferPath = "/dbs/OhneAuth/FileTransfer.ashx";

app.MapGet(ServicePath, () => Results.Text(
    "Data-exchange web service (SOAP 1.1, http://tempuri.org/): IsUserValidWithVersionCheck, DatabaseExists, "
    + "GetFileList, getDBMD5Checksum, DeleteDatabase.\n"));

app.MapPost(ServicePath, async (HttpContext ctx) =>
{
    XElement request;
    try
    {
        XmlReaderSettings settings = new XmlReaderSettings { Async = true, DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
        using XmlReader reader = XmlReader.Create(ctx.Request.Body, settings);
        XDocument doc = await XDocument.LoadAsync(reader, LoadOptions.None, ctx.RequestAborted);
        request = doc.Root?.Name == Soap.Env + "Envelope" ? doc.Root.Element(Soap.Env + "Body")?.Elements().FirstOrDefault() : null;
    }
    catch (XmlException ex)
    {
        return Soap.Fault("soap:Client", "Die Anfrage ist kein lesbares XML: " + ex.Message, asmxForm: true);
    }
    if (request == null || request.Name.Namespace != Soap.Tempuri)
        return Soap.Fault("soap:Client", "Die Anfrage ist keine SOAP-1.1-Anfrage an http://tempuri.org/.", asmxForm: true);

    string op = request.Name.LocalName;
    string P(string name) => request.Element(Soap.Tempuri + name)?.Value ?? "";
    try
    {
        return Soap.Dispatch(state, op, P);
    }
    catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is InvalidDataException)
    {
        Log($"SOAP {op}: server error {ex.Message}");
        return Soap.Fault("soap:Server", "Serverfehler: " + ex.Message, asmxForm: op != "IsUserValidWithVersionCheck");
    }
});

app.MapGet(FileTransferPath, (HttpContext ctx) =>
{
    UserFolder user = state.Login(ctx.Request.Query["U"], ctx.Request.Query["P"]);
    if (user == null)
    {
        Log("GET FileTransfer: wrong user name or password -> 404");
        return Results.Text("Benutzername oder Passwort ist falsch.", statusCode: StatusCodes.Status404NotFound);
    }
    FileStream file;
    try
    {
        file = new FileStream(user.ReadyFile, FileMode.Open, FileAccess.Read, FileShare.Read | FileShare.Delete);
    }
    catch (Exception ex) when (ex is FileNotFoundException || ex is DirectoryNotFoundException)
    {
        Log($"GET FileTransfer {user.Name}: no database ready -> 404");
        return Results.Text("Es steht keine Datenbank bereit.", statusCode: StatusCodes.Status404NotFound);
    }
    Log($"GET FileTransfer {user.Name}: {StateFolder.ReadyFileName}, {file.Length} bytes");
    return Results.File(file, "application/octet-stream", StateFolder.ReadyFileName);
});

app.MapPost(FileTransferPath, async (HttpContext ctx) =>
{
    UserFolder user = state.Login(ctx.Request.Query["U"], ctx.Request.Query["P"]);
    if (user == null)
    {
        Log("POST FileTransfer: wrong user name or password -> 403");
        return Results.Text("Benutzername oder Passwort ist falsch.", statusCode: StatusCodes.Status403Forbidden);
    }
    string md5 = ctx.Request.Query["MD5"].ToString().Trim();
    if (md5.Length != 32 || !md5.All(Uri.IsHexDigit))
    {
        Log($"POST FileTransfer {user.Name}: no MD5 given -> 400");
        return Results.Text("Die MD5-Prüfsumme fehlt.", statusCode: StatusCodes.Status400BadRequest);
    }

    byte[] content;
    string uploadName = null;
    if (ctx.Request.HasFormContentType)
    {
        IFormCollection form = await ctx.Request.ReadFormAsync(ctx.RequestAborted);
        IFormFile formFile = form.Files.FirstOrDefault();
        if (formFile == null)
        {
            Log($"POST FileTransfer {user.Name}: no file in the form -> 400");
            return Results.Text("Es wurde keine Datei gesendet.", statusCode: StatusCodes.Status400BadRequest);
        }
        uploadName = formFile.FileName;
        using MemoryStream buffer = new MemoryStream();
        await formFile.CopyToAsync(buffer, ctx.RequestAborted);
        content = buffer.ToArray();
    }
    else
    {
        using MemoryStream buffer = new MemoryStream();
        await ctx.Request.Body.CopyToAsync(buffer, ctx.RequestAborted);
        content = buffer.ToArray();
    }

    string actual = Convert.ToHexStringLower(MD5.HashData(content));
    if (!string.Equals(actual, md5, StringComparison.OrdinalIgnoreCase))
    {
        Log($"POST FileTransfer {user.Name}: MD5 {md5} given, {actual} received -> 400");
        return Results.Text("Die MD5-Prüfsumme der Datei stimmt nicht.", statusCode: StatusCodes.Status400BadRequest);
    }

    string stem = new string((Path.GetFileNameWithoutExtension(uploadName ?? "") ?? "")
        .Where(c => char.IsAsciiLetterOrDigit(c) || c == '_' || c == '-').ToArray());
    if (stem.Length == 0)
        stem = "valtedor_vorgaenge";
    Directory.CreateDirectory(user.PendingDir);
    string stamp = DateTime.Now.ToString("yyyyMMdd_HHmmss_fff");
    string target = Path.Combine(user.PendingDir, $"{stem}_{stamp}.csv");
    for (int i = 1; File.Exists(target); i++)
        target = Path.Combine(user.PendingDir, $"{stem}_{stamp}_{i}.csv");
    // Written beside under another name and then renamed, so that no half file is ever listed as pending.
    string part = target + ".part";
    await File.WriteAllBytesAsync(part, content, ctx.RequestAborted);
    File.Move(part, target);
    Log($"POST FileTransfer {user.Name}: stored {Path.GetFileName(target)}, {content.Length} bytes");
    return Results.Text("OK");
});

app.Lifetime.ApplicationStarted.Register(() => Log($"data-exchange service: state {state.Root}, listening on {string.Join(", ", app.Urls)}"));
app.Run();
return 0;

static void Log(string line) => Console.Out.WriteLine($"{DateTime.Now:yyyy-MM-dd HH:mm:ss} {line}");

static class Soap
{
    public static readonly XNamespace Env = "http://schemas.xmlsoap.org/soap/envelope/";
    public static readonly XNamespace Tempuri = "http://tempuri.org/";
    private static readonly XNamespace xsi = "http://www.w3.org/2001/XMLSchema-instance";
    private static readonly XNamespace xsd = "http://www.w3.org/2001/XMLSchema";
    private const string WrongLogin = "Benutzername oder Passwort ist falsch.";

    public static IResult Dispatch(StateFolder state, string op, Func<string, string> p)
    {
        switch (op)
        {
            case "IsUserValidWithVersionCheck":
            {
                string clientVersion = p("ClientVersion").Trim();
                Version min = state.MinVersion();
                if (min != null && (!StateFolder.TryParseVersion(clientVersion, out Version client) || client < min))
                {
                    log($"{op}: version '{clientVersion}' below {min.Major}.{min.Minor} -> fault");
                    return Fault("soap:Client",
                        $"Die Version {clientVersion} der App wird nicht mehr unterstützt. Erforderlich ist mindestens Version {min.Major}.{min.Minor}.",
                        asmxForm: false);
                }
                UserFolder user = state.Login(p("UserName"), p("Password"));
                log($"{op}: {(user == null ? "wrong user name or password -> false" : user.Name + " -> true")} "
                    + $"(version {clientVersion}, device '{p("GeraeteID")}', '{p("Betriebssystem")}')");
                return Result(op, user != null ? "true" : "false");
            }
            case "DatabaseExists":
            {
                UserFolder user = state.Login(p("UserName"), p("Password"));
                bool exists = user != null && File.Exists(user.ReadyFile);
                log($"{op}: {user?.Name ?? "wrong user name or password"} -> {(exists ? "true" : "false")}");
                return Result(op, exists ? "true" : "false");
            }
            case "GetFileList":
            {
                UserFolder user = state.Login(p("UserName"), p("Password"));
                string[] files = user?.PendingFiles() ?? Array.Empty<string>();
                log($"{op}: {user?.Name ?? "wrong user name or password"} -> {files.Length} file(s)");
                return Result(op, files.Select(f => new XElement(Tempuri + "string", f)));
            }
            case "getDBMD5Checksum":
            {
                UserFolder user = state.Login(p("UserName"), p("Password"));
                string md5 = "";
                if (user != null)
                {
                    try
                    {
                        using FileStream file = new FileStream(user.ReadyFile, FileMode.Open, FileAccess.Read, FileShare.Read | FileShare.Delete);
                        md5 = Convert.ToHexStringLower(MD5.HashData(file));
                    }
                    catch (Exception ex) when (ex is FileNotFoundException || ex is DirectoryNotFoundException)
                    {
                    }
                }
                log($"{op}: {user?.Name ?? "wrong user name or password"} -> '{md5}'");
                return Result(op, md5);
            }
            case "DeleteDatabase":
            {
                UserFolder user = state.Login(p("UserName"), p("Password"));
                if (user == null)
                {
                    log($"{op}: wrong user name or password -> fault");
                    return Fault("soap:Client", WrongLogin, asmxForm: true);
                }
                bool existed = File.Exists(user.ReadyFile);
                File.Delete(user.ReadyFile);
                log($"{op}: {user.Name} -> {(existed ? "deleted" : "nothing ready")}");
                return new SoapResult(200, envelope(new XElement(Tempuri + op + "Response")));
            }
            default:
                log($"{op}: not served -> fault");
                return Fault("soap:Client", $"Die Operation {op} wird von diesem Dienst nicht angeboten.", asmxForm: true);
        }
    }

    private static IResult Result(string op, object content) =>
        new SoapResult(200, envelope(new XElement(Tempuri + op + "Response", new XElement(Tempuri + op + "Result", content))));

    public static IResult Fault(string code, string text, bool asmxForm)
    {
        string faultstring = asmxForm ? "System.Web.Services.Protocols.SoapException: " + text + "\n   at DataExchangeServer" : text;
        return new SoapResult(500, envelope(new XElement(Env + "Fault",
            new XElement("faultcode", code),
            new XElement("faultstring", faultstring),
            new XElement("detail"))));
    }

    private static XDocument envelope(XElement content) =>
        new XDocument(new XDeclaration("1.0", "utf-8", null),
            new XElement(Env + "Envelope",
                new XAttribute(XNamespace.Xmlns + "soap", Env),
                new XAttribute(XNamespace.Xmlns + "xsi", xsi),
                new XAttribute(XNamespace.Xmlns + "xsd", xsd),
                new XElement(Env + "Body", content)));

    private static void log(string line) => Console.Out.WriteLine($"{DateTime.Now:yyyy-MM-dd HH:mm:ss} SOAP {line}");

    private sealed class SoapResult : IResult
    {
        private readonly int status;
        private readonly XDocument doc;

        public SoapResult(int status, XDocument doc)
        {
            this.status = status;
            this.doc = doc;
        }

        public async Task ExecuteAsync(HttpContext ctx)
        {
            using MemoryStream buffer = new MemoryStream();
            using (XmlWriter writer = XmlWriter.Create(buffer, new XmlWriterSettings { Encoding = new UTF8Encoding(false), Indent = false }))
                doc.Save(writer);
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = "text/xml; charset=utf-8";
            ctx.Response.ContentLength = buffer.Length;
            await ctx.Response.Body.WriteAsync(buffer.GetBuffer().AsMemory(0, (int)buffer.Length), ctx.RequestAborted);
        }
    }
}

static class Commands
{
    public static int Run(string[] args)
    {
        string command = args[0];
        string stateDir = null;
        List<string> positional = new List<string>();
        for (int i = 1; i < args.Length; i++)
        {
            if (args[i] == "--state" && i + 1 < args.Length)
                stateDir = args[++i];
            else if (args[i].StartsWith("--state="))
                stateDir = args[i].Substring("--state=".Length);
            else
                positional.Add(args[i]);
        }
        if (stateDir == null || positional.Count != 2 || (command != "adduser" && command != "ready"))
        {
            Console.Error.WriteLine("usage: DataExchangeServer adduser --state DIR USER PASSWORD");
            Console.Error.WriteLine("       DataExchangeServer ready --state DIR USER FILE");
            return 2;
        }
        string name = positional[0];
        if (!StateFolder.IsValidUserName(name))
        {
            Console.Error.WriteLine($"not a usable user name (one folder name, no surrounding spaces): '{name}'");
            return 2;
        }
        StateFolder state = new StateFolder(stateDir, "");
        UserFolder user = state.User(name);
        if (command == "adduser")
        {
            string password = positional[1].Trim();
            if (password.Length == 0)
            {
                Console.Error.WriteLine("the password must not be empty");
                return 2;
            }
            Directory.CreateDirectory(user.ReadyDir);
            Directory.CreateDirectory(user.PendingDir);
            File.WriteAllText(user.PasswordFile, password + "\n");
            if (!OperatingSystem.IsWindows())
                File.SetUnixFileMode(user.PasswordFile, UnixFileMode.UserRead | UnixFileMode.UserWrite);
            Console.WriteLine($"user {name}: {user.PasswordFile}");
            return 0;
        }
        if (!File.Exists(user.PasswordFile))
        {
            Console.Error.WriteLine($"no such user (adduser first): {name}");
            return 1;
        }
        if (!File.Exists(positional[1]))
        {
            Console.Error.WriteLine($"no such file: {positional[1]}");
            return 1;
        }
        Directory.CreateDirectory(user.ReadyDir);
        string part = user.ReadyFile + ".part";
        File.Copy(positional[1], part, true);
        File.Move(part, user.ReadyFile, true);
        Console.WriteLine($"user {name}: {user.ReadyFile} ready");
        return 0;
    }
}
