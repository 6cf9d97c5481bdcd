/*
 * Declares a public class ModelViewVersetzen that has no members.
 */
using SQLite.Net;
using syteVex.DatenModel;
using syteVex.Interface;
using syteVex.Resx;
using syteVex.Model;
using syteVex.Klassen;


namespace syteVex.ModelView
{
    public class ModelViewVersetzen
    {
    }
}
