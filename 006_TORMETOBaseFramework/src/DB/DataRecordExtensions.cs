using System.Data;

namespace TORMETO.BaseFramework.DB
{
    /// <summary>
    /// データリーダーの値を <see cref="TableGateway"/> の変換で読む拡張メソッドです。
    /// </summary>
    public static class DataRecordExtensions
    {
        /// <summary>列 <paramref name="index"/> の文字列（<see cref="TableGateway.FromDBString"/>）。</summary>
        public static string FromDBString(this IDataRecord record, int index)
        {
            return TableGateway.FromDBString(record, index);
        }

        /// <summary>列 <paramref name="index"/> の整数（<see cref="TableGateway.FromDBInt"/>）。</summary>
        public static int FromDBInt(this IDataRecord record, int index)
        {
            return TableGateway.FromDBInt(record, index);
        }

        /// <summary>列 <paramref name="index"/> の日時（<see cref="TableGateway.FromDBDateTime"/>）。</summary>
        public static System.DateTime FromDBDateTime(this IDataRecord record, int index)
        {
            return TableGateway.FromDBDateTime(record, index);
        }

        /// <summary>列 <paramref name="index"/> のバイト列（<see cref="TableGateway.FromDBBytes"/>）。</summary>
        public static byte[] FromDBBytes(this IDataRecord record, int index)
        {
            return TableGateway.FromDBBytes(record, index);
        }
    }
}
