/*
 * Supplies a picker list built from the valtedor_codes rows with Ident 'K_30', sorted by Code.
 */
using syteVex.DatenModel;
using syteVex.Interface;
using System;
using System.Collections.Generic;
using System.Linq;

namespace syteVex.ModelView
{
    public class ModelViewAbferkeln
    {
        public static List<string> getKommentar(bool code = false)
        {
            String sql = "SELECT * from valtedor_codes WHERE Ident='K_30' order by Code";
            List<string> returnList = new List<string>();
            // The leading empty entry shifts every code to one position after its place in the
            // query result.
            returnList.Add("");
            IEnumerable< valtedor_Codes > query = ServiceLocator.Datenbank.GetConnectionDB().Query<valtedor_Codes>(sql);
            foreach(valtedor_Codes code_temp in query)
            {
                if (code)
                {
                    // With code true each entry reads "Code - Text", otherwise just Text.
                    returnList.Add(code_temp.Code.ToString() + " - " + code_temp.Text);
                }else
                {
                    returnList.Add(code_temp.Text);
                }
            }
            return returnList;
        }
    }
}
