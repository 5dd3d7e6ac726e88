namespace TORMETO.Acc.BusinessEntity {
    /// <summary>
    /// C/F計算ロジック
    /// </summary>
    public enum CfCalcDrCrMode {

        /// <summary>借方貸方方式に従う</summary>
        FollowDrCrMode = 0,
        
        /// <summary>科目借方貸方方式に従う</summary>
        FollowKmkDrCrMode,
        
        /// <summary>科目借方貸方方式の逆に従う</summary>
        ReverseKmkDrCrMode,

        /// <summary>仕訳月別帳のみ科目借方貸方方式に従う</summary>
        OnlyJournalFollowDrCrMode
    }
}
