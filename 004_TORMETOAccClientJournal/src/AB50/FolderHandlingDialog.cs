/*
 * Shows a list of file entries grouped by EB data format, lets the user pick one row, and passes
 * that row's Tag to a controller whose return value becomes the dialog result. The controller is
 * built in the constructor with a reference back to this dialog. On load it reads bank names
 * before the list is filled. Column clicks re-sort through a collation-aware sorter, and the OK
 * button is enabled only while a row is selected.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.UITools;

namespace TORMETO.Acc.Client.Journal.AB50
{
	public class FolderHandlingDialog : TormetoDialog
	{
		private readonly DatabaseCollationType m_Collation;
		private FolderHandlingController m_Controller;
		private IContainer components;
		private TormetoListView ListViewFileInformation;
		private ColumnHeader ColumnHeaderDateTime;
		private ColumnHeader ColumnHeaderBankName;

		public Dictionary<EBDataFormatType, int> ListViewGroupDictionary
		{
			get;
			private set;
		}

		public bool IsDeletedFile => m_Controller.IsDeletedFile;

		public bool ButtonOKEnabled
		{
			set => ButtonOK.Enabled = value;
		}

		public FolderHandlingDialog(ClientProcessInfo clientInfo, List<EBFileInformation> fileInfoList)
		{
			InitializeComponent();
			ControlTool.ScaleByDpi(ListViewFileInformation);
			m_Collation = clientInfo.Collation;
			m_Controller = new FolderHandlingController(this,clientInfo, fileInfoList);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			m_Controller.ReadBankName();
			InitializeListView();
		}

		private void ButtonOK_Click(object sender, EventArgs e)
		{
			// Index 0 is only reached while a row is selected, because the OK button is disabled
			// when the selection is empty and MultiSelect is false.
			DialogResult = m_Controller.Execute(ListViewFileInformation.SelectedItems[0].Tag);
		}

		private void InitializeListView() {
			// The sorter is set before items are added, so rows are inserted already ordered by
			// column 0 ascending.
			var comparer = new ListViewSorter(m_Collation);
			ListViewFileInformation.ListViewItemSorter = comparer;
			ListViewFileInformation.BeginUpdate();

			//EBFormat種類ごとに、Groupを作る
			ListViewFileInformation.Groups.AddRange(new []{
				new ListViewGroup(EBDataFormatTypeEx.ToStringEx(EBDataFormatType.ZENGIN)){Tag=EBDataFormatType.ZENGIN},
				new ListViewGroup(EBDataFormatTypeEx.ToStringEx(EBDataFormatType.ZEDI)){Tag=EBDataFormatType.ZEDI},
				new ListViewGroup(EBDataFormatTypeEx.ToStringEx(EBDataFormatType.ANSER)){Tag=EBDataFormatType.ANSER},
			});
			//EBFormat=>ListViewGroup配列インデックス　の辞書を作っておく
			ListViewGroupDictionary = new Dictionary<EBDataFormatType, int>();
			// These indexes follow the AddRange order above, so reordering or adding groups means
			// updating these lines to match.
			ListViewGroupDictionary.Add((EBDataFormatType)ListViewFileInformation.Groups[0].Tag, 0);
			ListViewGroupDictionary.Add((EBDataFormatType)ListViewFileInformation.Groups[1].Tag, 1);
			ListViewGroupDictionary.Add((EBDataFormatType)ListViewFileInformation.Groups[2].Tag, 2);

			SetListViewItems();
			// Shows the sort mark for column 0 ascending, matching the sorter's starting state.
			ListViewFileInformation.SetMarking(0, SortOrder.Ascending);
			ListViewFileInformation.EndUpdate();
		}
		/// <summary>
		/// Clears and rebuilds every row from the controller, using the groups created in
		/// InitializeListView.
		/// </summary>
		public void SetListViewItems()
		{
			ListViewFileInformation.Items.Clear();
			ListViewFileInformation.Items.AddRange(
				m_Controller.CreateListViewItems(ListViewFileInformation.Groups));
		}

		private void ListViewFileInformation_SelectedIndexChanged(object sender, EventArgs e)
		{
            this.ButtonOK.Enabled = ((ListView)sender).SelectedIndices.Count > 0;
		}

		private void ListViewFileInformation_ColumnClick(object sender, ColumnClickEventArgs e) {
			var sorter = ((ListView)sender).ListViewItemSorter as ListViewSorter;
			// Setting the same column again reverses the order; setting a different column sorts
			// it ascending.
			sorter.ColumnIndex = e.Column;
			ListViewFileInformation.Sort();
			ListViewFileInformation.SetMarking(e.Column, sorter.Order);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ListViewFileInformation = new TormetoListView();
			ColumnHeaderDateTime = new ColumnHeader();
			ColumnHeaderBankName = new ColumnHeader();
			SuspendLayout();
			ButtonOK.Enabled = false;
			ButtonOK.Location = new System.Drawing.Point(240, 309);
			ButtonOK.Text = "削除(F5)";
			ButtonOK.Click += new EventHandler(ButtonOK_Click);
			ButtonCancel.Location=new System.Drawing.Point(318,309);
			ButtonCancel.Text = "閉じる";
			ButtonHelp.Location=new System.Drawing.Point(318,309);
			ListViewFileInformation.Columns.AddRange(new ColumnHeader[]{ColumnHeaderDateTime,ColumnHeaderBankName});
			ListViewFileInformation.DeactiveSelectionBackColor=System.Drawing.Color.Empty;
			ListViewFileInformation.FullRowSelect=true;
			ListViewFileInformation.HideSelection=false;
			ListViewFileInformation.ImeMode=ImeMode.Disable;
			ListViewFileInformation.Location=new System.Drawing.Point(9, 9);
			ListViewFileInformation.Margin=new System.Windows.Forms.Padding(0,0,3,0);
			ListViewFileInformation.MultiSelect=false;
			ListViewFileInformation.Name="ListViewFileInformation";
			ListViewFileInformation.Size=new System.Drawing.Size(381, 288);
			ListViewFileInformation.SortMarkEnabled=true;
			ListViewFileInformation.TabIndex=103;
			ListViewFileInformation.UseCompatibleStateImageBehavior=false;
			ListViewFileInformation.View=View.Details;
			ListViewFileInformation.ColumnClick += new ColumnClickEventHandler(ListViewFileInformation_ColumnClick);
			ListViewFileInformation.SelectedIndexChanged+=new EventHandler(ListViewFileInformation_SelectedIndexChanged);
			ColumnHeaderDateTime.Text="日時";
			ColumnHeaderDateTime.Width=130;
			ColumnHeaderBankName.Text="銀行名(金融機関名)";
			ColumnHeaderBankName.Width=240;
			base.AutoScaleDimensions=new System.Drawing.SizeF(6f, 12f);
			base.AutoScaleMode=System.Windows.Forms.AutoScaleMode.Font;
			base.CancelText="閉じる";
			base.ClientSize=new System.Drawing.Size(402, 343);
			base.Controls.Add(ListViewFileInformation);
			HelpVisible=false;
			base.Name="FolderHandlingDialog";
			base.OkText="削除";
			StatusBarVisible=false;
			Text="EBNext2DX 連携フォルダの管理";
			base.Controls.SetChildIndex(ButtonOK, 0);
			base.Controls.SetChildIndex(ButtonCancel, 0);
			base.Controls.SetChildIndex(ButtonHelp, 0);
			base.Controls.SetChildIndex(ListViewFileInformation, 0);
			ResumeLayout(false);
		}

		//ソートクラス
		private class ListViewSorter : System.Collections.IComparer {
			private int m_ColumnIndex;
			private SortOrder m_Order;
			private DatabaseCollationType m_Collation;
			/// <summary>
			/// For example, with column 0 ascending, setting 0 gives descending, and then setting 1
			/// gives column 1 ascending.
			/// </summary>
			public int ColumnIndex { 
				get  { return m_ColumnIndex; }
				set {
					if (m_ColumnIndex == value) {
						m_Order = ((m_Order == SortOrder.Ascending) ? SortOrder.Descending : SortOrder.Ascending);
					}
					else {
						m_ColumnIndex = value;
						m_Order = SortOrder.Ascending;
					}
				}
			}
			public SortOrder Order {
				get { return m_Order; }
			}
			public ListViewSorter(DatabaseCollationType collation)
			{
				m_Collation=collation;
				// m_ColumnIndex already defaults to 0, so this takes the toggle branch, and
				// m_Order starts as None, so it becomes Ascending.
				ColumnIndex = 0;
			}
			public int Compare(object x, object y) {
				var x1 = x as ListViewItem;
				var y1 = y as ListViewItem;
				// Compares the sub-item text of the current column using the database collation; a
				// descending order negates the result.
				int result = StringTool.Compare(
					x1.SubItems[ColumnIndex].Text, 
					y1.SubItems[ColumnIndex].Text,
					m_Collation);
				
				if (m_Order == SortOrder.Descending) {
					result *= -1;
				}
				return result;
			}
		}

	}
}
