/*
 * Combines GetUserAppDataPath("Custom", folder) with name. A null name becomes empty, so the
 * Custom folder path itself is returned.
 */
using System;
using System.IO;

namespace TORMETO.BaseFramework
{
    public static partial class Tool
    {
        /// <summary>特殊フォルダーの下の TORMETO\Custom\<paramref name="name"/> のパス（アプリケーションごとのカスタマイズ用データ）。</summary>
        public static string GetCustomAppDataPath(string name, Environment.SpecialFolder folder)
        {
            return Path.Combine(GetUserAppDataPath("Custom", folder), name ?? string.Empty);
        }
    }
}
