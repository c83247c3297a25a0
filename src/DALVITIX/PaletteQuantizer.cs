/*
 * Converts any image into an 8-bit indexed bitmap whose palette is built in code rather than taken
 * from the image. Quantize first draws the source onto a 32bpp ARGB copy and reads every pixel
 * into an int array. It then fills the output palette from GetPaletteColor and writes one palette
 * index per pixel, row by row. GetIndex picks each index by comparing the pixel's squared RGB
 * distance (from Distance) to its nearest cube colour and to its nearest grey.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace DALVITIX
{
    /// <summary>
    /// Reduces an image to an 8-bit indexed bitmap on a fixed palette: the 216 colours of a
    /// 6x6x6 cube, 39 greys, and one transparent entry (index 255) for pixels under half alpha.
    /// The result can be saved as GIF.
    /// </summary>
    public class PaletteQuantizer
    {
        /// <summary>
        /// Palette slot for pixels with alpha under 128; it is the one entry GetPaletteColor builds
        /// with alpha 0.
        /// </summary>
        private const int TransparentIndex = 255;

        public Bitmap Quantize(Image source)
        {
            int width = source.Width;
            int height = source.Height;
            using (Bitmap copy = new Bitmap(width, height, PixelFormat.Format32bppArgb))
            {
                using (Graphics g = Graphics.FromImage(copy))
                {
                    // Drawing onto a fresh 32bpp ARGB bitmap gives LockBits one known layout,
                    // whatever the source's own pixel format is, indexed formats included.
                    g.DrawImage(source, new Rectangle(0, 0, width, height), 0, 0, width, height, GraphicsUnit.Pixel);
                }
                BitmapData srcdata = copy.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
                int[] pixels = new int[width * height];
                for (int y = 0; y < height; y++)
                    Marshal.Copy(new IntPtr(srcdata.Scan0.ToInt64() + (long)y * srcdata.Stride), pixels, y * width, width);
                copy.UnlockBits(srcdata);

                Bitmap output = new Bitmap(width, height, PixelFormat.Format8bppIndexed);
                // Image.Palette returns a copy, so the entries only take effect once it is
                // assigned back.
                ColorPalette palette = output.Palette;
                for (int i = 0; i < 256; i++) palette.Entries[i] = GetPaletteColor(i);
                output.Palette = palette;

                BitmapData outdata = output.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, PixelFormat.Format8bppIndexed);
                byte[] line = new byte[width];
                for (int y = 0; y < height; y++)
                {
                    for (int x = 0; x < width; x++) line[x] = GetIndex(Color.FromArgb(pixels[y * width + x]));
                    // A row of 8bpp data may be padded out to Stride, so only width bytes are
                    // written at each row's start.
                    Marshal.Copy(line, 0, new IntPtr(outdata.Scan0.ToInt64() + (long)y * outdata.Stride), width);
                }
                output.UnlockBits(outdata);
                return output;
            }
        }

        /// <summary>
        /// 0..215: the colour cube (levels 0, 51, ..., 255); 216..254: greys; 255: transparent.
        /// </summary>
        private static Color GetPaletteColor(int index)
        {
            // Index 100 gives 100/36 = 2, 100/6 % 6 = 4 and 100 % 6 = 4, so the colour (102, 204,
            // 204).
            if (index < 216) return Color.FromArgb(255, index / 36 * 51, index / 6 % 6 * 51, index % 6 * 51);
            if (index < TransparentIndex)
            {
                // Index 216 gives level 6 and index 254 gives 39 * 255 / 40 = 248.
                int level = (index - 215) * 255 / 40;
                return Color.FromArgb(255, level, level, level);
            }
            return Color.FromArgb(0, 0, 0, 0);
        }

        private static byte GetIndex(Color color)
        {
            if (color.A < 128) return TransparentIndex;
            // Adding 25 before dividing by 51 rounds to the nearest cube level: R = 30 gives 55 /
            // 51 = 1, the level 51.
            int r = (color.R + 25) / 51, g = (color.G + 25) / 51, b = (color.B + 25) / 51;
            int cube = r * 36 + g * 6 + b;
            Color c = GetPaletteColor(cube);
            int cubedistance = Distance(color, c);
            // A near-grey pixel may be closer to one of the 39 greys than to the cube.
            int grey = (color.R + color.G + color.B) / 3;
            // Averages the three channels and rounds to the nearest of 40 steps, clamped to the
            // grey slots. For example grey 128 gives 20 + 215 = 235, whose level is 127.
            int greyindex = Math.Min(Math.Max((int)Math.Round(grey * 40 / 255.0) + 215, 216), 254);
            // A tie keeps the cube colour, because the comparison is strict.
            return (byte)(Distance(color, GetPaletteColor(greyindex)) < cubedistance ? greyindex : cube);
        }

        private static int Distance(Color a, Color b)
        {
            int dr = a.R - b.R, dg = a.G - b.G, db = a.B - b.B;
            return dr * dr + dg * dg + db * db;
        }
    }
}
