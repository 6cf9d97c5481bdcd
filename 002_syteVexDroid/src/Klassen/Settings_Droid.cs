using System;
using System.IO;

namespace syteVex.Droid.Klassen
{
    /// <summary>
    /// Android implementation of ISettings: the app's files folder, a device id, the operating
    /// system name and the version name from the manifest.
    /// </summary>
    public class Settings_Droid : syteVex.Interface.ISettings
    {
        /// <summary>
        /// Ordner der App für eigene Dateien; der Kern hängt "/../Library/DRATENOR/" an.
        /// </summary>
        public string getLibaryDirectory()
        {
            return ServiceLocator_Android.Context.FilesDir.AbsolutePath;
        }

        /// <summary>
        /// Geräte-ID: beim ersten Aufruf als Guid erzeugt und in der Datei GeraeteID im
        /// Dateiordner der App abgelegt, danach von dort gelesen. Sie bleibt, bis die App-Daten
        /// gelöscht werden.
        /// </summary>
        public string GetIdentifier()
        {
            string datei = Path.Combine(getLibaryDirectory(), "GeraeteID");
            if (File.Exists(datei))
            {
                string id = File.ReadAllText(datei).Trim();
                if (id.Length > 0)
                    return id;
            }
            string neueId = Guid.NewGuid().ToString();
            Directory.CreateDirectory(getLibaryDirectory());
            File.WriteAllText(datei, neueId);
            return neueId;
        }

        public string GetDevice()
        {
            return "Android";
        }

        /// <summary>
        /// versionName aus dem Manifest der App, z.B. "4.0".
        /// </summary>
        public string GetVersion()
        {
            return ServiceLocator_Android.Context.PackageManager.GetPackageInfo(ServiceLocator_Android.Context.PackageName, 0).VersionName;
        }
    }
}
