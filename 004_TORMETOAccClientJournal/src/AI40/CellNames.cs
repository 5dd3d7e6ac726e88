using TORMETO.BaseFramework;

namespace TORMETO.Acc.Client.Journal.AI40
{
    /// <summary>
    /// 一覧の名称を定義します。
    /// </summary>
    internal static class CellNames
    {
        #region 定数

        #region Common
        /// <summary>
        /// チェックボックス
        /// </summary>
        public const string CheckBox = "CellCheckBox";
        /// <summary>
        /// 重複
        /// </summary>
        public const string Repeat = "CellRepeat";
        /// <summary>
        /// 証憑
        /// </summary>
        public const string Vouncher = "CellVouncher";
        /// <summary>
        /// 状態
        /// </summary>
        public const string State = "CellState";
        /// <summary>
        /// 発生日
        /// </summary>
        public const string HappendDate = "CellDate";
        /// <summary>
        /// 取込日
        /// </summary>
        public const string InputDate = "CellImportDateTime";
        /// <summary>
        /// 取引先
        /// </summary>
        public const string Customer = "CellCustomer";
        /// <summary>
        /// 複
        /// </summary>
        public const string Multi = "CellMulti";
        /// <summary>
        /// 金額
        /// </summary>
        public const string Money = "CellMoney";
        /// <summary>
        /// 収支区分
        /// </summary>
        public const string Income = "CellIncomeExpenditureType";
        /// <summary>
        /// 部門
        /// </summary>
        public const string Bu = "CellBu";
        /// <summary>
        /// 品目
        /// </summary>
        public const string Item = "CellItem";
        /// <summary>
        /// 番号
        /// </summary>
        public const string Number = "CellNumber";
        /// <summary>
        /// 摘要
        /// </summary>
        public const string Summary = "CellSummary";
        /// <summary>
        /// URL
        /// </summary>
        public const string URL = "CellURL";
        /// <summary>
        /// テキスト1
        /// </summary>
        public const string Text1 = "CellText1";
        /// <summary>
        /// テキスト2
        /// </summary>
        public const string Text2 = "CellText2";
        /// <summary>
        /// テキスト3
        /// </summary>
        public const string Text3 = "CellText3";
        /// <summary>
        ///テキスト4
        /// </summary>
        public const string Text4 = "CellText4";
        /// <summary>
        /// テキスト5
        /// </summary>
        public const string Text5 = "CellText5";
        /// <summary>
        /// 数値1
        /// </summary>
        public const string CellNumber1 = "CellNumber1";
        /// <summary>
        /// 数値2
        /// </summary>
        public const string CellNumber2 = "CellNumber2";
        /// <summary>
        /// 数値3
        /// </summary>
        public const string CellNumber3 = "CellNumber3";
        /// <summary>
        /// 数値4
        /// </summary>
        public const string CellNumber4 = "CellNumber4";
        /// <summary>
        /// 数値5
        /// </summary>
        public const string CellNumber5 = "CellNumber5";
        /// <summary>
        /// 登録番号
        /// </summary>
        public const string RegistrationNumber = "CellRegistrationNumber";
        /// <summary>
        /// 取込元
        /// </summary>
        public const string Source = "CellSource";
        /// <summary>
        /// テロップ
        /// </summary>
        public const string IsLabel = "CellIsLabel";
        #endregion

        #region Balance
        /// <summary>
        /// ブランク
        /// </summary>
        public const string Blank = "Blank";
        
        #region Dr
        /// <summary>
        /// Debit cell names. Each one has a credit counterpart with the same suffix, so code that
        /// builds a name from a "Dr"/"Cr" prefix stays valid only while both lists keep the same
        /// suffixes. The values are plain strings that the grid looks up by name, so renaming a
        /// value breaks any lookup that uses the old text. Cyu has a code cell but no name cell on
        /// both sides. The tax calculation mark cell shows the in-tax or out-tax mark from
        /// ViewItems.
        /// </summary>
        public const string DrKmkCode = "DrKmkCode";
        public const string DrKmkName = "DrKmkName";
        public const string DrHojoCode = "DrHojoCode";
        public const string DrHojoName = "DrHojoName";
        public const string DrCyuCode = "DrCyuCode";
        public const string DrShoCode = "DrShoCode";
        public const string DrShoName = "DrShoName";
        public const string DrBuCode = "DrBuCode";
        public const string DrBuName = "DrBuName";
        public const string DrTaxClassCode = "DrTaxClassCode";
        public const string DrTaxClassName = "DrTaxClassName";
        public const string DrTaxCalcModeMark = "DrTaxCalcModeMark";
        public const string DrTaxMoney = "DrTaxMoney";
        public const string DrMoney = "DrMoney";
        #endregion

        #region Cr
        /// <summary>
        /// Credit cell names. They mirror the debit list one for one, and any cell added to or
        /// removed from one side must be matched on the other to keep the two halves aligned.
        /// </summary>
        public const string CrKmkCode = "CrKmkCode";
        public const string CrKmkName = "CrKmkName";
        public const string CrHojoCode = "CrHojoCode";
        public const string CrHojoName = "CrHojoName";
        public const string CrCyuCode = "CrCyuCode";
        public const string CrShoCode = "CrShoCode";
        public const string CrShoName = "CrShoName";
        public const string CrBuCode = "CrBuCode";
        public const string CrBuName = "CrBuName";
        public const string CrTaxClassCode = "CrTaxClassCode";
        public const string CrTaxClassName = "CrTaxClassName";
        public const string CrTaxCalcModeMark = "CrTaxCalcModeMark";
        public const string CrTaxMoney = "CrTaxMoney";
        public const string CrMoney = "CrMoney";
        #endregion

        /// <summary>
        /// 摘要
        /// </summary>
        public const string Rem = "Rem";
        /// <summary>
        /// ラベル
        /// </summary>
        public const string Label = "Label";
        /// <summary>
        /// 数値1
        /// </summary>
        public const string Number1 = "Number1";
        /// <summary>
        /// 数値2
        /// </summary>
        public const string Number2 = "Number2";
        #endregion
        /// <summary>
        /// 日付と伝票番号の最後に表示するセル
        /// </summary>
        public const string DateNumberBlank = "DateNumberBlank";
        /// <summary>
        /// 借方金額の最後に表示するセル
        /// </summary>
        public const string DrMoneyBlank = "DrMoneyBlank";
        /// <summary>
        /// 貸方金額の最後に表示するセル
        /// </summary>
        public const string CrMoneyBlank = "CrMoneyBlank";
        /// <summary>
        /// フッター等で指定する名称 借方
        /// </summary>
        public const string FooterDrTotalName = "DrTotal";
        /// <summary>
        /// フッター等で指定する名称 貸方
        /// </summary>
        public const string FooterCrTotalName = "CrTotal";
        /// <summary>
        /// フッター等で指定する名称 差額
        /// </summary>
        public const string FooterDiffName = "Diff";
        /// <summary>
        /// 空欄
        /// </summary>
        public const string Empty = "Empty";
        /// <summary>
        /// 借方
        /// </summary>
        public const string Dr = "CellDr";
        /// <summary>
        /// 貸方
        /// </summary>
        public const string Cr = "CellCr";
        /// <summary>
        /// 一般データ(簡易入力)用
        /// </summary>
        public const string Rate = "CellRate";
        /// <summary>
        /// 一般データ(簡易入力)用
        /// </summary>
        public const string RateMoney = "CellRateMoney";
        /// <summary>
        /// 一般データ(簡易入力)用
        /// </summary>
        public const string RateTaxMoney = "CellRateTaxMoney";
        
        /// <summary>
        /// フッターセルの名称
        /// </summary>
        public const string DrTaxOrgMoney = "DrTaxOrgMoney";
        /// <summary>
        /// フッターセルの名称
        /// </summary>
        public const string CrTaxOrgMoney = "CrTaxOrgMoney";
        /// <summary>
        ///  ラベル
        /// </summary>
        public const string LabelString = "LabelString";
		#endregion
    }
}
