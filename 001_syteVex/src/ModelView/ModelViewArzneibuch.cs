/*
 * Builds string option lists and checks for animal records, reading code tables and animal master
 * tables through ServiceLocator.Datenbank. Most lists start with an empty entry so that no choice
 * can be selected. getTierArtCode turns the chosen B_TA text into a code string, and that code,
 * compared with EBER, SAU and SAUGFERKEL, decides which table getItemsTierNr lists, how
 * Tiere_Zaehlen counts and which table Kontrolle_IdentInListe checks. Kontrolle_IdentInListe
 * reports unknown numbers through the shared static errorText and errorFlag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using syteVex.Klassen;
using syteVex.Model;
using syteVex.Interface;
using Xamarin.Forms;
using syteVex.DatenModel;
namespace syteVex.ModelView {
    public class ModelViewArzneibuch {
        /// <summary>
        /// Collects the numbers Kontrolle_IdentInListe could not find, appended one after another
        /// with no separator. This class never clears it, so misses from earlier calls stay in the
        /// text.
        /// </summary>
        public static string errorText = "";
        /// <summary>
        /// Set to true by Kontrolle_IdentInListe on any miss. This class never sets it back to
        /// false.
        /// </summary>
        public static bool errorFlag = false;

        /// <summary>
        /// Animal-type codes as strings, the form getTierArtCode returns from the Code column. They
        /// pick the branch in getItemsTierNr, Tiere_Zaehlen and Kontrolle_IdentInListe.
        /// </summary>
        public const string EBER = "1";
        public const string SAU = "2";
        public const string SAUGFERKEL = "3";
        
        /// <summary>
        /// Returns the texts of the B_TA code rows in Code order, without a leading empty entry.
        /// With mitTierIdent set, only the first three rows by Code are returned.
        /// </summary>
        public static List<String> getItemsTierArt(bool mitTierIdent) {
            string SQL = "select * from valtedor_codes where Ident='B_TA' order by Code";
            // The limit is appended after the order by, so it cuts the sorted rows and keeps the
            // three lowest codes.
            if (mitTierIdent) SQL += " limit 3;";

            List<String> Items = new List<String>();
            var datas = ServiceLocator.Datenbank.GetConnectionDB().Query<valtedor_Codes>(SQL);
            foreach (var item in datas) {
                Items.Add(item.Text);
            }
            return Items;
        }
        /// <summary>
        /// Location texts from the B_ST codes. Index 0 of the result is always the blank entry, so
        /// the real items start at index 1.
        /// </summary>
        public static List<String> getItemsStandort() {
            string SQL = "select * from valtedor_codes where Ident='B_ST' order by Code";
            List<String> Items = new List<String>();

            var db = ServiceLocator.Datenbank.GetConnectionDB();
            Items.Add("");
            var datas = db.Query<valtedor_Codes>(SQL);
            foreach (var item in datas) {
                Items.Add(item.Text);
            }
            return Items;
        }
        /// <summary>
        /// Rows of valtedor_arz2 are mapped onto valtedor_Codes objects and their Text property is
        /// listed. They are ordered by Kuerzel, not by Code.
        /// </summary>
        public static List<String> getItemsBehandlung() {
            string SQL = "select * from valtedor_arz2 order by Kuerzel";
            List<String> Items = new List<String>();

            var db = ServiceLocator.Datenbank.GetConnectionDB();
            Items.Add("");
            var datas = db.Query<valtedor_Codes>(SQL);
            foreach (var item in datas) {
                Items.Add(item.Text);
            }
            return Items;
        }
        /// <summary>
        /// Fixed list of an empty entry followed by "0" to "29", 31 entries in all.
        /// </summary>
        public static List<String> getItemsWartezeit() {
            List<String> Items = new List<String>();
            Items.Add("");
            for (int i = 0; i < 30; i++) {
                Items.Add(Convert.ToString(i));
            }
            return Items;
        }
        /// <summary>
        /// User texts from the B_03 code group after a blank entry. This is the same group that
        /// getKBtechniker in ModelViewBelegen reads.
        /// </summary>
        public static List<String> getItemsAnwender() {
            string SQL = "select * from valtedor_codes where Ident='B_03' order by Code";
            List<String> Items = new List<String>();

            var db = ServiceLocator.Datenbank.GetConnectionDB();
            Items.Add("");
            var datas = db.Query<valtedor_Codes>(SQL);
            foreach (var item in datas) {
                Items.Add(item.Text);
            }
            return Items;
        }
        /// <summary>
        /// Same pattern as getItemsBehandlung, but reads valtedor_arz1, mapped onto valtedor_Codes
        /// and sorted by Kuerzel.
        /// </summary>
        public static List<String> getItemsArznei() {
            string SQL = "select * from valtedor_arz1 order by Kuerzel";
            List<String> Items = new List<String>();

            var db = ServiceLocator.Datenbank.GetConnectionDB();
            Items.Add("");
            var datas = db.Query<valtedor_Codes>(SQL);
            foreach (var item in datas) {
                Items.Add(item.Text);
            }
            return Items;
        }
        /// <summary>
        /// Lists animal numbers for a type code after a blank entry: EBER reads valtedor_StammEber,
        /// SAU reads valtedor_StammSau rows with Status_Aktuell 1 to 4, and SAUGFERKEL reads only
        /// those with status 4. Any other code returns just the blank entry.
        /// </summary>
        public static List<String> getItemsTierNr(string TierCodeArt) {
            string SQL = "";
            List<String> Items = new List<String>();
            var db = ServiceLocator.Datenbank.GetConnectionDB();
            Items.Add("");
            switch (TierCodeArt) {
                case EBER:
                    SQL = "select * from valtedor_StammEber order by Eber";
                    var datasEber = db.Query<valtedor_StammEber>(SQL);
                    foreach (var item in datasEber) {
                        Items.Add(item.Eber);
                    }
                    break;
                case SAU:
                case SAUGFERKEL:
                    // One query serves both codes: SAU yields "1,2,3,4" and SAUGFERKEL yields "4".
                    // The in-list comes from these fixed literals, never from caller text.
                    SQL = "select * from valtedor_StammSau s where s.Status_Aktuell in (" + ((TierCodeArt == SAU) ? "1,2,3,4" : "4") + ") order by Sau";
                    var datasSau = db.Query<valtedor_StammSau>(SQL);
                    foreach (var item in datasSau) {
                        // A blank Sau number is shown as a localized placeholder, so it can be
                        // told apart from the leading empty entry.
                        if (item.Sau.Trim().Length > 0) {
                            Items.Add(item.Sau);
                        } else {
                            Items.Add(ModelLocalize.GetString("F_cmb_SauIdentifikation_Item_keineAngabe", ""));
                        }
                    }
                    break;
            }
           return Items;
        }
        /// <summary>
        /// Gives the same lists as the one-argument overload, narrowed to numbers that contain
        /// sFilter anywhere. The filter is bound as a parameter wrapped in %, so sFilter "12"
        /// matches "412" and "1203". An empty filter becomes "%%", which matches every non-null
        /// number.
        /// </summary>
        public static List<String> getItemsTierNr(string TierCodeArt, string sFilter) {
            string SQL = "";
            List<String> Items = new List<String>();
            var db = ServiceLocator.Datenbank.GetConnectionDB();
            Items.Add("");
            switch (TierCodeArt) {
                case EBER:
                    SQL = "select * from valtedor_StammEber where Eber like ? order by Eber";
                    var datasEber = db.Query<valtedor_StammEber>(SQL, "%" + sFilter + "%");
                    foreach (var item in datasEber) {
                        Items.Add(item.Eber);
                    }
                    break;
                case SAU:
                    // Uses the same status list 1 to 4 as the SAU case of the one-argument
                    // overload.
                    SQL = "select * from valtedor_StammSau s where s.Status_Aktuell in (1,2,3,4) and Sau like ? order by Sau";
                    var datasSau = db.Query<valtedor_StammSau>(SQL, "%" + sFilter + "%");
                    foreach (var item in datasSau) {
                        if (item.Sau.Trim().Length > 0) {
                            Items.Add(item.Sau);
                        } else {
                            Items.Add(ModelLocalize.GetString("F_cmb_SauIdentifikation_Item_keineAngabe", ""));
                        }
                    }
                    break;
                case SAUGFERKEL:
                    // Here SAUGFERKEL has its own branch with status 4 only, which gives the same
                    // selection as the shared branch of the one-argument overload.
                    SQL = "select * from valtedor_StammSau s where s.Status_Aktuell in (4) and Sau like ? order by Sau";
                    var datasSauSch = db.Query<valtedor_StammSau>(SQL, "%" + sFilter + "%");
                    foreach (var item in datasSauSch) {
                        if (item.Sau.Trim().Length > 0) {
                            Items.Add(item.Sau);
                        } else {
                            Items.Add(ModelLocalize.GetString("F_cmb_SauIdentifikation_Item_keineAngabe", ""));
                        }
                    }
                    break;
            }
            return Items;
        }
        /// <summary>
        /// Maps a B_TA text back to its code as a string, taking the first row the query returns.
        /// An unknown or null text gives "", which matches none of the type constants.
        /// </summary>
        public static string getTierArtCode(string TierArtText) {
            var db = ServiceLocator.Datenbank.GetConnectionDB();

            var datas = db.Query<valtedor_Codes>("select * from valtedor_Codes where Ident='B_TA' and Text=?", TierArtText ?? "");
            if (datas.Count() > 0) {
                return datas.First().Code.ToString();
            } else {
                return "";
            };
        }
        public static string datenSpeichern() {
            return "false";
        }
        /// <summary>
        /// Counts the animals behind a space-separated number list. For SAUGFERKEL it adds up the
        /// leb value of the first production row of each sow number; for any other code it counts
        /// the tokens. Example: "12 34 56" with SAU gives 3. With SAUGFERKEL, leb 11 and 9 for two
        /// numbers and no row for the third gives 20. A blank string gives 0.
        /// </summary>
        public static int Tiere_Zaehlen(string Tiernummern, string TierCodeArt) {
            int anzTiere = 0;
            if (Tiernummern.Trim().Length < 1) {
                anzTiere = 0;
            } else if (TierCodeArt == SAUGFERKEL) {  //Anzahl gesamte Saugferkel aus den Sauen
                string[] lines = Tiernummern.Split(' ');
                foreach (string Tiernummer in lines) {
                    var datas = getSauData(Tiernummer);
                    // A number with no production row adds nothing instead of raising an error.
                    if (datas.Count() > 0) {
                        anzTiere = anzTiere + datas.First().leb;
                    }
                }
            } else {
                // The string is trimmed first, so leading or trailing spaces add no empty tokens
                // to the count.
                anzTiere = Tiernummern.Trim().Split(' ').Count();
            }
            return anzTiere;
        }
        /// <summary>
        /// Checks that every space-separated number exists. EBER is checked against
        /// valtedor_StammEber, and SAU and SAUGFERKEL against valtedor_skSauen, not the
        /// valtedor_StammSau table that feeds getItemsTierNr. After a miss the loop carries on, so
        /// every unknown number is appended to errorText, and the result is false if any was
        /// missing. Any other type code returns true without running a query.
        /// </summary>
        public static bool Kontrolle_IdentInListe(string KontrollString, string TierArtCode) {
            bool retValue = true;
            string SQL = "";
            var db = ServiceLocator.Datenbank.GetConnectionDB();
            string[] strings = KontrollString.Split(' ');
            if (TierArtCode == EBER) {
                for (int x = 0; x < strings.Length; x++) {
                    SQL = @"SELECT Eber from valtedor_StammEber where Eber=?";
                    if (db.Query<valtedor_StammEber>(SQL, strings[x]).Count() < 1) {
                        errorText = errorText + strings[x];
                        errorFlag = true;
                        retValue = false;
                    }
                }
            } else if (TierArtCode == SAU) {
                for (int x = 0; x < strings.Length; x++) {
                    SQL = @"SELECT Sau from valtedor_skSauen where Sau=?";
                    if (db.Query<valtedor_skSauen>(SQL, strings[x]).Count() < 1) {
                        errorText = errorText + strings[x];
                        errorFlag = true;
                        retValue = false;
                    }
                }
            } else if (TierArtCode == SAUGFERKEL) {
                for (int x = 0; x < strings.Length; x++) {
                    SQL = @"SELECT Sau from valtedor_skSauen where Sau=?";
                    if (db.Query<valtedor_skSauen>(SQL, strings[x]).Count() < 1) {
                        errorText = errorText + strings[x];
                        errorFlag = true;
                        retValue = false;
                    }
                }
            }
            return retValue;
        }
        /// <summary>
        /// Returns the valtedor_skProd rows whose DSaID links to a valtedor_skSauen row with the
        /// given Sau number. Because the where clause tests the joined table, only matched rows
        /// come back. A null number is searched as "".
        /// </summary>
        public static IEnumerable<valtedor_skProd> getSauData(string tiernummer) {
            string SQL = "";
            var db = ServiceLocator.Datenbank.GetConnectionDB();
            SQL = "select valtedor_skProd.* from valtedor_skProd " +
                "left join valtedor_skSauen on valtedor_skProd.DSaID = valtedor_skSauen.DSaID " +
                "where valtedor_skSauen.Sau = ?";
            return db.Query<valtedor_skProd>(SQL, tiernummer ?? "");
        }
    }
}
