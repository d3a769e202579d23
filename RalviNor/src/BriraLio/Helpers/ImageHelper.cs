using System;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;

namespace BriraLio.Helpers
{
    public class ImageHelper
    {
        /// <summary>
        /// Adds every image resource for the current culture, falling back to parent cultures,
        /// keyed by resource name; non-image entries are skipped. All images are shown at 256x256
        /// in the list.
        /// </summary>
        public static ImageList GetImageListFromRessourceManager(ResourceManager manager)
        {
            if (manager == null) throw new ArgumentNullException(nameof(manager));

            ImageList imageList = new ImageList();
            imageList.ImageSize = new Size(256, 256);

            var resourceSet = manager.GetResourceSet(System.Globalization.CultureInfo.CurrentCulture, true, true);
            if (resourceSet == null) return imageList;

            foreach (System.Collections.DictionaryEntry entry in resourceSet)
            {
                var image = entry.Value as Image;
                if (image != null)
                {
                    imageList.Images.Add(entry.Key.ToString(), image);
                }
            }

            return imageList;
        }

        /// <summary>
        /// A non-Bitmap image is copied to a temporary Bitmap that is disposed after resizing; a
        /// Bitmap passed in is left to the caller.
        /// </summary>
        public static Bitmap AdjustImageSize(Image img, int size)
        {
            if (img == null) throw new ArgumentNullException(nameof(img));

            // Cast to Bitmap so the call below binds to the Bitmap overload rather than back to
            // this one.
            var bmp = (img as Bitmap) ?? new Bitmap(img);
            try
            {
                return AdjustImageSize(bmp, size);
            }
            finally
            {
                if (!(img is Bitmap)) bmp?.Dispose();
            }
        }

        /// <summary>
        /// Resizes a bitmap to a square size with padding for consistent toolbar button sizing
        /// </summary>
        /// <param name="bmp">The original bitmap to resize</param>
        /// <param name="size">The desired square size (e.g., 32 for 32x32)</param>
        /// <returns>A new square bitmap with the resized content centered and padded</returns>
        public static Bitmap AdjustImageSize(Bitmap bmp, int size)
        {
            if (bmp == null) throw new ArgumentNullException(nameof(bmp));
            if (size <= 0) throw new ArgumentException("Size must be greater than 0", nameof(size));

            // Calculate scale to fit the content within the square while maintaining aspect ratio
            int scaledWidth, scaledHeight;

            // The longer side becomes size. A 200x100 image at size 32 scales to 32x16 and is
            // drawn at x 0, y 8. A square image takes the else branch and fills the square.
            if (bmp.Width > bmp.Height)
            {
                // Wider image - scale by width
                scaledWidth = size;
                scaledHeight = (int)((float)bmp.Height / bmp.Width * size);
            }
            else
            {
                // Taller image - scale by height
                scaledHeight = size;
                scaledWidth = (int)((float)bmp.Width / bmp.Height * size);
            }

            // Create square bitmap with transparent background
            var resizedBmp = new Bitmap(size, size);

            using (var g = Graphics.FromImage(resizedBmp))
            {
                // Use high-quality scaling
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
                g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;

                // Calculate center position for the scaled image
                int x = (size - scaledWidth) / 2;
                int y = (size - scaledHeight) / 2;

                // Draw the scaled image centered on the transparent background
                g.DrawImage(bmp, x, y, scaledWidth, scaledHeight);
            }

            return resizedBmp;
        }
    }
}
