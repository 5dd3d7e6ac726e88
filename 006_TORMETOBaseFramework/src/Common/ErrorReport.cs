/*
 * Writes an exception and every inner exception to the writer, outermost first, each as its full
 * type name and message followed by its stack trace. A separator line comes before each inner
 * exception, and a null exception writes nothing.
 */
using System;
using System.IO;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 例外の内容（型・メッセージ・スタックトレース、内部例外も順に）をテキストに書きます。
    /// </summary>
    public static class ErrorReport
    {
        public static void WriteException(TextWriter writer, Exception exception)
        {
            int depth = 0;
            for (Exception current = exception; current != null; current = current.InnerException, depth++)
            {
                if (depth != 0)
                {
                    writer.WriteLine("--- 内部例外 ---");
                }
                writer.WriteLine("{0}: {1}", current.GetType().FullName, current.Message);
                writer.WriteLine(current.StackTrace);
            }
        }
    }
}
