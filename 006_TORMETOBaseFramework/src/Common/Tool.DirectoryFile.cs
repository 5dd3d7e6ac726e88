/*
 * Returns false without listing when the folder doesn't exist. Otherwise it lists files matching
 * the pattern in that folder only, not in subfolders, and checks that at least one exists.
 */
using System.IO;

namespace TORMETO.BaseFramework
{
    public static partial class Tool
    {
        /// <summary>フォルダ <paramref name="directoryPath"/> に、名前が <paramref name="searchPattern"/>（* ? を使えます）に合うファイルがあるかどうかを返します。</summary>
        public static bool ExistsDirectoryFile(string directoryPath, string searchPattern)
        {
            return Directory.Exists(directoryPath) && Directory.GetFiles(directoryPath, searchPattern).Length > 0;
        }
    }
}
