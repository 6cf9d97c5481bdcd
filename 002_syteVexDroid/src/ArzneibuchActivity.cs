/*
 * Records one medication treatment for one or more animals and appends it as an 'Arznei' row to
 * valtedor_vorgaenge in the local database. The spinners are filled from ModelViewArzneibuch, and
 * animal numbers are gathered as one space-separated string. When a treatment is chosen, its
 * waiting time, up to three drugs and their remaining stock are loaded from the drug tables.
 * Static fields carry the number list, the ident flag, the count and a three-slot drug list across
 * activities: the drug list goes to Arznei by reference, the number text and type code go to
 * ArzneiSauliste, and OnResume puts tierListe back into the form. Saving validates the input, maps
 * each display text to its stored code through valtedor_codes, inserts one row and resets the
 * form.
 */
using Android.App;
using Android.OS;
using Android.Widget;
using syteVex.Droid.Klassen;
using syteVex.ModelView;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace syteVex.Droid
{
    /// <summary>
    /// Exported = false means only this app can start the activity.
    /// </summary>
    [Activity(Label = "Arzneibuch", Exported = false)]
    public class ArzneibuchActivity : BaseActivity
    {
        /// <summary>
        /// The treatment date. EventsSetzen sets it to today and the date dialog replaces it;
        /// OnCreateDialog also uses it to preset the picker.
        /// </summary>
        DateTime date;
        private Spinner spinnerTierArt, spinnerTiernummer, spinnerStandort, spinnerBehandlung, spinnerWartezeit, spinnerAnwender;
        private EditText editTextDatum, editTextStandort, editTextBemerkung;
        /// <summary>
        /// These two are public static, so they outlive a single instance. ElementeDefinieren binds
        /// them again on every create and resume, so they point at the views of the current layout.
        /// </summary>
        public static EditText editTextTiernummer, editTextTierAnzahl;
        private TextView textViewTiernummer, textViewStandort, textViewBehandlung, textViewWartezeit, textViewAnwender, textViewBemerkung;
        /// <summary>
        /// Each of these shows the remaining stock of one drug of the chosen treatment as "code:
        /// amount", or is empty when that slot has no drug.
        /// </summary>
        private TextView textViewArznei1Bestand, textViewArznei2Bestand, textViewArznei3Bestand;
        private Button buttonBehandlung, buttonOK;
        /// <summary>
        /// Code of the chosen animal type, derived from the type spinner's text. It decides the
        /// number caption, which numbers the number spinner offers, how Tiere_Zaehlen counts and
        /// which master table the ident check uses. It is empty until ComboboxenFuellen sets it.
        /// </summary>
        private string TierArtCode = "";

        /// <summary>
        /// Space-separated animal numbers kept across activity switches. They are written from the
        /// number field before Arznei starts, put back into that field in OnResume, and reset to
        /// empty when the form is cleared.
        /// </summary>
        public static string tierListe = "";
        public static string ArzneiBeleg = "";
        /// <summary>
        /// Read from the "mitIdent" intent extra. It chooses which type list is offered, locks the
        /// count field, and turns on the master data check before saving.
        /// </summary>
        public static bool mitident = false;
        /// <summary>
        /// Three drug slots shared with Arznei by reference. Slot i feeds one block of five columns
        /// in the INSERT (Para14-18, Para19-23, Para24-28), so when saving the list must hold at
        /// least three entries and their names must not be null.
        /// </summary>
        public  static List<syteVex.Klassen.Arzneimittel> Arzneimittel = new List<syteVex.Klassen.Arzneimittel>();
        /// <summary>
        /// Number of animals in the current list. OnResume recomputes it from tierListe, and it is
        /// updated after each number is added from the spinner.
        /// </summary>
        public static int tierAnzahl = 0;


        /// <summary>
        /// The order matters: the views must be bound before the labels, adapters and handlers use
        /// them. Init runs last and sets up three empty drug slots.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            // The extra defaults to the current static value, so an intent without it keeps the
            // mode from before.
            mitident = Intent.GetBooleanExtra("mitIdent", mitident);

            // Create your application here
            SetContentView(Resource.Layout.ArzneibuchActivity);

            Title = Model.ModelLocalize.GetString("F_Arzneibuch_Titel", "");

            ElementeDefinieren();
            BeschriftungenSetzen();
            ComboboxenFuellen();
            EventsSetzen();
            Init();

        }
        /// <summary>
        /// Disables the menu item at the position held in toolbarArznei each time the menu is
        /// prepared.
        /// </summary>
        public override bool OnPrepareOptionsMenu(Android.Views.IMenu menu)
        {
            menu.GetItem(toolbarArznei).SetEnabled(false);
           
            return base.OnPrepareOptionsMenu(menu);
        }

        /// <summary>
        /// Rebinds the views and shows whatever tierListe holds at resume time. The count is taken
        /// from the spaces: "12 34 56" has two spaces, so the count is 2 + 1 = 3, and an empty list
        /// stays at 0.
        /// </summary>
        protected override void OnResume()
        {
            base.OnResume();
            mitident = Intent.GetBooleanExtra("mitIdent", mitident);
            ElementeDefinieren();

            editTextTiernummer.Text = tierListe;
            // Every space counts, so a doubled space adds one animal to the count.
            tierAnzahl = tierListe.Count(c => c == ' ');
            if (tierListe.Length > 0)
            {
                tierAnzahl = tierAnzahl + 1;
            }
            // The count can be typed only when identification is off.
            editTextTierAnzahl.Enabled = !mitident;
            // Keeps focus off the number field, because its focus handler starts ArzneiSauliste.
            editTextStandort.RequestFocus();

        }

        /// <summary>
        /// Asks before leaving only when the number field has text and saving is enabled. Yes
        /// clears the form, including the shared static list and count, and then closes. No keeps
        /// the activity open. In every other case the activity closes at once.
        /// </summary>
        public override void OnBackPressed()
        {
            if ((editTextTiernummer.Text.Length > 0) && (buttonOK.Enabled==true))
            {
                MessageBox.showMessage(this, Model.ModelLocalize.GetString("F_Belegen_Daten_Hinweis", ""), Model.ModelLocalize.GetString("F_Belegen_Daten_Close", ""), Model.ModelLocalize.GetString("F_Button_Ja", ""), (sender, args) =>
                {
                    felderLeerenDaten();
                    Finish();
                }, Model.ModelLocalize.GetString("F_Button_Nein", ""), (sender, args) => { });
            }
            else
            {
                Finish();
            }
        }
        #region "Eigene Functions"

        /// <summary>
        /// Doubles single quotes so a value can sit inside a '...' literal of the SQL strings built
        /// here. For example, "a'b" becomes "a''b". A null value is returned unchanged.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// Fills the shared drug list with three separate empty slots. Every text field is ""
        /// rather than null, so the name check and Split(':') in DatenSpeichern never meet null.
        /// The list is cleared rather than replaced, so a reference already handed to Arznei still
        /// points at these slots.
        /// </summary>
        private void Init()
        {
            Arzneimittel.Clear();
            syteVex.Klassen.Arzneimittel a=new syteVex.Klassen.Arzneimittel();
            a.Name = "";
            a.MT="";
            a.VA = "";
            a.ME = "";
            a.Bel = "";
            a.Bed = "";
            Arzneimittel.Add(a);
            syteVex.Klassen.Arzneimittel b = new syteVex.Klassen.Arzneimittel();
            b.Name = "";
            b.MT = "";
            b.VA = "";
            b.ME = "";
            b.Bel = "";
            b.Bed = "";
            Arzneimittel.Add(b);
            syteVex.Klassen.Arzneimittel c = new syteVex.Klassen.Arzneimittel();
            c.Name = "";
            c.MT = "";
            c.VA = "";
            c.ME = "";
            c.Bel = "";
            c.Bed = "";
            Arzneimittel.Add( c);

        }
        /// <summary>
        /// Only the save button is switched off; the other inputs stay editable.
        /// </summary>
        public override void felderDisablen()
        {
            buttonOK.Enabled = false;
        }
        /// <summary>
        /// Turns saving back on. OnBackPressed treats an enabled save button as the sign that
        /// entered numbers should be confirmed before leaving.
        /// </summary>
        public override void felderEnablen()
        {
            buttonOK.Enabled = true;
        }
        /// <summary>
        /// Wires all handlers and sets the date to today. It is called once from OnCreate, after
        /// the spinners have their adapters.
        /// </summary>
        private void EventsSetzen()
        {
            // The code is recomputed first, because the caption switch, TierNrFuellen and
            // AnzahlBerechnen all read TierArtCode.
            spinnerTierArt.ItemSelected += (sender, e) =>
            {
                TierArtCode = ModelViewArzneibuch.getTierArtCode(spinnerTierArt.SelectedItem.ToString());
                editTextTierAnzahl.Enabled = !mitident;

                switch (TierArtCode)
                {
                    case ModelViewArzneibuch.EBER:
                        textViewTiernummer.Text = Model.ModelLocalize.GetString("F_Arzneibuch_Beschr_TierArt_Eber", "");
                        break;
                    case ModelViewArzneibuch.SAU:
                        textViewTiernummer.Text = Model.ModelLocalize.GetString("F_Arzneibuch_Beschr_TierArt_Sau", "");
                        break;
                    case ModelViewArzneibuch.SAUGFERKEL:
                        textViewTiernummer.Text = Model.ModelLocalize.GetString("F_Arzneibuch_Beschr_TierArt_Saugferkel", "");
                        break;
                    // Any code other than the three named constants gets the generic caption.
                    default:
                        textViewTiernummer.Text = Model.ModelLocalize.GetString("F_Arzneibuch_Beschr_TierArt_Sonstiges", "");
                        break;
                }
                // The display text is passed in, but the number list is built from TierArtCode.
                TierNrFuellen(spinnerTierArt.SelectedItem.ToString());
                AnzahlBerechnen();
            };
            // Each pick from the number spinner is appended to the number field, after the
            // duplicate and length checks in Tiernummer_Ausgewält.
            spinnerTiernummer.ItemSelected += (sender, e) =>
            {
                Tiernummer_Ausgewält(spinnerTiernummer.SelectedItem.ToString());
            };

            spinnerBehandlung.ItemSelected += (sender, e) =>
            {
                // A blank entry is ignored, so choosing it leaves the stock labels and drug slots
                // as they were.
                if (spinnerBehandlung.SelectedItem.ToString().Trim().Length > 0)
                {
                    Behandlung_eintragen();
                }
            };

            editTextTiernummer.FocusChange += (sender, e) =>
            {

                // Only gaining focus opens the sow list. The current text and type code go into
                // ArzneiSauliste's static fields before it starts. Focus then moves to the
                // location field, so the number field can gain focus again later and reopen the
                // list.
                if (editTextTiernummer.HasFocus == true)
                {
                    ArzneiSauliste.sauListe = editTextTiernummer.Text;
                    ArzneiSauliste.TierCodeArt = TierArtCode;
                    editTextStandort.RequestFocus();
                    StartActivity(typeof(ArzneiSauliste));
                }
            };
            // A click and gaining focus both open managed dialog 0, which OnCreateDialog builds.
            editTextDatum.Click += (e, f) =>
            {
                ShowDialog(0);
            };
            date = DateTime.Today;
            // The "d" format is the current culture's short date. DatenSpeichern parses the field
            // back with Convert.ToDateTime under that same culture.
            editTextDatum.Text = date.ToString("d");
            editTextDatum.FocusChange += (sender, e) =>
            {
                if (editTextDatum.HasFocus == true)
                {
                    ShowDialog(0);
                }
            };
            // The list object itself goes to Arznei, not a copy, so drug edits made there land in
            // these slots. The number text is stored in tierListe first so that OnResume can
            // restore it.
            buttonBehandlung.Click += (e, f) =>
            {
                tierListe=editTextTiernummer.Text;
                Arznei.Arzneimittel = Arzneimittel;
                StartActivity(typeof(Arznei));
            };
            // Saving runs through this handler, both from the button and from the toolbar.
            buttonOK.Click += (e, f) =>
            {
                DatenSpeichern();
            };

        }

        /// <summary>
        /// Writes the count that Tiere_Zaehlen returns for the current number text and type code
        /// into the count field.
        /// </summary>
        private void AnzahlBerechnen()
        {
            editTextTierAnzahl.Text = ModelViewArzneibuch.Tiere_Zaehlen(editTextTiernummer.Text, TierArtCode).ToString();
        }
        /// <summary>
        /// Runs when a non-blank treatment is chosen. It finds the treatment's valtedor_arz2 row by
        /// its display text, selects the waiting time, shows the remaining stock of up to three
        /// drugs, and fills the drug slots with their names and amounts. If no row matches, it
        /// returns before changing anything.
        /// </summary>
        private void Behandlung_eintragen()
        {
            using (DataTable dt = Datenbank.getData("SELECT Wartezeit,Arz1_Kuerzel,Arz1_MengeT,Arz2_Kuerzel,Arz2_MengeT,Arz3_Kuerzel,Arz3_MengeT FROM valtedor_arz2 WHERE Text='" + SqlText(spinnerBehandlung.SelectedItem.ToString()) + "'"))
            {
                if (dt.Rows.Count > 0)
                {
                    // Selects the waiting time entry whose text equals the stored waiting time.
                    spinnerWartezeit.SetSelection(SpinnerData.getSelectedPosition(spinnerWartezeit, dt.Rows[0].ItemArray[0].ToString().Trim()));
                }
                else
                {
                    return;
                }
                // The drug codes come from columns Arz1/2/3_Kuerzel. An empty code means the
                // treatment does not use that slot.
                string arz1, arz2, arz3;
                arz1 = dt.Rows[0].ItemArray[1].ToString().Trim();
                arz2 = dt.Rows[0].ItemArray[3].ToString().Trim();
                arz3 = dt.Rows[0].ItemArray[5].ToString().Trim();
                // dtarzN sums the stock received (Menge) and darzN sums the usage (Verbrauch) for
                // drug N.
                double dtarz1, dtarz2, dtarz3;
                double darz1, darz2, darz3;
                dtarz1 = 0;
                dtarz2 = 0;
                dtarz3 = 0;
                darz1 = 0;
                darz2 = 0;
                darz3 = 0;
                if (arz1.Length > 0)
                {
                    using (DataTable dt1 = Datenbank.getData("SELECT Menge,Verbrauch FROM valtedor_arz3 WHERE ArzKuerzel='" + SqlText(arz1) + "'"))
                    {
                        for (int i = 0; i < dt1.Rows.Count; i++)
                        {
                            dtarz1 += Convert.ToDouble(dt1.Rows[i].ItemArray[0].ToString().Trim());
                            darz1 += Convert.ToDouble(dt1.Rows[i].ItemArray[1].ToString().Trim());
                        }
                    }
                }
                if (arz2.Length > 0)
                {
                    // The same sums for the second drug code.
                    using (DataTable dt2 = Datenbank.getData("SELECT Menge,Verbrauch FROM valtedor_arz3 WHERE ArzKuerzel='" + SqlText(arz2) + "'"))
                    {
                        for (int i = 0; i < dt2.Rows.Count; i++)
                        {
                            dtarz2 += Convert.ToDouble(dt2.Rows[i].ItemArray[0].ToString().Trim());
                            darz2 += Convert.ToDouble(dt2.Rows[i].ItemArray[1].ToString().Trim());
                        }
                    }
                }
                if (arz3.Length > 0)
                {
                    // The same sums for the third drug code.
                    using (DataTable dt3 = Datenbank.getData("SELECT Menge,Verbrauch FROM valtedor_arz3 WHERE ArzKuerzel='" + SqlText(arz3) + "'"))
                    {
                        for (int i = 0; i < dt3.Rows.Count; i++)
                        {
                            dtarz3 += Convert.ToDouble(dt3.Rows[i].ItemArray[0].ToString().Trim());
                            darz3 += Convert.ToDouble(dt3.Rows[i].ItemArray[1].ToString().Trim());
                        }
                    }
                }
                // Adds the usage from treatments already saved here. Each saved row holds three
                // code/amount pairs (Para14/15, Para19/20, Para24/25, written by DatenSpeichern),
                // and an amount counts for a drug whatever slot held its code. For example, a
                // saved row whose Para19 equals arz1 and whose Para20 is 2 adds 2 to darz1.
                using (DataTable dt4 = Datenbank.getData("SELECT Para14,Para15,Para19,Para20,Para24,Para25 FROM valtedor_vorgaenge WHERE Para1='Arznei'"))
                {
                    for (int i = 0; i < dt4.Rows.Count; i++)
                    {
                        if (arz1.Length > 0 && arz1 == dt4.Rows[i].ItemArray[0].ToString().Trim())
                            darz1 += Convert.ToDouble(dt4.Rows[i].ItemArray[1].ToString().Trim());
                        if (arz2.Length > 0 && arz2 == dt4.Rows[i].ItemArray[0].ToString().Trim())
                            darz2 += Convert.ToDouble(dt4.Rows[i].ItemArray[1].ToString().Trim());
                        if (arz3.Length > 0 && arz3 == dt4.Rows[i].ItemArray[0].ToString().Trim())
                            darz3 += Convert.ToDouble(dt4.Rows[i].ItemArray[1].ToString().Trim());
                        if (arz1.Length > 0 && arz1 == dt4.Rows[i].ItemArray[2].ToString().Trim())
                            darz1 += Convert.ToDouble(dt4.Rows[i].ItemArray[3].ToString().Trim());
                        if (arz2.Length > 0 && arz2 == dt4.Rows[i].ItemArray[2].ToString().Trim())
                            darz2 += Convert.ToDouble(dt4.Rows[i].ItemArray[3].ToString().Trim());
                        if (arz3.Length > 0 && arz3 == dt4.Rows[i].ItemArray[2].ToString().Trim())
                            darz3 += Convert.ToDouble(dt4.Rows[i].ItemArray[3].ToString().Trim());
                        if (arz1.Length > 0 && arz1 == dt4.Rows[i].ItemArray[4].ToString().Trim())
                            darz1 += Convert.ToDouble(dt4.Rows[i].ItemArray[5].ToString().Trim());
                        if (arz2.Length > 0 && arz2 == dt4.Rows[i].ItemArray[4].ToString().Trim())
                            darz2 += Convert.ToDouble(dt4.Rows[i].ItemArray[5].ToString().Trim());
                        if (arz3.Length > 0 && arz3 == dt4.Rows[i].ItemArray[4].ToString().Trim())
                            darz3 += Convert.ToDouble(dt4.Rows[i].ItemArray[5].ToString().Trim());
                    }
                }
                // Remaining stock is stocked minus used, per drug code. For example, receipts of
                // 100 and 50 with 30 consumed in valtedor_arz3 and 12 in stored local treatments
                // give 150 - 42 = 108. A drug with an empty code gets an empty label.
                if (arz1.Length > 0)
                    textViewArznei1Bestand.Text = arz1 + ": " + Convert.ToString(dtarz1 - darz1);
                else
                    textViewArznei1Bestand.Text = "";
                if (arz2.Length > 0)
                    textViewArznei2Bestand.Text = arz2 + ": " + Convert.ToString(dtarz2 - darz2);
                else
                    textViewArznei2Bestand.Text = "";
                if (arz3.Length > 0)
                    textViewArznei3Bestand.Text = arz3 + ": " + Convert.ToString(dtarz3 - darz3);
                else
                    textViewArznei3Bestand.Text = "";

                // The slots are emptied first, so a drug of the treatment chosen before is not kept.
                Init();


                // A slot is filled only for a code of at least two characters, so a one-character
                // code still gets a stock label above but no slot. The name is "code: text" from
                // valtedor_arz1, which DatenSpeichern splits at ':' to store the code. The amount
                // comes from Arz1_MengeT. If valtedor_arz1 has no row for the code, the slot stays
                // empty.
                if (dt.Rows[0].ItemArray[1].ToString().Trim().Length > 1)
                {
                    using (DataTable dt1 = Datenbank.getData("SELECT Kuerzel,Text FROM valtedor_arz1 where Kuerzel='" + SqlText(dt.Rows[0].ItemArray[1].ToString().Trim()) + "'"))
                    {
                        if (dt1.Rows.Count > 0)
                        {
                            // After Init the list holds three slots, so slot 0 is overwritten
                            // here. Only Name and MT are set; VA, ME and Bel stay empty.
                            if (Arzneimittel.Count > 0)
                            {
                                Arzneimittel[0].Name = dt1.Rows[0].ItemArray[0].ToString().Trim() + ": " + dt1.Rows[0].ItemArray[1].ToString().Trim();
                                Arzneimittel[0].MT = dt.Rows[0].ItemArray[2].ToString().Trim();
                            }
                            else
                            {
                                syteVex.Klassen.Arzneimittel a = new syteVex.Klassen.Arzneimittel();
                                a.Name = dt1.Rows[0].ItemArray[0].ToString().Trim() + ": " + dt1.Rows[0].ItemArray[1].ToString().Trim();
                                a.MT = dt.Rows[0].ItemArray[2].ToString().Trim();
                                Arzneimittel.Add(a);
                            }
                        }
                    }
                }
                // The second drug uses the code in column 3 and the amount in column 4, and goes
                // into slot 1.
                if (dt.Rows[0].ItemArray[3].ToString().Trim().Length > 1)
                {
                    using (DataTable dt1 = Datenbank.getData("SELECT Kuerzel,Text FROM valtedor_arz1 where Kuerzel='" + SqlText(dt.Rows[0].ItemArray[3].ToString().Trim()) + "'"))
                    {
                        if (dt1.Rows.Count > 0)
                        {
                            if (Arzneimittel.Count > 1)
                            {
                                Arzneimittel[1].Name = dt1.Rows[0].ItemArray[0].ToString().Trim() + ": " + dt1.Rows[0].ItemArray[1].ToString().Trim();
                                Arzneimittel[1].MT = dt.Rows[0].ItemArray[4].ToString().Trim();
                            }
                            else
                            {
                                syteVex.Klassen.Arzneimittel a = new syteVex.Klassen.Arzneimittel();
                                a.Name = dt1.Rows[0].ItemArray[0].ToString().Trim() + ": " + dt1.Rows[0].ItemArray[1].ToString().Trim();
                                a.MT = dt.Rows[0].ItemArray[4].ToString().Trim();
                                Arzneimittel.Add(a);
                            }
                        }
                    }
                }
                // The third drug uses the code in column 5 and the amount in column 6, and goes
                // into slot 2.
                if (dt.Rows[0].ItemArray[5].ToString().Trim().Length > 1)
                {
                    using (DataTable dt1 = Datenbank.getData("SELECT Kuerzel,Text FROM valtedor_arz1 where Kuerzel='" + SqlText(dt.Rows[0].ItemArray[5].ToString().Trim()) + "'"))
                    {
                        if (dt1.Rows.Count > 0)
                        {
                            if (Arzneimittel.Count > 2)
                            {
                                Arzneimittel[2].Name = dt1.Rows[0].ItemArray[0].ToString().Trim() + ": " + dt1.Rows[0].ItemArray[1].ToString().Trim();
                                Arzneimittel[2].MT = dt.Rows[0].ItemArray[6].ToString().Trim();
                            }
                            else
                            {
                                syteVex.Klassen.Arzneimittel a = new syteVex.Klassen.Arzneimittel();
                                a.Name = dt1.Rows[0].ItemArray[0].ToString().Trim() + ": " + dt1.Rows[0].ItemArray[1].ToString().Trim();
                                a.MT = dt.Rows[0].ItemArray[6].ToString().Trim();
                                Arzneimittel.Add(a);
                            }
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Appends one number picked from the spinner to the space-separated field text. It refuses
        /// numbers already present and results longer than 50 characters, then recounts.
        /// </summary>
        private void Tiernummer_Ausgewält(string Tiernummer)
        {
            if (Tiernummer.Length < 1)
                return;
            // Parts are compared trimmed, so " 12" and "12" count as the same number.
            string[] tiernummern = editTextTiernummer.Text.Split(' ');

            foreach (string nummer in tiernummern)
            {
                if (nummer.Trim() == Tiernummer.Trim())
                {
                    MessageBox.showMessage(this, Model.ModelLocalize.GetString("F_Fehler", ""), Model.ModelLocalize.GetString("F_Arzneibuch_Ident_Doppelter_Eintrag_1", "") + Tiernummer + Model.ModelLocalize.GetString("F_Arzneibuch_Ident_Doppelter_Eintrag_2", ""), Model.ModelLocalize.GetString("F_OK", ""), (sender, args) =>
                    {
                    });
                    // After a duplicate, the field and the count are left unchanged.
                    return;
                }
            }
            // The sum includes the joining space. With 45 characters present, a 4-character number
            // gives 45 + 4 + 1 = 50 and is added; a 5-character number gives 51 and is refused
            // with a message.
            if (editTextTiernummer.Text.Trim().Length + Tiernummer.Length + 1 > 50)
            {
                MessageBox.showMessage(this, Model.ModelLocalize.GetString("F_Fehler", ""), Model.ModelLocalize.GetString("F_Arzneibuch_TiernummerLaenge", ""), Model.ModelLocalize.GetString("F_OK", ""), (sender, args) =>
                {
                });
            }
            else
            {
                // The first number is written without a leading space.
                if (editTextTiernummer.Text.Trim().Length < 1)
                {
                    editTextTiernummer.Text = Tiernummer;
                }
                else
                {
                    editTextTiernummer.Text = editTextTiernummer.Text + " " + Tiernummer.Trim();
                }
                editTextTierAnzahl.Text = ModelViewArzneibuch.Tiere_Zaehlen(editTextTiernummer.Text, TierArtCode).ToString();
                // Convert.ToInt16 parses the text just written, so the count must fit in a 16-bit
                // integer.
                tierAnzahl = Convert.ToInt16(editTextTierAnzahl.Text);
            }
        }
        /// <summary>
        /// Validates the form and appends one 'Arznei' row to valtedor_vorgaenge. The checks run in
        /// order, and each failure returns before anything is written: no numbers, no first drug,
        /// repeated numbers, and then (with ident) unknown numbers, each with a message. Code
        /// lookups that find no row also return, but without a message. After a successful insert
        /// the form is cleared.
        /// </summary>
        private void DatenSpeichern()
        {
            if (editTextTiernummer.Text.ToString().Length < 1)
            {
                MessageBox.showMessage(this, Model.ModelLocalize.GetString("F_Fehler", ""), Model.ModelLocalize.GetString("F_Abferkeln_Fehlermeldung_KeineSau", ""), Model.ModelLocalize.GetString("F_OK", ""), (sender, args) =>
                {
                });
                return;
            }
            // Only slot 0 must name a drug; slots 1 and 2 may be empty.
            if ((Arzneimittel.Count == 0) || (Arzneimittel[0].Name == null) || ((Arzneimittel[0].Name.Length < 1)))
            {
                MessageBox.showMessage(this, Model.ModelLocalize.GetString("F_Fehler", ""), Model.ModelLocalize.GetString("F_Arzneibuch_Speichern_KeineArznei", ""), Model.ModelLocalize.GetString("F_OK", ""), (sender, args) =>
                {
                });
                return;
            }
            // The text is split on single spaces. "7 8 7" gives three parts but only two distinct
            // ones, so it is refused. Each doubled space yields an empty part, and two such parts
            // also count as a repeat.
            string[] tiernummern = editTextTiernummer.Text.Split(' ');
            if (tiernummern.Distinct().Count() < tiernummern.Count())
            {
                MessageBox.showMessage(this, Model.ModelLocalize.GetString("F_Fehler", ""), Model.ModelLocalize.GetString("F_Arzneibuch_Ident_Doppelter_Eintrag_1", "")+" "+ Model.ModelLocalize.GetString("F_Arzneibuch_Ident_Doppelter_Eintrag_2", ""), Model.ModelLocalize.GetString("F_OK", ""), (sender, args) =>
                {
                });
                return;
            }
            // When identification is on, every number must exist in the herd master data for the
            // chosen animal type: boars in valtedor_StammEber for code 1, and sows in
            // valtedor_skSauen for codes 2 and 3. For other type codes nothing is checked.
            if (mitident == true)
            {
                if (Kontrolle_IdentInListe(editTextTiernummer.Text.ToString()) == false)
                {
                    // Meldung ausgegeben
                    return;
                }
            }
            // Codes that go into the row; each stays "" when its input is empty.
            string TierArt = "", Standort = "", Anwender = "", medEinheit1 = "", medEinheit2 = "", medEinheit3 = "", VA1 = "", VA2 = "", VA3 = "";
            // Each display text is turned into its stored code through valtedor_codes. If a
            // non-empty selection has no code row, saving stops without writing anything and
            // without a message.
            using (DataTable dt = Datenbank.getData("SELECT Code from valtedor_codes where IDENT='B_TA' and Text='" + SqlText(spinnerTierArt.SelectedItem.ToString()) + "'"))
            {
                // The animal type must resolve to a code. Without a code row, saving stops here.
                if (dt.Rows.Count > 0)
                {
                    TierArt = dt.Rows[0].ItemArray[0].ToString().Trim();
                }
                else
                {
                    return;
                }
                // An empty location selection stores an empty code instead of being looked up.
                if (spinnerStandort.SelectedItem.ToString().Length > 0)
                {
                    using (DataTable dt1 = Datenbank.getData("SELECT Code from valtedor_codes where IDENT='B_ST' and Text='" + SqlText(spinnerStandort.SelectedItem.ToString()) + "'"))
                    {
                        if (dt1.Rows.Count > 0)
                        {
                            Standort = dt1.Rows[0].ItemArray[0].ToString().Trim();
                        }
                        else
                        {
                            return;
                        }
                    }
                }
                else
                {
                    Standort = "";
                }

                // The user selection follows the same rule, with codes under IDENT 'B_03'.
                if (spinnerAnwender.SelectedItem.ToString().Length > 0)
                {
                    using (DataTable dt1 = Datenbank.getData("SELECT Code from valtedor_codes where IDENT='B_03' and Text='" + SqlText(spinnerAnwender.SelectedItem.ToString()) + "'"))
                    {
                        if (dt1.Rows.Count > 0)
                        {
                            Anwender = dt1.Rows[0].ItemArray[0].ToString().Trim();
                        }
                        else
                        {
                            return;
                        }
                    }

                }
                else
                {
                    Anwender = "";
                }
                // ME
                if (Arzneimittel.Count > 0 && Arzneimittel[0].ME != null && (Arzneimittel[0].ME.Length > 0))
                {
                    // The unit text of slot 0 maps to its code under IDENT 'B_08'. A slot whose
                    // unit is null or empty stores "".
                    using (DataTable dt1 = Datenbank.getData("SELECT Code from valtedor_codes where IDENT='B_08' and Text='" + SqlText(Arzneimittel[0].ME) + "'"))
                    {
                        if (dt1.Rows.Count > 0)
                        {
                            medEinheit1 = dt1.Rows[0].ItemArray[0].ToString().Trim();
                        }
                        else
                        {
                            return;
                        }
                    }

                }
                else
                {
                    medEinheit1 = "";
                }
                // The same unit mapping for slot 1; a slot index past the list's end also gives
                // "".
                if (Arzneimittel.Count > 1 && Arzneimittel[1].ME != null && (Arzneimittel[1].ME.Length > 0))
                {
                    using (DataTable dt1 = Datenbank.getData("SELECT Code from valtedor_codes where IDENT='B_08' and Text='" + SqlText(Arzneimittel[1].ME) + "'"))
                    {
                        if (dt1.Rows.Count > 0)
                        {
                            medEinheit2 = dt1.Rows[0].ItemArray[0].ToString().Trim();
                        }
                        else
                        {
                            return;
                        }
                    }

                }
                else
                {
                    medEinheit2 = "";
                }
                if (Arzneimittel.Count > 2 && Arzneimittel[2].ME != null && (Arzneimittel[2].ME.Length > 0))
                {
                    using (DataTable dt1 = Datenbank.getData("SELECT Code from valtedor_codes where IDENT='B_08' and Text='" + SqlText(Arzneimittel[2].ME) + "'"))
                    {
                        if (dt1.Rows.Count > 0)
                        {
                            medEinheit3 = dt1.Rows[0].ItemArray[0].ToString().Trim();
                        }
                        else
                        {
                            return;
                        }
                    }

                }
                else
                {
                    medEinheit3 = "";
                }
                // VA
                if (Arzneimittel.Count > 0 && Arzneimittel[0].VA != null && (Arzneimittel[0].VA.Length > 0))
                {
                    // The VA text of each slot maps to its code under IDENT 'B_07', with the same
                    // empty rule as the units.
                    using (DataTable dt2 = Datenbank.getData("SELECT Code from valtedor_codes where IDENT='B_07' and Text='" + SqlText(Arzneimittel[0].VA) + "'"))
                    {
                        if (dt2.Rows.Count > 0)
                        {
                            VA1 = dt2.Rows[0].ItemArray[0].ToString().Trim();
                        }
                        else
                            return;
                    }
                }
                else
                {
                    VA1 = "";
                }
                if (Arzneimittel.Count > 1 && Arzneimittel[1].VA != null && (Arzneimittel[1].VA.Length > 0))
                {
                    using (DataTable dt2 = Datenbank.getData("SELECT Code from valtedor_codes where IDENT='B_07' and Text='" + SqlText(Arzneimittel[1].VA) + "'"))
                    {
                        if (dt2.Rows.Count > 0)
                        {
                            VA2 = dt2.Rows[0].ItemArray[0].ToString().Trim();
                        }
                        else
                            return;
                    }
                }
                else
                {
                    VA2 = "";
                }
                if (Arzneimittel.Count > 2 && Arzneimittel[2].VA != null && (Arzneimittel[2].VA.Length > 0))
                {
                    using (DataTable dt2 = Datenbank.getData("SELECT Code from valtedor_codes where IDENT='B_07' and Text='" + SqlText(Arzneimittel[2].VA) + "'"))
                    {
                        if (dt2.Rows.Count > 0)
                        {
                            VA3 = dt2.Rows[0].ItemArray[0].ToString().Trim();
                        }
                        else
                            return;
                    }
                }
                else
                {
                    VA3 = "";
                }
            }
            string kuerzel = "";
            // The treatment code stays empty if nothing is chosen or no valtedor_Arz2 row matches
            // the text.
            if (spinnerBehandlung.SelectedItem.ToString().Length > 0)
            {
                // Only the first matching treatment row is used.
                using (DataTable dt = Datenbank.getData("select Kuerzel from valtedor_Arz2 where Text='" + SqlText(spinnerBehandlung.SelectedItem.ToString()) + "'"))
                {
                    if (dt.Rows.Count > 0)
                    {
                        kuerzel = dt.Rows[0].ItemArray[0].ToString().Trim();
                    }
                }
            }

            string query = "";
            // Column layout: Para1 is 'Arznei', Para2 the save time, Para3 '1' or '0' for the
            // ident flag, and Para4 the treatment date as dd.MM.yyyy. The date field must parse as
            // a date in the current culture. Para5-13 hold the type code, the numbers, the count
            // text, the location code, the location text, the treatment code, the waiting time
            // text, the remark and the user code. Each slot then gets five columns: the code
            // before ':' in Name, MT, the unit code, the VA code and Bel.
            query = "INSERT into valtedor_vorgaenge(Para1,Para2,Para3,Para4,Para5,Para6,Para7,Para8,Para9,Para10,Para11,Para12,Para13,Para14,Para15,Para16,Para17,Para18,Para19,Para20,Para21,Para22,Para23,Para24,Para25,Para26,Para27,Para28) VALUES ('Arznei','" + string.Format("{0:dd.MM.yyyy HH:mm:ss}", DateTime.Now) + "','" + (mitident == true ? "1" : "0") + "','" + string.Format("{0:dd.MM.yyyy}", Convert.ToDateTime(editTextDatum.Text.ToString())) + "','" + SqlText(TierArt) + "','" + SqlText(editTextTiernummer.Text.ToString()) + "','" + SqlText(editTextTierAnzahl.Text.ToString()) + "','" + SqlText(Standort) + "','" + SqlText(editTextStandort.Text.ToString()) + "','" + SqlText(kuerzel) + "','" + SqlText(spinnerWartezeit.SelectedItem.ToString()) + "','" + SqlText(editTextBemerkung.Text.ToString()) + "','" + SqlText(Anwender) + "','" + SqlText(Arzneimittel[0].Name.Split(':')[0].Trim()) + "','" + SqlText(Arzneimittel[0].MT) + "','" + SqlText(medEinheit1) + "','" + SqlText(VA1) + "','" + SqlText(Arzneimittel[0].Bel) + "','" + SqlText(Arzneimittel[1].Name.Split(':')[0].Trim()) + "','" + SqlText(Arzneimittel[1].MT) + "','" + SqlText(medEinheit2) + "','" + SqlText(VA2) + "','" + SqlText(Arzneimittel[1].Bel) + "','" + SqlText(Arzneimittel[2].Name.Split(':')[0].Trim()) + "','" + SqlText(Arzneimittel[2].MT) + "','" + SqlText(medEinheit3) + "','" + SqlText(VA3) + "','" + SqlText(Arzneimittel[2].Bel) + "')";
            Datenbank.setData(query);
            // Clearing after the insert also resets the shared number list, the count and the drug
            // slots, so the next entry starts empty.
            felderLeerenDaten();
        }
        /// <summary>
        /// Resets every input, the shared number list and count, the stock labels and the drug
        /// list. The list is filled twice; the second pass leaves three separate empty slot
        /// objects, so a later write to one slot does not show in the others.
        /// </summary>
        private void felderLeerenDaten()
        {
            // The type spinner goes to position 1; the other spinners go back to position 0.
            spinnerTierArt.SetSelection(1);
            tierListe = "";
            tierAnzahl = 0;
            editTextTiernummer.Text = "";
            editTextTierAnzahl.Text = "";
            spinnerStandort.SetSelection(0);
            editTextStandort.Text = "";
            spinnerBehandlung.SetSelection(0);
            Arzneimittel.Clear();
            syteVex.Klassen.Arzneimittel a = new syteVex.Klassen.Arzneimittel();
            a.Name = "";
            a.MT = "";
            a.VA = "";
            a.ME = "";
            a.Bel = "";
            a.Bed = "";
            Arzneimittel.Add(a);
            Arzneimittel.Add(a);
            Arzneimittel.Add(a);
            spinnerWartezeit.SetSelection(0);
            spinnerAnwender.SetSelection(0);
            editTextBemerkung.Text = "";
            textViewArznei1Bestand.Text = "";
            textViewArznei2Bestand.Text = "";
            textViewArznei3Bestand.Text = "";
            Arzneimittel.Clear();
            syteVex.Klassen.Arzneimittel b = new syteVex.Klassen.Arzneimittel();
            b.Name = "";
            b.MT = "";
            b.VA = "";
            b.ME = "";
            b.Bel = "";
            b.Bed = "";
            Arzneimittel.Add(b);
            syteVex.Klassen.Arzneimittel c = new syteVex.Klassen.Arzneimittel();
            c.Name = "";
            c.MT = "";
            c.VA = "";
            c.ME = "";
            c.Bel = "";
            c.Bed = "";
            Arzneimittel.Add(c);
            syteVex.Klassen.Arzneimittel d = new syteVex.Klassen.Arzneimittel();
            d.Name = "";
            d.MT = "";
            d.VA = "";
            d.ME = "";
            d.Bel = "";
            d.Bed = "";
            Arzneimittel.Add(d);


        }
        /// <summary>
        /// Runs the same steps as felderLeerenDaten, so both leave the form and the static state in
        /// the same shape.
        /// </summary>
        public override void felderLeeren()
        {
            spinnerTierArt.SetSelection(1);
            tierListe = "";
            tierAnzahl = 0;
            editTextTiernummer.Text = "";
            editTextTierAnzahl.Text = "";
            spinnerStandort.SetSelection(0);
            editTextStandort.Text = "";
            spinnerBehandlung.SetSelection(0);
            Arzneimittel.Clear();
            syteVex.Klassen.Arzneimittel a = new syteVex.Klassen.Arzneimittel();
            a.Name = "";
            a.MT = "";
            a.VA = "";
            a.ME = "";
            a.Bel = "";
            a.Bed = "";
            Arzneimittel.Add(a);
            Arzneimittel.Add(a);
            Arzneimittel.Add(a);
            spinnerWartezeit.SetSelection(0);
            spinnerAnwender.SetSelection(0);
            editTextBemerkung.Text = "";
            textViewArznei1Bestand.Text = "";
            textViewArznei2Bestand.Text = "";
            textViewArznei3Bestand.Text = "";
            Arzneimittel.Clear();
            syteVex.Klassen.Arzneimittel b = new syteVex.Klassen.Arzneimittel();
            b.Name = "";
            b.MT = "";
            b.VA = "";
            b.ME = "";
            b.Bel = "";
            b.Bed = "";
            Arzneimittel.Add(b);
            syteVex.Klassen.Arzneimittel c = new syteVex.Klassen.Arzneimittel();
            c.Name = "";
            c.MT = "";
            c.VA = "";
            c.ME = "";
            c.Bel = "";
            c.Bed = "";
            Arzneimittel.Add(c);
            syteVex.Klassen.Arzneimittel d = new syteVex.Klassen.Arzneimittel();
            d.Name = "";
            d.MT = "";
            d.VA = "";
            d.ME = "";
            d.Bel = "";
            d.Bed = "";
            Arzneimittel.Add(d);

        }
        /// <summary>
        /// Checks every space-separated number against the master table of the current type and
        /// returns false if any is missing. It does not stop at the first miss, so each unknown
        /// number gets its own message.
        /// </summary>
        private bool Kontrolle_IdentInListe(string KontrollString)
        {
           
            bool RC = true;
            string[] tiernummern = KontrollString.Split(' ');
            if (TierArtCode == ModelViewArzneibuch.EBER)
            {
                for (int i = 0; i < tiernummern.Length; i++)
                {
                    // One query per number; an empty part from a doubled space is looked up as an
                    // empty value.
                    using (DataTable dt = Datenbank.getData("SELECT Eber from valtedor_StammEber where Eber='" + SqlText(tiernummern[i]) + "'"))
                    {
                        if (dt.Rows.Count < 1)
                        {
                            MessageBox.showMessage(this, Model.ModelLocalize.GetString("F_Fehler", ""), Model.ModelLocalize.GetString("F_Arzneibuch_Ident_Nicht_Im_Datenbestand_1", "") + tiernummern[i] + Model.ModelLocalize.GetString("F_Arzneibuch_Ident_Nicht_Im_Datenbestand_2", "") , Model.ModelLocalize.GetString("F_OK", ""), (sender, args) =>
                            {
                            });
                            RC = false;
                        }
                    }
                }
            }
            else if (TierArtCode == ModelViewArzneibuch.SAU)
            {
                for (int i = 0; i < tiernummern.Length; i++)
                {
                    using (DataTable dt = Datenbank.getData("SELECT Sau from valtedor_skSauen where Sau='" + SqlText(tiernummern[i]) + "'"))
                    {
                        if (dt.Rows.Count < 1)
                        {
                            MessageBox.showMessage(this, Model.ModelLocalize.GetString("F_Fehler", ""), Model.ModelLocalize.GetString("F_Arzneibuch_Ident_Nicht_Im_Datenbestand_1", "") + tiernummern[i] + Model.ModelLocalize.GetString("F_Arzneibuch_Ident_Nicht_Im_Datenbestand_2", "") , Model.ModelLocalize.GetString("F_OK", ""), (sender, args) =>
                            {
                            });
                            RC = false;
                        }
                    }
                }
            }
            else if (TierArtCode == ModelViewArzneibuch.SAUGFERKEL)
            {
                for (int i = 0; i < tiernummern.Length; i++)
                {
                    using (DataTable dt = Datenbank.getData("SELECT Sau from valtedor_skSauen where Sau='" + SqlText(tiernummern[i]) + "'"))
                    {
                        if (dt.Rows.Count < 1)
                        {
                            MessageBox.showMessage(this, Model.ModelLocalize.GetString("F_Fehler", ""), Model.ModelLocalize.GetString("F_Arzneibuch_Ident_Nicht_Im_Datenbestand_1", "") + tiernummern[i] + Model.ModelLocalize.GetString("F_Arzneibuch_Ident_Nicht_Im_Datenbestand_2", "") , Model.ModelLocalize.GetString("F_OK", ""), (sender, args) =>
                            {
                            });
                            RC = false;
                        }
                    }
                }
            }

            return RC;
        }
        /// <summary>
        /// The list comes from ModelViewArzneibuch.getItemsTierNr for the TierArtCode field.
        /// Setting a new adapter drops the previous choice.
        /// </summary>
        private void TierNrFuellen(string TierArt)
        {
            var spinnerAdapterTiernummer = new ArrayAdapter<string>(this, Resource.Layout.spinner_item, ModelViewArzneibuch.getItemsTierNr(TierArtCode));
            spinnerAdapterTiernummer.SetDropDownViewResource(Resource.Layout.support_simple_spinner_dropdown_item);
            spinnerTiernummer.Adapter = spinnerAdapterTiernummer;
        }
        /// <summary>
        /// Fills all spinners from ModelViewArzneibuch. The type list depends on mitident, so the
        /// extra must be read before this runs. The type spinner is preset to the entry found by
        /// SpinnerData.getSelectedPosition for "Sau".
        /// </summary>
        private void ComboboxenFuellen()
        {
            var spinnerAdapterTierArt = new ArrayAdapter<string>(this, Resource.Layout.spinner_item, ModelViewArzneibuch.getItemsTierArt(mitident));
            spinnerAdapterTierArt.SetDropDownViewResource(Resource.Layout.support_simple_spinner_dropdown_item);
            spinnerTierArt.Adapter = spinnerAdapterTierArt;
            spinnerTierArt.SetSelection(SpinnerData.getSelectedPosition(spinnerTierArt, "Sau"));
            TierNrFuellen(spinnerTierArt.SelectedItem.ToString());
            // TierArtCode is set from the preselected type so that counting and the ident check
            // have a code before the user changes the type.
            TierArtCode = ModelViewArzneibuch.getTierArtCode(spinnerTierArt.SelectedItem.ToString());
            var spinnerAdapterStandort = new ArrayAdapter<string>(this, Resource.Layout.spinner_item, ModelViewArzneibuch.getItemsStandort());
            spinnerAdapterStandort.SetDropDownViewResource(Resource.Layout.support_simple_spinner_dropdown_item);
            spinnerStandort.Adapter = spinnerAdapterStandort;
            var spinnerAdapterBehandlung = new ArrayAdapter<string>(this, Resource.Layout.spinner_item, ModelViewArzneibuch.getItemsBehandlung());
            spinnerAdapterBehandlung.SetDropDownViewResource(Resource.Layout.support_simple_spinner_dropdown_item);
            spinnerBehandlung.Adapter = spinnerAdapterBehandlung;
            var spinnerAdapterWartezeit = new ArrayAdapter<string>(this, Resource.Layout.spinner_item, ModelViewArzneibuch.getItemsWartezeit());
            spinnerAdapterWartezeit.SetDropDownViewResource(Resource.Layout.support_simple_spinner_dropdown_item);
            spinnerWartezeit.Adapter = spinnerAdapterWartezeit;
            var spinnerAdapterAnwender = new ArrayAdapter<string>(this, Resource.Layout.spinner_item, ModelViewArzneibuch.getItemsAnwender());
            spinnerAdapterAnwender.SetDropDownViewResource(Resource.Layout.support_simple_spinner_dropdown_item);
            spinnerAnwender.Adapter = spinnerAdapterAnwender;

        }
        /// <summary>
        /// Sets the localized captions. The number caption starts with the sow text to match the
        /// preselected type, and the stock labels start empty.
        /// </summary>
        private void BeschriftungenSetzen()
        {
            textViewTiernummer.Text = Model.ModelLocalize.GetString("F_Arzneibuch_Beschr_TierArt_Sau", "");
            textViewStandort.Text = Model.ModelLocalize.GetString("F_Arzneibuch_Hauptform_lbl_Standort", "");
            textViewBehandlung.Text = Model.ModelLocalize.GetString("F_Arzneibuch_Hauptform_lbl_Behandlung", "");
            textViewWartezeit.Text = Model.ModelLocalize.GetString("F_Arzneibuch_Hauptform_lbl_Wartezeit", "");
            textViewAnwender.Text = Model.ModelLocalize.GetString("F_Arzneibuch_Hauptform_lbl_Anwender", "");
            textViewBemerkung.Text = Model.ModelLocalize.GetString("F_Arzneibuch_Hauptform_lbl_Bemerkung", "");
            textViewArznei1Bestand.Text = "";
            textViewArznei2Bestand.Text = "";
            textViewArznei3Bestand.Text = "";
            buttonBehandlung.Text = Model.ModelLocalize.GetString("F_Arzneibuch_Button_Arznei", "");
            buttonOK.Text = Model.ModelLocalize.GetString("F_Speichern", "");

        }

        /// <summary>
        /// Binds all view fields. OnResume calls this again, so the fields, including the two
        /// static ones, hold the views of the current layout.
        /// </summary>
        private void ElementeDefinieren()
        {
            spinnerTierArt = FindViewById<Spinner>(Resource.Id.spinnerArzneibuchTierArt);
            spinnerTiernummer = FindViewById<Spinner>(Resource.Id.spinnerArzneibuchTiernummer);
            spinnerStandort = FindViewById<Spinner>(Resource.Id.spinnerArzneibuchStandort);
            spinnerBehandlung = FindViewById<Spinner>(Resource.Id.spinnerArzneibuchBehandlung);
            spinnerWartezeit = FindViewById<Spinner>(Resource.Id.spinnerArzneibuchWartezeit);
            spinnerAnwender = FindViewById<Spinner>(Resource.Id.spinnerArzneibuchAnwender);

            editTextDatum = FindViewById<EditText>(Resource.Id.editTextArzneibuchDatum);
            editTextTierAnzahl = FindViewById<EditText>(Resource.Id.editTextArzneibuchAnzahlTiere);
            editTextStandort = FindViewById<EditText>(Resource.Id.editTextArzneibuchStandort);
            editTextBemerkung = FindViewById<EditText>(Resource.Id.editTextArzneibuchBemerkung);
            editTextTiernummer = FindViewById<EditText>(Resource.Id.editTextArzneibuchTiernummer);

            textViewTiernummer = FindViewById<TextView>(Resource.Id.textViewArzneibuchTier);
            textViewStandort = FindViewById<TextView>(Resource.Id.textViewArzneibuchStandort);
            textViewBehandlung = FindViewById<TextView>(Resource.Id.textViewArzneibuchBehandlung);
            textViewWartezeit = FindViewById<TextView>(Resource.Id.textViewArzneibuchWartezeit);
            textViewAnwender = FindViewById<TextView>(Resource.Id.textViewArzneibuchAnwender);
            textViewBemerkung = FindViewById<TextView>(Resource.Id.textViewArzneibuchBemerkung);
            textViewArznei1Bestand = FindViewById<TextView>(Resource.Id.textViewArzneibuchArznei1Bestand);
            textViewArznei2Bestand = FindViewById<TextView>(Resource.Id.textViewArzneibuchArznei2Bestand);
            textViewArznei3Bestand = FindViewById<TextView>(Resource.Id.textViewArzneibuchArznei3Bestand);

            buttonBehandlung = FindViewById<Button>(Resource.Id.buttonArzneibuchArzneien);
            buttonOK = FindViewById<Button>(Resource.Id.buttonArzneibuchOK);
        }
        /// <summary>
        /// Managed dialog 0 is the date picker, preset to date. DatePickerDialog counts months 0-11
        /// while DateTime counts 1-12, so March (3) is passed as 2. Any other id yields null.
        /// </summary>
        protected override Dialog OnCreateDialog(int id)
        {

            switch (id)
            {
                case 0:
                    return new DatePickerDialog(this, OnDateSet, date.Year, date.Month - 1, date.Day);


            }
            return null;
        }

        /// <summary>
        /// Stores the picked date and shows it in the short date form. e.Date already uses months
        /// 1-12, so no shift is needed here.
        /// </summary>
        private void OnDateSet(object sender, DatePickerDialog.DateSetEventArgs e)
        {
            date = e.Date;
            editTextDatum.Text = date.ToString("d");
        }

        #endregion
        #region "toolbarbuttons"
        /// <summary>
        /// Routes the toolbar save through the save button's click handler, so it runs
        /// DatenSpeichern just as tapping the button does.
        /// </summary>
        public override void toolbarSaveClick()
        {
            buttonOK.CallOnClick();
        }
        #endregion

    }
}
