using System;
using System.IO;
using System.Security;

namespace TORMETO.BaseFramework
{
    public static partial class Tool
    {
        /// <summary>
        /// 処理を実行し、ファイルの入出力で起きた例外を <see cref="TormetoFileIOException"/> にまとめて投げ直します。
        /// </summary>
        public static void ActionWithAggregatedException(Action action)
        {
            try
            {
                action();
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is SecurityException || ex is NotSupportedException)
            {
                throw new TormetoFileIOException(ex);
            }
        }
    }
}
