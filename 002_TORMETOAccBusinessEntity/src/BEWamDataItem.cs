/*
 * Holds the amounts for one money column of a company-wide data line, scoped by WamMgrType and the
 * related BEWamMgr, BEWamBuGroup and BEWamBu. Three WamDataMoney sets are kept: Money, PastMoney
 * and Budget. GetMoney, GetPastMoney and GetBudget pass their set to GetMoneyCore, which returns
 * zero for a missing set and otherwise the field that matches the InTranType. Validation always
 * passes, and copy and clone go through BusinessEntityBase.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 全社データ金額エンティティクラス
    /// </summary>
    /// <remarks>
    /// <para>
    /// メンバの追加や削除を行う際には
    /// CopyToメソッドにメンバをコピーする定義を
    /// 追加・削除してください。
    /// </para>
    /// <para>
    /// 上記の操作を行うことで全フィールドのコピーが
    /// 保証されます
    /// </para>
    /// </remarks>
    public class BEWamDataItem
        : BusinessEntityBase, IBusinessEntityBase, ICloneable
    {
        #region メンバ

        /// <summary>
        /// 金額項目の種類 
        /// </summary>
        public WamDataItemType Type
        {
            get;
            set;
        }

        /// <summary>
        /// 全社データ計算用管理会社区分
        /// </summary>
        public WamMgrType WamMgrType
        {
            get;
            set;
        }

        /// <summary>
        /// 全社データ計算用管理会社
        /// </summary>
        public BEWamMgr WamMgr
        {
            get;
            set;
        }

        /// <summary>
        /// 全社データ計算用部門グループ
        /// </summary>
        public BEWamBuGroup WamBuGroup
        {
            get;
            set;
        }

        /// <summary>
        /// 全社データ計算用部門
        /// </summary>
        public BEWamBu WamBu
        {
            get;
            set;
        }

        /// <summary>
        /// 金額集計データ
        /// </summary>
        public WamDataMoney Money
        {
            // May be null. GetMoneyCore then returns zero instead of throwing.
            get;
            set;
        }

        /// <summary>
        /// 前年金額集計データ
        /// </summary>
        public WamDataMoney PastMoney
        {
            // Prior-year figures, read by GetPastMoney. A null value also counts as zero.
            get;
            set;
        }

        /// <summary>
        /// 予算金額集計データ
        /// </summary>
        public WamDataMoney Budget
        {
            // Budget figures, read by GetBudget. A null value also counts as zero.
            get;
            set;
        }

        #endregion

        #region 入力時の有効チェック判定

        /// <summary>
        /// 型が異なる値チェック処理\
        /// エラーがないと仮定して情報を返却しています
        /// </summary>
        /// <returns>エラーの場合、エラーメッセージを返却</returns>
        /// <remarks>エラーの場合は例外は発生しません</remarks>
        public string GetInvalidMessage()
        {
            return string.Empty;
        }

        /// <summary>
        /// 型が異なる値チェック処理\
        /// エラーがないと仮定して情報を返却しています
        /// </summary>
        /// <returns>エラーの場合false</returns>
        /// <remarks>エラーの場合は例外は発生しません</remarks>
        public bool Validate()
        {
            return true;
        }

        #endregion

        #region プロパティの値を新しいエンティティにコピーします

        /// <summary>
        /// プロパティの値を新しいエンティティにコピーします
        /// </summary>
        /// <param name="obj">複製先のエンティティ</param>
        public void CopyTo(BEWamDataItem obj)
        {
            // 基底クラスのメンバーをコピーする
            base.CopyTo(obj);
        }

        #endregion

        #region このインスタンスの複製を作成

        /// <summary>
        /// このインスタンスの複製を作成します
        /// </summary>
        /// <returns>複製されたインスタンス</returns>
        public new BEWamDataItem Clone()
        {
            // Casts the base clone to BEWamDataItem. This does not override the base Clone.
            return (BEWamDataItem)base.Clone();
        }

        #endregion

        #region 金額項目の種類ごとの金額

        /// <summary>
        /// 該当する金額項目の種類ごとの金額
        /// </summary>
        /// <param name="type">内部取引区分</param>
        /// <returns></returns>
        public decimal GetMoney(InTranType type)
        {
            // The three public getters differ only in which WamDataMoney set they hand to
            // GetMoneyCore.
            return GetMoneyCore(this.Money, type);
        }

        /// <summary>
        /// 該当する金額項目の種類ごとの前年金額
        /// </summary>
        /// <param name="type">内部取引区分</param>
        /// <returns></returns>
        public decimal GetPastMoney(InTranType type)
        {
            return GetMoneyCore(this.PastMoney, type);
        }

        /// <summary>
        /// 該当する金額項目の種類ごとの予算金額
        /// </summary>
        /// <param name="type">内部取引区分</param>
        /// <returns></returns>
        public decimal GetBudget(InTranType type)
        {
            return GetMoneyCore(this.Budget, type);
        }

        /// <summary>
        /// 金額項目の種類ごとの金額
        /// </summary>
        /// <param name="money">金額集計データ</param>
        /// <param name="type">内部取引区分</param>
        /// <returns></returns>
        private static decimal GetMoneyCore(WamDataMoney money, InTranType type)
        {
            // A null set counts as zero for every InTranType, even one the switch below would
            // reject.
            if (money == null)
            {
                return decimal.Zero;
            }

            // None gives the plain Money total, while Bu, BuGroup and Mgr give the elimination
            // amount at that level. Example: with Budget holding Money 1000 and
            // InTranEliminationBuGroupMoney 150, GetBudget(InTranType.BuGroup) returns 150 and
            // GetBudget(InTranType.None) returns 1000.
            switch (type)
            {
                case InTranType.None:
                    return money.Money;
                case InTranType.Bu:
                    return money.InTranEliminationBuMoney;
                case InTranType.BuGroup:
                    return money.InTranEliminationBuGroupMoney;
                case InTranType.Mgr:
                    return money.InTranEliminationMgrMoney;
                default:
                    // Any other InTranType value, such as an undefined integer cast to the enum,
                    // throws TormetoArgumentException.
                    throw new TormetoArgumentException("想定していない内部取引消去区分が指定されました。");
            }
        }

        #endregion
    }
}
