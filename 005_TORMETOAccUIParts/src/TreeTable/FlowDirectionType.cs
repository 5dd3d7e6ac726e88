namespace TORMETO.Acc.UIParts.TreeTable
{
    /// <summary>
    /// プリントポイントを上、または下にログ展開します。
    /// </summary>
    /// <remarks>ログの調整でログ展開方向を決める場合に利用します。</remarks>
    public enum FlowDirectionType
    {
        /// <summary>プリントポイントの上、右方向にログ展開し、展開
        /// 方向にスペースがなければ、下、右方向にログ展開します。</summary>
        Upper,
        /// <summary>プリントポイントの下、右方向にログ展開し、展開
        /// 方向にスペースがなければ、上、右方向にログ展開します。</summary>
        Downer
    }
}
