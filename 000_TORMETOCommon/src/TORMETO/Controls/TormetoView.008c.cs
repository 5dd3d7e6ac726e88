namespace TORMETO.Controls
{
    /// <summary>
    /// 本体の値の消去です。
    /// </summary>
    public partial class TormetoView
    {
        /// <summary>本体の値をすべて消します（合計は残します）。</summary>
        public void ClearCellValues()
        {
            this.ClearCellValues(false);
        }
    }
}
