/*
 * Opens a master-maintenance screen chosen by zoom from the journal screen. The public
 * LaunchMaster only forwards to the virtual LaunchMasterCore, so each derived controller decides
 * which screen opens and how.
 */
using TORMETO.Acc.UIParts.Dialogs;
using TORMETO.BaseFramework;
using TORMETO.UITools;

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

        /// <summary>
        /// マスタの画面を開く処理です。自分のマスタの画面を持つ処理（A280, N210）が替えます。
        /// 科目・補助・部門などのマスタの画面はこの製品に無いので、既定では起動できない旨（見つからない）を出します。
        /// </summary>
        protected virtual void LaunchMasterCore(ZoomTargetMasterItem zoomTargetMasterItem)
        {
            // With no override, the user only sees the not-found launch result, captioned with the
            // main form's program name.
            TormetoMessageBox.ShowLaunchResult(m_MainForm, ClientLaunchResult.NotFound, m_MainForm.ProgramName);
        }
    }
}
