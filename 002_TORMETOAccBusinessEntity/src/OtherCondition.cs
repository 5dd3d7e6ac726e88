using TORMETO.BaseFramework;
using System;
using System.Collections.Generic;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 摘要検索条件エンティティ
    /// </summary>
    [Serializable]
    public partial class OtherCondition : BusinessEntityBase
    {
        /// <summary>
        /// 別インスタンスと同じ内容にする。
        /// </summary>
        /// <param name="obj"></param>
        public void CopyTo(OtherCondition obj)
        {
            // Delegates to the base copy, so the many flags below are copied only through the base
            // mechanism.
            base.CopyTo(obj);
        }

        /// <summary>
        /// 複製
        /// </summary>
        /// <returns></returns>
        public new OtherCondition Clone()
        {
            return (OtherCondition)base.Clone();
        }

        /// <summary>
        /// 消費税を含める　TRUE:含める　FALSE:含めない
        /// </summary>
        public Boolean IsInTax { get; set; }

        /// <summary>
        /// 分離の有無を設定
        /// </summary>
        public InTaxType InTaxType { get; set; }

        /// <summary>
        /// 削除行を含める　TRUE:含める　FALSE:含めない
        /// </summary>
        public Boolean IsDelLine { get; set; }

        /// <summary>
        /// 金額０円を含める　TRUE:含める　FALSE:含めない
        /// </summary>
        public Boolean Is0Yen { get; set; }

        /// <summary>
        /// 部門残高の各部門の金額０円を含める
        /// </summary>
        public Boolean IsBu0Yen { get; set; }

        /// <summary>
        /// データ存在分の金額０円を含める
        /// </summary>
        public Boolean IsData0Yen { get; set; }

        /// <summary>
        /// 月次仕訳帳　TRUE:含める　FALSE:含めない
        /// </summary>
        public Boolean IsJournal { get; set; }

        /// <summary>
        /// 残高を含める　TRUE:含める　FALSE:含めない
        /// </summary>
        public Boolean IsZan { get; set; }

        /// <summary>
        /// 集計残高を含める　TRUE:含める　FALSE:含めない
        /// </summary>
        public Boolean IsCalcZan { get; set; }

        /// <summary>
        /// 集計の各部門分残高を含める　TRUE:含める　FALSE:含めない
        /// </summary>
        public Boolean IsBuCalcZan { get; set; }

        /// <summary>
        /// 当初は含める　TRUE:含める　FALSE:含めない
        /// </summary>
        public Boolean IsBuBudgetZan { get; set; }

        /// <summary>
        /// 部門別に印刷/ファイル出力　TRUE:印刷/ファイル出力　FALSE:印刷/ファイル出力しない
        /// </summary>
        public Boolean IsBu { get; set; }

        /// <summary>
        /// 補助項目1～9を含める
        /// </summary>
        public Boolean IsHojo { get; set; }

        /// <summary>
        /// 消費税区分を含める
        /// </summary>
        public Boolean IsOutputTaxClass { get; set; }

        /// <summary>
        /// 住所情報を含める　TRUE:含める　FALSE:含めない
        /// </summary>
        public Boolean IsAddress { get; set; }

        /// <summary>
        /// 仕訳件数表示有効
        /// </summary>
        public Boolean IsJournalCountEnable { get; set; }

        /// <summary>
        /// 残高に０円相殺分を含める
        /// </summary>
        public Boolean IsAmountExceptTaxClassCode00 { get; set; }

        /// <summary>
        /// 消費税を分離する　TRUE:分離する FALSE:分離しない
        /// </summary>
        public bool IsSeparatedShokuchi { get; set; }

        /// <summary>
        /// 個人向け軽減税率を印刷/ファイル出力　TRUE:印刷/ファイル出力　FALSE:印刷/ファイル出力しない
        /// </summary>
        public Boolean IsShokuchi { get; set; }

        /// <summary>
        /// 行合がゼロの場合コードを含め非表示
        /// </summary>
        public Boolean IsRowZan { get; set; }

        /// <summary>
        /// 当初は含める
        /// </summary>
        public Boolean IsOutputBudget { get; set; }

        /// <summary>
        /// ０円科目を含める
        /// </summary>
        public Boolean IsOutputBudget0Yen { get; set; }
        
        /// <summary>
        /// 残高に０円相殺分を含める
        /// </summary>
        public Boolean IsBSAnalysisSheet { get; set; }

        /// <summary>
        /// インボイス対応対象科目を非表示にしない
        /// </summary>
        public Boolean IsAdjustReportTitleINV { get; set; }

        /// <summary>
        /// 累計を含める
        /// </summary>
        public Boolean IsPreviousTotal { get; set; }

        /// <summary>
        /// 科目番号
        /// </summary>
        public Boolean IsKmkNo { get; set; }

        /// <summary>
        /// 内訳を含める
        /// </summary>
        public Boolean IsOutputItemize { get; set; }

        /// <summary>
        /// 差異と構成比を含める
        /// </summary>
        public Boolean IsOutputDifferenceAndRatio { get; set; }

        /// <summary>
        /// 摘要行に最終発生月を印字する
        /// </summary>
        public Boolean IsOutputMoneyLastOccurrenceMonthOnword { get; set; }

        /// <summary>
        /// 未承認伝票を含める
        /// </summary>
        public Boolean IsAddUnapproved { get; set; }

        /// <summary>
        /// 資金収支と国の補助金等分を別表で出力する
        /// </summary>
        public Boolean IsFundsAndNationalSubsidies { get; set; }

        /// <summary>
        /// デフォルトの設定値を設定する
        /// </summary>
        public OtherCondition()
        {
            // Only these five flags start as true; every other flag in this class keeps the bool
            // default of false.
            IsOutputTaxClass = true;        // 印刷項目
            IsAmountExceptTaxClassCode00 = true;
            IsKmkNo = true;
            IsAddUnapproved = true;
            IsFundsAndNationalSubsidies = true;
        }
    }
}
