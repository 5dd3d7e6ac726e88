namespace TORMETO.Controls
{
    public partial class TormetoView
    {
        /// <summary>行を再描画します（値を求め直す）。<paramref name="immediately"/> が true ならすぐに描きます。</summary>
        public void RedrawRow(int rowIndex, bool immediately)
        {
            this.RedrawRow(rowIndex);
            if (immediately)
            {
                this.Update();
            }
        }
    }
}
