/*
 * Lets the user edit up to three medicine slots, each with a spinner choice and text fields for
 * MT, ME, VA, Bel and Bed, and passes the result to ArzneibuchActivity through static fields.
 * OnCreate binds the views, sets the labels, fills the spinners and wires the events, then loads
 * the static Arzneimittel list into the slots. Picking a spinner item looks up ME and VA through
 * ModelViewArznei and locks those fields when a result is found. Focusing a Bel field records the
 * slot and opens ArzneiBelege, and OnResume copies ArzneiBeleg back into that slot. Bed is MT
 * times the animal count read from ArzneibuchActivity, and saving rebuilds the list as exactly
 * three entries.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using syteVex.Klassen;
using syteVex.Droid.Klassen;
using SpinnerData = syteVex.Droid.Klassen.SpinnerData;
using syteVex.ModelView;
using syteVex.Model;

namespace syteVex.Droid
{
    [Activity(Label = "Arznei", Exported = false)]
    public class Arznei : Activity
    {
        /// <summary>
        /// Receipt text read in OnResume and OnBackPressed. It is static and is never reset in this
        /// class, so every resume writes its current value again into the slot given by
        /// AufrufArznei.
        /// </summary>
        public static string ArzneiBeleg = "";
        /// <summary>
        /// Zero-based slot index, 0 to 2, of the Bel field that last gained focus. It picks which
        /// Bel field OnResume fills and which ArzneibuchActivity entry OnBackPressed writes.
        /// </summary>
        public static int AufrufArznei = 0;
        /// <summary>
        /// Slot data that outlives each instance of this activity because it is static. Init reads
        /// entries 0 to 2 by position, and DatenSpeichern refills the list with one entry per slot.
        /// </summary>
        public static List<Arzneimittel> Arzneimittel = new List<Arzneimittel>();
        private TextView textViewArznei1;
        private TextView textViewMT1;
        private TextView textViewME1;
        private TextView textViewVA1;
        private TextView textViewBel1;
        private TextView textViewBed1;
        private TextView textViewArznei2;
        private TextView textViewMT2;
        private TextView textViewME2;
        private TextView textViewVA2;
        private TextView textViewBel2;
        private TextView textViewBed2;
        private TextView textViewArznei3;
        private TextView textViewMT3;
        private TextView textViewME3;
        private TextView textViewVA3;
        private TextView textViewBel3;
        private TextView textViewBed3;
        private EditText editTextMT1;
        private EditText editTextME1;
        private EditText editTextVA1;
        private EditText editTextBel1;
        private EditText editTextBed1;
        private EditText editTextMT2;
        private EditText editTextME2;
        private EditText editTextVA2;
        private EditText editTextBel2;
        private EditText editTextBed2;
        private EditText editTextMT3;
        private EditText editTextME3;
        private EditText editTextVA3;
        private EditText editTextBel3;
        private EditText editTextBed3;
        private Spinner spinnerArznei1;
        private Spinner spinnerArznei2;
        private Spinner spinnerArznei3;
        private Button buttonOK;
        /// <summary>
        /// Holds, per slot, the Name whose next ItemSelected event must be skipped so that a stored
        /// ME and VA are not replaced by a lookup. Null means the event is handled normally.
        /// </summary>
        private string[] geladeneArznei = new string[3];

        protected override void OnCreate(Bundle bundle)
        {
            // Window features must be requested before SetContentView, so this call comes first.
            RequestWindowFeature(WindowFeatures.ActionBar);
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.ArzneiLayout);
            // Binds every view field first, because all later steps dereference them.
            ElementeDefinieren();
            BeschriftungenSetzen();
            ComboboxenFuellen();
            EventsSetzen();
            // Init runs after EventsSetzen; the ItemSelected event caused by its SetSelection calls
            // is skipped once for each slot with a stored ME, so the stored ME and VA are kept.
            Init();
        }

        protected override void OnResume()
        {
            base.OnResume();
            // An empty receipt leaves all Bel fields unchanged.
            if (ArzneiBeleg.Length > 0)
            {
                switch (AufrufArznei)
                {
                    // Case labels match the zero-based AufrufArznei set by the Bel focus handlers.
                    case 0:
                        editTextBel1.Text = ArzneiBeleg;
                        break;
                    case 1:
                        editTextBel2.Text = ArzneiBeleg;
                        break;
                    case 2:
                        editTextBel3.Text = ArzneiBeleg;
                        break;
                }
            }
            // Recomputes Bed on every resume from the current MT values and the current animal
            // count.
            bedarfBerechnen();
        }


        private void bedarfBerechnen()
        {
            if (ArzneibuchActivity.tierAnzahl > 0)
            {
                editTextBed1.Text = editTextMT1.Text.Length > 0 ? (Convert.ToDouble(editTextMT1.Text) * Convert.ToDouble(ArzneibuchActivity.editTextTierAnzahl.Text)).ToString() : "";
                editTextBed2.Text = editTextMT2.Text.Length > 0 ? (Convert.ToDouble(editTextMT2.Text) * Convert.ToDouble(ArzneibuchActivity.editTextTierAnzahl.Text)).ToString() : "";
                editTextBed3.Text = editTextMT3.Text.Length > 0 ? (Convert.ToDouble(editTextMT3.Text) * Convert.ToDouble(ArzneibuchActivity.editTextTierAnzahl.Text)).ToString() : "";
            }

        }

        /// <summary>
        /// Pressing back passes only the receipt to ArzneibuchActivity, into the entry of the slot
        /// it was chosen for, and does not run DatenSpeichern, so other changes are discarded.
        /// </summary>
        public override void OnBackPressed()
        {
            base.OnBackPressed();
            // Requires ArzneibuchActivity.Arzneimittel to have an entry at index AufrufArznei, as
            // it does after DatenSpeichern, which always adds three.
            ArzneibuchActivity.Arzneimittel[AufrufArznei].Bel = ArzneiBeleg;
            Finish();
        }

        /// <summary>
        /// Clears every slot, then restores the slots from the static list by position. Entries
        /// past the third are ignored by the switch, and an empty list leaves all slots blank with
        /// the spinners at position 0. Bed is restored as stored and is recomputed later by
        /// OnResume.
        /// </summary>
        private void Init()
        {
            felderLeeren();
            if (Arzneimittel.Count > 0)
            {
                for (int l = 0; l < Arzneimittel.Count; l++)
                {
                    switch (l)
                    {
                        case 0:
                            // Selects the spinner position matching the stored Name; with a stored
                            // ME, the resulting ItemSelected event skips splittenArznei once.
                            geladeneArznei[0] = Arzneimittel[0].ME.Length > 0 ? Arzneimittel[0].Name : null;
                            spinnerArznei1.SetSelection(SpinnerData.getSelectedPosition(spinnerArznei1, Arzneimittel[0].Name));
                            // MT, VA and ME are written directly. For a slot whose stored ME is
                            // empty the marker is null, so the selection event is not skipped and
                            // splittenArznei may set ME and VA from the lookup.
                            editTextMT1.Text = Arzneimittel[0].MT;
                            editTextVA1.Text = Arzneimittel[0].VA;
                            editTextME1.Text = Arzneimittel[0].ME;
                            editTextBel1.Text = Arzneimittel[0].Bel;
                            editTextBed1.Text = Arzneimittel[0].Bed;
                            break;
                        case 1:
                            geladeneArznei[1] = Arzneimittel[1].ME.Length > 0 ? Arzneimittel[1].Name : null;
                            spinnerArznei2.SetSelection(SpinnerData.getSelectedPosition(spinnerArznei2, Arzneimittel[1].Name));
                            editTextMT2.Text = Arzneimittel[1].MT;
                            editTextVA2.Text = Arzneimittel[1].VA;
                            editTextME2.Text = Arzneimittel[1].ME;
                            editTextBel2.Text = Arzneimittel[1].Bel;
                            editTextBed2.Text = Arzneimittel[1].Bed;
                            break;
                        case 2:
                            geladeneArznei[2] = Arzneimittel[2].ME.Length > 0 ? Arzneimittel[2].Name : null;
                            spinnerArznei3.SetSelection(SpinnerData.getSelectedPosition(spinnerArznei3, Arzneimittel[2].Name));
                            editTextMT3.Text = Arzneimittel[2].MT;
                            editTextVA3.Text = Arzneimittel[2].VA;
                            editTextME3.Text = Arzneimittel[2].ME;
                            editTextBel3.Text = Arzneimittel[2].Bel;
                            editTextBed3.Text = Arzneimittel[2].Bed;
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// Empties all fifteen text fields and moves each spinner to position 0. The Enabled flags
        /// set by splittenArznei are left as they are.
        /// </summary>
        private void felderLeeren()
        {
            editTextMT1.Text = "";
            editTextME1.Text = "";
            editTextVA1.Text = "";
            editTextBel1.Text = "";
            editTextBed1.Text = "";
            editTextMT2.Text = "";
            editTextME2.Text = "";
            editTextVA2.Text = "";
            editTextBel2.Text = "";
            editTextBed2.Text = "";
            editTextMT3.Text = "";
            editTextME3.Text = "";
            editTextVA3.Text = "";
            editTextBel3.Text = "";
            editTextBed3.Text = "";
            spinnerArznei1.SetSelection(0);
            spinnerArznei2.SetSelection(0);
            spinnerArznei3.SetSelection(0);


        }

        /// <summary>
        /// Wires the three spinners, the three Bel fields, the three MT fields and the save button.
        /// The handlers for each slot differ only in the slot index they use.
        /// </summary>
        private void EventsSetzen()
        {
            spinnerArznei1.ItemSelected += (sender, e) =>
            {
                // A match with the marker from Init consumes it once, so a later reselection of
                // the same item runs the lookup as usual. A blank item does nothing.
                if (spinnerArznei1.SelectedItem.ToString() == geladeneArznei[0])
                {
                    geladeneArznei[0] = null;
                }
                else if (spinnerArznei1.SelectedItem.ToString().Trim().Length > 0)
                {
                    // Slot numbers passed to splittenArznei run from 1 to 3, unlike the zero-based
                    // AufrufArznei and geladeneArznei indexes.
                    splittenArznei(spinnerArznei1.SelectedItem.ToString(), 1);
                }
            };
            spinnerArznei2.ItemSelected += (sender, e) =>
            {
                if (spinnerArznei2.SelectedItem.ToString() == geladeneArznei[1])
                {
                    geladeneArznei[1] = null;
                }
                else if (spinnerArznei2.SelectedItem.ToString().Trim().Length > 0)
                {
                    splittenArznei(spinnerArznei2.SelectedItem.ToString(), 2);
                }
            };
            spinnerArznei3.ItemSelected += (sender, e) =>
            {
                if (spinnerArznei3.SelectedItem.ToString() == geladeneArznei[2])
                {
                    geladeneArznei[2] = null;
                }
                else if (spinnerArznei3.SelectedItem.ToString().Trim().Length > 0)
                {
                    splittenArznei(spinnerArznei3.SelectedItem.ToString(), 3);
                }
            };
            // Gaining focus records the slot and the chosen item text for ArzneiBelege and opens
            // it. The result comes back through ArzneiBeleg in OnResume.
            editTextBel1.FocusChange += (sender, e) =>
            {
                if (editTextBel1.HasFocus)
                {
                    AufrufArznei = 0;
                    ArzneiBelege.Arznei = spinnerArznei1.SelectedItem.ToString();
                    StartActivity(typeof(Droid.ArzneiBelege));
                }
            };
            editTextBel2.FocusChange += (sender, e) =>
            {
                if (editTextBel2.HasFocus)
                {
                    AufrufArznei = 1;
                    ArzneiBelege.Arznei = spinnerArznei2.SelectedItem.ToString();
                    StartActivity(typeof(Droid.ArzneiBelege));
                }
            };
            editTextBel3.FocusChange += (sender, e) =>
            {
                if (editTextBel3.HasFocus)
                {
                    AufrufArznei = 2;
                    ArzneiBelege.Arznei = spinnerArznei3.SelectedItem.ToString();
                    StartActivity(typeof(Droid.ArzneiBelege));
                }
            };
            // Leaving any MT field recomputes Bed for all three slots, not only this one.
            editTextMT1.FocusChange += (e, f) =>
            {
                if (!editTextMT1.HasFocus)
                {
                    bedarfBerechnen();
                }
            };
            editTextMT2.FocusChange += (e, f) =>
            {
                if (!editTextMT2.HasFocus)
                {
                    bedarfBerechnen();
                }
            };
            editTextMT3.FocusChange += (e, f) =>
            {
                if (!editTextMT3.HasFocus)
                {
                    bedarfBerechnen();
                }
            };
            // Saving writes the slots to the static lists before closing. Without DatenSpeichern,
            // the edits are lost when the activity finishes.
            buttonOK.Click += (e, f) =>
            {
                DatenSpeichern();
                Finish();
            };
        }

        /// <summary>
        /// Rebuilds Arzneimittel with exactly three entries, one per slot in order, so positions
        /// keep matching slots for Init and OnBackPressed. A slot counts as filled only when its ME
        /// is non-blank. Otherwise an all-empty entry is stored, and any MT, VA, Bel or Bed typed
        /// in that slot is dropped. For example, ME filled only in slots 1 and 3 gives the entries
        /// slot 1, empty, slot 3.
        /// </summary>
        private void DatenSpeichern()
        {
            // Clearing the shared list also empties ArzneibuchActivity.Arzneimittel whenever that
            // field still refers to this same list from an earlier save.
            Arzneimittel.Clear();
            if (editTextME1.Text.Trim().Length > 0)
            {
                Arzneimittel arzneimittel = new Arzneimittel();
                arzneimittel.Name = spinnerArznei1.SelectedItem.ToString();
                arzneimittel.MT = editTextMT1.Text;
                arzneimittel.VA = editTextVA1.Text;
                arzneimittel.ME = editTextME1.Text;
                arzneimittel.Bel = editTextBel1.Text;
                arzneimittel.Bed = editTextBed1.Text;
                Arzneimittel.Add(arzneimittel);
            }
            else
            {
                Arzneimittel arzneimittel = new Arzneimittel();
                arzneimittel.Name = "";
                arzneimittel.MT = "";
                arzneimittel.VA = "";
                arzneimittel.ME = "";
                arzneimittel.Bel = "";
                arzneimittel.Bed = "";
                Arzneimittel.Add(arzneimittel);
            }
            if (editTextME2.Text.Trim().Length > 0)
            {
                Arzneimittel arzneimittel = new Arzneimittel();
                arzneimittel.Name = spinnerArznei2.SelectedItem.ToString();
                arzneimittel.MT = editTextMT2.Text;
                arzneimittel.VA = editTextVA2.Text;
                arzneimittel.ME = editTextME2.Text;
                arzneimittel.Bel = editTextBel2.Text;
                arzneimittel.Bed = editTextBed2.Text;
                Arzneimittel.Add(arzneimittel);
            }
            else
            {
                Arzneimittel arzneimittel = new Arzneimittel();
                arzneimittel.Name = "";
                arzneimittel.MT = "";
                arzneimittel.VA = "";
                arzneimittel.ME = "";
                arzneimittel.Bel = "";
                arzneimittel.Bed = "";
                Arzneimittel.Add(arzneimittel);
            }
            if (editTextME3.Text.Trim().Length > 0)
            {
                Arzneimittel arzneimittel = new Arzneimittel();
                arzneimittel.Name = spinnerArznei3.SelectedItem.ToString();
                arzneimittel.MT = editTextMT3.Text;
                arzneimittel.VA = editTextVA3.Text;
                arzneimittel.ME = editTextME3.Text;
                arzneimittel.Bel = editTextBel3.Text;
                arzneimittel.Bed = editTextBed3.Text;
                Arzneimittel.Add(arzneimittel);
            }
            else
            {
                Arzneimittel arzneimittel = new Arzneimittel();
                arzneimittel.Name = "";
                arzneimittel.MT = "";
                arzneimittel.VA = "";
                arzneimittel.ME = "";
                arzneimittel.Bel = "";
                arzneimittel.Bed = "";
                Arzneimittel.Add(arzneimittel);
            }

            // Hands over the list itself, not a copy, so both static fields then refer to one list
            // object.
            ArzneibuchActivity.Arzneimittel = Arzneimittel;

        }
        /// <summary>
        /// Splits the item text on ':' and passes the trimmed second piece, then the trimmed first
        /// piece, to ModelViewArznei.getArznei. For example, "A : B" calls getArznei("B", "A"), so
        /// the item needs at least one colon. With more than two results, ME and VA take results 1
        /// and 2 and are locked; otherwise both are cleared and unlocked for typing. count selects
        /// slot 1 to 3, and focus then moves to that slot's MT field.
        /// </summary>
        private void splittenArznei(string arznei, int count)
        {
            string[] _str = arznei.Split(':');
            List<string> fill = ModelViewArznei.getArznei(_str[1].Trim(), _str[0].Trim());
            switch (count)
            {
                case 1:
                    if (fill.Count > 2)
                    {
                        editTextME1.Text = fill[1];
                        editTextME1.Enabled = false;
                        editTextVA1.Text = fill[2];
                        editTextVA1.Enabled = false;
                    }
                    else
                    {
                        editTextME1.Text = "";
                        editTextME1.Enabled = true;
                        editTextVA1.Text = "";
                        editTextVA1.Enabled = true;
                    }
                    // Focus moves to MT, so the next time focus leaves it, Bed is recomputed.
                    editTextMT1.RequestFocus();
                    break;
                case 2:
                    if (fill.Count > 2)
                    {
                        editTextME2.Text = fill[1];
                        editTextME2.Enabled = false;
                        editTextVA2.Text = fill[2];
                        editTextVA2.Enabled = false;
                    }
                    else
                    {
                        editTextME2.Text = "";
                        editTextME2.Enabled = true;
                        editTextVA2.Text = "";
                        editTextVA2.Enabled = true;
                    }
                    editTextMT2.RequestFocus();
                    break;
                case 3:
                    if (fill.Count > 2)
                    {
                        editTextME3.Text = fill[1];
                        editTextME3.Enabled = false;
                        editTextVA3.Text = fill[2];
                        editTextVA3.Enabled = false;
                    }
                    else
                    {
                        editTextME3.Text = "";
                        editTextME3.Enabled = true;
                        editTextVA3.Text = "";
                        editTextVA3.Enabled = true;
                    }
                    editTextMT3.RequestFocus();
                    break;
            }
        }
        private void ComboboxenFuellen()
        {
            // One adapter serves all three spinners, so they share the same items and positions,
            // and a stored Name maps to the same position in any slot.
            ArrayAdapter<string> arrayadapter = new ArrayAdapter<string>(this, Resource.Layout.SpinnerItem, ModelViewArznei.getItemsArznei());
            arrayadapter.SetDropDownViewResource(Resource.Layout.SpinnerItem1);
            spinnerArznei1.Adapter = arrayadapter;
            spinnerArznei2.Adapter = arrayadapter;
            spinnerArznei3.Adapter = arrayadapter;


        }


        /// <summary>
        /// The three slots use the same label keys except for their captions. The button text is
        /// fixed rather than looked up.
        /// </summary>
        private void BeschriftungenSetzen()
        {
            textViewArznei1.Text = ModelLocalize.GetString("F_Arzneibuch_Arznei1_Caption");
            textViewMT1.Text = ModelLocalize.GetString("F_Arzneibuch_lbl_Arznei_MT");
            textViewME1.Text = ModelLocalize.GetString("F_Arzneibuch_lbl_Arznei_ME");
            textViewVA1.Text = ModelLocalize.GetString("F_Arzneibuch_lbl_Arznei_VA");
            textViewBel1.Text = ModelLocalize.GetString("F_Arzneibuch_lbl_Arznei_Bel");
            textViewBed1.Text = ModelLocalize.GetString("F_Arzneibuch_lbl_Arznei_Bed");
            textViewArznei2.Text = ModelLocalize.GetString("F_Arzneibuch_Arznei2_Caption");
            textViewMT2.Text = ModelLocalize.GetString("F_Arzneibuch_lbl_Arznei_MT");
            textViewME2.Text = ModelLocalize.GetString("F_Arzneibuch_lbl_Arznei_ME");
            textViewVA2.Text = ModelLocalize.GetString("F_Arzneibuch_lbl_Arznei_VA");
            textViewBel2.Text = ModelLocalize.GetString("F_Arzneibuch_lbl_Arznei_Bel");
            textViewBed2.Text = ModelLocalize.GetString("F_Arzneibuch_lbl_Arznei_Bed");
            textViewArznei3.Text = ModelLocalize.GetString("F_Arzneibuch_Arznei3_Caption");
            textViewMT3.Text = ModelLocalize.GetString("F_Arzneibuch_lbl_Arznei_MT");
            textViewME3.Text = ModelLocalize.GetString("F_Arzneibuch_lbl_Arznei_ME");
            textViewVA3.Text = ModelLocalize.GetString("F_Arzneibuch_lbl_Arznei_VA");
            textViewBel3.Text = ModelLocalize.GetString("F_Arzneibuch_lbl_Arznei_Bel");
            textViewBed3.Text = ModelLocalize.GetString("F_Arzneibuch_lbl_Arznei_Bed");
            buttonOK.Text = "Speichern";
        }
        /// <summary>
        /// Must run before any other setup step, because every field stays null until it is found
        /// here. The ids must exist in ArzneiLayout.
        /// </summary>
        private void ElementeDefinieren()
        {
            textViewArznei1 = FindViewById<TextView>(Resource.Id.textViewArznei1);
            textViewMT1 = FindViewById<TextView>(Resource.Id.textViewArznei1MT);
            textViewME1 = FindViewById<TextView>(Resource.Id.textViewArznei1ME);
            textViewVA1 = FindViewById<TextView>(Resource.Id.textViewArznei1VA);
            textViewBel1 = FindViewById<TextView>(Resource.Id.textViewArznei1Bel);
            textViewBed1 = FindViewById<TextView>(Resource.Id.textViewArznei1Bed);
            textViewArznei2 = FindViewById<TextView>(Resource.Id.textViewArznei2);
            textViewMT2 = FindViewById<TextView>(Resource.Id.textViewArznei2MT);
            textViewME2 = FindViewById<TextView>(Resource.Id.textViewArznei2ME);
            textViewVA2 = FindViewById<TextView>(Resource.Id.textViewArznei2VA);
            textViewBel2 = FindViewById<TextView>(Resource.Id.textViewArznei2Bel);
            textViewBed2 = FindViewById<TextView>(Resource.Id.textViewArznei2Bed);
            textViewArznei3 = FindViewById<TextView>(Resource.Id.textViewArznei3);
            textViewMT3 = FindViewById<TextView>(Resource.Id.textViewArznei3MT);
            textViewME3 = FindViewById<TextView>(Resource.Id.textViewArznei3ME);
            textViewVA3 = FindViewById<TextView>(Resource.Id.textViewArznei3VA);
            textViewBel3 = FindViewById<TextView>(Resource.Id.textViewArznei3Bel);
            textViewBed3 = FindViewById<TextView>(Resource.Id.textViewArznei3Bed);
            editTextMT1 = FindViewById<EditText>(Resource.Id.editTextArznei1MT);
            editTextME1 = FindViewById<EditText>(Resource.Id.editTextArznei1ME);
            editTextVA1 = FindViewById<EditText>(Resource.Id.editTextArznei1VA);
            editTextBel1 = FindViewById<EditText>(Resource.Id.editTextArznei1Bel);
            editTextBed1 = FindViewById<EditText>(Resource.Id.editTextArznei1Bed);
            editTextMT2 = FindViewById<EditText>(Resource.Id.editTextArznei2MT);
            editTextME2 = FindViewById<EditText>(Resource.Id.editTextArznei2ME);
            editTextVA2 = FindViewById<EditText>(Resource.Id.editTextArznei2VA);
            editTextBel2 = FindViewById<EditText>(Resource.Id.editTextArznei2Bel);
            editTextBed2 = FindViewById<EditText>(Resource.Id.editTextArznei2Bed);
            editTextMT3 = FindViewById<EditText>(Resource.Id.editTextArznei3MT);
            editTextME3 = FindViewById<EditText>(Resource.Id.editTextArznei3ME);
            editTextVA3 = FindViewById<EditText>(Resource.Id.editTextArznei3VA);
            editTextBel3 = FindViewById<EditText>(Resource.Id.editTextArznei3Bel);
            editTextBed3 = FindViewById<EditText>(Resource.Id.editTextArznei3Bed);
            spinnerArznei1 = FindViewById<Spinner>(Resource.Id.spinnerArznei1);
            spinnerArznei2 = FindViewById<Spinner>(Resource.Id.spinnerArznei2);
            spinnerArznei3 = FindViewById<Spinner>(Resource.Id.spinnerArznei3);
            buttonOK = FindViewById<Button>(Resource.Id.buttonOK);

        }
    }

}
