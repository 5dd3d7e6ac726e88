using TORMETO.BaseFramework;

namespace TORMETO.Acc.Client.Journal.AI40
{
    /// <summary>
    /// 伝票日付などの表示名を定義します。
    /// </summary>
    internal static class DealDataColumnNames
    {
        #region 定数
        /// <summary>
        /// 日付
        /// </summary>
        public const string Date = "Date";

        /// <summary>
        /// 取込日
        /// </summary>
        public const string ImportDateTime = "ImportDateTime";

        /// <summary>
        /// 取引先
        /// </summary>
        public const string Customer = "Customer";

        /// <summary>
        /// 金額
        /// </summary>
        public const string Money = "Money";

        /// <summary>
        /// 収支
        /// </summary>
        public const string IncomeExpenditureType = "IncomeExpenditureType";

        /// <summary>
        /// 部門
        /// </summary>
        public const string Bu = "Bu";

        /// <summary>
        /// 品目(文章コード)
        /// </summary>
        public const string Item = "Item";

        /// <summary>
        /// 番号(文章番号)
        /// </summary>
        public const string Number = "Number";

        /// <summary>
        /// 摘要
        /// </summary>
        public const string Summary = "Summary";

        /// <summary>
        /// URL
        /// </summary>
        public const string URL = "URL";

        /// <summary>
        /// テキスト1
        /// </summary>
        public const string Text1 = "Text1";

        /// <summary>
        /// テキスト2
        /// </summary>
        public const string Text2 = "Text2";

        /// <summary>
        /// テキスト3
        /// </summary>
        public const string Text3 = "Text3";

        /// <summary>
        /// テキスト4
        /// </summary>
        public const string Text4 = "Text4";

        /// <summary>
        /// テキスト5
        /// </summary>
        public const string Text5 = "Text5";

        /// <summary>
        /// 数値1
        /// </summary>
        public const string Number1 = "Number1";

        /// <summary>
        /// 数値2
        /// </summary>
        public const string Number2 = "Number2";

        /// <summary>
        /// 数値3
        /// </summary>
        public const string Number3 = "Number3";

        /// <summary>
        /// 数値4
        /// </summary>
        public const string Number4 = "Number4";

        /// <summary>
        /// 数値5
        /// </summary>
        public const string Number5 = "Number5";

        /// <summary>
        /// 登録番号
        /// </summary>
        public const string RegistrationNumber = "RegistrationNumber";

        /// <summary>
        /// 取込元
        /// </summary>
        public const string Source = "Source";
        #endregion
    }
}
