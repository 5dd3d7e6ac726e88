/*
 * Rejects paths that contain unusable characters before they reach the file system, reporting them
 * as TormetoFileIOException with no inner exception.
 */
using System.IO;

namespace TORMETO.BaseFramework
{
    public static partial class Tool
    {
        /// <summary>
        /// パスに使えない文字がないか調べます。
        /// </summary>
        /// <param name="path">調べるパス（null・空は調べません）</param>
        /// <param name="isFile">ファイル名の部分にファイル名に使えない文字がないかも調べるなら true</param>
        /// <exception cref="TormetoFileIOException">使えない文字があるとき</exception>
        public static void CheckPath(string path, bool isFile)
        {
            if (string.IsNullOrEmpty(path))
            {
                return;
            }
            // The extra list adds wildcard and redirection characters that GetInvalidPathChars may
            // not include, so "a*.txt" fails here even when isFile is false.
            if (path.IndexOfAny(Path.GetInvalidPathChars()) >= 0 || path.IndexOfAny(new[] { '*', '?', '"', '<', '>', '|' }) >= 0)
            {
                throw new TormetoFileIOException("パスに使えない文字が含まれています。", null);
            }
            // Only the last path segment is held to the stricter file-name character set.
            if (isFile && Path.GetFileName(path).IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            {
                throw new TormetoFileIOException("ファイル名に使えない文字が含まれています。", null);
            }
        }
    }
}
