/*
 * Five fixed string codes, "1" through "5", which are compared as text, not as numbers or an enum.
 */
using syteVex.DatenModel;
using syteVex.Klassen;

namespace syteVex.Model
{
	/// <summary>
	/// Model rauschekontrolle.
	/// </summary>
	public class ModelRauschekontrolle
	{
		public const string DEFAULT = "1";
		public const string OHNE = "2";
		public const string ROETUNG = "3";
		public const string DULDUNG = "4";		
		public const string BELEGAKTION = "5";
	}
}
