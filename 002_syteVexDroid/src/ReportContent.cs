/*
 * Shows a table of sows for one of three status tabs, chosen by the "tab" intent extra. OnCreate
 * shows a busy overlay, then a background task looks up the views, posts the localized header
 * captions to the UI thread, loads the report entries for the tab and the configured day count,
 * and posts row creation to the UI thread. Each row has a tab-specific action button and a
 * departure button. Each button stores the sow number in a static field of its target activity and
 * then starts that activity. If there are no entries, one blank row with disabled buttons is
 * shown.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidHUD;
using syteVex.Droid;
using syteVex.DatenModel;
using syteVex.Klassen;
using syteVex.ModelView;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace syteVex.Droid
{
    /// <summary>
    /// Not exported, so only this app can start it, and the caller is expected to pass the "tab"
    /// extra.
    /// </summary>
    [Activity(
        Label = "Report Belegt",
        Exported = false)]
    public class ReportContent : Activity
    {
        /// <summary>
        /// Receives one inflated row per report entry. Rows are only added inside RunOnUiThread
        /// callbacks.
        /// </summary>
        private TableLayout tableLayoutReport;

        /// <summary>
        /// Column header views. They get localized captions, except the two button headers, which
        /// are cleared.
        /// </summary>
        private TextView textViewSaunr;
        private TextView textViewStatustage;
        private TextView textViewButton;
        private TextView textViewButtonAbgang;
        private TextView textViewGruppe;

        /// <summary>
        /// "Belegt", "Abgesetzt" or "Ferkelfuehrend". It selects both the query in Init and the
        /// action button behaviour in eintragInTabelle.
        /// </summary>
        private string tab = "";

        protected override void OnCreate(Bundle bundle)
        {
            // Window features must be requested before the content view is set.
            RequestWindowFeature(WindowFeatures.ActionBar);

            base.OnCreate(bundle);

            SetContentView(Resource.Layout.ReportContent);

            tab = Intent.GetStringExtra("tab");

            // The overlay stays up until the continuation below dismisses it.
            AndHUD.Shared.Show(this, Model.ModelLocalize.GetString("F_Sau_Report_Bittewarten", ""), -1, MaskType.Black);


            Task.Run(() =>
            {
                ElementeDefinieren();
                // From the worker thread this only queues the caption update, so Init may start
                // before the captions are set.
                RunOnUiThread(() => BeschriftungenSetzen());
                EventsSetzen();
                Init();
            })
            .ContinueWith((t) =>
            {
                // Runs after both success and failure. On failure the innermost exception's
                // message is shown as a long toast on the UI thread.
                AndHUD.Shared.Dismiss();
                if (t.IsFaulted)
                    RunOnUiThread(() => Toast.MakeText(this, t.Exception.GetBaseException().Message, ToastLength.Long).Show());
            });

        }

        public override void OnBackPressed()
        {
            base.OnBackPressed();
            Finish();
        }

        private void EventsSetzen()
        {
        }

        /// <summary>
        /// Writes view text, so it must run on the UI thread.
        /// </summary>
        private void BeschriftungenSetzen()
        {
            textViewSaunr.Text = Model.ModelLocalize.GetString("F_Sau_Report_Saunr", "");
            textViewStatustage.Text = Model.ModelLocalize.GetString("F_Sau_Report_Statustage", "");

            textViewGruppe.Text = Model.ModelLocalize.GetString("F_Sau_Report_Gruppe", "");

            textViewButton.Text = "";

            textViewButtonAbgang.Text = "";
        }

        /// <summary>
        /// Fills the view fields that BeschriftungenSetzen and eintragInTabelle later use, so it
        /// must run first.
        /// </summary>
        private void ElementeDefinieren()
        {
            tableLayoutReport = FindViewById<TableLayout>(Resource.Id.tableLayoutReport);

            textViewSaunr = FindViewById<TextView>(Resource.Id.tvHeaderSaunr);
            textViewStatustage = FindViewById<TextView>(Resource.Id.tvHeaderStatustage);
            textViewGruppe = FindViewById<TextView>(Resource.Id.tvHeaderGruppe);
            textViewButton = FindViewById<TextView>(Resource.Id.tvHeaderButton);
            textViewButtonAbgang = FindViewById<TextView>(Resource.Id.tvHeaderButtonAbgang);



        }

        /// <summary>
        /// Builds one row from ReportContentRow and appends it to the table. Odd values of i give a
        /// light gray background, so rows 0, 1 and 2 are default, gray and default.
        /// </summary>
        private void eintragInTabelle(string Saunr, string Statustage, string Gruppe, int i)
        {
            // Inflated without a parent; it is attached by the AddView call at the end.
            Android.Views.View row = LayoutInflater.Inflate(Resource.Layout.ReportContentRow, null, false);

            TableRow tr = row.FindViewById<TableRow>(Resource.Id.tableRowReport);

            if (i % 2 != 0)
                tr.SetBackgroundColor(Android.Graphics.Color.LightGray);

            TextView tvSaunr = row.FindViewById<TextView>(Resource.Id.tvSaunr);
            tvSaunr.Text = Saunr;

            TextView tvStatustage = row.FindViewById<TextView>(Resource.Id.tvStatustage);
            tvStatustage.Text = Statustage;

            TextView tvGruppe = row.FindViewById<TextView>(Resource.Id.tvGruppe);
            tvGruppe.Text = Gruppe;

            // Belegt opens Abferkeln, Abgesetzt opens Belegen and Ferkelfuehrend opens Absetzen.
            // For any other tab the button keeps its layout text and gets no handler.
            Button bButtonSauNr = row.FindViewById<Button>(Resource.Id.bButtonSau);

            switch (tab)
            {
                case "Belegt":
                    {
                        bButtonSauNr.Text = Model.ModelLocalize.GetString("F_Sau_Report_Buuton_Abferkeln","");

                        //Enabled nur, wenn Sau vorhanden
                        bButtonSauNr.Enabled = Saunr.Trim().Length > 0 ? true : false;

                        // The sow number reaches the target activity through its static field,
                        // which is set just before the start, not through the intent.
                        bButtonSauNr.Click += (sender, e) =>
                        {
                            Abferkeln.SauNr = Saunr;
                            StartActivity(typeof(Abferkeln));
                        };

                    }

                    break;

                case "Abgesetzt":
                    {
                        bButtonSauNr.Text = Model.ModelLocalize.GetString("F_Sau_Report_Button_Belegen", "");
                        bButtonSauNr.Enabled = Saunr.Trim().Length > 0 ? true : false;

                        bButtonSauNr.Click += (sender, e) =>
                        {
                            Belegen.Saunr = Saunr;
                            StartActivity(typeof(Belegen));
                        };
                    }

                    break;

                case "Ferkelfuehrend":
                    {
                        bButtonSauNr.Text = Model.ModelLocalize.GetString("F_Sau_Report_Button_Absetzen", "");
                        bButtonSauNr.Enabled = Saunr.Trim().Length > 0 ? true : false;

                        bButtonSauNr.Click += (sender, e) =>
                        {
                            Absetzen.Saunr = Saunr;
                            StartActivity(typeof(Absetzen));
                        };
                    }


                    break;
                default:
                    break;

            }

            // The departure button is set up the same way for every tab. Like the action button,
            // it is disabled when the sow number is blank or whitespace.
            Button bButtonSauNrAbgang = row.FindViewById<Button>(Resource.Id.bButtonSauAbgang);

            bButtonSauNrAbgang.Text = Model.ModelLocalize.GetString("F_Sau_Report_Button_Abgang", "");

            bButtonSauNrAbgang.Click += (sender, f) =>
            {
                SauAbgang.tierNr = Saunr;
                StartActivity(typeof(SauAbgang));
            };
            bButtonSauNrAbgang.Enabled = Saunr.Trim().Length > 0 ? true : false;

            tableLayoutReport.AddView(row);
        }


        /// <summary>
        /// Loads the entries for the current tab, with Settings.AnzahlTage passed as the day count,
        /// and builds the table on the UI thread.
        /// </summary>
        private void Init()
        {
            IEnumerable<DatenModel.Report> stammSauen = null;
            switch (tab)
            {
                case "Belegt":
                    stammSauen = ModelViewReport.getSauDatenBelegt(ModelViewReport.STATUSBELEGT, Settings.AnzahlTage);
                    break;

                case "Abgesetzt":
                    stammSauen = ModelViewReport.getSauDatenAbgesetzt(ModelViewReport.STATUSABGESETZT, Settings.AnzahlTage);
                    break;

                case "Ferkelfuehrend":
                    stammSauen = ModelViewReport.getSauDatenFerkel(ModelViewReport.STATUSFERKELFUEREND, Settings.AnzahlTage);
                    break;

                default:
                    break;

            }

            // Captured by the UI callback and incremented once per row, so the striping alternates
            // starting at 0.
            int i = 0;

            stammSauen.OrderBy(BelDat => BelDat);

            if (stammSauen.Count() > 0)
            {
                RunOnUiThread(() =>
                {
                    foreach (var element in stammSauen)
                    {
                        eintragInTabelle(element.Sau, element.StatusTage, element.Gruppe, i++);
                    }
                    tableLayoutReport.RequestLayout();
                });
            }
            else
            {
                // Placeholder row: with an empty sow number, Trim().Length is 0, so both of its
                // buttons are disabled.
                RunOnUiThread(() =>
                {
                    eintragInTabelle("", "", "", 0);
                    tableLayoutReport.RequestLayout();
                });
            }
        }
    }


}
