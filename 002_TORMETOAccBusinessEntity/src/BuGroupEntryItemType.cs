namespace TORMETO.Acc.BusinessEntity {
    /// <summary>事業グループ登録項目種別</summary>
    public enum BuGroupEntryItemType {

        /// <summary>事業</summary>
        Bu = 0,

        /// <summary>事業グループ</summary>
        BuGroup = 1,

    }

}
