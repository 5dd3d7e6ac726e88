namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 導入している業務（販売・仕入）の組み合わせです（システム管理情報）。
    /// 仕入だけの製品は SMALL と STANDARD、販売だけの製品は BC と TKP で、条件画面はそれぞれを別の値として扱います。
    /// 帳票のキーの一覧は KanOnly（= SMALL）・PelrinixOnly（= BC）・Both で分けます。
    /// </summary>
    public enum SetupState
    {
        /// <summary>販売と仕入の両方</summary>
        Both = 0,

        /// <summary>仕入だけ（請求＋支払いプライス）</summary>
        KanOnly = 1,
        SMALL = KanOnly,

        /// <summary>販売だけ（商魂Ｂ・Ｃ）</summary>
        PelrinixOnly = 2,
        BC = PelrinixOnly,

        /// <summary>仕入だけ（商魂ＡＢＣ）</summary>
        STANDARD = 3,

        /// <summary>販売だけ（商魂単機能プライス）</summary>
        TKP = 4,
        // C4200 の名前（別名・別の版の値）：販売・仕入の両方、販売だけ（仕入先系が使えない）、仕入だけ（得意先系が使えない）
        CompleteSetup = Both,
        NotSetup = PelrinixOnly,
        Rms_Only = PelrinixOnly,
        Uriage = PelrinixOnly,
        CashSetup = KanOnly,
        Tms_Only = KanOnly,
        Shiire = KanOnly,
    }
}
