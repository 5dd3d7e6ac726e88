using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 明細状況.
    /// </summary>
    public enum ItemizedStateType
    {
        /// <summary>
        /// すべて
        /// </summary>
        All = 0,

        /// <summary>
        /// 税計算作成済み
        /// </summary>
        Over50 = 1,

        /// <summary>
        /// 税計算人為的集計済み
        /// </summary>
        Manual = 2
    }
}
