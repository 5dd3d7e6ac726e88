using TORMETO.BaseFramework;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.Client.Journal.A260
{
    /// <summary>
    /// 固定値情報テーブルエンティティクラス
    /// </summary>
    public class FixItem : BusinessEntityBase , IDrCrKmkAndHojo
    {
        #region プロパティ

        /// <summary>
        /// 登録制御ID プロパティ
        /// </summary>
        public int MgrId
        {
            // Every ID here is a plain int, so a property never set reads as 0 on both the debit
            // and the credit side.
            get;
            set;
        }

        /// <summary>
        /// 借方科目ID プロパティ
        /// </summary>
        public int DrKmkId
        {
            // Debit and credit properties come in matching pairs, so a change to one side should
            // be mirrored on the other.
            get;
            set;
        }

        /// <summary>
        /// 貸方科目ID プロパティ
        /// </summary>
        public int CrKmkId
        {
            get;
            set;
        }

        /// <summary>
        /// 借方補助ID プロパティ
        /// </summary>
        public int DrHojoId
        {
            get;
            set;
        }

        /// <summary>
        /// 貸方補助ID プロパティ
        /// </summary>
        public int CrHojoId
        {
            get;
            set;
        }

        /// <summary>
        /// 借方商品ID プロパティ
        /// </summary>
        public int DrShoId
        {
            get;
            set;
        }

        /// <summary>
        /// 貸方商品ID プロパティ
        /// </summary>
        public int CrShoId
        {
            get;
            set;
        }

        /// <summary>
        /// 借方消費税区分ID プロパティ
        /// </summary>
        public int DrTaxClassId
        {
            get;
            set;
        }

        /// <summary>
        /// 貸方消費税区分ID プロパティ
        /// </summary>
        public int CrTaxClassId
        {
            get;
            set;
        }

        /// <summary>
        /// 借方管理部門ID プロパティ
        /// </summary>
        public int DrBuId
        {
            get;
            set;
        }

        /// <summary>
        /// 貸方管理部門ID プロパティ
        /// </summary>
        public int CrBuId
        {
            get;
            set;
        }
        #endregion

        #region 公開メソッド

        /// <summary>
        /// エンティティをコピーします。
        /// </summary>
        public new FixItem Clone()
        {
            // The cast holds only if the base Clone returns an object whose runtime type is
            // FixItem. Because this method hides the base Clone with new rather than overriding
            // it, a caller holding the object as BusinessEntityBase gets the base Clone and its
            // untyped result.
            return (FixItem)base.Clone();
        }
        #endregion
    }
}
