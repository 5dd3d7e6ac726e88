namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// ＡＢＣランクアップダウン表で出すランクの変動（条件画面の選択の順）です。
    /// </summary>
    public enum UpDown
    {
        /// <summary>アップ（比較期間よりランクが上がったもの）</summary>
        Up = 0,
        /// <summary>ダウン（比較期間よりランクが下がったもの）</summary>
        Down = 1,
        /// <summary>アップダウン（上がったものと下がったもの）</summary>
        UpAndDown = 2,
    }
}
