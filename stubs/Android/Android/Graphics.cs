// Stand-in for Android.Graphics: colours (parsed from "#RRGGBB"/"#AARRGGBB"), typefaces that only
// name their font file (nothing is read), bitmaps and drawables that hold no pixels.
using System;
using System.Globalization;

namespace Android.Graphics
{
    public struct Color
    {
        public Color(int argb)
        {
            ToArgb = argb;
        }

        public int ToArgb { get; }

        public static Color DarkRed => new Color(unchecked((int)0xFF8B0000));

        /// <summary>
        /// Colour names such as "red", which Android accepts, fail here in uint.Parse with a
        /// FormatException.
        /// </summary>
        public static Color ParseColor(string colorString)
        {
            var hex = colorString.TrimStart('#');
            var value = uint.Parse(hex, NumberStyles.HexNumber);
            if (hex.Length == 6)
                value |= 0xFF000000;
            else if (hex.Length != 8)
                throw new ArgumentException("Unknown color " + colorString);
            return new Color(unchecked((int)value));
        }

        public static implicit operator int(Color color)
        {
            return color.ToArgb;
        }

        public override string ToString()
        {
            return "#" + ToArgb.ToString("X8");
        }
    }

    public enum TypefaceStyle
    {
        Normal = 0,
        Bold = 1,
        BoldItalic = 3,
    }

    public class Typeface : Java.Lang.Object
    {
        private Typeface(string path)
        {
            Path = path;
        }

        public string Path { get; }

        public static Typeface CreateFromAsset(Android.Content.Res.AssetManager mgr, string path)
        {
            return new Typeface(path);
        }
    }

    public class Bitmap : Java.Lang.Object
    {
    }
}

namespace Android.Graphics.Drawables
{
    public class Drawable : Java.Lang.Object
    {
    }
}
