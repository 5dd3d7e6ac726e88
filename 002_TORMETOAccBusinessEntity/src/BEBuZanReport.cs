/*
 * Defines the entities behind a department balance report: a row type, plus its balance item,
 * budget item and monthly item parts. AssembleMonthly copies the rows from a
 * BIBuZanReportMonthlyResult into a new list and passes that list to a BuZanReportAssembleTool.
 * The tool is built from the condition, the result's LastMoneySetColumnNumber and the caller's
 * range list. In all four classes, Validate returns true with no checks, GetInvalidMessage returns
 * an empty string, and Clone and CopyTo leave the work to BusinessEntityBase.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;
using System.Xml.Serialization;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 部門残高レポートのビジネスエンティティです。
    /// </summary>
    [Serializable]
    public class BEBuZanReport : BusinessEntityBase
        , IBusinessEntityBase
    {
        /// <summary>
        /// タイプ
        /// </summary>
        [ToStringParameterAttribute()]
        public DataType Type { get; set; }
        /// <summary>
        /// 経理期間ID
        /// </summary>
        [ToStringParameterAttribute()]
        public int MgrId { get; set; }
        /// <summary>
        /// 部門グループID
        /// </summary>
        [ToStringParameterAttribute()]
        public int BuGroupId { get; set; }
        /// <summary>
        /// 部門ID
        /// </summary>
        [ToStringParameterAttribute()]
        public int BuId { get; set; }
        /// <summary>
        /// インデント数
        /// </summary>
        [ToStringParameterAttribute()]
        public IndentCount IndentCount { get; set; }

        /// <summary>
        /// 残高項目
        /// </summary>
        [ToStringParameterAttribute()]
        public BEBuZanReportZanItem ZanItem { get; set; }
        /// <summary>
        /// 予算項目
        /// </summary>
        [ToStringParameterAttribute()]
        public BEBuZanReportBudgetItem BudgetItem { get; set; }
        /// <summary>
        /// 月次残高項目リスト
        /// </summary>
        [ToStringParameterAttribute()]
        public List<BEBuZanReportMonthlyItem> ZanMonthlyItem { get; set; }

        /// <summary>
        /// 貸借不一致
        /// </summary>
        [ToStringParameterAttribute()]
        public bool MisMatchTotal { get; set; }
        /// <summary>
        /// 経理期間情報
        /// </summary>
        [ToStringParameterAttribute()]
        public BEMgr Mgr { get; set; }
        /// <summary>
        /// 部門グループ情報
        /// </summary>
        [ToStringParameterAttribute()]
        [XmlIgnore()]
        public BEBuGroup BuGroup { get; set; }
        /// <summary>
        /// 部門情報
        /// </summary>
        [ToStringParameterAttribute()]
        [XmlIgnore()]
        public BEBu Bu { get; set; }


        /// <summary>
        /// 部門残高月計表一覧情報から部門残高月計表一覧ビジネスエンティティリストを作成する
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="biBuZanreportMonthly"></param>
        /// <param name="assembleRangeList"></param>
        public static void AssembleMonthly(
            BEAccCondition condition, 
            BIBuZanReportMonthlyResult biBuZanreportMonthly,
            List<AssembleInfo> assembleRangeList)
        {
            // The tool takes the condition, the result's LastMoneySetColumnNumber and the caller's
            // range list. The rows it works on are built separately, from the same result, on the
            // next line.
            BuZanReportAssembleTool<BEBuZanReport> tool = new BuZanReportAssembleTool<BEBuZanReport>(
                condition, 
                biBuZanreportMonthly.LastMoneySetColumnNumber,
                assembleRangeList);
            // AddRange copies references, so the list is new but its rows are the same
            // BEBuZanReport objects held in ReportList. Changes the tool makes to a row also show
            // through ReportList, while adding or removing list items does not.
            List<BEBuZanReport> list = CreateBuZanReportMonthlyList(biBuZanreportMonthly);

            // The method returns nothing, so the caller sees only the effects Exectute leaves on
            // objects it shares, such as the rows from ReportList.
            tool.Exectute(list);
        }

        /// <summary>
        /// 部門残高レポートビジネスエンティティリストを作成する
        /// </summary>
        /// <param name="biBuZanreportMonthly"></param>
        /// <returns></returns>
        private static List<BEBuZanReport> CreateBuZanReportMonthlyList(
            BIBuZanReportMonthlyResult biBuZanreportMonthly)
        {
            // A list is created even when there are no rows, so the caller never gets null back.
            // With an empty ReportList the result is an empty list.
            List<BEBuZanReport> list = new List<BEBuZanReport>();

            //部門残高月計表一覧ビジネスエンティティをリストに登録
            if (biBuZanreportMonthly.ReportList.Count > 0)
            {
                // ReportList.Count is read before any copy, so a null ReportList throws a
                // NullReferenceException here. The Count > 0 test only skips an AddRange that
                // would add nothing. For example, three report rows give a list of the same three
                // objects.
                list.AddRange(biBuZanreportMonthly.ReportList);
            }

            // The returned list is owned by the caller. Only its elements are shared with the
            // input result.
            return list;
        }


        #region IBusinessEntityBase メンバ

        /// <summary>
        /// 無効である場合の無効理由を返します。
        /// </summary>
        /// <returns></returns>
        public string GetInvalidMessage()
        {
            // Always empty, matching a Validate that cannot fail.
            return String.Empty;
        }

        /// <summary>
        /// オブジェクトが有効であるか検証し、結果を返します。
        /// </summary>
        /// <returns></returns>
        public bool Validate()
        {
            // No property is checked, so any combination of values, including null items or an
            // empty ZanMonthlyItem list, counts as valid.
            return true;
        }

        #endregion

        /// <summary>
        /// 指定したオブジェクトに現在のオブジェクトの内容をコピーします。
        /// </summary>
        /// <param name="obj"></param>
        public void CopyTo(BEBuZanReport obj)
        {
            // BusinessEntityBase decides which members are copied. This class adds no copying of
            // its own.
            base.CopyTo(obj);
        }

        /// <summary>
        /// 現在のオブジェクトの複製を返します。
        /// </summary>
        /// <returns></returns>
        public new BEBuZanReport Clone()
        {
            // The 'new' modifier hides the base Clone, so callers holding a BEBuZanReport get a
            // typed copy. A call made through a BusinessEntityBase reference runs the base method
            // instead.
            return (BEBuZanReport)base.Clone();
        }
    }

    /// <summary>
    /// 部門残高レポートの残高項目のビジネスエンティティです。
    /// </summary>
    [Serializable]
    public class BEBuZanReportZanItem : BusinessEntityBase
        , IBusinessEntityBase
    {
        /// <summary>
        /// 前期繰越
        /// </summary>
        [ToStringParameterAttribute()]
        public decimal ZenZan { get; set; }

        /// <summary>
        /// 借方金額
        /// </summary>
        [ToStringParameterAttribute()]
        public decimal DrMoney { get; set; }

        /// <summary>
        /// 貸方金額
        /// </summary>
        [ToStringParameterAttribute()]
        public decimal CrMoney { get; set; }

        /// <summary>
        /// 残高金額
        /// </summary>
        [ToStringParameterAttribute()]
        public decimal Zan { get; set; }

        #region IBusinessEntityBase メンバ

        /// <summary>
        /// 無効である場合の無効理由を返します。
        /// </summary>
        /// <returns></returns>
        public string GetInvalidMessage()
        {
            // Always empty, because this item defines no checks.
            return String.Empty;
        }

        /// <summary>
        /// オブジェクトが有効であるか検証し、結果を返します。
        /// </summary>
        /// <returns></returns>
        public bool Validate()
        {
            // ZenZan, DrMoney, CrMoney and Zan are not checked against each other, so any four
            // decimals pass.
            return true;
        }

        #endregion

        /// <summary>
        /// 指定したオブジェクトに現在のオブジェクトの内容をコピーします。
        /// </summary>
        /// <param name="obj"></param>
        public void CopyTo(BEBuZanReport obj)
        {
            base.CopyTo(obj);
        }

        /// <summary>
        /// 現在のオブジェクトの複製を返します。
        /// </summary>
        /// <returns></returns>
        public new BEBuZanReportZanItem Clone()
        {
            // Casts the base copy back to the item type. The cast holds only if base.Clone returns
            // an object of the runtime type.
            return (BEBuZanReportZanItem)base.Clone();
        }

    }


    /// <summary>
    /// 部門残高レポートの予算項目のビジネスエンティティです。
    /// </summary>
    [Serializable]
    public class BEBuZanReportBudgetItem : BusinessEntityBase
        , IBusinessEntityBase
    {
        /// <summary>
        /// 予算金額
        /// </summary>
        [ToStringParameterAttribute()]
        public decimal BudgetMoney { get; set; }

        /// <summary>
        /// ResultsMoney, DiffMoney and Ratio are plain settable decimals. This class computes none
        /// of them from BudgetMoney, so whoever fills the item must keep them consistent.
        /// </summary>
        [ToStringParameterAttribute()]
        public decimal ResultsMoney { get; set; }

        [ToStringParameterAttribute()]
        public decimal DiffMoney { get; set; }

        [ToStringParameterAttribute()]
        public decimal Ratio { get; set; }

        #region IBusinessEntityBase メンバ

        /// <summary>
        /// 無効である場合の無効理由を返します。
        /// </summary>
        /// <returns></returns>
        public string GetInvalidMessage()
        {
            // Always empty, because the budget item defines no checks.
            return String.Empty;
        }

        /// <summary>
        /// オブジェクトが有効であるか検証し、結果を返します。
        /// </summary>
        /// <returns></returns>
        public bool Validate()
        {
            // No relation between the four budget amounts is enforced here.
            return true;
        }

        #endregion

        /// <summary>
        /// 指定したオブジェクトに現在のオブジェクトの内容をコピーします。
        /// </summary>
        /// <param name="obj"></param>
        public void CopyTo(BEBuZanReport obj)
        {
            base.CopyTo(obj);
        }

        /// <summary>
        /// 現在のオブジェクトの複製を返します。
        /// </summary>
        /// <returns></returns>
        public new BEBuZanReportBudgetItem Clone()
        {
            // Returns the base copy cast to BEBuZanReportBudgetItem.
            return (BEBuZanReportBudgetItem)base.Clone();
        }
    }



    /// <summary>
    /// 部門残高レポートの月次情報ビジネスエンティティです。
    /// </summary>
    [Serializable]
    public class BEBuZanReportMonthlyItem : BusinessEntityBase
        , IBusinessEntityBase
    {
        /// <summary>
        /// 月設定のカラム番号
        /// </summary>
        [ToStringParameterAttribute()]
        public int ColumnNumber { get; set; }
        /// <summary>
        /// 月金額
        /// </summary>
        [ToStringParameterAttribute()]
        public decimal Money { get; set; }
        /// <summary>
        /// 構成比
        /// </summary>
        [ToStringParameterAttribute()]
        public decimal CompositionRatio { get; set; }
        /// <summary>
        /// 増減比
        /// </summary>
        [ToStringParameterAttribute()]
        public decimal IncreaseRatio { get; set; }

        #region IBusinessEntityBase メンバ

        /// <summary>
        /// 無効である場合の無効理由を返します。
        /// </summary>
        /// <returns></returns>
        public string GetInvalidMessage()
        {
            // Always empty, because the monthly item defines no checks.
            return String.Empty;
        }

        /// <summary>
        /// オブジェクトが有効であるか検証し、結果を返します。
        /// </summary>
        /// <returns></returns>
        public bool Validate()
        {
            // ColumnNumber is not checked, so a zero or negative column passes.
            return true;
        }

        #endregion

        /// <summary>
        /// 指定したオブジェクトに現在のオブジェクトの内容をコピーします。
        /// </summary>
        /// <param name="obj"></param>
        public void CopyTo(BEBuZanReport obj)
        {
            // Copying is left entirely to BusinessEntityBase.
            base.CopyTo(obj);
        }

        /// <summary>
        /// 現在のオブジェクトの複製を返します。
        /// </summary>
        /// <returns></returns>
        public new BEBuZanReportMonthlyItem Clone()
        {
            // Returns the base copy cast to BEBuZanReportMonthlyItem.
            return (BEBuZanReportMonthlyItem)base.Clone();
        }
    }
}
