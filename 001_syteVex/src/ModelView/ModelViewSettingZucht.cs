/*
 * Declares an internal class ModelViewSettingZucht that has no members.
 */
using SQLite.Net;
using syteVex.DatenModel;
using syteVex.Interface;
using syteVex.Klassen;

namespace syteVex.ModelView
{
    class ModelViewSettingZucht
    {
    }
}
