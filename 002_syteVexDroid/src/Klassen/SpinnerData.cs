using Android.Widget;

namespace syteVex.Droid.Klassen
{
    /// <summary>
    /// Android side of the selection lists: finds an entry of a spinner by its text.
    /// </summary>
    public class SpinnerData : syteVex.Klassen.SpinnerData
    {
        /// <summary>
        /// Position des Eintrags, dessen Text gleich itemText ist. Gibt es keinen solchen Eintrag
        /// (oder keinen Adapter), ist das Ergebnis 0, also der erste Eintrag, weil die Aufrufer
        /// das Ergebnis direkt an SetSelection geben und danach SelectedItem lesen.
        /// </summary>
        public static int getSelectedPosition(Spinner spinner, string itemText)
        {
            if (spinner.Adapter == null || itemText == null)
                return 0;

            for (int i = 0; i < spinner.Adapter.Count; i++)
            {
                if (spinner.GetItemAtPosition(i).ToString() == itemText)
                    return i;
            }
            return 0;
        }
    }
}
