/*
 * Provides the link and no-link row icons as blank 20×20 bitmaps.
 */
using System.Drawing;

namespace TORMETO.EDocIntegration
{
    /// <summary>
    /// 電子証憑の連携の画像（表の行に出す印）です。画像の元がないので空の画像（20×20）です。
    /// </summary>
    public static class PublicResource
    {
        private static Bitmap s_NoLink;
        private static Bitmap s_Link;

        /// <summary>電子証憑が連携していない印</summary>
        public static Bitmap NoLink_s20
        {
            // Each bitmap is created on first access and cached. The same instance is returned
            // every time, so disposing it affects every user.
            get { return s_NoLink ?? (s_NoLink = new Bitmap(20, 20)); }
        }

        /// <summary>電子証憑が連携している印</summary>
        public static Bitmap Link_s20
        {
            get { return s_Link ?? (s_Link = new Bitmap(20, 20)); }
        }
    }
}
