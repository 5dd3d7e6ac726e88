/*
 * Supplies lists of 16×16 bitmaps for stamps, labels and internal-transaction icons. Each call
 * builds new Bitmap objects, so the caller owns them and is responsible for disposing them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.ClCommon
{
    /// <summary>
    /// 会計クライアントが画面に描く画像（スタンプ、フセン、内部取引）を用意します。
    /// 製品の画像は同梱されていないため、どれも空白の画像（フセンはその色で塗った画像）です。
    /// </summary>
    public static class ResourceManager
    {
        /// <summary>画像の大きさ</summary>
        private static readonly Size ImageSize = new Size(16, 16);

        /// <summary>内部取引のアイコンの数（取引・入金・出金）</summary>
        private const int InTranImageCount = 3;

        /// <summary>
        /// スタンプの画像を返します。先頭はスタンプなし（既定）の画像で、続いて StampMode の各スタンプの画像です。
        /// </summary>
        public static List<Bitmap> GetStampBitmapList()
        {
            List<Bitmap> list = new List<Bitmap>();
            // One blank bitmap is added for each value that Enum.GetValues returns for StampMode,
            // which keeps the list index in step with that sequence.
            foreach (StampMode mode in Enum.GetValues(typeof(StampMode)))
            {
                list.Add(new Bitmap(ImageSize.Width, ImageSize.Height));
            }
            return list;
        }

        /// <summary>フセンごとに、その色で塗った画像を返します（並びはフセンの並び）。</summary>
        public static List<Bitmap> GetLabelBitmapList(List<BELabel> labelList)
        {
            List<Bitmap> list = new List<Bitmap>();
            // Order follows labelList. An empty list gives an empty result, and a null list throws
            // when it is enumerated.
            foreach (BELabel label in labelList)
            {
                Bitmap bitmap = new Bitmap(ImageSize.Width, ImageSize.Height);
                // The Graphics and brush are disposed after filling, but the bitmap itself is
                // returned to the caller.
                using (Graphics graphics = Graphics.FromImage(bitmap))
                using (Brush brush = new SolidBrush(label.Color))
                {
                    graphics.FillRectangle(brush, 0, 0, ImageSize.Width, ImageSize.Height);
                }
                list.Add(bitmap);
            }
            return list;
        }

        /// <summary>内部取引（取引・入金・出金）の画像を返します。</summary>
        public static List<Bitmap> GetInTranBitmapList()
        {
            List<Bitmap> list = new List<Bitmap>();
            // InTranImageCount fixes the list at three blank images.
            for (int i = 0; i < InTranImageCount; i++)
            {
                list.Add(new Bitmap(ImageSize.Width, ImageSize.Height));
            }
            return list;
        }
    }
}
