/*
 * Serves as the list window titled for registering allocation patterns, built on EntityListForm
 * and driven by a ListController that the constructor creates right after the designer layout. The
 * IClientProcess members are plain get/set pairs over the fields below and hold no logic.
 * InitializeControls adds one custom command and a settings menu. The custom command is handled in
 * the OnCommand and OnUpdateCommandUI overrides by comparing against the stored command item by
 * reference. The settings menu item instead calls the controller directly from its click handler.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using TORMETO.BaseFramework;
using TORMETO.UITools;
using TORMETO.Controls;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.UIParts;

namespace TORMETO.Acc.Client.Journal.A160
{
	/// <summary>
	/// 配賦パターンの登録のメイン画面の表示を担当するフォームです。
	/// </summary>
	public class MainForm : EntityListForm , IClientProcess
	{
		#region フィールド
		private Guid m_Guid = Guid.Empty;
		IClientCallReceiver m_CallReceiver;
		private string m_ProgramId = string.Empty;
		private string m_CallerId = string.Empty;
		/// <summary>
		/// Created and registered with the CommandManager in InitializeControls; OnCommand and
		/// OnUpdateCommandUI recognise it only by reference equality with this field.
		/// </summary>
		private TormetoCommandItem m_CommandItemBatchModifyPriorKmk;
		private System.ComponentModel.IContainer components;
		#endregion

		#region IClientProcess メンバ

		/// <summary>
		/// クライアント呼出受信インターフェースを取得します。
		/// </summary>
		/// <remarks>
		/// 他のクライアントに受信先として使用されるクライアントプロセスのコールレシーバを取得します。
		/// </remarks>
		public IClientCallReceiver CallReceiver
		{
			set { m_CallReceiver = value; }
			get { return m_CallReceiver; }
		}

		/// <summary>
		/// 呼出し元プロセスを取得または設定します。
		/// </summary>
		/// <remarks>
		/// 他のクライアントから呼び出されたクライアントプロセスの呼出し元のプロセスを表す文字列が取得されます。
		/// また他のクライアントを呼び出す際に、呼出し元のプロセスを表す文字列もセットできます。
		/// </remarks>
		public string CallerId
		{
			set { m_CallerId = value; }
			get { return m_CallerId; }
		}

		/// <summary>
		/// クライアントプロセスのGuidを取得または設定します。
		/// </summary>
		public Guid ClientGuid
		{
			set { m_Guid = value; }
			get { return m_Guid; }
		}

		/// <summary>
		/// プログラムIDを取得または設定します。
		/// </summary>
		public string ProgramId
		{
			set { m_ProgramId = value; }
			get { return m_ProgramId; }
		}
		#endregion

		#region	コンストラクタ

		/// <summary>
		/// 配賦パターンの登録のメイン画面の表示を担当するフォームクラスのコンストラクタです。
		/// </summary>
		public MainForm()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			// Runs after InitializeComponent and hands the form to the controller; the typed
			// Controller property below casts back to ListController, so this is the instance
			// every later controller call reaches.
			this.Controller = new ListController(this);

            //コマンドパネル、メニュー
            this.InitializeControls();
		}
		#endregion

		/// <summary>
		/// コマンドパネル、メニューなどを初期化する。
		/// </summary>
		/// <remarks>
		/// コマンドパネル、メニューなどの編集は、このメソッドを同期する事。
		/// </remarks>
		private void InitializeControls()
		{
			// Layout stays suspended while the menus are inserted and resumes with PerformLayout
			// once all items are in place.
			this.MainMenu.SuspendLayout();

            this.m_CommandItemBatchModifyPriorKmk = new TormetoCommandItem();
            this.CommandManager.CommandItems.Add(this.m_CommandItemBatchModifyPriorKmk);

            // IndexOf returns -1 when EditItemNew is not in the drop-down, which makes index 0 and
            // puts the new items at the top.
            int index = this.EditMenu.DropDownItems.IndexOf(this.EditItemNew) + 1;
            var menuItem = new ToolStripMenuItem("優先配賦先科目の一括変更(&M)...");
            this.EditMenu.DropDownItems.Insert(index, menuItem);
            this.CommandManager.SetCommandItem(menuItem, this.m_CommandItemBatchModifyPriorKmk);
            var menuItemSeparator = new ToolStripSeparator();
            // The separator is inserted at the same index as the menu item, which pushes the item
            // down one slot; the result is EditItemNew, separator, then the batch-change item.
            this.EditMenu.DropDownItems.Insert(index, menuItemSeparator);

            index = this.MainMenu.Items.IndexOf(this.EditMenu) + 1;
            ToolStripMenuItem settingMenu = new ToolStripMenuItem("設定(&S)");
            // The settings menu goes directly after EditMenu in the main menu bar.
            this.MainMenu.Items.Insert(index++, settingMenu);

            menuItem = new ToolStripMenuItem("配賦仮科目の設定(&K)...");
            // This item is wired to a click handler rather than a command item, so
            // OnUpdateCommandUI never enables or disables it.
            menuItem.Click += new EventHandler(SettingItemAllocationTempKmk_Click);
            settingMenu.DropDownItems.Insert(0, menuItem);

            this.MainMenu.ResumeLayout(false);
			this.MainMenu.PerformLayout();

			// 摘要コード検索ボックスの設定は、コードを流用しているので全角ひらがなのみとする
			if (this.ToolItemCodeSearch.SearchBox != null)
			{
				// Limits the code search box to full-width kana with at most 4 characters.
				this.ToolItemCodeSearch.SearchBox.AllowTextFlags = AllowTextFlags.ZenKanaOnly;
				this.ToolItemCodeSearch.SearchBox.LimitLength = 4;
				// ImeModeを指定するとDenyCharsを指定してもスペースは入力されてしまう
				this.ToolItemCodeSearch.SearchBox.ImeMode = System.Windows.Forms.ImeMode.Off;
				// スペースを入力不可とする
				this.ToolItemCodeSearch.SearchBox.DenyChars = new char[] { ' ' };
			}

			// マスタ登録の「コードの一致する行へ移動します」ボタンを非表示とする
			this.ToolItemCodeSearch.AdvancedButtonVisible = false;
		}

		#region プロパティ
        /// <summary>
        /// コントローラを取得または設定します。
        /// </summary>
        /// <remarks>
        /// MVC設計の場合、外部から参照されます。
        /// </remarks>
        public new ListController Controller
        {
            set { base.Controller = value; }
            // The cast succeeds because the constructor stores a ListController; assigning any
            // other controller type to base.Controller would make this getter throw
            // InvalidCastException.
            get { return (ListController)base.Controller; }
        }

		/// <summary>
		/// 行の削除処理を行います。
		/// </summary>
		/// <remarks>
		/// 削除するのに時間がかかるため、カーソルをWaitCursorにする。
		/// </remarks>
		protected override void OnEditDelete()
		{
			this.Cursor = Cursors.WaitCursor;
			base.OnEditDelete();
			this.Cursor = Cursors.Default;
		}

		/// <summary>
		/// 詳細画面の確認状態を取得します。
		/// </summary>
		protected override bool DetailState
		{
			// True only when exactly one row is selected; zero or several selected rows give
			// false.
			get { return (this.SelectedListEntitiesCount == 1); }
		}

        /// <summary>
        /// 仮科目設定ボタンクリック時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SettingItemAllocationTempKmk_Click(object sender, EventArgs e)
        {
            Controller.ShowAllocationTempKmkSettingDialog();
        }

        protected override void OnCommand(TormetoCommandItem commandItem)
        {
            // The base class handles its own commands first; the batch change is checked
            // afterwards by reference.
            base.OnCommand(commandItem);
            if (commandItem == this.m_CommandItemBatchModifyPriorKmk)
            {
                this.Controller.BatchModifyPriorKmk();
            }
        }

        protected override void OnUpdateCommandUI(TormetoCommandItem commandItem)
        {
            base.OnUpdateCommandUI(commandItem);
            if (commandItem == this.m_CommandItemBatchModifyPriorKmk)
            {
                // Enabled whenever the list holds at least one entity, regardless of selection; an
                // empty list disables the menu item.
                commandItem.Enabled = this.ListEntitiesCount > 0;
            }
        }
        #endregion

        #region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are released only on an explicit Dispose, not during
			// finalization.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
            this.PanelDisplay.SuspendLayout();
            this.SplitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // FunctionBar
            // 
            this.FunctionBar.Location = new System.Drawing.Point(0, 461);
            this.FunctionBar.Size = new System.Drawing.Size(784, 24);
            // 
            // PanelDisplay
            // 
            this.PanelDisplay.Size = new System.Drawing.Size(784, 0);
            // 
            // LabelDisplay
            // 
            this.LabelDisplay.Size = new System.Drawing.Size(784, 0);
            //
            // SplitContainer
            //
            this.SplitContainer.Location = new System.Drawing.Point(0, 71);
            this.SplitContainer.Panel1Collapsed = true;
            this.SplitContainer.Size = new System.Drawing.Size(784, 390);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 512);
            this.CodeSearchSupport = true;
            this.ListItemSettingsSupport = false;
            this.MinimumSize = new System.Drawing.Size(600, 550);
            this.Name = "MainForm";
            this.SearchCode = "";
            this.Text = "配賦パターンの登録";
            this.ViewPatternsSupport = false;
            this.Controls.SetChildIndex(this.FunctionBar, 0);
            this.Controls.SetChildIndex(this.PanelDisplay, 0);
            this.Controls.SetChildIndex(this.SplitContainer, 0);
            this.PanelDisplay.ResumeLayout(false);
            this.SplitContainer.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
            
		}
		#endregion
		#endregion
	}
}
