namespace TORMETO.Controls
{
    /// <summary>
    /// 表示だけの表（入力させない TormetoTable）
    /// </summary>
    public class TormetoView : TormetoTable
    {
        public TormetoView()
        {
            ReadOnlyTable = true;
        }
    }
}
