// Stands in for Mono.Android's Android.Graphics and Android.Graphics.Drawables, and for
// Xamarin.AndroidX.Core's ContextCompat (drawables read from 003's Resources/drawable). Bitmaps
// keep their size only: the phone draws no pixels.
using System;
using System.Globalization;
using System.IO;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Views;

namespace Android.Graphics
{
    /// <summary>
    /// A colour as alpha, red, green and blue.
    /// </summary>
    public struct Color
    {
        public Color(int r, int g, int b, int a)
        {
            R = (byte)r;
            G = (byte)g;
            B = (byte)b;
            A = (byte)a;
        }

        public static Color LightGray => new Color(0xCC, 0xCC, 0xCC, 0xFF);

        public byte A { get; }

        public byte R { get; }

        public byte G { get; }

        public byte B { get; }

        /// <summary>
        /// Reads #RRGGBB or #AARRGGBB.
        /// </summary>
        public static Color ParseColor(string colorString)
        {
            var hex = colorString?.TrimStart('#');
            if (colorString == null || colorString[0] != '#' || (hex.Length != 6 && hex.Length != 8)
                || !uint.TryParse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var argb))
            {
                throw new ArgumentException("Unknown color: " + colorString);
            }
            if (hex.Length == 6)
            {
                argb |= 0xFF000000;
            }
            return new Color((int)(argb >> 16) & 0xFF, (int)(argb >> 8) & 0xFF, (int)argb & 0xFF, (int)(argb >> 24));
        }
    }

    /// <summary>
    /// Porter-Duff blending modes.
    /// </summary>
    public static class PorterDuff
    {
        /// <summary>
        /// How a source is blended onto its destination.
        /// </summary>
        public enum Mode
        {
            SrcIn = 5
        }
    }

    /// <summary>
    /// Changes the colours that a paint draws.
    /// </summary>
    public class ColorFilter : Java.Lang.Object
    {
    }

    /// <summary>
    /// Tints with one colour in a Porter-Duff mode.
    /// </summary>
    public class PorterDuffColorFilter : ColorFilter
    {
        public PorterDuffColorFilter(Color color, PorterDuff.Mode mode)
        {
        }
    }

    /// <summary>
    /// How to draw: colour, style and filter.
    /// </summary>
    public class Paint : Java.Lang.Object
    {
        /// <summary>
        /// Whether shapes are filled or outlined.
        /// </summary>
        public enum Style
        {
            Fill = 0,
            Stroke = 1
        }

        public Color Color { get; set; }

        public bool AntiAlias { get; set; }

        public virtual void SetStyle(Style style)
        {
        }

        public virtual ColorFilter SetColorFilter(ColorFilter filter)
        {
            return filter;
        }
    }

    /// <summary>
    /// An image of a size; its pixels are not kept.
    /// </summary>
    public sealed class Bitmap : Java.Lang.Object
    {
        /// <summary>
        /// How pixels are stored.
        /// </summary>
        public enum Config
        {
            Argb8888 = 1
        }

        internal Bitmap(int width, int height)
        {
            Width = width;
            Height = height;
        }

        public int Width { get; }

        public int Height { get; }

        public static Bitmap CreateBitmap(int width, int height, Config config)
        {
            return new Bitmap(width, height);
        }

        public static Bitmap CreateScaledBitmap(Bitmap src, int dstWidth, int dstHeight, bool filter)
        {
            return new Bitmap(dstWidth, dstHeight);
        }

        /// <summary>
        /// A PNG file's bitmap, sized by its header.
        /// </summary>
        internal static Bitmap FromPng(string path)
        {
            var header = new byte[24];
            using (var file = File.OpenRead(path))
            {
                file.ReadExactly(header);
            }
            return new Bitmap(BigEndian(header, 16), BigEndian(header, 20));
        }

        private static int BigEndian(byte[] bytes, int at)
        {
            return bytes[at] << 24 | bytes[at + 1] << 16 | bytes[at + 2] << 8 | bytes[at + 3];
        }
    }

    /// <summary>
    /// Draws on a bitmap; nothing is drawn, since pixels are not kept.
    /// </summary>
    public class Canvas : Java.Lang.Object
    {
        public Canvas(Bitmap bitmap)
        {
        }

        public virtual void DrawBitmap(Bitmap bitmap, float left, float top, Paint paint)
        {
        }

        public virtual void DrawRoundRect(RectF rect, float rx, float ry, Paint paint)
        {
        }
    }

    /// <summary>
    /// A rectangle with whole-number edges.
    /// </summary>
    public sealed class Rect : Java.Lang.Object
    {
        public int Left;
        public int Top;
        public int Right;
        public int Bottom;

        public int Width()
        {
            return Right - Left;
        }
    }

    /// <summary>
    /// A rectangle with fractional edges.
    /// </summary>
    public sealed class RectF : Java.Lang.Object
    {
        public float Left;
        public float Top;
        public float Right;
        public float Bottom;

        public RectF(Rect r)
        {
            Left = r.Left;
            Top = r.Top;
            Right = r.Right;
            Bottom = r.Bottom;
        }
    }
}

namespace Android.Graphics.Drawables
{
    /// <summary>
    /// Something that can be drawn, such as a view's background.
    /// </summary>
    public abstract class Drawable : Java.Lang.Object
    {
    }

    /// <summary>
    /// A shape drawn with a paint.
    /// </summary>
    public class ShapeDrawable : Drawable
    {
        public Paint Paint { get; } = new Paint();

        public virtual void SetPadding(int left, int top, int right, int bottom)
        {
        }
    }

    /// <summary>
    /// Drawables stacked on each other.
    /// </summary>
    public class LayerDrawable : Drawable
    {
        public LayerDrawable(Drawable[] layers)
        {
        }

        public virtual void SetLayerInset(int index, int l, int t, int r, int b)
        {
        }
    }

    /// <summary>
    /// A bitmap to draw.
    /// </summary>
    public class BitmapDrawable : Drawable
    {
        public BitmapDrawable(Resources res, Bitmap bitmap)
        {
            Bitmap = bitmap;
        }

        public Bitmap Bitmap { get; }

        public virtual GravityFlags Gravity { get; set; }
    }
}

namespace AndroidX.Core.Content
{
    /// <summary>
    /// Context helpers from AndroidX.Core.
    /// </summary>
    public static class ContextCompat
    {
        /// <summary>
        /// The drawable of a Resource.Drawable id, read from the app's Resources/drawable.
        /// </summary>
        public static Drawable GetDrawable(Context context, int id)
        {
            var file = AppPackage.GetFile("drawable", id);
            if (file == null || !file.EndsWith(".png", StringComparison.OrdinalIgnoreCase))
            {
                throw new FileNotFoundException("No bitmap drawable has the id " + id + ".");
            }
            return new BitmapDrawable(context.Resources, Bitmap.FromPng(file));
        }
    }
}
