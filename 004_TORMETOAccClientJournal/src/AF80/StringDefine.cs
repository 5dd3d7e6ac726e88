namespace TORMETO.Acc.Client.Journal.AF80
{
    /// <summary>
    /// 文字列の定義を提供します
    /// </summary>
    internal static class StringDefine
    {
        #region 内部クラス
        /// <summary>
        /// 拡張子を定義します
        /// </summary>
        public static class Extension
        {
            #region 定数
            /// <summary>
            /// 給与データ生成ソフトウェア「給与明細書発行システム」で生成された明細書です。
            /// </summary>
            public const string PTH = ".PTH";

            /// <summary>
            /// 給与データ生成ソフトウェア「給与明細書発行システム」で生成された明細書です。
            /// </summary>
            public const string PTD = ".PTD";
            #endregion
        }

        /// <summary>
        /// 正規表現に使用する文字列を定義します。
        /// </summary>
        public static class Regex
        {
            #region 定数
            /// <summary>
            /// .PTHファイルの拡張子
            /// </summary>
            public const string PTHFileName = @"^.*\.(PTH|pyh)$";

            /// <summary>
            /// .PTDファイルの拡張子
            /// </summary>
            public const string PTDFileName = @"^.*\.(PTD|pyd)$";

            /// <summary>
            /// 法人コードの正規表現
            /// </summary>
            public const string CompCode = @"^[0-9]{4}$";

            /// <summary>
            /// 会計区分コードの正規表現
            /// </summary>
            public const string MgrCode = @"^[0-9]+$";
            #endregion
        }

        /// <summary>
        /// 給与データの項目名を定義します
        /// </summary>
        public static class PayDataItemName
        {
            #region 定数
            /// <summary>
            /// 法人コード
            /// </summary>
            public const string CompCode = "法人コード";

            /// <summary>
            /// 法人名
            /// </summary>
            public const string CompName = "法人名";

            /// <summary>
            /// オペレーションコード
            /// </summary>
            public const string OperationCode = "オペレーションコード";

            /// <summary>
            /// 伝票内行数
            /// </summary>
            public const string LineCount = "伝票内桁数";

            /// <summary>
            /// アプリケーション識別
            /// </summary>
            public const string IdentifyApplication = "アプリケーション識別";

            /// <summary>
            /// 行番号
            /// </summary>
            public const string LineNumber = "行番号";

            /// <summary>
            /// 会計区分コード
            /// </summary>
            public const string MgrCode = "会計区分コード";

            /// <summary>
            /// 事業コード
            /// </summary>
            public const string BuCode = "事業コード";

            /// <summary>
            /// 借方金額(税込)
            /// </summary>
            public const string DrMoney = "借方税込金額";

            /// <summary>
            /// 貸方金額(税込)
            /// </summary>
            public const string CrMoney = "貸方税込金額";
            #endregion
        }

        /// <summary>
        /// アプリケーション識別を定義します。
        /// </summary>
        public static class ApplicationType
        {
            #region 定数

            /// <summary>
            /// 給与データ生成ソフトウェア「給与明細書発行システム」で生成された明細書です。
            /// </summary>
            public const string じまん = "じまん";
            #endregion
        }
        #endregion
    }
}
