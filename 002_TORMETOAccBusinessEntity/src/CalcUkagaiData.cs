namespace TORMETO.Acc.BusinessEntity {
    /// <summary>
    /// 残高計算時の使用データ選択
    /// </summary>
    public enum CalcUkagaiData {
        //使用データなし
        None,
        //仕訳と預り金データ使用
        JournalUkagai,
        //部門預り金データのみ使用
        Ukagai,
        All = JournalUkagai,
    }
}
