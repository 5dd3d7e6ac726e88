/*
 * Appends Path.DirectorySeparatorChar to a folder path, after trimming trailing white space,
 * unless the path already ends with either separator. Null or empty comes back as is. For example,
 * "C:" becomes "C:\" on Windows, while "D:\data/ " becomes "D:\data/".
 */
using System.IO;

namespace TORMETO.BaseFramework
{
    public static partial class Tool
    {
        /// <summary>
        /// フォルダのパスの末尾に区切り文字を付けます（「C:」のようなドライブだけのパスが、そのドライブの今のフォルダと読まれないように）。
        /// </summary>
        public static string EscapeDirectoryPath(string directoryPath)
        {
            if (string.IsNullOrEmpty(directoryPath))
            {
                return directoryPath;
            }
            string path = directoryPath.TrimEnd();
            if (path.EndsWith(Path.DirectorySeparatorChar.ToString()) || path.EndsWith(Path.AltDirectorySeparatorChar.ToString()))
            {
                return path;
            }
            return path + Path.DirectorySeparatorChar;
        }
    }
}
