namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 税率ごとの内訳の表記（税抜の額と内税を出すか、税込の額を出すか）です。
    /// </summary>
    public enum ZeiritsuUchiwakeHyokiType
    {
        /// <summary>税込の額を表示</summary>
        税込を表示 = 0,

        /// <summary>税抜の額と内税を表示</summary>
        税抜の内税を表示 = 1,
        Sotozei = 税抜の内税を表示,
    }
}
