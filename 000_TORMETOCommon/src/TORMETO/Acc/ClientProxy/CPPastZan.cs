/*
 * Reads and edits past-year balances through a new BCPastZan per call inside CPInProcess.Call with
 * the caller id, forwarding every argument unchanged. GetBalanceList comes back as a
 * BusinessEntityWithLockResult. Modify and ReflectKmkMoneyFromHojo return their own BIPastZan
 * result types. The recalculation and erase calls return a plain BusinessResult.
 */
using System.Collections.Generic;
using TORMETO.Acc.BusinessComponent;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// [過年度実績] のビジネス コンポーネントをプロセス内で呼び出します。
    /// </summary>
    public class CPPastZan
    {
        /// <summary>過年度実績の科目・補助行の一覧を返します（withLock なら会計区分・事業をロックします）。</summary>
        public virtual BusinessEntityWithLockResult<List<BEPastZanReport>> GetBalanceList(string callerId, BEPastZanReportCondition condition, bool withLock)
        {
            return CPInProcess.Call(callerId, () => new BCPastZan().GetBalanceList(condition, withLock));
        }

        /// <summary>過年度実績の１か月分を更新します。</summary>
        public virtual BIPastZanResult Modify(string callerId, BEPastZan pastZan, bool autoReflect)
        {
            // autoReflect is forwarded unchanged to BCPastZan.Modify, and this proxy applies
            // nothing itself.
            return CPInProcess.Call(callerId, () => new BCPastZan().Modify(pastZan, autoReflect));
        }

        /// <summary>科目の金額を補助の合計にします。</summary>
        public virtual BIPastZanReportResult ReflectKmkMoneyFromHojo(string callerId, BEPastZanReportCondition condition, int kmkId, int hojoId)
        {
            // The condition has the same BEPastZanReportCondition type that GetBalanceList takes.
            // kmkId and hojoId are passed along with it unchanged.
            return CPInProcess.Call(callerId, () => new BCPastZan().ReflectKmkMoneyFromHojo(condition, kmkId, hojoId));
        }

        /// <summary>指定のデータ領域から過年度実績を集計し直します。</summary>
        public virtual BusinessResult CalculateFromDataArea(string callerId, YearBefore yearBefore, string dataAreaName, bool isInTax)
        {
            return CPInProcess.Call(callerId, () => new BCPastZan().CalculateFromDataArea(yearBefore, dataAreaName, isInTax));
        }

        /// <summary>過年度実績の仕訳区分の行を消します。</summary>
        public virtual BusinessResult BatchErase(string callerId, int mgrId, int buId, YearBefore yearBefore, JournalClassFlags journalClass)
        {
            // mgrId, buId, yearBefore and journalClass go straight to BCPastZan.BatchErase, and no
            // check is made here.
            return CPInProcess.Call(callerId, () => new BCPastZan().BatchErase(mgrId, buId, yearBefore, journalClass));
        }
    }
}
