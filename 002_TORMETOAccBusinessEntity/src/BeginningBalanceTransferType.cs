namespace TORMETO.Acc.BusinessEntity {
    /// <summary>残高転記種別</summary>
    public enum BeginningBalanceTransferType {
        /// <summary>残高転記しない</summary>
        Non = 0,

        /// <summary>事業軸残高</summary>
        Bu,

        /// <summary>補助軸残高</summary>
        Hojo
    }

}
