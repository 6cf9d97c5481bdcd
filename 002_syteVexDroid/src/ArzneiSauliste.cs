/*
 * Shows a table of animal numbers that the user builds by typing, picking a suggestion or scanning
 * a barcode, and hands it back to ArzneibuchActivity. The static sauListe string is the only
 * record of the numbers. The table rows and the count label are rebuilt from it, and removing a
 * number rewrites the string and then rebuilds the whole table. Every entry path first checks for
 * duplicates with tierVorhanden and then calls tiernummerInSpalte. OnPause copies the list, the
 * count label and the row count back to ArzneibuchActivity and closes the screen, unless a scan is
 * running.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using System;
using ZXing.Mobile;
using syteVex.Droid.Klassen;
using syteVex.ModelView;
using syteVex.Klassen;
using syteVex.Model;


namespace syteVex.Droid
{
	[Activity(Label = "Arzneibuch Sauliste", Exported = false)]
	public class ArzneiSauliste : BaseActivity
	{
		/// <summary>
		/// Space-separated animal numbers, set by the caller before start. Duplicate checks compare
		/// whole numbers between the spaces.
		/// </summary>
		public static String sauListe = "";
		/// <summary>
		/// Passed to ModelViewArzneibuch both when filling the suggestion list and when counting
		/// the animals for the label.
		/// </summary>
		public static String TierCodeArt = "";
        /// <summary>
        /// Counts the rows drawn since the last rebuild. It numbers the rows, builds their view ids
        /// and is written back as the animal count in OnPause.
        /// </summary>
        private int anzahl = 0;
        private AutoCompleteTextView autoCompleteTextViewTiernummer;
        private Spinner spinnerTiernummer;
        private TextView textViewAnzahl;
		private TableLayout tableLayoutTierListe;
		/// <summary>
		/// True only while the barcode scanner is awaited, so that the pause caused by the scanner
		/// screen does not commit the list and close this one.
		/// </summary>
		private bool scanLaeuft = false;

		protected override void OnCreate(Bundle bundle)
		{
			RequestWindowFeature(WindowFeatures.ActionBar);
			base.OnCreate(bundle);

			SetContentView(Resource.Layout.L_ArzneiSauliste);

			Title = ModelLocalize.GetString("F_Arzneibuch_Titel_Sauliste", "");

			// Must run first, because every later step uses the views it looks up.
			ElementeDefinieren();

			BeschriftungenSetzen();
            ComboboxenFuellen();
			EventsSetzen();

			// Draws a row for each number already in sauListe when the screen opens.
			Init();
		}

        private void Init() {

            TiernummernEintragen();
        }

        public override bool OnPrepareOptionsMenu(IMenu menu)
		{
			// toolbarSave and toolbarArznei are menu positions taken from BaseActivity. This
			// screen has nothing to save, and its own action is disabled.
			menu.GetItem(toolbarSave).SetVisible(false);
			menu.GetItem(toolbarArznei).SetEnabled(false);

			return base.OnPrepareOptionsMenu(menu);
		}

		/// <summary>
		/// The list is written back on every pause and the screen then closes itself. Leaving the
		/// screen in any way other than opening the barcode scanner, including a dialog covering it
		/// or the app going to the background, commits the current list.
		/// </summary>
		protected override void OnPause()
		 {
			base.OnPause();
			if (scanLaeuft) return;


			// Trimmed because each number added is prefixed with a space, so the list starts with
			// one.
			ArzneibuchActivity.tierListe = sauListe.Trim();
			ArzneibuchActivity.editTextTierAnzahl.Text = textViewAnzahl.Text;
			// anzahl is the number of drawn rows, while the text copied above comes from
			// Tiere_Zaehlen.
			ArzneibuchActivity.tierAnzahl = anzahl;


			     Finish();
		}

        /// <summary>
        /// Clears the table and the counter, then redraws one row per non-empty part of sauListe.
        /// The split on single spaces yields empty parts for repeated or leading spaces, and these
        /// are skipped. The numbers are already in the list, so tiernummerInSpalte neither rejects
        /// them for length nor appends them again.
        /// </summary>
        private void TiernummernEintragen() {
            tableLayoutTierListe.RemoveAllViews();
            anzahl = 0;
            // Reset here because tiernummerInSpalte only updates the label when it adds a row, so
            // an empty list would otherwise keep the old count.
            textViewAnzahl.Text = "0";
            foreach (String s in sauListe.Split(' ') )
			{
                if (s.Trim().Length > 0) { 
                    tiernummerInSpalte(s);
                }
            }

        }


        private void tiernummerInSpalte(String tiernummer) {

            // The list is capped at 50 characters, counting the separating space. Example: with a
            // 45-character list, a new 5-character number gives 45 + 5 + 1 = 51, and it is refused
            // with an error message. A number already in the list skips this check.
            if (!tierVorhanden(tiernummer) && sauListe.Length + tiernummer.Length + 1 > 50)
            {
                MessageBox.showMessage(this, ModelLocalize.GetString("F_Fehler", ""), ModelLocalize.GetString("F_Arzneibuch_TiernummerLaenge", ""), ModelLocalize.GetString("F_OK", ""), (object sender, DialogClickEventArgs args) =>
                {
                });
            }
            else if (tiernummer.Trim().Length > 0)
            {
                anzahl++;
                TableRow tableRow = new TableRow(this);
                // Odd rows are grey, so the rows alternate in colour.
                if ((anzahl % 2) != 0) tableRow.SetBackgroundColor(Color.LightGray);
                // The ids step by 10 per row, with separate bases for the row (100) and its three
                // cells (200, 300, 400). Row 3, for example, gets 130, 230, 330 and 430.
                tableRow.Id = 100 + 10 * anzahl;
                tableRow.LayoutParameters = new ViewGroup.LayoutParams(
                    ViewGroup.LayoutParams.MatchParent,
                    ViewGroup.LayoutParams.WrapContent);
                tableRow.SetPadding(0, 10, 0, 10);

                /************************* Lfd Nr. ****************************/
                TextView textViewLfdNr = new TextView(this);
                textViewLfdNr.Id = 200 + 10 * anzahl;
                textViewLfdNr.SetText((anzahl).ToString(), TextView.BufferType.Normal);
                textViewLfdNr.SetPadding(2, 0, 5, 0);
                textViewLfdNr.SetTextColor(Color.Black);
                TableRow.LayoutParams plp6 = new TableRow.LayoutParams(
                                ViewGroup.LayoutParams.MatchParent,
                                ViewGroup.LayoutParams.WrapContent);
                plp6.Weight = (float)0.20;
                plp6.Width = 0;
                textViewLfdNr.LayoutParameters = plp6;
                tableRow.AddView(textViewLfdNr);


                TextView textViewTiernummer = new TextView(this);
                textViewTiernummer.Id = 300 + 10 * anzahl;
                textViewTiernummer.SetText(tiernummer.Trim(), TextView.BufferType.Normal);
                textViewTiernummer.SetPadding(2, 0, 5, 0);
                textViewTiernummer.SetTextColor(Color.Black);
                TableRow.LayoutParams plp = new TableRow.LayoutParams(
                                ViewGroup.LayoutParams.MatchParent,
                                ViewGroup.LayoutParams.WrapContent);
                plp.Weight = (float)0.70;
                plp.Width = 0;
                textViewTiernummer.LayoutParameters = plp;
                tableRow.AddView(textViewTiernummer);

                TextView textViewEntfernen = new TextView(this);
                textViewEntfernen.Id = 400 + 10 * anzahl;
                textViewEntfernen.SetText("X", TextView.BufferType.Normal);
                textViewEntfernen.SetPadding(2, 0, 5, 0);
                textViewEntfernen.SetTextColor(Color.Red);
                TableRow.LayoutParams plp1 = new TableRow.LayoutParams(
                                ViewGroup.LayoutParams.MatchParent,
                                ViewGroup.LayoutParams.WrapContent);
                plp1.Weight = (float)0.10;
                plp1.Width = 0;
                textViewEntfernen.LayoutParameters = plp1;
                tableRow.AddView(textViewEntfernen);

                // Tapping anywhere in the row removes it. The number is read from child 1, the
                // middle cell, so the cells must keep their order.
                tableRow.Click += (object sender, EventArgs e) =>
                {
                    TableRow row = (TableRow)sender;

                    TextView nummer = (TextView)row.GetChildAt(1);
                    tierEntfernen(nummer.Text);
                };

                tableLayoutTierListe.AddView(tableRow,
                        new TableLayout.LayoutParams(
                        ViewGroup.LayoutParams.MatchParent,
                        ViewGroup.LayoutParams.WrapContent));

                // Needed because a rebuild redraws numbers that are already stored, and appending
                // them again would duplicate them.
                if (!tierVorhanden(tiernummer)) {
                    sauListe = sauListe + " " + tiernummer;
                }
                // The label is recomputed from the whole list by ModelViewArzneibuch rather than
                // taken from anzahl.
                this.textViewAnzahl.Text = ModelViewArzneibuch.Tiere_Zaehlen(sauListe, TierCodeArt).ToString();

                // Clears the input so that the next number can be entered at once.
                autoCompleteTextViewTiernummer.Text = "";
            }
        }

        /// <summary>
        /// Removes the whole number from the space-separated list, leaving longer numbers that
        /// contain it untouched. The table is then rebuilt and renumbered.
        /// </summary>
        private void tierEntfernen(String tiernummer) {

            sauListe = (" " + sauListe + " ").Replace(" " + tiernummer + " ", " ").Trim();
            TiernummernEintragen();
        }

        private bool tierVorhanden(String tiernummer) {
            // Pads the list and the trimmed number with spaces so that only whole entries match.
            // Example: "12" is not found in " 123 45 ", but "45" is.
            return (" " + sauListe + " ").IndexOf(" " + tiernummer.Trim() + " ") >= 0;
        }

        private void EventsSetzen()
		{
			autoCompleteTextViewTiernummer.KeyPress += delegate(object s, View.KeyEventArgs arg)         
			{     
				// Only Enter on key-down is consumed. Every other key falls through to the text
				// field.
				arg.Handled = false; 
				if (arg.Event.Action == KeyEventActions.Down && arg.KeyCode == Keycode.Enter)
				{
                    // The same add-or-report-duplicate step is repeated for the key, suggestion
                    // and scan paths. Empty input does nothing and shows no message.
                    if (!tierVorhanden(autoCompleteTextViewTiernummer.Text) && autoCompleteTextViewTiernummer.Text.Trim().Length > 0)
                    {
                        tiernummerInSpalte(autoCompleteTextViewTiernummer.Text);
                    }
                    else if (autoCompleteTextViewTiernummer.Text.Trim().Length > 0)
                    {
                        String meldung = ModelLocalize.GetString("F_Arzneibuch_Ident_Doppelter_Eintrag_1", "") + autoCompleteTextViewTiernummer.Text + ModelLocalize.GetString("F_Arzneibuch_Ident_Doppelter_Eintrag_2", "");
                        MessageBox.showMessage(this, ModelLocalize.GetString("F_Fehler", ""), meldung, ModelLocalize.GetString("F_OK", ""), (object sender, DialogClickEventArgs args) =>
                        {
                        });
                    }
					arg.Handled = true;        
				}     
			};

			autoCompleteTextViewTiernummer.Click += (s, arg) =>
			{
				// A tap on the focused field clears existing text. When the field is already
				// empty, the tap opens the suggestion list instead.
				if (autoCompleteTextViewTiernummer.HasFocus)
				{
					if (autoCompleteTextViewTiernummer.Text.Trim().Length > 0)
					{
						autoCompleteTextViewTiernummer.Text = "";
					}
					else {
						autoCompleteTextViewTiernummer.ShowDropDown();
					}
				}
			};

			autoCompleteTextViewTiernummer.FocusChange += (sender, e) =>
			{
				if (!e.HasFocus) { 
				}

				// Gaining focus always empties the field, so stale input is never added by
				// mistake.
				if (autoCompleteTextViewTiernummer.HasFocus)
				{
					autoCompleteTextViewTiernummer.Text = "";
				}
				else
				{
					if (autoCompleteTextViewTiernummer.Text.Trim().Length < 1)
					{

					}
				}
			}; 


            // Runs after the chosen suggestion has been written into the field, so the field text
            // is the picked number.
            autoCompleteTextViewTiernummer.ItemClick += (sender, e) => {
                if (!tierVorhanden(autoCompleteTextViewTiernummer.Text) && autoCompleteTextViewTiernummer.Text.Trim().Length > 0)
                {
                    tiernummerInSpalte(autoCompleteTextViewTiernummer.Text);
                }
                else if (autoCompleteTextViewTiernummer.Text.Trim().Length > 0)
                {
                        String meldung = ModelLocalize.GetString("F_Arzneibuch_Ident_Doppelter_Eintrag_1", "") + autoCompleteTextViewTiernummer.Text + ModelLocalize.GetString("F_Arzneibuch_Ident_Doppelter_Eintrag_2", "");
                        MessageBox.showMessage(this, ModelLocalize.GetString("F_Fehler", ""), meldung, ModelLocalize.GetString("F_OK", ""), (object sender2, DialogClickEventArgs args2) =>
                        {
                        });
                }
            };

            autoCompleteTextViewTiernummer.LongClick += (object s, View.LongClickEventArgs arg) =>
            {
                PopupMenu popup = new PopupMenu(this, autoCompleteTextViewTiernummer);
                popup.Inflate(Resource.Menu.PopupImportieren);
                popup.Menu.FindItem(Resource.Id.PopupScanner).SetTitle(ModelLocalize.GetString("F_Button_Scanner", ""));
                // The handler does not check which menu item was chosen, so any choice starts a
                // scan.
                popup.MenuItemClick += async (object e, PopupMenu.MenuItemClickEventArgs f) =>
                {


                    scanLaeuft = true;
                    var result = await scanner.Scan(mobileBarcodeScanningOptions);
                    // Reset before the result is handled, so that later pauses commit the list
                    // again.
                    scanLaeuft = false;
                    if (result != null)
                    {
                        // Line breaks in the scanned text become spaces, so that the result fits
                        // the space-separated list format.
                        autoCompleteTextViewTiernummer.Text = result.Text.Replace('\n', ' ').Replace('\r', ' ');

                        Spinner spinner = FindViewById<Spinner>(Resource.Id.spinnerLfdNr);

                        if (!tierVorhanden(autoCompleteTextViewTiernummer.Text) && autoCompleteTextViewTiernummer.Text.Trim().Length > 0)
                        {
                            tiernummerInSpalte(autoCompleteTextViewTiernummer.Text);
                        }
                        else if (autoCompleteTextViewTiernummer.Text.Trim().Length > 0)
                        {
                            String meldung = ModelLocalize.GetString("F_Arzneibuch_Ident_Doppelter_Eintrag_1", "") + autoCompleteTextViewTiernummer.Text + ModelLocalize.GetString("F_Arzneibuch_Ident_Doppelter_Eintrag_2", "");
                            MessageBox.showMessage(this, ModelLocalize.GetString("F_Fehler", ""), meldung, ModelLocalize.GetString("F_OK", ""), (object sender1, DialogClickEventArgs args1) =>
                            {
                            });
                        }
                    }
                };
                popup.Show();
            };
        }

        private void ComboboxenFuellen()
        {
            // The suggestions depend on TierCodeArt, so it must be set before this screen starts.
            ArrayAdapter<string> TiernummernAdapter = new ArrayAdapter<string>(this, Resource.Layout.MyDropDownItem, ModelViewArzneibuch.getItemsTierNr(TierCodeArt));
            TiernummernAdapter.SetDropDownViewResource(Resource.Layout.MyDropDownItem);
            autoCompleteTextViewTiernummer.Adapter = TiernummernAdapter;
        }

        private void BeschriftungenSetzen()
		{
            initTable();
            textViewAnzahl.Text = anzahl.ToString();
		}

		private void ElementeDefinieren()
		{
			autoCompleteTextViewTiernummer = FindViewById<AutoCompleteTextView>(Resource.Id.autoComplereteTiernr); ;
            textViewAnzahl = FindViewById<TextView>(Resource.Id.textViewAnzahl);
            tableLayoutTierListe = FindViewById<TableLayout>(Resource.Id.tableLayoutTierListe);

			// The scanner library must be initialized with the Application before a
			// MobileBarcodeScanner is created. The scanner field itself is declared outside this
			// file.
			MobileBarcodeScanner.Initialize(Application);
			scanner = new MobileBarcodeScanner();
		}

        /// <summary>
        /// Builds the header row with two columns weighted 0.2 and 0.8. The data rows use three
        /// columns weighted 0.2, 0.7 and 0.1, with zero widths so that only the weights decide the
        /// split.
        /// </summary>
        void initTable() {
            tableLayoutTierListe.RemoveAllViewsInLayout();
            TableRow tableRowHeader = new TableRow(this);
            tableRowHeader.Id = 10;
            tableRowHeader.SetBackgroundColor(Color.ParseColor("#c9dce9"));
            tableRowHeader.LayoutParameters = new ViewGroup.LayoutParams(
                ViewGroup.LayoutParams.MatchParent,
                ViewGroup.LayoutParams.WrapContent);

            TextView textViewLfdNr = new TextView(this);
            TableRow.LayoutParams plp = new TableRow.LayoutParams(
                                    ViewGroup.LayoutParams.MatchParent,
                                    ViewGroup.LayoutParams.WrapContent);
            plp.Weight = (float)0.2;
            plp.Width = 0;
            textViewLfdNr.LayoutParameters = plp;
            textViewLfdNr.Id = 10;

            textViewLfdNr.SetText("LfdNr", TextView.BufferType.Normal);
            textViewLfdNr.SetTextColor(Color.Black);
            textViewLfdNr.SetPadding(5, 5, 5, 5);

            tableRowHeader.AddView(textViewLfdNr);

            TextView textViewTiernummer = new TextView(this);
            textViewTiernummer.Id = 20;
            textViewTiernummer.SetText(ModelLocalize.GetString("F_Arzneibuch_TiernummernDatagridBeschriftung", ""), TextView.BufferType.Normal);
            textViewTiernummer.SetTextColor(Color.Black);
            textViewTiernummer.SetPadding(5, 5, 5, 5);

            TableRow.LayoutParams clp2 = new TableRow.LayoutParams(
                                ViewGroup.LayoutParams.MatchParent,
                                ViewGroup.LayoutParams.WrapContent);
            clp2.Weight = (float)0.8;
            clp2.Width = 0;
            textViewTiernummer.LayoutParameters = clp2;

            tableRowHeader.AddView(textViewTiernummer);

            this.tableLayoutTierListe.AddView(tableRowHeader,
                new TableLayout.LayoutParams(
                ViewGroup.LayoutParams.MatchParent,
                ViewGroup.LayoutParams.WrapContent));

        }

        private void Tiernummern_in_Datagrid() {

        }

        
		#region implemented abstract members of BaseActivity

		public override void felderDisablen()
		{


		}

		public override void felderEnablen()
		{

		}

		public override void felderLeeren()
		{

		}

		public override void toolbarSaveClick()
		{
		}

		#endregion
	}
}
