using System;
using Android.App;
using Android.Content;
using syteVex.Model;

namespace syteVex.Droid.Klassen
{
    /// <summary>
    /// Shows messages as an AlertDialog with one or two buttons. The dialog is built and shown on
    /// the UI thread and does not block: the call returns at once, and the given handler runs when
    /// the user presses its button.
    /// </summary>
    public static class MessageBox
    {
        /// <summary>
        /// Meldung mit einem OK-Knopf, der nur den Dialog schließt.
        /// </summary>
        public static void showMessage(Activity ctx, string title, string message)
        {
            showMessage(ctx, title, message, ModelLocalize.GetString("F_OK"), (sender, args) => { });
        }

        public static void showMessage(Activity ctx, string title, string message, string buttonText, EventHandler<DialogClickEventArgs> onButton)
        {
            showMessage(ctx, title, message, buttonText, onButton, null, null);
        }

        /// <summary>
        /// Meldung mit zwei Knöpfen; ohne negativeText nur mit dem ersten.
        /// </summary>
        public static void showMessage(Activity ctx, string title, string message, string positiveText, EventHandler<DialogClickEventArgs> onPositive, string negativeText, EventHandler<DialogClickEventArgs> onNegative)
        {
            ctx.RunOnUiThread(() =>
            {
                AlertDialog.Builder builder = new AlertDialog.Builder(ctx)
                    .SetTitle(title)
                    .SetMessage(message)
                    .SetPositiveButton(positiveText, onPositive ?? ((sender, args) => { }));
                if (negativeText != null)
                    builder.SetNegativeButton(negativeText, onNegative ?? ((sender, args) => { }));
                builder.Show();
            });
        }

        /// <summary>
        /// Meldung, dass die Daten gespeichert wurden.
        /// </summary>
        public static void showSave(Activity ctx)
        {
            showMessage(ctx, null, ModelLocalize.GetString("F_Daten_gespeichert"), ModelLocalize.GetString("F_OK"), null);
        }
    }
}
