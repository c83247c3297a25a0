namespace QuickCRMMate.Properties {
    using System.Drawing;

    /// <summary>
    /// The program's images, embedded from Resources/*.png (the data-navigation buttons _1.._4
    /// and the move handle), drawn as plain placeholders.
    /// </summary>
    internal static class Resources {

        private static Bitmap GetBitmap(string name) {
            // A bitmap reads its stream for as long as it lives, so the stream is not closed here.
            return new Bitmap(typeof(Resources).Assembly.GetManifestResourceStream("QuickCRMMate.Resources." + name + ".png"));
        }

        internal static Bitmap _1 { get { return GetBitmap("1"); } }

        internal static Bitmap _2 { get { return GetBitmap("2"); } }

        internal static Bitmap _3 { get { return GetBitmap("3"); } }

        internal static Bitmap _4 { get { return GetBitmap("4"); } }

        internal static Bitmap MoveBar { get { return GetBitmap("MoveBar"); } }
    }
}
