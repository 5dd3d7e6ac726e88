/*
 * Checks folder existence with Directory.Exists, which returns false instead of throwing for null
 * paths.
 */
using System.IO;

namespace TORMETO.BaseFramework
{
    public static partial class Tool
    {
        /// <summary>フォルダーがあるかを返します。</summary>
        public static bool ExistsDirectory(string path)
        {
            return Directory.Exists(path);
        }
    }
}
