using System.Drawing;

namespace TORMETO.EDocIntegration
{
    /// <summary>
    /// 電子証憑の一括ジョブの進み具合の画面の置き場所です（大きさを見て、呼び出し元が位置を決めます）。
    /// </summary>
    public class BatchJobProgressPlacement
    {
        /// <summary>画面の位置</summary>
        public Point Location { get; set; }

        /// <summary>画面の大きさ</summary>
        public Size Size { get; set; }
    }
}
