namespace TORMETO.Acc.UIParts.Dialogs
{
    /// <summary>
    /// エンティティータイプの種別
    /// </summary>
    public enum EntityType
    {
        /// <summary>
        /// 部門
        /// </summary>
        Bu,
        /// <summary>
        /// 連結用部門グループ
        /// </summary>
        BuGroup,
        /// <summary>
        /// 勘定科目
        /// </summary>
        Kmk,
        /// <summary>
        /// 補助科目
        /// </summary>
        Hojo,
        /// <summary>
        /// 中区分
        /// </summary>
        Cyu,
        /// <summary>
        /// 小区分
        /// </summary>
        Sho,
        /// <summary>
        /// 会計区分
        /// </summary>
        Mgr,
        /// <summary>
        /// 種別なし（選択されていない）
        /// </summary>
        None = -1,
        // 他の版の名前
        KMK = Kmk, HOJO_SIMPLE_HOJO = Hojo, HOJO_SIMPLE_CYU = Cyu, HOJO_SIMPLE_SHO = Sho, KmkCode = Kmk, HojoCode = Hojo, CyuCode = Cyu, ShoCode = Sho, ChouseiHojo = Sho, MgrRef = Mgr,
        // 他の版の名前
        Subsidiary = Cyu,
        // 他の版の名前 (A160)
        KmkRef = Kmk, BuRef = Bu, HojoRef = Hojo, ChildHojoRef = Cyu, ShoRef = Sho,
        // 他の版の名前 (A160)
        Kmkcode = Kmk, Nakakmk = Cyu, Kokmk = Sho,
        // 他の版の名前 (N310/N810)
        HojoKmk = Hojo, CyuKmk = Cyu, ShoKmk = Sho,
        Invalid = None, KmkHojo = Hojo, KmkHojoCyu = Cyu, KmkHojoCyuSho = Sho,
        // AB61: kinds of another version with no counterpart here
        TaxClass = 100, Rem = 101,
        // A260 の名前（別名・別の版の値）
        HOJO = Hojo, CYU = Cyu, SHO = Sho, Hjo = Hojo, HojoHelp = Sho,
        // AI40 の名前（別名・別の版の値）
        KmkEntity = Kmk, DaiHojoEntity = Hojo, ChuhojoEntity = Cyu, ShohojoEntity = Sho,
        // N210 の名前（別名・別の版の値）
        Kou = Hojo, Kyo = Cyu, EntityExBase = Kmk, EntityExHojo = Hojo, EntityExHojoSaki = Cyu, EntityExSho = Sho, EntityExMgr = Mgr, EntityExBu = Bu, CyuEx = Cyu, ShoEx = Sho,
        // A280 の名前（別名・別の版の値）
        BU = Bu, CyuKamoku = Cyu, MainBu = Bu, MainKamoku = Kmk,
        /// <summary>補助科目（別の版の種別。この版の一覧の項目はこの種別を持ちません）</summary>
        SubKamoku = 4000,
        // A250 の名前（別名・別の版の値）
        Kamoku = Kmk, Edaban = Sho,
    }
}
