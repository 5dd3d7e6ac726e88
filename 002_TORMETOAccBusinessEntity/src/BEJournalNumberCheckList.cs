/*
 * Pairs an IntDate with an int number as a serializable entity that has no rules of its own.
 * Validate always returns true, GetInvalidMessage always returns an empty string, and copying and
 * cloning come entirely from BusinessEntityBase.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 既存仕訳の明細チェックリスト用エンティティ
    /// </summary>
    [Serializable]
    public class BEJournalNumberCheckList : BusinessEntityBase, IBusinessEntityBase, ICloneable
    {
        /// <summary>
        /// 日付
        /// </summary>
        [ToStringParameter]
        public IntDate Date { get; set; }

        /// <summary>
        /// 伝票番号
        /// </summary>
        [ToStringParameter]
        public int Number { get; set; }

        #region 共通メソッド
        /// <summary>
        /// 不正メッセージを取得します。
        /// </summary>
        /// <returns>不正なメッセージ</returns>
        public string GetInvalidMessage()
        {
            return string.Empty;
        }

        /// <summary>
        /// エンティティのフィールドの検証を行います。
        /// </summary>
        /// <returns>検証で問題がなかった場合はtrue、問題があった場合はfalse</returns>
        public bool Validate()
        {
            // No field is examined, so even a default Date and a Number of 0 pass.
            return true;
        }


        /// <summary>
        /// 指定した対象にデータをコピーします。
        /// </summary>
        /// <param name="obj">コピー対象</param>
        public void CopyTo(BEJournalNumberCheckList obj)
        {
            base.CopyTo(obj);
        }

        /// <summary>
        /// 自分自身のコピーを作成します。
        /// </summary>
        /// <returns>自分自身のコピー</returns>
        public new BEJournalNumberCheckList Clone()
        {
            // The cast succeeds only if base.Clone returns a BEJournalNumberCheckList or a
            // subtype; otherwise InvalidCastException is thrown.
            return (BEJournalNumberCheckList)base.Clone();
        }
        #endregion

    }
}
