namespace TORMETO.Controls
{
    public partial class TormetoView
    {
        /// <summary>値をすべて消します（合計も）。</summary>
        public void ClearCellValues()
        {
            this.ClearCellValues(true);
        }
    }
}
