/*
 * A picker dialog lists candidate zoom destinations in a single list view and hands the user's
 * choice back through SelectedItem. The candidates are department groups and departments, remarks,
 * program ids, or masters to register. The caller fills the list that matches SelectType and may
 * preset SelectedItem before showing the dialog. OnLoad then calls InitializeDialog, which
 * rebuilds the columns and rows for that type, resizes the list and the form to fit, and
 * preselects the row matching the preset item. Confirming by the OK button, Enter or a left
 * double-click copies the selected row's Tag into SelectedItem, and OnClosing refuses an OK close
 * while SelectedItem is still null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.UITools;
using TORMETO.BaseFramework.Menu;
using TORMETO.Acc.ClCommon;
using TORMETO.Controls;

namespace TORMETO.Acc.UIParts.Dialogs
{
	/// <summary>ズーム先の選択ダイアログです</summary>
	public class AccZoomTargetSelectDialog : TormetoDialog
	{
		/// <summary>
		/// The Master type uses the master title and label pair, and every other type uses the zoom
		/// pair; the closing prompt always uses TitleZoom.
		/// </summary>
		const string TitleZoom = "ズーム先の選択";
		const string TitleMaster = "登録マスターの選択";
		const string LabelCaptionZoom = "ズーム先(&Z):";
		const string LabelCaptionMaster = "登録マスター(&M):";

        /// <summary>
        /// Both are read from clientProcess.CallReceiver in the constructor; the collation orders
        /// master entries and the menu config turns program ids into captions.
        /// </summary>
        DatabaseCollationType m_Collation;
        MenuConfig m_MenuConfig;

        private IContainer components;
        private TormetoLabel Label;
        private TormetoListView ListView;

        /// <summary>
        /// AccZoomTargetSelectDialogのコンストラクタです。
        /// </summary>
        /// <param name="clientProcess">IClientProcess。</param>
        public AccZoomTargetSelectDialog( IClientProcess clientProcess )
            : base()
		{
			// デザイナ サポートに必要です。
			InitializeComponent();

            // Every list starts empty, so InitializeDialog can walk them even when the caller
            // fills only the one for the current SelectType.
            BuItemList = new List<BEBu>();
            BuGroupItemList = new List<BEBuGroup>();
            RemItemList = new List<string>();
            ZoomTargetMasterItems = new List<ZoomTargetMasterItem>();
            m_Collation = clientProcess.CallReceiver.Collation;
            m_MenuConfig = clientProcess.CallReceiver.MenuConfig;
            ProgramIdList = new List<string>();
		}

        #region プロパティ

        /// <summary>
        /// ズーム先となる部門のリストを取得します。(部門ズームでのみ利用)
        /// </summary>
        public List<BEBu> BuItemList { get; private set; }

        /// <summary>
        /// ズーム先となる部門グループのリストを取得または設定します。(部門ズームでのみ利用)
        /// </summary>
        public List<BEBuGroup> BuGroupItemList { get; set; }

        /// <summary>
        /// ズーム先となる摘要のリストを取得します。(摘要ズームでのみ利用)
        /// </summary>
        /// <remarks>
        /// 現在の実装では摘要のズーム先は摘要のみであるため、
        /// 摘要ズームにのみ利用可能としています。
        /// </remarks>
        public List<string> RemItemList { get; private set; }

        /// <summary>
        /// ズーム先の種類を表す <see cref="ZoomTargetType"/> を取得または設定します。
        /// </summary>
        public ZoomTargetType SelectType { get; set; }

        /// <summary>
        /// 選択されたズーム先を表すプロパティを取得または設定します。
        /// </summary>
        public object SelectedItem { get; set; }

        /// <summary>
        /// ズーム先となるマスターのリストを取得します。
        /// </summary>
        /// <remarks>
        /// マスター一覧ズームでのみ利用可能です。
        /// </remarks>
        public List<ZoomTargetMasterItem> ZoomTargetMasterItems { get; private set; }

        /// <summary>
        /// ズーム先となるプログラムIDのリストを取得します。
        /// </summary>
        public List<string> ProgramIdList { get; private set; }

        #endregion

        // 初期データを一覧に表示する
		private void InitializeDialog()
		{
            // 一覧表示の初期化
			this.ListView.Columns.Clear();
			this.ListView.Items.Clear();

			ColumnHeader column = null;
			ListViewItem listItem = null;

			// Stays 0 when no preset item matches, so the first row is selected by default.
			int index = 0;
			switch( this.SelectType )
			{
			case ZoomTargetType.Bu:
				// 表示項目
				this.Text = TitleZoom;
				this.Label.Text = LabelCaptionZoom;
				column = new ColumnHeader();
				this.ListView.Columns.Add( column );
				column = new ColumnHeader();
				this.ListView.Columns.Add( column );

                // 部門グループ
                int row = 0;
                // Groups are added before departments and row keeps counting across both loops, so
                // a department's row is offset by the group count; with 3 groups, a match on the
                // second department gives index 4. Matching compares Id values, not references.
                BEBuGroup selectedBuGroup = SelectedItem as BEBuGroup;
                this.BuGroupItemList.ForEach( buGroup =>
                {
                    listItem = new ListViewItem( new string[] { buGroup.Code, buGroup.Name } );
                    listItem.Tag = buGroup;
                    this.ListView.Items.Add( listItem );
                    if( selectedBuGroup != null && buGroup.Id == selectedBuGroup.Id )
                    {
                        index = row;
                    }
                    row++;
                } );

                // 部門
                BEBu selectedBu = SelectedItem as BEBu;
                this.BuItemList.ForEach( bu =>
                {
                    listItem = new ListViewItem( new string[] { bu.Code, bu.Name } );
                    listItem.Tag = bu;
                    this.ListView.Items.Add( listItem );
                    if( selectedBu != null && bu.Id == selectedBu.Id )
                    {
                        index = row;
                    }
                    row++;
                } );
				break;
			case ZoomTargetType.Rem:
				// 表示項目
				this.Text = TitleZoom;
				this.Label.Text = LabelCaptionZoom;
				column = new ColumnHeader();
				this.ListView.Columns.Add( column );

                // Each remark string is both the displayed text and the Tag, so the Tag returned
                // on OK is the string itself.
                this.RemItemList.ForEach( item =>
				{
					// 一覧の表示
					listItem = new ListViewItem( new string[] { item } );
					listItem.Tag = item;
					this.ListView.Items.Add( listItem );
				} );

				// 選択されているアイテムのインデックスを求める
				string rem = this.SelectedItem as string;
				if( rem != null )
				{
					// Rows map one to one onto RemItemList, so the list index is the row index;
					// FindIndex returns -1 when the remark is absent, and Math.Max turns that into
					// row 0.
					index = Math.Max( 0, this.RemItemList.FindIndex( target => target == rem ) );
				}
				break;
			case ZoomTargetType.Program:
				// 表示項目
				this.Text = TitleZoom;
				this.Label.Text = LabelCaptionZoom;
				column = new ColumnHeader();
				this.ListView.Columns.Add( column );

				// Ids with no menu node are skipped, so row positions can differ from
				// ProgramIdList positions; this is why the preselect search below scans the row
				// Tags instead of the list.
				this.ProgramIdList.ForEach( item =>
				{
					IMenuNode node = m_MenuConfig.FindMenuNode( menuNode => menuNode.ProgramId == item );
					if( node != null )
					{
						// 一覧の表示
						listItem = new ListViewItem( new string[] { node.Caption } );
						listItem.Tag = item;
						this.ListView.Items.Add( listItem );
					}
				} );

				// 選択されているアイテムのインデックスを求める
				string id =this.SelectedItem as string;
				if ( id != null )
				{
					for( int i = 0; i < this.ListView.Items.Count; i++ )
					{
						if( ( this.ListView.Items[i].Tag as string ) == id )
						{
							index = i;
							break;
						}
					}
				}
				break;
			case ZoomTargetType.Master:
				this.Text = TitleMaster;
				this.Label.Text = LabelCaptionMaster;

				// Only master mode shows a header; the designer hides it for every other type.
				this.ListView.HeaderStyle = ColumnHeaderStyle.Nonclickable;

				// 表示項目
				column = new ColumnHeader();
				column.Text = "マスター";
				this.ListView.Columns.Add( column );
				column = new ColumnHeader();
				column.Text = "状態";
				this.ListView.Columns.Add( column );
				column = new ColumnHeader();
				column.Text = "対象マスター";
				this.ListView.Columns.Add( column );

				// 並び順を整える
				this.ZoomTargetMasterItems.Sort( new ZoomTargetMasterItemCompare( this.m_Collation ) ); 

				this.ZoomTargetMasterItems.ForEach( item =>
				{
					// A MasterType value not handled by this switch leaves the first column empty.
					string masterName = string.Empty;
					switch( item.MasterType )
					{
					case MasterType.Kmk:
						masterName = "勘定科目";
						break;
					case MasterType.Hojo:
						masterName = "補助科目";
						break;
					case MasterType.Bu:
						masterName = "部門";
						break;
					case MasterType.Rem:
						masterName = "摘要";
						break;
					case MasterType.Auto:
						masterName = "自動仕訳";
						break;
					case MasterType.Reserve:
						masterName = "予約伝票";
						break;
					case MasterType.AllocationPattern:
						masterName = "配賦パターン";
						break;
					}

					string state = item.IsNew ? "新規" : "修正";
					// New entries show no target, and existing ones show the code and name joined
					// by an ideographic space (U+3000).
					string targetCode = item.IsNew ? string.Empty :
						item.Code + "\u3000" + item.Name;

					// 一覧の表示
					listItem = new ListViewItem( new string[] { masterName, state, targetCode } );
					listItem.Tag = item;
					this.ListView.Items.Add( listItem );
				} );
				break;
			// An unhandled SelectType returns before sizing and preselection, leaving an empty
			// list with no columns.
			default:
				return;
			}

			// カラム幅の調整を行う
			this.ListView.AutoResizeColumns( ColumnHeaderAutoResizeStyle.HeaderSize );
			int nAdjustmentSize = 0;
			int formWidth = this.ListView.Width + 4;
            foreach( ColumnHeader columnHeader in this.ListView.Columns )
            {
                nAdjustmentSize += columnHeader.Width;
            }
            if( nAdjustmentSize < 200 )
            {
                nAdjustmentSize = 200;
            }
			this.ListView.Width = nAdjustmentSize + 4;
            this.Width = this.Width + ( this.ListView.Width - formWidth );

            // 初期選択状態を反映
            if( this.ListView.Items.Count > index )
            {
                this.ListView.Items[index].Focused = true;
                this.ListView.Items[index].Selected = true;
                this.ListView.Items[index].EnsureVisible();
            }
		}

		// コントロールの初期化
		protected override void OnLoad( EventArgs e )
		{
			// 親にイベントを送信
			base.OnLoad( e );

			// 選択リストの作成する
			InitializeDialog();
		}

		// Okボタンが押された
		protected override void ClickOkButton()
		{
			// 選択された項目を設定
			if( this.ListView.SelectedIndices.Count == 1 )
			{
				// Only a single selected row replaces SelectedItem; with no selection, a preset
				// SelectedItem is kept and returned as the result.
				this.SelectedItem = this.ListView.SelectedItems[0].Tag;
			}
			base.ClickOkButton();
		}

		// キーが押された
        protected override bool ProcessDialogKey( Keys keyData )
		{
			// Enterで確定
            if( keyData == Keys.Return && this.ListView.ContainsFocus )
			{
				// Enter inside the list goes through the same OK path, and base.ProcessDialogKey
				// still runs afterwards.
				this.ButtonOK.PerformClick();
			}

            return base.ProcessDialogKey( keyData );
		}

		// 画面が閉じられる直前
        protected override void OnClosing(CancelEventArgs e)
		{
			// データが選択されていない場合は閉じない
			if( this.SelectedItem == null && this.DialogResult == DialogResult.OK )
			{
				// 選択を促すメッセージを表示する
                TormetoMessageBox.Show(
                    this, "ズーム先が選択されていません。", TitleZoom,
					MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk );
                // Cancelling keeps the dialog open and skips base.OnClosing. The check applies
                // only to an OK result, so Cancel always closes.
                e.Cancel = true;
				return;
			}

			// 親にイベントを送信
			base.OnClosing( e );
		}

		// リストの選択が変更された
        private void ListView_SelectedIndexChanged(object sender, EventArgs e)
		{
			// OKボタンの状態を、アイテムが選択されているかで切り替える
			this.ButtonOK.Enabled = this.ListView.SelectedIndices.Count > 0;
		}

		// リストがダブルクリックされた
		private void ListView_MouseDoubleClick( object sender, MouseEventArgs e )
		{
			// ダブルクリックした時にOKに戻して処理するようにする
			if( e.Button == MouseButtons.Left )
			{
				// A left double-click reuses the OK path, so the Tag copy and the close validation
				// apply as they do for the button.
				this.ButtonOK.PerformClick();
			}
		}

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose( bool disposing )
		{
			// components is not assigned anywhere in this class, so the null check keeps disposal
			// from failing.
			if( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード

		/// <summary>
		/// The title and label start in zoom mode and are overwritten by InitializeDialog on load;
		/// MultiSelect is off, so at most one row can be selected.
		/// </summary>
		private void InitializeComponent()
		{
			this.Label = new TormetoLabel();
			this.ListView = new TormetoListView();
			this.SuspendLayout();
			// 
			// ButtonOK
			// 
			this.ButtonOK.Location = new Point( 149, 257 );
			this.ButtonOK.TabIndex = 2;
			this.ButtonOK.Text = "選択(F5)";
			// 
			// ButtonCancel
			// 
			this.ButtonCancel.Location = new Point( 227, 257 );
			this.ButtonCancel.TabIndex = 3;
			// 
			// ButtonHelp
			// 
			this.ButtonHelp.Location = new Point( 227, 266 );
			// 
			// Label
			// 
			this.Label.Location = new Point( 9, 9 );
			this.Label.Name = "Label";
			this.Label.Size = new Size( 120, 20 );
			this.Label.TabIndex = 0;
			this.Label.Text = LabelCaptionZoom;
			// 
			// ListView
			// 
			this.ListView.FullRowSelect = true;
			this.ListView.HeaderStyle = ColumnHeaderStyle.None;
			this.ListView.HideSelection = false;
			this.ListView.Location = new Point( 12, 32 );
			this.ListView.MultiSelect = false;
			this.ListView.Name = "ListView";
			this.ListView.Size = new Size( 286, 210 );
			this.ListView.SortMarkEnabled = true;
			this.ListView.TabIndex = 1;
			this.ListView.UseCompatibleStateImageBehavior = false;
			this.ListView.View = View.Details;
			this.ListView.MouseDoubleClick += new MouseEventHandler( this.ListView_MouseDoubleClick );
			this.ListView.SelectedIndexChanged += new EventHandler( this.ListView_SelectedIndexChanged );
			// 
			// AccZoomTargetSelectDialog
			// 
			this.AutoScaleDimensions = new SizeF( 6F, 12F );
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size( 311, 300 );
			this.Controls.Add( this.Label );
			this.Controls.Add( this.ListView );
			this.HelpVisible = false;
			this.Name = "AccZoomTargetSelectDialog";
			this.OkText = "選択";
			this.StatusBarVisible = false;
			this.Text = TitleZoom;
			this.Controls.SetChildIndex( this.ButtonCancel, 0 );
			this.Controls.SetChildIndex( this.ButtonOK, 0 );
			this.Controls.SetChildIndex( this.ListView, 0 );
			this.Controls.SetChildIndex( this.Label, 0 );
			this.Controls.SetChildIndex( this.ButtonHelp, 0 );
			this.ResumeLayout( false );
		}

		#endregion

        /// <summary>
        /// Orders entries by MasterType, then puts new entries before existing ones, then compares
        /// Code and then Name with the collation-aware StringTool.Compare.
        /// </summary>
        private class ZoomTargetMasterItemCompare : IComparer<ZoomTargetMasterItem>
		{
			private DatabaseCollationType m_Collation;
			public ZoomTargetMasterItemCompare( DatabaseCollationType collation )
			{
				m_Collation = collation;
			}

			#region IComparer<ZoomTargetMasterItem> メンバ

			public int Compare( ZoomTargetMasterItem x, ZoomTargetMasterItem y )
			{
				int ret = 0;
				// The difference of the underlying enum values gives the sign for ordering by
				// master type.
				ret = x.MasterType - y.MasterType;
				if( ret != 0 )
				{
					return ret;
				}
				// For two entries of the same type where only one is new, the new one sorts first;
				// two existing entries fall through to Code and then Name.
				if( x.IsNew && !y.IsNew )
				{
					return -1;
				}
				if( !x.IsNew && y.IsNew )
				{
					return 1;
				}
				ret = StringTool.Compare( x.Code, y.Code, m_Collation );
				if( ret != 0 )
				{
					return ret;
				}
				ret = StringTool.Compare( x.Name, y.Name, m_Collation );
				return ret;
			}
			#endregion
		}
	}

	/// <summary>
	/// マスター追加先の情報を管理するクラスです
	/// </summary>
	public class ZoomTargetMasterItem
	{
		/// <summary>
		/// 追加の場合true
		/// </summary>
		public bool IsNew { get; set; }
		/// <summary>
		/// コード
		/// </summary>
		public string Code { get; set; }
		/// <summary>
		/// 名称
		/// </summary>
		public string Name { get; set; }
		/// <summary>
		/// Id
		/// </summary>
		public int Id { get; set; }
		/// <summary>
		/// 対象マスター
		/// </summary>
		public MasterType MasterType { get; set; }

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public ZoomTargetMasterItem()
		{
			// The defaults mark an item as new with an empty code and name; InitializeDialog shows
			// such an item as 新規 with an empty target column.
			this.IsNew = true;
			this.Code = string.Empty;
			this.Name = string.Empty;
		}
	}
}
