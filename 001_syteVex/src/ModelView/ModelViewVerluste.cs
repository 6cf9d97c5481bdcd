/*
 * Builds the display list of valtedor_codes entries with Ident 'V_01', in Code order, as plain
 * texts or "Code - Text" strings.
 */
using SQLite.Net;
using System;
using System.Collections.Generic;
using syteVex.DatenModel;
using syteVex.Interface;

namespace syteVex.ModelView
{
    public class ModelViewVerluste
    {
        #region "Daten holen"
        public static List<String> getGrund(Boolean code = false)
        {
            String sql = "SELECT * " +
                         "from valtedor_codes " +
                         "WHERE Ident='V_01' "+
                         "order by Code";

            List<String> grunddaten = new List<String>();
            // Index 0 holds an empty string, so the first catalogue entry sits at index 1 and an
            // empty catalogue still yields a one-element list.
            grunddaten.Add("");
            var dataCodes = ServiceLocator.Datenbank.GetConnectionDB().Query<valtedor_Codes>
                                (sql);
            foreach(var xC in dataCodes)
            {
                if (code)
                {
                    grunddaten.Add(xC.Code.ToString() + " - " + xC.Text);
                }
                else
                {
                    grunddaten.Add(xC.Text);
                }
            }

            return grunddaten;
        }
        #endregion
    }
}
