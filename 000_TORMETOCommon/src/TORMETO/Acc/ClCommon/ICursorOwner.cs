using System.Windows.Forms;

namespace TORMETO.Acc.ClCommon
{
    /// <summary>
    /// マウス カーソルのモード（CursorManager）を持つ画面です。マネージャはモードに合わせて画面のカーソルを変えます。
    /// </summary>
    public interface ICursorOwner
    {
        /// <summary>画面のカーソル</summary>
        Cursor Cursor { get; set; }
    }
}
