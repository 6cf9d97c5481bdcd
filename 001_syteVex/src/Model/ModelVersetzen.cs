/*
 * Maintains valtedor_vers rows and checks entries of type "Versetzen". vorhandenesVersetzenLöschen
 * rebuilds the rows of one sow and blanks every slot that refers to another given sow.
 * checkVersetzenDoppelt searches a list of string arrays for a matching entry. checkVersetzenZuSau
 * decides from a sow's status and its pending "Absetzen" entries whether it may be chosen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using syteVex.Klassen;
using syteVex.DatenModel;
using syteVex.Resx;

namespace syteVex.Model
{
	public class ModelVersetzen
	{
		/// <summary>
		/// Reads all rows for DsaIdZu, deletes them, and reinserts each one with every slot whose
		/// SauIntern equals DsaIdWeg cleared. With no rows, nothing is changed.
		/// </summary>
		public static void vorhandenesVersetzenLöschen(string DsaIdWeg, string DsaIdZu) {
			SQLite.Net.SQLiteConnection valtedor = Interface.ServiceLocator.Datenbank.GetConnectionDB();
			// The rows are read before the delete so they can be rebuilt from memory.
			IEnumerable<valtedor_vers> vors = valtedor.Query<valtedor_vers>("select * from valtedor_vers where DSaID=?", DsaIdZu);
			if (vors.Count() > 0) {
				valtedor.Query<valtedor_vers>("DELETE from valtedor_vers where DSaID=?", DsaIdZu);
				foreach (valtedor_vers vs in vors) {
					// The comparison is made on strings. With DsaIdWeg "17" and a slot holding sow
					// 17 with count 4, both the count and the sow become 0.
					int vs1a = vs.Vers1SauIntern.ToString() != DsaIdWeg ? vs.Vers1Anzahl : 0;
					int vs1s = vs.Vers1SauIntern.ToString() != DsaIdWeg ? vs.Vers1SauIntern : 0;
					int vs2a = vs.Vers2SauIntern.ToString() != DsaIdWeg ? vs.Vers2Anzahl : 0;
					int vs2s = vs.Vers2SauIntern.ToString() != DsaIdWeg ? vs.Vers2SauIntern : 0;
					int vs3a = vs.Vers3SauIntern.ToString() != DsaIdWeg ? vs.Vers3Anzahl : 0;
					int vs3s = vs.Vers3SauIntern.ToString() != DsaIdWeg ? vs.Vers3SauIntern : 0;
					int vs4a = vs.Vers4SauIntern.ToString() != DsaIdWeg ? vs.Vers4Anzahl : 0;
					int vs4s = vs.Vers4SauIntern.ToString() != DsaIdWeg ? vs.Vers4SauIntern : 0;
					int vs5a = vs.Vers5SauIntern.ToString() != DsaIdWeg ? vs.Vers5Anzahl : 0;
					int vs5s = vs.Vers5SauIntern.ToString() != DsaIdWeg ? vs.Vers5SauIntern : 0;
					int vs6a = vs.Vers6SauIntern.ToString() != DsaIdWeg ? vs.Vers6Anzahl : 0;
					int vs6s = vs.Vers6SauIntern.ToString() != DsaIdWeg ? vs.Vers6SauIntern : 0;
					int vs7a = vs.Vers7SauIntern.ToString() != DsaIdWeg ? vs.Vers7Anzahl : 0;
					int vs7s = vs.Vers7SauIntern.ToString() != DsaIdWeg ? vs.Vers7SauIntern : 0;
					int vs8a = vs.Vers8SauIntern.ToString() != DsaIdWeg ? vs.Vers8Anzahl : 0;
					int vs8s = vs.Vers8SauIntern.ToString() != DsaIdWeg ? vs.Vers8SauIntern : 0;
					int vs9a = vs.Vers9SauIntern.ToString() != DsaIdWeg ? vs.Vers9Anzahl : 0;
					int vs9s = vs.Vers9SauIntern.ToString() != DsaIdWeg ? vs.Vers9SauIntern : 0;
					int vs10a = vs.Vers10SauIntern.ToString() != DsaIdWeg ? vs.Vers10Anzahl : 0;
					int vs10s = vs.Vers10SauIntern.ToString() != DsaIdWeg ? vs.Vers10SauIntern : 0;
					// Cleared or zero values are written as '', and the other values are put into
					// the SQL text directly. Only DSaID is passed as a parameter.
					string sqlIns = 
						"insert into valtedor_vers (DSaID, " +
						"Vers1Anz, Vers1SauIntern, Vers2Anz, Vers2SauIntern, Vers3Anz, Vers3SauIntern, Vers4Anz, Vers4SauIntern, Vers5Anz, Vers5SauIntern, " +
						"Vers6Anz, Vers6SauIntern, Vers7Anz, Vers7SauIntern, Vers8Anz, Vers8SauIntern, Vers9Anz, Vers9SauIntern, Vers10Anz, Vers10SauIntern " +
						" ) values ( " +
						"?" +
						", " + (vs1a > 0 ? vs1a.ToString() : "''") + ", " + (vs1s > 0 ? vs1s.ToString() : "''") + 
						", " + (vs2a > 0 ? vs2a.ToString() : "''") + ", " + (vs2s > 0 ? vs2s.ToString() : "''") +
						", " + (vs3a > 0 ? vs3a.ToString() : "''") + ", " + (vs3s > 0 ? vs3s.ToString() : "''") +
						", " + (vs4a > 0 ? vs4a.ToString() : "''") + ", " + (vs4s > 0 ? vs4s.ToString() : "''") +
						", " + (vs5a > 0 ? vs5a.ToString() : "''") + ", " + (vs5s > 0 ? vs5s.ToString() : "''") +
						", " + (vs6a > 0 ? vs6a.ToString() : "''") + ", " + (vs6s > 0 ? vs6s.ToString() : "''") +
						", " + (vs7a > 0 ? vs7a.ToString() : "''") + ", " + (vs7s > 0 ? vs7s.ToString() : "''") +
						", " + (vs8a > 0 ? vs8a.ToString() : "''") + ", " + (vs8s > 0 ? vs8s.ToString() : "''") +
						", " + (vs9a > 0 ? vs9a.ToString() : "''") + ", " + (vs9s > 0 ? vs9s.ToString() : "''") +
						", " + (vs10a > 0 ? vs10a.ToString() : "''") + ", " + (vs10s > 0 ? vs10s.ToString() : "''") +
						")";
					// One insert is made per row read, so a row whose slots were all cleared is
					// still written back with its DSaID and empty slots.
					valtedor.Query<valtedor_vers>(sqlIns, DsaIdZu);

				}
			}
		}

		/// <summary>
		/// Each entry is read as type at index 0, count at index 1 and sow id at index 3, compared
		/// as trimmed strings. An empty list gives false. A "Versetzen" entry with fewer than four
		/// elements throws.
		/// </summary>
		public static bool checkVersetzenDoppelt(int nAnzahl, string sDSaId, List<string[]> aAbgang) {
			bool bDoppelt = false;
			foreach (string[] sAbgang in aAbgang) {
				if (sAbgang[0].Trim() == "Versetzen") {
					string sAnzahl = sAbgang[1];
					string sabgangSauIntern = sAbgang[3];
					if ((sAnzahl.Trim() == nAnzahl.ToString().Trim()) && (sabgangSauIntern.Trim() == sDSaId.Trim())) {
						bDoppelt = true;
					}
				}
			}
			return bDoppelt;
		}

		/// <summary>
		/// Any type other than "Versetzen" passes without a check.
		/// </summary>
		public static bool checkVersetzenZuSau(string sTyp,string sauNr) {
			if (sTyp == "Versetzen") {
				bool bOK = true;
				string feld = AppResource.F_cmb_SauIdentifikation_Item_Saunummer;
				// A sow number that resolves to no DSaID is rejected.
				if (Tier.getDsaId(sauNr, feld).Trim().Length > 0) {
					var skSau = Tier.getTierData(sauNr, feld);
					// The sow is accepted only if its status is "ferkelführend", or "belegt" with
					// StatTag from 101 to 139. For example, 120 passes while 100 and 140 fail.
					if ((skSau.Status.ToString() != "ferkelführend") && (!((skSau.Status.ToString() == "belegt") && (skSau.StatTag > 100) && (skSau.StatTag < 140)))) {
						return false;
					}
					// Any pending "Absetzen" entry for the sow rejects it.
					var vors = Tier.getVorgaenge("Absetzen", sauNr, feld);
					if ((vors != null) && (vors.Count() > 0)) {
						return false;
					}
				}
				else {
					return false;
				}

				return bOK;
			}
			return true;
		}

	}
}
