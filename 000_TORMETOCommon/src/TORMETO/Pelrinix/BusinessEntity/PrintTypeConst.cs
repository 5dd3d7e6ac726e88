namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 納品書の様式の番号の決まりです。
    /// </summary>
    public static class PrintTypeConst
    {
        /// <summary>アドオンの様式の始まり（この値から PRINT_FORM_TOU の前まで）</summary>
        public const short PRINT_FORM_SPECIAL = 201;

        /// <summary>アドオンの様式の終わり（この値は含みません）</summary>
        public const short PRINT_FORM_TOU = 300;

        /// <summary>アドオンの様式の名前の頭（番号は PRINT_FORM_SPECIAL からの順）</summary>
        public const string PRINT_FORM_ADON = "Adon";

        /// <summary>シリーズ余白の始まり（余白グループのコード + この値）</summary>
        public const short PRINT_FORM_SERIES = 1000;
    }
}
