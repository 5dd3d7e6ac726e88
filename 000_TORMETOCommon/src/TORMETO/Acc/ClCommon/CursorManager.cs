/*
 * Tracks which click mode a screen is in and keeps the screen's cursor in step. The two setting
 * modes show a hand cursor; the normal row-selecting mode shows the default arrow. Every switch
 * goes through ChangeMode, which does nothing while Suspend is true. Both setting modes raise
 * MouseCursorChanged, so handlers read CursorMode to tell label from internal-transaction mode.
 */
using System;
using System.Windows.Forms;

namespace TORMETO.Acc.ClCommon
{
    /// <summary>
    /// 画面（ICursorOwner）のマウス カーソルのモードを管理します。ラベル・内部取引の設定モードを始めると画面のカーソルを
    /// 手の形にして MouseCursorChanged を、通常のモードに戻すと矢印に戻して MouseCursorInitialized を起こします。
    /// 止めている間（Suspend、ドラッグ中など）はモードを変えません。
    /// </summary>
    public class CursorManager
    {
        private readonly ICursorOwner m_Owner;

        /// <summary>通常のモードに戻した</summary>
        public event EventHandler MouseCursorInitialized;

        /// <summary>ラベル・内部取引の設定モードにした</summary>
        public event EventHandler MouseCursorChanged;

        /// <summary>作成します（通常のモード）。</summary>
        /// <param name="owner">カーソルを変える画面</param>
        public CursorManager(ICursorOwner owner)
        {
            if (owner == null)
            {
                throw new ArgumentNullException("owner");
            }
            m_Owner = owner;
            // The initial mode is set directly, so the owner's cursor is not touched and no event
            // is raised on construction.
            this.CursorMode = CursorMode.DealDataMode;
        }

        /// <summary>今のモード</summary>
        public CursorMode CursorMode { get; private set; }

        /// <summary>モードの切り替えを止めているか</summary>
        public bool Suspend { get; set; }

        /// <summary>通常のモード（行を選ぶ）に戻します。</summary>
        public void InitializeMouseCursor()
        {
            this.ChangeMode(CursorMode.DealDataMode, Cursors.Default, this.MouseCursorInitialized);
        }

        /// <summary>ラベルを設定するモードにします。</summary>
        public void StartLabelMode()
        {
            this.ChangeMode(CursorMode.Label, Cursors.Hand, this.MouseCursorChanged);
        }

        /// <summary>内部取引を設定するモードにします。</summary>
        public void StartInTranMode()
        {
            this.ChangeMode(CursorMode.Intran, Cursors.Hand, this.MouseCursorChanged);
        }

        private void ChangeMode(CursorMode mode, Cursor cursor, EventHandler handler)
        {
            // While suspended, the mode, the cursor and the events all stay unchanged, and the
            // request is simply lost. The caller must repeat it after clearing Suspend.
            if (this.Suspend)
            {
                return;
            }
            this.CursorMode = mode;
            m_Owner.Cursor = cursor;
            // The handler is the event's delegate as read by the calling method, and it is null
            // when nobody has subscribed.
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
