namespace TORMETO.Controls
{
    /// <summary>
    /// 項目を選ぶセル（複数ラジオボタン・コンボ）の選び方
    /// </summary>
    public enum ItemSelectMode
    {
        /// <summary>一覧から選ぶ（ドロップダウンのボタンを付けて文字で表示する）</summary>
        General = 0,

        /// <summary>項目の番号で選ぶ</summary>
        Index = 1,
    }
}
