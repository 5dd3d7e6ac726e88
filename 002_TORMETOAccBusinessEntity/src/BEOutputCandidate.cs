using System;

using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// An output search condition. Its validation methods always throw, so it must not go through
    /// the validation path.
    /// </summary>
    [Serializable]
    public class BEOutputCandidate : BusinessEntityBase, IBusinessEntityBase
    {
        #region IBusinessEntityBase メンバ

        public string GetInvalidMessage()
        {
            // Always throws TormetoException.
            throw (new TormetoException("The method or operation is not implemented."));
        }

        public bool Validate()
        {
            // Always throws TormetoException, so Validate cannot be used on this class.
            throw (new TormetoException("The method or operation is not implemented."));
        }

        #endregion

        #region ICloneable メンバ

        /// <summary>
        /// 自身の複製になるように、指定されたオブジェクトにデータをコピーする。
        /// </summary>
        /// <param name="obj"></param>
        public void CopyTo(BEOutputCandidate obj)
        {
            // The cast picks the base-class overload; without it this method would call itself and
            // recurse forever.
            CopyTo((BusinessEntityBase)obj);
        }

        /// <summary>
        /// 自身の複製を生成する。
        /// </summary>
        /// <returns>自身の複製</returns>
        public new BEOutputCandidate Clone()
        {
            // The cast holds because the base clone produces an object of the runtime type.
            return (BEOutputCandidate)base.Clone();
        }

        #endregion

        /// <summary>
        /// 担当者部門条件
        /// </summary>
        public MgrBuCondition MgrBu { get; set; }

        /// <summary>
        /// 担当者条件
        /// </summary>
        public MgrCondition Mgr { get; set; }

        /// <summary>
        /// 部門条件
        /// </summary>
        public BuCondition Bu { get; set; }
        /// <summary>
        /// 科目ID
        /// </summary>
        public int Kmk { get; set; }
        /// <summary>
        /// 補助科目ID
        /// </summary>
        public int Hojo { get; set; }
        /// <summary>
        /// 副補助科目ID
        /// </summary>
        public int Sho { get; set; }
        /// <summary>
        /// 税区分ID
        /// </summary>
        public int TaxClass { get; set; }
        /// <summary>
        /// 振替伝票区分
        /// </summary>
        public int Transfer { get; set; }
        /// <summary>
        /// 入力者
        /// </summary>
        public int InputUser { get; set; }
        /// <summary>
        /// NPO予算管理区分
        /// </summary>
        public NpcBudgetType NpcBudgetType { get; set; }
        /// <summary>
        /// NPO予算番号
        /// </summary>
        public short BudgetNumber { get; set; }
    }
}
