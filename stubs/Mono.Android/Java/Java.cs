// Stand-in for Xamarin.Android's Mono.Android: the Java.* part (Java.Lang.Object and Throwable, Java.Net, Java.IO, Java.Util.UUID).
using System;

namespace Java.Lang
{
    /// <summary>Base of every Android object. A value handed to Android (a string, an int) is wrapped in one,
    /// as Xamarin's implicit conversions do, and ToString gives the wrapped value back.</summary>
    public class Object
    {
        private readonly object wrapped;

        public Object() { }

        internal Object(object value) { wrapped = value; }

        /// <summary>The .NET value this object wraps (a string or number), or null.</summary>
        internal object Wrapped => wrapped;

        internal static Object Wrap(object value)
        {
            if (value == null) return null;
            return value as Object ?? new Object(value);
        }

        public static implicit operator Object(string value) => value == null ? null : new Object(value);

        public static implicit operator Object(int value) => new Object(value);

        public static explicit operator string(Object value) => value?.ToString();

        public override string ToString() => wrapped != null ? Convert.ToString(wrapped, System.Globalization.CultureInfo.InvariantCulture) : base.ToString();
    }

    /// <summary>java.lang.Throwable; a .NET exception, so Java exceptions can be caught with catch.</summary>
    public class Throwable : System.Exception
    {
        public Throwable() { }
        public Throwable(string message) : base(message) { }
        public Throwable(string message, System.Exception inner) : base(message, inner) { }
    }

    public class IllegalStateException : Throwable
    {
        public IllegalStateException(string message) : base(message) { }
    }

    public class IndexOutOfBoundsException : Throwable
    {
        public IndexOutOfBoundsException(string message) : base(message) { }
    }
}

namespace Java.Net
{
    public class MalformedURLException : Java.Lang.Throwable
    {
        public MalformedURLException() { }
        public MalformedURLException(string message) : base(message) { }
    }
}

namespace Java.IO
{
    /// <summary>A path on the (stand-in) device file system.</summary>
    public class File : Java.Lang.Object
    {
        public File(string path)
        {
            if (path == null) throw new ArgumentNullException(nameof(path));
            Path = path;
        }

        public string Path { get; }

        public string AbsolutePath => System.IO.Path.GetFullPath(Path);

        public override string ToString() => Path;
    }

    public class IOException : Java.Lang.Throwable
    {
        public IOException() { }
        public IOException(string message) : base(message) { }
    }
}

namespace Java.Util
{
    /// <summary>java.util.UUID (Bluetooth service record ids).</summary>
    public sealed class UUID : Java.Lang.Object
    {
        private readonly Guid value;

        private UUID(Guid value) { this.value = value; }

        public static UUID FromString(string name)
        {
            if (name == null) throw new ArgumentNullException(nameof(name));
            return new UUID(Guid.Parse(name));
        }

        public override string ToString() => value.ToString("D");
    }
}
