/*
 * Lets the user edit up to nine pairs of count and reason for one kind of entry (losses, transfers
 * or anomalies), working on the shared static list aAbgang. The caller sets the static fields
 * sTyp, aAbgang, sTarget and sTierNr before the activity starts. OnCreate then binds the nine
 * field pairs, gives them dropdown lists for the chosen kind, wires the handlers and copies the
 * matching entries from aAbgang into the first empty rows, disabling those marked as saved.
 * Leaving a reason field checks or normalises its text. Pressing OK moves focus to the button so
 * that check runs, then, unless it failed, rebuilds this kind's unsaved entries in aAbgang from
 * the rows and hands the list to the screen named by sTarget. The activity finishes whenever it is
 * paused, so entries are kept only through OK.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Content;
using Android.Content.PM;
using syteVex.Model;
using syteVex.Droid.Klassen;
using Settings = syteVex.Droid.Klassen.Settings;
using SpinnerData = syteVex.Droid.Klassen.SpinnerData;
using Tier = syteVex.Droid.Klassen.Tier;
using syteVex.Klassen;

namespace syteVex.Droid
{
    /// <summary>
    /// Fixed portrait layout, and not exported, so only this app can start the activity; it is
    /// opened after the static fields below have been set.
    /// </summary>
    [Activity (Label = "VerlusteVersetzenAnomalien" ,ScreenOrientation = ScreenOrientation.Portrait,Exported=false)]
    public class VerlusteVersetzenAnomalien : Activity
    {
        /// <summary>
        /// Mode keys for sTyp; they are also written into column 0 of each aAbgang entry and
        /// compared against it.
        /// </summary>
        public const string VERLUSTE = "Verluste";
        public const string VERSETZEN = "Versetzen";
        public const string ANOMALIEN = "Anomalien";

        /// <summary>
        /// Selects the mode and must be one of the three constants above; any other value leaves
        /// the dropdowns without adapters and the title unset in the switches below.
        /// </summary>
        public static string sTyp;
        /// <summary>
        /// Each entry holds six strings: kind, count, reason text, code or id, an always-empty slot
        /// written here, and a "True"/"False" flag that marks a saved, read-only entry. Entries of
        /// other kinds pass through untouched.
        /// </summary>
        public static List< string[]> aAbgang;
        /// <summary>
        /// Names the screen whose static aAbgang receives the edited list on OK; an unknown value
        /// leaves that hand-over out.
        /// </summary>
        public static string sTarget;

        /// <summary>
        /// Reason fields: a code text for losses and anomalies, a sow number for transfers; row n
        /// pairs with autoCompleteTextViewAnzahl n.
        /// </summary>
        AutoCompleteTextView autoCompleteTextViewGrund1;
        AutoCompleteTextView autoCompleteTextViewGrund2;
        AutoCompleteTextView autoCompleteTextViewGrund3;
        AutoCompleteTextView autoCompleteTextViewGrund4;
        AutoCompleteTextView autoCompleteTextViewGrund5;
        AutoCompleteTextView autoCompleteTextViewGrund6;
        AutoCompleteTextView autoCompleteTextViewGrund7;
        AutoCompleteTextView autoCompleteTextViewGrund8;
        AutoCompleteTextView autoCompleteTextViewGrund9;
        Button buttonOk;
        /// <summary>
        /// Count fields; a row is written back only when its count is non-empty.
        /// </summary>
        AutoCompleteTextView autoCompleteTextViewAnzahl1;
        AutoCompleteTextView autoCompleteTextViewAnzahl2;
        AutoCompleteTextView autoCompleteTextViewAnzahl3;
        AutoCompleteTextView autoCompleteTextViewAnzahl4;
        AutoCompleteTextView autoCompleteTextViewAnzahl5;
        AutoCompleteTextView autoCompleteTextViewAnzahl6;
        AutoCompleteTextView autoCompleteTextViewAnzahl7;
        AutoCompleteTextView autoCompleteTextViewAnzahl8;
        AutoCompleteTextView autoCompleteTextViewAnzahl9;

        private string sTitel = "";
        /// <summary>
        /// Set by checkSauEvent when a transfer sow number is rejected; the OK handler reads it
        /// right after moving focus.
        /// </summary>
        private bool fehlerFlag = false;
        /// <summary>
        /// Appended to the title by datenSetzen.
        /// </summary>
        public static string sTierNr = "";

        protected override void OnCreate(Bundle bundle)
        {
            // Window features must be requested before content is added, so this precedes
            // SetContentView.
            RequestWindowFeature(WindowFeatures.NoTitle);

            base.OnCreate(bundle);
            SetContentView(Resource.Layout.VerlusteVersetzenAnomalien);

            Init();
        }
        protected override void OnPause()
        {
            base.OnPause();
            // Finishing on pause discards any edits not committed with OK; a new start rebuilds
            // the rows from aAbgang.
            Finish();
        }
        /// <summary>
        /// The order matters: the fields must be bound before the adapters and handlers use them,
        /// and the handlers must be wired before datenSetzen fills rows and the focus request
        /// below.
        /// </summary>
        private void Init()
        {
            // Definition der Elemente
            elementeDefinieren();

            // Beschriftung setzen
            Beschriftung_setzen();

            // Hanlders setzen
            EventsSetzen();

            // Daten setzen
            datenSetzen();
            // Puts focus on the row after the last prefilled one, counting entries whose kind
            // equals sTyp exactly. For example, 3 entries give row 4; 9 fill every row, so no
            // focus is requested; 0 or more than 9 fall to the default and focus row 1.
            switch (aAbgang.Where(x => x[0] == sTyp).Count())
            {
                case 1:
                    autoCompleteTextViewAnzahl2.RequestFocusFromTouch();
                    break;
                case 2:
                    autoCompleteTextViewAnzahl3.RequestFocusFromTouch();
                    break;
                case 3:
                    autoCompleteTextViewAnzahl4.RequestFocusFromTouch();
                    break;
                case 4:
                    autoCompleteTextViewAnzahl5.RequestFocusFromTouch();
                    break;
                case 5:
                    autoCompleteTextViewAnzahl6.RequestFocusFromTouch();
                    break;
                case 6:
                    autoCompleteTextViewAnzahl7.RequestFocusFromTouch();
                    break;
                case 7:
                    autoCompleteTextViewAnzahl8.RequestFocusFromTouch();
                    break;
                case 8:
                    autoCompleteTextViewAnzahl9.RequestFocusFromTouch();
                    break;
                case 9:
                    break;
                default:
                    autoCompleteTextViewAnzahl1.RequestFocusFromTouch();
                    break;
            }
        }

        private void elementeDefinieren()
        {
            autoCompleteTextViewAnzahl1 = FindViewById<AutoCompleteTextView>(Resource.Id.autoCompleteTextViewAnzahl1);
            autoCompleteTextViewAnzahl2 = FindViewById<AutoCompleteTextView>(Resource.Id.autoCompleteTextViewAnzahl2);
            autoCompleteTextViewAnzahl3 = FindViewById<AutoCompleteTextView>(Resource.Id.autoCompleteTextViewAnzahl3);
            autoCompleteTextViewAnzahl4 = FindViewById<AutoCompleteTextView>(Resource.Id.autoCompleteTextViewAnzahl4);
            autoCompleteTextViewAnzahl5 = FindViewById<AutoCompleteTextView>(Resource.Id.autoCompleteTextViewAnzahl5);
            autoCompleteTextViewAnzahl6 = FindViewById<AutoCompleteTextView>(Resource.Id.autoCompleteTextViewAnzahl6);
            autoCompleteTextViewAnzahl7 = FindViewById<AutoCompleteTextView>(Resource.Id.autoCompleteTextViewAnzahl7);
            autoCompleteTextViewAnzahl8 = FindViewById<AutoCompleteTextView>(Resource.Id.autoCompleteTextViewAnzahl8);
            autoCompleteTextViewAnzahl9 = FindViewById<AutoCompleteTextView>(Resource.Id.autoCompleteTextViewAnzahl9);
            autoCompleteTextViewGrund1 = FindViewById<AutoCompleteTextView>(Resource.Id.autoCompleteTextViewGrund1);
            autoCompleteTextViewGrund2 = FindViewById<AutoCompleteTextView>(Resource.Id.autoCompleteTextViewGrund2);
            autoCompleteTextViewGrund3 = FindViewById<AutoCompleteTextView>(Resource.Id.autoCompleteTextViewGrund3);
            autoCompleteTextViewGrund4 = FindViewById<AutoCompleteTextView>(Resource.Id.autoCompleteTextViewGrund4);
            autoCompleteTextViewGrund5 = FindViewById<AutoCompleteTextView>(Resource.Id.autoCompleteTextViewGrund5);
            autoCompleteTextViewGrund6 = FindViewById<AutoCompleteTextView>(Resource.Id.autoCompleteTextViewGrund6);
            autoCompleteTextViewGrund7 = FindViewById<AutoCompleteTextView>(Resource.Id.autoCompleteTextViewGrund7);
            autoCompleteTextViewGrund8 = FindViewById<AutoCompleteTextView>(Resource.Id.autoCompleteTextViewGrund8);
            autoCompleteTextViewGrund9 = FindViewById<AutoCompleteTextView>(Resource.Id.autoCompleteTextViewGrund9);
            buttonOk = FindViewById<Button>(Resource.Id.buttonOk);
        }
        private void Beschriftung_setzen()
        {
            // Sets the title and the dropdown sources for the mode; datenSetzen replaces this
            // title later with one that includes the sow number.
            switch (VerlusteVersetzenAnomalien.sTyp)
            {
                case VerlusteVersetzenAnomalien.VERLUSTE:
                    Title = ModelLocalize.GetString("F_Abferkeln_Label_Verluste", "");
                    beschriftungVerluste();
                    break;
                case VerlusteVersetzenAnomalien.VERSETZEN:
                    Title = ModelLocalize.GetString("F_Abferkeln_Label_Versetzen", "");
                    beschriftungVersetzen();
                    break;
                case VerlusteVersetzenAnomalien.ANOMALIEN:
                    Title = ModelLocalize.GetString("F_Abferkeln_Label_Anomalien", "");
                    beschriftungAnomalien();
                    break;
                default:
                    this.SetTitle(0);
                    break;
            }
        }
        private void EventsSetzen()
        {
            // Saving works through focus: moving focus to the button fires FocusChange on a reason
            // field that still holds focus, and Android calls that listener during the request. A
            // rejected sow number sets fehlerFlag before the check below, which skips saving and
            // keeps the screen open.
            buttonOk.Click += delegate
            {
                // Reset first so that an error from an earlier focus change does not block this
                // attempt.
                fehlerFlag = false;
                buttonOk.RequestFocusFromTouch();
                buttonOk.RequestFocus();
                if (fehlerFlag == false)
                {
                    Daten_Abspeichern();
                    this.Finish();
                }
            };
            // Click
            autoCompleteTextViewAnzahl1.Click += new EventHandler(onClickEvent);
            autoCompleteTextViewAnzahl2.Click += new EventHandler(onClickEvent);
            autoCompleteTextViewAnzahl3.Click += new EventHandler(onClickEvent);
            autoCompleteTextViewAnzahl4.Click += new EventHandler(onClickEvent);
            autoCompleteTextViewAnzahl5.Click += new EventHandler(onClickEvent);
            autoCompleteTextViewAnzahl6.Click += new EventHandler(onClickEvent);
            autoCompleteTextViewAnzahl7.Click += new EventHandler(onClickEvent);
            autoCompleteTextViewAnzahl8.Click += new EventHandler(onClickEvent);
            autoCompleteTextViewAnzahl9.Click += new EventHandler(onClickEvent);
            autoCompleteTextViewGrund1.FocusChange += new EventHandler<View.FocusChangeEventArgs>(checkSauEvent);
            autoCompleteTextViewGrund2.FocusChange += new EventHandler<View.FocusChangeEventArgs>(checkSauEvent);
            autoCompleteTextViewGrund3.FocusChange += new EventHandler<View.FocusChangeEventArgs>(checkSauEvent);
            autoCompleteTextViewGrund4.FocusChange += new EventHandler<View.FocusChangeEventArgs>(checkSauEvent);
            autoCompleteTextViewGrund5.FocusChange += new EventHandler<View.FocusChangeEventArgs>(checkSauEvent);
            autoCompleteTextViewGrund6.FocusChange += new EventHandler<View.FocusChangeEventArgs>(checkSauEvent);
            autoCompleteTextViewGrund7.FocusChange += new EventHandler<View.FocusChangeEventArgs>(checkSauEvent);
            autoCompleteTextViewGrund8.FocusChange += new EventHandler<View.FocusChangeEventArgs>(checkSauEvent);
            autoCompleteTextViewGrund9.FocusChange += new EventHandler<View.FocusChangeEventArgs>(checkSauEvent);
            autoCompleteTextViewGrund1.Click += new EventHandler(onClickEvent);
            autoCompleteTextViewGrund2.Click += new EventHandler(onClickEvent);
            autoCompleteTextViewGrund3.Click += new EventHandler(onClickEvent);
            autoCompleteTextViewGrund4.Click += new EventHandler(onClickEvent);
            autoCompleteTextViewGrund5.Click += new EventHandler(onClickEvent);
            autoCompleteTextViewGrund6.Click += new EventHandler(onClickEvent);
            autoCompleteTextViewGrund7.Click += new EventHandler(onClickEvent);
            autoCompleteTextViewGrund8.Click += new EventHandler(onClickEvent);
            autoCompleteTextViewGrund9.Click += new EventHandler(onClickEvent);
            // Losses and anomalies take typed codes, so their reason fields get a key handler;
            // transfer reason fields do not.
            if (VerlusteVersetzenAnomalien.sTyp != VerlusteVersetzenAnomalien.VERSETZEN)
            {
                autoCompleteTextViewGrund1.KeyPress += new EventHandler<View.KeyEventArgs>(onKeyPressEvent);
                autoCompleteTextViewGrund2.KeyPress += new EventHandler<View.KeyEventArgs>(onKeyPressEvent);
                autoCompleteTextViewGrund3.KeyPress += new EventHandler<View.KeyEventArgs>(onKeyPressEvent);
                autoCompleteTextViewGrund4.KeyPress += new EventHandler<View.KeyEventArgs>(onKeyPressEvent);
                autoCompleteTextViewGrund5.KeyPress += new EventHandler<View.KeyEventArgs>(onKeyPressEvent);
                autoCompleteTextViewGrund6.KeyPress += new EventHandler<View.KeyEventArgs>(onKeyPressEvent);
                autoCompleteTextViewGrund7.KeyPress += new EventHandler<View.KeyEventArgs>(onKeyPressEvent);
                autoCompleteTextViewGrund8.KeyPress += new EventHandler<View.KeyEventArgs>(onKeyPressEvent);
                autoCompleteTextViewGrund9.KeyPress += new EventHandler<View.KeyEventArgs>(onKeyPressEvent);
            }
        }
        /// <summary>
        /// Marks the key as not handled so the field's normal key handling still runs after this
        /// listener.
        /// </summary>
        private void onKeyPressEvent(object sender, View.KeyEventArgs e)
        {
            e.Handled = false;
        }
        /// <summary>
        /// Tapping a focused, empty field opens its full dropdown; a field that already has text
        /// keeps its normal behaviour.
        /// </summary>
        private void onClickEvent(object sender, EventArgs e)
        {

            AutoCompleteTextView aCTV = (AutoCompleteTextView)sender;

            if (aCTV.HasFocus)
            {
                if (aCTV.Text.Trim().Length <= 0)
                {
                    aCTV.ShowDropDown();
                    if (sTyp == VERSETZEN)
                    {
                        // Pre-selects an entry in the open list and completes with it. In the
                        // unfiltered transfer count list ("", -Max..Max), index Max-2 holds -3;
                        // for Max = 10, index 8 is -3. Reason fields in transfer mode have the
                        // same handler, so there the index picks a sow number from their list.
                        aCTV.ListSelection = Settings.MaxAnzahl_Auswahl_Ferkel - 2;
                        aCTV.PerformCompletion();
                    }
                }
            }
        }
        /// <summary>
        /// Runs on every focus change but acts only when the field loses focus with non-blank text.
        /// </summary>
        private void checkSauEvent(object sender, View.FocusChangeEventArgs e)
        {

            AutoCompleteTextView aCTV = (AutoCompleteTextView)sender;

            if (!aCTV.HasFocus && aCTV.Text.Trim().Length > 0)
            {
                if (sTyp == VERSETZEN)
                {

                    // In transfer mode the text is a sow number that must pass ModelVersetzen's
                    // check; a failure shows a message, clears the field and flags the error for
                    // the OK handler.
                    if (!ModelVersetzen.checkVersetzenZuSau(sTyp, aCTV.Text))
                    {
                        MessageBox.showMessage(this, "Fehler", "Die Sau mit der Nummer '" + aCTV.Text + "' ist nicht ferkelführend oder bereits abgesetzt und kann damit nicht verwendet werden.", "OK", delegate
                        {
                            // nothing
                        });
                        // Clearing the text means datenInGridSpeichern still saves the row if it
                        // has a count, but with an empty sow number.
                        aCTV.Text = "";
                        fehlerFlag = true;
                    }
                }
                else
                {
                    // In loss and anomaly mode the text is normalised to the display text for its
                    // code, using code group V_01 or A_01.
                    string sGrupp = "";

                    switch (VerlusteVersetzenAnomalien.sTyp)
                    {
                        case (VerlusteVersetzenAnomalien.VERLUSTE):
                            sGrupp = "V_01";
                            break;
                        case (VerlusteVersetzenAnomalien.ANOMALIEN):
                            sGrupp = "A_01";
                            break;
                    }

                    if (sGrupp != "")
                    {
                        int iTemp = 0;
                        // A pure number such as "007" parses to 7 and is replaced by
                        // CodeToText("7", group); "-5" also parses here.
                        if (int.TryParse(aCTV.Text, out iTemp))
                        {
                            aCTV.Text = syteVex.Klassen.Codes.CodeToText(iTemp.ToString(), sGrupp);
                        }
                        else
                        {
                            // Otherwise text like "12 - something" has a dash after position 0, so
                            // the part before the first dash, "12", is used as the code; text
                            // whose only dash is at position 0, or whose prefix does not parse,
                            // stays as typed.
                            if (aCTV.Text.IndexOf("-") > 0)
                            {
                                if (int.TryParse(aCTV.Text.Split("-")[0].Trim(), out iTemp))
                                {
                                    aCTV.Text = syteVex.Klassen.Codes.CodeToText(iTemp.ToString(), sGrupp);
                                }
                            }
                        }
                    }
                }
            }
        }

        private void datenSetzen()
        {
            switch (sTyp)
            {
                case VerlusteVersetzenAnomalien.VERLUSTE:
                    Title = ModelLocalize.GetString("F_Abferkeln_Label_Verluste", "") + " " + ModelLocalize.GetString("F_cmb_SauIdentifikation_Item_Saunummer", "") + " " + sTierNr;
                    break;
                case VerlusteVersetzenAnomalien.VERSETZEN:
                    Title = ModelLocalize.GetString("F_Abferkeln_Label_Versetzen", "") + " " + ModelLocalize.GetString("F_cmb_SauIdentifikation_Item_Saunummer", "") + " " + sTierNr;
                    break;
                case VerlusteVersetzenAnomalien.ANOMALIEN:
                    Title = ModelLocalize.GetString("F_Abferkeln_Label_Anomalien", "") + " " + ModelLocalize.GetString("F_cmb_SauIdentifikation_Item_Saunummer", "") + " " + sTierNr;
                    break;
                default:
                    break;
            }
            // Runs Count + 1 times, with i == Count as a last pass that has no entry, so the blank
            // branch runs at least once even for an empty list.
            for (int i = 0; i <= aAbgang.Count; i++)
            {
                // Kind matching here ignores case and surrounding spaces; reading columns 1 to 5
                // requires each matching entry to have at least six elements.
                if (i < aAbgang.Count && aAbgang[i][0].Trim().ToLower() == VerlusteVersetzenAnomalien.sTyp.Trim().ToLower())
                {
                    // Convert.ToBoolean accepts only "True"/"False" text (any case); a saved entry
                    // fills a disabled row.
                    EintragInLeeresFeld(aAbgang[i][1].Trim(), aAbgang[i][2].Trim(), aAbgang[i][3].Trim(), aAbgang[i][4].Trim(), Convert.ToBoolean(aAbgang[i][5]));
                }
                else
                {
                    // A blank call writes empty text into the first empty row and enables it; the
                    // row stays empty, so later calls still find it and no row is used up.
                    EintragInLeeresFeld("", "", "", "", false);
                }
            }
        }
        /// <summary>
        /// Fills the first row whose count and reason are both empty, scanning rows 1 to 9 in
        /// order; when all nine are taken, the entry is dropped without notice.
        /// </summary>
        private void EintragInLeeresFeld(string EAnzahl, string EText, string EValue, string EPara, bool bSave)
        {
            // Both conditions are always evaluated (non-short-circuit &); neither has side
            // effects, so the result is the same as with &&.
            if (autoCompleteTextViewAnzahl1.Text.Length == 0 & autoCompleteTextViewGrund1.Text.Length == 0)
            {
                autoCompleteTextViewAnzahl1.Text = EAnzahl;
                if (sTyp == VERSETZEN)
                {
                    autoCompleteTextViewGrund1.Text = EText;
                }
                else
                {
                    autoCompleteTextViewGrund1.Text = EText;
                }

                // A saved entry (bSave true) disables its pair; datenInGridSpeichern skips rows
                // with a disabled reason, so the entry kept in aAbgang is not added a second time.
                autoCompleteTextViewAnzahl1.Enabled = !bSave;
                autoCompleteTextViewGrund1.Enabled = !bSave;
            }
            else if (autoCompleteTextViewAnzahl2.Text.Length == 0 & autoCompleteTextViewGrund2.Text.Length == 0)
            {
                autoCompleteTextViewAnzahl2.Text = EAnzahl;
                if (sTyp == VERSETZEN)
                {
                    autoCompleteTextViewGrund2.Text = EText;
                }
                else
                {
                    autoCompleteTextViewGrund2.Text = EText;
                }

                autoCompleteTextViewAnzahl2.Enabled = !bSave;
                autoCompleteTextViewGrund2.Enabled = !bSave;
            }
            else if (autoCompleteTextViewAnzahl3.Text.Length == 0 & autoCompleteTextViewGrund3.Text.Length == 0)
            {
                autoCompleteTextViewAnzahl3.Text = EAnzahl;
                if (sTyp == VERSETZEN)
                {
                    autoCompleteTextViewGrund3.Text = EText;
                }
                else
                {
                    autoCompleteTextViewGrund3.Text = EText;
                }

                autoCompleteTextViewAnzahl3.Enabled = !bSave;
                autoCompleteTextViewGrund3.Enabled = !bSave;
            }
            else if (autoCompleteTextViewAnzahl4.Text.Length == 0 & autoCompleteTextViewGrund4.Text.Length == 0)
            {
                autoCompleteTextViewAnzahl4.Text = EAnzahl;
                if (sTyp == VERSETZEN)
                {
                    autoCompleteTextViewGrund4.Text = EText;
                }
                else
                {
                    autoCompleteTextViewGrund4.Text = EText;
                }

                autoCompleteTextViewAnzahl4.Enabled = !bSave;
                autoCompleteTextViewGrund4.Enabled = !bSave;
            }
            else if (autoCompleteTextViewAnzahl5.Text.Length == 0 & autoCompleteTextViewGrund5.Text.Length == 0)
            {
                autoCompleteTextViewAnzahl5.Text = EAnzahl;
                if (sTyp == VERSETZEN)
                {
                    autoCompleteTextViewGrund5.Text = EText;
                }
                else
                {
                    autoCompleteTextViewGrund5.Text = EText;
                }

                autoCompleteTextViewAnzahl5.Enabled = !bSave;
                autoCompleteTextViewGrund5.Enabled = !bSave;
            }
            else if (autoCompleteTextViewAnzahl6.Text.Length == 0 & autoCompleteTextViewGrund6.Text.Length == 0)
            {
                autoCompleteTextViewAnzahl6.Text = EAnzahl;
                if (sTyp == VERSETZEN)
                {
                    autoCompleteTextViewGrund6.Text = EText;
                }
                else
                {
                    autoCompleteTextViewGrund6.Text = EText;
                }

                autoCompleteTextViewAnzahl6.Enabled = !bSave;
                autoCompleteTextViewGrund6.Enabled = !bSave;
            }
            else if (autoCompleteTextViewAnzahl7.Text.Length == 0 & autoCompleteTextViewGrund7.Text.Length == 0)
            {
                autoCompleteTextViewAnzahl7.Text = EAnzahl;
                if (sTyp == VERSETZEN)
                {
                    autoCompleteTextViewGrund7.Text = EText;
                }
                else
                {
                    autoCompleteTextViewGrund7.Text = EText;
                }

                autoCompleteTextViewAnzahl7.Enabled = !bSave;
                autoCompleteTextViewGrund7.Enabled = !bSave;
            }
            else if (autoCompleteTextViewAnzahl8.Text.Length == 0 & autoCompleteTextViewGrund8.Text.Length == 0)
            {
                autoCompleteTextViewAnzahl8.Text = EAnzahl;
                if (sTyp == VERSETZEN)
                {
                    autoCompleteTextViewGrund8.Text = EText;
                }
                else
                {
                    autoCompleteTextViewGrund8.Text = EText;
                }

                autoCompleteTextViewAnzahl8.Enabled = !bSave;
                autoCompleteTextViewGrund8.Enabled = !bSave;
            }
            else if (autoCompleteTextViewAnzahl9.Text.Length == 0 & autoCompleteTextViewGrund9.Text.Length == 0)
            {
                autoCompleteTextViewAnzahl9.Text = EAnzahl;
                if (sTyp == VERSETZEN)
                {
                    autoCompleteTextViewGrund9.Text = EText;
                }
                else
                {
                    autoCompleteTextViewGrund9.Text = EText;
                }

                autoCompleteTextViewAnzahl9.Enabled = !bSave;
                autoCompleteTextViewGrund9.Enabled = !bSave;
            }
            else
            {
                // nothing
            }
        }

        /// <summary>
        /// Rebuilds this kind's part of aAbgang. Old unsaved entries go first, then each enabled
        /// row with a count is added back, and saved entries stay where they were. Removing before
        /// adding is needed, because otherwise every OK would duplicate the unsaved entries.
        /// </summary>
        private void Daten_Abspeichern()
        {
            // Walks backwards so RemoveAt does not shift entries that have not been visited yet.
            for (int i = aAbgang.Count - 1; i > -1; i--)
            {
                // Only this kind's entries flagged "False" are removed; entries of other kinds and
                // saved ones stay where they are.
                if (aAbgang[i][0].Trim().ToLower() == VerlusteVersetzenAnomalien.sTyp.Trim().ToLower() & Convert.ToBoolean(aAbgang[i][5]) == false)
                {
                    aAbgang.RemoveAt(i);
                }
            }

            // Rows are appended in screen order 1 to 9, after all entries that were kept.
            datenInGridSpeichern(autoCompleteTextViewAnzahl1, autoCompleteTextViewGrund1);
            datenInGridSpeichern(autoCompleteTextViewAnzahl2, autoCompleteTextViewGrund2);
            datenInGridSpeichern(autoCompleteTextViewAnzahl3, autoCompleteTextViewGrund3);
            datenInGridSpeichern(autoCompleteTextViewAnzahl4, autoCompleteTextViewGrund4);
            datenInGridSpeichern(autoCompleteTextViewAnzahl5, autoCompleteTextViewGrund5);
            datenInGridSpeichern(autoCompleteTextViewAnzahl6, autoCompleteTextViewGrund6);
            datenInGridSpeichern(autoCompleteTextViewAnzahl7, autoCompleteTextViewGrund7);
            datenInGridSpeichern(autoCompleteTextViewAnzahl8, autoCompleteTextViewGrund8);
            datenInGridSpeichern(autoCompleteTextViewAnzahl9, autoCompleteTextViewGrund9);

            // Publishes the list to the calling screen's static field; for any other sTarget the
            // changes remain only in this class's aAbgang.
            switch (sTarget)
            {
                case "Abferkeln":
                    Abferkeln.aAbgang = aAbgang;
                    break;

                case "Absetzen":
                    Absetzen.aAbgang = aAbgang;
                    break;

                default:
                    break;
            }
        }
        /// <summary>
        /// Turns one row into a six-element entry and appends it to aAbgang. It does nothing when
        /// the count is empty or the row is disabled.
        /// </summary>
        private void datenInGridSpeichern(AutoCompleteTextView autoCompleteTextViewAnzahl, AutoCompleteTextView autoCompleteTextViewGrund)
        {
            string[] iData = new string[6];

            // A row with a reason but no count is dropped; a count with an empty reason is still
            // saved, with empty text.
            if (autoCompleteTextViewAnzahl.Text.Length > 0 & autoCompleteTextViewGrund.Enabled == true)
            {
                iData[0] = sTyp;
                iData[1] = autoCompleteTextViewAnzahl.Text.ToString();
                iData[2] = autoCompleteTextViewGrund.Text;
                // Column 3 gets the code for the reason text in group V_01 or A_01, or, for
                // transfers, the animal id looked up from the sow number with the localised
                // sow-number label; if sTyp matches none of these, it stays null.
                if (sTyp == VERLUSTE)
                {
                    iData[3] = Codes.TextToCode(autoCompleteTextViewGrund.Text, "V_01");
                }
                else if (sTyp == ANOMALIEN)
                {
                    iData[3] = Codes.TextToCode(autoCompleteTextViewGrund.Text, "A_01");
                }
                else if (sTyp == VERSETZEN)
                {
                    iData[3] = Tier.getDsaId(autoCompleteTextViewGrund.Text, ModelLocalize.GetString("F_cmb_SauIdentifikation_Item_Saunummer", ""));
                }
                iData[4] = "";
                // Enabled is true inside this branch, so this always stores "False", which makes
                // the new entry removable by the next Daten_Abspeichern.
                iData[5] = (!autoCompleteTextViewGrund.Enabled).ToString();

                aAbgang.Add(iData);
            }
        }
        /// <summary>
        /// Loss mode: count choices from SpinnerData and loss reasons from ModelViewVerluste for
        /// all nine rows.
        /// </summary>
        private void beschriftungVerluste()
        {

            // One list feeds nine adapters; each field gets its own ArrayAdapter, so typing in one
            // field filters only that field's dropdown.
            List<string> lstAnzahlVerluste = SpinnerData.getAnzahlAuswahlFerkel();

            // Verluste
            ArrayAdapter<string> adapterVerluste1 = new ArrayAdapter<string>(this, Resource.Layout.CustomAutoCompleteDropDown, lstAnzahlVerluste);
            autoCompleteTextViewAnzahl1.Adapter = adapterVerluste1;

            ArrayAdapter<string> adapterVerluste2 = new ArrayAdapter<string>(this, Resource.Layout.CustomAutoCompleteDropDown, lstAnzahlVerluste);
            autoCompleteTextViewAnzahl2.Adapter = adapterVerluste2;

            ArrayAdapter<string> adapterVerluste3 = new ArrayAdapter<string>(this, Resource.Layout.CustomAutoCompleteDropDown, lstAnzahlVerluste);
            autoCompleteTextViewAnzahl3.Adapter = adapterVerluste3;

            ArrayAdapter<string> adapterVerluste4 = new ArrayAdapter<string>(this, Resource.Layout.CustomAutoCompleteDropDown, lstAnzahlVerluste);
            autoCompleteTextViewAnzahl4.Adapter = adapterVerluste4;

            ArrayAdapter<string> adapterVerluste5 = new ArrayAdapter<string>(this, Resource.Layout.CustomAutoCompleteDropDown, lstAnzahlVerluste);
            autoCompleteTextViewAnzahl5.Adapter = adapterVerluste5;

            ArrayAdapter<string> adapterVerluste6 = new ArrayAdapter<string>(this, Resource.Layout.CustomAutoCompleteDropDown, lstAnzahlVerluste);
            autoCompleteTextViewAnzahl6.Adapter = adapterVerluste6;

            ArrayAdapter<string> adapterVerluste7 = new ArrayAdapter<string>(this, Resource.Layout.CustomAutoCompleteDropDown, lstAnzahlVerluste);
            autoCompleteTextViewAnzahl7.Adapter = adapterVerluste7;

            ArrayAdapter<string> adapterVerluste8 = new ArrayAdapter<string>(this, Resource.Layout.CustomAutoCompleteDropDown, lstAnzahlVerluste);
            autoCompleteTextViewAnzahl8.Adapter = adapterVerluste8;

            ArrayAdapter<string> adapterVerluste9 = new ArrayAdapter<string>(this, Resource.Layout.CustomAutoCompleteDropDown, lstAnzahlVerluste);
            autoCompleteTextViewAnzahl9.Adapter = adapterVerluste9;

            // Gründe
            List<string> lstGrundVerluste = syteVex.ModelView.ModelViewVerluste.getGrund(true);
            ArrayAdapter<string> adapterGrundVerluste1 = new ArrayAdapter<string>(this, Resource.Layout.CustomAutoCompleteDropDown, lstGrundVerluste);
            autoCompleteTextViewGrund1.Adapter = adapterGrundVerluste1;

            ArrayAdapter<string> adapterGrundVerluste2 = new ArrayAdapter<string>(this, Resource.Layout.CustomAutoCompleteDropDown, lstGrundVerluste);
            autoCompleteTextViewGrund2.Adapter = adapterGrundVerluste2;

            ArrayAdapter<string> adapterGrundVerluste3 = new ArrayAdapter<string>(this, Resource.Layout.CustomAutoCompleteDropDown, lstGrundVerluste);
            autoCompleteTextViewGrund3.Adapter = adapterGrundVerluste3;

            ArrayAdapter<string> adapterGrundVerluste4 = new ArrayAdapter<string>(this, Resource.Layout.CustomAutoCompleteDropDown, lstGrundVerluste);
            autoCompleteTextViewGrund4.Adapter = adapterGrundVerluste4;

            ArrayAdapter<string> adapterGrundVerluste5 = new ArrayAdapter<string>(this, Resource.Layout.CustomAutoCompleteDropDown, lstGrundVerluste);
            autoCompleteTextViewGrund5.Adapter = adapterGrundVerluste5;

            ArrayAdapter<string> adapterGrundVerluste6 = new ArrayAdapter<string>(this, Resource.Layout.CustomAutoCompleteDropDown, lstGrundVerluste);
            autoCompleteTextViewGrund6.Adapter = adapterGrundVerluste6;

            ArrayAdapter<string> adapterGrundVerluste7 = new ArrayAdapter<string>(this, Resource.Layout.CustomAutoCompleteDropDown, lstGrundVerluste);
            autoCompleteTextViewGrund7.Adapter = adapterGrundVerluste7;

            ArrayAdapter<string> adapterGrundVerluste8 = new ArrayAdapter<string>(this, Resource.Layout.CustomAutoCompleteDropDown, lstGrundVerluste);
            autoCompleteTextViewGrund8.Adapter = adapterGrundVerluste8;

            ArrayAdapter<string> adapterGrundVerluste9 = new ArrayAdapter<string>(this, Resource.Layout.CustomAutoCompleteDropDown, lstGrundVerluste);
            autoCompleteTextViewGrund9.Adapter = adapterGrundVerluste9;
        }
        /// <summary>
        /// Transfer mode: counts may be negative, and the reason fields list sow numbers instead of
        /// codes.
        /// </summary>
        private void beschriftungVersetzen()
        {

            // The list starts with an empty choice and then runs from -Max to Max. With Max = 3 it
            // is "", -3, -2, -1, 0, 1, 2, 3: that is 2 * Max + 2 items, and onClickEvent's
            // ListSelection index relies on this layout.
            List<string> lstAuswahlVersetzen = new List<string>();
            lstAuswahlVersetzen.Add("");
            for (int i = Settings.MaxAnzahl_Auswahl_Ferkel * -1; i <= Settings.MaxAnzahl_Auswahl_Ferkel; i++)
            {
                lstAuswahlVersetzen.Add(i.ToString());
            }

            // Versetzen
            ArrayAdapter<string> adapterVersetzen1 = new ArrayAdapter<string>(this, Resource.Layout.CustomAutoCompleteDropDown, lstAuswahlVersetzen);
            autoCompleteTextViewAnzahl1.Adapter = adapterVersetzen1;

            ArrayAdapter<string> adapterVersetzen2 = new ArrayAdapter<string>(this, Resource.Layout.CustomAutoCompleteDropDown, lstAuswahlVersetzen);
            autoCompleteTextViewAnzahl2.Adapter = adapterVersetzen2;

            ArrayAdapter<string> adapterVersetzen3 = new ArrayAdapter<string>(this, Resource.Layout.CustomAutoCompleteDropDown, lstAuswahlVersetzen);
            autoCompleteTextViewAnzahl3.Adapter = adapterVersetzen3;

            ArrayAdapter<string> adapterVersetzen4 = new ArrayAdapter<string>(this, Resource.Layout.CustomAutoCompleteDropDown, lstAuswahlVersetzen);
            autoCompleteTextViewAnzahl4.Adapter = adapterVersetzen4;

            ArrayAdapter<string> adapterVersetzen5 = new ArrayAdapter<string>(this, Resource.Layout.CustomAutoCompleteDropDown, lstAuswahlVersetzen);
            autoCompleteTextViewAnzahl5.Adapter = adapterVersetzen5;

            ArrayAdapter<string> adapterVersetzen6 = new ArrayAdapter<string>(this, Resource.Layout.CustomAutoCompleteDropDown, lstAuswahlVersetzen);
            autoCompleteTextViewAnzahl6.Adapter = adapterVersetzen6;

            ArrayAdapter<string> adapterVersetzen7 = new ArrayAdapter<string>(this, Resource.Layout.CustomAutoCompleteDropDown, lstAuswahlVersetzen);
            autoCompleteTextViewAnzahl7.Adapter = adapterVersetzen7;

            ArrayAdapter<string> adapterVersetzen8 = new ArrayAdapter<string>(this, Resource.Layout.CustomAutoCompleteDropDown, lstAuswahlVersetzen);
            autoCompleteTextViewAnzahl8.Adapter = adapterVersetzen8;

            ArrayAdapter<string> adapterVersetzen9 = new ArrayAdapter<string>(this, Resource.Layout.CustomAutoCompleteDropDown, lstAuswahlVersetzen);
            autoCompleteTextViewAnzahl9.Adapter = adapterVersetzen9;

            // Saunummern
            List<string> lstGrundVersetzen = new List<string>();
            // An empty first choice, then the sow numbers from SpinnerData sorted by
            // Settings.Sort_Auswahl_Absetzen.
            lstGrundVersetzen.Add("");
            foreach (string sData in SpinnerData.getTierNr("", Settings.Sort_Auswahl_Absetzen, ""))
            {
                lstGrundVersetzen.Add(sData);
            }

            ArrayAdapter<string> adapterGrundVersetzen1 = new ArrayAdapter<string>(this, Resource.Layout.CustomAutoCompleteDropDown, lstGrundVersetzen);
            autoCompleteTextViewGrund1.Adapter = adapterGrundVersetzen1;

            ArrayAdapter<string> adapterGrundVersetzen2 = new ArrayAdapter<string>(this, Resource.Layout.CustomAutoCompleteDropDown, lstGrundVersetzen);
            autoCompleteTextViewGrund2.Adapter = adapterGrundVersetzen2;

            ArrayAdapter<string> adapterGrundVersetzen3 = new ArrayAdapter<string>(this, Resource.Layout.CustomAutoCompleteDropDown, lstGrundVersetzen);
            autoCompleteTextViewGrund3.Adapter = adapterGrundVersetzen3;

            ArrayAdapter<string> adapterGrundVersetzen4 = new ArrayAdapter<string>(this, Resource.Layout.CustomAutoCompleteDropDown, lstGrundVersetzen);
            autoCompleteTextViewGrund4.Adapter = adapterGrundVersetzen4;

            ArrayAdapter<string> adapterGrundVersetzen5 = new ArrayAdapter<string>(this, Resource.Layout.CustomAutoCompleteDropDown, lstGrundVersetzen);
            autoCompleteTextViewGrund5.Adapter = adapterGrundVersetzen5;

            ArrayAdapter<string> adapterGrundVersetzen6 = new ArrayAdapter<string>(this, Resource.Layout.CustomAutoCompleteDropDown, lstGrundVersetzen);
            autoCompleteTextViewGrund6.Adapter = adapterGrundVersetzen6;

            ArrayAdapter<string> adapterGrundVersetzen7 = new ArrayAdapter<string>(this, Resource.Layout.CustomAutoCompleteDropDown, lstGrundVersetzen);
            autoCompleteTextViewGrund7.Adapter = adapterGrundVersetzen7;

            ArrayAdapter<string> adapterGrundVersetzen8 = new ArrayAdapter<string>(this, Resource.Layout.CustomAutoCompleteDropDown, lstGrundVersetzen);
            autoCompleteTextViewGrund8.Adapter = adapterGrundVersetzen8;

            ArrayAdapter<string> adapterGrundVersetzen9 = new ArrayAdapter<string>(this, Resource.Layout.CustomAutoCompleteDropDown, lstGrundVersetzen);
            autoCompleteTextViewGrund9.Adapter = adapterGrundVersetzen9;
        }
        /// <summary>
        /// Anomaly mode: built like loss mode, with the same count choices but the anomaly reasons
        /// from ModelViewAnomalien.
        /// </summary>
        private void beschriftungAnomalien()
        {

            List<string> lstAnzahlAnomalien = SpinnerData.getAnzahlAuswahlFerkel();

            // Anomalien
            ArrayAdapter<string> adapterAnomalien1 = new ArrayAdapter<string>(this, Resource.Layout.CustomAutoCompleteDropDown, lstAnzahlAnomalien);
            autoCompleteTextViewAnzahl1.Adapter = adapterAnomalien1;

            ArrayAdapter<string> adapterAnomalien2 = new ArrayAdapter<string>(this, Resource.Layout.CustomAutoCompleteDropDown, lstAnzahlAnomalien);
            autoCompleteTextViewAnzahl2.Adapter = adapterAnomalien2;

            ArrayAdapter<string> adapterAnomalien3 = new ArrayAdapter<string>(this, Resource.Layout.CustomAutoCompleteDropDown, lstAnzahlAnomalien);
            autoCompleteTextViewAnzahl3.Adapter = adapterAnomalien3;

            ArrayAdapter<string> adapterAnomalien4 = new ArrayAdapter<string>(this, Resource.Layout.CustomAutoCompleteDropDown, lstAnzahlAnomalien);
            autoCompleteTextViewAnzahl4.Adapter = adapterAnomalien4;

            ArrayAdapter<string> adapterAnomalien5 = new ArrayAdapter<string>(this, Resource.Layout.CustomAutoCompleteDropDown, lstAnzahlAnomalien);
            autoCompleteTextViewAnzahl5.Adapter = adapterAnomalien5;

            ArrayAdapter<string> adapterAnomalien6 = new ArrayAdapter<string>(this, Resource.Layout.CustomAutoCompleteDropDown, lstAnzahlAnomalien);
            autoCompleteTextViewAnzahl6.Adapter = adapterAnomalien6;

            ArrayAdapter<string> adapterAnomalien7 = new ArrayAdapter<string>(this, Resource.Layout.CustomAutoCompleteDropDown, lstAnzahlAnomalien);
            autoCompleteTextViewAnzahl7.Adapter = adapterAnomalien7;

            ArrayAdapter<string> adapterAnomalien8 = new ArrayAdapter<string>(this, Resource.Layout.CustomAutoCompleteDropDown, lstAnzahlAnomalien);
            autoCompleteTextViewAnzahl8.Adapter = adapterAnomalien8;

            ArrayAdapter<string> adapterAnomalien9 = new ArrayAdapter<string>(this, Resource.Layout.CustomAutoCompleteDropDown, lstAnzahlAnomalien);
            autoCompleteTextViewAnzahl9.Adapter = adapterAnomalien9;

            // Gründe
            List<string> lstGrundAnomali = syteVex.ModelView.ModelViewAnomalien.getGrund(true);
            // Each reason field gets its own adapter over the shared list, as in loss mode.
            ArrayAdapter<string> adapterGrundAnomali1 = new ArrayAdapter<string>(this, Resource.Layout.CustomAutoCompleteDropDown, lstGrundAnomali);
            autoCompleteTextViewGrund1.Adapter = adapterGrundAnomali1;

            ArrayAdapter<string> adapterGrundAnomali2 = new ArrayAdapter<string>(this, Resource.Layout.CustomAutoCompleteDropDown, lstGrundAnomali);
            autoCompleteTextViewGrund2.Adapter = adapterGrundAnomali2;

            ArrayAdapter<string> adapterGrundAnomali3 = new ArrayAdapter<string>(this, Resource.Layout.CustomAutoCompleteDropDown, lstGrundAnomali);
            autoCompleteTextViewGrund3.Adapter = adapterGrundAnomali3;

            ArrayAdapter<string> adapterGrundAnomali4 = new ArrayAdapter<string>(this, Resource.Layout.CustomAutoCompleteDropDown, lstGrundAnomali);
            autoCompleteTextViewGrund4.Adapter = adapterGrundAnomali4;

            ArrayAdapter<string> adapterGrundAnomali5 = new ArrayAdapter<string>(this, Resource.Layout.CustomAutoCompleteDropDown, lstGrundAnomali);
            autoCompleteTextViewGrund5.Adapter = adapterGrundAnomali5;

            ArrayAdapter<string> adapterGrundAnomali6 = new ArrayAdapter<string>(this, Resource.Layout.CustomAutoCompleteDropDown, lstGrundAnomali);
            autoCompleteTextViewGrund6.Adapter = adapterGrundAnomali6;

            ArrayAdapter<string> adapterGrundAnomali7 = new ArrayAdapter<string>(this, Resource.Layout.CustomAutoCompleteDropDown, lstGrundAnomali);
            autoCompleteTextViewGrund7.Adapter = adapterGrundAnomali7;

            ArrayAdapter<string> adapterGrundAnomali8 = new ArrayAdapter<string>(this, Resource.Layout.CustomAutoCompleteDropDown, lstGrundAnomali);
            autoCompleteTextViewGrund8.Adapter = adapterGrundAnomali8;

            ArrayAdapter<string> adapterGrundAnomali9 = new ArrayAdapter<string>(this, Resource.Layout.CustomAutoCompleteDropDown, lstGrundAnomali);
            autoCompleteTextViewGrund9.Adapter = adapterGrundAnomali9;
        }
    }
}
