/*
 * Maps between code values, their display text and their DaCode values within one code group, all
 * read from the valtedor_codes table of the main database. Every public lookup goes through
 * DRATENORCodes with a fixed column name. When no row matches it returns an empty string, and when
 * several rows match it takes the first. Callers pass the group as Ident, and TextToCode compares
 * it against the Herkunft constant.
 */
using System.Collections.Generic;
using System.Linq;
using syteVex.DatenModel;
using syteVex.Interface;
using SQLite.Net;

namespace syteVex.Klassen
{
    public class Codes
    {

        // Kommentare
        public const string KommentarAbsetzen = "K_40";
        public const string KommentarAbferkeln = "K_30";
        public const string KommentarBelegen = "K_20";

        // Verlust
        public const string Verlust = "V_01";

        // Annomalien
        public const string Annomalie = "A_01";

        // Besamung
        public const string Eber = "B_01";
        public const string Bucht = "B_02";
        public const string KBTech = "B_03";
        /// <summary>
        /// Eber and BesStat hold the same string, so a lookup with either one returns the same
        /// rows.
        /// </summary>
        public const string BesStat = "B_01";
        public const string BesArt = "X_BA";

        // Tierinformation
        public const string Herkunft = "E_01";

        // BCS
        public const string BCS = "B_CS";

        /// <summary>
        /// Only Ident and the searched value are bound parameters. CodeArt is spliced into the SQL
        /// text as a column name, so it must name a real column of valtedor_codes, as Code, DaCode
        /// and Text do below.
        /// </summary>
        private static IEnumerable<valtedor_Codes> DRATENORCodes(string CodeValue, string CodeArt, string Ident)
        {
            string sql = "SELECT * FROM valtedor_codes WHERE Ident=? and " + CodeArt + " =?;";
            return ServiceLocator.Datenbank.GetConnectionDB().Query<valtedor_Codes>(sql, Ident, CodeValue);
        }

        public static string CodeToText(string Code, string Ident)
        {
            var temp = "";
            var availablecodes = DRATENORCodes(Code, "Code", Ident);
            if (availablecodes.Count() > 0)
                temp = availablecodes.First().Text.ToString();
            return temp;
        }
    
        public static string DacodeToText(string Code, string Ident)
        {
            var temp = "";
            var availablecodes = DRATENORCodes(Code, "DaCode", Ident);
            if (availablecodes.Count() > 0)
                temp = availablecodes.First().Text.ToString();
            return temp;
        }

        public static string TextToCode(string Text, string Ident)
        {
            var temp = "";
            var availablecodes = DRATENORCodes(Text, "Text", Ident);
            if (availablecodes.Count() > 0)
            {
                temp = availablecodes.First().Code.ToString();

                // For the Herkunft group a Code of "0" gives way to the row's DaCode: a row with
                // Code 0 and DaCode 12 yields "12". Other groups return "0" as it stands.
                if (Ident == Herkunft && temp == "0")
				{
					temp = availablecodes.First().DaCode.ToString();
				}
			}

			return temp;
        }
    
        public static string TextToDacode(string Text, string Ident)
        {
            var temp = "";
            var availablecodes = DRATENORCodes(Text, "Text", Ident);
			if (availablecodes.Count() > 0)
			{
				temp = availablecodes.First().DaCode.ToString();
			}

			return temp;
        }

    }
}
