using TORMETO.BaseFramework;

namespace TORMETO.Acc.Client.Journal.AB61
{
    /// <summary>
    /// 金融機関連携 検索種別を定義します。
    /// </summary>
    public enum FindTargetType
    {
        /// <summary>
        /// 取引日より以降
        /// </summary>
        LaterThanProcessedJournal = 0,

        /// <summary>
        /// 対象期間
        /// </summary>
        TargetPeriod = 1,
        ReceivedDate = LaterThanProcessedJournal, ProcessDate = TargetPeriod, Specified = TargetPeriod,
    }
}
