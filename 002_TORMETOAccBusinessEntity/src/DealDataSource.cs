namespace TORMETO.Acc.BusinessEntity {
    /// <summary>
    /// 取引データソース
    /// </summary>
    public enum DealDataSource {
        /// <summary>指定なし（主に、取引データ参照画面で使用）</summary>
        None = 0,

        /// <summary>取引データの由来がテキストの取引データを対象</summary>
        Text = 1,

        /// <summary>取引データの由来が電子取引の取引データを対象</summary>
        ElectronicInvoice = 2,

        /// <summary>取引データの由来がeDock⑤の取引データを対象</summary>
        eDOC = 3,
        /// <summary>銀行データのAIチェック</summary>
        BankDataAiCheckUp = 4,
        /// <summary>銀行データの残高照合</summary>
        BankDataBalanceAccount = 5,
        /// <summary>電子インボイスの残高照合</summary>
        EInvoiceBalanceAccount = 6,
        /// <summary>入力支援</summary>
        InputAssist = 7,
        // AI40 の名前（別名・別の版の値）
        GenericData = Text, DigitalInvoice = ElectronicInvoice, TORMETOHubeDoc = eDOC,
        /// <summary>汎用データまたはeDOC</summary>
        GenericDataOrEdoc = 3000,
    }
}
