/*
 * Carries the request to open a code-lookup screen from a condition field: the item to look up,
 * what kind of control triggered it, the control to place the screen against, and a starting code.
 * Handlers report back through the settable DialogResult and InitializeCode, and can set the
 * inherited Cancel to abort. KomokuID, ClickControl and ReferButton are fixed once the object is
 * built. In ClickControlType, Code is an alias of CodeControl, so the two compare equal.
 */
using System.ComponentModel;
using System.Windows.Forms;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.UIParts.OutputCondition
{
    /// <summary>
    /// 条件欄の参照（コードの検索画面）を開くときのイベントの情報です。参照画面の結果は DialogResult に、取りやめは Cancel に返します。
    /// </summary>
    public class RefDataEventArgs : CancelEventArgs
    {
        /// <summary>参照を開いた操作の種類</summary>
        public enum ClickControlType
        {
            /// <summary>参照ボタン</summary>
            ReferButton,
            /// <summary>コードの入力欄</summary>
            CodeControl,
            /// <summary>コードの入力欄</summary>
            Code = CodeControl,
            /// <summary>マスターの参照</summary>
            Master,
            /// <summary>範囲の開始側のボタン</summary>
            FromButton,
            /// <summary>範囲指定欄の参照</summary>
            RangeCodeSet参照,
            /// <summary>OK ボタン</summary>
            OK,
        }

        /// <summary>コンストラクタ</summary>
        /// <param name="komokuID">参照する項目</param>
        /// <param name="clickControl">参照を開いた操作の種類</param>
        /// <param name="referButton">参照画面の位置の基準にするボタン</param>
        /// <param name="dialogResult">参照画面の結果</param>
        /// <param name="initializeCode">参照画面で最初に選ぶコード</param>
        public RefDataEventArgs(KomokuID komokuID, ClickControlType clickControl, Control referButton, DialogResult dialogResult, string initializeCode)
        {
            // Values are stored as given with no checks, so a null referButton or initializeCode
            // passes straight through.
            this.KomokuID = komokuID;
            this.ClickControl = clickControl;
            this.ReferButton = referButton;
            this.DialogResult = dialogResult;
            this.InitializeCode = initializeCode;
        }

        /// <summary>参照する項目</summary>
        public KomokuID KomokuID { get; private set; }

        /// <summary>参照を開いた操作の種類</summary>
        public ClickControlType ClickControl { get; private set; }

        /// <summary>参照画面の位置の基準にするボタン</summary>
        public Control ReferButton { get; private set; }

        /// <summary>参照画面の結果</summary>
        public DialogResult DialogResult { get; set; }

        /// <summary>参照画面で最初に選ぶコード</summary>
        public string InitializeCode { get; set; }
    }
}
