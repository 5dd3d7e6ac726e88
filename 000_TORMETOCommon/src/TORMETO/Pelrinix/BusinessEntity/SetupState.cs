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
        // C2B00 の名前（別名・別の版の値）：売上・仕入の入力の有無（入力しないは別の値）、商品の参照の種類を決める一括入力の組み合わせ（別の値）
        売上と仕入を入力する = Both,
        売上だけを入力する = PelrinixOnly,
        仕入だけを入力する = KanOnly,
        入力しない = 25000,
        None = 25001,
        IkkatuNyuryokuP1andPP = 25002,
        IkkakuNyuryokuP11 = 25003,
        Konp1 = 25004,
    }
}
