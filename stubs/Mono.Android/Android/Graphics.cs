// Stand-in for Xamarin.Android's Mono.Android: Android.Graphics.Color (an ARGB value with Xamarin's named colours)
// and Android.Graphics.Drawables.Drawable (a drawable resource named by the app's Resource.Drawable).
using System;
using System.Globalization;

namespace Android.Graphics
{
    public struct Color : IEquatable<Color>
    {
        private readonly int argb;

        public Color(int argb) { this.argb = argb; }

        public Color(int r, int g, int b) : this(r, g, b, 255) { }

        public Color(int r, int g, int b, int a)
        {
            argb = ((a & 0xFF) << 24) | ((r & 0xFF) << 16) | ((g & 0xFF) << 8) | (b & 0xFF);
        }

        public byte A => (byte)(argb >> 24);
        public byte R => (byte)(argb >> 16);
        public byte G => (byte)(argb >> 8);
        public byte B => (byte)argb;

        public int ToArgb() => argb;

        public static Color Black => new Color(unchecked((int)0xFF000000));
        public static Color White => new Color(unchecked((int)0xFFFFFFFF));
        public static Color Red => new Color(unchecked((int)0xFFFF0000));
        public static Color Green => new Color(unchecked((int)0xFF008000));
        public static Color Blue => new Color(unchecked((int)0xFF0000FF));
        public static Color Yellow => new Color(unchecked((int)0xFFFFFF00));
        public static Color Orange => new Color(unchecked((int)0xFFFFA500));
        public static Color Gray => new Color(unchecked((int)0xFF808080));
        public static Color LightGray => new Color(unchecked((int)0xFFD3D3D3));
        public static Color DarkGray => new Color(unchecked((int)0xFFA9A9A9));
        public static Color Transparent => new Color(0x00FFFFFF);

        public static Color Rgb(int red, int green, int blue) => new Color(red, green, blue);

        public static Color Argb(int alpha, int red, int green, int blue) => new Color(red, green, blue, alpha);

        public static Color FromArgb(int argb) => new Color(argb);

        public static Color FromArgb(int alpha, int red, int green, int blue) => new Color(red, green, blue, alpha);

        /// <summary>"#RRGGBB", "#AARRGGBB" or one of Android's colour names ("red", "lightgray", ...).</summary>
        public static Color ParseColor(string colorString)
        {
            // Every failure here throws System.ArgumentException. In Xamarin, Android's parseColor
            // failure arrives as Java.Lang.IllegalArgumentException, so a catch for one type does
            // not catch the other.
            if (string.IsNullOrEmpty(colorString)) throw new ArgumentException("Unknown color");
            if (colorString[0] == '#')
            {
                string hex = colorString.Substring(1);
                if ((hex.Length == 6 || hex.Length == 8) &&
                    uint.TryParse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out uint v))
                    return new Color(unchecked((int)(hex.Length == 6 ? v | 0xFF000000 : v)));
                throw new ArgumentException("Unknown color");
            }
            // Android's parseColor also accepts "lime", "maroon", "navy", "olive", "purple",
            // "silver" and "teal". In this stub those names fall to the default case and throw.
            switch (colorString.ToLowerInvariant())
            {
                case "black": return new Color(unchecked((int)0xFF000000));
                case "darkgray": case "darkgrey": return new Color(unchecked((int)0xFF444444));
                case "gray": case "grey": return new Color(unchecked((int)0xFF888888));
                case "lightgray": case "lightgrey": return new Color(unchecked((int)0xFFCCCCCC));
                case "white": return new Color(unchecked((int)0xFFFFFFFF));
                case "red": return new Color(unchecked((int)0xFFFF0000));
                case "green": return new Color(unchecked((int)0xFF00FF00));
                case "blue": return new Color(unchecked((int)0xFF0000FF));
                case "yellow": return new Color(unchecked((int)0xFFFFFF00));
                case "cyan": case "aqua": return new Color(unchecked((int)0xFF00FFFF));
                case "magenta": case "fuchsia": return new Color(unchecked((int)0xFFFF00FF));
                case "transparent": return new Color(0);
                default: throw new ArgumentException("Unknown color");
            }
        }

        public static implicit operator int(Color color) => color.argb;

        public static bool operator ==(Color a, Color b) => a.argb == b.argb;
        public static bool operator !=(Color a, Color b) => a.argb != b.argb;
        public bool Equals(Color other) => argb == other.argb;
        public override bool Equals(object obj) => obj is Color c && c.argb == argb;
        public override int GetHashCode() => argb;

        /// <summary>"#AARRGGBB".</summary>
        public override string ToString() => "#" + unchecked((uint)argb).ToString("X8", CultureInfo.InvariantCulture);
    }
}

namespace Android.Graphics.Drawables
{
    /// <summary>
    /// This Drawable is a concrete class, while Android's Drawable is abstract.
    /// </summary>
    public class Drawable : Java.Lang.Object
    {
        internal Drawable(int resourceId, string name)
        {
            ResourceId = resourceId;
            Name = name;
        }

        /// <summary>The id in the app's Resource.Drawable and its name there.</summary>
        public int ResourceId { get; }
        public string Name { get; }

        /// <summary>
        /// Android's Drawable does not override toString, so there ToString gives the class name
        /// and a hash code rather than this resource reference.
        /// </summary>
        public override string ToString() => "@drawable/" + Name;
    }
}
