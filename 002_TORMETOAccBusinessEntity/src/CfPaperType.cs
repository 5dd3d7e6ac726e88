namespace TORMETO.Acc.BusinessEntity {
    /// <summary>書式種類</summary>
    public enum CfPaperType {

        /// <summary>直接法</summary>
        Direct = 1,

        /// <summary>間接法</summary>
        InDirect,

        /// <summary>直接法・間接法共用</summary>
        Common,

        // A270 の名前（別名・別の版の値）
        Indirect = InDirect, DontIntegrate = 10, Syushi = 11, CfZaimu = 12,
    }

}
