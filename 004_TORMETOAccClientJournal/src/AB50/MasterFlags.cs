namespace TORMETO.Acc.Client.Journal.AB50
{
    /// <summary>
    ///　取得・同期を行わないマスタを指定したフラグを定義します
    /// </summary>
    [System.Flags]
    internal enum MasterFlags
    {
        /// <summary>
        /// Each member is a separate bit, so several masters can be combined with |. None (0)
        /// excludes no master, so every master is fetched and synchronised.
        /// </summary>
        None = 0x0,

        /// <summary>
        /// 科目
        /// </summary>
        Kmk = 0x1,

        /// <summary>
        /// 補助科目
        /// </summary>
        HojoSimple = 0x2,

        /// <summary>
        /// 部門
        /// </summary>
        Bu = 0x4,

        /// <summary>
        /// 銀行
        /// </summary>
        Bank = 0x8,

        /// <summary>
        /// 手数料区分
        /// </summary>
        FeeClass = 0x10,

        /// <summary>
        /// EB銀行別設定
        /// </summary>
        EBBankSetting = 0x20,

        /// <summary>
        /// EB仕訳化設定
        /// </summary>
        EBJournalSetting = 0x40,

        /// <summary>
        /// 税区分
        /// </summary>
        TaxClass = 0x80,

        /// <summary>
        /// 会計
        /// </summary>
        Mgr = 0x100,

        /// <summary>
        /// 科目属性
        /// </summary>
        KmkAttributeGroup = 0x200
    }
}
