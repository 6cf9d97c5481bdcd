/*
 * Builds the display list of valtedor_codes entries with Ident 'B_CS', ordered by Code, as plain
 * texts or "Code - Text" strings.
 */
using SQLite.Net;
using System;
using System.Collections.Generic;
using syteVex.DatenModel;
using syteVex.Interface;

namespace syteVex.ModelView
{
    public class ModelViewSauKond
    {
        #region "Daten holen"
        public static List<String> getBCS(Boolean code = false)
        {
            String sql = "SELECT * " +
                         "from valtedor_codes " +
                         "WHERE Ident='B_CS' "+
                         "order by Code";

            List<String> konditionsdaten = new List<String>();
            // The blank first entry puts catalogue texts from index 1 on, and an empty catalogue
            // still gives a one-element list. With code true, Code 4 and Text "x" give "4 - x".
            konditionsdaten.Add("");
            var dataCodes = ServiceLocator.Datenbank.GetConnectionDB().Query<valtedor_Codes>
                                (sql);
            foreach(var xC in dataCodes)
            {
                if (code)
                {
                    konditionsdaten.Add(xC.Code.ToString() + " - " + xC.Text);
                }
                else
                {
                    konditionsdaten.Add(xC.Text);
                }
            }

            return konditionsdaten;
        }
        #endregion
    }
}
