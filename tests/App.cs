using System.Diagnostics;
using System.Reflection;
using Launcher;
using Mono.Data.Sqlite;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace syteVex.Tests
{
    /// <summary>The server replacements (mail, data exchange), started once for all tests by stubs/servers.sh.</summary>
    public class Servers : IDisposable
    {
        public static readonly string Folder = Path.Combine(App.Root, "servers");

        public Servers() => Run("start");

        public void Dispose() => Run("stop");

        static void Run(string command)
        {
            var p = Process.Start(new ProcessStartInfo("bash", new[] { Path.Combine(App.Repo, "stubs/servers.sh"), command, Folder }) { RedirectStandardError = true });
            string err = p.StandardError.ReadToEnd();
            p.WaitForExit();
            if (p.ExitCode != 0) throw new InvalidOperationException("servers.sh " + command + ": " + err);
        }

        public static string[] Mails() => Directory.GetFiles(Path.Combine(Folder, "mails"), "*.eml");

        /// <summary>A user of the data-exchange server (state folder layout of stubs/DataExchangeServer/State.cs), with
        /// nothing ready and nothing pending.</summary>
        public static string User(string name, string password)
        {
            string user = Path.Combine(Folder, "exchange", "users", name);
            if (Directory.Exists(user)) Directory.Delete(user, true);
            Directory.CreateDirectory(Path.Combine(user, "ready"));
            Directory.CreateDirectory(Path.Combine(user, "pending"));
            File.WriteAllText(Path.Combine(user, "password"), password);
            return user;
        }
    }

    /// <summary>Tests of jobs that talk to the servers; the other tests need none.</summary>
    [CollectionDefinition("servers")]
    public class ServersCollection : ICollectionFixture<Servers> { }

    /// <summary>Starts the app on a fresh phone: one data folder for the whole run (the core keeps its paths in statics),
    /// emptied before each start.</summary>
    public static class App
    {
        public static readonly string Root = Path.Combine(Path.GetTempPath(), "sytevex-tests-" + Environment.ProcessId);
        public static readonly string Data = Path.Combine(Root, "phone");
        public static readonly string Library = Path.Combine(Data, "Library", "DRATENOR");
        public static string FarmDb => Path.Combine(Library, "valtedor_btr.sdf");
        public static string SettingsDb => Path.Combine(Library, "valtedor.sdf");

        public static string Repo => typeof(App).Assembly.GetCustomAttributes<System.Reflection.AssemblyMetadataAttribute>().Single(a => a.Key == "Repo").Value;

        public static readonly string Backup = Path.Combine(Root, "backup");

        /// <summary>A new start of the app; prepare gets the chance to put files on the phone first. Unless asked
        /// otherwise, the backup folder has been chosen before (as after the first start).</summary>
        public static Phone Start(Action prepare = null, bool folderChosen = true)
        {
            if (Directory.Exists(Data)) Directory.Delete(Data, true);
            Directory.CreateDirectory(Library);
            Directory.CreateDirectory(Backup);
            syteVex.Droid.Klassen.Settings.StorageUri = folderChosen ? new Uri(Backup) : null;
            prepare?.Invoke();
            return new Phone(Data);
        }

        /// <summary>The app started again on the same phone, its files kept.</summary>
        public static Phone Restart() => new Phone(Data);

        /// <summary>A farm database from the app's template with a farm and a data date daysOld days back.</summary>
        public static void Farm(string nr, string name, int daysOld, params string[] optionalTables)
        {
            File.Copy(Path.Combine(AppContext.BaseDirectory, "Resources/raw/valtedor_btr.sdf"), FarmDb, true);
            Sql(FarmDb, "insert into valtedor_Betrieb (Btrnr, Name) values (@p0, @p1)", int.Parse(nr), name);
            Sql(FarmDb, "insert into valtedor_check (ts) values (@p0)", DateTime.Now.AddDays(-daysOld).ToString("dd.MM.yyyy HH:mm:ss"));
            foreach (string table in optionalTables) Sql(FarmDb, "create table " + table + " (DSaID INTEGER)");
        }

        public static void Sql(string db, string sql, params object[] values)
        {
            using var c = new SqliteConnection("Data Source=" + db + ";Version=3;");
            c.Open();
            var cmd = new SqliteCommand(sql, c);
            for (int i = 0; i < values.Length; i++) cmd.Parameters.Add(new SqliteParameter("@p" + i, values[i]));
            cmd.ExecuteNonQuery();
        }

        public static List<object[]> Rows(string db, string sql)
        {
            using var c = new SqliteConnection("Data Source=" + db + ";Version=3;");
            c.Open();
            using var r = new SqliteCommand(sql, c).ExecuteReader();
            var rows = new List<object[]>();
            while (r.Read()) { var row = new object[r.FieldCount]; r.GetValues(row); rows.Add(row); }
            return rows;
        }
    }

    /// <summary>What the screen tests share: the phone, its commands, and what a view or the newest message shows.</summary>
    public abstract class ScreenTest
    {
        protected Launcher.Phone phone;

        protected void Do(params string[] lines) { foreach (string line in lines) phone.Do(line); }

        /// <summary>An animal number typed into a field and confirmed with Enter.</summary>
        protected void Animal(string field, string nr) => Do("type " + field + " " + nr, "key " + field);

        protected static string Text(string id) => ((Android.Widget.TextView)AndroidStandIn.Host.FindView(id)).Text;

        protected static bool Enabled(string id) => AndroidStandIn.Host.FindView(id).Enabled;

        protected static string Selected(string spinner) => ((Android.Widget.Spinner)AndroidStandIn.Host.FindView(spinner)).SelectedItem.ToString();

        /// <summary>The message of the newest open message dialog.</summary>
        protected static string Message => AndroidStandIn.Host.OpenDialogs.OfType<Android.App.AlertDialog>().LastOrDefault(d => d.MessageText.Length > 0)?.MessageText ?? "";

        /// <summary>The pending transactions that match the condition (Para1..Para50, in the order written), the same in
        /// the farm and the settings database.</summary>
        protected static List<string[]> Pending(string where)
        {
            List<string[]> Read(string db) => App.Rows(db, "select * from valtedor_vorgaenge where " + where + " order by rowid")
                .Select(r => r.Take(50).Select(c => c?.ToString() ?? "").ToArray()).ToList();
            var farm = Read(App.FarmDb);
            Assert.Equal(farm, Read(App.SettingsDb));
            return farm;
        }

        protected static string Dsa(string sau) => App.Rows(App.FarmDb, "select DSaID from valtedor_StammSau where Sau = '" + sau + "'").Single()[0].ToString();
    }
}
