namespace TORMETO.Controls
{
    /// <summary>
    /// 入力できる表（TormetoView に入力を許したもの）
    /// </summary>
    public class TormetoTable : TormetoView
    {
        public TormetoTable()
        {
            ReadOnlyTable = false;
        }
    }
}
