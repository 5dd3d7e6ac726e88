/*
 * Extension methods that let a string or DateTime be converted with value.ToDBString() or
 * value.ToDBDateTime(). Each forwards to the TableGateway static method of the same name.
 */
namespace TORMETO.BaseFramework.DB
{
    /// <summary>
    /// 値をデータベースに書く形にする拡張メソッドです。
    /// </summary>
    public static class DbValueExtensions
    {
        /// <summary>文字列をデータベースに書く値にします（<see cref="TableGateway.ToDBString"/>）。</summary>
        public static object ToDBString(this string value)
        {
            return TableGateway.ToDBString(value);
        }

        /// <summary>日時をデータベースに書く値にします（<see cref="TableGateway.ToDBDateTime"/>）。</summary>
        public static object ToDBDateTime(this System.DateTime value)
        {
            return TableGateway.ToDBDateTime(value);
        }
    }
}
