/*
 * Makes preview images no larger than 96 pixels on either side, keeping the aspect ratio and never
 * enlarging.
 */
using System;
using System.Drawing;

namespace iDAM
{
    /// <summary>
    /// プレビュー用の縮小画像を作る
    /// </summary>
    class ThumbnailCreator
    {
        /// <summary>
        /// プレビューの枠に収まる大きさ
        /// </summary>
        private const int ThumbnailSize = 96;

        /// <summary>
        /// 画像ファイルの縮小画像（画像でないファイルは例外）
        /// </summary>
        public Image GetThumbnail(string path)
        {
            // The source is disposed on exit, which releases the lock FromFile holds on the file;
            // the returned Bitmap is a separate scaled copy.
            using (Image image = Image.FromFile(path))
            {
                // Example: 400x200 gives min(0.24, 0.48) = 0.24, so 96x48; a 50x30 image keeps
                // scale 1.
                double scale = Math.Min(1.0, Math.Min((double)ThumbnailSize / image.Width, (double)ThumbnailSize / image.Height));
                // Max(1) stops extreme shapes reaching zero: 1000x5 scales by 0.096, height 0.48
                // truncates to 0, becomes 1.
                int width = Math.Max(1, (int)(image.Width * scale));
                int height = Math.Max(1, (int)(image.Height * scale));
                return new Bitmap(image, width, height);
            }
        }
    }
}
