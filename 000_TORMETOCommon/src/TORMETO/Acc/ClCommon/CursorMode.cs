namespace TORMETO.Acc.ClCommon
{
    /// <summary>
    /// 画面のマウス カーソルのモードです（CursorManager）。通常は行を選ぶモードで、ラベル・内部取引のボタンを押すと
    /// 次にクリックした行にラベル・内部取引を設定するモードになります。
    /// </summary>
    public enum CursorMode
    {
        /// <summary>行を選ぶ（通常）</summary>
        DealDataMode = 0,

        /// <summary>ラベルを設定する</summary>
        Label = 1,

        /// <summary>内部取引を設定する</summary>
        Intran = 2,

        // AI40 の名前（別名・別の版の値）
        IntraUniSetting = Intran,
    }
}
