// Stand-in for SQLite.Net-PCL's SQLiteConnection (the package is not served): the constructor with a
// platform object and the Query/Execute calls the code makes, handed on to sqlite-net-pcl.
using SQLite.Net.Interop;

namespace SQLite.Net
{
    public class SQLiteConnection : global::SQLite.SQLiteConnection
    {
        /// <summary>
        /// Runs on the machine's own libsqlite3, as Mono.Data.Sqlite does, so both connections accept the
        /// same SQL (the SQLite bundled with sqlite-net refuses double-quoted string literals).
        /// </summary>
        static SQLiteConnection()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::SQLite.SQLiteConnection).TypeHandle);
            SQLitePCL.raw.SetProvider(new SQLitePCL.SQLite3Provider_sqlite3());
        }

        public SQLiteConnection(ISQLitePlatform platform, string databasePath) : base(databasePath) { }
    }
}

namespace SQLite.Net.Interop
{
    /// <summary>The platform abstraction SQLite.Net-PCL takes; sqlite-net-pcl needs none.</summary>
    public interface ISQLitePlatform { }
}

namespace SQLite.Net.Platform.XamarinAndroid
{
    public class SQLitePlatformAndroidN : SQLite.Net.Interop.ISQLitePlatform { }
}
