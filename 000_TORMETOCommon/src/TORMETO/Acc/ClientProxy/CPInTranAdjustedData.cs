/*
 * Forwards internal-transaction elimination adjustment operations to a new BCInTranAdjustedData
 * for each call through CPInProcess.Call. These cover reading the balance list, updating a month
 * of data, reflecting sub-account totals into an account amount, and batch erasing rows.
 */
using System.Collections.Generic;
using TORMETO.Acc.BusinessComponent;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// [内部取引消去調整データ] のビジネス コンポーネントをプロセス内で呼び出します。
    /// </summary>
    public class CPInTranAdjustedData
    {
        /// <summary>内部取引消去調整データの科目・補助行の一覧を返します（recalculate: 仕訳から集計し直すか）。</summary>
        public virtual BusinessEntityWithLockResult<List<BEInTranAdjustedDataReport>> GetBalanceList(string callerId, BEInTranAdjustedDataReportCondition condition, bool recalculate)
        {
            // The with-lock result type is returned whether recalculate is true or false.
            return CPInProcess.Call(callerId, () => new BCInTranAdjustedData().GetBalanceList(condition, recalculate));
        }

        /// <summary>内部取引消去調整データの１か月分を更新します。</summary>
        public virtual BIInTranAdjustedDataResult Modify(string callerId, BEInTranAdjustedData data, bool autoReflect)
        {
            // autoReflect is passed through unchanged. The result type is
            // BIInTranAdjustedDataResult rather than a generic entity result.
            return CPInProcess.Call(callerId, () => new BCInTranAdjustedData().Modify(data, autoReflect));
        }

        /// <summary>科目の金額を補助の合計にします。</summary>
        public virtual BIInTranAdjustedDataReportResult ReflectKmkMoneyFromHojo(string callerId, BEInTranAdjustedDataReportCondition condition, int kmkId, int hojoId)
        {
            // Both kmkId and hojoId go to the component together with the report condition. The
            // result is a report-specific type.
            return CPInProcess.Call(callerId, () => new BCInTranAdjustedData().ReflectKmkMoneyFromHojo(condition, kmkId, hojoId));
        }

        /// <summary>内部取引消去調整データの、指定の内部取引区分・仕訳区分の行を消します。</summary>
        public virtual BusinessResult BatchErase(string callerId, InTranKind kind, InTranTypeFlags type, JournalClassFlags journalClass, InZanYear inZanYear, int mgrId, int buId)
        {
            // All six filters, including mgrId and buId, go to the component unchanged, and the
            // proxy adds no check of its own.
            return CPInProcess.Call(callerId, () => new BCInTranAdjustedData().BatchErase(kind, type, journalClass, inZanYear, mgrId, buId));
        }
    }
}
