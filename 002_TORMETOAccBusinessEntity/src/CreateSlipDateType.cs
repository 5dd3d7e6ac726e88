namespace TORMETO.Acc.BusinessEntity {
	/// <summary>
	/// 振替伝票作成の伝票日付設定区分
	/// </summary>
	public enum CreateSlipDateType {
        /// <summary>ＡＵＴＯＮＥＴ日付</summary>
        DealDate = 0,
        /// <summary>元伝票と同じ日付</summary>
        AnyDate = 1,
	    // AI40 の名前（別名・別の版の値）
	    DealDataDate = DealDate,
	}
}
