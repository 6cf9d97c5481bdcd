/*
 * Records the weaning of one sow. It looks up the sow and loads its farrowing, weaning, loss,
 * transfer and anomaly data into the form and into the shared row list aAbgang. It then checks the
 * piglet balance and rewrites the records. OnCreate runs Init, which finds the controls, sets
 * labels, wires handlers and fills the pick lists in that order, then loads the sow given in the
 * static Saunr. The save button runs Ferkelbilanz, which may append a balancing row before
 * Daten_Abspeichern writes everything back. Saunr and aAbgang are shared with
 * VerlusteVersetzenAnomalien, and OnResume recomputes the info text after returning from it.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Views.InputMethods;
using ZXing.Mobile;
using Android.Content.PM;
using syteVex.Droid.Klassen;
using Settings = syteVex.Droid.Klassen.Settings;
using Tier = syteVex.Droid.Klassen.Tier;
using syteVex.Klassen;
using syteVex.Model;
using System.Data;
using syteVex.ModelView;

namespace syteVex.Droid
{
    /// <summary>
    /// Fixed to portrait and not exported, so it can only be started from within this app; callers
    /// that want a sow preloaded set the static Saunr before starting it.
    /// </summary>
    [Activity(Label = "Absetzen",
        ScreenOrientation = ScreenOrientation.Portrait, Exported = false)]
    public class Absetzen : BaseActivity
    {
        /// <summary>
        /// Handed to VerlusteVersetzenAnomalien as its sTarget value by each of the three row
        /// buttons.
        /// </summary>
        public const string ABSETZEN = "Absetzen";

        /// <summary>
        /// Internal id of the loaded sow as returned by Tier.getDsaId. It stays empty until a
        /// lookup succeeds, and the save handler stops with an error while it is empty. Every query
        /// in this class builds its SQL text around this value.
        /// </summary>
        private string DsaId = "";
        private Spinner spinnerTierCodeArt;

        /// <summary>
        /// Sow number input; its suggestion list is replaced whenever the animal type spinner
        /// changes.
        /// </summary>
        private AutoCompleteTextView autoCompleteTextViewTierNr;
        private AutoCompleteTextView autoAbgesetzt;
        private AutoCompleteTextView autoWeiblich;
        private AutoCompleteTextView autoKommentar1;
        private AutoCompleteTextView autoKommentar2;

        private Button buttonVerluste;
        private Button buttonVersetzen;
        private Button buttonAnomalien;
        private Button buttonInfo;
        private Button buttonSave;

        private EditText editTextBemerkung;
        private EditText editTextAbsetzdatum;

        private TextView textViewAbsetzdatum;
        private TextView textViewAbgesetzt;
        private TextView textViewWeiblich;
        private TextView textViewKommentar1;
        private TextView textViewKommentar2;
        private TextView textViewBemerkung;
        private TextView textViewInfo;

        /// <summary>
        /// Live-born count read as text from valtedor_abf, or "0" when no farrowing row exists.
        /// Eintrag_InfoFelder parses it with Convert.ToInt16 as the base of the piglet total and
        /// treats an empty value as 0.
        /// </summary>
        private string lebGeboren = "0";
        /// <summary>
        /// Last sow number resolved by setTierData, starting at "0". It goes into the title and is
        /// handed to VerlusteVersetzenAnomalien. It is also written back into the number field when
        /// that field loses focus while empty.
        /// </summary>
        private string sTierNr = "0";

        /// <summary>
        /// OnCreate runs Init only while this is true; it starts true and nothing in this class
        /// changes it.
        /// </summary>
        public bool firstFlag = true;

        /// <summary>
        /// Date behind the date picker; EventsSetzen starts it at today and OnDateSet replaces it
        /// with the picked day.
        /// </summary>
        private DateTime date;
        /// <summary>
        /// Raised by one for each row passed to addRowToTableAbgang.
        /// </summary>
        int countTableRow = 0;
        public static string Saunr = "";    // Enthält beim Aufruf der Form die zu bearbeitende Saunr.
        /// <summary>
        /// Localized base title; setTierData appends " SauNr " and the loaded number to it.
        /// </summary>
        string sTitel = ModelLocalize.GetString("F_Absetzten_Titel");
        /// <summary>
        /// Each row is a string[6] built by addRowToTableAbgang: [0] localized kind label, [1]
        /// count, [2] shown text, [3] code or internal sow id, [4] flag, [5] "True" or "False".
        /// Because the list is static it outlives this activity, and the row buttons hand this same
        /// list object to VerlusteVersetzenAnomalien.
        /// </summary>
        public static List<String[]> aAbgang = new List<String[]>();   // Enthält die von der Form VerlusteAnomalienVeruschen mitgegebenen Verluste/Versetzen/Anomalien-Zeilen

        /// <summary>
        /// The layout must be set before Init, because Init looks up every control with
        /// FindViewById.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.Absetzen);
            Title = sTitel;

            if (firstFlag)
            {
                Init();
            }

        }

        /// <summary>
        /// Asks before leaving only when a sow number is entered and Save is enabled, that is when
        /// loaded data could still be saved. After a save, felderDisablen turns Save off, so the
        /// screen then closes without asking.
        /// </summary>
        public override void OnBackPressed()
        {
            if (autoCompleteTextViewTierNr.Text.Length > 0 && buttonSave.Enabled)
            {
                MessageBox.showMessage(this,
                     ModelLocalize.GetString("F_Belegen_Daten_Hinweis"),
                      ModelLocalize.GetString("F_Belegen_Daten_Close"),
                      ModelLocalize.GetString("F_Button_Ja"),
                      delegate
                      {
                          // The static state is cleared before Finish so the next opening of this
                          // screen neither preloads this sow nor shows its rows.
                          aAbgang.Clear();
                          Saunr = "";
                          Finish();
                      },
                      ModelLocalize.GetString("F_Button_Nein"),
                      delegate
                      {
                      });
            }
            else
            {
                aAbgang.Clear();
                Saunr = "";
                Finish();
            }
        }

        /// <summary>
        /// Runs on first show and again when returning from VerlusteVersetzenAnomalien, so rows
        /// that screen changed in the shared aAbgang show in the info text. Eintrag_InfoFelder also
        /// overwrites the weaned count field with its computed total.
        /// </summary>
        protected override void OnResume()
        {
            base.OnResume();

            Eintrag_InfoFelder();
        }

        public override bool OnPrepareOptionsMenu(IMenu menu)
        {
            // Disables the menu entry at position toolbarAbsetzen while this screen is shown.
            menu.GetItem(toolbarAbsetzen).SetEnabled(false);
            return base.OnPrepareOptionsMenu(menu);
        }

        /// <summary>
        /// Order matters. Controls must be found before they are labelled or wired. The handlers
        /// are attached before Statische_ComboBoxen_fuellen selects the stored animal type, so the
        /// spinner's ItemSelected handler is in place to fill the sow number suggestions.
        /// </summary>
        public void Init()
        {
            elementeDefinieren();

            Beschriftung_setzen();

            EventsSetzen();

            Statische_ComboBoxen_fuellen();

            // Eine Saunr wurde mit dem Aufruf der Form mitgegeben
            if (Saunr.Trim().Length > 0)
            {
                // Die Saunr wurde mit den Aufruf der Form mitgegeben UND es sind bereits Werte in der VerlusteAnomalienVersetzen-Tabelle eingetragen
                if (aAbgang.Count > 0)
                {
                }
                // Die Saunr wurde mit den Aufruf der Form mitgegeben UND es sind KEINE Werte in der VerlusteAnomalienVersetzen-Tabelle eingetragen
                else
                {
                    // A number was passed in and no rows exist yet. The fields are enabled, the
                    // number is shown, and the sow is loaded with the animal type currently
                    // selected in the spinner.
                    felderEnablen();
                    autoCompleteTextViewTierNr.Text = Saunr;
                    setTierData(autoCompleteTextViewTierNr.Text, spinnerTierCodeArt.SelectedItem.ToString());
                }
            }
            // Die Saunr wurde NICHT mit den Aufruf der Form mitgegeben
            else
            {
                // Without a passed number every input except the sow number and spinner stays
                // disabled until setTierData finds a sow.
                felderDisablen();
                autoCompleteTextViewTierNr.RequestFocus();
            }
        }

        /// <summary>
        /// Field names and layout ids do not match one to one: the weaned count is bound to
        /// autoCompleteTextView_Lebend, the female count to autoCompleteTextView_Tot and the
        /// weaning date to editText_Geburtsdatum.
        /// </summary>
        private void elementeDefinieren()
        {
            // Definition der Controls auf der Oberfläche
            autoCompleteTextViewTierNr = FindViewById<AutoCompleteTextView>(Resource.Id.AutoCompleteTextView_Tiernr);
            spinnerTierCodeArt = FindViewById<Spinner>(Resource.Id.spinner_TierCodeArt);

            autoAbgesetzt = FindViewById<AutoCompleteTextView>(Resource.Id.autoCompleteTextView_Lebend);
            autoWeiblich = FindViewById<AutoCompleteTextView>(Resource.Id.autoCompleteTextView_Tot);
            autoKommentar1 = FindViewById<AutoCompleteTextView>(Resource.Id.autoCompleteTextView_Kommentar1);
            autoKommentar2 = FindViewById<AutoCompleteTextView>(Resource.Id.autoCompleteTextView_Kommentar2);

            editTextBemerkung = FindViewById<EditText>(Resource.Id.editText_Bemerkung);
            editTextAbsetzdatum = FindViewById<EditText>(Resource.Id.editText_Geburtsdatum);

            buttonVerluste = FindViewById<Button>(Resource.Id.button_Verluste);
            buttonVersetzen = FindViewById<Button>(Resource.Id.button_Versetzen);
            buttonAnomalien = FindViewById<Button>(Resource.Id.button_Anomalien);
            buttonInfo = FindViewById<Button>(Resource.Id.button_Info);
            buttonSave = FindViewById<Button>(Resource.Id.button_save);

            textViewAbsetzdatum = FindViewById<TextView>(Resource.Id.lbl_Geburtsdatum);
            textViewAbgesetzt = FindViewById<TextView>(Resource.Id.lbl_Lebend);
            textViewWeiblich= FindViewById<TextView>(Resource.Id.textView_Tot);
            textViewKommentar1 = FindViewById<TextView>(Resource.Id.lbl_Kommentar1);
            textViewKommentar2 = FindViewById<TextView>(Resource.Id.lbl_Kommentar2);

            textViewBemerkung = FindViewById<TextView>(Resource.Id.lbl_Bemerkung);
            textViewInfo = FindViewById<TextView>(Resource.Id.TextView_Info);
        }

        private void Beschriftung_setzen()
        {

            textViewAbsetzdatum.Text = ModelLocalize.GetString("F_Absetzen_lbl_Absetzdatum");
            textViewAbgesetzt.Text = ModelLocalize.GetString("F_Absetzen_lbl_Ferkel");
            textViewWeiblich.Text = ModelLocalize.GetString("F_Absetzen_lbl_weiblich");
            textViewKommentar1.Text = ModelLocalize.GetString("F_Kommentar_lbl_Kommentar1");
            textViewKommentar2.Text = ModelLocalize.GetString("F_Kommentar_lbl_Kommentar2");
            textViewBemerkung.Text = ModelLocalize.GetString("F_Kommentar_lbl_Bemerkung");

            // Shows today's short date. EventsSetzen later sets the same field from date with the
            // "d" format, and setTierData may replace it with stored data.
            editTextAbsetzdatum.Text = DateTime.Now.ToShortDateString();
            buttonAnomalien.Text = ModelLocalize.GetString("F_Abferkeln_Label_Anomalien");
            buttonVerluste.Text = ModelLocalize.GetString("F_Abferkeln_Label_Verluste");
            buttonVersetzen.Text = ModelLocalize.GetString("F_Abferkeln_Label_Versetzen");

            buttonSave.Text= ModelLocalize.GetString("F_Speichern");
        }

        /// <summary>
        /// Wires all control handlers; it also sets date to today, which the date dialog reads when
        /// it is first built.
        /// </summary>
        private void EventsSetzen()
        {
            // Changing the animal type reloads the sow number suggestions for that type, sorted by
            // Settings.Sort_Auswahl_Absetzen. It stores the choice both persistently and in
            // Settings.SelectBoxTierArt, which Statische_ComboBoxen_fuellen reads to restore it
            // next time.
            spinnerTierCodeArt.ItemSelected += (sender, e) =>
            {
                var spinner = (Spinner)sender;
                string sTierArt = spinner.GetItemAtPosition(e.Position).ToString();
                List<string> liste;

                liste = syteVex.Klassen.SpinnerData.getTierNr(sTierArt, Settings.Sort_Auswahl_Absetzen, "");
                // The list is copied into an array for the ArrayAdapter; an empty list gives an
                // empty suggestion list.
                string[] sFields = new string[liste.Count];

                var i = 0;
                foreach (var val in liste)
                {
                    sFields.SetValue(val, i);
                    i++;
                }
                var adapter = new ArrayAdapter<String>(this, Resource.Layout.CustomAutoCompleteView, sFields);

                autoCompleteTextViewTierNr.Adapter = adapter;

                Settings.setSettings("SelectBoxTierArt", spinnerTierCodeArt.SelectedItem.ToString());
                Settings.SelectBoxTierArt = spinnerTierCodeArt.SelectedItem.ToString();
            };

            #region Tiernr

            // Only Enter on key down loads the sow; every other key stays unhandled, so it is
            // typed normally.
            autoCompleteTextViewTierNr.KeyPress += delegate (object s, View.KeyEventArgs arg)
            {
                arg.Handled = false;
                if (arg.Event.Action == KeyEventActions.Down && arg.KeyCode == Keycode.Enter)
                {
                    setTierData(autoCompleteTextViewTierNr.Text, spinnerTierCodeArt.SelectedItem.ToString());
                    arg.Handled = true;
                }
            };


            // A tap on the focused field clears a typed number when no number was passed in, and
            // on an empty field opens the suggestion list. While Saunr is set a tap does nothing,
            // so the passed number stays.
            autoCompleteTextViewTierNr.Click += (s, arg) =>
            {
                if (autoCompleteTextViewTierNr.HasFocus)
                {
                    // Drop down list anzeigen, wenn keine Saunr mitgegeben wurde
                    if (autoCompleteTextViewTierNr.Text.Trim().Length > 0 && Saunr.Trim().Length == 0)
                    {
                        autoCompleteTextViewTierNr.Text = "";
                    }
                    else
                    {
                        if (Saunr.Trim().Length == 0)
                        {
                            autoCompleteTextViewTierNr.ShowDropDown();
                        }
                    }
                }
            };

            // Picking a suggestion loads that sow at once with the current animal type.
            autoCompleteTextViewTierNr.ItemClick += (sender, e) =>
            {
                setTierData(autoCompleteTextViewTierNr.Text, spinnerTierCodeArt.SelectedItem.ToString());
            };

            // A long press opens a popup whose handler reacts to any item in it by starting the
            // barcode scan.
            autoCompleteTextViewTierNr.LongClick += (s, arg) =>
            {
                PopupMenu menu = new PopupMenu(this, autoCompleteTextViewTierNr);
                menu.Inflate(Resource.Menu.RightSideMenu);
                menu.Menu.FindItem(Resource.Id.action_scan_barcode).SetTitle(ModelLocalize.GetString("F_Button_Scanner"));

                menu.MenuItemClick += async (e, f) =>
                {
                    // Initialize the scanner first so it can track the current orientation
                    scanner = new MobileBarcodeScanner();

                    // Waits for the scan without blocking the UI thread; a scanned text is then
                    // loaded like a typed number, using the spinner's current animal type.
                    var result = await scanner.Scan(mobileBarcodeScanningOptions);
                    if (result != null)
                    {
                        Spinner spinner = FindViewById<Spinner>(Resource.Id.spinner_TierCodeArt);
                        setTierData(result.Text, spinner.SelectedItem.ToString());
                    }
                };
                menu.Show();
            };

            // Gaining focus clears the field unless a number was passed in. In that case Saunr is
            // cleared instead, so the passed number survives the first focus and later focuses
            // clear the field. Losing focus while empty puts sTierNr back, so the last loaded
            // number returns if the field was emptied just by focusing it.
            autoCompleteTextViewTierNr.FocusChange += (sender, e) =>
            {
                if (autoCompleteTextViewTierNr.HasFocus)
                {
                    if (Saunr.Trim().Length == 0)
                    {
                        autoCompleteTextViewTierNr.Text = "";
                    }
                    else
                    {
                        Saunr = "";
                    }
                }
                else
                {
                    if (autoCompleteTextViewTierNr.Text.Trim().Length < 1)
                    {
                        autoCompleteTextViewTierNr.Text = sTierNr;
                    }
                }
            };
            #endregion

            #region Anzahl Ferkel

            // Both branches open the list, so every tap on the focused field shows the count
            // choices.
            autoAbgesetzt.Click += (s, arg) =>
            {
                if (autoAbgesetzt.HasFocus)
                {
                    if (autoAbgesetzt.Text.Trim().Length > 0)
                    {
                        autoAbgesetzt.ShowDropDown();
                    }
                    else
                    {
                        autoAbgesetzt.ShowDropDown();
                    }
                }
            };

            #endregion

            #region Anzahl Ferkel weiblich

            autoWeiblich.Click += (s, arg) =>
            {
                if (autoWeiblich.HasFocus)
                {
                    if (autoWeiblich.Text.Trim().Length > 0)
                    {
                        autoWeiblich.ShowDropDown();
                    }
                    else
                    {
                        autoWeiblich.ShowDropDown();
                    }
                }
            };

            #endregion

            #region Absetzdatum

            // Tapping or focusing the date opens dialog 0, which OnCreateDialog builds as a date
            // picker.
            editTextAbsetzdatum.Click += (e, f) =>
            {
                ShowDialog(0);
            };

            // Datum defaultmässig aktuelles Datum
            date = System.DateTime.Today;
            // Format "d" is the current culture's short date, the same format OnDateSet uses.
            editTextAbsetzdatum.Text = date.ToString("d");

            editTextAbsetzdatum.FocusChange += (sender, e) =>
            {
                if (editTextAbsetzdatum.HasFocus)
                {
                    ShowDialog(0);
                }
            };
            #endregion

            #region "Kommentar1"
            autoKommentar1.Click += (e, f) =>
            {
                if (autoKommentar1.HasFocus)
                {
                    autoKommentar1.ShowDropDown();
                }
            };

            // When the field loses focus, its text is normalised to the K_40 text of the code it
            // names. A plain number such as "07" parses to 7 and becomes CodeToText("7", "K_40").
            // Text like "7 - text" is split at the dash and its leading number is used the same
            // way. Text without a leading number is left as it is.
            autoKommentar1.FocusChange += (s, args) =>
            {
                if (args.HasFocus == false)
                {
                    int iKommnr = 0;

                    if (int.TryParse(autoKommentar1.Text, out iKommnr))
                    {
                        autoKommentar1.Text = Codes.CodeToText(iKommnr.ToString(), "K_40");
                    }
                    else
                    {
                        // IndexOf > 0 requires the dash after the first character, so text
                        // starting with a dash is not split.
                        if (autoKommentar1.Text.IndexOf("-") > 0)
                        {
                            if (int.TryParse(autoKommentar1.Text.Split("-")[0].Trim(), out iKommnr))
                            {
                                autoKommentar1.Text = Codes.CodeToText(iKommnr.ToString(), "K_40");
                            }
                        }
                    }
                }
            };
            #endregion

            #region "Kommentar2"
            autoKommentar2.Click += (e, f) =>
            {
                if (autoKommentar2.HasFocus)
                {
                    autoKommentar2.ShowDropDown();
                }
            };

            // Same normalisation as for Kommentar1, also against code list K_40.
            autoKommentar2.FocusChange += (s, args) =>
            {
                if (args.HasFocus == false)
                {
                    int iKommnr = 0;

                    if (int.TryParse(autoKommentar2.Text, out iKommnr))
                    {
                        autoKommentar2.Text = Codes.CodeToText(iKommnr.ToString(), "K_40");
                    }
                    else
                    {
                        if (autoKommentar2.Text.IndexOf("-") > 0)
                        {
                            if (int.TryParse(autoKommentar2.Text.Split("-")[0].Trim(), out iKommnr))
                            {
                                autoKommentar2.Text = Codes.CodeToText(iKommnr.ToString(), "K_40");
                            }
                        }
                    }
                }
            };
            #endregion

            #region Button "Verluste"
            // Each row button configures VerlusteVersetzenAnomalien through its static fields: the
            // kind to edit, the shared aAbgang list, the ABSETZEN target and the loaded sow
            // number. It then starts that screen. Since the list object is shared, edits made
            // there appear here without copying.
            buttonVerluste.Click += (e, f) =>
                {
                    VerlusteVersetzenAnomalien.sTyp = "Verluste";
                    VerlusteVersetzenAnomalien.aAbgang = aAbgang;
                    VerlusteVersetzenAnomalien.sTarget = ABSETZEN;
                    VerlusteVersetzenAnomalien.sTierNr = sTierNr;

                    // Aktuelle Tiernr an die Klassenvariable Saunr übergeben, damit beim zurückkehren auf diese Form die
                    // aktuelle Tiernr gesetzt ist!!!
                    Absetzen.Saunr = autoCompleteTextViewTierNr.Text;

                    StartActivity(typeof(VerlusteVersetzenAnomalien));
                };
            #endregion

            #region Button "Versetzen"
            // Same hand-over as for losses, with kind "Versetzen".
            buttonVersetzen.Click += (e, f) =>
                {
                    VerlusteVersetzenAnomalien.sTyp = "Versetzen";
                    VerlusteVersetzenAnomalien.aAbgang = aAbgang;
                    VerlusteVersetzenAnomalien.sTarget = ABSETZEN;
                    VerlusteVersetzenAnomalien.sTierNr = sTierNr;

                    // Aktuelle Tiernr an die Klassenvariable Saunr übergeben, damit beim zurückkehren auf diese Form die
                    // aktuelle Tiernr gesetzt ist!!!
                    Absetzen.Saunr = autoCompleteTextViewTierNr.Text;

                    StartActivity(typeof(VerlusteVersetzenAnomalien));
                };
            #endregion

            #region Button "Anomalien"
            // Same hand-over as for losses, with kind "Anomalien".
            buttonAnomalien.Click += (e, f) =>
                {
                    VerlusteVersetzenAnomalien.sTyp = "Anomalien";
                    VerlusteVersetzenAnomalien.aAbgang = aAbgang;
                    VerlusteVersetzenAnomalien.sTarget = ABSETZEN;
                    VerlusteVersetzenAnomalien.sTierNr = sTierNr;

                    // Aktuelle Tiernr an die Klassenvariable Saunr übergeben, damit beim zurückkehren auf diese Form die
                    // aktuelle Tiernr gesetzt ist!!!
                    Absetzen.Saunr = autoCompleteTextViewTierNr.Text;

                    StartActivity(typeof(VerlusteVersetzenAnomalien));
                };
            #endregion

            #region "Speichern"
            // Validation before saving. No loaded sow (empty DsaId) or an empty weaned count shows
            // an error and stops. Otherwise Ferkelbilanz checks the piglet balance and saves
            // either directly or after the user confirms a balancing row.
            buttonSave.Click += (e, f) =>
            {
                // RequestFocus Bemerkung nur um Kommentar1 zu übernehmen
                editTextBemerkung.RequestFocus();
                editTextBemerkung.RequestFocusFromTouch();

                if (DsaId.Length < 1)
                {
                    MessageBox.showMessage(this,
                        ModelLocalize.GetString("F_Fehler"),
                        ModelLocalize.GetString("F_Abferkeln_Fehlermeldung_KeineSau"),
                       ModelLocalize.GetString("F_OK"),
                       delegate { });
                }
                else if (autoAbgesetzt.Text.ToString().Length < 1)
                {
                    MessageBox.showMessage(this,
                        ModelLocalize.GetString("F_Fehler"),
                        ModelLocalize.GetString("F_Absetzen_Fehlermeldung_lebend"),
                       ModelLocalize.GetString("F_OK"),
                       delegate { });
                }
                else
                {
                    // Only non-empty text is guaranteed here; Ferkelbilanz parses the count with
                    // Convert.ToInt16, which throws for text that is not a number.
                    Ferkelbilanz(DsaId);
                }
            };
            #endregion

            #region Button Info (Menü)
            buttonInfo.Click += (sender, e) =>
            {
                // buttonInfo_Clicked receives the number field and the spinner, so it works with
                // the sow currently entered.
                buttonInfo_Clicked(autoCompleteTextViewTierNr, spinnerTierCodeArt);
            };
            #endregion
        }

        /// <summary>
        /// Fills the spinner and the pick lists; it runs after EventsSetzen so that selecting the
        /// stored animal type reaches the spinner handler.
        /// </summary>
        private void Statische_ComboBoxen_fuellen()
        {
            #region sTierCodeArt definieren
            var tierCodeArt = new ArrayAdapter<string>(this, Resource.Layout.SpinnerMultilineItem, syteVex.Klassen.SpinnerData.getTierCodeArt());
            tierCodeArt.SetDropDownViewResource(Resource.Layout.CustomAutoCompleteView);
            spinnerTierCodeArt.Adapter = tierCodeArt;
            // Preselects the animal type stored in Settings.SelectBoxTierArt by looking up its
            // position in the spinner.
            spinnerTierCodeArt.SetSelection(syteVex.Droid.Klassen.SpinnerData.getSelectedPosition(spinnerTierCodeArt, Settings.SelectBoxTierArt));
            #endregion

            #region Initialisieren der TierNr AutoCompleteBox
            var tierNr = new ArrayAdapter<string>(this, Resource.Layout.SpinnerMultilineItem, syteVex.Klassen.SpinnerData.getTierNr("", Settings.Sort_Auswahl_Absetzen, ""));
            tierNr.SetDropDownViewResource(Resource.Layout.CustomAutoCompleteView);
            #endregion

            #region Auswahl Anzahl Ferkel
            // The same count list backs both the weaned and the female count fields, each through
            // its own adapter.
            var apFerkelAuswahl = syteVex.Klassen.SpinnerData.getAnzahlAuswahlFerkel();
            var caAutoAbgesetzt = new ArrayAdapter<string>(this, Resource.Layout.CustomAutoCompleteView, apFerkelAuswahl);
            autoAbgesetzt.Adapter = caAutoAbgesetzt;
            var caAutoWeiblich = new ArrayAdapter<string>(this, Resource.Layout.CustomAutoCompleteView, apFerkelAuswahl);
            autoWeiblich.Adapter = caAutoWeiblich;
            #endregion

            #region Kommentare
            // Both comment fields offer the same choices from
            // ModelViewAbsetzen.getKommentar(true), each through its own adapter.
            List<string> arrKommentare = ModelViewAbsetzen.getKommentar(true);
            var caKommentar1 = new ArrayAdapter<string>(this, Resource.Layout.CustomAutoCompleteView, arrKommentare);
            autoKommentar1.Adapter = caKommentar1;
            var caKommentar2 = new ArrayAdapter<string>(this, Resource.Layout.CustomAutoCompleteView, arrKommentare);
            autoKommentar2.Adapter = caKommentar2;
            #endregion

            // Initialisieren der Tabelle am Ende, weil sie in anderen Methoden geladen wird und deshalb bereits gefüllt sind
            // Aufruf von ausserhalb, enthält dann die gesamte mitgegebene Zeile
            if (Saunr.Length == 0 && autoCompleteTextViewTierNr.Text.Length == 0)
                aAbgang.Clear();
        }


        /// <summary>
        /// Called by the date picker; it stores the picked date and shows it in the short "d"
        /// format.
        /// </summary>
        private void OnDateSet(object sender, DatePickerDialog.DateSetEventArgs e)
        {
            date = e.Date;
            editTextAbsetzdatum.Text = date.ToString("d");
        }

        /// <summary>
        /// Only id 0 is known; any other id returns null and no dialog is shown.
        /// </summary>
        protected override Dialog OnCreateDialog(int id)
        {
            switch (id)
            {
                case 0:

                    // DatePickerDialog counts months from 0 while DateTime counts from 1, so March
                    // (Month 3) is passed as 2. Android builds a managed dialog only on the first
                    // ShowDialog for an id and reuses it later, so the picker opens on date as it
                    // was at that first call.
                    var dateDialog = new DatePickerDialog(this, OnDateSet,
                       date.Year, date.Month - 1, date.Day);
                    // The calendar view is shown instead of the spinner wheels.
                    dateDialog.DatePicker.CalendarViewShown = true;
                    dateDialog.DatePicker.SpinnersShown = false;
                    return dateDialog;
            }
            return null;
        }

        /// <summary>
        /// Loads one sow. It resolves the internal id, fills the form from farrowing data, a stored
        /// weaning record and pending entries in valtedor_vorgaenge, and collects losses, transfers
        /// and anomalies into aAbgang. It then checks the sow's status before moving focus. Later
        /// sources overwrite earlier ones, so the order of the blocks decides which value is shown.
        /// </summary>
        private void setTierData(string tierId, string typId)
        {
            // The entered or scanned text is normalised by Tier.getTierId; that value is what the
            // field and title show from here on.
            tierId = Tier.getTierId(tierId);

            // Tiernummer merken für ggf. notwendige spätere Verwendung
            sTierNr = tierId;
            Title = sTitel + " SauNr " + sTierNr;

            String sSQL = "";
            bool abferkelnData = false;           // merkt sich, wenn sachen aus den abferkelndaten reingeladen wurden...

            DsaId = Tier.getDsaId(tierId, typId);

            // An empty id means no sow of this number and type was found. The form is then
            // cleared, including Saunr and aAbgang, and disabled.
            if (DsaId.Length < 1)
            {
                MessageBox.showMessage(this,
                       ModelLocalize.GetString("F_Fehler"),
                       ModelLocalize.GetString("F_Tierinformationen_KeinTierGefunden"),
                        ModelLocalize.GetString("F_OK"),
                       delegate { });
                felderLeeren();
                felderDisablen();

            }
            else
            {
                // Found: the data fields and aAbgang are reset before loading, so rows of an
                // earlier sow never mix with this one; the number field keeps the resolved number.
                autoCompleteTextViewTierNr.Text = tierId;
                felderLeerenDaten();
                felderEnablen();
                #region Abferkeln
                // The live-born count from farrowing seeds both the weaned count field and
                // lebGeboren; without a farrowing row the field is empty and lebGeboren is "0".
                sSQL = "SELECT leb FROM valtedor_abf WHERE DSaID='" + DsaId + "'";
                DataTable dt = Datenbank.getData(sSQL);
                if (dt.Rows.Count > 0)
                {
                    autoAbgesetzt.Text = dt.Rows[0].ItemArray[0].ToString();

                    lebGeboren = dt.Rows[0].ItemArray[0].ToString();
                }
                else
                {
                    autoAbgesetzt.Text = "";
                    lebGeboren = "0";
                }

                #endregion

                #region Absetzen
                // A stored weaning record replaces the matching fields only where its column is
                // not blank, in the order Absdat, abs, absw, AKom1, Akom2, ABem. Comment codes
                // become their K_40 texts. The date goes through Convert.ToDateTime and the
                // default ToString, so it shows a time part, unlike the "d" format of the picker.
                sSQL = "SELECT Absdat,abs,absw,AKom1,Akom2,ABem from valtedor_abs WHERE DSaID='" + DsaId + "'";
                dt = Datenbank.getData(sSQL);
                if (dt.Rows.Count > 0)
                {
                    if (dt.Rows[0].ItemArray[0].ToString().Trim().Length > 0)
                    {
                        editTextAbsetzdatum.Text = Convert.ToDateTime(dt.Rows[0].ItemArray[0].ToString()).ToString();
                    }
                    if (dt.Rows[0].ItemArray[1].ToString().Trim().Length > 0)
                    {
                        autoAbgesetzt.Text = dt.Rows[0].ItemArray[1].ToString();
                    }
                    if (dt.Rows[0].ItemArray[2].ToString().Trim().Length > 0)
                    {
                        autoWeiblich.Text = dt.Rows[0].ItemArray[2].ToString();
                    }
                    if (dt.Rows[0].ItemArray[3].ToString().Trim().Length > 0)
                    {
                        autoKommentar1.Text = Codes.CodeToText(dt.Rows[0].ItemArray[3].ToString(),"K_40");
                    }
                    if (dt.Rows[0].ItemArray[4].ToString().Trim().Length > 0)
                    {
                        autoKommentar2.Text = Codes.CodeToText(dt.Rows[0].ItemArray[4].ToString(), "K_40");
                    }
                    if (dt.Rows[0].ItemArray[5].ToString().Trim().Length > 0)
                    {
                        editTextBemerkung.Text = dt.Rows[0].ItemArray[5].ToString();
                    }
                    // A sow with a stored weaning record has its inputs disabled; the Info button
                    // is re-enabled further down.
                    felderDisablen();
                }
                #endregion

                #region Verluste aus Abferkelndaten einlesen
                // The 20 columns are ten pairs of count and loss code, read with j stepping by
                // two: j = 0 takes Verl1Anz and Verl1Code, and j = 18 takes Verl10Anz and
                // Verl10Code. Pairs whose count is blank or "0" are skipped. The others become
                // loss rows with the V_01 text shown, the code kept as value, and bSave true.
                sSQL = "SELECT Verl1Anz,Verl1Code,Verl2Anz,Verl2Code,Verl3Anz,Verl3Code,Verl4Anz,Verl4Code,Verl5Anz,Verl5Code,Verl6Anz,Verl6Code,Verl7Anz,Verl7Code,Verl8Anz,Verl8Code,Verl9Anz,Verl9Code,Verl10Anz,Verl10Code from valtedor_verl WHERE DSaID='" + DsaId + "'";
                dt = Datenbank.getData(sSQL);
                if (dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        for (int j = 0; j < 20; j = j + 2)
                        {
                            if (dt.Rows[i].ItemArray[j].ToString().Trim().Length > 0)
                            {
                                if (dt.Rows[i].ItemArray[j].ToString().Trim() != "0")
                                {
                                    addRowToTableAbgang(ModelLocalize.GetString("F_Abferkeln_Label_Verluste"),
                                    dt.Rows[i].ItemArray[j].ToString(),
                                    Codes.CodeToText(dt.Rows[i].ItemArray[j + 1].ToString(), "V_01"),
                                    dt.Rows[i].ItemArray[j + 1].ToString(), "", true);
                                }
                            }
                        }
                    }
                }

                #endregion

                #region Versetzen aus Abferkelndaten einlesen
                // Transfer pairs hold a count and an internal sow id. The id goes in as both shown
                // text and value, and addRowToTableAbgang turns the shown part into a sow number.
                sSQL = "SELECT Vers1Anz,Vers1SauIntern,Vers2Anz,Vers2SauIntern,Vers3Anz,Vers3SauIntern,Vers4Anz,Vers4SauIntern,Vers5Anz,Vers5SauIntern,Vers6Anz,Vers6SauIntern,Vers7Anz,Vers7SauIntern,Vers8Anz,Vers8SauIntern,Vers9Anz,Vers9SauIntern,Vers10Anz,Vers10SauIntern from valtedor_vers WHERE DSaID='" + DsaId + "'";
                dt = Datenbank.getData(sSQL);
                if (dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        for (int j = 0; j < 20; j = j + 2)
                        {
                            if (dt.Rows[i].ItemArray[j].ToString().Trim().Length > 0)
                            {
                                if (dt.Rows[i].ItemArray[j].ToString().Trim() != "0")
                                {
                                    addRowToTableAbgang(ModelLocalize.GetString("F_Abferkeln_Label_Versetzen"),
                                    dt.Rows[i].ItemArray[j].ToString(),
                                    dt.Rows[i].ItemArray[j + 1].ToString(),
                                    dt.Rows[i].ItemArray[j + 1].ToString(), "", true);
                                }
                            }
                        }
                    }
                }
                #endregion

                #region Anomalien aus Abferkelndaten einlesen
                // Anomaly pairs are shown with code list A_01 and otherwise follow the loss
                // pattern.
                sSQL = "SELECT Anom1Anz,Anom1Code,Anom2Anz,Anom2Code,Anom3Anz,Anom3Code,Anom4Anz,Anom4Code,Anom5Anz,Anom5Code,Anom6Anz,Anom6Code,Anom7Anz,Anom7Code,Anom8Anz,Anom8Code,Anom9Anz,Anom9Code,Anom10Anz,Anom10Code from valtedor_Anom WHERE DSaID='" + DsaId + "'";
                dt = Datenbank.getData(sSQL);
                if (dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        for (int j = 0; j < 20; j = j + 2)
                        {
                            if (dt.Rows[i].ItemArray[j].ToString().Trim().Length > 0)
                            {
                                if (dt.Rows[i].ItemArray[j].ToString().Trim() != "0")
                                {
                                    addRowToTableAbgang(ModelLocalize.GetString("F_Abferkeln_Label_Anomalien"),
                                    dt.Rows[i].ItemArray[j].ToString(),
                                    Codes.CodeToText(dt.Rows[i].ItemArray[j + 1].ToString(), "A_01"),
                                    dt.Rows[i].ItemArray[j + 1].ToString(), "", true);
                                }
                            }
                        }
                    }
                }

                #endregion

                #region PrÜfung, ob abferkeln abgeschlossen ist
                // abferkelnData becomes true when a pending Abferkeln entry exists for this sow;
                // the status check at the end is then skipped.
                dt = Datenbank.getData("SELECT Para1 from valtedor_vorgaenge WHERE Para4='" + DsaId + "' AND Para1='Abferkeln'");
                if (dt.Rows.Count > 0)
                {
                    abferkelnData = true;
                }

                #endregion

                #region Korrekturen aus Absetzen einlesen
                // Gleicher SQL wie oben für Verluste
                // aber Flag abferkelnData wird auf false gesetzt wegen CalcDod!!!! (Feld in der Gesundheit)
                sSQL = "SELECT Para5,Para6,Para7,Para8,Para9,Para10,Para11,Para12,Para13,Para14 FROM valtedor_vorgaenge where Para1='Verluste' AND Para4='" + DsaId + "'";
                dt = Datenbank.getData(sSQL);
                if (dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        for (int j = 0; j < 10; j = j + 2)
                        {
                            if (dt.Rows[i].ItemArray[j].ToString().Trim().Length > 0)
                            {
                                if (dt.Rows[i].ItemArray[j].ToString().Trim() != "0")
                                {
                                    addRowToTableAbgang(ModelLocalize.GetString("F_Abferkeln_Label_Verluste"),
                                    dt.Rows[i].ItemArray[j].ToString(),
                                    Codes.CodeToText(dt.Rows[i].ItemArray[j + 1].ToString(), "V_01"),
                                    dt.Rows[i].ItemArray[j + 1].ToString(), "",  false);
                                }
                            }
                        }
                    }
                }
                // Korrektur Versetzen aus Vorgänge
                sSQL = "SELECT Para5,Para6,Para7,Para8,Para9,Para10,Para11,Para12,Para13,Para14 FROM valtedor_vorgaenge where Para1='Versetzen' AND Para4='" + DsaId + "'";
                // Pending transfers of this sow are read the same way, with the internal sow id as
                // both shown text and value.
                dt = Datenbank.getData(sSQL);
                if (dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        for (int j = 0; j < 10; j = j + 2)
                        {
                            if (dt.Rows[i].ItemArray[j].ToString().Trim().Length > 0)
                            {
                                if (dt.Rows[i].ItemArray[j].ToString().Trim() != "0")
                                {
                                    addRowToTableAbgang(ModelLocalize.GetString("F_Abferkeln_Label_Versetzen"),
                                    dt.Rows[i].ItemArray[j].ToString(),
                                    dt.Rows[i].ItemArray[j + 1].ToString(),
                                    dt.Rows[i].ItemArray[j + 1].ToString(), "", false);
                                }
                            }
                        }
                    }
                }
                // Korrektur Anomalien aus Vorgänge
                sSQL = "SELECT Para5,Para6,Para7,Para8,Para9,Para10,Para11,Para12,Para13,Para14 FROM valtedor_vorgaenge where Para1='Anomalien' AND Para4='" + DsaId + "'";
                // Pending anomalies, again five pairs, shown with their A_01 texts.
                dt = Datenbank.getData(sSQL);
                if (dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        for (int j = 0; j < 10; j = j + 2)
                        {
                            if (dt.Rows[i].ItemArray[j].ToString().Trim().Length > 0)
                            {
                                if (dt.Rows[i].ItemArray[j].ToString().Trim() != "0")
                                {
                                    addRowToTableAbgang(ModelLocalize.GetString("F_Abferkeln_Label_Anomalien"),
                                    dt.Rows[i].ItemArray[j].ToString(),
                                    Codes.CodeToText(dt.Rows[i].ItemArray[j + 1].ToString(), "A_01"),
                                    dt.Rows[i].ItemArray[j + 1].ToString(), "", false);
                                }
                            }
                        }
                    }
                }

                // Korrektur Absetzen aus Vorgänge
                sSQL = "SELECT Para5,Para6,Para7,Para8,Para9,Para10 FROM valtedor_vorgaenge where Para1='Absetzen' AND Para4='" + DsaId + "'";
                dt = Datenbank.getData(sSQL);
                if (dt.Rows.Count > 0)
                {
                    editTextAbsetzdatum.Text = dt.Rows[0].ItemArray[0].ToString();
                    autoAbgesetzt.Text = dt.Rows[0].ItemArray[1].ToString();
                    autoWeiblich.Text = dt.Rows[0].ItemArray[2].ToString();
                    autoKommentar1.Text = Codes.CodeToText(dt.Rows[0].ItemArray[3].ToString(),"K_40");
                    autoKommentar2.Text = Codes.CodeToText(dt.Rows[0].ItemArray[4].ToString(), "K_40");
                    editTextBemerkung.Text = dt.Rows[0].ItemArray[5].ToString();
                }

                // Versetzte Tiere als Zusetzer eintragen
                sSQL = "SELECT Para5,Para6,Para4 FROM valtedor_vorgaenge where Para1='Versetzen' and Para6='" + DsaId + "'"; // überall wo die Sau in Para6 ist als Zusetzer eintragen
                dt = Datenbank.getData(sSQL);
                if (dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // The count column must hold a number; Convert.ToInt16 throws on blank
                        // text.
                        int iAnzahl = Convert.ToInt16(dt.Rows[i].ItemArray[0].ToString().Trim());
                        iAnzahl *= -1;
                        // Zeile nur anhängen, wenn sie noch nicht in aAbgang enthalten ist 
                        if (!ModelVersetzen.checkVersetzenDoppelt(iAnzahl,dt.Rows[i].ItemArray[2].ToString(),aAbgang))
                        {
                            addRowToTableAbgang(ModelLocalize.GetString("F_Abferkeln_Label_Versetzen"),
                            iAnzahl.ToString(),
                            dt.Rows[i].ItemArray[2].ToString(),
                            dt.Rows[i].ItemArray[2].ToString(), "", false);
                        }
                    }
                }

                // The same target lookup repeats for each count and target pair of a pending
                // transfer: Para7/Para8 here, then Para9/Para10 and onward up to Para21/Para22,
                // each negating the count beside the matched column.
                sSQL = "SELECT Para7,Para8,Para4 FROM valtedor_vorgaenge where Para1='Versetzen' and Para8='" + DsaId + "'"; // überall wo die Sau in Para8 ist als Zusetzer eintragen
                dt = Datenbank.getData(sSQL);
                if (dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        int iAnzahl;
                        iAnzahl = Convert.ToInt16(dt.Rows[i].ItemArray[0].ToString().Trim());
                        iAnzahl *= -1; //unbedingt negieren weil es immer noch als negativ betrachtet wird

                        // Zeile nur anhängen, wenn sie noch nicht in aAbgang enthalten ist 

                        if (!ModelVersetzen.checkVersetzenDoppelt(iAnzahl, dt.Rows[i].ItemArray[2].ToString(), aAbgang))
                        {
                            addRowToTableAbgang(ModelLocalize.GetString("F_Abferkeln_Label_Versetzen"),
                            iAnzahl.ToString(),
                            dt.Rows[i].ItemArray[2].ToString(),
                            dt.Rows[i].ItemArray[2].ToString(), "", false);
                        }
                    }
                }


                sSQL = "SELECT Para9,Para10,Para4 FROM valtedor_vorgaenge where Para1='Versetzen' and Para10='" + DsaId + "'"; // überall wo die Sau in Para10 ist als Zusetzer eintragen
                dt = Datenbank.getData(sSQL);
                if (dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        int iAnzahl;
                        iAnzahl = Convert.ToInt16(dt.Rows[i].ItemArray[0].ToString().Trim());
                        iAnzahl *= -1; //unbedingt negieren weil es immer noch als negativ betrachtet wird
                                       // Zeile nur anhängen, wenn sie noch nicht in aAbgang enthalten ist 
                        if (!ModelVersetzen.checkVersetzenDoppelt(iAnzahl, dt.Rows[i].ItemArray[2].ToString(), aAbgang))
                        {
                            addRowToTableAbgang(ModelLocalize.GetString("F_Abferkeln_Label_Versetzen"),
                            iAnzahl.ToString(),
                            dt.Rows[i].ItemArray[2].ToString(),
                            dt.Rows[i].ItemArray[2].ToString(), "", false);
                        }
                    }
                }


                sSQL = "SELECT Para11,Para12,Para4 FROM valtedor_vorgaenge where Para1='Versetzen' and Para12='" + DsaId + "'"; // überall wo die Sau in Para12 ist als Zusetzer eintragen
                dt = Datenbank.getData(sSQL);
                if (dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        int iAnzahl;
                        iAnzahl = Convert.ToInt16(dt.Rows[i].ItemArray[0].ToString().Trim());
                        iAnzahl *= -1; //unbedingt negieren weil es immer noch als negativ betrachtet wird
                            // Zeile nur anhängen, wenn sie noch nicht in aAbgang enthalten ist 
                        if (!ModelVersetzen.checkVersetzenDoppelt(iAnzahl, dt.Rows[i].ItemArray[2].ToString(), aAbgang))
                        {
                            addRowToTableAbgang(ModelLocalize.GetString("F_Abferkeln_Label_Versetzen"),
                            iAnzahl.ToString(),
                            dt.Rows[i].ItemArray[2].ToString(),
                            dt.Rows[i].ItemArray[2].ToString(), "", false);
                        }
                    }
                }


                sSQL = "SELECT Para13,Para14,Para4 FROM valtedor_vorgaenge where Para1='Versetzen' and Para14='" + DsaId + "'"; // überall wo die Sau in Para14 ist als Zusetzer eintragen
                dt = Datenbank.getData(sSQL);
                if (dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        int iAnzahl;
                        iAnzahl = Convert.ToInt16(dt.Rows[i].ItemArray[0].ToString().Trim());
                        iAnzahl *= -1; //unbedingt negieren weil es immer noch als negativ betrachtet wird
                                       // Zeile nur anhängen, wenn sie noch nicht in aAbgang enthalten ist 
                        if (!ModelVersetzen.checkVersetzenDoppelt(iAnzahl, dt.Rows[i].ItemArray[2].ToString(), aAbgang))
                        {
                            addRowToTableAbgang(ModelLocalize.GetString("F_Abferkeln_Label_Versetzen"),
                            iAnzahl.ToString(),
                            dt.Rows[i].ItemArray[2].ToString(),
                            dt.Rows[i].ItemArray[2].ToString(), "", false);
                        }
                    }
                }

                sSQL = "SELECT Para15,Para16,Para4 FROM valtedor_vorgaenge where Para1='Versetzen' and Para16='" + DsaId + "'"; // überall wo die Sau in Para16 ist als Zusetzer eintragen
                dt = Datenbank.getData(sSQL);
                if (dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        int iAnzahl;
                        iAnzahl = Convert.ToInt16(dt.Rows[i].ItemArray[0].ToString().Trim());
                        iAnzahl *= -1; //unbedingt negieren weil es immer noch als negativ betrachtet wird
                                       // Zeile nur anhängen, wenn sie noch nicht in aAbgang enthalten ist 
                        if (!ModelVersetzen.checkVersetzenDoppelt(iAnzahl, dt.Rows[i].ItemArray[2].ToString(), aAbgang))
                        {
                            addRowToTableAbgang(ModelLocalize.GetString("F_Abferkeln_Label_Versetzen"),
                            iAnzahl.ToString(),
                            dt.Rows[i].ItemArray[2].ToString(),
                            dt.Rows[i].ItemArray[2].ToString(), "", false);
                        }
                    }
                }

                sSQL = "SELECT Para17,Para18,Para4 FROM valtedor_vorgaenge where Para1='Versetzen' and Para18='" + DsaId + "'"; // überall wo die Sau in Para18 ist als Zusetzer eintragen
                dt = Datenbank.getData(sSQL);
                if (dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        int iAnzahl;
                        iAnzahl = Convert.ToInt16(dt.Rows[i].ItemArray[0].ToString().Trim());
                        iAnzahl *= -1; //unbedingt negieren weil es immer noch als negativ betrachtet wird
                                       // Zeile nur anhängen, wenn sie noch nicht in aAbgang enthalten ist 
                        if (!ModelVersetzen.checkVersetzenDoppelt(iAnzahl, dt.Rows[i].ItemArray[2].ToString(), aAbgang))
                        {
                            addRowToTableAbgang(ModelLocalize.GetString("F_Abferkeln_Label_Versetzen"),
                            iAnzahl.ToString(),
                            dt.Rows[i].ItemArray[2].ToString(),
                            dt.Rows[i].ItemArray[2].ToString(), "", false);
                        }
                    }
                }

                sSQL = "SELECT Para19,Para20,Para4 FROM valtedor_vorgaenge where Para1='Versetzen' and Para20='" + DsaId + "'"; // überall wo die Sau in Para20 ist als Zusetzer eintragen
                dt = Datenbank.getData(sSQL);
                if (dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        int iAnzahl;
                        iAnzahl = Convert.ToInt16(dt.Rows[i].ItemArray[0].ToString().Trim());
                        iAnzahl *= -1; //unbedingt negieren weil es immer noch als negativ betrachtet wird
                                       // Zeile nur anhängen, wenn sie noch nicht in aAbgang enthalten ist 
                        if (!ModelVersetzen.checkVersetzenDoppelt(iAnzahl, dt.Rows[i].ItemArray[2].ToString(), aAbgang))
                        {
                            addRowToTableAbgang(ModelLocalize.GetString("F_Abferkeln_Label_Versetzen"),
                            iAnzahl.ToString(),
                            dt.Rows[i].ItemArray[2].ToString(),
                            dt.Rows[i].ItemArray[2].ToString(), "", false);
                        }
                    }
                }

                sSQL = "SELECT Para21,Para22,Para4 FROM valtedor_vorgaenge where Para1='Versetzen' and Para22='" + DsaId + "'"; // überall wo die Sau in Para22 ist als Zusetzer eintragen
                dt = Datenbank.getData(sSQL);
                if (dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        int iAnzahl;
                        iAnzahl = Convert.ToInt16(dt.Rows[i].ItemArray[0].ToString().Trim());
                        iAnzahl *= -1; //unbedingt negieren weil es immer noch als negativ betrachtet wird
                                       // Zeile nur anhängen, wenn sie noch nicht in aAbgang enthalten ist 
                        if (!ModelVersetzen.checkVersetzenDoppelt(iAnzahl, dt.Rows[i].ItemArray[2].ToString(), aAbgang))
                        {
                            addRowToTableAbgang(ModelLocalize.GetString("F_Abferkeln_Label_Versetzen"),
                            iAnzahl.ToString(),
                            dt.Rows[i].ItemArray[2].ToString(),
                            dt.Rows[i].ItemArray[2].ToString(), "", false);
                        }
                    }
                }




                // Without a pending farrowing entry, the sow's Status_aktuell in valtedor_stammsau
                // decides whether weaning can be entered. Statuses "1", "2", "3" and "5" show the
                // message named by their key, disable the inputs and return focus to the number
                // field. Status "4", or no status row, moves focus to the weaned count.
                if (!abferkelnData)
                {
                    DataTable dtx = Datenbank.getData("SELECT Status_aktuell from valtedor_stammsau where DSaID='" + DsaId + "'");
                    if (dtx.Rows.Count > 0)
                    {
                        if (dtx.Rows[0].ItemArray[0].ToString().Trim() == "1")
                        {
                            MessageBox.showMessage(this,
                                ModelLocalize.GetString("F_Fehler"),
                                ModelLocalize.GetString("Filter_nicht_moeglicher_Aufruf_Zuchtlaufer"),
                                ModelLocalize.GetString("F_OK"),
                                delegate { });
                            felderDisablen();
                            autoCompleteTextViewTierNr.RequestFocus();
                        }
                        else if (dtx.Rows[0].ItemArray[0].ToString().Trim() == "2")
                        {
                            MessageBox.showMessage(this,
                                ModelLocalize.GetString("F_Fehler"),
                                ModelLocalize.GetString("Filter_nicht_moeglicher_Aufruf_Abgesetzt"),
                                ModelLocalize.GetString("F_OK"),
                                delegate { });
                            felderDisablen();
                            autoCompleteTextViewTierNr.RequestFocus();
                        }
                        else if (dtx.Rows[0].ItemArray[0].ToString().Trim() == "3")
                        {
                            MessageBox.showMessage(this,
                                ModelLocalize.GetString("F_Fehler"),
                                ModelLocalize.GetString("Filter_nicht_moeglicher_Aufruf_Belegt"),
                                ModelLocalize.GetString("F_OK"),
                                delegate { });
                            felderDisablen();
                            autoCompleteTextViewTierNr.RequestFocus();
                        }
                        else if (dtx.Rows[0].ItemArray[0].ToString().Trim() == "4")
                        {
                            autoAbgesetzt.RequestFocusFromTouch();
                        }
                        else if (dtx.Rows[0].ItemArray[0].ToString().Trim() == "5")
                        {
                            MessageBox.showMessage(this,
                                ModelLocalize.GetString("F_Fehler"),
                                ModelLocalize.GetString("F_Abferkeln_Fehlermeldung_KeineSau"),
                                ModelLocalize.GetString("F_OK"),
                                (e1, args1) => { });
                            felderDisablen();
                            autoCompleteTextViewTierNr.RequestFocus();
                        }
                    }
                    else
                    {
                        autoAbgesetzt.RequestFocusFromTouch();
                    }
                }
                else
                {
                    // With a pending farrowing entry the status is not checked and input continues
                    // at the weaned count.
                    autoAbgesetzt.RequestFocusFromTouch();
                }
                #endregion

                // Ausgabe der berechneten Zahlen im Infofeld (bereits verfügbare Tierdaten verwenden)
                Eintrag_InfoFelder();

                // Dropdown im AutoTierNr-Feld ausblenden
                autoCompleteTextViewTierNr.DismissDropDown();

                // Info-Button wird hier aktiviert in Disable, also auch Enable!!!
                buttonInfo.Enabled = true;

                // Hides the soft keyboard for the focused view once loading is done.
                var inputMethodManager = (InputMethodManager)GetSystemService(InputMethodService);
                inputMethodManager.HideSoftInputFromWindow(CurrentFocus.WindowToken, HideSoftInputFlags.NotAlways);
            }
        }

        /// <summary>
        /// Writes the form back. It first deletes the pending Absetzen, Anomalien, Verluste and
        /// Versetzen entries of this sow, then packs aAbgang into at most nine [count, value] pairs
        /// per kind. For each kind it deletes the base table row and, if pairs exist, rewrites it
        /// through the matching SQL generator. The weaning record is always rewritten, and
        /// afterwards the form is cleared and disabled.
        /// </summary>
        private void Daten_Abspeichern()
        {

            #region alle Tabellen löschen
            String sSQL = "";
            sSQL = "DELETE from valtedor_vorgaenge WHERE Para4='" + DsaId + "' AND Para1='Absetzen'";
            Datenbank.setData(sSQL);
            sSQL = "DELETE from valtedor_vorgaenge WHERE Para4='" + DsaId + "' AND Para1='Anomalien'";
            Datenbank.setData(sSQL);
            sSQL = "DELETE from valtedor_vorgaenge WHERE Para4='" + DsaId + "' AND Para1='Verluste'";
            Datenbank.setData(sSQL);
            sSQL = "DELETE from valtedor_vorgaenge WHERE Para4='" + DsaId + "' AND Para1='Versetzen'";
            Datenbank.setData(sSQL);
            #endregion

            #region Verluste, Versetzen, Anomalien aufbereiten

            // Nine slots per kind, each holding the count from row column 1 and the value from row
            // column 3; the shown text in column 2 is not stored.
            string[,] sVerluste = new string[9, 2];
            string[,] sVersetzen = new string[9, 2];
            string[,] sAnomalien = new string[9, 2];

            for (int i = 0; i < 5; i++)
            {
                sVerluste[i, 0] = "";
                sVerluste[i, 1] = "";
                sVersetzen[i, 0] = "";
                sVersetzen[i, 1] = "";
                sAnomalien[i, 0] = "";
                sAnomalien[i, 1] = "";
            }

            int iVerluste, iVersetzen, iAnomalien;
            iVerluste = 0;
            iVersetzen = 0;
            iAnomalien = 0;

            // Rows are sorted by comparing column 0 with the localized labels. Rows past the ninth
            // of a kind are not stored, and rows with any other label are ignored. Example: loss
            // rows "2"/"12" and "1"/"5" give sVerluste[0] = {"2","12"} and sVerluste[1] =
            // {"1","5"}.
            for (int i = 0; i < aAbgang.Count; i++)
            {
                if (aAbgang[i][0].ToString().Trim() == ModelLocalize.GetString("F_Abferkeln_Label_Verluste").Trim() && iVerluste < 9)
                {
                    sVerluste[iVerluste, 0] = aAbgang[i][1].ToString().Trim();
                    sVerluste[iVerluste, 1] = aAbgang[i][3].ToString().Trim();
                    iVerluste += 1;
                }
                else if (aAbgang[i][0].ToString().Trim() == ModelLocalize.GetString("F_Abferkeln_Label_Versetzen").Trim() && iVersetzen < 9)
                {
                    sVersetzen[iVersetzen, 0] = aAbgang[i][1].ToString().Trim();
                    sVersetzen[iVersetzen, 1] = aAbgang[i][3].ToString().Trim();
                    iVersetzen += 1;
                }
                else if (aAbgang[i][0].ToString().Trim() == ModelLocalize.GetString("F_Abferkeln_Label_Anomalien").Trim() && iAnomalien < 9)
                {
                    sAnomalien[iAnomalien, 0] = aAbgang[i][1].ToString().Trim();
                    sAnomalien[iAnomalien, 1] = aAbgang[i][3].ToString().Trim();
                    iAnomalien += 1;
                }
            }

            #endregion

            #region Wenn Versetzen vorhanden -> Versetzen schreiben
            // The base transfer row is deleted even when no transfers remain, so removing all
            // transfer rows clears it; a new row is generated only when at least one pair exists.
            Datenbank.setData("DELETE from valtedor_vers where DSaID=" + DsaId);
            if (iVersetzen > 0)
            {
                Datenbank.setData("DELETE from valtedor_vorgaenge where Para1='Versetzen' AND Para4=" + DsaId);
                Datenbank.setData(
                        Datenbank.Versetzen_SQL_Generieren(
                        DsaId,
                        sVersetzen[0, 0],
                        sVersetzen[0, 1],
                        sVersetzen[1, 0],
                        sVersetzen[1, 1],
                        sVersetzen[2, 0],
                        sVersetzen[2, 1],
                        sVersetzen[3, 0],
                        sVersetzen[3, 1],
                        sVersetzen[4, 0],
                        sVersetzen[4, 1],
                        sVersetzen[5, 0],
                        sVersetzen[5, 1],
                        sVersetzen[6, 0],
                        sVersetzen[6, 1],
                        sVersetzen[7, 0],
                        sVersetzen[7, 1],
                        sVersetzen[8, 0],
                        sVersetzen[8, 1]
                    )
                );
            }
            #endregion

            #region Wenn Verluste vorhanden -> Verluste schreiben
            // Same delete-then-rewrite for losses; the pending Verluste entries deleted at the
            // start are deleted again only when pairs exist.
            Datenbank.setData("DELETE from valtedor_verl where DSaID=" + DsaId);
            if (iVerluste > 0)
            {
                Datenbank.setData("DELETE from valtedor_vorgaenge where Para1='Verluste' AND Para4=" + DsaId);
                Datenbank.setData(
                        Datenbank.Verluste_SQL_Generieren(
                            DsaId,
                            sVerluste[0, 0],
                            sVerluste[0, 1],
                            sVerluste[1, 0],
                            sVerluste[1, 1],
                            sVerluste[2, 0],
                            sVerluste[2, 1],
                            sVerluste[3, 0],
                            sVerluste[3, 1],
                            sVerluste[4, 0],
                            sVerluste[4, 1],
                            sVerluste[5, 0],
                            sVerluste[5, 1],
                            sVerluste[6, 0],
                            sVerluste[6, 1],
                            sVerluste[7, 0],
                            sVerluste[7, 1],
                            sVerluste[8, 0],
                            sVerluste[8, 1]
                        )
                    );
            }
            #endregion

            #region Wenn Anomalien vorhanden -> Anomalien schreiben
            // Same delete-then-rewrite for anomalies.
            Datenbank.setData("DELETE from valtedor_anom where DSaID=" + DsaId);
            if (iAnomalien > 0)
            {
                Datenbank.setData("DELETE from valtedor_vorgaenge where Para1='Anomalien' AND Para4=" + DsaId);
                Datenbank.setData(
                        Datenbank.Anomalien_SQL_Generieren(
                            DsaId,
                            sAnomalien[0, 0],
                            sAnomalien[0, 1],
                            sAnomalien[1, 0],
                            sAnomalien[1, 1],
                            sAnomalien[2, 0],
                            sAnomalien[2, 1],
                            sAnomalien[3, 0],
                            sAnomalien[3, 1],
                            sAnomalien[4, 0],
                            sAnomalien[4, 1],
                            sAnomalien[5, 0],
                            sAnomalien[5, 1],
                            sAnomalien[6, 0],
                            sAnomalien[6, 1],
                            sAnomalien[7, 0],
                            sAnomalien[7, 1],
                            sAnomalien[8, 0],
                            sAnomalien[8, 1]
                        )
                    );
            }
            #endregion

            // Absetzen
            Datenbank.setData("DELETE from valtedor_abs where DSaID=" + DsaId);
            Datenbank.setData("DELETE from valtedor_vorgaenge where Para1='Absetzen' AND Para4=" + DsaId);
            // Comment texts are turned back into K_40 codes with TextToCode; date, counts and
            // remark are passed as they stand in the fields.
            Datenbank.setData(Datenbank.Absetzen_SQL_Generieren(
                DsaId,
                editTextAbsetzdatum.Text,
                autoAbgesetzt.Text.ToString(),
                autoWeiblich.Text.ToString(),
                Codes.TextToCode(autoKommentar1.Text.ToString(),"K_40"),
                Codes.TextToCode(autoKommentar2.Text.ToString(), "K_40"),
                editTextBemerkung.Text
            ));

            // Clearing empties aAbgang and Saunr, and disabling turns Save off, so the back key no
            // longer asks before closing.
            felderLeeren();
            felderDisablen();

            MessageBox.showSave(this);
        }

        /// <summary>
        /// Checks that the entered weaned count fits the live-born count and the transfer and loss
        /// rows before saving. The live-born count comes from valtedor_abf, or from a pending
        /// Abferkeln entry when there is none, and is 0 with neither. A mismatch is shown with its
        /// size; confirming appends one balancing row and saves, and declining saves nothing.
        /// </summary>
        private void Ferkelbilanz(string DsaId)
        {
            int iFerkel = 0;
            int iTot = 0;
            int iMumien = 0;

            int iTotalFerkel = 0;
            int iVersetzen = 0;
            int iVerluste = 0;

            // Queries use the field this.DsaId; the only caller passes that same field.
            DataTable dtFerkel = Datenbank.getData("SELECT leb,tot,Mumien FROM valtedor_abf where DSaID='" + this.DsaId + "'");
            if (dtFerkel.Rows.Count > 0)
            {
                // "Lebend/geborenen" ferkel holen
                if (dtFerkel.Rows[0].ItemArray[0].ToString().Trim().Length > 0)
                {
                    iFerkel = Convert.ToInt16(dtFerkel.Rows[0].ItemArray[0].ToString().Trim());
                }
                else { iFerkel = 0; }

                // totgeborene Ferkel holen
                if (dtFerkel.Rows[0].ItemArray[1].ToString().Trim().Length > 0)
                {
                    iTot = Convert.ToInt16(dtFerkel.Rows[0].ItemArray[1].ToString().Trim());
                }
                else { iTot = 0; }
                // Mumien holen
                if (dtFerkel.Rows[0].ItemArray[2].ToString().Trim().Length > 0)
                {
                    iMumien = Convert.ToInt16(dtFerkel.Rows[0].ItemArray[2].ToString().Trim());
                }
                else { iMumien = 0; }
            }
            else  // Wenn keine Abferkeln-Daten vorhanden alternativ von Absetzen holen
            {
                // Fallback to a pending Abferkeln entry, whose Para6, Para7 and Para8 are read in
                // place of leb, tot and Mumien.
                DataTable dtFerkelAbs = Datenbank.getData("SELECT Para6, Para7, Para8 FROM valtedor_vorgaenge where Para4='" + this.DsaId + "' AND Para1 in ('Abferkeln')");
                if (dtFerkelAbs.Rows.Count > 0)
                {
                    // "Lebend/geborenen" ferkel holen
                    if (dtFerkelAbs.Rows[0].ItemArray[0].ToString().Trim().Length > 0)
                    {
                        iFerkel = Convert.ToInt16(dtFerkelAbs.Rows[0].ItemArray[0].ToString().Trim());
                    }
                    else { iFerkel = 0; }

                    // totgeborene Ferkel holen
                    if (dtFerkelAbs.Rows[0].ItemArray[1].ToString().Trim().Length > 0)
                    {
                        iTot = Convert.ToInt16(dtFerkelAbs.Rows[0].ItemArray[1].ToString().Trim());
                    }
                    else { iTot = 0; }

                    // Mumien holen
                    if (dtFerkelAbs.Rows[0].ItemArray[2].ToString().Trim().Length > 0)
                    {
                        iMumien = Convert.ToInt16(dtFerkelAbs.Rows[0].ItemArray[2].ToString().Trim());
                    }
                    else { iMumien = 0; }
                }
            }

            iVersetzen = 0;
            iVerluste = 0;

            // erforderliche Ausdrücke
            iTotalFerkel = iFerkel - iVerluste + iVersetzen;

            #region Verluste, Versetzen, Anomalien aufbereiten

            // Only non-emptiness was checked, so a weaned count that is not a number makes
            // Convert.ToInt16 throw.
            int iFerkelAbs = Convert.ToInt16(autoAbgesetzt.Text.ToString());

            string[,] sVerluste = new string[9, 2];
            string[,] sVersetzen = new string[9, 2];
            string[,] sAnomalien = new string[9, 2];

            // All nine slots start as "0", so unused slots add nothing in the sums below.
            for (int i = 0; i < 9; i++)
            {
                for (int j = 0; j < 2; j++)
                {
                    sVerluste[i, j] = "0";
                    sVersetzen[i, j] = "0";
                }
            }

            iVerluste = 0;
            int iZusaetzerNeg = 0;

            // Only loss and transfer rows count in the balance; anomaly rows are ignored, and at
            // most nine of each kind are summed.
            for (int i = 0; i < aAbgang.Count; i++)
            {
                if (aAbgang[i][0].ToString().Trim() == ModelLocalize.GetString("F_Abferkeln_Label_Verluste").Trim() && iVerluste < 9)
                {
                    sVerluste[iVerluste, 0] = aAbgang[i][1].ToString().Trim();
                    sVerluste[iVerluste, 1] = aAbgang[i][3].ToString().Trim();
                    iVerluste += 1;
                }
                else if (aAbgang[i][0].ToString().Trim() == ModelLocalize.GetString("F_Abferkeln_Label_Versetzen").Trim() && iZusaetzerNeg < 9)
                {
                    sVersetzen[iZusaetzerNeg, 0] = aAbgang[i][1].ToString().Trim();
                    sVersetzen[iZusaetzerNeg, 1] = aAbgang[i][3].ToString().Trim();
                    iZusaetzerNeg += 1;
                }
            }
            #endregion


            string sFerkelAbs = iFerkelAbs.ToString();
            // Adjusted count = entered count minus all transfer counts plus all loss counts.
            // Example: entered 10 with a transfer row of -1 gives 10 - (-1) = 11, and an
            // additional loss row of 2 makes it 13.
            iFerkelAbs = iFerkelAbs - Convert.ToInt16(sVersetzen[0, 0]); // Anzahl Versetzen subtrahieren
            iFerkelAbs = iFerkelAbs - Convert.ToInt16(sVersetzen[1, 0]); // Anzahl Versetzen subtrahieren
            iFerkelAbs = iFerkelAbs - Convert.ToInt16(sVersetzen[2, 0]); // Anzahl Versetzen subtrahieren
            iFerkelAbs = iFerkelAbs - Convert.ToInt16(sVersetzen[3, 0]); // Anzahl Versetzen subtrahieren
            iFerkelAbs = iFerkelAbs - Convert.ToInt16(sVersetzen[4, 0]); // Anzahl Versetzen subtrahieren
            iFerkelAbs = iFerkelAbs - Convert.ToInt16(sVersetzen[5, 0]); // Anzahl Versetzen subtrahieren
            iFerkelAbs = iFerkelAbs - Convert.ToInt16(sVersetzen[6, 0]); // Anzahl Versetzen subtrahieren
            iFerkelAbs = iFerkelAbs - Convert.ToInt16(sVersetzen[7, 0]); // Anzahl Versetzen subtrahieren
            iFerkelAbs = iFerkelAbs - Convert.ToInt16(sVersetzen[8, 0]); // Anzahl Versetzen subtrahieren
            iFerkelAbs = iFerkelAbs + Convert.ToInt16(sVerluste[0, 0]); // Anzahl Verluste addieren
            iFerkelAbs = iFerkelAbs + Convert.ToInt16(sVerluste[1, 0]); // Anzahl Verluste addieren
            iFerkelAbs = iFerkelAbs + Convert.ToInt16(sVerluste[2, 0]); // Anzahl Verluste addieren
            iFerkelAbs = iFerkelAbs + Convert.ToInt16(sVerluste[3, 0]); // Anzahl Verluste addieren
            iFerkelAbs = iFerkelAbs + Convert.ToInt16(sVerluste[4, 0]); // Anzahl Verluste addieren
            iFerkelAbs = iFerkelAbs + Convert.ToInt16(sVerluste[5, 0]); // Anzahl Verluste addieren
            iFerkelAbs = iFerkelAbs + Convert.ToInt16(sVerluste[6, 0]); // Anzahl Verluste addieren
            iFerkelAbs = iFerkelAbs + Convert.ToInt16(sVerluste[7, 0]); // Anzahl Verluste addieren
            iFerkelAbs = iFerkelAbs + Convert.ToInt16(sVerluste[8, 0]); // Anzahl Verluste addieren

            // Hineinspalten, ob negativ oder positiv Versetzen ist im Dialog!!!
            string sMeldung = "";

            // FerkelDiff compares the adjusted count with the live-born total. With 12 live-born
            // and an adjusted 13, FerkelDiff is 1 and the transfer message is built; with an
            // adjusted 9 it is -3 and the loss message is built. Zero saves at once.
            int FerkelDiff = iFerkelAbs - iTotalFerkel;
            if (FerkelDiff != 0)
            {
                if (FerkelDiff > 0)
                {
                    sMeldung = ModelLocalize.GetString("Ferkelbilanz_verletzt_Zusetzen_1");
                    sMeldung += Math.Abs(FerkelDiff);
                    sMeldung += ModelLocalize.GetString("Ferkelbilanz_verletzt_Zusetzen_2");
                    sMeldung += ModelLocalize.GetString("Ferkelbilanz_positiv");
                }
                else
                {
                    sMeldung = ModelLocalize.GetString("Ferkelbilanz_verletzt_1_Verlust");
                    sMeldung += Math.Abs(FerkelDiff);
                    sMeldung += ModelLocalize.GetString("Ferkelbilanz_verletzt_2_Verlust");
                    sMeldung += ModelLocalize.GetString("Ferkelbilanz_negativ");
                }
                // Yes appends either a transfer row with FerkelDiff as count and no sow, or a loss
                // row with the absolute difference and value "49", and then saves. No leaves the
                // form unchanged and unsaved.
                MessageBox.showMessage(this,
                    ModelLocalize.GetString("F_Fehler"),
                    sMeldung,
                    ModelLocalize.GetString("F_Button_Ja"),
                    delegate
                    {
                        // Zeile anhängen
                        if (FerkelDiff > 0)
                            addRowToTableAbgang(ModelLocalize.GetString("F_Abferkeln_Label_Versetzen"), FerkelDiff.ToString(), "", "", "", false);
                        else
                            addRowToTableAbgang(ModelLocalize.GetString("F_Abferkeln_Label_Verluste"),
                                                Math.Abs(FerkelDiff).ToString(),
                                                "",
                                                "49", "", false);

                        Daten_Abspeichern();

                    },
                    ModelLocalize.GetString("F_Button_Nein"),
                    delegate
                    {

                    });
            }
            else
            {
                Daten_Abspeichern();
            }

        }


        /// <summary>
        /// Resets everything for the next sow, including the number field, Saunr, lebGeboren and
        /// aAbgang; the weaning date and the title keep their values.
        /// </summary>
        public override void felderLeeren()
        {
            autoCompleteTextViewTierNr.Text = "";
            autoAbgesetzt.Text = "";
            autoWeiblich.Text = "";
            Saunr = "";
            lebGeboren = "0";
            autoKommentar1.Text = "";
            autoKommentar2.Text = "";
            editTextBemerkung.Text = "";
            // Focusing the number field runs its FocusChange handler, which clears either the
            // field or Saunr.
            autoCompleteTextViewTierNr.RequestFocus();
            aAbgang.Clear();

        }

        /// <summary>
        /// Like felderLeeren but keeps the sow number and Saunr; setTierData calls it before
        /// loading a found sow.
        /// </summary>
        private void felderLeerenDaten()
        {
            autoAbgesetzt.Text = "";
            autoWeiblich.Text = "";
            lebGeboren = "0";
            autoKommentar1.Text = "";
            autoKommentar2.Text = "";
            editTextBemerkung.Text = "";
            autoCompleteTextViewTierNr.RequestFocus();
            aAbgang.Clear();

        }

        /// <summary>
        /// The sow number field and the spinner stay usable, so another sow can still be chosen.
        /// </summary>
        public override void felderDisablen()
        {
            // Alle Boxen bis auf die Tiernr disablen.
            autoAbgesetzt.Enabled = false;
            autoWeiblich.Enabled = false;
            autoKommentar1.Enabled = false;
            autoKommentar2.Enabled = false;
            editTextBemerkung.Enabled = false;
            editTextAbsetzdatum.Enabled = false;
            buttonVerluste.Enabled = false;
            buttonVersetzen.Enabled = false;
            buttonAnomalien.Enabled = false;
            buttonInfo.Enabled = false;
            buttonSave.Enabled = false;
        }

        /// <summary>
        /// Save being enabled is what makes OnBackPressed ask before closing.
        /// </summary>
        public override void felderEnablen()
        {
            // Alle Felder außer TierNr Enablen
            autoAbgesetzt.Enabled = true;
            autoWeiblich.Enabled = true;
            autoKommentar1.Enabled = true;
            autoKommentar2.Enabled = true;
            editTextBemerkung.Enabled = true;
            editTextAbsetzdatum.Enabled = true;
            buttonVerluste.Enabled = true;
            buttonVersetzen.Enabled = true;
            buttonAnomalien.Enabled = true;
            buttonInfo.Enabled = true;
            buttonSave.Enabled = true;
        }

        /// <summary>
        /// Appends one row to aAbgang. For transfer rows the internal sow id in sGrund is replaced
        /// by the sow number from Tier.getSauNr, while sValue keeps the id for saving. bSave is
        /// stored through bool.ToString as "True" or "False".
        /// </summary>
        private void addRowToTableAbgang(string sArt, string sAnzahl, string sGrund, string sValue, string sFlag, bool bSave)
        {

            #region aAbgang (immer gefüllt)
            string[] tmpArrayAbgang = new string[6];
            countTableRow += 1;

            tmpArrayAbgang[0] = sArt;
            tmpArrayAbgang[1] = sAnzahl;
            if (sArt == ModelLocalize.GetString("F_Abferkeln_Label_Versetzen"))
            {
                tmpArrayAbgang[2] = Tier.getSauNr(sGrund, ModelLocalize.GetString("F_cmb_SauIdentifikation_Item_Saunummer"));
            }
            else
            {
                tmpArrayAbgang[2] = sGrund;
            }
            tmpArrayAbgang[3] = sValue;
            tmpArrayAbgang[4] = sFlag;
            tmpArrayAbgang[5] = bSave.ToString();

            aAbgang.Add(tmpArrayAbgang);   // Der gesamten Datenstruktur pro Zeile ein weiteres Array anhängen
            #endregion

        }

        /// <summary>
        /// Sums loss and transfer counts over all of aAbgang and shows total, losses, transfers and
        /// live-born count, where total = lebGeboren + transfers - losses. Example: lebGeboren
        /// "12", a transfer of -1 and a loss of 2 give 12 + (-1) - 2 = 9. Counts must be numeric,
        /// because Convert.ToInt16 throws otherwise.
        /// </summary>
        private void Eintrag_InfoFelder()
        {
            int iVerluste = 0;
            int iVersetzen = 0;
            int iFerkel = 0;

            for (int i = 0; i < aAbgang.Count; i++)
            {
                if (aAbgang[i][0].ToString().Trim() == ModelLocalize.GetString("F_Abferkeln_Label_Verluste").Trim())
                {
                    iVerluste += Convert.ToInt16(aAbgang[i][1].ToString().Trim());
                }
            }
            for (int i = 0; i < aAbgang.Count; i++)
            {
                // Versetzen + ANzahl
                if (aAbgang[i][0].ToString().Trim().ToLower() == ModelLocalize.GetString("F_Abferkeln_Label_Versetzen").Trim().ToLower())
                {
                    iVersetzen += Convert.ToInt16(aAbgang[i][1].ToString().Trim());
                }
            }

            // An empty lebGeboren, as from a blank database value, makes the total 0.
            if (lebGeboren.Length > 0)
            {
                iFerkel = Convert.ToInt16(lebGeboren) + iVersetzen - iVerluste;
            }
            else { iFerkel = 0; }

            textViewInfo.Text = ModelLocalize.GetString("F_Abferkeln_lbl_Info_FerkelGesamt") + iFerkel.ToString() + "\n";
            textViewInfo.Text += ModelLocalize.GetString("F_Abferkeln_lbl_Info_Verluste") + iVerluste.ToString() + "\n";
            textViewInfo.Text += ModelLocalize.GetString("F_Abferkeln_lbl_Info_Versetzen") + iVersetzen.ToString() + "\n";
            textViewInfo.Text += ModelLocalize.GetString("F_Abferkeln_lbl_Info_leb_geb_Ferkel") + lebGeboren;

            // The computed total replaces the weaned count field, also right after a sow is
            // loaded.
            autoAbgesetzt.Text = iFerkel.ToString();


            // Focus ends on the Save button after the info is refreshed.
            buttonSave.RequestFocus();
            buttonSave.RequestFocusFromTouch();
        }

        /// <summary>
        /// The toolbar save goes through the save button's click handler, so the same checks and
        /// balance run.
        /// </summary>
        public override void toolbarSaveClick()
        {
            buttonSave.CallOnClick();
        }
    }
}
