/*
 * Builds string option lists from valtedor_codes, one code group (Ident) per method, plus number
 * lists from valtedor_StammEber and T_BetriebsEber. Each code-based list starts with an empty
 * entry. When code is true, items are formatted as "Code - Text" so the numeric code stays with
 * the label; otherwise only the text is used. getBetriebEber reads the settings database, while
 * the other methods read the main database.
 */
using System;
using System.Collections.Generic;
using System.Linq;


using syteVex.Klassen;
using syteVex.Model;
using syteVex.Interface;
using Xamarin.Forms;
using syteVex.DatenModel;

namespace syteVex.ModelView {
    public class ModelViewBelegen {
        /// <summary>
        /// Reads the B_03 group. Example of the code flag: a row with Code 4 and Text "Meier"
        /// becomes "4 - Meier"; with the default false it is just "Meier". Rows stay in Code order
        /// after the blank entry.
        /// </summary>
        public static List<String> getKBtechniker(bool code = false) {
            string SQL = "select * from valtedor_codes where Ident = 'B_03' order by Code";
            List<String> Items = new List<String>();

            Items.Add("");

            var datas = ServiceLocator.Datenbank.GetConnectionDB().Query<valtedor_Codes>(SQL);
            foreach (var item in datas) {
                if (code) {
                   Items.Add(item.Code.ToString() + " - " + item.Text);
                } else {
                    Items.Add(item.Text);
                }                   
            }
            return Items;
        }
        /// <summary>
        /// Same pattern as getKBtechniker, applied to code group B_02.
        /// </summary>
        public static List<String> getBucht(bool code = false) {
            string SQL = "select * from valtedor_codes where Ident = 'B_02' order by Code";
            List<String> Items = new List<String>();

            var db = ServiceLocator.Datenbank.GetConnectionDB();

            Items.Add("");


            var datas = db.Query<valtedor_Codes>(SQL);
            foreach (var item in datas) {
                if (code) {
                    Items.Add(item.Code.ToString() + " - " + item.Text);
                } else {
                    Items.Add(item.Text);
                }  
            }
            return Items;
        }
        public static List<String> getHerkunft(bool code = false) {
            // The Code > 0 condition drops rows with code zero or below. None of the other groups
            // here filters on code.
            string SQL = @"SELECT * from valtedor_codes WHERE Ident='E_01' and Code > 0 order by Code";
            List<String> Items = new List<String>();

            var db = ServiceLocator.Datenbank.GetConnectionDB();
            Items.Add("");
            var datas = db.Query<valtedor_Codes>(SQL);
            foreach (var item in datas) {
                if (code) {
                    Items.Add(item.Code.ToString() + " - " + item.Text);
                } else {
                    Items.Add(item.Text);
                }
            }
            return Items;
        }
        /// <summary>
        /// Same pattern for code group X_BA, with every code listed in Code order.
        /// </summary>
        public static List<String> getHerkunftArt(bool code = false) {
            string SQL = @"SELECT * from valtedor_codes WHERE Ident='X_BA' order by Code";
            List<String> Items = new List<String>();

            var db = ServiceLocator.Datenbank.GetConnectionDB();
            Items.Add("");
            var datas = db.Query<valtedor_Codes>(SQL);
            foreach (var item in datas) {
                if (code) {
                    Items.Add(item.Code.ToString() + " - " + item.Text);
                } else {
                    Items.Add(item.Text);
                }
            }
            return Items;
        }

        /// <summary>
        /// Same pattern for code group B_01, with a blank entry first.
        /// </summary>
        public static List<String> getEberArt(bool code = false) {
            string SQL = @"SELECT * from valtedor_codes WHERE Ident='B_01' order by Code";
            List<String> Items = new List<String>();

            var db = ServiceLocator.Datenbank.GetConnectionDB();
            Items.Add("");
            var datas = db.Query<valtedor_Codes>(SQL);
            foreach (var item in datas) {
                if (code) {
                    Items.Add(item.Code.ToString() + " - " + item.Text);
                } else {
                    Items.Add(item.Text);
                }
            }
            return Items;
        }
        /// <summary>
        /// Same pattern for code group K_20, with optional "Code - Text" formatting.
        /// </summary>
        public static List<String> getKommentar(bool code = false) {
            string SQL = @"SELECT * from valtedor_codes WHERE Ident='K_20' order by Code";
            List<String> Items = new List<String>();

            var db = ServiceLocator.Datenbank.GetConnectionDB();
            Items.Add("");
            var datas = db.Query<valtedor_Codes>(SQL);
            foreach (var item in datas) {
                if (code) {
                    Items.Add(item.Code.ToString() + " - " + item.Text);
                } else {
                    Items.Add(item.Text);
                }
            }
            return Items;
        }
        /// <summary>
        /// Fixed counts "1" to "5". Unlike the other lists, it has no blank entry, so index 0 is
        /// "1".
        /// </summary>
        public static List<String> getAnzahl() {
            List<String> Items = new List<String>();
            Items.Add("1");
            Items.Add("2");
            Items.Add("3");
            Items.Add("4");
            Items.Add("5");
            return Items;
        }

        /// <summary>
        /// Lists every Eber number in ascending order after a blank entry. Only the Eber column is
        /// queried.
        /// </summary>
        public static List<String> getEber() {
            string SQL = @"SELECT Eber from valtedor_StammEber order by Eber";
            List<String> Items = new List<String>();
            var db = ServiceLocator.Datenbank.GetConnectionDB();
            Items.Add("");
            var datas = db.Query<valtedor_StammEber>(SQL);
            foreach (var item in datas) {
                Items.Add(item.Eber);
            }
            return Items;
        }
        /// <summary>
        /// Reads T_BetriebsEber from the settings database, newest Speicherdatum first, so the most
        /// recently stored entry follows the blank. Only EberBezeichnung goes into the list; the
        /// other two selected columns are not used here.
        /// </summary>
        public static List<String> getBetriebEber() {
            string SQL = @"SELECT EberBezeichnung,EberHerkunft,EberBesamungsart from T_BetriebsEber order by Speicherdatum DESC";
            List<String> Items = new List<String>();
            var db = ServiceLocator.Datenbank.GetConnectionSettingsDB();
            Items.Add("");
            var datas = db.Query<T_BetriebsEber>(SQL);
            foreach (var item in datas) {
                Items.Add(item.EberBezeichnung);
            }
            return Items;
        }
    }
}
