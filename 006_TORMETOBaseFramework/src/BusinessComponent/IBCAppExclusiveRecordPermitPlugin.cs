using System.Collections.Generic;

namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// 排他レコード許可拡張 プラグインインターフェイス。
    /// </summary>
    public interface IBCAppExclusiveRecordPermitPlugin
    {
        /// <summary>規定のロック対象データ以外に、各サブシステムでロックする場合はここでおこなってください。
        /// BCCommonLock.Requestの中から呼び出しています。
        /// </summary>
        /// <param name="lockTargetNames">
        /// 【参照】許可されたロック対象データ名
        /// </param>
        BIExclusiveRecordResult OnAllowLock(List<string> lockTargetNames);
    }
}
