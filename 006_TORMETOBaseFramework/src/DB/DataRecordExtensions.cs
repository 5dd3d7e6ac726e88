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
    }
}
