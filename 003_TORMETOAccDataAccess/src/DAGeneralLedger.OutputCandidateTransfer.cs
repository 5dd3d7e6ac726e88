/*
 * Builds a list of general ledger transfer-id rows that are candidates for transfer output. When
 * the condition holds more than 2000 department ids, the ids are cut into chunks of at most 2000.
 * Each chunk goes through SelectNeighborTransferIdList on a cloned condition, and the results are
 * joined. Otherwise one SQL query is built from the select part and the where phrase for the
 * condition, run, and each row is read into the list. The file also holds a filter-combination
 * test and a comparer for output candidates.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.BusinessComponent.Global;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BusinessEntity;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// 総勘定元帳のデータアクセス
    /// </summary>
    internal partial class DAGeneralLedger : ContextBoundObject
    {
        #region パブリック メソッド

        /// <summary>
        /// 振替出力対象候補一覧取得
        /// </summary>
        /// <param name="beCondition">条件オブジェクト</param>
        /// <param name="mgrBuCondition">部門マスタ条件オブジェクト</param>
        [MethodException(ExceptionVerbType.Select),
        TransactionSupport(TransactionMode.Required)]
        public virtual List<BEGeneralLedgerIdTransferList> SelectOutputCandidateTransfer(BEGeneralLedgerIdListCondition beCondition, MgrBuCondition mgrBuCondition)
        {
            // Example: 4500 ids give chunks starting at i = 0, 2000 and 4000. The last chunk is
            // GetRange(4000, 500).
            if (beCondition.BuIdList != null && beCondition.BuIdList.Count > 2000)
            {
                List<BEGeneralLedgerIdTransferList> result = new List<BEGeneralLedgerIdTransferList>();
                // One clone is reused for every chunk, and only its BuIdList is reassigned each
                // pass. This leaves the caller's condition object unchanged.
                BEGeneralLedgerIdListCondition newCondition = beCondition.Clone();

                for (int i = 0; i < beCondition.BuIdList.Count; i += 2000)
                {
                    List<int> buidList = null;
                    // Using >= lets a count that is an exact multiple end cleanly. With 4000 ids,
                    // the pass at i = 2000 takes the remaining 2000.
                    if (i + 2000 >= beCondition.BuIdList.Count)
                    {
                        buidList = beCondition.BuIdList.GetRange(i, beCondition.BuIdList.Count - i);
                    }
                    else
                    {
                        buidList = beCondition.BuIdList.GetRange(i, 2000);
                    }

                    newCondition.BuIdList = buidList;
                    result.AddRange(this.SelectNeighborTransferIdList(newCondition));
                }

                return result;
            }

            Database database = new Database();
            StringBuilder builder = new StringBuilder();
            WhereQueryBuilder whereBuilder = new WhereQueryBuilder(builder);
            var result1 = new List<BEGeneralLedgerIdTransferList>();

            builder.Append(this.CreateSelectPartQuerySelectNeighborTransferIdList());
            if (beCondition != null)
            {
                this.AppendWherePhraseSelectTransferIdList(whereBuilder, beCondition, false);
            }

            whereBuilder.AppendNull("BankTransfer.Id", false);//資金管理稼働後、稼動前には出力しないので、BankTransferの入っているものは除く

            using (IDataReader reader = database.ExecuteReader(
                builder.ToString(),
                whereBuilder.Parameters.ToArray(),
                CommandBehavior.Default))
            {
                while (reader.Read())
                {
                    this.SetGeneralLedgerTransferIdFromReader(reader, result1, null, beCondition.PreviousArea);
                }
            }

            return result1;
        }

        /// <summary>
        /// Returns true only when the division is separated sundry and at least one narrowing
        /// filter is set. Those filters are a label setting, a blank-remark check, remark text 1 or
        /// 2, or the multi-slip transaction-type check.
        /// </summary>
        private bool ShouldGetMatchData(BEGeneralLedgerIdListCondition condition)
        {
            return condition.IsSeparatedSundry// 絞込条件で区分「入金伝票」or「出金伝票」が指定された
                && (!condition.LabelSetting.IsEmpty// 絞込条件でラベル設定に値が入っている
                    || condition.IsRemEmpty// 絞込条件で摘要文言空白チェック
                    || !String.IsNullOrEmpty(condition.Rem1)// 絞込条件で摘要文言(1)が入力されている
                    || !String.IsNullOrEmpty(condition.Rem2)// 絞込条件で摘要文言(2)が入力されている
                    || condition.IsInTranType);// 絞込条件で仕訳タイプ複数伝票のチェック
        }

        #endregion パブリック メソッド

        #region 内部クラス

        /// <summary>
        /// Treats two candidates as the same when Kmk, Hojo and Sho all match.
        /// </summary>
        private class CandidateEqualityComparer : IEqualityComparer<BEOutputCandidate>
        {
            public bool Equals(BEOutputCandidate x, BEOutputCandidate y)
            {
                return (x.Kmk == y.Kmk && x.Hojo == y.Hojo && x.Sho == y.Sho);
            }

            public int GetHashCode(BEOutputCandidate obj)
            {
                // XOR of the three hashes gives equal candidates equal hashes, which keeps it
                // consistent with Equals. Candidates whose values are swapped between fields may
                // collide, but they still compare correctly.
                return (obj.Kmk.GetHashCode() ^ obj.Hojo.GetHashCode() ^ obj.Sho.GetHashCode());
            }
        }

        #endregion

    }
}
