/*
 * Contract returning two SQLite.Net connections, from GetConnectionDB and GetConnectionSettingsDB.
 */
using SQLite.Net;

namespace syteVex.Interface
{
    public interface IDatenbank {

        SQLiteConnection GetConnectionDB();
        SQLiteConnection GetConnectionSettingsDB();

    }
}
