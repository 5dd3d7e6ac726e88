namespace TORMETO.Acc.UIParts.Dialogs
{
    /// <summary>
    /// マスタ種別
    /// </summary>
    public enum MasterType
    {
        /// <summary>
        /// 勘定科目
        /// </summary>
        Kmk,

        /// <summary>
        /// 補助科目
        /// </summary>
        Hojo,

        /// <summary>
        /// 部門
        /// </summary>
        Bu,

        /// <summary>
        /// 摘要
        /// </summary>
        Rem,

        /// <summary>
        /// 自動仕訳
        /// </summary>
        Auto,

        /// <summary>
        /// 引当金科目
        /// </summary>
        Reserve,

        /// <summary>
        /// 配賦パターン
        /// </summary>
        AllocationPattern,
        // 他の版の名前 (N310/N810)
        Hojokmk = Hojo, Cyukmk = Hojo, Shokmk = Hojo, BuGroup = Bu, ExTekiyo = Rem, Project,
        // 別の版の名前（A210）
        Busyo = Bu,
        Ko = 7,
        Saki = 8,
        Dummy1 = 9,
        Dummy2 = 10,
        Dummy3 = 11,
        // A280 の名前（別名・別の版の値）
        AllocationBasis = 4000,
        // A250 の名前（別名・別の版の値）
        Aite = 2500, Torihiki = 2501, Nouhin = 2502, Syozoku = 2503, Tanto = 2504,
    }
}
