/*
 * Shows an aggregated payment report: the user picks a payment-date range and a due-date range,
 * the results are optionally grouped under a tree of first-key values, and the selected group's
 * rows are drawn in a virtual grid with a footer of totals. The grid has a head, body and foot
 * section with the same named columns. The first column, ColKotei, is a composite whose inner
 * cells (type, due date, payment date, slip number, customer) are rebuilt from saved widths and
 * the current grouping keys. Rows are not stored in the grid: ViewMain_DemandCellData reads each
 * value on demand from ViewDocument.DisplayEntity, which UpdateViewData refills whenever a tree
 * node is selected or a run completes. Column widths go from ReportController.KomokuColumnList
 * into the grid in SetColWidths and back into that list in PutColWidths.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.Pelrinix.UIParts;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Client.Report.H6500
{
	/// <summary>
	/// Report viewer form for the BEH6500 result rows; it gets its documents and conditions through
	/// a ReportController built in the constructor.
	/// </summary>
	public class MainForm : PelrinixReportViewFormBase
	{
		/// <summary>
		/// Designer container that also owns the ReportController's components and is disposed in
		/// Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private TormetoFlowLayoutPanel tormetoFlowLayoutPanel2;
		private TormetoRangeDate RangeDate;
		private TormetoRangeDate RangeDateKijitsu;

		#region Property

		/// <summary>
		/// Narrows the base ViewDocument to this report's type so ReportResult and DisplayEntity
		/// are typed as BEH6500 lists; the cast throws if the base holds a different document type.
		/// </summary>
		internal new ViewDocument ViewDocument
		{
			get
			{
				return (ViewDocument)base.ViewDocument;
			}
		}

		/// <summary>
		/// Typed view of the base ReportController; the setter stores into the base, so both views
		/// always refer to the same controller instance.
		/// </summary>
		internal new ReportController ReportController
		{
			get
			{
				return (ReportController)base.ReportController;
			}
			set
			{
				base.ReportController = value;
			}
		}

		#endregion Property

		/// <summary>
		/// Builds the designer controls first, then the controller, then hooks the date-range
		/// events, because the controller takes the component container and the handlers need the
		/// range controls to exist.
		/// </summary>
		public MainForm()
		{
			this.InitializeComponent();

			// InitializeComponent does not create the container on this form, so it is created
			// here to give the controller a container that Dispose will later release.
			if (this.components == null)
			{
				this.components = new System.ComponentModel.Container();
			}
			// The controller gets this form and the shared container.
			this.ReportController = new ReportController(this, this.components);

			//  コンストラクタやOnLoadに置かないと、入力規則のエラーが表示される
			this.RangeDate.DateChangedFrom += new EventHandler(this.ReCalcValue_Changed);
			this.RangeDate.DateChangedTo += new EventHandler(this.ReCalcValue_Changed);
			this.RangeDateKijitsu.DateChangedFrom += new EventHandler(this.ReCalcValue_Changed);
			this.RangeDateKijitsu.DateChangedTo += new EventHandler(this.ReCalcValue_Changed);
		}

		/// <summary>
		/// 照会画面のプロパティ設定を行います。
		/// </summary>
		protected override void InitializeView()
		{
			//  アプリケーション独自の設定
			base.InitializeView();

			// Head columns are added in a fixed order with ColKotei first, so index 0 of
			// HeadColumns and BodyColumns is ColKotei; SetColWidths and PutColWidths rely on that
			// index. ColKotei gets no cells here because InitializeKoteiColumn fills it later.
			TormetoColumn colKotei = new TormetoColumn("ColKotei");
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(colKotei);
			TormetoColumn colNyukinGaku = new TormetoColumn("ColNyukinGaku");
			TormetoCell cellNyukinGaku = this.CreateCellFixText("NyukinGakuCell", "入金額");
			colNyukinGaku.Cells.Add(cellNyukinGaku);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(colNyukinGaku);
			TormetoColumn colNumber = new TormetoColumn("ColNumber");
			TormetoCell cellNumber = this.CreateCellFixText("NumberCell", "番号");
			colNumber.Cells.Add(cellNumber);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(colNumber);
			TormetoColumn colNyukinDenpyoTekiyo = new TormetoColumn("ColNyukinDenpyoTekiyo");
			TormetoCell cellNyukinDenpyoTekiyo = this.CreateCellFixText("NyukinDenpyoTekiyoCell", "摘要");
			colNyukinDenpyoTekiyo.Cells.Add(cellNyukinDenpyoTekiyo);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(colNyukinDenpyoTekiyo);
			// Each section gets its own SetUserResize call after its columns are added, so head,
			// body and foot are all made user-resizable.
			this.SetUserResize(this.PelrinixInquiryTable.ViewMain.HeadColumns);

			// Body columns repeat the head column names, and their cell names (NyukinGakuCell,
			// NumberCell, NyukinDenpyoTekiyoCell) are the names ViewMain_DemandCellData switches
			// on to supply values.
			colKotei = new TormetoColumn("ColKotei");
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(colKotei);
			colNyukinGaku = new TormetoColumn("ColNyukinGaku");
			cellNyukinGaku = this.CreateCellNumber("NyukinGakuCell");
			colNyukinGaku.Cells.Add(cellNyukinGaku);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(colNyukinGaku);
			colNumber = new TormetoColumn("ColNumber");
			cellNumber = this.CreateCellText("NumberCell");
			colNumber.Cells.Add(cellNumber);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(colNumber);
			colNyukinDenpyoTekiyo = new TormetoColumn("ColNyukinDenpyoTekiyo");
			cellNyukinDenpyoTekiyo = this.CreateCellText("NyukinDenpyoTekiyoCell");
			colNyukinDenpyoTekiyo.Cells.Add(cellNyukinDenpyoTekiyo);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(colNyukinDenpyoTekiyo);
			this.SetUserResize(this.PelrinixInquiryTable.ViewMain.BodyColumns);

			colKotei = new TormetoColumn("ColKotei");
			colKotei.Style = new TormetoColumnStyle(DefaultLabelStyle.ReportTitleForeColor, DefaultLabelStyle.ReportTitleBackColor);
			// KoteiCell1 and KoteiCell2 start empty; InitializeFormItemValues fills their labels
			// to match the rows that UpdateFooter writes.
			var cell1 = CreateCellFixText("KoteiCell1", "");
			cell1.TextHeight = 1;
			colKotei.Cells.Add(cell1);
			var cell2 = CreateCellFixText("KoteiCell2", "");
			cell2.TextLocation = new System.Drawing.PointF(0, 1);
			cell2.TextHeight = 1;
			colKotei.Cells.Add(cell2);
			this.PelrinixInquiryTable.ViewMain.FootColumns.Add(colKotei);
			// NyukinGakuCell1 and NyukinGakuCell2 are the only foot cells that UpdateFootCellValue
			// writes values into.
			colNyukinGaku = new TormetoColumn("ColNyukinGaku");
			var cell3 = CreateCellNumber("NyukinGakuCell1");
			cell3.TextLocation = new System.Drawing.PointF(0, 0);
			cell3.TextHeight = 1;
			colNyukinGaku.Cells.Add(cell3);
			var cell4 = CreateCellNumber("NyukinGakuCell2");
			cell4.TextLocation = new System.Drawing.PointF(0, 1);
			cell4.TextHeight = 1;
			colNyukinGaku.Cells.Add(cell4);
			this.PelrinixInquiryTable.ViewMain.FootColumns.Add(colNyukinGaku);
			colNumber = new TormetoColumn("ColNumber");
			var cell5 = CreateCellNumber("NumberCell1");
			cell5.TextLocation = new System.Drawing.PointF(0, 0);
			cell5.TextHeight = 1;
			colNumber.Cells.Add(cell5);
			var cell6 = CreateCellNumber("NumberCell2");
			cell6.TextLocation = new System.Drawing.PointF(0, 1);
			cell6.TextHeight = 1;
			colNumber.Cells.Add(cell6);
			this.PelrinixInquiryTable.ViewMain.FootColumns.Add(colNumber);
			colNyukinDenpyoTekiyo = new TormetoColumn("ColNyukinDenpyoTekiyo");
			var cell7 = CreateCellNumber("NyukinDenpyoTekiyoCell1");
			cell7.TextLocation = new System.Drawing.PointF(0, 0);
			cell7.TextHeight = 1;
			colNyukinDenpyoTekiyo.Cells.Add(cell7);
			var cell8 = CreateCellNumber("NyukinDenpyoTekiyoCell2");
			cell8.TextLocation = new System.Drawing.PointF(0, 1);
			cell8.TextHeight = 1;
			colNyukinDenpyoTekiyo.Cells.Add(cell8);
			this.PelrinixInquiryTable.ViewMain.FootColumns.Add(colNyukinDenpyoTekiyo);
			this.SetUserResize(this.PelrinixInquiryTable.ViewMain.FootColumns);
		}

		/// <summary>
		/// ツリーのデータを集計結果から構築します。
		/// </summary>
		protected override void UpdateRowCount()
		{
			// The base class updates the row count first; the tree is built only when a first
			// grouping key exists, because the base class does not create these nodes.
			base.UpdateRowCount();

			//  ツリーのデータは別途生成する必要がある
			if (this.ReportController.CurrentCondition.Key1 != KomokuID.None)
			{
				// Reused across iterations and overwritten before each node is added, so its
				// starting value is never shown.
				string editedCode = string.Empty;
				// One tree node per distinct Key1Code among subtotal rows. Example: subtotal rows
				// with codes "001", "001" and "002" give two groups and at most two new nodes.
				foreach (var keyGroup in from be in this.ViewDocument.ReportResult
								   where be.DataKubun == BEH6500.DataKubunType.SubTotal
								   group be by be.Key1Code into g
								   select g)
				{
					// Nodes are keyed by the raw group code, so a code that already has a node is
					// skipped and repeated calls add no duplicates.
					if (this.PelrinixInquiryTable.TreeView.Nodes.ContainsKeyOnBinary(keyGroup.Key) == false)
					{
						string mei1 = keyGroup.First().Key1Mei1;
						// The node label depends on the kind of first key: date keys go through
						// the date editor, department-group keys through the group-code editor
						// with the department digit count, and all other keys through the general
						// code editor with the first name of the group's first row.
						if (this.ReportController.CurrentCondition.Key1 == KomokuID.Date)
						{
							editedCode = KomokuEdit.EditDate(this.ReportController.SysInfo.Nengo, 0, keyGroup.Key);
						}
						else if (this.ReportController.CurrentCondition.Key1 == KomokuID.FormBumonGroup)
						{
							editedCode = KomokuEdit.EditFormBumonGroupCode(this.ReportController.SysInfo.BumonKeta, keyGroup.Key, mei1);
						}
						else
						{
							editedCode = KomokuEdit.EditCode(this.ReportController.CurrentCondition.Key1, this.ReportController.SysInfo, keyGroup.Key, mei1);
						}
						// The visible text is the edited label, while the Tag keeps the raw code;
						// UpdateViewData compares Key1Code against this Tag, not against the
						// label.
						TreeNode node = this.PelrinixInquiryTable.TreeView.Nodes.Add(keyGroup.Key, editedCode);
						node.Tag = keyGroup.Key;
					}
				}
				// The first node is selected only when at least one exists, so an empty result
				// leaves the selection unchanged.
				if (0 < this.PelrinixInquiryTable.TreeView.Nodes.Count)
				{
					this.TreeViewSelectedNode = this.PelrinixInquiryTable.TreeView.Nodes[0];
				}
			}
		}

		/// <summary>
		/// フッタの合計値を描画します。
		/// </summary>
		private void UpdateFooter()
		{
			// With no document there is nothing to total, and the footer is left untouched.
			if (this.ViewDocument == null) return;

			// The grand total comes from the full ReportResult, because DisplayEntity excludes the
			// Total row whenever grouping is on.
			var total = this.ViewDocument.ReportResult.Find(entity => entity.DataKubun == BEH6500.DataKubunType.Total);
			int drawRow = 0;

			if (this.ReportController.CurrentCondition.Key1 != KomokuID.None)
			{
				var subTotal = this.ViewDocument.DisplayEntity.Find(entity => entity.DataKubun == BEH6500.DataKubunType.SubTotal);
				UpdateFootCellValue(subTotal, drawRow++);
			}
			// Called after the optional subtotal, so drawRow is 1 here when grouping is on and 0
			// otherwise.
			UpdateFootCellValue(total, drawRow);
		}

		/// <summary>
		/// Writes one footer line's amount; a missing row (null from Find) leaves that line
		/// unchanged, and row numbers other than 0 or 1 are ignored.
		/// </summary>
		private void UpdateFootCellValue(BEH6500 target, int row)
		{
			if (target == null) return;

			// Formatted with the same GetDisplayString arguments that the body uses for
			// NyukinGakuCell, so footer and body amounts look alike.
			string nyukingaku = ClTool.GetDisplayString(target.Nyukingaku, ClTools.Digit.Null, ClTools.NumericEditType.Plus, false, false);

			switch (row)
			{
				case 0:
					this.PelrinixInquiryTable.ViewMain.SetFootCellValue("NyukinGakuCell1", nyukingaku);
					break;
				case 1:
					this.PelrinixInquiryTable.ViewMain.SetFootCellValue("NyukinGakuCell2", nyukingaku);
					break;
			}
		}

		/// <summary>
		/// 集計結果をもとにViewMainの内容を再構築します。
		/// </summary>
		private void UpdateViewData()
		{
			//  Viewの初期化
			this.PelrinixInquiryTable.ViewMain.DataRowCount = 0;
			// The grid is emptied before the null check, so it stays blank even when there is no
			// document to show.
			this.PelrinixInquiryTable.ViewMain.Rows.Clear();

			if (this.ViewDocument == null) return;

			// Without grouping every result row is shown, including the grand total row. With
			// grouping only the rows whose Key1Code equals the selected node's Tag are shown,
			// minus the grand total, which the footer shows instead.
			if (this.ReportController.CurrentCondition.Key1 == KomokuID.None)
			{
				this.ViewDocument.DisplayEntity = this.ViewDocument.ReportResult;
			}
			else
			{
				// This path needs a selected tree node whose Tag is a string code; UpdateRowCount
				// sets the first node as selected when nodes exist.
				this.ViewDocument.DisplayEntity = (from be in this.ViewDocument.ReportResult
												   where be.Key1Code == (string)this.TreeViewSelectedNode.Tag && be.DataKubun != BEH6500.DataKubunType.Total
												   select be).ToList();
			}

			// The row count and record label change only when there are rows; on an empty list the
			// previous count text stays.
			if (this.ViewDocument.DisplayEntity.Count > 0)
			{
				this.PelrinixInquiryTable.ViewMain.DataRowCount = this.ViewDocument.DisplayEntity.Count - 1;
				// The record count includes only Detail rows, so subtotal and blank separator rows
				// do not add to the number shown.
				this.RecordCount.Text = string.Format("{0}件", this.ViewDocument.DisplayEntity.Count(entity => entity.DataKubun == BEH6500.DataKubunType.Detail));
				this.StatusBar.Update();
			}

			// The view scrolls back to the top and redraws before the footer is filled, so a new
			// selection always starts at its first row.
			this.PelrinixInquiryTable.ViewMain.TabStop = true;
			this.PelrinixInquiryTable.ViewMain.ScrollVertical(false, ScrollChangeType.Top);
			this.PelrinixInquiryTable.ViewMain.UpdateView();
			this.UpdateFooter();
            // Focus goes to the grid when there is no tree, and to the tree when grouping is on,
            // so keyboard navigation starts where the user chooses the next group.
            if (this.ReportController.CurrentCondition.Key1 == KomokuID.None)
			{
				this.PelrinixInquiryTable.ViewMain.Focus();
			}
			else
			{
				this.PelrinixInquiryTable.TreeView.Select();
			}
		}

		#region オーバーライド

		/// <summary>
		/// 画面項目初期化
		/// </summary>
		protected override void InitializeFormItemValues()
		{
			//  日付レンジ
            this.RangeDate.CalendarStyle = this.ReportController.SysInfo.Nengo;
            // Both ranges use the system calendar style and the same first-focus setting, and they
            // are loaded from the current condition: RangeDate from CalcDateFrom and CalcDateTo,
            // RangeDateKijitsu from KijitsuFrom and KijitsuTo.
            this.RangeDate.FirstFocusItem = this.ReportController.InputDateSetting.FirstFocusCondition;
			this.RangeDate.FromIntDate = this.ReportController.CurrentCondition.CalcDateFrom;
			this.RangeDate.ToIntDate = this.ReportController.CurrentCondition.CalcDateTo;
            this.RangeDateKijitsu.CalendarStyle = this.ReportController.SysInfo.Nengo;
            this.RangeDateKijitsu.FirstFocusItem = this.ReportController.InputDateSetting.FirstFocusCondition;
			this.RangeDateKijitsu.FromIntDate = this.ReportController.CurrentCondition.KijitsuFrom;
			this.RangeDateKijitsu.ToIntDate = this.ReportController.CurrentCondition.KijitsuTo;

            // The fixed column is rebuilt on every initialization, because its cell set and order
            // depend on the current Syubetsu and Key3 conditions; this also clears the grid rows.
            InitializeKoteiColumn();

			string kotei1 = string.Empty;
			string kotei2 = string.Empty;
			float textHeight = 0.0f;

			// The footer label and height follow UpdateFooter's layout: one line labelled as the
			// period total without grouping, or two lines (the first-key subtotal, then the period
			// total) with grouping.
			if (this.ReportController.CurrentCondition.Key1 == KomokuID.None)
			{
				this.PelrinixInquiryTable.TreeViewTitle = string.Empty;
				kotei1 = "期 間  合 計";
				textHeight = 1f;
			}
			else
			{
				//  業務固定の記述
				this.PelrinixInquiryTable.TreeViewTitle = ReportController.SysInfo.GetName(ReportController.CurrentCondition.Key1, false);
				// The subtotal label is the first key's category name followed by "計".
				kotei1 = KomokuEdit.EditBunruiId(ReportController.CurrentCondition.Key1, ReportController.SysInfo, true) + "計";
				kotei2 = "期 間  合 計";
				textHeight = 2f;
			}

			// The footer height is set before the labels, so the second label is hidden when the
			// height is 1.
			this.PelrinixInquiryTable.ViewMain.FootTextHeight = textHeight;
			this.PelrinixInquiryTable.ViewMain.FootColumns["ColKotei"].Cells["KoteiCell1"].CellStyle.FixText = kotei1;
			this.PelrinixInquiryTable.ViewMain.FootColumns["ColKotei"].Cells["KoteiCell2"].CellStyle.FixText = kotei2;

		}

		/// <summary>
		/// 画面項目確定処理
		/// </summary>
		protected override void RetrieveFormItemValues()
		{
			//  日付レンジ
			RangeDate.CompleteCurrent();
			// Both ranges are completed and exchanged before their values are read, so the
			// condition receives the values as they are after those calls. RetrieveFormItemValues
			// writes back the same four condition fields that InitializeFormItemValues loads.
			RangeDateKijitsu.CompleteCurrent();

			RangeDate.Exchange();
			RangeDateKijitsu.Exchange();

			ReportController.CurrentCondition.CalcDateFrom = RangeDate.FromIntDate;
			ReportController.CurrentCondition.CalcDateTo = RangeDate.ToIntDate;
			ReportController.CurrentCondition.KijitsuFrom = RangeDateKijitsu.FromIntDate;
			ReportController.CurrentCondition.KijitsuTo = RangeDateKijitsu.ToIntDate;
		}

		/// <summary>
		/// ツリー選択処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		protected override void MainForm_TreeViewAfterSelect(object sender, EventArgs args)
		{
			// Each tree selection rebuilds the grid from the selected node's group.
			this.UpdateViewData();
        }

		/// <summary>
		/// ビュー上での表示が可能になった時に呼び出されます。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		protected override void ViewMain_DemandCellData(object sender, DemandCellEventArgs args)
		{
			//  表示するデータが無ければ何もしない
            if (this.ViewDocument == null || this.ViewDocument.DisplayEntity == null) return;
            // The grid can ask for rows beyond the current list, for example while the view is
            // being reset; those requests are ignored.
            if (args.RowIndex >= this.ViewDocument.DisplayEntity.Count) return;

			BEH6500 entity = this.ViewDocument.DisplayEntity[args.RowIndex];

			// A new row cell is made for every request, so the border and alignment changes below
			// apply only to the cell being supplied now. The cells that use it are the ones inside
			// ColKotei.
			TormetoRowCell hidariCell = new TormetoRowCell(args.Name);
            if (args.Name == "SyubetsuCell")
            {
				args.RowCell = hidariCell;
				// SubTotalBlankRow is a separator row: the fixed cells lose their borders and get
				// no value, and Key2MeiCell_KOTEI, which spans the whole fixed area, shows the
				// second-key heading instead.
				if (entity.DataKubun == BEH6500.DataKubunType.SubTotalBlankRow)
				{
					args.RowCell.CellStyle.BorderSide = CellBorderSide.None;
				}
				else
				{
					args.RowCell.CellStyle.BorderSide = CellBorderSide.All;
					if (entity.Syubetsu == PaymentType.Tegata)
					{
						args.NewValue = this.ReportController.SysInfo.NyukinSyubetsuTegataMei;
					}
					else if (entity.Syubetsu == PaymentType.Densai)
					{
						args.NewValue = this.ReportController.SysInfo.NyukinSyubetsuDensaiMei;
					}
				}
			}
			else if (args.Name == "KijitsuCell")
			{
				args.RowCell = hidariCell;
				if (entity.DataKubun == BEH6500.DataKubunType.SubTotalBlankRow)
				{
					args.RowCell.CellStyle.BorderSide = CellBorderSide.None;
				}
				else
				{
					args.RowCell.CellStyle.BorderSide = CellBorderSide.All;
					// The due date is printed on every row when the third key is the customer
					// code. When the third key is the due date, it is printed only on the first
					// row of each group, so repeated dates are not shown. A zero date is left
					// blank in both cases.
					if ((this.ReportController.CurrentCondition.Key3 == KomokuID.H6500_Tokuisaki_Code ||
						(this.ReportController.CurrentCondition.Key3 == KomokuID.H6500_Kijitsu && entity.IsKey3TopRow)) &&
						entity.Kijitsu != 0)
					{
						args.NewValue = KomokuEdit.EditDate(this.ReportController.SysInfo.Nengo, 1, (int)entity.Kijitsu);
					}
				}
			}
			else if (args.Name == "NyukinbiCell")
			{
				args.RowCell = hidariCell;
				if (entity.DataKubun == BEH6500.DataKubunType.SubTotalBlankRow)
				{
					args.RowCell.CellStyle.BorderSide = CellBorderSide.None;
				}
				else
				{
					args.RowCell.CellStyle.BorderSide = CellBorderSide.All;
					// A zero payment date, as on subtotal rows, is left blank.
					if (entity.Nyukinbi != 0)
					{
						args.NewValue = KomokuEdit.EditDate(this.ReportController.SysInfo.Nengo, 1, (int)entity.Nyukinbi);
					}
				}
			}
			else if (args.Name == "DenpyoNoCell")
			{
				args.RowCell = hidariCell;
				if (entity.DataKubun == BEH6500.DataKubunType.SubTotalBlankRow)
				{
					args.RowCell.CellStyle.BorderSide = CellBorderSide.None;
				}
				else
				{
					args.RowCell.CellStyle.BorderSide = CellBorderSide.All;
					if (entity.DenpyoNo != 0)
						args.NewValue = entity.DenpyoNo;
				}
			}
			else if (args.Name == "TokuisakiKeyCell")
			{
				args.RowCell = hidariCell;
				if (entity.DataKubun == BEH6500.DataKubunType.SubTotalBlankRow)
				{
					args.RowCell.CellStyle.BorderSide = CellBorderSide.None;
				}
				else
				{
					args.RowCell.CellStyle.BorderSide = CellBorderSide.All;
					// Only Detail, Key3SubTotal and Key2SubTotal rows get text here; other row
					// kinds keep a bordered empty cell.
					switch (entity.DataKubun)
					{
						case TORMETO.Pelrinix.BusinessEntity.BEH6500.DataKubunType.Detail:
							// This is the inverse of the due-date rule: the customer is printed on
							// every detail row when grouping by due date, and only on the group's
							// first row when grouping by customer code.
							if (this.ReportController.CurrentCondition.Key3 == KomokuID.H6500_Kijitsu || 
								(this.ReportController.CurrentCondition.Key3 == KomokuID.H6500_Tokuisaki_Code && entity.IsKey3TopRow))
							{
								args.NewValue = KomokuEdit.EditCode(KomokuID.Tokuisaki, this.ReportController.SysInfo, entity.TokuisakiCode, entity.TokuisakiMei1, entity.TokuisakiMei2);
							}
							break;
						// Subtotal labels are centred and bracketed. The third-key label uses the
						// customer-code category name when grouping by customer; otherwise it is
						// the fixed due-date label.
						case TORMETO.Pelrinix.BusinessEntity.BEH6500.DataKubunType.Key3SubTotal:
							args.RowCell.CellStyle.Alignment = System.Drawing.StringAlignment.Center;
							if (this.ReportController.CurrentCondition.Key3 == KomokuID.H6500_Tokuisaki_Code)
							{
								args.NewValue = "【" + KomokuEdit.EditBunruiId(this.ReportController.CurrentCondition.Key3, this.ReportController.SysInfo, true) + "計】";
							}
							else
							{
								args.NewValue = "【期   日   計】";
							}
							break;
						case TORMETO.Pelrinix.BusinessEntity.BEH6500.DataKubunType.Key2SubTotal:
							args.RowCell.CellStyle.Alignment = System.Drawing.StringAlignment.Center;
							args.NewValue = "【" + KomokuEdit.EditBunruiId(this.ReportController.CurrentCondition.Key2, this.ReportController.SysInfo, true) + "計】";
							break;
					}
				}
			}
			else if (args.Name == "Key2MeiCell_KOTEI")
			{
				// Key2MeiCell_KOTEI has no row cell or borders set and gets text only on separator
				// rows, marked with "■". Department groups use the group-code editor; all other
				// second keys use the general code editor.
				if (entity.DataKubun == BEH6500.DataKubunType.SubTotalBlankRow)
				{
					if (this.ReportController.CurrentCondition.Key2 == KomokuID.FormBumonGroup)
					{
						args.NewValue = "■" + KomokuEdit.EditFormBumonGroupCode(this.ReportController.SysInfo.BumonKeta, entity.Key2Code, entity.Key2Mei1);
					}
					else
					{
						args.NewValue = "■" + KomokuEdit.EditCode(this.ReportController.CurrentCondition.Key2, this.ReportController.SysInfo, entity.Key2Code, entity.Key2Mei1);
					}
				}
			}
			else
			{
				// All non-fixed cells stay empty on separator rows.
				if (entity.DataKubun == BEH6500.DataKubunType.SubTotalBlankRow)
				{
					return;
				}

				// The amount uses the shared display formatter, while the number and description
				// are passed as raw values.
				if (args.Name == "NyukinGakuCell")
				{
					args.NewValue = ClTool.GetDisplayString(entity.Nyukingaku, ClTools.Digit.Null, ClTools.NumericEditType.Plus, false, false);
				}
				else if (args.Name == "NumberCell")
				{
					args.NewValue = entity.Number;
				}
				else if (args.Name == "NyukinDenpyoTekiyoCell")
				{
					args.NewValue = entity.Tekiyo;
				}
			}
		}

		/// <summary>
		/// 列のリサイズ
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected override void ViewMain_ColumnUserResized(object sender, ColumnUserResizedEventArgs e)
		{
			// The base handling runs first; this override then keeps the cells inside ColKotei and
			// its spanning heading cell in step with the resize.
			base.ViewMain_ColumnUserResized(sender, e);

			TormetoView view = this.PelrinixInquiryTable.ViewMain;

			// A resize of a single cell in ColKotei changes only its last cell, which is
			// DenpyoNoCell or TokuisakiKeyCell depending on the Key3 order chosen in
			// InitializeKoteiColumn.
			if (e.ResizedTarget == ResizedTarget.Cell)
			{
				if (e.TargetName == "ColKotei")
				{
					TormetoColumn headCol = view.HeadColumns[e.TargetName];
					// A shrink that would take the last head cell below MinColumnWidth is
					// rewritten so the cell ends at width 5. Example: width 40 with a requested
					// change of -38 becomes a change of -35, leaving 5, if MinColumnWidth is more
					// than 2.
					if (headCol.Cells[headCol.Cells.Count - 1].TextWidth + e.IncreasedWidth < MinColumnWidth)
					{
						e.IncreasedWidth = -1 * (headCol.Cells[headCol.Cells.Count - 1].TextWidth - 5);
					}
					headCol.Cells[headCol.Cells.Count - 1].TextWidth += e.IncreasedWidth;

					// The same (possibly adjusted) delta is applied to the body's last cell and to
					// Key2MeiCell_KOTEI, so the separator heading keeps spanning the fixed area.
					TormetoColumn bodyCol = view.BodyColumns[e.TargetName];
					bodyCol.Cells[bodyCol.Cells.Count - 1].TextWidth += e.IncreasedWidth;
					bodyCol.Cells["Key2MeiCell_KOTEI"].TextWidth += e.IncreasedWidth;
				}
			}
			else if (e.ResizedTarget == ResizedTarget.Column)
			{
				// A resize of a whole column widens the spanning heading cell by the raw delta
				// before the shared adjust helpers run on head, body and foot.
				AdjustColumnResize(view.HeadColumns["ColKotei"], e);

				TormetoColumn bodyCol = view.BodyColumns["ColKotei"];
				bodyCol.Cells["Key2MeiCell_KOTEI"].TextWidth += e.IncreasedWidth;
				AdjustColumnResize(bodyCol, e);

				AdjustColumnResizeForFoot(view.FootColumns["ColKotei"], e);
			}
		}

		/// <summary>
		/// Copies saved widths into the grid. Items that name a real column set that column in all
		/// three sections, while the other items are matched by Name to cells inside ColKotei or to
		/// the tree splitter.
		/// </summary>
		protected override void SetColWidths()
		{
			float kotei  = 0;
			// kotei adds up the widths of the inner cells that are applied, and ColKotei and the
			// spanning heading are then set to that sum.
			foreach (KomokuItem item in this.ReportController.KomokuColumnList)
			{
				// A name that is not a head column falls through to the fixed-cell names; names
				// that match neither are ignored.
				if (this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName] != null)
				{
					this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName].TextWidth = item.ColumnWidth;
					this.PelrinixInquiryTable.ViewMain.BodyColumns[item.ColumnName].TextWidth = item.ColumnWidth;
					this.PelrinixInquiryTable.ViewMain.FootColumns[item.ColumnName].TextWidth = item.ColumnWidth;
				}
				else
				{
					if (item.Name == "Syubetsu")
					{
						// The type width is applied and counted only in Meisai mode, matching
						// InitializeKoteiColumn, where SyubetsuCell is added to the column only in
						// that mode.
						if (this.ReportController.CurrentCondition.Syubetsu == OutputSaikenSaimuType.Meisai)
						{
							kotei += item.ColumnWidth;
							this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["SyubetsuCell"].TextWidth = item.ColumnWidth;
							this.PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["SyubetsuCell"].TextWidth = item.ColumnWidth;
						}
					}
					else if (item.Name == "Kijitsu")
					{
						kotei += item.ColumnWidth;
						this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["KijitsuCell"].TextWidth = item.ColumnWidth;
						this.PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["KijitsuCell"].TextWidth = item.ColumnWidth;
					}
					else if (item.Name == "Nyukinbi")
					{
						kotei += item.ColumnWidth;
						this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["NyukinbiCell"].TextWidth = item.ColumnWidth;
						this.PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["NyukinbiCell"].TextWidth = item.ColumnWidth;
					}
					else if (item.Name == "DenpyoNo")
					{
						kotei += item.ColumnWidth;
						this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["DenpyoNoCell"].TextWidth = item.ColumnWidth;
						this.PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["DenpyoNoCell"].TextWidth = item.ColumnWidth;
					}
					else if (item.Name == "TokuisakiKey")
					{
						kotei += item.ColumnWidth;
						this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["TokuisakiKeyCell"].TextWidth = item.ColumnWidth;
						this.PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["TokuisakiKeyCell"].TextWidth = item.ColumnWidth;
					}
					else if ( item.Name == "TreeView" )
					{
						// The tree pane width is saved as a column item and applied as the
						// splitter distance, truncated to an int.
						this.PelrinixInquiryTable.SplitterDistance = (int)item.ColumnWidth;
					}
				}
			}

			this.PelrinixInquiryTable.ViewMain.HeadColumns["ColKotei"].TextWidth = kotei;
			this.PelrinixInquiryTable.ViewMain.BodyColumns["ColKotei"].TextWidth = kotei;
			this.PelrinixInquiryTable.ViewMain.FootColumns["ColKotei"].TextWidth = kotei;
			// The separator heading cell spans the full fixed width. Example: due date 60, payment
			// date 60, slip 50 and customer 120 with no type column give 290.
			this.PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["Key2MeiCell_KOTEI"].TextWidth = kotei;

			// The tree pane is shown only when a first grouping key exists, matching
			// UpdateRowCount, which builds nodes only in that case.
			if (this.ReportController.CurrentCondition.Key1 == KomokuID.None)
			{
				this.PelrinixInquiryTable.TreeViewVisible = false;
			}
			else
			{
				this.PelrinixInquiryTable.TreeViewVisible = true;
			}
		}

		/// <summary>
		/// The reverse of SetColWidths: current grid widths are written back into KomokuColumnList.
		/// </summary>
		protected override void PutColWidths()
		{
			foreach (KomokuItem item in this.ReportController.KomokuColumnList)
			{
				if (this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName] != null)
				{
					// A zero width is not saved, so the stored width is kept for a real column
					// that has width 0 in the grid.
					if (this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName].TextWidth != 0)
					{
						item.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName].TextWidth;
					}
				}
				else
				{
					if (item.Name == "Syubetsu")
					{
						// The type width is saved only in Meisai mode, when SyubetsuCell is
						// actually in the column; otherwise the stored value is kept.
						if ( this.ReportController.CurrentCondition.Syubetsu == OutputSaikenSaimuType.Meisai)
						{
							item.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["SyubetsuCell"].TextWidth;
						}
					}
					else if (item.Name == "Kijitsu")
					{
						item.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["KijitsuCell"].TextWidth;
					}
					else if (item.Name == "Nyukinbi")
					{
						item.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["NyukinbiCell"].TextWidth;
					}
					else if (item.Name == "DenpyoNo")
					{
						item.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["DenpyoNoCell"].TextWidth;
					}
					else if (item.Name == "TokuisakiKey")
					{
						item.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["TokuisakiKeyCell"].TextWidth;
					}
					else if (item.Name == "TreeView")
					{
						// The splitter distance is saved as this item's width, the inverse of
						// SetColWidths.
						item.ColumnWidth = this.PelrinixInquiryTable.SplitterDistance;
					}
				}
			}
		}
		#endregion

		/// <summary>
		/// 固定列を集計種別に合わせて再構築します。
		/// </summary>
		private void InitializeKoteiColumn()
		{
			// Widths default to 0 for any name missing from the list, so the matching cell then
			// takes no space.
			float syubetsu = 0;
			float kijitsu = 0;
			float nyukinbi = 0;
			float denpyoNo = 0;
			float tokuisakiKey = 0;
			float kotei = 0;

			foreach (KomokuItem item in this.ReportController.KomokuColumnList)
			{
				if (item.Name == "Syubetsu")
				{
					syubetsu = item.ColumnWidth;
				}
				else if (item.Name == "Kijitsu")
				{
					kijitsu = item.ColumnWidth;
				}
				else if (item.Name == "Nyukinbi")
				{
					nyukinbi = item.ColumnWidth;
				}
				else if (item.Name == "DenpyoNo")
				{
					denpyoNo = item.ColumnWidth;
				}
				else if (item.Name == "TokuisakiKey")
				{
					tokuisakiKey = item.ColumnWidth;
				}
			}
			// Outside Meisai mode the type width is forced to 0, so it adds nothing to the total
			// or to the x offsets below.
			if (this.ReportController.CurrentCondition.Syubetsu != OutputSaikenSaimuType.Meisai )
			{
				syubetsu = 0;
			}
			// The total fixed width is the sum of the five inner widths after the type rule above.
			kotei = syubetsu + nyukinbi + kijitsu + denpyoNo + tokuisakiKey;
			float totalKoteiWidth = kotei;


			TormetoColumn headColKotei = this.PelrinixInquiryTable.ViewMain.HeadColumns["ColKotei"];
			TormetoColumn bodyColKotei = this.PelrinixInquiryTable.ViewMain.BodyColumns["ColKotei"];

			// Both sections' cells and all grid rows are cleared before rebuilding, because the
			// cell set and order change with the conditions.
			headColKotei.Cells.Clear();
			bodyColKotei.Cells.Clear();

			this.PelrinixInquiryTable.ViewMain.Rows.Clear();

			// All five cells are built for both sections even when some are not added later,
			// because the offset sums below read SyubetsuCell's width whatever the mode.
			Dictionary<string, TormetoCell> headCell = new Dictionary<string,TormetoCell>();
			Dictionary<string, TormetoCell> bodyCell = new Dictionary<string, TormetoCell>();

			TormetoCell cell;

			cell = CreateCellFixText("SyubetsuCell", "種別");
			cell.TextWidth = syubetsu;
			headCell["SyubetsuCell"] = cell;
			cell = CreateCellFixText("KijitsuCell", "期日");
			cell.TextWidth = kijitsu;
			headCell["KijitsuCell"] = cell;
			cell = CreateCellFixText("NyukinbiCell", "入金日");
			cell.TextWidth = nyukinbi;
			headCell["NyukinbiCell"] = cell;
			cell = CreateCellFixText("DenpyoNoCell", "伝票No");
			cell.TextWidth = denpyoNo;
			headCell["DenpyoNoCell"] = cell;
			cell = CreateCellFixText("TokuisakiKeyCell", "得意先");
			cell.TextWidth = tokuisakiKey;
			headCell["TokuisakiKeyCell"] = cell;

			cell = this.CreateCellText("Key2MeiCell_KOTEI");
			cell.TextWidth = totalKoteiWidth;
			bodyCell["Key2MeiCell_KOTEI"] = cell;
			cell = this.CreateCellText("SyubetsuCell");
			cell.TextWidth = syubetsu;
			bodyCell["SyubetsuCell"] = cell;
			cell = this.CreateCellText("KijitsuCell", System.Drawing.StringAlignment.Far);
			cell.TextWidth = kijitsu;
			bodyCell["KijitsuCell"] = cell;
			cell = this.CreateCellText("NyukinbiCell", System.Drawing.StringAlignment.Far);
			cell.TextWidth = nyukinbi;
			bodyCell["NyukinbiCell"] = cell;
			cell = this.CreateCellText("DenpyoNoCell", System.Drawing.StringAlignment.Far);
			cell.TextWidth = denpyoNo;
			bodyCell["DenpyoNoCell"] = cell;
			cell = this.CreateCellText("TokuisakiKeyCell");
			cell.TextWidth = tokuisakiKey;
			bodyCell["TokuisakiKeyCell"] = cell;

            //  1行目（項目名）
			// 	1行目の開始位置
			bodyCell["Key2MeiCell_KOTEI"].TextLocation = new System.Drawing.PointF(0, 0);
			// The spanning cell is added first; the type cell follows only in Meisai mode, at x 0.
			bodyColKotei.Cells.Add(bodyCell["Key2MeiCell_KOTEI"]);
			if (this.ReportController.CurrentCondition.Syubetsu == OutputSaikenSaimuType.Meisai)
			{
				headCell["SyubetsuCell"].TextLocation = new System.Drawing.PointF(0, 0);
				headColKotei.Cells.Add(headCell["SyubetsuCell"]);
				bodyCell["SyubetsuCell"].TextLocation = new System.Drawing.PointF(0, 0);
				bodyColKotei.Cells.Add(bodyCell["SyubetsuCell"]);
			}
			// The inner order depends on the third key: customer, due date, payment date, slip
			// when grouping by customer code, otherwise due date, payment date, slip, customer.
			// Each cell's x is the sum of the widths before it.
			if (this.ReportController.CurrentCondition.Key3 == KomokuID.H6500_Tokuisaki_Code)
			{
				headCell["TokuisakiKeyCell"].TextLocation = new System.Drawing.PointF(headCell["SyubetsuCell"].TextWidth, 0);
				headCell["KijitsuCell"].TextLocation = new System.Drawing.PointF(headCell["SyubetsuCell"].TextWidth + headCell["TokuisakiKeyCell"].TextWidth, 0);
				headCell["NyukinbiCell"].TextLocation = new System.Drawing.PointF(headCell["SyubetsuCell"].TextWidth + headCell["TokuisakiKeyCell"].TextWidth + headCell["KijitsuCell"].TextWidth, 0);
				headCell["DenpyoNoCell"].TextLocation = new System.Drawing.PointF(headCell["SyubetsuCell"].TextWidth + headCell["TokuisakiKeyCell"].TextWidth + headCell["KijitsuCell"].TextWidth + headCell["NyukinbiCell"].TextWidth, 0);
				headColKotei.Cells.Add(headCell["TokuisakiKeyCell"]);
				headColKotei.Cells.Add(headCell["KijitsuCell"]);
				headColKotei.Cells.Add(headCell["NyukinbiCell"]);
				headColKotei.Cells.Add(headCell["DenpyoNoCell"]);

				bodyCell["TokuisakiKeyCell"].TextLocation = new System.Drawing.PointF(bodyCell["SyubetsuCell"].TextWidth, 0);
				bodyCell["KijitsuCell"].TextLocation = new System.Drawing.PointF(bodyCell["SyubetsuCell"].TextWidth + bodyCell["TokuisakiKeyCell"].TextWidth, 0);
				bodyCell["NyukinbiCell"].TextLocation = new System.Drawing.PointF(bodyCell["SyubetsuCell"].TextWidth + bodyCell["TokuisakiKeyCell"].TextWidth + bodyCell["KijitsuCell"].TextWidth, 0);
				bodyCell["DenpyoNoCell"].TextLocation = new System.Drawing.PointF(bodyCell["SyubetsuCell"].TextWidth + bodyCell["TokuisakiKeyCell"].TextWidth + bodyCell["KijitsuCell"].TextWidth + bodyCell["NyukinbiCell"].TextWidth, 0);
				bodyColKotei.Cells.Add(bodyCell["TokuisakiKeyCell"]);
				bodyColKotei.Cells.Add(bodyCell["KijitsuCell"]);
				bodyColKotei.Cells.Add(bodyCell["NyukinbiCell"]);
				bodyColKotei.Cells.Add(bodyCell["DenpyoNoCell"]);
			}
			else
			{
				// Example with no type column: due date 60, payment date 60 and slip 50 put due
				// date at 0, payment date at 60, slip at 120 and customer at 170.
				headCell["KijitsuCell"].TextLocation = new System.Drawing.PointF(headCell["SyubetsuCell"].TextWidth, 0);
				headCell["NyukinbiCell"].TextLocation = new System.Drawing.PointF(headCell["SyubetsuCell"].TextWidth + headCell["KijitsuCell"].TextWidth, 0);
				headCell["DenpyoNoCell"].TextLocation = new System.Drawing.PointF(headCell["SyubetsuCell"].TextWidth + headCell["KijitsuCell"].TextWidth + headCell["NyukinbiCell"].TextWidth, 0);
				headCell["TokuisakiKeyCell"].TextLocation = new System.Drawing.PointF(headCell["SyubetsuCell"].TextWidth + headCell["KijitsuCell"].TextWidth + headCell["NyukinbiCell"].TextWidth + headCell["DenpyoNoCell"].TextWidth, 0);
				headColKotei.Cells.Add(headCell["KijitsuCell"]);
				headColKotei.Cells.Add(headCell["NyukinbiCell"]);
				headColKotei.Cells.Add(headCell["DenpyoNoCell"]);
				headColKotei.Cells.Add(headCell["TokuisakiKeyCell"]);

				bodyCell["KijitsuCell"].TextLocation = new System.Drawing.PointF(bodyCell["SyubetsuCell"].TextWidth, 0);
				bodyCell["NyukinbiCell"].TextLocation = new System.Drawing.PointF(bodyCell["SyubetsuCell"].TextWidth + bodyCell["KijitsuCell"].TextWidth, 0);
				bodyCell["DenpyoNoCell"].TextLocation = new System.Drawing.PointF(bodyCell["SyubetsuCell"].TextWidth + bodyCell["KijitsuCell"].TextWidth + bodyCell["NyukinbiCell"].TextWidth, 0);
				bodyCell["TokuisakiKeyCell"].TextLocation = new System.Drawing.PointF(bodyCell["SyubetsuCell"].TextWidth + bodyCell["KijitsuCell"].TextWidth + bodyCell["NyukinbiCell"].TextWidth + bodyCell["DenpyoNoCell"].TextWidth, 0);
				bodyColKotei.Cells.Add(bodyCell["KijitsuCell"]);
				bodyColKotei.Cells.Add(bodyCell["NyukinbiCell"]);
				bodyColKotei.Cells.Add(bodyCell["DenpyoNoCell"]);
				bodyColKotei.Cells.Add(bodyCell["TokuisakiKeyCell"]);
			}

			// The column width is set to the same total in all three sections, so the footer label
			// column lines up with the cells above it.
			this.PelrinixInquiryTable.ViewMain.HeadColumns["ColKotei"].TextWidth = totalKoteiWidth;
			this.PelrinixInquiryTable.ViewMain.BodyColumns["ColKotei"].TextWidth = totalKoteiWidth;
			this.PelrinixInquiryTable.ViewMain.FootColumns["ColKotei"].TextWidth = totalKoteiWidth;

			// Resize handling is set again because the inner cells were replaced, and the view
			// layout is then recalculated.
			this.SetUserResize(this.PelrinixInquiryTable.ViewMain.HeadColumns);
			this.SetUserResize(this.PelrinixInquiryTable.ViewMain.BodyColumns);
			this.PelrinixInquiryTable.ViewMain.UpdateLayout();
		}

		#region 集計処理からの応答処理

		/// <summary>
		/// 集計<see cref="UIParts.ClientControllerProxy#Completed"/>で呼ばれる
		/// </summary>
		/// <param name="cancel">中止したかどうか</param>
		/// <param name="viewDocument">集計結果</param>
		protected override void ViewCompleted(bool cancel, Pelrinix.Common.IViewDocument viewDocument)
		{
			// Completion for any document other than the form's current one is ignored by
			// reference, so results from an earlier run are not drawn.
			if (viewDocument != this.ViewDocument)
			{
				return;
			}

			ViewDocument document = viewDocument as ViewDocument;
			this.ProgressBarVisible = false;
			// The progress bar is hidden in every case, and the status text shows the cancel
			// message or is cleared.
			this.StatusMessage.Text = document.Canceled ? "中止しました" : "";
			if (document.Canceled)
			{
				return;
			}

			//  結果の件数によって続きをどうするか
			if (document.ReportResult.Count == 0)
			{
                // An empty result shows a notice and sends focus back to the payment-date range so
                // the user can change the conditions.
                TormetoMessageBox.ShowInformation(this, "対象データがありません。", this.ReportController.Caption);
				this.RangeDate.Focus();
			}
			else
			{
				this.UpdateViewData();
			}
		}

		/// <summary>
		/// The base handling always runs; the business errors are shown in addition only when the
		/// object is a BEH6500 list result, and any other object gets only the base handling.
		/// </summary>
		protected override void DisplayConstraintError(object obj)
		{
			base.DisplayConstraintError(obj);

			// A failed cast gives null and ends the method here.
			BusinessEntityResult<List<BEH6500>> result = obj as BusinessEntityResult<List<BEH6500>>;
			if (result == null)
			{
				return;
			}
			this.ShowBusinessError(result);
		}

		#endregion

		#region 行コピーへの対応

		/// <summary>
		/// 行をコピーするために格納する配列を作成して返します。
		/// </summary>
		/// <param name="rowIndex"></param>
		/// <param name="targetCellNames"></param>
		/// <returns></returns>
		protected override System.Collections.Generic.List<string> GetRowCopyData(int rowIndex, System.Collections.Generic.List<string> targetCellNames)
		{
			// The base gives one string per target cell, in the same order as targetCellNames; i
			// keeps the two lists aligned.
			List<string> ret = base.GetRowCopyData(rowIndex, targetCellNames);
			BEH6500 entity = new BEH6500();
			entity = this.ViewDocument.DisplayEntity[rowIndex];

			int i = 0;
			foreach (string cellName in targetCellNames)
			{
				// Only cells that already hold copied text are replaced, so blank cells stay
				// blank.
				if (PelrinixStringTool.IsNullOrEmpty(ret[i]) == false)
				{
					switch (cellName)
					{
						case "KijitsuCell":
							// The due date is replaced with the yyyy/MM/dd form only on Detail
							// rows; on other rows the base text stays.
							if (entity.DataKubun == BEH6500.DataKubunType.Detail)
							{
								ret[i] = entity.Kijitsu.ToString("yyyy/MM/dd");
							}
							break;
						case "NyukinbiCell":
							// The payment date and amount are replaced with copy formats: dates as
							// yyyy/MM/dd and the amount from the copy formatter, not the display
							// text.
							ret[i] = entity.Nyukinbi.ToString("yyyy/MM/dd");
							break;
						case "NyukinGakuCell":
							ret[i] = ClTool.GetCopyValueString(entity.Nyukingaku, ClTools.Digit.Null);
							break;
					}
				}
				i++;
			}

			return ret;
		}

		#endregion
		#region コンポーネント デザイナで生成されたコード 

		/// <summary> 
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary> 
		protected override void Dispose(bool disposing)
		{
			// Only managed disposal releases the container, which also holds the controller's
			// components.
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout: the two date ranges are stacked in a flow panel with a flow break after
		/// each, the payment-date range above the due-date range, and the calculate button kept
		/// above the panel in z-order.
		/// </summary>
		private void InitializeComponent()
		{
			this.tormetoFlowLayoutPanel2 = new TORMETO.Controls.TormetoFlowLayoutPanel();
			this.RangeDate = new TORMETO.Controls.TormetoRangeDate();
			this.RangeDateKijitsu = new TORMETO.Controls.TormetoRangeDate();
			this.tormetoPanel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panelInquiryTable.SuspendLayout();
			this.tormetoFlowLayoutPanel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// PelrinixInquiryTable
			// 
			this.PelrinixInquiryTable.Size = new System.Drawing.Size(568, 146);
			// 
			// tormetoPanel1
			// 
			this.tormetoPanel1.Size = new System.Drawing.Size(592, 233);
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.tormetoFlowLayoutPanel2);
			this.panel2.Size = new System.Drawing.Size(568, 51);
			this.panel2.Controls.SetChildIndex(this.ButtonCalc, 0);
			this.panel2.Controls.SetChildIndex(this.tormetoFlowLayoutPanel2, 0);
			// 
			// ButtonCalc
			// 
			this.ButtonCalc.Location = new System.Drawing.Point(484, 0);
			this.ButtonCalc.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
			this.ButtonCalc.TabIndex = 2;
			// 
			// panelInquiryTable
			// 
			this.panelInquiryTable.Size = new System.Drawing.Size(568, 146);
			// 
			// FunctionBar
			// 
			this.FunctionBar.Location = new System.Drawing.Point(0, 300);
			this.FunctionBar.Size = new System.Drawing.Size(592, 24);
			// 
			// tormetoFlowLayoutPanel2
			// 
			this.tormetoFlowLayoutPanel2.AutoSize = true;
			this.tormetoFlowLayoutPanel2.Controls.Add(this.RangeDate);
			this.tormetoFlowLayoutPanel2.Controls.Add(this.RangeDateKijitsu);
			this.tormetoFlowLayoutPanel2.Location = new System.Drawing.Point(0, 0);
			this.tormetoFlowLayoutPanel2.Name = "tormetoFlowLayoutPanel2";
			this.tormetoFlowLayoutPanel2.Size = new System.Drawing.Size(384, 45);
			this.tormetoFlowLayoutPanel2.TabIndex = 0;
			// 
			// RangeDate
			// 
			this.RangeDate.AllowEmpty = true;
			this.RangeDate.AutoTopMargin = false;
			this.RangeDate.ClientProcess = null;
			this.tormetoFlowLayoutPanel2.SetFlowBreak(this.RangeDate, true);
			this.RangeDate.Holidays = null;
			this.RangeDate.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.RangeDate.Location = new System.Drawing.Point(0, 0);
			this.RangeDate.MaxLabelLength = 13;
			this.RangeDate.Name = "RangeDate";
			this.RangeDate.RangeGroupBoxText = "入金日(&A)";
			this.RangeDate.RangeGroupBoxVisible = false;
			this.RangeDate.Size = new System.Drawing.Size(384, 20);
			this.RangeDate.TabIndex = 0;
			// 
			// RangeDateKijitsu
			// 
			this.RangeDateKijitsu.AllowEmpty = true;
			this.RangeDateKijitsu.AutoTopMargin = false;
			this.RangeDateKijitsu.ClientProcess = null;
			this.tormetoFlowLayoutPanel2.SetFlowBreak(this.RangeDateKijitsu, true);
			this.RangeDateKijitsu.Holidays = null;
			this.RangeDateKijitsu.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.RangeDateKijitsu.Location = new System.Drawing.Point(0, 25);
			this.RangeDateKijitsu.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
			this.RangeDateKijitsu.MaxLabelLength = 13;
			this.RangeDateKijitsu.Name = "RangeDateKijitsu";
			this.RangeDateKijitsu.RangeGroupBoxText = "期日(&B)";
			this.RangeDateKijitsu.RangeGroupBoxVisible = false;
			this.RangeDateKijitsu.Size = new System.Drawing.Size(384, 20);
			this.RangeDateKijitsu.TabIndex = 1;
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(592, 346);
			this.MinimumSize = new System.Drawing.Size(608, 384);
			this.Name = "MainForm";
			this.ProgressBarVisible = true;
			this.ReferVisible = true;
			this.Text = "債権明細表（手形・電債）";
			this.tormetoPanel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panelInquiryTable.ResumeLayout(false);
			this.tormetoFlowLayoutPanel2.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

        #endregion
	}
}
