namespace TORMETO.Pelrinix.ClTools
{
    /// <summary>
    /// KomokuEdit.EditDate に渡す、日付の暦の区分です。
    /// </summary>
    public static class Gengo
    {
        /// <summary>西暦で持つ日付（表示は会社の年号の設定に従う）</summary>
        public const int Seireki = 1;
    }
}
