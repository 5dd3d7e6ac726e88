using System.Collections.Generic;

namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// 排他レコード拡張 プラグインインターフェイス。
    /// </summary>
    public interface IBCAppExclusiveRecordPlugin
    {
        /// <summary>ロック状況の解析結果情報を返します。
        /// BCCommonLock.RetrieveExclusiveRecordsの中から呼び出しています。
        /// </summary>
        /// <param name="beExclusiveRecords">
        /// 【参照】解析結果情報
        /// </param>
        void OnRetrieveExclusiveRecords(List<BEExclusiveRecord> beExclusiveRecords);
    }
}
