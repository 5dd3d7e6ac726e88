using System;

namespace TORMETO.BusinessEntity
{
    /// <summary>
    /// 業務エンティティの日時の拡張メソッドです。
    /// </summary>
    public static class DateTimeExtension
    {
        /// <summary>
        /// 日時が未設定（DateTime.MinValue）であるかを返します。
        /// </summary>
        public static bool IsEmpty(this DateTime target)
        {
            return target == DateTime.MinValue;
        }
    }
}
