namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 回収予定表に出す得意先です（条件画面の選択肢の順）。
    /// </summary>
    public enum KaisyuTarget
    {
        /// <summary>すべて</summary>
        All,
        /// <summary>回収実績がある得意先</summary>
        KaisyuAri,
        /// <summary>未回収残高がある得意先</summary>
        MikaisyuAri,
    }
}
