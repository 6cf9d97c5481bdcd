/*
 * Supplies the data-status label and an RGB background colour that grades how old
 * Klassen.Settings.datenStand is.
 */
using System;
using System.Collections.Generic;
using System.Text;


using syteVex.Klassen;
using syteVex.Model;
using syteVex.Interface;
using Xamarin.Forms;
using System.Globalization;
using syteVex.DatenModel;
namespace syteVex.ModelView {
    public class ModelViewMain {
        /// <summary>
        /// RGB components in the range 0 to 255, read by index: 0 is red, 1 is green, 2 is blue.
        /// </summary>
        private static int[] rgbColorDarkRed = { 139, 0, 0 };
        private static int[] rgbColorDarkGreen = { 0, 100, 0 };
        private static int[] rgbColorOrange = { 255, 136, 0 };
        public static string getTextDatenstand() {
            return ModelLocalize.GetString("F_Haupt_Datenbestand", "") + ":\n"+ Klassen.Settings.datenStand;
        }
        /// <summary>
        /// Parses datenStand with German culture. Older than 14 days gives dark red, older than 7
        /// days gives orange, otherwise dark green, and an unparseable value gives dark red.
        /// Example: a stand 10 days old fails the 14-day test but passes the 7-day one, so the
        /// result is 255, 136, 0.
        /// </summary>
        public static Dictionary<String,int> getTextDatenstandBackground() {
            // These first entries only create the three keys; all three values are overwritten at
            // the end.
            Dictionary<String,int> text = new Dictionary<string,int>();
            text.Add("red", rgbColorDarkRed[0]);
            text.Add("green", rgbColorDarkRed[1]);
            text.Add("blue", rgbColorDarkRed[2]);
            int[] col = rgbColorDarkRed;
            var datStadStr = Klassen.Settings.datenStand;
            DateTime datStadTime;
            if (DateTime.TryParse(datStadStr, new CultureInfo("de-DE"), DateTimeStyles.None, out datStadTime)) {
                if(datStadTime < DateTime.Now.AddDays(-14)) {
                    col = rgbColorDarkRed;
                    
                } else if(datStadTime < DateTime.Now.AddDays(-7)) {
                    col = rgbColorOrange;
                } else {
                    col = rgbColorDarkGreen;
                }
            } else {
                col = rgbColorDarkRed;
            }
            text["red"] = col[0];
            text["green"] = col[1];
            text["blue"] = col[2];
            return text;
        }
    }
}
