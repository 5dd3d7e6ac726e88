using TORMETO.Acc.UIParts.Dialogs;

namespace TORMETO.Acc.ClTools
{
    /// <summary>
    /// 仕訳の画面からマスタの画面を開きます（ズーム）。どの画面をどう開くかは派生クラスが決めます。
    /// </summary>
    public abstract partial class JournalControllerCore
    {
        /// <summary>ズームで選ばれたマスタの画面を開きます。</summary>
        public void LaunchMaster(ZoomTargetMasterItem zoomTargetMasterItem)
        {
            this.LaunchMasterCore(zoomTargetMasterItem);
        }

        /// <summary>マスタの画面を開く処理です。</summary>
        protected abstract void LaunchMasterCore(ZoomTargetMasterItem zoomTargetMasterItem);
    }
}
