using System;
using System.Collections.Generic;
using System.Text;
using Android.Bluetooth;
using Java.Util;

namespace syteVex.Droid.Klassen
{
    /// <summary>
    /// Connection to a paired Bluetooth thermometer over the serial port profile (RFCOMM): a
    /// command is sent as one text line, the reply is read as text. The socket is opened in the
    /// constructor and closed by Dispose.
    /// </summary>
    public class dbPigTemp : IDisposable
    {
        // Serial Port Profile
        private const string SerialPortUuid = "00001101-0000-1000-8000-00805F9B34FB";

        private BluetoothSocket socket;

        public dbPigTemp(BluetoothDevice device)
        {
            socket = device.CreateRfcommSocketToServiceRecord(UUID.FromString(SerialPortUuid));
            socket.Connect();
        }

        /// <summary>
        /// Gerät mit diesem Namen aus der Liste; null, wenn es keines gibt.
        /// </summary>
        public static BluetoothDevice getDevice(ICollection<BluetoothDevice> devices, string name)
        {
            if (devices == null)
                return null;
            foreach (BluetoothDevice device in devices)
            {
                if (device.Name == name)
                    return device;
            }
            return null;
        }

        /// <summary>
        /// Die gekoppelten Geräte des Adapters; null, wenn es keinen Adapter gibt.
        /// </summary>
        public static ICollection<BluetoothDevice> getDeviceList(BluetoothAdapter adapter)
        {
            if (adapter == null)
                return null;
            return adapter.BondedDevices;
        }

        /// <summary>
        /// Sendet das Kommando als Zeile (mit CR LF abgeschlossen).
        /// </summary>
        public void sendCommand(string command)
        {
            byte[] daten = Encoding.ASCII.GetBytes(command + "\r\n");
            socket.OutputStream.Write(daten, 0, daten.Length);
            socket.OutputStream.Flush();
        }

        /// <summary>
        /// Liest die bis jetzt eingegangene Antwort, ohne Zeilenende.
        /// </summary>
        public string getCommand()
        {
            byte[] puffer = new byte[1024];
            int anzahl = socket.InputStream.Read(puffer, 0, puffer.Length);
            return Encoding.ASCII.GetString(puffer, 0, Math.Max(anzahl, 0)).TrimEnd('\r', '\n');
        }

        public void Dispose()
        {
            if (socket != null)
            {
                socket.Close();
                socket = null;
            }
        }
    }
}
