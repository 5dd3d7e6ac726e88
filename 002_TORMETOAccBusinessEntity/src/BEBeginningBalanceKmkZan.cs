/*
 * Holds one account's opening balance and its sub-account total, plus the business and account
 * lock types required by the two lock interfaces. Copying and cloning are left to the base class.
 * Validation always passes. The display name is the fixed master name.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 期首残高の科目残高エンティティ
    /// </summary>
    [Serializable]
    public class BEBeginningBalanceKmkZan : BusinessEntityBase, IBuMasterLock, IKmkMasterLock
    {
        /// <summary>
        /// Returned unchanged by DisplayEntity, whatever the entity's values.
        /// </summary>
        public const string MasterName = "期首残高";

        /// <summary>科目ID</summary>
        [ToStringParameter]
        public int KmkId { get; set; }

        /// <summary>科目金額</summary>
        [ToStringParameter]
        public decimal KmkMoney { get; set; }

        /// <summary> 補助科目合計額 </summary>
        [ToStringParameter]
        public decimal HojoTotalMoney { get; set; }

        /// <summary>
        /// Starts as an empty string, and GetInvalidMessage returns it unchanged.
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        /// <summary>
        /// Invalidなエラーメッセージを取得する
        /// </summary>
        public string GetInvalidMessage()
        {
            return m_InvalidMessage;
        }

        /// <summary>
        /// インスタンスを複製し、返します。
        /// </summary>
        /// <param name="obj">複製先のオブジェクト</param>
        public void CopyTo(BEBeginningBalanceKmkZan obj)
        {
            // Delegates entirely to the base copy; no property of this type is copied here.
            base.CopyTo(obj);
        }

        /// <summary>
        /// インスタンスを複製し、返します。
        /// </summary>
        /// <returns>インスタンスのコピー</returns>
        public new BEBeginningBalanceKmkZan Clone()
        {
            // The cast requires the base Clone to return an instance of this runtime type;
            // otherwise it throws InvalidCastException.
            return (BEBeginningBalanceKmkZan)base.Clone();
        }

        public string DisplayEntity
        {
            get { return MasterName; }
        }

        /// <summary>
        /// 期首残高確認入力の妥当性の確認を行います
        /// </summary>
        /// <returns>妥当であるならTrue</returns>
        public bool Validate()
        {
            // チェックは不要そのため常にTrueを返す
            return true;
        }

        /// <summary>事業ロックタイプ</summary>
        public MasterLockType BuLockType { get; set; }

        /// <summary>科目ロックタイプ</summary>
        public MasterLockType KmkLockType { get; set; }
    }
}
