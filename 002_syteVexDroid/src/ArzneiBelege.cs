/*
 * Shows the dispensing receipts recorded for one drug as a five-column table and hands a chosen
 * receipt number back through a static field. The caller puts the drug into the static Arznei as
 * key text, a colon, then a name. OnCreate loads the layout, finds the table and builds the header
 * row. When Arznei is non-empty, it runs one query on valtedor_arz3 and adds a row per record,
 * newest receipt date first. Tapping a row stores that row's receipt number in Arznei.ArzneiBeleg
 * and closes the activity.
 */
using Android.App;
using Android.OS;
using Android.SE.Omapi;
using Android.Views;
using Android.Widget;
using syteVex.Droid.Klassen;
using syteVex.Model;
using System;
using System.Globalization;
using System.Linq;
using System.Text;

namespace syteVex.Droid
{
    [Activity(Label = "Arznei Belege",  Exported = false)]

    public class ArzneiBelege : Activity
    {
        /// <summary>
        /// Input set by the caller before this activity starts, read once in Init. An empty string
        /// leaves only the header row; otherwise it must contain a colon, because the key is the
        /// text before the first colon.
        /// </summary>
        public static string Arznei = "";

       
        /// <summary>
        /// The table that holds the header row and the receipt rows; looked up in
        /// ElementeDefinieren, so nothing may touch it before that call.
        /// </summary>
        TableLayout tableLayoutAbgabeBelege;

       
        /// <summary>
        /// The order of calls matters: ElementeDefinieren must find the table before
        /// ComboboxenFuellen builds the header, and Init fills rows only after that.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            // The window feature has to be requested before base.OnCreate and SetContentView, or
            // Android rejects the request.
            RequestWindowFeature(WindowFeatures.ActionBar);
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.Arzneibuch_Belege);
            Title = ModelLocalize.GetString("F_Arzneibuch_Titel_Beleg", "");
            ElementeDefinieren();
            BeschriftungenSetzen();
            ComboboxenFuellen();
            EventsSetzen();
            Init();
        }
        /// <summary>
        /// No handlers are attached here; each data row gets its own click handler in
        /// AbgabeBelege_fuellen.
        /// </summary>
        private void EventsSetzen()
        {
          

        }
        /// <summary>
        /// Only builds the header row through initTable, so the table shows column titles even when
        /// no drug was passed in.
        /// </summary>
        private void ComboboxenFuellen()
        {
            initTable();

        }
        private void BeschriftungenSetzen()
        {
         
        }

        private void ElementeDefinieren()
        {

            tableLayoutAbgabeBelege = FindViewById<TableLayout>(Resource.Id.tableLayoutAbgabeBelege);
        }


        private void Init()

        {
         

            // An empty Arznei skips the query entirely and leaves the header alone on screen.
            if (Arznei.Length > 0)
                {

                    AbgabeBelege_fuellen();
                }
            
        }

        /// <summary>
        /// Clears the table and adds a single header row, so calling it again never stacks headers.
        /// </summary>
        private void initTable()
        {
            tableLayoutAbgabeBelege.RemoveAllViewsInLayout();


#pragma warning disable CS0618 // Type or member is obsolete
            var tableRowHeader = new TableRow(this)
            {
                Id = 10,
            
                LayoutParameters = new ViewGroup.LayoutParams(
                ViewGroup.LayoutParams.MatchParent,
                ViewGroup.LayoutParams.WrapContent)
            };

            tableRowHeader.SetBackgroundColor(Android.Graphics.Color.ParseColor("#c9dce9"));

            // Each cell has width 0 and a layout weight, so the row width is shared by weight
            // alone: 0.30, 0.30, 0.10, 0.20 and 0.10 add up to 1.0. On a 1000-pixel-wide row, this
            // first column gets about 300 pixels.
            var textView1 = new TextView(this)
            {
                Id = 10,
                LayoutParameters = new TableRow.LayoutParams(
                ViewGroup.LayoutParams.MatchParent,
                ViewGroup.LayoutParams.WrapContent, 0.30f)
                {
                    Width = 0
                }
            };


            textView1.SetText(ModelLocalize.GetString("F_Arzneibuch_Abgabebelege_Bezeichnung_Spalte1", ""), TextView.BufferType.Normal);
            textView1.SetTextColor(Android.Graphics.Color.Black);

            textView1.SetPadding(5, 5, 5, 5);

            tableRowHeader.AddView(textView1);

            var textView2 = new TextView(this)
            {
                Id = 20,
            };

            textView2.SetText(ModelLocalize.GetString("F_Arzneibuch_Abgabebelege_Bezeichnung_Spalte2", ""), TextView.BufferType.Normal);
            textView2.SetTextColor(Android.Graphics.Color.Black);

            textView2.SetPadding(5, 5, 5, 5);

            textView2.LayoutParameters = new TableRow.LayoutParams(
            ViewGroup.LayoutParams.MatchParent,
            ViewGroup.LayoutParams.WrapContent, 0.30f)
            {
                Width = 0
            };
            tableRowHeader.AddView(textView2);

            var textView3 = new TextView(this)
            {
                Id = 30,
            };

            textView3.SetText(ModelLocalize.GetString("F_Arzneibuch_Abgabebelege_Bezeichnung_Spalte3", ""), TextView.BufferType.Normal);
            textView3.SetTextColor(Android.Graphics.Color.Black);

            textView3.SetPadding(5, 5, 5, 5);

            textView3.LayoutParameters = new TableRow.LayoutParams(
           ViewGroup.LayoutParams.MatchParent,
           ViewGroup.LayoutParams.WrapContent, 0.10f)
            {
                Width = 0
            };
            tableRowHeader.AddView(textView3);

            var textView4 = new TextView(this)
            {
                Id = 40,
            };

            textView4.SetText(ModelLocalize.GetString("F_Arzneibuch_Abgabebelege_Bezeichnung_Spalte4", ""), TextView.BufferType.Normal);
            textView4.SetTextColor(Android.Graphics.Color.Black);

            textView4.SetPadding(5, 5, 5, 5);

            textView4.LayoutParameters = new TableRow.LayoutParams(
           ViewGroup.LayoutParams.MatchParent,
           ViewGroup.LayoutParams.WrapContent, 0.20f)
            {
                Width = 0
            };
            tableRowHeader.AddView(textView4);

            var textView5 = new TextView(this)
            {
                Id = 50,
            };

            textView5.SetText(ModelLocalize.GetString("F_Arzneibuch_Abgabebelege_Bezeichnung_Spalte5", ""), TextView.BufferType.Normal);
            textView5.SetTextColor(Android.Graphics.Color.Black);

            textView5.SetPadding(5, 5, 5, 5);

            textView5.LayoutParameters = new TableRow.LayoutParams(
           ViewGroup.LayoutParams.MatchParent,
           ViewGroup.LayoutParams.WrapContent,0.10f)
           {
               Width = 0
           };

            tableRowHeader.AddView(textView5);
            

            // The header is the table's first child, so the data rows added later appear below it.
            tableLayoutAbgabeBelege.AddView(tableRowHeader, new TableLayout.LayoutParams(
                ViewGroup.LayoutParams.MatchParent,
                ViewGroup.LayoutParams.WrapContent));

#pragma warning restore CS0618 // Type or member is obsolete
        }

       
        /// <summary>
        /// Rebuilds the whole table from the database each time: clear, add the header, then add
        /// one row per record in the order the query returns.
        /// </summary>
        private void AbgabeBelege_fuellen()
        {
            tableLayoutAbgabeBelege.RemoveAllViewsInLayout();
            initTable();

            DateTime dt ;

            string Kuerzel = "";
            string Bezeichnung = "";
            
            // Split takes the piece before the first colon as the key and the piece between the
            // first and second colon as the name. For a value with no colon, indexing [1] throws.
            Bezeichnung = Arznei.Split(':')[1].Trim();
            Kuerzel = Arznei.Split(':')[0].Trim();


            // The five selected columns match row[0] to row[4] below: receipt number, date,
            // running number, amount, consumption. Single quotes in the key are doubled so the key
            // stays inside the SQL string literal. IFNULL turns a missing date into empty text.
            System.Data.DataTable dt2 = Datenbank.getData("SELECT BelegNr,IFNULL(strftime(\"%d.%m.%Y\", BelegDat),'') AS BelegDat,lfdNr,Menge,Verbrauch from valtedor_arz3 where ArzKuerzel='" + Kuerzel.Replace("'", "''") + "' order by valtedor_arz3.BelegDat DESC");
            // With no matching records, the table keeps only its header.
            if (dt2.Rows.Count > 0)
            {
                for (var i = 0; i < dt2.Rows.Count; i++)
                {
                    var row = dt2.Rows[i];

#pragma warning disable CS0618 // Type or member is obsolete
                    // Row ids step by 10: the row at i = 2 gets id 120, and all five of its cells
                    // get id 220.
                    var tableRow = new TableRow(this)
                    {
                        Id = 100 + 10 * i,

                        LayoutParameters = new ViewGroup.LayoutParams(
                        ViewGroup.LayoutParams.MatchParent,
                        ViewGroup.LayoutParams.WrapContent)
                    };
                    // Only odd indexes are shaded, so with rows i = 0, 1, 2, 3 the second and
                    // fourth rows turn light gray and the others keep the default background.
                    if (i % 2 != 0)
                    tableRow.SetBackgroundColor(Android.Graphics.Color.LightGray);

                    tableRow.SetPadding(0, 10, 0, 10);
                 
                    

                    // The receipt number must stay the first child of the row, because the click
                    // handler reads child 0 to get it.
                    var textview1 = new TextView(this)
                    {
                        Id = 200 + 10 * i,
                        Text = row[0].ToString()
                    };
                    textview1.SetTextColor(Android.Graphics.Color.Black);

                    textview1.SetPadding(2, 0, 5, 0);
                    textview1.LayoutParameters = new TableRow.LayoutParams(
                    ViewGroup.LayoutParams.MatchParent,
                    ViewGroup.LayoutParams.WrapContent, 0.30f)
                    {
                        Width = 0
                    };
                    tableRow.AddView(textview1);

                    // BelegDat arrives as the dd.mm.yyyy text built in SQL and is parsed with that
                    // exact format. When parsing fails, including the empty text for a NULL
                    // date, the cell stays empty instead of throwing.
                    var textview2 = new TextView(this)
                    {
                        Id = 200 + 10 * i,
                        Text = DateTime.TryParseExact(row[1].ToString(), "dd.MM.yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out dt) ? dt.ToString("dd.MM.yy", CultureInfo.InvariantCulture) : ""
                    };
                    textview2.SetTextColor(Android.Graphics.Color.Black);

                    textview2.SetPadding(2, 0, 5, 0);
                    textview2.LayoutParameters = new TableRow.LayoutParams(
                    ViewGroup.LayoutParams.MatchParent,
                    ViewGroup.LayoutParams.WrapContent, 0.30f)
                    {
                        Width = 0
                    };
                    tableRow.AddView(textview2);

                    // The remaining cells show running number, amount and consumption exactly as
                    // the query's ToString gives them, with no formatting.
                    var textview3 = new TextView(this)
                    {
                        Id = 200 + 10 * i,
                        Text = row[2].ToString()
                    };
                    textview3.SetTextColor(Android.Graphics.Color.Black);

                    textview3.SetPadding(2, 0, 5, 0);
                    textview3.LayoutParameters = new TableRow.LayoutParams(
                    ViewGroup.LayoutParams.MatchParent,
                    ViewGroup.LayoutParams.WrapContent, 0.10f)
                    {
                        Width = 0
                    };
                    tableRow.AddView(textview3);

                    var textview4 = new TextView(this)
                    {
                        Id = 200 + 10 * i,
                        Text = row[3].ToString()
                    };
                    textview4.SetTextColor(Android.Graphics.Color.Black);

                    textview4.SetPadding(2, 0, 5, 0);
                    textview4.LayoutParameters = new TableRow.LayoutParams(
                    ViewGroup.LayoutParams.MatchParent,
                    ViewGroup.LayoutParams.WrapContent, 0.20f)
                    {
                        Width = 0
                    };
                    tableRow.AddView(textview4);

                    var textview5 = new TextView(this)
                    {
                        Id = 200 + 10 * i,
                        Text = row[4].ToString()
                    };
                    textview5.SetTextColor(Android.Graphics.Color.Black);

                    textview5.SetPadding(2, 0, 5, 0);
                    textview5.LayoutParameters = new TableRow.LayoutParams(
                    ViewGroup.LayoutParams.MatchParent,
                    ViewGroup.LayoutParams.WrapContent, 0.10f)
                    {
                        Width = 0
                    };
                    tableRow.AddView(textview5);

                   

                    // Each row gets its own handler; sender is the tapped row, so no index needs
                    // to be captured.
                    tableRow.Click += (sender, e) =>
                    {

                        TableRow zeile = (TableRow)sender;
                        var belegNr = (TextView)zeile.GetChildAt(0);

                        // The result goes back through a static field on Arznei rather than an
                        // intent result. Finish then closes this activity.
                        syteVex.Droid.Arznei.ArzneiBeleg = belegNr.Text;
                        this.Finish();

                    };


                    tableLayoutAbgabeBelege.AddView(tableRow, new TableLayout.LayoutParams(
                        ViewGroup.LayoutParams.MatchParent,
                        ViewGroup.LayoutParams.WrapContent));

#pragma warning restore CS0618 // Type or member is obsolete



                }

               
            }
        }

        
    }
}
