/*
 * Shows a portrait screen where the user picks a control date and marks each listed sow as yes,
 * conditional or no, then stores those marks as records for that date. Picking a date clears the
 * pending marks and rebuilds the table. Each row's toggle is pre-checked from a record already
 * stored for the sow on that date. Toggle clicks keep a row's three buttons exclusive and note the
 * choice in the static sauListe. Saving, by the OK button or the toolbar, deletes and rewrites
 * that day's records for every entry in sauListe, then empties it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Support.V7.Widget;

using syteVex.ModelView;
using syteVex.DatenModel;
using syteVex.Klassen;
using syteVex.Model;
using syteVex.Droid.Klassen;
using Settings = syteVex.Droid.Klassen.Settings;
using Android.Text;

namespace syteVex.Droid
{
	[Activity(Label = "TKListe", ScreenOrientation = ScreenOrientation.Portrait, Exported = false)]
	public class TKListe : BaseActivity
	{
		/// <summary>
		/// Static, so pending choices are shared by every instance of this screen until
		/// felderLeeren replaces the dictionary. In buttonClick the key is the DSaID text cut from
		/// a toggle's Id, and the value is a DatenModel.TKListe code.
		/// </summary>
		public static Dictionary<String, int> sauListe = new Dictionary<String, int>(); // Key -> Ohrmarken | Para6 -> 0= ja 1=nein 2=vorbehaltlich 3=keine Angabe
		TextView textViewDatum;

		/// <summary>
		/// Date the picker opens on: set to now in Beschriftung_setzen and replaced in OnDateSet.
		/// </summary>
		DateTime date;

		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);
			SetContentView(Resource.Layout.TK_Liste);
			Init();
		}

		public override bool OnPrepareOptionsMenu(IMenu menu)
		{
			// Uses the menu indices toolbarRevert and toolbarTK from BaseActivity to hide the
			// revert item and disable the TK item.
			menu.GetItem(toolbarRevert).SetVisible(false);
			menu.GetItem(toolbarTK).SetEnabled(false);
			return base.OnPrepareOptionsMenu(menu);
		}

		EditText editTextDatum;

		TableLayout tableLayoutListe;
		ScrollView scrollViewTabelle;
		Button buttonOK;

		private void Init()
		{
			elementeDefinieren();
			Beschriftung_setzen();
			EventsSetzen();
			// EventsSetzen has already attached the focus handler, so taking focus here opens the
			// date picker as the screen starts.
			editTextDatum.RequestFocusFromTouch();
		}

		private void addHeader()
		{
			// Clears the whole table first, so each rebuild starts empty before the header and
			// rows are added.
			tableLayoutListe.RemoveAllViewsInLayout();
			//TK-Tabelle
			var headerRow = new TableRow(this);
			headerRow.Id = 10;
			headerRow.SetBackgroundColor(Color.ParseColor("#c9dce9"));
			headerRow.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);

			TextView hSau = new TextView(this);
			TableRow.LayoutParams hSau_LayoutParameters = new TableRow.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
			// Width 0 with a weight makes TableRow split the width by weight: 0.2, 0.2 and 0.3 for
			// the text columns and 0.1 for each of the four blank columns.
			hSau_LayoutParameters.Weight = 0.2F;
			hSau_LayoutParameters.Width = 0;
			hSau.LayoutParameters = hSau_LayoutParameters;
			hSau.Id = 10;
			hSau.SetText("Sau", TextView.BufferType.Normal);
			hSau.SetTextColor(Color.Black);
			hSau.SetPadding(5, 5, 5, 5);
			headerRow.AddView(hSau);

			TextView hStTage = new TextView(this);
			hStTage.Id = 20;
			hStTage.SetText("St.Tage", TextView.BufferType.Normal);
			hStTage.SetTextColor(Color.Black);
			hStTage.SetPadding(5, 5, 5, 5);
			TableRow.LayoutParams hStTage_LayoutParameters = new TableRow.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
			hStTage_LayoutParameters.Weight = 0.2F;
			hStTage_LayoutParameters.Width = 0;
			hStTage.LayoutParameters = hStTage_LayoutParameters;
			headerRow.AddView(hStTage);

			TextView hGruppe = new TextView(this);
			hGruppe.Id = 30;
			hGruppe.SetText("Gruppe", TextView.BufferType.Normal);
			hGruppe.SetTextColor(Color.Black);
			hGruppe.SetPadding(5, 5, 5, 5);
			TableRow.LayoutParams hGruppe_LayoutParameters = new TableRow.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
			hGruppe_LayoutParameters.Weight = 0.3F;
			hGruppe_LayoutParameters.Width = 0;
			hGruppe.LayoutParameters = hGruppe_LayoutParameters;
			headerRow.AddView(hGruppe);

			TextView hNein = new TextView(this);
			hNein.Id = 40;
			hNein.SetText("", TextView.BufferType.Normal);
			hNein.SetTextColor(Color.Black);
			hNein.SetPadding(5, 5, 5, 5);
			TableRow.LayoutParams hNein_LayoutParameters = new TableRow.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
			hNein_LayoutParameters.Weight = 0.1F;
			hNein_LayoutParameters.Width = 0;
			hNein.LayoutParameters = hNein_LayoutParameters;
			headerRow.AddView(hNein);

			TextView hVorbehaltlich = new TextView(this);
			hVorbehaltlich.Id = 40;
			hVorbehaltlich.SetText("", TextView.BufferType.Normal);
			hVorbehaltlich.SetTextColor(Color.Black);
			hVorbehaltlich.SetPadding(5, 5, 5, 5);
			// The blank columns share one LayoutParams object, so changing it changes all four.
			hVorbehaltlich.LayoutParameters = hNein_LayoutParameters;
			headerRow.AddView(hVorbehaltlich);

			TextView hja = new TextView(this);
			hja.Id = 40;
			hja.SetText("", TextView.BufferType.Normal);
			hja.SetTextColor(Color.Black);
			hja.SetPadding(5, 5, 5, 5);
			hja.LayoutParameters = hNein_LayoutParameters;
			headerRow.AddView(hja);


			TextView hDelete = new TextView(this);
			hDelete.Id = 40;
			hDelete.SetText("", TextView.BufferType.Normal);
			hDelete.SetTextColor(Color.Black);
			hDelete.SetPadding(5, 5, 5, 5);
			hDelete.LayoutParameters = hNein_LayoutParameters;
			headerRow.AddView(hDelete);

			tableLayoutListe.AddView(headerRow, new TableLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent));

		}

		private void addData(IEnumerable<DatenModel.Report> stammSauen)
		{
			int i = 0;
			foreach (DatenModel.Report stammSau in stammSauen)
			{
				var row = LayoutInflater.Inflate(Resource.Layout.SauList_TK_Row, null, false);
				var tablerow1 = row.FindViewById<TableRow>(Resource.Id.tablerow1);
				// Stripes the list: rows at odd positions (the 2nd, 4th and so on) get a light
				// gray background.
				if (i % 2 != 0)
				{
					tablerow1.SetBackgroundColor(Color.LightGray);
				}
				TextView saunr = row.FindViewById<TextView>(Resource.Id.textViewSauNr);
				saunr.Text = stammSau.Sau;
				TextView sttage = row.FindViewById<TextView>(Resource.Id.textViewStTage);
				sttage.Text = stammSau.StatusTage;
				TextView gruppe = row.FindViewById<TextView>(Resource.Id.textViewGruppe);
				gruppe.Text = stammSau.Gruppe;
				ToggleButton ja = row.FindViewById<ToggleButton>(Resource.Id.toggleButtonJa);
				// The answer digit is put in front of the DSaID to form each toggle's Id. For
				// DSaID 42 the Ids are 142, 242 and 342, and buttonClick splits them back apart.
				// The joined number must fit in an int, or Convert.ToInt32 throws.
				ja.Id = Convert.ToInt32("1" + stammSau.DSaID.ToString());
				ja.Tag = Convert.ToInt32("1" + stammSau.DSaID.ToString());
				ja.Click += buttonClick;
				// Each toggle calls moeglicheDatenAusVorgaenge again, so each sow is looked up
				// three times for the current date.
				if (moeglicheDatenAusVorgaenge(stammSau.Sau) == DatenModel.TKListe.POSITIV)
					ja.Checked = true;

				ToggleButton vb = row.FindViewById<ToggleButton>(Resource.Id.toggleButtonVorbehaltlich);
				vb.Id = Convert.ToInt32("2" + stammSau.DSaID.ToString());
				vb.Tag = Convert.ToInt32("1" + stammSau.DSaID.ToString());
				vb.Click += buttonClick;
				if (moeglicheDatenAusVorgaenge(stammSau.Sau) == DatenModel.TKListe.FRAGLICH)
					vb.Checked = true;

				ToggleButton nein = row.FindViewById<ToggleButton>(Resource.Id.toggleButtonNein);
				nein.Id = Convert.ToInt32("3" + stammSau.DSaID.ToString());
				nein.Tag = Convert.ToInt32("1" + stammSau.DSaID.ToString());
				nein.Click += buttonClick;
				if (moeglicheDatenAusVorgaenge(stammSau.Sau) == DatenModel.TKListe.NEGATIV)
					nein.Checked = true;

				i++;
				tableLayoutListe.AddView(row);		
			}
		}

		private void tabelleFuellen()
		{
			IEnumerable<DatenModel.Report> sauen = null;
			// The status belegt plus the two day settings pick the sows shown; the list is rebuilt each time a
			// date is set.
			sauen = ModelViewReport.getSauDatenBelegt(ModelViewReport.STATUSBELEGT, Settings.AnzahlTageTK, Settings.AnzahlTageTKBis);

			sauen.OrderBy(BelDat => BelDat);

			addHeader();
			if(sauen.Count() > 0)
			{
				addData(sauen);
			}

			//Höhe des ScrollView setzen
			TableLayout tlayout = FindViewById<TableLayout>(Resource.Id.tableLayoutMain);
			TableRow header = FindViewById<TableRow>(Resource.Id.tablerow3);
			TableRow rowtitel = FindViewById<TableRow>(Resource.Id.tableRow4);
			TableRow rowEdit = FindViewById<TableRow>(Resource.Id.tableRowEdit);

			// The scroll area gets the main layout's height minus the header and title rows,
			// measured now that the views exist.
			int hoeheSperre = header.Height + rowtitel.Height;
			scrollViewTabelle.LayoutParameters.Height = tlayout.Height - hoeheSperre; 
			scrollViewTabelle.RequestFocusFromTouch();
			scrollViewTabelle.RequestFocus();
		}

		void buttonClick(object sender, EventArgs e)
		{
			int antwortAuswahl = DatenModel.TKListe.LEER;
			ToggleButton button = (ToggleButton)sender;
			string buttonID = button.Id.ToString();
			// Splits the Id back into the answer digit and the DSaID. For Id 242 the answer is "2"
			// and sauID is "42", which finds all three toggles of that row.
			string sauID = buttonID.Substring(1);
			string antwort = buttonID.Substring(0, 1);
			ToggleButton ja = FindViewById<ToggleButton>(Convert.ToInt32("1" + sauID));
			ToggleButton vb = FindViewById<ToggleButton>(Convert.ToInt32("2" + sauID));
			ToggleButton nein = FindViewById<ToggleButton>(Convert.ToInt32("3" + sauID));
			// If the click unchecked the button, antwortAuswahl stays LEER. The entry below then
			// records LEER, so saving only deletes that day's records for the sow.
			if (button.Checked)
			{
				switch (antwort)
				{
					case "1":
						ja.Checked = true;
						vb.Checked = false;
						nein.Checked = false;
						antwortAuswahl = DatenModel.TKListe.POSITIV;
						break;
					case "2":
						ja.Checked = false;
						vb.Checked = true;
						nein.Checked = false;
						antwortAuswahl = DatenModel.TKListe.FRAGLICH;
						break;
					case "3":
						ja.Checked = false;
						vb.Checked = false;
						nein.Checked = true;
						antwortAuswahl = DatenModel.TKListe.NEGATIV;
						break;
					default:
						ja.Checked = false;
						vb.Checked = false;
						nein.Checked = false;
						antwortAuswahl = DatenModel.TKListe.LEER;
						break;
				}
			}
			// Code 3 keeps the sow marked, so saving deletes its stored records for that day.
			if (antwortAuswahl == DatenModel.TKListe.LEER)
			{
				sauListe[sauID] = DatenModel.TKListe.LEER;
			}
			else
			{
				// Removing first avoids the exception Dictionary.Add throws on a duplicate key.
				// The net effect equals an indexer assignment.
				if (sauListe.ContainsKey(sauID))
				{
					sauListe.Remove(sauID);
				}
				sauListe.Add(sauID, antwortAuswahl);
			}
		}

		private Int32 moeglicheDatenAusVorgaenge(String SauNr)
		{
			// prüft ob für diese Sau Vorgänge bestehen 
			String DSaId = syteVex.Klassen.Tier.getDsaId(SauNr, ModelLocalize.GetString("F_cmb_SauIdentifikation_Item_Saunummer", ""));
			// Records are matched by the date field's text, which is the short date string of the
			// current culture set in OnDateSet or Beschriftung_setzen.
			IEnumerable<valtedor_vorgaenge> vorg = ModelViewTK.vorgaenge(DSaId, editTextDatum.Text);
			foreach(valtedor_vorgaenge myVorg in vorg)
			{
				// Only the first returned record decides. Para6 values 1, 2 and 3 map to POSITIV,
				// FRAGLICH and NEGATIV, and any other value gives LEER.
				if (myVorg.Para6.ToString().Trim() == "1")
				{
					return DatenModel.TKListe.POSITIV; //Ja
				}
				else if (myVorg.Para6.ToString().Trim() == "2")
				{
					return DatenModel.TKListe.FRAGLICH;// Vorbehaltlixh
				}
				else if (myVorg.Para6.ToString().Trim() == "3")
				{
					return DatenModel.TKListe.NEGATIV; // Nein
				}
				else
				{
					return DatenModel.TKListe.LEER; // keine Angabe
				}

			}
			return DatenModel.TKListe.LEER; // Es gibt keine TK-Vorgänge keine Angabe
		}

		private void elementeDefinieren()
		{
			editTextDatum = FindViewById<EditText>(Resource.Id.editTextDatum);

			//Bildschirm-Elemente
			textViewDatum = FindViewById<TextView>(Resource.Id.textViewDatum);
			tableLayoutListe = FindViewById<TableLayout>(Resource.Id.tableLayoutListe);
			buttonOK = FindViewById<Button>(Resource.Id.buttonOK);

			// Höhe für den ScrollView
			TableLayout tlayout = FindViewById<TableLayout>(Resource.Id.tableLayoutMain);
			scrollViewTabelle = FindViewById<ScrollView>(Resource.Id.scrollViewTabelle);
			// tabelleFuellen later recomputes this height from the measured header rows each time
			// the table is filled.
			scrollViewTabelle.LayoutParameters.Height = tlayout.Height - 180; 
		}

		private void EventsSetzen()
		{
			editTextDatum.Click += (object sender, EventArgs e) =>
			{
				// Dialog id 0 is the only case OnCreateDialog builds, a date picker.
				ShowDialog(0);
			};

			editTextDatum.FocusChange += (object sender, Android.Views.View.FocusChangeEventArgs e) =>
			{
				if (editTextDatum.HasFocus)
				{
					ShowDialog(0);
				}
			};

			buttonOK.Click += (object sender, EventArgs e) =>
			{
				daten_speichern();
			};
		}

		void OnDateSet(object sender, DatePickerDialog.DateSetEventArgs e)
		{
			date = e.Date;
			editTextDatum.Text = date.ToString("d");
			// Pending choices for the previous date are dropped before the table is rebuilt for
			// the new one.
			felderLeeren();
			tabelleFuellen();
		}

		protected override Dialog OnCreateDialog(int id)
		{
			switch (id)
			{
				case 0:
					// DatePickerDialog counts months from 0, so the month is shifted down by one.
					// For example, March, month 3, opens as 2.
					return new DatePickerDialog(this, OnDateSet, date.Year, date.Month - 1, date.Day);
			}
			// Any other dialog id gets no dialog.
			return null;
		}

		private void Beschriftung_setzen()
		{
			textViewDatum.Text = ModelLocalize.GetString("F_TK_Kontrolle__Monitoring_lbl_Kontrolldatum", "");
			editTextDatum.Text = DateTime.Now.ToString("d");
			date = DateTime.Now;
			buttonOK.Text = "Speichern";
		}

		public override void felderDisablen()
		{

		}

		public override void felderEnablen()
		{

		}

		public override void felderLeeren()
		{
			// Replaces the static dictionary with an empty one, discarding every unsaved choice.
			sauListe = new Dictionary<String, int>();
		}

		private void daten_speichern()
		{
			foreach (KeyValuePair<String, int> sau in sauListe)
			{
				String saunr = sau.Key;
				if (saunr.Length > 0)
				{
					// Deleting first means a new choice replaces whatever was stored for this sow
					// and date. An entry holding LEER therefore only removes records.
					ModelViewTK.vorgaengeLoeschen(saunr, editTextDatum.Text);
					// Only codes below LEER get a new record. The digits 1, 2 and 3 written here
					// match how moeglicheDatenAusVorgaenge reads Para6 back.
					if (sau.Value < DatenModel.TKListe.LEER)
					{
						String para = "";
						if (sau.Value == DatenModel.TKListe.POSITIV)
						{
							para = "1";
						}
						else if (sau.Value == DatenModel.TKListe.FRAGLICH)
						{
							para = "2";
						}
						else if (sau.Value == DatenModel.TKListe.NEGATIV)
						{
							para = "3";
						}
						ModelViewTK.vorgaengeEintragen(saunr, editTextDatum.Text, para);
					}
				}
			}
			// Emptying the list after saving keeps the same choices from being written again on
			// the next save.
			felderLeeren();
			editTextDatum.RequestFocus();
			MessageBox.showSave(this);
		}

		public override void toolbarSaveClick()
		{
			// Sends the toolbar save through the OK button's click handler, so both routes run
			// daten_speichern.
			buttonOK.CallOnClick();
		}

		
	}

}
