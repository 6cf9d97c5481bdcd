/*
 * Runs the sow insemination screen. Once a sow number is typed, picked or scanned, setTierData
 * resolves its DsaId, and getAnzahlSauBelegung reads valtedor_bel and the pending rows in
 * valtedor_vorgaenge to choose the next boar slot (1 to 3) and to prefill the form. The boar entry
 * then goes through EberDaten_eintragen, which sets origin, station and insemination type.
 * Daten_Abspeichern checks the input and writes one 'Belegen' row with only that slot's columns
 * filled. DsaId, anzahlBelegen, spermatubenBarcode and datenaustauschCodeset carry state from
 * loading the sow to saving, and lockFlag keeps the boar lookup from re-entering itself.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using Android.Views;
using Android.InputMethodServices;
using System.Data;
using syteVex.Droid.Klassen;
using Android.Graphics;
using syteVex.ModelView;
using syteVex.Klassen;
using ZXing;
using System.Linq;
using syteVex.Model;
using Android.Text;
using Android.Views.InputMethods;
using System.Globalization;
using Settings = syteVex.Klassen.Settings;
using SpinnerData = syteVex.Droid.Klassen.SpinnerData;
using Tier = syteVex.Klassen.Tier;

namespace syteVex.Droid
{
  [Activity(Label = "Belegen", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, ResizeableActivity = false, Exported = false)]
  public class Belegen : Klassen.BaseActivity
  {
    /// <summary>
    /// Sow number handed in before the activity starts. It is static, so it outlives the instance.
    /// Init loads it directly, and confirming the back dialog clears it so the next start begins
    /// empty.
    /// </summary>
    public static string Saunr = "";
    /// <summary>
    /// List filter passed to SpinnerData.getTierNr whenever the sow number suggestions are rebuilt.
    /// </summary>
    public static string Filter = Settings.Sort_Auswahl_Belegen_Alle;
    /// <summary>
    /// Last sow number that setTierData resolved. The sow field's focus handler writes it back when
    /// focus leaves the field empty, so it starts as "0".
    /// </summary>
    private string sTierNr = "0";
    /// <summary>
    /// Slot to fill on save: 1, 2 or 3 after setTierData, and 0 when no sow is loaded.
    /// felderLeerenDaten resets it, and Daten_Abspeichern uses it to pick the column group.
    /// </summary>
    private int anzahlBelegen = 0;
    /// <summary>
    /// Sow key that links this screen's rows in valtedor_bel and valtedor_vorgaenge (Para4).
    /// </summary>
    private string DsaId = "";
    /// <summary>
    /// Full scanned tube code, kept only when the boar input had the barcode length. It is cleared
    /// when the matching valtedor_kbeber row has no Scancode, and it is saved with the slot.
    /// </summary>
    private string spermatubenBarcode = "";
    /// <summary>
    /// Code set written with the slot: "0" by default, "10" once the boar was matched in
    /// valtedor_kbeber.
    /// </summary>
    private string datenaustauschCodeset = "";
    /// <summary>
    /// Re-entry guard for EberDaten_eintragen. That method moves focus and rewrites the boar text,
    /// which fires the boar fields' focus and item handlers again. Each caller sets the flag before
    /// the call and clears it afterwards.
    /// </summary>
    private bool lockFlag = false;
    /// <summary>
    /// Title prefix that setTierData combines with the loaded sow number.
    /// </summary>
    private string sTitel = "Belegen";
    /// <summary>
    /// When true, the activity closes itself after each successful save.
    /// </summary>
    public static bool flagRausche = false;

    private Spinner spinnerTierArt;
    private Spinner spinnerBesStat;
    private Spinner spinnerHerkunft;
    private Spinner spinnerBesArt;
    private EditText editTextBemerkung;
    private EditText dateDisplay;
    private EditText editTextGruppe;
    private TextView textViewbelegAktion;
    private TextView textViewGruppe;
    private TextView textViewEberNr;
    private TextView textViewHerkunft;
    private TextView textViewAnzahl;
    private TextView textViewKbTech;
    private TextView textViewBucht;
    private TextView textViewKommentar;
    private TextView textViewKommentar2;
    private TextView textViewBemerkung;
    private AutoCompleteTextView autoCompleteTextViewTierNr;
    private AutoCompleteTextView autoCompleteTextViewEberNr;
    private AutoCompleteTextView autoCompleteTextViewBtrEberNr;
    private AutoCompleteTextView autoAnzahl;
    private AutoCompleteTextView autoKommentar1;
    private AutoCompleteTextView autoKommentar2;
    private AutoCompleteTextView autoKBTechnik;
    private AutoCompleteTextView autoBucht;
    private Button buttonInfo;
    private Button buttonSave;
    /// <summary>
    /// Date of the sow's previous insemination, from valtedor_bel or a pending row. setTierData
    /// shows it in the date field when earlier slots exist.
    /// </summary>
    private DateTime belegDatum;
    private string belegBesTechniker;
    /// <summary>
    /// Date backing the picker dialog. It is set to today on start and replaced by each pick.
    /// </summary>
    private DateTime date;

    /// <summary>
    /// Disables the menu item at the index held in toolbarBelegen and leaves all other items as the
    /// base class set them.
    /// </summary>
    public override bool OnPrepareOptionsMenu(IMenu menu)
    {
      menu.GetItem(toolbarBelegen).SetEnabled(false);
      return true;
    }

    /// <summary>
    /// Order matters: the layout must be set before elementeDefinieren looks up views, and Init
    /// needs every field bound.
    /// </summary>
    protected override void OnCreate(Bundle bundle)
    {
      base.OnCreate(bundle);
      SetContentView(Resource.Layout.Belegen);
      this.Title = ModelLocalize.GetString("F_Belegen_Titel");
      elementeDefinieren();
      Init();
    }

    /// <summary>
    /// Asks for confirmation only while a sow number is entered and saving is still possible. "Yes"
    /// clears Saunr and closes; "No" keeps the screen as it is.
    /// </summary>
    public override void OnBackPressed()
    {
      if (autoCompleteTextViewTierNr.Text.Length > 0 && buttonSave.Enabled)
      {
        MessageBox.showMessage(this, ModelLocalize.GetString("F_Belegen_Daten_Hinweis"), ModelLocalize.GetString("F_Belegen_Daten_Close"), ModelLocalize.GetString("F_Button_Ja"), (object sender, DialogClickEventArgs args) =>
          {
            Saunr = "";
            Finish();
          }, ModelLocalize.GetString("F_Button_Nein"), (object sender, DialogClickEventArgs args) =>
          {
          }
        );
      }
      else
      {
        Finish();
      }
    }

    /// <summary>
    /// Adapters and the restored animal type selection come before the handlers are attached. With
    /// a preset Saunr the sow is loaded at once; otherwise everything stays disabled until a sow
    /// number is entered.
    /// </summary>
    private void Init()
    {
      Beschriftung_setzen();
      Statische_ComboBoxen_fuellen();
      ComboBox_BtrEber_fuellen();
      ComboBoxen_fuellen();

      EventsSetzen();
      if (Saunr.Trim().Length > 0)
      {
        autoCompleteTextViewTierNr.Text = Saunr;
        // The selected animal type is the second key that Tier.getDsaId needs to find the sow.
        setTierData(autoCompleteTextViewTierNr.Text, spinnerTierArt.SelectedItem.ToString());
      }
      else
      {
        felderDisablen();
        autoCompleteTextViewTierNr.FocusableInTouchMode = true;
        autoCompleteTextViewTierNr.RequestFocus();
      }
    }

    private void Beschriftung_setzen()
    {
      textViewGruppe.Text = ModelLocalize.GetString("F_Belegen_lbl_Gruppe");
      textViewEberNr.Text = ModelLocalize.GetString("F_Belegen_lbl_EberNr");
      textViewHerkunft.Text = ModelLocalize.GetString("F_Belegen_lbl_Herk");
      textViewAnzahl.Text = ModelLocalize.GetString("F_Belegen_lbl_Anzahl");
      textViewKbTech.Text = ModelLocalize.GetString("F_Belegen_lbl_KBTech");
      textViewBucht.Text = ModelLocalize.GetString("F_Belegen_lbl_Bucht");
      textViewbelegAktion.Text = ModelLocalize.GetString("F_Belegen_lbl_Belegaktion_leer");
      textViewKommentar.Text = ModelLocalize.GetString("F_Kommentar_lbl_Kommentar1");
      textViewKommentar2.Text = ModelLocalize.GetString("F_Kommentar_lbl_Kommentar2");
      textViewBemerkung.Text = ModelLocalize.GetString("F_Kommentar_lbl_Bemerkung");
      buttonSave.Text = ModelLocalize.GetString("F_Speichern");
    }

    /// <summary>
    /// Spinners and dropdown fields are made focusable in touch mode because the code later calls
    /// RequestFocus on them, for example spinnerBesStat and spinnerHerkunft in the boar lookup. In
    /// touch mode that call would otherwise not take effect on a spinner.
    /// </summary>
    private void elementeDefinieren()
    {
      spinnerTierArt = FindViewById<Spinner>(Resource.Id.spinnerBEL_TierArt); // Tierart
      dateDisplay = FindViewById<EditText>(Resource.Id.editBEL_Lektionsdatum);
      editTextGruppe = FindViewById<EditText>(Resource.Id.editTextGruppe);
      spinnerBesStat = FindViewById<Spinner>(Resource.Id.spinnerBesStat);
      spinnerBesStat.FocusableInTouchMode = true;
      spinnerHerkunft = FindViewById<Spinner>(Resource.Id.spinnerBEL_EberHerkunft);
      spinnerHerkunft.FocusableInTouchMode = true;
      spinnerBesArt = FindViewById<Spinner>(Resource.Id.spinnerBEL_BesamungsArt);
      spinnerBesArt.FocusableInTouchMode = true;

      autoAnzahl = FindViewById<AutoCompleteTextView>(Resource.Id.autoBEL_SpermaMenge);
      autoAnzahl.FocusableInTouchMode = true;
      autoKBTechnik = FindViewById<AutoCompleteTextView>(Resource.Id.autoComplBesTechniker);
      autoKBTechnik.FocusableInTouchMode = true;
      autoBucht = FindViewById<AutoCompleteTextView>(Resource.Id.autoCompleteTextViewBucht);
      autoBucht.FocusableInTouchMode = true;
      autoKommentar1 = FindViewById<AutoCompleteTextView>(Resource.Id.autoKom1);
      autoKommentar1.FocusableInTouchMode = true;
      autoKommentar2 = FindViewById<AutoCompleteTextView>(Resource.Id.autoKom2);
      autoKommentar2.FocusableInTouchMode = true;
      editTextBemerkung = FindViewById<EditText>(Resource.Id.editTextStallbemerkung);

      textViewbelegAktion = FindViewById<TextView>(Resource.Id.textViewBelegAnzahl);
      textViewGruppe = FindViewById<TextView>(Resource.Id.textViewGruppe);
      textViewEberNr = FindViewById<TextView>(Resource.Id.textViewBEL_EberNr);
      textViewHerkunft = FindViewById<TextView>(Resource.Id.textViewBEL_EberHerkunft);
      textViewAnzahl = FindViewById<TextView>(Resource.Id.textViewBEL_SpermaMenge);
      textViewKbTech = FindViewById<TextView>(Resource.Id.textViewBesTechniker);
      textViewBucht = FindViewById<TextView>(Resource.Id.textViewBucht);
      textViewKommentar = FindViewById<TextView>(Resource.Id.textViewKom1);
      textViewKommentar2 = FindViewById<TextView>(Resource.Id.textViewKom2);
      textViewBemerkung = FindViewById<TextView>(Resource.Id.textViewStallbemerkung);

      buttonInfo = FindViewById<Button>(Resource.Id.buttonBel_SauenInfo);
      buttonSave = FindViewById<Button>(Resource.Id.buttonbelSpeichern);

      autoCompleteTextViewTierNr = FindViewById<AutoCompleteTextView>(Resource.Id.autoCompleteTextViewTierNr);
      autoCompleteTextViewEberNr = FindViewById<AutoCompleteTextView>(Resource.Id.autoBEL_EberNr);
      autoCompleteTextViewBtrEberNr = FindViewById<AutoCompleteTextView>(Resource.Id.autoBEL_BtrEberNr);
    }

    /// <summary>
    /// Wires every input. Sow entry leads to setTierData, boar entry goes through the lockFlag
    /// guard to EberDaten_eintragen, code fields are normalised when they lose focus, and the date
    /// field opens the picker.
    /// </summary>
    private void EventsSetzen()
    {
      // A new animal type reloads the sow number suggestions for that type. The choice is
      // persisted in the settings store and also kept in Settings.SelectBoxTierArt, so
      // Statische_ComboBoxen_fuellen restores it next time.
      spinnerTierArt.ItemSelected += (object sender, AdapterView.ItemSelectedEventArgs e) =>
      {
        Spinner spinner = (Spinner)sender;
        string tierNrset = spinner.GetItemAtPosition(e.Position).ToString();
        List<string> alleTiernr = syteVex.Klassen.SpinnerData.getTierNr(tierNrset, Filter);
        // Copies the list into an array for the adapter, one element per sow number.
        string[] array = new string[alleTiernr.Count];
        int i = 0;
        foreach (string itm in alleTiernr)
        {
          array.SetValue(itm, i);
          i++;
        }
        ArrayAdapter<string> ary = new ArrayAdapter<string>(this, Resource.Layout.CustomSpinner, array);
        autoCompleteTextViewTierNr.Adapter = ary;
        Settings.setSettings("SelectBoxTierArt", spinnerTierArt.SelectedItem.ToString());
        Settings.SelectBoxTierArt = spinnerTierArt.SelectedItem.ToString();
      };
      // Enter loads the sow. Handled is set only for Enter, so other keys still reach the text
      // field.
      autoCompleteTextViewTierNr.KeyPress += (object s, View.KeyEventArgs arg) =>
      {
        arg.Handled = false;
        if (arg.Event.Action == KeyEventActions.Down && arg.KeyCode == Keycode.Enter)
        {
          setTierData(autoCompleteTextViewTierNr.Text, spinnerTierArt.SelectedItem.ToString());
          arg.Handled = true;
        }
      };
      // A tap on the focused field clears any text so a new number can be typed. A tap on an empty
      // field opens the suggestion list instead.
      autoCompleteTextViewTierNr.Click += (object s, System.EventArgs arg) =>
      {
        if (autoCompleteTextViewTierNr.HasFocus)
        {
          if (autoCompleteTextViewTierNr.Text.Trim().Length > 0)
          {
            autoCompleteTextViewTierNr.Text = "";
          }
          else
          {
            autoCompleteTextViewTierNr.ShowDropDown();
          }
        }
      };
      // Gaining focus empties the field. Losing it while empty puts back sTierNr, so the number of
      // the loaded sow stays visible.
      autoCompleteTextViewTierNr.FocusChange += (object sender, View.FocusChangeEventArgs e) =>
      {
        if (autoCompleteTextViewTierNr.HasFocus)
        {
          autoCompleteTextViewTierNr.Text = "";
        }
        else
        {
          if (autoCompleteTextViewTierNr.Text.Trim().Length < 1)
          {
            autoCompleteTextViewTierNr.Text = sTierNr;
          }
        }
      };
      autoCompleteTextViewTierNr.ItemClick += (object sender, AdapterView.ItemClickEventArgs e) =>
      {
        setTierData(autoCompleteTextViewTierNr.Text, spinnerTierArt.SelectedItem.ToString());
      };
      // A long press offers the barcode scanner, using scanner and mobileBarcodeScanningOptions. A
      // null result, such as a cancelled scan, changes nothing. The scanned text goes straight to
      // setTierData, which writes the resolved number into the field.
      autoCompleteTextViewTierNr.LongClick += (object s, View.LongClickEventArgs arg) =>
      {
        PopupMenu popupMenu = new PopupMenu(this, autoCompleteTextViewTierNr);
        popupMenu.Inflate(Resource.Menu.scanner_menu);
        popupMenu.Menu.FindItem(Resource.Id.action_scanner).SetTitle(ModelLocalize.GetString("F_Button_Scanner"));
        popupMenu.MenuItemClick += async (object e, PopupMenu.MenuItemClickEventArgs f) =>
        { // MenuItemClickEventHandler
          var result = await scanner.Scan(mobileBarcodeScanningOptions);
          Spinner spinner1 = FindViewById<Spinner>(Resource.Id.spinnerBEL_TierArt);
          if (result != null)
            setTierData(result.Text, spinner1.SelectedItem.ToString());
        };
        popupMenu.Show();
      };
      // Enter runs the boar lookup once. Handled is set first, so the key is consumed even while
      // lockFlag blocks a second run.
      autoCompleteTextViewEberNr.KeyPress += (object s, View.KeyEventArgs arg) =>
      {
        arg.Handled = false;
        if (arg.Event.Action == KeyEventActions.Down && arg.KeyCode == Keycode.Enter)
        {
          arg.Handled = true;
          if (!lockFlag)
          {
            lockFlag = true;
            EberDaten_eintragen();
            lockFlag = false;
          }
        }
      };
      autoCompleteTextViewEberNr.ItemClick += (object sender, AdapterView.ItemClickEventArgs e) =>
      {
        if (!lockFlag)
        {
          lockFlag = true;
          EberDaten_eintragen();
          lockFlag = false;
        }
      };
      autoCompleteTextViewEberNr.Click += (object s, System.EventArgs arg) =>
      {
        autoCompleteTextViewEberNr.ShowDropDown();
      };
      // Losing focus with text triggers the lookup. Otherwise, meaning on gaining focus or when
      // leaving the field empty, the dropdown opens, but only when no sow was preset through
      // Saunr.
      autoCompleteTextViewEberNr.FocusChange += (object sender, View.FocusChangeEventArgs e) =>
      {
        if (!e.HasFocus && autoCompleteTextViewEberNr.Text.Length > 0)
        {
          if (!lockFlag)
          {
            lockFlag = true;
            EberDaten_eintragen();
            lockFlag = false;
          }
        }
        else
        {
          if (Saunr.Trim().Length == 0)
          {
            autoCompleteTextViewEberNr.ShowDropDown();
          }
        }
      };
      // A scanned boar code is written into the field before the lookup. A barcode-length code is
      // then split into its number part by EberDaten_eintragen.
      autoCompleteTextViewEberNr.LongClick += (object s, View.LongClickEventArgs arg) =>
      {
        PopupMenu popupMenu = new PopupMenu(this, autoCompleteTextViewEberNr);
        popupMenu.Inflate(Resource.Menu.scanner_menu);
        popupMenu.Menu.FindItem(Resource.Id.action_scanner).SetTitle(ModelLocalize.GetString("F_Button_Scanner"));
        popupMenu.MenuItemClick += async (object e, PopupMenu.MenuItemClickEventArgs f) =>
        { // MenuItemClickEventHandler
          var result = await scanner.Scan(mobileBarcodeScanningOptions);
          if (result != null)
          {
            autoCompleteTextViewEberNr.Text = result.Text;
            if (!lockFlag)
            {
              lockFlag = true;
              EberDaten_eintragen();
              lockFlag = false;
            }
          }
        };
        popupMenu.Show();
      };
      // Choosing a farm boar copies it into the main boar field, because EberDaten_eintragen takes
      // its key from that field whenever it holds text.
      autoCompleteTextViewBtrEberNr.ItemClick += (object sender, AdapterView.ItemClickEventArgs e) =>
      {
        autoCompleteTextViewEberNr.Text = autoCompleteTextViewBtrEberNr.Text;
        if (!lockFlag)
        {
          lockFlag = true;
          EberDaten_eintragen();
          lockFlag = false;
        }
      };
      // EberDaten_eintragen stops after enabling the fields when the main boar field is empty, so
      // only text already in that field is looked up from here.
      autoCompleteTextViewBtrEberNr.KeyPress += (object s, View.KeyEventArgs arg) =>
      {
        arg.Handled = false;
        if (arg.Event.Action == KeyEventActions.Down && arg.KeyCode == Keycode.Enter)
        {
          arg.Handled = true;
          if (!lockFlag)
          {
            lockFlag = true;
            EberDaten_eintragen();
            lockFlag = false;
          }
        }
      };
      autoCompleteTextViewBtrEberNr.Click += (object s, System.EventArgs arg) =>
      {
        autoCompleteTextViewBtrEberNr.ShowDropDown();
      };
      autoCompleteTextViewBtrEberNr.FocusChange += (object sender, View.FocusChangeEventArgs e) =>
      {
        if (!e.HasFocus && autoCompleteTextViewBtrEberNr.Text.Length > 0)
        {
          if (!lockFlag)
          {
            lockFlag = true;
            EberDaten_eintragen();
            lockFlag = false;
          }
        }
        else
        {
          autoCompleteTextViewBtrEberNr.ShowDropDown();
        }
      };
      autoCompleteTextViewBtrEberNr.LongClick += (object s, View.LongClickEventArgs arg) =>
      {
        PopupMenu popupMenu = new PopupMenu(this, autoCompleteTextViewBtrEberNr);
        popupMenu.Inflate(Resource.Menu.scanner_menu);
        popupMenu.Menu.FindItem(Resource.Id.action_scanner).SetTitle(ModelLocalize.GetString("F_Button_Scanner"));
        popupMenu.MenuItemClick += async (object e, PopupMenu.MenuItemClickEventArgs f) =>
        { // MenuItemClickEventHandler
          var result = await scanner.Scan(mobileBarcodeScanningOptions);
          if (result != null)
          {
            // The scan result lands in the farm boar field; the lookup that follows still takes
            // its key from the main boar field.
            autoCompleteTextViewBtrEberNr.Text = result.Text;
            if (!lockFlag)
            {
              lockFlag = true;
              EberDaten_eintragen();
              lockFlag = false;
            }
          }
        };
        popupMenu.Show();
      };
      // Both branches open the dose count suggestions; the text in the field does not change what
      // happens.
      autoAnzahl.Click += (object s, System.EventArgs arg) =>
      {
        if (autoAnzahl.HasFocus)
        {
          if (autoAnzahl.Text.Trim().Length > 0)
          {
            autoAnzahl.ShowDropDown();
          }
          else
          {
            autoAnzahl.ShowDropDown();
          }
        }
      };
      autoKBTechnik.Click += (object e, System.EventArgs f) =>
      {
        if (autoKBTechnik.HasFocus)
        {
          autoKBTechnik.ShowDropDown();
        }
      };
      // On focus loss the entry is turned into the display text of code table B_03. The whole text
      // is tried as a number first. Otherwise the part before the first "-" is used, but only when
      // the "-" is not the first character. Example: "07" parses to 7, so CodeToText("7", "B_03")
      // is shown; "12 - xyz" gives 12. Text with no leading number stays unchanged.
      autoKBTechnik.FocusChange += (object s, View.FocusChangeEventArgs args) =>
      {
        if (!args.HasFocus)
        {
          int code = 0;
          if (Int32.TryParse(autoKBTechnik.Text, out code))
          {
            autoKBTechnik.Text = Codes.CodeToText(code.ToString(), "B_03");
          }
          else
          {
            if (autoKBTechnik.Text.IndexOf("-") > 0)
            {
              if (Int32.TryParse(autoKBTechnik.Text.Split("-")[0].Trim(), out code))
              {
                autoKBTechnik.Text = Codes.CodeToText(code.ToString(), "B_03");
              }
            }
          }
        }
      };
      autoBucht.Click += (object e, System.EventArgs f) =>
      {
        if (autoBucht.HasFocus)
        {
          autoBucht.ShowDropDown();
        }
      };
      // Same normalisation as the KB technician field, using code table B_02.
      autoBucht.FocusChange += (object s, View.FocusChangeEventArgs args) =>
      {
        if (!args.HasFocus)
        {
          int code = 0;
          if (Int32.TryParse(autoBucht.Text, out code))
          {
            autoBucht.Text = Codes.CodeToText(code.ToString(), "B_02");
          }
          else
          {
            if (autoBucht.Text.IndexOf("-") > 0)
            {
              if (Int32.TryParse(autoBucht.Text.Split("-")[0].Trim(), out code))
              {
                autoBucht.Text = Codes.CodeToText(code.ToString(), "B_02");
              }
            }
          }
        }
      };
      autoKommentar1.Click += (object e, System.EventArgs f) =>
      {
        if (autoKommentar1.HasFocus)
        {
          autoKommentar1.ShowDropDown();
        }
      };
      // Same normalisation, using code table K_20. Both comment fields share the table and the
      // suggestion adapter.
      autoKommentar1.FocusChange += (object s, View.FocusChangeEventArgs args) =>
      {
        if (!args.HasFocus)
        {
          int code = 0;
          if (Int32.TryParse(autoKommentar1.Text, out code))
          {
            autoKommentar1.Text = Codes.CodeToText(code.ToString(), "K_20");
          }
          else
          {
            if (autoKommentar1.Text.IndexOf("-") > 0)
            {
              if (Int32.TryParse(autoKommentar1.Text.Split("-")[0].Trim(), out code))
              {
                autoKommentar1.Text = Codes.CodeToText(code.ToString(), "K_20");
              }
            }
          }
        }
      };
      autoKommentar2.Click += (object e, System.EventArgs f) =>
      {
        if (autoKommentar2.HasFocus)
        {
          autoKommentar2.ShowDropDown();
        }
      };
      autoKommentar2.FocusChange += (object s, View.FocusChangeEventArgs args) =>
      {
        if (!args.HasFocus)
        {
          int code = 0;
          if (Int32.TryParse(autoKommentar2.Text, out code))
          {
            autoKommentar2.Text = Codes.CodeToText(code.ToString(), "K_20");
          }
          else
          {
            if (autoKommentar2.Text.IndexOf("-") > 0)
            {
              if (Int32.TryParse(autoKommentar2.Text.Split("-")[0].Trim(), out code))
              {
                autoKommentar2.Text = Codes.CodeToText(code.ToString(), "K_20");
              }
            }
          }
        }
      };
      // Both a tap and gaining focus open dialog 0, which OnCreateDialog builds as the date
      // picker.
      dateDisplay.Click += (object e, System.EventArgs f) => { ShowDialog(0); };
      dateDisplay.FocusChange += (object sender, View.FocusChangeEventArgs e) =>
      {
        if (dateDisplay.HasFocus)
        {
          ShowDialog(0);
        }
      };
      // Passes the sow field and the animal type spinner to the base class info handler.
      buttonInfo.Click += (object sender, EventArgs e) =>
      {
        buttonInfo_Clicked(autoCompleteTextViewTierNr, spinnerTierArt);
      };
      buttonSave.Click += (object e, EventArgs f) =>
      {
        Daten_Abspeichern();
      };
      // Starts with the boar lookup unlocked.
      lockFlag = false;
    }

    /// <summary>
    /// Android's managed dialogs call this only the first time ShowDialog(0) is used; later calls
    /// show the same dialog again. The field text is parsed in the current culture, which matches
    /// the "d" format that OnDateSet writes. DatePickerDialog counts months from 0, so March (3) is
    /// passed as 2.
    /// </summary>
    protected override Dialog OnCreateDialog(int id)
    {
      date = Convert.ToDateTime(dateDisplay.Text);
      switch (id)
      {
        case 0:
          {
            DatePickerDialog datePicker = new DatePickerDialog(this, OnDateSet, date.Year, date.Month - 1, date.Day);
            datePicker.DatePicker.CalendarViewShown = true;
            datePicker.DatePicker.SpinnersShown = false;
            return datePicker;
          }
      }
      return null;
    }

    void OnDateSet(Object sender, DatePickerDialog.DateSetEventArgs e)
    {
      // e.Date already holds the month in its normal 1 to 12 form; only the short date text goes
      // back into the field.
      date = e.Date;
      dateDisplay.Text = date.ToString("d");
    }

    /// <summary>
    /// Fills the adapters whose contents do not depend on the loaded sow. The sow list starts with
    /// an empty type filter until the animal type spinner fires. Origin, insemination type and
    /// station lists get an empty entry appended at the end, and PlausibilitaetsEingabeKontrolle
    /// treats that entry as "not chosen". SetSelection(0) elsewhere selects the first entry, not
    /// this empty one.
    /// </summary>
    private void Statische_ComboBoxen_fuellen()
    {
      ArrayAdapter<string> arraytierCodeArt = new ArrayAdapter<string>(this, Resource.Layout.CustomSpinnerDetails, syteVex.Klassen.SpinnerData.getTierCodeArt());
      arraytierCodeArt.SetDropDownViewResource(Resource.Layout.CustomSpinner);
      spinnerTierArt.Adapter = arraytierCodeArt;
      // Restores the last animal type that the type spinner handler stored.
      spinnerTierArt.SetSelection(SpinnerData.getSelectedPosition(spinnerTierArt, Settings.SelectBoxTierArt));

      List<string> alleTiernr = syteVex.Klassen.SpinnerData.getTierNr("", Filter);
      string[] array = new string[alleTiernr.Count];
      int i = 0;
      foreach (string itm in alleTiernr)
      {
        array.SetValue(itm, i);
        i++;
      }
      ArrayAdapter<string> ary = new ArrayAdapter<string>(this, Resource.Layout.CustomSpinner, array);
      autoCompleteTextViewTierNr.Adapter = ary;

      // The date field starts at today. OnCreateDialog parses this text back, so the format has to
      // stay "d".
      date = DateTime.Today;
      dateDisplay.Text = date.ToString("d");

      ArrayAdapter<string> arL = new ArrayAdapter<string>(this, Resource.Layout.CustomSpinner, ModelViewBelegen.getKBtechniker(true));
      autoKBTechnik.Adapter = arL;
      ArrayAdapter<string> arL1 = new ArrayAdapter<string>(this, Resource.Layout.CustomSpinner, ModelViewBelegen.getBucht(true));
      autoBucht.Adapter = arL1;

      List<string> alle = ModelViewBelegen.getHerkunft(false);
      alle.Add("");
      ArrayAdapter<string> arrayHerkunft = new ArrayAdapter<string>(this, Resource.Layout.CustomSpinnerDetails, alle);
      arrayHerkunft.SetDropDownViewResource(Resource.Layout.CustomSpinner);
      spinnerHerkunft.Adapter = arrayHerkunft;

      List<string> alle2 = ModelViewBelegen.getHerkunftArt(false);
      alle2.Add("");
      ArrayAdapter<string> arrayBesArt = new ArrayAdapter<string>(this, Resource.Layout.CustomSpinnerDetails, alle2);
      arrayBesArt.SetDropDownViewResource(Resource.Layout.CustomSpinner);
      spinnerBesArt.Adapter = arrayBesArt;

      List<string> alle3 = ModelViewBelegen.getEberArt(false);
      alle3.Add("");
      ArrayAdapter<string> arrayEberArt = new ArrayAdapter<string>(this, Resource.Layout.CustomSpinnerDetails, alle3);
      arrayEberArt.SetDropDownViewResource(Resource.Layout.CustomSpinner);
      spinnerBesStat.Adapter = arrayEberArt;

      ArrayAdapter<string> ary1 = new ArrayAdapter<string>(this, Resource.Layout.CustomSpinner, ModelViewBelegen.getKommentar(true));
      // One adapter serves both comment fields, because they draw on the same code table.
      autoKommentar1.Adapter = ary1;
      autoKommentar2.Adapter = ary1;

      ArrayAdapter<string> ary2 = new ArrayAdapter<string>(this, Resource.Layout.CustomSpinner, ModelViewBelegen.getAnzahl());
      autoAnzahl.Adapter = ary2;
    }

    private void ComboBox_BtrEber_fuellen()
    {
      // Laden der Betriebseber aus T_BetriebsEber
      autoCompleteTextViewBtrEberNr.Adapter = null;
      List<string> alleEber = ModelViewBelegen.getBetriebEber();
      ArrayAdapter<string> ary = new ArrayAdapter<string>(this, Resource.Layout.CustomSpinner, alleEber);
      autoCompleteTextViewBtrEberNr.Adapter = ary;
    }

    /// <summary>
    /// Loads the boar list for the main boar field. An empty result gets a single empty entry so
    /// the field still has an adapter to show.
    /// </summary>
    private void ComboBoxen_fuellen()
    {
      autoCompleteTextViewEberNr.Adapter = null;
      List<string> alleEber = ModelViewBelegen.getEber();
      if (alleEber.Count() > 0)
      {
        ArrayAdapter<string> ary = new ArrayAdapter<string>(this, Resource.Layout.CustomSpinner, alleEber);
        autoCompleteTextViewEberNr.Adapter = ary;
      }
      else
      {
        ArrayAdapter<string> ary = new ArrayAdapter<string>(this, Resource.Layout.CustomSpinner, new string[] { "" });
        autoCompleteTextViewEberNr.Adapter = ary;
      }
    }

    /// <summary>
    /// Prepares a value for embedding between single quotes in the SQL strings below. null becomes
    /// "", and each ' is doubled, so O'Neil becomes O''Neil.
    /// </summary>
    private static string sqlWert(string wert)
    {
      return (wert ?? "").Replace("'", "''");
    }

    /// <summary>
    /// Stores the current boar in the farm boar list. Any entry with the same name, ignoring case,
    /// is deleted first, so re-saving moves the boar to a fresh Speicherdatum instead of adding a
    /// duplicate. Origin and insemination type are stored as codes from tables E_01 and X_BA. After
    /// the list is reloaded, one entry is removed if more than 15 remain: the first one when the
    /// rows are ordered by Speicherdatum.
    /// </summary>
    private void ComboBox_BtrEber_Speichern()
    {
      DataTable tab = Klassen.Settings.getData("SELECT EberBezeichnung from T_BetriebsEber where LOWER(EberBezeichnung)='" + sqlWert($"{autoCompleteTextViewEberNr.Text}".ToString().ToLower()) + "'");
      if (tab.Rows.Count > 0)
      {
        Klassen.Settings.setData("DELETE from T_BetriebsEber where LOWER(EberBezeichnung)='" + sqlWert($"{autoCompleteTextViewEberNr.Text}".ToString().ToLower()) + "'");
      }
      Klassen.Settings.setData("INSERT into T_BetriebsEber(EberBezeichnung,EberHerkunft,EberBesamungsart,Speicherdatum) VALUES ('" + sqlWert($"{autoCompleteTextViewEberNr.Text}".ToString()) + "','" + sqlWert(Codes.TextToCode(spinnerHerkunft.SelectedItem.ToString(), "E_01")) + "','" + sqlWert(Codes.TextToCode(spinnerBesArt.SelectedItem.ToString(), "X_BA")) + "','" + $"{DateTime.Now:dd.MM.yyyy HH:mm:ss}" + "')");
      ComboBox_BtrEber_fuellen();
      tab = Klassen.Settings.getData("SELECT EberBezeichnung from T_BetriebsEber order by Speicherdatum");
      // Each call inserts one name, so removing one row brings a count of 16 back down to 15.
      if (tab.Rows.Count > 15)
      {
        Klassen.Settings.setData("DELETE from T_BetriebsEber where EberBezeichnung='" + sqlWert(tab.Rows[0].ItemArray[0]?.ToString()) + "'");
      }
    }

    /// <summary>
    /// Resolves the entered or scanned boar and fills origin, station and insemination type, then
    /// moves on to the dose count. Lookup order: the tube barcode in valtedor_kbeber, the boar
    /// master valtedor_StammEber, the farm list T_BetriebsEber, and last valtedor_kbeber by boar
    /// number.
    /// </summary>
    private void EberDaten_eintragen()
    {
      // Search key derived from the boar fields; it may later be cut down to a barcode or RFID
      // part.
      string KommandoFeld = "";
      // Every lookup starts with code set "0"; only a match in Eber_kbeber_eintragen raises it to
      // "10".
      datenaustauschCodeset = "0";

      // Moving focus away makes the boar field lose focus, which fires its focus handler again;
      // the caller's lockFlag stops that from starting a second lookup.
      spinnerBesStat.RequestFocus();
      felderEnablen();
      if (autoCompleteTextViewEberNr.Text.Length < 1)
        return;
      if ($"{autoCompleteTextViewEberNr.Text}".ToString().Length < 1 && autoCompleteTextViewBtrEberNr.Text.Length < 1)
      {
        return;
      }

      // The main boar field takes precedence when both fields hold text. The key is trimmed and
      // lower-cased so the SQL comparisons on LOWER(...) match regardless of case.
      if ($"{autoCompleteTextViewBtrEberNr.Text}".ToString().Length > 0 && $"{autoCompleteTextViewEberNr.Text}".ToString().Length < 1)
      {
        KommandoFeld = $"{autoCompleteTextViewBtrEberNr.Text}".ToString().Trim().ToLower();
      }
      else if ($"{autoCompleteTextViewBtrEberNr.Text}".ToString().Length < 1 && $"{autoCompleteTextViewEberNr.Text}".ToString().Length > 0)
      {
        KommandoFeld = $"{autoCompleteTextViewEberNr.Text}".ToString().Trim().ToLower();
      }
      else if ($"{autoCompleteTextViewBtrEberNr.Text}".ToString().Length > 0 && $"{autoCompleteTextViewEberNr.Text}".ToString().Length > 0)
      {
        KommandoFeld = $"{autoCompleteTextViewEberNr.Text}".ToString().Trim().ToLower();
      }
      else
      {
        return;
      }

      bool istBarcode = false;
      DataTable tab;
      // Input with exactly BarcodeEberStelligkeit characters is treated as a tube barcode. The
      // full code is kept, and the boar number is cut out from the 1-based position
      // BarcodeEberBeginn with BarcodeEberTiernrLaenge characters. Example with start 3 and length
      // 5: "9800123456" gives Substring(2, 5) = "00123", which becomes "123" unless
      // vorNullenBarcode keeps the leading zeros.
      if (KommandoFeld.Length == Settings.BarcodeEberStelligkeit)
      {
        istBarcode = true;
        spermatubenBarcode = KommandoFeld;
        KommandoFeld = KommandoFeld.Substring(Settings.BarcodeEberBeginn - 1, Settings.BarcodeEberTiernrLaenge);
        KommandoFeld = Settings.vorNullenBarcode ? KommandoFeld : KommandoFeld.TrimStart(new Char[] { '0' });
        autoCompleteTextViewEberNr.Text = KommandoFeld;
      }
      else
      {
        istBarcode = false;
        spermatubenBarcode = "";
      }

      // A barcode tries valtedor_kbeber by Scancode_valtedor first. On a match the form is
      // complete and the other sources are skipped.
      if (istBarcode)
      {
        if (Eber_kbeber_eintragen(KommandoFeld, "Scancode_valtedor", ""))
        {
          return;
        }
      }

      // An input of RFIDStellen characters is cut to RFIDLaenge characters starting at the 1-based
      // RFIDBeginn before the table lookups.
      if (KommandoFeld.Length == Settings.RFIDStellen)
      {
        KommandoFeld = KommandoFeld.Substring(Settings.RFIDBeginn - 1, Settings.RFIDLaenge);
      }

      // Boar master hit: origin is set from code table E_01 and locked only if it resolves to a
      // non-empty entry. Station is set to the B_01 text for code "1" and locked, and the
      // insemination type comes from the stored X_BA code.
      tab = Datenbank.getData("SELECT Herk,BesArt from valtedor_StammEber where LOWER(Eber)='" + sqlWert(KommandoFeld) + "'");
      if (tab.Rows.Count > 0)
      {
        string eberHerkunft = tab.Rows[0].ItemArray[0].ToString().Trim();
        string eberBesamungsart = tab.Rows[0].ItemArray[1].ToString().Trim();

        spinnerHerkunft.SetSelection(SpinnerData.getSelectedPosition(spinnerHerkunft, Codes.CodeToText(eberHerkunft, "E_01")));
        if (spinnerHerkunft.SelectedItem.ToString().Length > 0)
        {
          spinnerHerkunft.Enabled = false;
        }
        else
        {
          spinnerHerkunft.Enabled = true;
        }

        spinnerBesStat.SetSelection(SpinnerData.getSelectedPosition(spinnerBesStat, Codes.CodeToText("1", "B_01")));
        spinnerBesStat.Enabled = false;
        spinnerBesArt.SetSelection(SpinnerData.getSelectedPosition(spinnerBesArt, Codes.CodeToText(eberBesamungsart, "X_BA")));

        if (spinnerBesArt.SelectedItem.ToString().Length > 0)
        {
          spinnerBesArt.Enabled = false;
        }
        else
        {
          spinnerBesArt.Enabled = false;
        }
        // With the boar data complete, input continues at the dose count.
        autoAnzahl.Enabled = true;
        autoAnzahl.RequestFocus();
      }
      else
      {
        // Farm list hit: origin is handled as in the master branch. The station is set to the
        // localized "KB boar unchecked" text, which is the value that makes Daten_Abspeichern
        // store the farm list entry again.
        tab = Klassen.Settings.getData("SELECT  EberHerkunft, EberBesamungsart from T_BetriebsEber where LOWER(EberBezeichnung)='" + sqlWert(KommandoFeld.ToLower()) + "'");
        if (tab.Rows.Count > 0)
        {
          string eberHerkunft = tab.Rows[0].ItemArray[0].ToString().Trim();
          string eberBesamungsart = tab.Rows[0].ItemArray[1].ToString().Trim();

          spinnerHerkunft.SetSelection(SpinnerData.getSelectedPosition(spinnerHerkunft, Codes.CodeToText(eberHerkunft, "E_01")));
          if (spinnerHerkunft.SelectedItem.ToString().Length > 0)
          {
            spinnerHerkunft.Enabled = false;
          }
          else
          {
            spinnerHerkunft.Enabled = true;
          }

          // When the insemination type spinner already shows a non-empty entry, the stored type is
          // replaced by code "1" before the spinner is set.
          if (spinnerBesArt.SelectedItem.ToString().Length > 0)
            eberBesamungsart = "1";

          spinnerBesArt.SetSelection(SpinnerData.getSelectedPosition(spinnerBesArt, Codes.CodeToText(eberBesamungsart, "X_BA")));
          if (spinnerBesArt.SelectedItem.ToString().Length > 0)
          {
            spinnerBesArt.Enabled = false;
          }
          else
          {
            spinnerBesArt.Enabled = false;
          }
          spinnerBesStat.SetSelection(SpinnerData.getSelectedPosition(spinnerBesStat, ModelLocalize.GetString("Var_BesamStation_KB_Eber_ungeprueft")));
          // The lower-cased key replaces the typed text in the boar field.
          autoCompleteTextViewEberNr.Text = KommandoFeld;
          autoAnzahl.Enabled = true;
          autoAnzahl.RequestFocus();
        }
        else
        {
          // Last source: valtedor_kbeber by boar number. If that also fails, the station is marked
          // unchecked and the type set to KB, and focus goes to origin so it can be chosen by hand
          // when empty.
          if (Eber_kbeber_eintragen(KommandoFeld, "Eber", ""))
          {
            return;
          }
          spinnerBesStat.SetSelection(SpinnerData.getSelectedPosition(spinnerBesStat, ModelLocalize.GetString("Var_BesamStation_KB_Eber_ungeprueft")), true);
          spinnerBesStat.Enabled = false;
          spinnerBesArt.SetSelection(SpinnerData.getSelectedPosition(spinnerBesArt, ModelLocalize.GetString("Var_BesArt_KB")));
          spinnerBesArt.Enabled = false;

          if (spinnerHerkunft.SelectedItem.ToString().Length < 1)
          {
            spinnerHerkunft.Enabled = true;
            spinnerHerkunft.RequestFocus();
          }
          else
          {
            spinnerHerkunft.RequestFocus();
          }
          // Also clears the guard inside the method; the caller clears it again right after the
          // call returns.
          lockFlag = false;
        }
      }
    }

    /// <summary>
    /// Looks the boar up in valtedor_kbeber by the given column; SuchFeld is inserted as a column
    /// name, so only fixed names may be passed. Several hits without a station count as no match
    /// and the caller falls back. A match sets code set "10", and the stored number replaces the
    /// input.
    /// </summary>
    private bool Eber_kbeber_eintragen(string EberNummer, string SuchFeld, string BesStation)
    {
      // Every caller here passes an empty BesStation, so several matching rows always return false
      // and EberDaten_eintragen falls back to its next source.
      DataTable tab = Datenbank.getData("SELECT Eber,Herk,BesStation,Scancode,Scancode_valtedor from valtedor_kbeber where " + SuchFeld + "='" + sqlWert(EberNummer) + "'");
      if (tab.Rows.Count > 0)
      {
        if (tab.Rows.Count > 1 && BesStation.Length < 1)
        {
          return false;
        }
        else
        {
          if (tab.Rows.Count > 1 && BesStation.Length > 0)
          {
            tab = Datenbank.getData("SELECT Eber,Herk,BesStation,Scancode,Scancode_valtedor from valtedor_kbeber where " + SuchFeld + "='" + sqlWert(EberNummer) + "' AND Besstation='" + sqlWert(BesStation) + "'");
          }
          // Marks the slot as matched in valtedor_kbeber; the value is saved with the slot as its
          // code set.
          datenaustauschCodeset = "10";
          string eberBesstat = tab.Rows[0].ItemArray[2].ToString().Trim();
          string eberHerkunft = tab.Rows[0].ItemArray[1].ToString().Trim();
          string scancode = tab.Rows[0].ItemArray[3].ToString().Trim();
          if (scancode.Length < 1)
          {
            spermatubenBarcode = "";
          }
          // The number stored in valtedor_kbeber replaces the scanned or typed input in the boar
          // field.
          autoCompleteTextViewEberNr.Text = tab.Rows[0].ItemArray[0].ToString();
          // Origin and station in valtedor_kbeber are exchange codes, so they are translated with
          // DacodeToText and not CodeToText.
          spinnerHerkunft.SetSelection(SpinnerData.getSelectedPosition(spinnerHerkunft, Codes.DacodeToText(eberHerkunft, "E_01")));
          spinnerBesStat.SetSelection(SpinnerData.getSelectedPosition(spinnerBesStat, Codes.DacodeToText(eberBesstat, "B_01")));
          spinnerBesStat.Enabled = false;
          spinnerBesArt.SetSelection(SpinnerData.getSelectedPosition(spinnerBesArt, ModelLocalize.GetString("Var_BesArt_KB")));
          spinnerBesArt.Enabled = false;
          autoAnzahl.Enabled = true;
          autoAnzahl.RequestFocus();
          return true;
        }
      }
      return false;
    }

    /// <summary>
    /// Validates the entry and writes it as a pending 'Belegen' row, then clears and locks the form
    /// for the next sow.
    /// </summary>
    private void Daten_Abspeichern()
    {
      // Moving focus to the remark field fires the focus loss handlers of the code fields and the
      // boar field first, so their text is already normalised when it is read below.
      editTextBemerkung.RequestFocus();
      editTextBemerkung.RequestFocusFromTouch();
      // A boar marked unchecked is written to the farm list before validation, so it is stored
      // even when the checks below reject the entry.
      if (spinnerBesStat.SelectedItem.ToString() == ModelLocalize.GetString("Var_BesamStation_KB_Eber_ungeprueft"))
        ComboBox_BtrEber_Speichern();


      if (!PlausibilitaetsEingabeKontrolle())
      {
        return;
      }

      // Three column groups, one for each slot. Only the group chosen by anzahlBelegen is filled;
      // the others are written as empty strings with code set "0".
      string eber = "";
      string besStat = "";
      string besArt = "";
      string herkunft = "";
      string anzahl = "";
      string eber1 = "";
      string besStat1 = "";
      string besArt1 = "";
      string herkunft1 = "";
      string anzahl1 = "";
      string eber2 = "";
      string besStat2 = "";
      string besArt2 = "";
      string herkunft2 = "";
      string anzahl2 = "";
      string KonservierungeBarcodeAn = "";
      string KonservierteBarcodeAb = "";
      string KonservierteBarcodeSaugferkel = "";
      string codesetAn = "0";
      string codesetAb = "0";
      string codesetSaugf = "0";

      // Saving slot 1 first deletes all pending 'Belegen' rows for this sow, so a new first
      // insemination replaces earlier pending data. Slots 2 and 3 add rows alongside the existing
      // ones.
      if (anzahlBelegen == 1)
      {
        Datenbank.setData("DELETE from valtedor_vorgaenge WHERE Para4='" + sqlWert(DsaId) + "' AND Para1='Belegen'");
        eber = autoCompleteTextViewEberNr.Text;
        besStat = Codes.TextToCode(spinnerBesStat.SelectedItem.ToString(), "B_01");
        besArt = Codes.TextToCode(spinnerBesArt.SelectedItem.ToString(), "X_BA");
        // An empty origin is converted as "0", so the E_01 lookup always gets a value.
        herkunft = Codes.TextToCode(spinnerHerkunft.SelectedItem.ToString().Length>0 ? spinnerHerkunft.SelectedItem.ToString() : "0", "E_01");
        anzahl = $"{autoAnzahl.Text}".ToString();
        KonservierungeBarcodeAn = spermatubenBarcode;
        codesetAn = datenaustauschCodeset;
      }
      else if (anzahlBelegen == 2)
      {
        eber1 = autoCompleteTextViewEberNr.Text;
        besStat1 = Codes.TextToCode(spinnerBesStat.SelectedItem.ToString(), "B_01");
        besArt1 = Codes.TextToCode(spinnerBesArt.SelectedItem.ToString(), "X_BA");
        herkunft1 = Codes.TextToCode(spinnerHerkunft.SelectedItem.ToString().Length>0 ? spinnerHerkunft.SelectedItem.ToString() : "0", "E_01");
        anzahl1 = $"{autoAnzahl.Text}".ToString();
        KonservierteBarcodeAb = spermatubenBarcode;
        codesetAb = datenaustauschCodeset;

      }
      else if (anzahlBelegen == 3)
      {
        eber2 = autoCompleteTextViewEberNr.Text;
        besStat2 = Codes.TextToCode(spinnerBesStat.SelectedItem.ToString(), "B_01");
        besArt2 = Codes.TextToCode(spinnerBesArt.SelectedItem.ToString(), "X_BA");
        herkunft2 = Codes.TextToCode(spinnerHerkunft.SelectedItem.ToString().Length>0 ? spinnerHerkunft.SelectedItem.ToString() : "0", "E_01");
        anzahl2 = $"{autoAnzahl.Text}".ToString();
        KonservierteBarcodeSaugferkel = spermatubenBarcode;
        codesetSaugf = datenaustauschCodeset;
      }
      // Para4 holds DsaId, and Para5 holds the insemination date as dd.MM.yyyy, the same format
      // getAnzahlSauBelegung parses back. Slot 1 goes to Para6 to Para10, slot 2 to Para11 to
      // Para15 and slot 3 to Para16 to Para20, each as boar, station, type, origin and count.
      // Para21 to Para23 hold the group, the KB technician code and the pen code.
      Datenbank.setData("INSERT into valtedor_vorgaenge(Para1,Para2,Para3,Para4,Para5,Para6,Para7,Para8,Para9,Para10,Para11,Para12,Para13,Para14,Para15,Para16,Para17,Para18,Para19,Para20,Para21,Para22,Para23,Para24,Para25,Para26,Para27,Para28,Para29,Para30,Para31,Para32,Para33,Para34,Para35,Para36,Para37,Para38) VALUES ('Belegen','" + $"{DateTime.Now:dd.MM.yyyy HH:mm:ss}"+ "','0','" + sqlWert(DsaId) + "','" + $"{Convert.ToDateTime(dateDisplay.Text):dd.MM.yyyy}" + "','" + sqlWert(eber) + "','" + sqlWert(besStat) + "','" + sqlWert(besArt) + "','" + sqlWert(herkunft) + "','" + sqlWert(anzahl) + "','" + sqlWert(eber1) + "','" + sqlWert(besStat1) + "','" + sqlWert(besArt1) + "','" + sqlWert(herkunft1) + "','" + sqlWert(anzahl1) + "','" + sqlWert(eber2) + "','" + sqlWert(besStat2) + "','" + sqlWert(besArt2) + "','" + sqlWert(herkunft2) + "','" + sqlWert(anzahl2) + "','" + sqlWert($"{editTextGruppe.Text}".ToString()) + "','" + sqlWert(Codes.TextToCode($"{autoKBTechnik.Text}".ToString(), "B_03")) + "','" + sqlWert(Codes.TextToCode($"{autoBucht.Text}".ToString(), "B_02")) + "','','','','','','" + sqlWert(Codes.TextToCode($"{autoKommentar1.Text}".ToString(), "K_20")) + "','" + sqlWert(Codes.TextToCode($"{autoKommentar2.Text}".ToString(), "K_20")) + "','" + sqlWert(editTextBemerkung.Text) + "','" + $"{DateTime.Now:dd.MM.yyyy HH:mm:ss}" + "','" + sqlWert(KonservierungeBarcodeAn) + "','" + sqlWert(KonservierteBarcodeAb) + "','" + sqlWert(KonservierteBarcodeSaugferkel) + "','" + sqlWert(codesetAn) + "','" + sqlWert(codesetAb) + "','" + sqlWert(codesetSaugf) + "')");

      // Clears the slot data and resets anzahlBelegen to 0, so another save needs a sow loaded
      // again.
      felderLeerenDaten();


      // Only a disabled date field is reset to today; an enabled one keeps the date for the next
      // sow.
      if (!dateDisplay.Enabled)
        dateDisplay.Text = DateTime.Now.ToShortDateString();
      felderDisablen();
      autoCompleteTextViewTierNr.RequestFocus();

      MessageBox.showSave(this);

      if (flagRausche)
      {
        Finish();
      }
    }

    /// <summary>
    /// Loads a sow for insemination: resolves the number and DsaId, counts earlier inseminations to
    /// choose the slot, and unlocks the boar fields unless the sow is blocked. Every path that
    /// stops early leaves the save button disabled.
    /// </summary>
    private void setTierData(string tierId, string typId)
    {
      // The input may be a scan or typed text; Tier.getTierId gives the number that is used for
      // the DsaId lookup and then shown.
      tierId = Tier.getTierId(tierId);
      dateDisplay.Enabled = true;

      DsaId = Tier.getDsaId(tierId, typId);

      sTierNr = tierId;
      this.Title = sTitel + " SauNr " + sTierNr;

      // No DsaId for this type and number: the message names both, and the form stays locked.
      if (DsaId.Length < 1)
      {
        new Android.App.AlertDialog.Builder(this).SetPositiveButton(ModelLocalize.GetString("F_OK"), (object sender, DialogClickEventArgs args) =>
        {}).SetMessage(string.Format(ModelLocalize.GetString("F_Tierinfo_KeinTierGefunden"), typId, tierId)).Show();
        felderDisablen();
        autoCompleteTextViewTierNr.DismissDropDown();
        return;
      }
      else
      {
        // Clearing first also resets anzahlBelegen to 0 before getAnzahlSauBelegung counts again.
        felderLeerenDaten();
        felderEnableSau();

        autoCompleteTextViewTierNr.Text = tierId;

        // The group is worked out for the current time, not for the selected date.
        editTextGruppe.Text = Klassen.Tier.SauGruppeErmitteln(DateTime.Now);
        editTextGruppe.Enabled = true;

        anzahlBelegen = getAnzahlSauBelegung(DsaId);

        // With earlier inseminations the date field shows belegDatum, which getAnzahlSauBelegung
        // set. KB technician and pen stay disabled in every case after loading; felderEnablen,
        // called from the boar lookup, unlocks them.
        if (anzahlBelegen > 0 )
        {
          dateDisplay.Text = belegDatum.ToShortDateString();
          dateDisplay.Enabled = true;

          if ($"{autoKBTechnik.Text}".ToString().Length > 0)
          {
            autoKBTechnik.Enabled = false;
          }
          else
          {
            autoKBTechnik.Enabled = false;
          }

          if ($"{autoBucht.Text}".ToString().Length > 0)
          {
            autoBucht.Enabled = false;
          }
          else
          {
            autoBucht.Enabled = false;
          }
        }
        else
        {
          dateDisplay.Enabled = true;
          autoKBTechnik.Enabled = false;
          autoBucht.Enabled = false;
        }

        // The next slot is one above the count. Example: Eber1Anz is "2" and Eber2Anz is empty, so
        // the count is 1 and slot 2 is filled. A count of 3 means all three slots are used: the
        // message is shown and the method returns without enabling the boar fields.
        if (anzahlBelegen < 3)
        {
          anzahlBelegen++;
        }
        else
        {
          new Android.App.AlertDialog.Builder(this).SetPositiveButton(ModelLocalize.GetString("F_OK"), (object sender, DialogClickEventArgs args) =>
          {})
            .SetMessage(ModelLocalize.GetString("F_Belegen_lbl_BelegAnzahl_Drei")).Show();
          autoCompleteTextViewTierNr.RequestFocus();
          textViewbelegAktion.Text = anzahlBelegen.ToString() + ModelLocalize.GetString("F_Belegen_lbl_Belegaktion");
          buttonInfo.Enabled = true;
          return;
        }
        textViewbelegAktion.Text = anzahlBelegen.ToString() + ModelLocalize.GetString("F_Belegen_lbl_Belegaktion");

        // A sow whose Status_Aktuell is '4' is accepted only if a pending 'Absetzen' row exists
        // for her DsaId; otherwise the form is locked with a message.
        DataTable tab = Datenbank.getData("SELECT Status_aktuell from valtedor_stammsau where DSaID='" + sqlWert(DsaId) + "' AND Status_Aktuell='4'");
        if (tab.Rows.Count > 0)
        {
          DataTable tab1 = Datenbank.getData("SELECT Para1 FROM valtedor_vorgaenge where Para1='Absetzen' AND Para4='" + sqlWert(DsaId) + "'");
          if (tab1.Rows.Count < 1)
          {
            new Android.App.AlertDialog.Builder(this).SetPositiveButton(ModelLocalize.GetString("F_OK"), (object sender, DialogClickEventArgs args) =>
            {}).SetMessage(ModelLocalize.GetString("Filter_nicht_moeglicher_Aufruf_Ferkelfuehrend")).Show();
            felderDisablen();
            autoCompleteTextViewTierNr.RequestFocus();
            buttonInfo.Enabled = true;
            autoCompleteTextViewTierNr.DismissDropDown();
            return;
          }
          else
          {
            autoCompleteTextViewBtrEberNr.Enabled = true;
            autoCompleteTextViewEberNr.Enabled = true;
            autoCompleteTextViewEberNr.RequestFocus();
          }
        }
        else
        {
          autoCompleteTextViewBtrEberNr.Enabled = true;
          autoCompleteTextViewEberNr.Enabled = true;
          autoCompleteTextViewEberNr.RequestFocus();
        }
      }
      // Reached only when a sow loaded without a stop; this is the point where saving becomes
      // possible.
      buttonInfo.Enabled = true;
      buttonSave.Enabled = true;
      autoCompleteTextViewTierNr.DismissDropDown();
    }

    /// <summary>
    /// Shows a message for the first failing check and returns false; the checks run in a fixed
    /// order. An empty boar field passes at once, so a save can go through without boar data.
    /// Origin must not be the empty entry or "0", the insemination type must not be empty, and the
    /// dose count must hold text.
    /// </summary>
    private bool PlausibilitaetsEingabeKontrolle()
    {
      if (autoCompleteTextViewEberNr.Text.Length < 1)
      {
        return true;
      }
      else if (spinnerHerkunft.SelectedItem.ToString().Length < 1)
      {
        new Android.App.AlertDialog.Builder(this).SetPositiveButton(ModelLocalize.GetString("F_OK"), (object sender, DialogClickEventArgs args) =>
        {}).SetMessage(ModelLocalize.GetString("F_Belegen_Plausibilitaet_Herkunft")).Show();
        return false;
      }
      else if (spinnerHerkunft.SelectedItem.ToString() == "0")
      {
        new Android.App.AlertDialog.Builder(this).SetPositiveButton(ModelLocalize.GetString("F_OK"), (object sender, DialogClickEventArgs args) =>
          {})
          .SetMessage(ModelLocalize.GetString("F_Belegen_Plausibilitaet_Herkunft")).Show();
        return false;
      }
      else if (spinnerBesArt.SelectedItem.ToString().Length < 1)
      {
        new Android.App.AlertDialog.Builder(this).SetPositiveButton(ModelLocalize.GetString("F_OK"), (object sender, DialogClickEventArgs args) =>
        {}).SetMessage(ModelLocalize.GetString("F_Belegen_Plausibilitaet_BesArt")).Show();
        return false;
      }
      else if (autoAnzahl.Text.Trim().Length < 1)
      {
        new Android.App.AlertDialog.Builder(this).SetPositiveButton(ModelLocalize.GetString("F_OK"), (object sender, DialogClickEventArgs args) =>
        {}).SetMessage(ModelLocalize.GetString("F_Belegen_Plausibilitaet_Anzahl")).Show();
        return false;
      }
      return true;
    }

    /// <summary>
    /// Returns how many slots are already used in the sow's current cycle, from 0 to 3. As a side
    /// effect it fills the form from valtedor_bel and the pending rows and sets belegDatum. When
    /// the earlier insemination lies outside the window it shows a new-cycle message and returns 0.
    /// </summary>
    public int getAnzahlSauBelegung(string DsaId )
    {
      bool vorbelegung = false;
      int belegungen = 0;
      // Only the first valtedor_bel row for the DsaId is read. Its remark, comments, KB technician
      // and pen fill the form wherever they are not empty.
      DataTable tab = Datenbank.getData("SELECT BelDat,KbTech,BBem,Bkom1,Bkom2,Bucht from valtedor_bel where DSaID='" + sqlWert(DsaId) + "'");
      if (tab.Rows.Count > 0)
      {
        if (tab.Rows[0]["BBem"].ToString().Trim().Length > 0)
        {
          editTextBemerkung.Text = tab.Rows[0]["BBem"].ToString().Trim();
        }
        if (tab.Rows[0]["Bkom1"].ToString().Trim().Length > 0)
        {
          autoKommentar1.Text = Codes.CodeToText(tab.Rows[0]["Bkom1"].ToString(), "K_20");
        }
        if (tab.Rows[0]["Bkom2"].ToString().Trim().Length > 0)
        {
          autoKommentar2.Text = Codes.CodeToText(tab.Rows[0]["Bkom2"].ToString(), "K_20");
        }
        if (tab.Rows[0]["KbTech"].ToString().Trim().Length > 0)
        {
          autoKBTechnik.Text = Codes.CodeToText(tab.Rows[0]["KbTech"].ToString(), "B_03");
        }
        if (tab.Rows[0]["Bucht"].ToString().Trim().Length > 0)
        {
          autoBucht.Text = Codes.CodeToText(tab.Rows[0]["Bucht"].ToString(), "B_02");
        }
        belegDatum = (DateTime)tab.Rows[0]["BelDat"];
        // Earlier inseminations count only while the displayed date is at most 6 days after
        // BelDat. Example: BelDat on the 1st and the 7th on screen still counts; the 8th sets
        // vorbelegung.
        if (Convert.ToDateTime(dateDisplay.Text) <= belegDatum.AddDays(6))
        {
          // holen der letzte Belegung bzw. des Umrauschvorgangs
          DataTable tab1 = Datenbank.getData("SELECT BelDat,KbTech, Eber1Anz,Eber2Anz,Eber3Anz from valtedor_bel where DSaID='" + sqlWert(DsaId) + "'");
          // The highest count column holding a positive number sets the total. Example: Eber1Anz
          // "1", Eber2Anz "2" and Eber3Anz empty give 2.
          if (tab1.Rows[0].ItemArray[2].ToString().Trim().Length > 0)
          {
            if (Convert.ToInt16(tab1.Rows[0].ItemArray[2].ToString().Trim()) > 0)
              belegungen = 1;
          }
          if (tab1.Rows[0].ItemArray[3].ToString().Trim().Length > 0)
          {
            if (Convert.ToInt16(tab1.Rows[0].ItemArray[3].ToString().Trim()) > 0)
              belegungen = 2;
          }
          if (tab1.Rows[0].ItemArray[4].ToString().Trim().Length > 0)
          {
            if (Convert.ToInt16(tab1.Rows[0].ItemArray[4].ToString().Trim()) > 0)
              belegungen = 3;
          }

          // hat die Sau schon 3 Belegungen 
          if (belegungen > 2)
          {
            DataTable tab2 = Datenbank.getData("SELECT Eber3Nr,Eber3BesSt,Eber3BesArt,Eber3Herk,Eber3Anz from valtedor_bel where DSaID='" + sqlWert(DsaId) + "' AND eber3nr <> ''");
            if (tab2.Rows.Count > 0)
            {
              autoCompleteTextViewEberNr.Text = tab2.Rows[0]["Eber3Nr"].ToString();
              spinnerBesStat.SetSelection(SpinnerData.getSelectedPosition(spinnerBesStat, tab2.Rows[0]["Eber3BesSt"].ToString()));
              spinnerBesArt.SetSelection(SpinnerData.getSelectedPosition(spinnerBesArt, tab2.Rows[0]["Eber3BesArt"].ToString()));
              spinnerHerkunft.SetSelection(SpinnerData.getSelectedPosition(spinnerHerkunft, tab2.Rows[0]["Eber3Herk"].ToString()));
              autoAnzahl.Text = tab2.Rows[0]["Eber3Anz"].ToString();
              felderDisablen();
              return 3;
            }
            else
            {
              autoCompleteTextViewEberNr.Text = "";
              spinnerBesArt.SetSelection(0);
              spinnerBesStat.SetSelection(0);
            }
          }
          else
          {
            belegDatum = (DateTime)tab.Rows[0]["BelDat"];
            belegBesTechniker = tab.Rows[0]["KbTech"].ToString();

            vorbelegung = false;
          }
        }
        else
        {
          // The earlier insemination is older than the window, so the sow starts a new cycle; the
          // message follows at the end unless a pending row cancels it.
          vorbelegung = true;
          belegungen = 0;
        }
      }

      // hole Daten aus Zwischenspeicher
      DataTable tab3 = Datenbank.getData("SELECT Para2,Para5,Para22,Para29,Para30,Para31,Para10,Para15,Para20,Para23 from valtedor_vorgaenge where Para4='" + sqlWert(DsaId) + "' and Para1='Belegen'");
      bool flagEber1 = false;
      bool flagEber2 = false;
      bool flagEber3 = false;
      if (tab3.Rows.Count > 0)
      {
        // Any pending row means the sow is already in a cycle on this device, so the new-cycle
        // message is dropped.
        vorbelegung = false;
        foreach (DataRow row in tab3.Rows)
        {
          if (row["Para20"].ToString().Length > 0)
          {
            flagEber3 = true;
            belegungen = 3;
          }
          else if (row["Para15"].ToString().Length > 0)
          {
            flagEber2 = true;
            belegungen = 2;
          }
          else if (row["Para10"].ToString().Length > 0)
          {
            flagEber1 = true;
            belegungen = 1;
          }

          // hole Zwischenspeicher
          belegDatum = DateTime.ParseExact(row["Para5"].ToString(), "dd.MM.yyyy", CultureInfo.InvariantCulture);
          if (tab3.Rows[0]["Para22"].ToString().Length > 0)
          {
            autoKBTechnik.Text = Codes.CodeToText(tab3.Rows[0]["Para22"].ToString(), "B_03");
          }
          if (tab3.Rows[0]["Para23"].ToString().Length > 0)
          {
            autoBucht.Text = Codes.CodeToText(tab3.Rows[0]["Para23"].ToString(), "B_02");
          }
          if (tab3.Rows[0]["Para31"].ToString().Length > 0)
          {
            editTextBemerkung.Text = tab3.Rows[0]["Para31"].ToString();
          }
          if (tab3.Rows[0]["Para29"].ToString().Length > 0)
          {
            autoKommentar1.Text = Codes.CodeToText(tab3.Rows[0]["Para29"].ToString(), "K_20");
          }
          if (tab3.Rows[0]["Para30"].ToString().Length > 0)
          {
            autoKommentar2.Text = Codes.CodeToText(tab3.Rows[0]["Para30"].ToString(), "K_20");
          }
        }
      }

      // wenn Belegungen vorhanden, setze Flags
      if (belegungen > 0)
      {
        if (belegungen < 2)
        {
          flagEber1 = true;
        }
        else if (belegungen < 3 && belegungen > 1)
        {
          flagEber1 = true;
          flagEber2 = true;
        }
        else if (belegungen > 2)
        {
          flagEber1 = true;
          flagEber2 = true;
          flagEber3 = true;
        }
      }

      // hole Belegungen
      if (flagEber3)
      {
        belegungen = 3;
      }
      else if (flagEber2)
      {
        belegungen = 2;
      }
      else if (flagEber1)
      {
        belegungen = 1;
      }

      // With three slots used, the pending third boar (Para16 to Para20) is shown through its code
      // tables. Without one the boar fields are reset. The form ends up locked in both cases.
      if (belegungen > 2)
      {
        DataTable tab4 = Datenbank.getData("SELECT Para16,Para17,Para18,Para19,Para20 from valtedor_vorgaenge where Para4='" + sqlWert(DsaId) + "' and Para1='Belegen' and Para16<>''");
        if (tab4.Rows.Count > 0)
        {
          felderEnablen();

          autoCompleteTextViewEberNr.Text = tab4.Rows[0]["Para16"].ToString();
          string tempwert = tab4.Rows[0]["Para17"].ToString();
          spinnerBesStat.SetSelection(SpinnerData.getSelectedPosition(spinnerBesStat, Codes.CodeToText(tempwert, "B_01")));
          tempwert = tab4.Rows[0]["Para18"].ToString();
          spinnerBesArt.SetSelection(SpinnerData.getSelectedPosition(spinnerBesArt, Codes.CodeToText(tempwert, "X_BA")));
          tempwert = tab4.Rows[0]["Para19"].ToString();
          spinnerHerkunft.SetSelection(SpinnerData.getSelectedPosition(spinnerHerkunft, Codes.CodeToText(tempwert, "E_01")));
          autoAnzahl.Text = tab4.Rows[0]["Para20"].ToString();
          felderDisablen();
        }
        else
        {
          autoCompleteTextViewEberNr.Text = "";
          spinnerBesStat.SetSelection(0);
          spinnerBesArt.SetSelection(0);
          spinnerHerkunft.SetSelection(0);
        }
        felderDisablen();
      }

      // Shows the new-cycle message and forces the count to 0, so setTierData starts at slot 1.
      if (vorbelegung)
      {
        new Android.App.AlertDialog.Builder(this).SetPositiveButton(ModelLocalize.GetString("F_OK"), (object sender, DialogClickEventArgs args) =>
        {})
        .SetMessage(ModelLocalize.GetString("F_Belegen_MsgBox_Umrauschen")).Show();
        vorbelegung = false;
        belegungen = 0;
      }

      return belegungen;
    }

    /// <summary>
    /// Unlocks every input, including the save and info buttons. EberDaten_eintragen calls it
    /// before each lookup, and that lookup then locks single fields again.
    /// </summary>
    public override void felderEnablen()
    {
      editTextGruppe.Enabled = true;
      autoCompleteTextViewEberNr.Enabled = true;
      autoCompleteTextViewBtrEberNr.Enabled = true;
      spinnerBesStat.Enabled = true;
      spinnerHerkunft.Enabled = true;
      spinnerBesArt.Enabled = true;
      autoAnzahl.Enabled = true;
      autoKBTechnik.Enabled = true;
      autoBucht.Enabled = true;
      autoKommentar1.Enabled = true;
      autoKommentar2.Enabled = true;
      editTextBemerkung.Enabled = true;
      dateDisplay.Enabled = true;
      buttonInfo.Enabled = true;
      buttonSave.Enabled = true;
    }

    /// <summary>
    /// Unlocks only the two boar fields, which is all that is needed to start the boar entry.
    /// </summary>
    private void felderEnableSau()
    {
      autoCompleteTextViewBtrEberNr.Enabled = true;
      autoCompleteTextViewEberNr.Enabled = true;
    }

    /// <summary>
    /// Locks every input, including both buttons, so nothing can be saved until setTierData runs
    /// successfully. The sow number field is not touched and stays usable.
    /// </summary>
    public override void felderDisablen()
    {
      editTextGruppe.Enabled = false;
      autoCompleteTextViewEberNr.Enabled = false;
      autoCompleteTextViewBtrEberNr.Enabled = false;
      spinnerBesStat.Enabled = false;
      spinnerHerkunft.Enabled = false;
      spinnerBesArt.Enabled = false;
      autoAnzahl.Enabled = false;
      autoKBTechnik.Enabled = false;
      autoBucht.Enabled = false;
      autoKommentar1.Enabled = false;
      autoKommentar2.Enabled = false;
      editTextBemerkung.Enabled = false;
      dateDisplay.Enabled = false;
      buttonInfo.Enabled = false;
      buttonSave.Enabled = false;
    }

    /// <summary>
    /// Full reset, including the sow number and DsaId. On the dose field SetSelection(0) moves the
    /// text cursor to the start; its text is kept.
    /// </summary>
    public override void felderLeeren()
    {
      autoCompleteTextViewTierNr.Text = "";
      spermatubenBarcode = "";
      spinnerBesStat.SetSelection(0);
      spinnerBesArt.SetSelection(0);
      autoAnzahl.SetSelection(0);
      spinnerHerkunft.SetSelection(0);
      autoKBTechnik.Text = "";
      autoBucht.Text = "";
      autoKommentar1.Text = "";
      autoKommentar2.Text = "";
      editTextBemerkung.Text = "";
      DsaId = "";
      anzahlBelegen = 0;
    }
    /// <summary>
    /// Clears the data for one insemination while keeping the sow number, DsaId, KB technician,
    /// boar text and dose count. Resetting anzahlBelegen forces the slot to be counted again.
    /// </summary>
    private void felderLeerenDaten()
    {
      spermatubenBarcode = "";
      spinnerBesStat.SetSelection(0);
      spinnerBesArt.SetSelection(0);
      spinnerHerkunft.SetSelection(0);
      autoBucht.Text = "";
      autoKommentar1.Text = "";
      autoKommentar2.Text = "";
      editTextBemerkung.Text = "";
      anzahlBelegen = 0;
    }

    public override void toolbarSaveClick()
    {
      // The toolbar save goes through the save button's click handler, so it follows the same path
      // as a tap on the button.
      buttonSave.CallOnClick();
    }
  }
}
