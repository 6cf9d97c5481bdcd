/*
 * Stores, merges and validates condition entries (valtedor_SaKond) for a sow. datenSpeichern
 * writes one 'SaKond' entry per sow and date into valtedor_vorgaenge and sends the same command to
 * the settings database. getSauKond rebuilds a combined record by folding entries oldest first. It
 * reads the pending entries if there are any, and otherwise the valtedor_SaKond table. checkValues
 * returns an empty string when a record passes, or else the first German error message it meets,
 * so callers test the result for emptiness before saving.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using syteVex.DatenModel;
using syteVex.Klassen;

namespace syteVex.Model
{
	public class ModelSauKond
	{
		/// <summary>
		/// Entries are keyed by DSaID plus SauKoDat. Null strings and numbers of 0 or less are
		/// stored as "", which the pending-entry merge in getSauKond treats as "no value, keep the
		/// earlier one".
		/// </summary>
		public static bool datenSpeichern(valtedor_SaKond vorgang) {
			SQLite.Net.SQLiteConnection valtedor = Interface.ServiceLocator.Datenbank.GetConnectionDB();
			SQLite.Net.SQLiteConnection dbsettings = Interface.ServiceLocator.Datenbank.GetConnectionSettingsDB();
			string sqlCmd = "";
			object[] sqlArgs;
		
			// The key strings are built exactly as in the later where clause and insert, with a
			// null SauKoDat becoming "" in all three, so an existing entry is found again.
			var vorg = valtedor.Query<valtedor_vorgaenge>("SELECT * from valtedor_vorgaenge where Para1='SaKond' and Para4=? and Para5=?", vorgang.DSaID.ToString(), vorgang.SauKoDat ?? "");
			if ((vorg != null) && (vorg.Count() > 0)) {
				sqlCmd = "update valtedor_vorgaenge set ";
				sqlCmd += "Para6=?, ";
				sqlCmd += "Para7=?, ";
				sqlCmd += "Para8=?, ";
				sqlCmd += "Para9=?, ";
				sqlCmd += "Para10=?, ";
				sqlCmd += "Para11=?, ";
				sqlCmd += "Para12=?, ";
				sqlCmd += "Para13=?, ";
				sqlCmd += "Para14=?, ";
				// Cuts the trailing ", " after the last assignment, so "...Para14=?, " becomes
				// "...Para14=?" before the where clause is appended.
				sqlCmd = sqlCmd.Substring(0, sqlCmd.Length - 2);
				sqlCmd += " where Para1='SaKond' and Para4=? and Para5 =?;";
				// The argument order must follow the placeholders: nine values for Para6 to
				// Para14, then DSaID and SauKoDat for the where clause.
				sqlArgs = new object[] {
					vorgang.Gewicht ?? "",
					(vorgang.BCS > 0 ? vorgang.BCS.ToString() : ""),
					vorgang.Speck1 ?? "",
					vorgang.Speck2 ?? "",
					vorgang.Speck3 ?? "",
					(vorgang.ZiLi > 0 ? vorgang.ZiLi.ToString() : ""),
					(vorgang.ZiRe > 0 ? vorgang.ZiRe.ToString() : ""),
					vorgang.KTemperatur1 ?? "",
					vorgang.KTemperatur2 ?? "",
					vorgang.DSaID.ToString(),
					vorgang.SauKoDat ?? ""
				};
			}
			else {
				// Para2 gets the creation time and Para3 a fixed '0'. The eleven value
				// placeholders plus the one for Para2 need exactly the twelve arguments below.
				sqlCmd = "INSERT into valtedor_vorgaenge(Para1,Para2,Para3,Para4,Para5,Para6,Para7,Para8,Para9,Para10,Para11,Para12,Para13,Para14) VALUES ('SaKond',?,'0',?,?,?,?,?,?,?,?,?,?,?)";
				sqlArgs = new object[] {
					String.Format("{0:dd.MM.yyyy HH:mm:ss}", DateTime.Now),
					vorgang.DSaID.ToString(),
					vorgang.SauKoDat ?? "",
					vorgang.Gewicht ?? "",
					(vorgang.BCS > 0 ? vorgang.BCS.ToString() : ""),
					vorgang.Speck1 ?? "",
					vorgang.Speck2 ?? "",
					vorgang.Speck3 ?? "",
					(vorgang.ZiLi > 0 ? vorgang.ZiLi.ToString() : ""),
					(vorgang.ZiRe > 0 ? vorgang.ZiRe.ToString() : ""),
					vorgang.KTemperatur1 ?? "",
					vorgang.KTemperatur2 ?? ""
				};
			}
			// Query is used to run a non-select command. The update-or-insert choice was made from
			// the main database only, and the settings database gets the identical command.
			valtedor.Query<valtedor_vorgaenge>(sqlCmd, sqlArgs);
			dbsettings.Query<valtedor_vorgaenge>(sqlCmd, sqlArgs);
			// No path returns false; errors from the connections surface as exceptions.
			return true;
		}

		/// <summary>
		/// Merges all records of a sow, oldest first. Later non-empty values override earlier ones.
		/// With a konDate, merging stops at that date. The out flag is true when pending entries
		/// were used rather than the valtedor_SaKond table.
		/// </summary>
		public static valtedor_SaKond getSauKond(string DSaID, string konDate,out bool vorgaenge) {
			vorgaenge = false;
			SQLite.Net.SQLiteConnection valtedor = Interface.ServiceLocator.Datenbank.GetConnectionDB();
			valtedor_SaKond sauKond = new valtedor_SaKond();

			// Any non-null result, even an empty one, takes the pending branch. With no entries
			// and an empty konDate, that branch returns a blank record with DSaID 0 and the flag
			// set to true.
			IEnumerable<valtedor_vorgaenge> vorg = Tier.getVorgaenge("SaKond", DSaID);
			if (vorg != null) {
				// DateTime.Parse throws if any Para5 is not a readable date. Sorting oldest first
				// makes later entries overwrite earlier values in the loop.
				vorg = vorg.OrderBy(pet => DateTime.Parse(pet.Para5));
				foreach (valtedor_vorgaenge sauKondVorg in vorg) {
					sauKond.DSaID = int.Parse(sauKondVorg.Para4);
					sauKond.SauKoDat = ((sauKondVorg.Para5 != null) &&  (sauKondVorg.Para5.Trim().Length > 0)) ? sauKondVorg.Para5 : sauKond.SauKoDat;
					sauKond.Gewicht = (sauKondVorg.Para6 != null) && (sauKondVorg.Para6 != "") ? sauKondVorg.Para6 : sauKond.Gewicht;
					// An empty value keeps the earlier one.
					sauKond.BCS =  (sauKondVorg.Para7 != null) && (sauKondVorg.Para7!="")    ? int.Parse(sauKondVorg.Para7) : sauKond.BCS;
					sauKond.Speck1 = (sauKondVorg.Para8 != null) && (sauKondVorg.Para8 != "") ? sauKondVorg.Para8 : sauKond.Speck1;
					sauKond.Speck2 = (sauKondVorg.Para9 != null) && (sauKondVorg.Para9 != "") ? sauKondVorg.Para9 : sauKond.Speck2;
					sauKond.Speck3 = (sauKondVorg.Para10 != null) && (sauKondVorg.Para10 != "") ? sauKondVorg.Para10 : sauKond.Speck3;
					sauKond.ZiLi = (sauKondVorg.Para11 != null) && (sauKondVorg.Para11 != "") ? int.Parse(sauKondVorg.Para11) : sauKond.ZiLi;
					sauKond.ZiRe = (sauKondVorg.Para12 != null) && (sauKondVorg.Para12 != "") ? int.Parse(sauKondVorg.Para12) : sauKond.ZiRe;
					sauKond.KTemperatur1 = (sauKondVorg.Para13 != null) && (sauKondVorg.Para13 != "") ? sauKondVorg.Para13 : sauKond.KTemperatur1;
					sauKond.KTemperatur2 = (sauKondVorg.Para14 != null) && (sauKondVorg.Para14 != "") ? sauKondVorg.Para14 : sauKond.KTemperatur2;
					// Exact string match: with entries dated 01.03, 05.03 and 10.03 and a konDate
					// equal to the 05.03 text, only the first two are merged.
					if ((konDate.Trim().Length > 0) && (konDate == sauKondVorg.Para5)) break;

				}
				vorgaenge = true;
				// With a konDate, a record is returned only if some entry carried exactly that
				// date; otherwise the result is null. An empty konDate returns the full merge.
				// konDate must not be null, because it is trimmed.
				return ((konDate.Trim().Length > 0) && (konDate == sauKond.SauKoDat)) || (konDate.Trim().Length == 0) ? sauKond : null;
			}
			else {
				// This fallback runs only when there are no pending entries.
				IEnumerable<valtedor_SaKond> sauKond1 = valtedor.Query<valtedor_SaKond>("SELECT * from valtedor_SaKond where DSaID=?", DSaID);
				if (sauKond1.Count() > 0) {
					sauKond1 = sauKond1.OrderBy(pet => DateTime.Parse(pet.SauKoDat));
					foreach (valtedor_SaKond saKond1 in sauKond1) {
						sauKond.DSaID = saKond1.DSaID;
						sauKond.SauKoDat = ((saKond1.SauKoDat != null) && (saKond1.SauKoDat.Trim().Length > 0)) ? saKond1.SauKoDat : sauKond.SauKoDat;
						// Unlike the pending branch, only null keeps the earlier value here, so an
						// empty string in a later row overwrites it. Numbers are kept unless they
						// are above 0.
						sauKond.Gewicht = saKond1.Gewicht != null ? saKond1.Gewicht : sauKond.Gewicht;
						sauKond.BCS = saKond1.BCS > 0 ? saKond1.BCS : sauKond.BCS;
						sauKond.Speck1 = saKond1.Speck1 != null ? saKond1.Speck1 : sauKond.Speck1;
						sauKond.Speck2 = saKond1.Speck2 != null ? saKond1.Speck2 : sauKond.Speck2;
						sauKond.Speck3 = saKond1.Speck3 != null ? saKond1.Speck3 : sauKond.Speck3;
						sauKond.ZiLi = saKond1.ZiLi > 0 ? saKond1.ZiLi : sauKond.ZiLi;
						sauKond.ZiRe = saKond1.ZiRe > 0 ? saKond1.ZiRe : sauKond.ZiRe;
						sauKond.KTemperatur1 = saKond1.KTemperatur1 != null ? saKond1.KTemperatur1 : sauKond.KTemperatur1;
						sauKond.KTemperatur2 = saKond1.KTemperatur2 != null ? saKond1.KTemperatur2 : sauKond.KTemperatur2;
						// The same date cut-off and return rule as the pending branch apply.
						if ((konDate.Trim().Length > 0) && (konDate == saKond1.SauKoDat)) break;
					}
					vorgaenge = false;
					return ((konDate.Trim().Length > 0) && (konDate == sauKond.SauKoDat)) || (konDate.Trim().Length == 0) ? sauKond : null; 
				}
				else {
					// A sow with no rows in either source yields null.
					vorgaenge = false;
					return null;
				}
			}
		}

		/// <summary>
		/// The string fields are trimmed without null checks, so SauKoDat, Gewicht, the three Speck
		/// fields and both temperatures must be non-null.
		/// </summary>
		public static string checkValues(valtedor_SaKond vorgang) {
			if (vorgang.DSaID == 0) {
				return "Keine Sau ausgewählt";
			}
			else if (vorgang.SauKoDat.Trim().Length == 0) {
				return "Kein Datum eingegeben";
			}
			else if ((vorgang.Gewicht.Trim().Length == 0) && (vorgang.BCS == 0) && (vorgang.Speck1.Trim().Length == 0) && (vorgang.Speck2.Trim().Length == 0) && (vorgang.Speck3.Trim().Length == 0) && (vorgang.ZiLi == 0) && (vorgang.ZiRe == 0) && (vorgang.KTemperatur1.Trim().Length == 0) && (vorgang.KTemperatur2.Trim().Length == 0)) {
				return "Keine Werte eingegeben";
			}

			if (vorgang.Gewicht.Trim().Length > 0) {
				float fGewicht;
				// The TryParse result is ignored. Text that does not parse leaves 0, which fails
				// the range, so "abc" is reported as an invalid weight.
				float.TryParse(vorgang.Gewicht, out fGewicht);
				// Both bounds are exclusive: 50 and 500 fail, while 50.5 and 499 pass.
				if ((fGewicht <= 50) || (fGewicht >= 500)) {
					return "ungültiger Wert für Gewicht";
				}
			}
			if (vorgang.Speck1.Trim().Length > 0) {
				float fSpeck1;
				float.TryParse(vorgang.Speck1, out fSpeck1);
				// Each Speck value must lie strictly between 1 and 200.
				if ((fSpeck1 <= 1) || (fSpeck1 >= 200)) {
					return "ungültiger Wert für Speckmaße (1)";
				}
			}
			if (vorgang.Speck2.Trim().Length > 0) {
				float fSpeck2;
				float.TryParse(vorgang.Speck2, out fSpeck2);
				if ((fSpeck2 <= 1) || (fSpeck2 >= 200)) {
					return "ungültiger Wert für Speckmaße (2)";
				}
			}
			if (vorgang.Speck3.Trim().Length > 0) {
				float fSpeck3;
				float.TryParse(vorgang.Speck3, out fSpeck3);
				if ((fSpeck3 <= 1) || (fSpeck3 >= 200)) {
					return "ungültiger Wert für Speckmaße (3)";
				}
			}
			if (vorgang.ZiLi > 0) {
				// 0 means "not given" and is skipped. Otherwise only 2 to 18 pass, so 1 and 19 are
				// rejected.
				if ((vorgang.ZiLi <= 1) || (vorgang.ZiLi >= 19)) {
					return "ungültiger Wert für Zitzen links";
				}
			}
			if (vorgang.ZiRe > 0) {
				if ((vorgang.ZiRe <= 1) || (vorgang.ZiRe >= 19)) {
					return "ungültiger Wert für Zitzen rechts";
				}
			}
			if (vorgang.KTemperatur1.Trim().Length > 0) {
				float fKTemp1;
				float.TryParse(vorgang.KTemperatur1, out fKTemp1);
				// Temperatures must lie strictly between 20 and 50, so 20 and 50 themselves fail.
				if ((fKTemp1 <= 20) || (fKTemp1 >= 50)) {
					return "ungültiger Wert für Temp. 1";
				}
			}
			if (vorgang.KTemperatur2.Trim().Length > 0) {
				float fKTemp2;
				float.TryParse(vorgang.KTemperatur2, out fKTemp2);
				if ((fKTemp2 <= 20) || (fKTemp2 >= 50)) {
					return "ungültiger Wert für Temp. 2";
				}
			}
			// An empty string means every check passed.
			return "";
		}

	}
}
