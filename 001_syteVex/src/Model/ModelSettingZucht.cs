/*
 * Supplies a label and fixed option arrays for a settings screen's pickers through read-only
 * static properties.
 */
using syteVex.Resx;
using SQLite.Net;
using syteVex.DatenModel;
using Xamarin.Forms;

namespace syteVex.Model
{
	public class ModelSettingZucht
	{
		private static string _textViewAnsicht = "Ansicht";
		/// <summary>
		/// These four entries are localized once, when the type is first initialized. A later
		/// ModelLocalize.updateLocal does not refresh them, and the other arrays are fixed German
		/// text.
		/// </summary>
		private static string[] _spinnerAnsicht = { ModelLocalize.GetString("F_Einstellung_Zucht_Ansicht_Minimal", ""), ModelLocalize.GetString("F_Einstellung_Zucht_Ansicht_Vermehrer", ""), ModelLocalize.GetString("F_Einstellung_Zucht_Ansicht_Basis", ""), ModelLocalize.GetString("F_Einstellung_Zucht_Ansicht_LPA", "") };
		private static string[] _spinnerFeld = { "Gewicht", "VK-Ohrmarke" };
		private static string[] _spinnerSex = { "Weiblich", "Männlich" };
		private static string[] _spinnerAusrichtung = { "Hochformat", "Querformat", "Hochformat gespiegelt", "Querformat gespiegelt" };

		public static string textViewAnsicht {
			get { return _textViewAnsicht; }
		}
		/// <summary>
		/// Each property returns the shared array itself, so a caller writing into it changes the
		/// list for every later reader.
		/// </summary>
		public static string[] spinnerAnsicht {
			get { return _spinnerAnsicht; }
		}
		public static string[] spinnerFeld {
			get { return _spinnerFeld; }
		}
		public static string[] spinnerSex {
			get { return _spinnerSex; }
		}
		public static string[] spinnerAusrichtung {
			get { return _spinnerAusrichtung; }
		}
	
	}
}
