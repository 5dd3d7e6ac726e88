namespace TORMETO.Controls
{
    public partial class TormetoView
    {
        /// <summary>
        /// 行を再描画します（値を求め直す）。<paramref name="redrawFoot"/> なら合計行も描き直します。
        /// 描画中（セルの値を求めるイベントの中）からも呼ばれるので、すぐには描かず、次の描画で描きます。
        /// </summary>
        public void RedrawRow(int rowIndex, bool redrawFoot)
        {
            this.RedrawRow(rowIndex);
            if (redrawFoot && !m_Painting)
            {
                this.Invalidate(true);
            }
        }
    }
}
