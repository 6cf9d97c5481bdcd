/*
 * Fetches the valtedor_skProd rows of one sow for one production number; the WurfNr argument is
 * compared with the BelNr column, and both values are bound as parameters.
 */
using SQLite.Net;
using System.Collections.Generic;
using syteVex.DatenModel;
using syteVex.Interface;
using System;

namespace syteVex.ModelView
{
    public class ModelViewTierInfo
    {
        public static IEnumerable<valtedor_skProd> getProduktionsdaten(String DSaId, String WurfNr)
        {
            String sql = "select * from valtedor_skProd " +
                         " where DSaID=? "+
                         "and BelNr=?;";

            var dtProduktionen = ServiceLocator.Datenbank.GetConnectionDB().Query<valtedor_skProd>
                                (sql, DSaId, WurfNr);

            return dtProduktionen;
        }
    }
}
