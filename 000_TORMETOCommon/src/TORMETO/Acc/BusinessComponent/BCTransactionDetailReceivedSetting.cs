/*
 * Reads and updates the transaction-detail receiving setting kept as one row per data area. Get
 * can first take a lock through AccRecordLock, using record id 0 for the single row, and reports a
 * missing row through SetErrorInfo. Modify updates within a transaction and closes the session
 * itself before returning.
 */
using System.Linq;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.DataAccess;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;

namespace TORMETO.Acc.BusinessComponent
{
    /// <summary>
    /// [取引明細受入設定]（データ領域に１行）のビジネス コンポーネントです。
    /// </summary>
    [SessionContext(SessionMode.SemiAuto)]
    public class BCTransactionDetailReceivedSetting : BusinessComponentBase
    {
        /// <summary>取引明細受入設定を返します。withLock ならロックを取ります。</summary>
        public virtual BusinessEntityWithLockResult<BETransactionDetailReceivedSetting> Get(bool withLock)
        {
            var result = new BusinessEntityWithLockResult<BETransactionDetailReceivedSetting>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            // When locking fails, TryLock has already been given the result, so it is returned
            // without reading the row.
            if (withLock && !AccRecordLock.TryLock(result, BETransactionDetailReceivedSetting.PhysicalTableName, 0, BETransactionDetailReceivedSetting.MasterName))
            {
                return result;
            }
            // Only the first row returned is used.
            result.Target = new DATransactionDetailReceivedSetting().Select().FirstOrDefault();
            if (result.Target == null)
            {
                result.SetErrorInfo(null, BETransactionDetailReceivedSetting.MasterName + "が見つかりません。");
            }
            return result;
        }

        /// <summary>取引明細受入設定を変更します。</summary>
        public virtual BusinessEntityResult<BETransactionDetailReceivedSetting> Modify(BETransactionDetailReceivedSetting setting)
        {
            var result = new BusinessEntityResult<BETransactionDetailReceivedSetting>();
            OpenDataSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);
            int updatedCount;
            result.Target = new DATransactionDetailReceivedSetting().Update(setting, out updatedCount);
            if (updatedCount == 0)
            {
                // Zero updated rows is reported as not found, with the same message Get uses.
                result.SetErrorInfo(null, BETransactionDetailReceivedSetting.MasterName + "が見つかりません。");
            }
            // The session opened with a transaction is closed here on both paths, including when
            // no row was updated.
            CloseSession();
            return result;
        }
    }
}
