/*
 * A list form that attaches its own ListController, restricts its code search box, and holds the
 * identity values an IClientProcess host assigns to it. The constructor runs designer setup first,
 * then attaches the controller, then adjusts the search box. The detail area is shown only while
 * exactly one list entity is selected.
 */
using System;
using System.Windows.Forms;

using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.UITools;

using TORMETO.Services;

namespace TORMETO.Acc.Client.Journal.A1G0
{
    /// <summary>
    /// メイン
    /// </summary>
    public partial class MainForm : EntityListForm, IClientProcess
    {
        #region IClientProcess

        /// <summary>
        /// The four IClientProcess values start as Guid.Empty, empty strings and a null receiver,
        /// and change only through the matching property setters below.
        /// </summary>
        private Guid m_Guid = Guid.Empty;

        private string m_ProgramId = string.Empty;

        private IClientCallReceiver m_CallReceiver;

        private string m_CallerId = string.Empty;

        #endregion

        public MainForm()
        {
            InitializeComponent();
            // The controller is set between designer setup and InitializeControls, and the typed
            // Controller property below casts base.Controller back to ListController.
            Controller = new ListController(this);
            InitializeControls();
        }

        /// <summary>
        /// Hides the base property behind a typed view; the getter's cast throws
        /// InvalidCastException if base.Controller has been set to another controller type.
        /// </summary>
        public new ListController Controller
        {
            get
            {
                return (ListController)base.Controller;
            }
            set
            {
                base.Controller = value;
            }
        }

        /// <summary>
        /// 明細エリアの表示状態を取得
        /// </summary>
        protected override bool DetailState
        {
            // 選択件数が1件の場合のみ明細を表示
            get { return 1 == this.SelectedListEntitiesCount; }
        }

        /// <summary>
        /// コントロールの初期化処理
        /// </summary>
        private void InitializeControls()
        {
            var codeSearchBox = this.ToolItemCodeSearch.SearchBox;
            // SearchBox may be null, in which case the input limits are skipped and only the
            // advanced button is hidden.
            if (codeSearchBox != null)
            {
                //    英数字で入力してください。
                codeSearchBox.AllowTextFlags = TORMETO.Controls.AllowTextFlags.ASCII;
                //    検索可能桁数の設定
                codeSearchBox.LimitLength = 4;

                codeSearchBox.ImeMode = ImeMode.Off;
                codeSearchBox.DenyChars = new char[] { ' ' }; // 検索時の連続スペース検索の回避
            }


            this.ToolItemCodeSearch.AdvancedButtonVisible = false;
        }

        #region IClientProcess メンバ

        /// <summary>
        /// このプロセスが配列されているクラスィーアントの内部ID
        /// </summary>
        public Guid ClientGuid
        {
            get { return m_Guid; }
            set { m_Guid = value; }
        }

        /// <summary>
        /// プログラムＩＤ
        /// </summary>
        public string ProgramId
        {
            get { return m_ProgramId; }
            set { m_ProgramId = value; }
        }

        /// <summary>
        /// フレームから提供されるコールバックインターフェイス
        /// </summary>
        public IClientCallReceiver CallReceiver
        {
            get { return m_CallReceiver; }
            set { m_CallReceiver = value; }
        }

        /// <summary>
        /// ProcessManager.Spawn の引数のひとつで、Spawn の引数に記載された値そのままであるとする。
        /// </summary>
        public string CallerId
        {
            get { return m_CallerId; }
            set { m_CallerId = value; }
        }

        #endregion
    }
}
