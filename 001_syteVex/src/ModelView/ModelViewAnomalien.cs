/*
 * Supplies a list of reasons built from the valtedor_codes rows with Ident 'A_01', sorted by Code.
 */
using syteVex.DatenModel;
using syteVex.Interface;

namespace syteVex.ModelView
{
    using System.Collections.Generic;
    using System.Linq;

    public class ModelViewAnomalien
    {
        public static List<string> getGrund(bool code = false)
        {
            var sql = "SELECT * from valtedor_codes WHERE Ident='A_01' order by Code";
            var returnList = new List<string>();
            // The leading empty entry shifts every reason to one position after its place in the
            // query result.
            returnList.Add("");

            IEnumerable<valtedor_Codes> query = ServiceLocator.Datenbank.GetConnectionDB().Query<valtedor_Codes>(sql);
            foreach(valtedor_Codes temp in query)
            {
                if (code)
                {
                    // With code true each entry reads "Code - Text", otherwise just Text.
                    returnList.Add(temp.Code + " - " + temp.Text);
                }
                else
                {
                    returnList.Add(temp.Text);
                }
            }
            

            return returnList;
        }
    }
}
