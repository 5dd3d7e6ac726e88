/*
 * Keeps named screen colours in a static dictionary, filled from an XML config file under the
 * application base directory. ReadAccColors refills the dictionary and GetColor looks a name up,
 * returning the caller's default when the name is absent. Until ReadAccColors has run, every
 * lookup returns the default.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Xml.Linq;

namespace TORMETO.Acc.ClCommon
{
    /// <summary>
    /// 会計の画面で使う色です。ReadAccColors が設定ファイル config/AccColors.config
    /// （&lt;AccColors&gt;&lt;Color name="..." value="#RRGGBB" /&gt;...）から読み込み、ないものは既定の色です。
    /// </summary>
    public static partial class AccColors
    {
        private static readonly Dictionary<string, Color> s_Colors = new Dictionary<string, Color>();

        /// <summary>設定ファイルから色を読み込みます。ファイルがないときは既定の色のままです。</summary>
        public static void ReadAccColors()
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config", "AccColors.config");
            // Cleared before the file check, so a missing file also drops colours read by an
            // earlier call.
            s_Colors.Clear();
            if (!File.Exists(path))
            {
                return;
            }
            foreach (XElement color in XDocument.Load(path).Root.Elements("Color"))
            {
                // A later element with the same name overwrites an earlier one. A missing name
                // attribute casts to a null key, which the dictionary indexer rejects with an
                // exception.
                s_Colors[(string)color.Attribute("name")] = ColorTranslator.FromHtml((string)color.Attribute("value"));
            }
        }

        /// <summary>名前の色を返します。読み込んでいないときは defaultColor です。</summary>
        public static Color GetColor(string name, Color defaultColor)
        {
            Color color;
            return s_Colors.TryGetValue(name, out color) ? color : defaultColor;
        }
    }
}
