// Stand-in for PortableStorage and PortableStorage.Droid, a library over Android's Storage Access Framework (SAF).
// The SAF folder picker is a system screen: SafStorageHelper.BrowserFolder records a pending request, and a launcher
// or test answers it with a real folder path through SafStorageHelper.AnswerFolder(path) (null: the user cancelled).
// The answer reaches the activity as on a phone, through the host on the UI thread: its OnActivityResult(requestCode,
// Result.Ok, intent whose Data is the folder's file:// Uri), or Result.Canceled with no intent. The chosen "tree" is that folder; StorageRoot works on
// it for real (lists, writes and deletes files).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.App;
using Android.Content;
using AndroidStandIn;

namespace PortableStorage
{
    /// <summary>A folder opened through SAF; here a real folder on disk.</summary>
    public class StorageRoot : IDisposable
    {
        private readonly string folder;
        private bool disposed;

        internal StorageRoot(string folder)
        {
            this.folder = folder;
        }

        /// <summary>The folder's path on disk.</summary>
        public string Path { get { return folder; } }

        /// <summary>The files in the folder (sub-folders are not listed), read afresh on each call.</summary>
        public IEnumerable<StorageEntry> Entries
        {
            get
            {
                CheckOpen();
                return new DirectoryInfo(folder).GetFiles().Select(f => new StorageEntry(f)).ToArray();
            }
        }

        /// <summary>Creates or replaces the file with this name in the folder.</summary>
        public void WriteAllBytes(string name, byte[] bytes)
        {
            CheckOpen();
            File.WriteAllBytes(EntryPath(name), bytes);
        }

        public void Dispose()
        {
            disposed = true;
        }

        private string EntryPath(string name)
        {
            if (string.IsNullOrEmpty(name) || name.IndexOf('/') >= 0 || name.IndexOf('\\') >= 0 || name == "." || name == "..")
                throw new ArgumentException("Not a file name: " + name, nameof(name));
            return System.IO.Path.Combine(folder, name);
        }

        private void CheckOpen()
        {
            if (disposed)
                throw new ObjectDisposedException(nameof(StorageRoot));
        }
    }

    /// <summary>A file in a StorageRoot.</summary>
    public class StorageEntry
    {
        private readonly FileInfo file;

        internal StorageEntry(FileInfo file)
        {
            this.file = file;
        }

        public string Name { get { return file.Name; } }

        public DateTime LastWriteTime { get { return file.LastWriteTime; } }

        /// <summary>Deletes the file.</summary>
        public void Delete()
        {
            file.Delete();
        }
    }
}

namespace PortableStorage.Droid
{
    /// <summary>A folder-picker request waiting for the user's answer.</summary>
    public sealed class SafFolderRequest
    {
        internal SafFolderRequest(Activity activity, int requestCode)
        {
            Activity = activity;
            RequestCode = requestCode;
        }

        public Activity Activity { get; }
        public int RequestCode { get; }
    }

    public static class SafStorageHelper
    {
        private static readonly object gate = new object();
        private static SafFolderRequest pending;

        /// <summary>The folder-picker request waiting for an answer, or null.</summary>
        public static SafFolderRequest PendingRequest
        {
            get { lock (gate) { return pending; } }
        }

        /// <summary>Opens the SAF folder picker; the answer comes to activity.OnActivityResult with requestCode.</summary>
        public static void BrowserFolder(Activity activity, int requestCode)
        {
            if (activity == null)
                throw new ArgumentNullException(nameof(activity));
            lock (gate)
            {
                pending = new SafFolderRequest(activity, requestCode);
            }
        }

        /// <summary>
        /// The user's answer to the waiting picker: a folder path (made if missing, as the picker lets the user
        /// create one), or null for Back/cancel. Delivers OnActivityResult to the activity that asked, on the
        /// UI thread (at once when called there, else queued for it). Returns false when no picker was open.
        /// </summary>
        public static bool AnswerFolder(string path)
        {
            SafFolderRequest request;
            lock (gate)
            {
                request = pending;
                pending = null;
            }
            if (request == null)
                return false;
            if (path == null)
            {
                DeliverResult(request.Activity, request.RequestCode, Result.Canceled, null);
                return true;
            }
            string full = System.IO.Path.GetFullPath(path);
            Directory.CreateDirectory(full);
            var intent = new Intent();
            intent.SetData(Android.Net.Uri.Parse(new System.Uri(full).AbsoluteUri));
            DeliverResult(request.Activity, request.RequestCode, Result.Ok, intent);
            return true;
        }

        /// <summary>The folder chosen in the picker, from the result intent's Data.</summary>
        public static System.Uri ResolveFromActivityResult(Activity activity, Intent data)
        {
            if (data == null || data.Data == null)
                throw new ArgumentException("The result holds no folder.", nameof(data));
            return new System.Uri(data.Data.ToString());
        }

        private static void DeliverResult(Activity activity, int requestCode, Result resultCode, Intent data)
        {
            // OnActivityResult is protected; the host delivers it, on the UI thread (queued when called elsewhere).
            Host.RunOnUiThread(() => Host.DeliverActivityResult(activity, requestCode, resultCode, data));
        }
    }

    public static class SafStorgeProvider
    {
        /// <summary>Opens the folder a picker answer named (a file:// Uri) as a StorageRoot.</summary>
        public static StorageRoot CreateStorage(Context context, System.Uri uri)
        {
            if (uri == null)
                throw new ArgumentNullException(nameof(uri));
            if (!uri.IsFile)
                throw new NotSupportedException("Only folders chosen in the picker (file:// Uris) can be opened here: " + uri);
            string folder = uri.LocalPath;
            if (!Directory.Exists(folder))
                throw new DirectoryNotFoundException("The chosen folder does not exist: " + folder);
            return new StorageRoot(folder);
        }
    }
}
