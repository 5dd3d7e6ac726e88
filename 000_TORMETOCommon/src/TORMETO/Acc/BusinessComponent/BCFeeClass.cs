/*
 * Maintains transfer-fee classes with plain create, read, update and delete over DAFeeClass. Find
 * reads by condition. Get optionally locks by table name and id before reading, and treats a
 * missing row as an error. Create, Modify and Erase each begin a transaction, make a single
 * data-access call and close the session. Zero affected rows on update or delete are reported as a
 * change or deletion by someone else.
 */
using System.Collections.Generic;
using System.Linq;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.DataAccess;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;

namespace TORMETO.Acc.BusinessComponent
{
    /// <summary>
    /// [手数料区分]（振込手数料クラス）のビジネス コンポーネントです。
    /// </summary>
    [SessionContext(SessionMode.SemiAuto)]
    public class BCFeeClass : BusinessComponentBase
    {
        /// <summary>条件に合う手数料区分を返します。</summary>
        public virtual BusinessEntityResult<List<BEFeeClass>> Find(BEFeeClassCondition condition)
        {
            var result = new BusinessEntityResult<List<BEFeeClass>>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            result.Target = new DAFeeClass().Select(condition);
            return result;
        }

        /// <summary>ID の手数料区分を返します。withLock ならロックを取ります。</summary>
        public virtual BusinessEntityWithLockResult<BEFeeClass> Get(int id, bool withLock)
        {
            var result = new BusinessEntityWithLockResult<BEFeeClass>();
            OpenDataSession(SessionBehavior.OpenIfNot);
            // Locking comes first, so a failed lock returns without reading the row and Target
            // stays null.
            if (withLock && !AccRecordLock.TryLock(result, BEFeeClass.PhysicalTableName, id, BEFeeClass.MasterName))
            {
                return result;
            }
            // Rows are selected by Id with an equality operator and the first is taken; null means
            // none was found.
            result.Target = new DAFeeClass().Select(new BEFeeClassCondition { Id = id, IdOperator = WhereQueryOperator.Equal }).FirstOrDefault();
            if (result.Target == null)
            {
                result.SetErrorInfo(null, BEFeeClass.MasterName + "が見つかりません。ほかの利用者が削除した可能性があります。");
            }
            return result;
        }

        /// <summary>手数料区分を登録します。</summary>
        public virtual BusinessEntityResult<BEFeeClass> Create(BEFeeClass feeClass)
        {
            var result = new BusinessEntityResult<BEFeeClass>();
            OpenDataSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);
            // Insert's return value becomes Target, and no affected-count check is made here.
            result.Target = new DAFeeClass().Insert(feeClass);
            CloseSession();
            return result;
        }

        /// <summary>手数料区分を変更します。ほかの利用者が先に変更していればエラーです。</summary>
        public virtual BusinessEntityResult<BEFeeClass> Modify(BEFeeClass feeClass)
        {
            var result = new BusinessEntityResult<BEFeeClass>();
            OpenDataSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);
            int updatedCount;
            // An updatedCount of 0 makes the call an error, yet Target still receives Update's
            // return value.
            result.Target = new DAFeeClass().Update(feeClass, out updatedCount);
            if (updatedCount == 0)
            {
                result.SetErrorInfo(null, BEFeeClass.MasterName + "はほかの利用者が変更または削除しています。");
            }
            CloseSession();
            return result;
        }

        /// <summary>手数料区分を削除します。</summary>
        public virtual BusinessResult Erase(BEFeeClass feeClass)
        {
            var result = new BusinessResult();
            OpenDataSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);
            // Delete returns the affected row count; 0 becomes the same changed-or-deleted error.
            if (new DAFeeClass().Delete(feeClass) == 0)
            {
                result.SetErrorInfo(null, BEFeeClass.MasterName + "はほかの利用者が変更または削除しています。");
            }
            CloseSession();
            return result;
        }
    }
}
