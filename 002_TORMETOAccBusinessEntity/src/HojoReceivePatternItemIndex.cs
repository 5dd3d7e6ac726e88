namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 補助科目受け入れパターンファイル項目インデックス
    /// </summary>
    public enum HojoReceivePatternItemIndex
    {
        /// <summary>
        /// 科目コード
        /// </summary>
        KmkCode = 0,
        /// <summary>
        /// 科目名称
        /// </summary>
        KmkName = 1,
        /// <summary>
        /// 貸借区分
        /// </summary>
        DrCrMode = 2,
        /// <summary>
        /// 補助科目コード
        /// </summary>
        Code = 3,
        /// <summary>
        /// 補助科目名称
        /// </summary>
        Name = 4,
        /// <summary>
        /// 補助科目名称(フリガナ)
        /// </summary>
        Kana = 5,
        /// <summary>
        /// 補助科目正式名称
        /// </summary>
        FormalName = 6,
        /// <summary>
        /// 補助科目正式名称(フリガナ)
        /// </summary>
        FormalKana = 7,
        /// <summary>
        /// 税区分コード(借方)
        /// </summary>
        DrTaxClassCode = 8,
        /// <summary>
        /// 税区分名称(借方)
        /// </summary>
        DrTaxClassName = 9,
        /// <summary>
        /// 税区分コード(貸方)
        /// </summary>
        CrTaxClassCode = 10,
        /// <summary>
        /// 税区分名称(貸方)
        /// </summary>
        CrTaxClassName = 11,
        /// <summary>
        /// 本体税計算モード(0:内税 1:外税A 2:外税B)
        /// </summary>
        TaxCalcMode = 12,
        /// <summary>
        /// 端数計算モード(0:切捨 1:四捨五入 2:切上)
        /// </summary>
        TaxRoundMode = 13,
        /// <summary>
        /// 郵便番号
        /// </summary>
        ZipCode = 14,
        /// <summary>
        /// 住所1
        /// </summary>
        Address1 = 15,
        /// <summary>
        /// 住所2
        /// </summary>
        Address2 = 16,
        /// <summary>
        /// 電話番号
        /// </summary>
        Tel = 17,
        /// <summary>
        /// FAX番号
        /// </summary>
        Fax = 18,
        /// <summary>
        /// 法人番号
        /// </summary>
        CorporateMyNumber = 19,
        /// <summary>
        /// 内部取引区分(0:未実行 1:振込 2:振替)
        /// </summary>
        BankTransferMode = 20,
        /// <summary>
        /// 締日(0～31)
        /// </summary>
        CloseDay = 21,
        /// <summary>
        /// 支払月日
        /// </summary>
        PayDay = 22,
        /// <summary>
        /// メモ
        /// </summary>
        Memo = 23,
        /// <summary>
        /// インボイス発行事業者区分
        /// </summary>
        InvoiceIssuerType = 24,
        /// <summary>
        /// 登録番号
        /// </summary>
        RegistrationNumber = 25,
        /// <summary>
        ///　電子データ受取方法(0：指定無し　1：電子データ(一般)  2：電子データ(一般以外))
        /// </summary>
        EInvoiceReceiveMode = 26
    }
}
