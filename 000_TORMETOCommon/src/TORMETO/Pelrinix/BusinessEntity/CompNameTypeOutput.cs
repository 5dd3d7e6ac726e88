namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 納品書に印字する自社名です（画面の選択肢の並び）。
    /// </summary>
    public enum CompNameTypeOutput : short
    {
        /// <summary>印字しない</summary>
        None = 0,
        /// <summary>得意先の設定で印字する（自社名の登録の一つ目）</summary>
        Tokuisaki = 1,
        /// <summary>自社名の登録の一つ目</summary>
        Syamei1 = 2,
        /// <summary>自社名の登録の二つ目</summary>
        Syamei2 = 3,
        /// <summary>自社名の登録の三つ目</summary>
        Syamei3 = 4,
    }
}
