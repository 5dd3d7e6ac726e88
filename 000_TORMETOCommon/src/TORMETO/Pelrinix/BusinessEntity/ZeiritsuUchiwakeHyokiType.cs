namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 税率ごとの内訳の書き方です（システム管理情報）。
    /// </summary>
    public enum ZeiritsuUchiwakeHyokiType
    {
        /// <summary>税抜の額と消費税を書く</summary>
        Hyojitoru = 0,

        /// <summary>税込の額で書く</summary>
        税込を表示 = 1,

        // S5100 の名前（別名・別の版の値）：税抜の額と内税を表示（外税）、税込の額を表示（上）
        税抜の内税を表示 = Hyojitoru,
        Sotozei = Hyojitoru,
        // H7300 の画面の名前（別名・別の版の値）：税抜の額と消費税を表示
        Tukubenasi = Hyojitoru,
        // H5100 の名前（別名・別の版の値）：税抜の額と内税を表示
        ItirituWariate = Hyojitoru,
        // S7300 の名前（別名・別の版の値）：税抜の額と税額を別に表示
        Betsuhyoki = Hyojitoru,
        Betsuzeigaku = Hyojitoru,
        // S5200 の名前（別名・別の版の値）
        Takuuchi = 税抜の内税を表示,
    }
}
