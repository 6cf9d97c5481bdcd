/*
 * Lists the Bluetooth devices that dbPigTemp finds and lets the user pick one. The chosen name is
 * saved in Settings, and the screen sends fixed commands to that device, showing the reply. Every
 * button opens its own dbPigTemp connection, sends a command, waits a fixed time on the calling
 * thread, reads the answer and disposes of the connection. textViewError is used both for error
 * messages and for device replies.
 */
using Android.OS;
using Android.Graphics;
using System;
using Android.Widget;
using Android.App;
using Android.Views;
using syteVex.Klassen;
using Android.Bluetooth;
using System.Collections.Generic;
using System.Collections;
using syteVex.Droid.Klassen;
using Settings = syteVex.Droid.Klassen.Settings;
using SpinnerData = syteVex.Droid.Klassen.SpinnerData;
using System.Threading;
using Android.Content;
using Android.Gestures;

namespace syteVex.Droid
{
    [Activity(Label = "DeviceBluetooth", Exported = false)]    
    public class DeviceBluetooth : Activity
    {
        /// <summary>
        /// Holds the device names in the same order as btDevices, as shown in the spinner.
        /// </summary>
        List<string> lsBtDevice = new List<string>();

        TextView textViewError;
        EditText editTextCommand;
        BluetoothAdapter btAdapter;
        ICollection<BluetoothDevice> btDevices;

        Spinner spinnerDevice;

        Button buttonWert;
        Button buttonMessen;
        Button buttonSend;

        BluetoothDevice btDevice;

        protected async override void OnCreate(Bundle bundle)
        {
            RequestWindowFeature(WindowFeatures.ActionBar);
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.L_DeviceBluetooth);

            // elementeDefinieren has to run first, because it fills btDevices, which
            // BeschriftungSetzen walks to build the names.
            elementeDefinieren();
            BeschriftungSetzen();
            EventsSetzen();

            Init();

            // Resolves the name saved in Settings to a device. The measuring buttons stay disabled
            // when no listed device matches.
            btDevice = dbPigTemp.getDevice(btDevices, Settings.btDevice);
            if (btDevice == null)
            {
                textViewError.Text = "Named device not found.";
                buttonMessen.Enabled = false;
                buttonWert.Enabled = false;
            }
            else
            {
                textViewError.Text = "";
                buttonMessen.Enabled = true;
                buttonWert.Enabled = true;
            }
        }



        public override void OnBackPressed()
        {
            base.OnBackPressed();
            Finish();
        }

        private void Init()
        {
            // Hidden, so the free-text command path cannot be reached from this screen as laid
            // out.
            editTextCommand.Visibility = ViewStates.Gone;
            buttonSend.Visibility = ViewStates.Gone;
        }

        private void BeschriftungSetzen()
        {
            foreach (BluetoothDevice device in btDevices)
            {
                lsBtDevice.Add(device.Name);
            }

            spinnerDevice = FindViewById<Spinner>(Resource.Id.spinnerDevice);

            ArrayAdapter<string> dataAdapter = new ArrayAdapter<string>(this, Resource.Layout.layout_spinner_liste, lsBtDevice);
            dataAdapter.SetDropDownViewResource(Resource.Layout.MyDropDownItem);
            spinnerDevice.Adapter = dataAdapter;
            // Preselects the saved device name through SpinnerData.
            spinnerDevice.SetSelection(SpinnerData.getSelectedPosition(spinnerDevice, Settings.btDevice));
        }

        private void EventsSetzen()
        {
            spinnerDevice.ItemSelected += (object sender, AdapterView.ItemSelectedEventArgs args) =>
            {
                // Persists the choice and updates the in-memory setting, then looks up the device
                // again and enables or disables the buttons to match.
                Settings.setSettings("btDevice", spinnerDevice.SelectedItem.ToString());
                Settings.btDevice = spinnerDevice.SelectedItem.ToString();
                btDevice = dbPigTemp.getDevice(btDevices, Settings.btDevice);

                if (btDevice == null)
                {
                    textViewError.Text = "Named device not found.";
                    buttonMessen.Enabled = false;
                    buttonWert.Enabled = false;
                }
                else
                {
                    textViewError.Text = "";
                    buttonMessen.Enabled = true;
                    buttonWert.Enabled = true;
                }               
            };

            buttonWert.Click += (e, f) =>
            {
                try
                {
                    using (dbPigTemp conn = new dbPigTemp(btDevice ))
                    {
                        conn.sendCommand("Wert");
                        // Blocks for 1.5 seconds to give the device time to answer before the
                        // reply is read. The connection is disposed when the using block ends,
                        // even if an exception occurs.
                        Thread.Sleep(1500);
                        textViewError.Text = conn.getCommand();
                    }
                }
                catch (Exception exc)
                {
                    // Any failure while connecting, sending or reading is shown as text instead of
                    // closing the screen.
                    textViewError.Text = exc.Message;
                }
            };

            buttonMessen.Click += (e, f) =>
            {
                try
                {
                    using (dbPigTemp conn = new dbPigTemp(btDevice))
                    {
                        conn.sendCommand("Messen");
                        // The measure command gets twice as long a wait, 3 seconds, before its
                        // reply is read.
                        Thread.Sleep(3000);
                        textViewError.Text = conn.getCommand();
                    }
                }
                catch (Exception exc)
                {
                    textViewError.Text = exc.Message;
                }
            };


            buttonSend.Click += (e, f) =>
            {
                try
                {
                    using (dbPigTemp conn = new dbPigTemp(btDevice))
                    {
                        conn.sendCommand(editTextCommand.Text);
                        Thread.Sleep(3000);
                        textViewError.Text = conn.getCommand();
                    }
                }
                catch (Exception exc)
                {
                    textViewError.Text = exc.Message;
                }
            };
        }

        private void elementeDefinieren()
        {
            textViewError = FindViewById<TextView>(Resource.Id.textViewError);

            btAdapter = BluetoothAdapter.DefaultAdapter;
            if (btAdapter == null) textViewError.Text = "No Bluetooth adapter found";
            else if (!btAdapter.IsEnabled) textViewError.Text = "Bluetooth is not enabled";

            // With no adapter, an empty list is used, so the name loop and the spinner still work.
            btDevices = btAdapter == null ? new List<BluetoothDevice>() : dbPigTemp.getDeviceList(btAdapter);
            if (btDevices == null) textViewError.Text = "No device found";

            editTextCommand = FindViewById<EditText>(Resource.Id.editTextCommand);

            buttonWert = FindViewById<Button>(Resource.Id.buttonWert);
            buttonMessen = FindViewById<Button>(Resource.Id.buttonMessen);
            buttonSend = FindViewById<Button>(Resource.Id.buttonSend);
        }
    }
}
