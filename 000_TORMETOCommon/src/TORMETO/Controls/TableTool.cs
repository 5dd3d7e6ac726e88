/*
 * Shared helpers for table parts: reading a boolean from appSettings and rounding halves away from
 * zero.
 */
using System;
using System.Configuration;

namespace TORMETO.Controls
{
    /// <summary>
    /// 表の部品の共通処理（設定の読み取り、単位の丸め）
    /// </summary>
    public static class TableTool
    {
        /// <summary>アプリケーションの設定（appSettings の name）を真偽で読む。ないか読めなければ defaultValue</summary>
        public static bool GetCustomSettings(string name, bool defaultValue)
        {
            string text = ConfigurationManager.AppSettings[name];
            bool value;
            // Surrounding spaces are trimmed before parsing, so " True " reads as true, while
            // "yes" or a missing key gives defaultValue.
            return !string.IsNullOrEmpty(text) && bool.TryParse(text.Trim(), out value) ? value : defaultValue;
        }

        /// <summary>四捨五入（0.5 は 0 から遠い方へ）</summary>
        public static float RoundOff(float value)
        {
            // With AwayFromZero, 2.5 gives 3 and -2.5 gives -3, where the default rounding would
            // give 2 and -2.
            return (float)Math.Round(value, MidpointRounding.AwayFromZero);
        }
    }
}
