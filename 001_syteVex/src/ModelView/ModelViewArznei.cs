/*
 * Lists the drugs in valtedor_arz1 and resolves one drug's abbreviation together with the code
 * texts for its unit and its way of giving.
 */
using syteVex.DatenModel;
using syteVex.Interface;
using System;
using System.Collections.Generic;
using System.Linq;

namespace syteVex.ModelView
{
    public class ModelViewArznei
    {
        /// <summary>
        /// Builds an empty entry and then one "Kuerzel: Text" entry per drug, sorted by Kuerzel.
        /// </summary>
        public static List<string> getItemsArznei()
        {
            string sql = "select * from valtedor_arz1 order by Kuerzel";
            List<string> retVal = new List<string>();
            retVal.Add("");

            IEnumerable<valtedor_arz1> query = ServiceLocator.Datenbank.GetConnectionDB().Query<valtedor_arz1>(sql);

            foreach(valtedor_arz1 item in query)
            {
                retVal.Add(item.Kuerzel + ": " + item.Text);
            }
            return retVal;
        }
        /// <summary>
        /// Looks up the drug by its trimmed abbreviation and text and returns at most three entries
        /// in fixed order. Each later lookup runs only when the earlier one found a row, so the
        /// list holds 0, 1, 2 or 3 entries.
        /// </summary>
        public static List<string> getArznei(string ArzneiText, string ArzneiKuerzel)
        {
            List<string> retVal = new List<string>();
            string sql = "SELECT * FROM valtedor_arz1 arz1 WHERE arz1.Kuerzel=? AND arz1.Text=?";
            SQLite.Net.SQLiteConnection conn = ServiceLocator.Datenbank.GetConnectionDB();
            IEnumerable<valtedor_arz1> query = conn.Query<valtedor_arz1>(sql, ArzneiKuerzel.Trim(), ArzneiText.Trim());
            if(query.Count() > 0)
            {
                // Entry one is the abbreviation, taken from the first matching row.
                retVal.Add(query.First().Kuerzel);
                sql = "SELECT * FROM valtedor_codes co where co.code=? and co.ident='B_08'";
                // Entry two is the 'B_08' code text that matches MengenEinh, compared as text.
                IEnumerable<valtedor_Codes> query2 = conn.Query<valtedor_Codes>(sql, query.First().MengenEinh.ToString());
                if(query2.Count() > 0)
                {
                    retVal.Add(query2.First().Text);
                    sql = "SELECT * FROM valtedor_codes co where co.code=? and co.ident='B_07'";
                    // Entry three is the 'B_07' code text that matches VerabrArt.
                    IEnumerable<valtedor_Codes> query3 = conn.Query<valtedor_Codes>(sql, query.First().VerabrArt.ToString());
                    if (query3.Count() > 0)
                    {
                        retVal.Add(query3.First().Text);
                    }
                }
            }
            return retVal;
        }
    }
}
