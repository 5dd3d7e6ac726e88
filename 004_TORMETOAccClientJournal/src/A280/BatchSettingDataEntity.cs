/*
 * Holds one row of the batch allocation setting: a management unit and division id pair with its
 * reflect flag, ratio and summary, which BatchSettingEntity carries over when it rebuilds its
 * rows.
 */
namespace TORMETO.Acc.Client.Journal.A280
{
    /// <summary>
    /// 配賦内容の一括設定の 1 行（会計区分、または会計区分の事業）です。事業の行でなければ BuId は 0 です。
    /// </summary>
    public class BatchSettingDataEntity
    {
        /// <summary>会計区分ID</summary>
        public int MgrId { get; set; }

        /// <summary>事業グループID（グループがなければ 0）</summary>
        public int BuGroupId { get; set; }

        /// <summary>事業ID（会計区分の行は 0）</summary>
        public int BuId { get; set; }

        /// <summary>この行に一括設定を反映するか</summary>
        public bool BatchReflect { get; set; }

        /// <summary>配賦比率</summary>
        public decimal Ratio { get; set; }

        /// <summary>摘要</summary>
        public string Summary { get; set; }

        public BatchSettingDataEntity()
        {
            this.Summary = string.Empty;
        }

        /// <summary>複製を返します。</summary>
        public BatchSettingDataEntity Clone()
        {
            // A shallow copy is enough because every property is a value type or an immutable
            // string.
            return (BatchSettingDataEntity)this.MemberwiseClone();
        }
    }
}
