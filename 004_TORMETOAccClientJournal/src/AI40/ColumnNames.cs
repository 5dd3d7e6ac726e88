using TORMETO.BaseFramework;

namespace TORMETO.Acc.Client.Journal.AI40
{
    /// <summary>
    /// カラム名の定義を提供します。
    /// </summary>
    internal static class ColumnNames
    {
        #region 定数

        /// <summary>
        /// チェックボックスカラム
        /// </summary>
        public const string CheckBox = "ListCheckBox";

        /// <summary>
        /// 重複カラム
        /// </summary>
        public const string Repeat = "ListColumnRepeat";
        /// <summary>
        /// 証憑カラム
        /// </summary>
        public const string Vouncher = "ListColumnVouncher";
        /// <summary>
        /// 状態カラム
        /// </summary>
        public const string State = "ListColumnState";
        /// <summary>
        /// 発生日カラム
        /// </summary>
        public const string HappendDate = "ListColumnHappendDate";
        /// <summary>
        /// 取込日カラム
        /// </summary>
        public const string InputDate = "ListColumnInputDate";
        /// <summary>
        /// 取引先カラム
        /// </summary>
        public const string Customer = "ListColumnCustomer";
        /// <summary>
        /// 金額カラム
        /// </summary>
        public const string Money = "ListColumnMoney";
        /// <summary>
        /// 収支カラム
        /// </summary>
        public const string Income = "ListColumnIncome";
        /// <summary>
        /// 部門カラム
        /// </summary>
        public const string Bu = "ListColumnBu";
        /// <summary>
        /// 摘要カラム
        /// </summary>
        public const string Remarks = "ListColumnRemarks";
        /// <summary>
        /// 備考カラム
        /// 備考はDRCRに関わらず、備考が一つになるうように設計したためカラムは一つです。
        /// </summary>
        public const string Comment = "ListColumnComment";

        /// <summary>
        /// 送済・入済・結済・精済
        /// </summary>
        public const string DrTaxClass = "DrTaxClassColumn";
        /// <summary>
        /// 借方以下6マスタ
        /// </summary>
        public const string DrMaster = "DrMasterColumn";
        /// <summary>
        /// 借方金額
        /// </summary>
        public const string DrMoney = "DrMoneyColumn";
        /// <summary>
        /// 貸方以下6マスタ
        /// </summary>
        public const string CrMaster = "CrMasterColumn";
        /// <summary>
        /// 送済・入済・結済・精済(貸方)
        /// </summary>
        public const string CrTaxClass = "CrTaxClasuColumn";
        /// <summary>
        /// 貸方金額
        /// </summary>
        public const string CrMoney = "CrMoneyColumn";
        /// <summary>
        /// 摘要
        /// </summary>
        public const string Rem = "RemColumn";

        /// <summary>
        /// 借方柱用合計金額列
        /// </summary>
        public const string DrTotalMoney = "DrTotalMoney";
        /// <summary>
        /// 貸方柱用合計金額列
        /// </summary>
        public const string CrTotalMoney = "CrTotalMoney";
        /// <summary>
        /// 合計金額列
        /// </summary>
        public const string TotalMoney = "TotalMoney";
        /// <summary>
        /// 差額文字列列
        /// </summary>
        public const string DiffMoneyTitle = "DiffMoneyTitle";
        /// <summary>
        /// 差額金額列
        /// </summary>
        public const string DiffMoney = "DiffMoney";

        /// <summary>
        /// 借方のみ
        /// </summary>
        public const string ColumnNameDr = "Dr";
        /// <summary>
        /// 貸方のみ
        /// </summary>
        public const string ColumnNameCr = "Cr";

        /// <summary>
        /// 柱はない
        /// </summary>
        public const string ColumnEmpty = "Empty";

        /// <summary>
        /// 一般データ(簡易入力)用 
        /// </summary>
        public const string ColumnRate = "RateColumn";
        /// <summary>
        /// 一般データ(簡易入力)用 
        /// </summary>
        public const string ColumnRateMoney = "RateMoneyColumn";
        /// <summary>
        /// 一般データ(簡易入力)用 
        /// </summary>
        public const string ColumnRateTaxMoney = "RateTaxMoneyColumn";
        #endregion
    }
}
