/*
 * Runs a report form that filters rows by two date ranges (UriagebiRangeDate and
 * KessaibiRangeDate), shows them in a grid, and, when the condition's Key1 is set, lists Key1
 * groups in a tree to the left. The grid's head, body and foot columns are rebuilt from the
 * condition's Key3, which picks the cell order for a Fixed and a Variable column, followed by five
 * single-cell columns. Widths go round a loop: PutColWidths saves on-screen widths into the
 * controller's KomokuColumnList before columns are rebuilt, SetColWidths writes them back, and
 * SetOutputSettingWidth then zeroes the columns switched off in the condition. Finished queries
 * and tree selections both end in UpdateViewData, and the grid pulls each body cell on demand from
 * the ViewDocument.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Client.Report.H6F00
{
	/// <summary>
	/// Output form for BEH6F00 rows; the base class drives the life cycle through the overridden
	/// hooks, and this class supplies the grid layout, widths and cell values.
	/// </summary>
	public class MainForm : PelrinixReportViewFormBase, TORMETO.ClientTemplates.OutputClients.IOutputMainForm
	{
		/// <summary>
		/// Handed to the ReportController in the constructor and disposed in Dispose, so it must
		/// exist before the controller is created.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Its From/To values are copied to and from CurrentCondition.UriagebiFrom and UriagebiTo
		/// by InitializeFormItemValues and RetrieveFormItemValues.
		/// </summary>
		private TormetoRangeDate UriagebiRangeDate;

		/// <summary>
		/// Mirrors UriagebiRangeDate for CurrentCondition.KessaibiFrom and KessaibiTo.
		/// </summary>
		private TormetoRangeDate KessaibiRangeDate;

		/// <summary>
		/// Typed view of the base document; the explicit cast throws if the base property holds any
		/// other type, and it yields null while the base holds none, which is why several callers
		/// use ?. or a null check.
		/// </summary>
		private ViewDocument ViewDocument => (ViewDocument) base.ViewDocument;

		/// <summary>
		/// Typed view of the base controller, set once in the constructor.
		/// </summary>
		private ReportController ReportController => (ReportController) base.ReportController;

		/// <summary>
		/// InitializeComponent has to run first so that the range controls exist before their
		/// events are wired, and the container is created before the controller that receives it.
		/// </summary>
		public MainForm()
		{
			InitializeComponent();

			// InitializeComponent may leave the container null, so one is made here for the
			// controller to share.
			if (this.components == null)
			{
				this.components = new System.ComponentModel.Container();
			}

			base.ReportController = new ReportController(this, this.components);

			// Every change to either end of either range goes to the base ReCalcValue_Changed
			// handler.
			this.UriagebiRangeDate.DateChangedFrom += this.ReCalcValue_Changed;
			this.UriagebiRangeDate.DateChangedTo += this.ReCalcValue_Changed;

			this.KessaibiRangeDate.DateChangedFrom += this.ReCalcValue_Changed;
			this.KessaibiRangeDate.DateChangedTo += this.ReCalcValue_Changed;
		}

		/// <summary>
		/// The base setup runs before the grid columns are built for the current Key3.
		/// </summary>
		protected override void InitializeView()
		{
			base.InitializeView();

			ConstructViewMain();
		}

		/// <summary>
		/// Rebuilds the tree from the document's view nodes after the base has updated the row
		/// count.
		/// </summary>
		protected override void UpdateRowCount()
		{
			base.UpdateRowCount();

			// Nodes are cleared first so that a Key1 of None leaves an empty tree rather than
			// stale groups.
			this.PelrinixInquiryTable.TreeView.Nodes.Clear();

			if (this.ReportController.CurrentCondition.Key1 == KomokuID.None)
			{
				return;
			}

			// Each pair becomes a node whose key is pair.Key and whose text is pair.Value;
			// UpdateViewData later passes the selected node's Name to the document.
			foreach (var pair in this.ViewDocument.GetViewNodes)
			{
				this.PelrinixInquiryTable.TreeView.Nodes.Add(pair.Key, pair.Value);
			}

			// Selecting the first node gives UpdateViewData a TreeViewSelectedNode to read; with
			// no nodes the selection is left as it was.
			if (this.PelrinixInquiryTable.TreeView.Nodes.Count > 0)
			{
				this.TreeViewSelectedNode = this.PelrinixInquiryTable.TreeView.Nodes[0];
			}
		}

		/// <summary>
		/// Loads the condition into the controls; RetrieveFormItemValues is the reverse step.
		/// </summary>
		protected override void InitializeFormItemValues()
		{
			this.UriagebiRangeDate.CalendarStyle = this.ReportController.SysInfo.CalendarStyle;
			this.UriagebiRangeDate.FirstFocusItem = this.ReportController.InputDateSetting.FirstFocusCondition;
			this.UriagebiRangeDate.FromIntDate = this.ReportController.CurrentCondition.UriagebiFrom;
			this.UriagebiRangeDate.ToIntDate = this.ReportController.CurrentCondition.UriagebiTo;

			this.KessaibiRangeDate.CalendarStyle = this.ReportController.SysInfo.CalendarStyle;
			this.KessaibiRangeDate.FirstFocusItem = this.ReportController.InputDateSetting.FirstFocusCondition;
			this.KessaibiRangeDate.FromIntDate = this.ReportController.CurrentCondition.KessaibiFrom;
			this.KessaibiRangeDate.ToIntDate = this.ReportController.CurrentCondition.KessaibiTo;

			// The tree's title is the system name of the Key1 item.
			this.PelrinixInquiryTable.TreeViewTitle = this.ReportController.SysInfo.GetName(this.ReportController.CurrentCondition.Key1, false);
		}

		/// <summary>
		/// Copies the four range dates back into CurrentCondition.
		/// </summary>
		protected override void RetrieveFormItemValues()
		{
			// CompleteCurrent is called on both controls before FromIntDate and ToIntDate are
			// read.
			this.UriagebiRangeDate.CompleteCurrent();
			this.KessaibiRangeDate.CompleteCurrent();

			this.ReportController.CurrentCondition.UriagebiFrom = this.UriagebiRangeDate.FromIntDate;
			this.ReportController.CurrentCondition.UriagebiTo = this.UriagebiRangeDate.ToIntDate;
			this.ReportController.CurrentCondition.KessaibiFrom = this.KessaibiRangeDate.FromIntDate;
			this.ReportController.CurrentCondition.KessaibiTo = this.KessaibiRangeDate.ToIntDate;
		}

		/// <summary>
		/// Runs only after the item dialog closes with OK; a cancel leaves the layout as it is.
		/// </summary>
		protected override void OnOutputSettings()
		{
			if (this.ReportController.ShowItemSelectDialog(this) != DialogResult.OK)
			{
				return;
			}

			// With data shown, UpdateViewData rebuilds the foot and refills values; without data
			// only the layout is redone.
			if (this.ViewDocument?.DisplayEntity != null)
			{
				UpdateViewData();
			}
			else
			{
				// Widths are saved before ConstructFoot replaces the foot cells and reapplied
				// after, so the widths the user set survive the rebuild.
				PutColWidths();

				ConstructFoot();
				SetColWidths();

				SetFootCellsTitle();
			}

			// Runs last so that columns switched off in the dialog end at zero width, whichever
			// branch ran.
			SetOutputSettingWidth();
		}

		/// <summary>
		/// Applies the widths stored in KomokuColumnList to the splitter and to the head, body and
		/// foot columns.
		/// </summary>
		protected override void SetColWidths()
		{
			// The "TreeView" entry holds the splitter distance rather than a column width; it is
			// truncated to int here.
			KomokuItem treeViewItem = this.ReportController.KomokuColumnList.FirstOrDefault(item => item.Name == "TreeView");

			if (treeViewItem != null)
			{
				PelrinixInquiryTable.SplitterDistance = (int)treeViewItem.ColumnWidth;
			}

			SetMainColumnWidths();
			SetFootColumnWidths();

			// Runs after the widths are applied so that the stored width of a column switched off
			// in the condition is overridden with zero.
			SetOutputSettingWidth();

			// The tree is shown only when the Key1 of the condition at TitleNo is not zero.
			this.PelrinixInquiryTable.TreeViewVisible = (int) this.ReportController.ConditionCollection[(int) this.ReportController.TitleNo].Key1 != 0;
		}

		/// <summary>
		/// Lays out the Fixed and Variable head and body columns from their cells, then sets the
		/// width of every head column that has a matching KomokuItem.
		/// </summary>
		private void SetMainColumnWidths()
		{
			// The Fixed width is the sum of its cell widths; Key2Mei has no head cell, so its body
			// cell is stretched over the whole Fixed width instead of being placed beside the
			// others.
			float fixedWidth = SetCellsWidth(ColumnNames.Fixed);
			this.PelrinixInquiryTable.ViewMain.HeadColumns[ColumnNames.Fixed].TextWidth = fixedWidth;
			this.PelrinixInquiryTable.ViewMain.BodyColumns[ColumnNames.Fixed].Cells[CellNames.Key2Mei].TextWidth = fixedWidth;
			this.PelrinixInquiryTable.ViewMain.BodyColumns[ColumnNames.Fixed].TextWidth = fixedWidth;

			float variableWidth = SetCellsWidth(ColumnNames.Variable);
			this.PelrinixInquiryTable.ViewMain.HeadColumns[ColumnNames.Variable].TextWidth = variableWidth;
			this.PelrinixInquiryTable.ViewMain.BodyColumns[ColumnNames.Variable].TextWidth = variableWidth;

			// A head column named like a KomokuItem takes that width for both head and body; Fixed
			// and Variable only take it if such an entry exists.
			foreach (TormetoColumn targetHeadColumn in this.PelrinixInquiryTable.ViewMain.HeadColumns)
			{
				KomokuItem targetKomokuItem = this.ReportController.KomokuColumnList.FirstOrDefault(item => item.Name == targetHeadColumn.Name);

				if (targetKomokuItem != null)
				{
					targetHeadColumn.TextWidth = targetKomokuItem.ColumnWidth;
					PelrinixInquiryTable.ViewMain.BodyColumns[targetKomokuItem.Name].TextWidth = targetKomokuItem.ColumnWidth;
				}
			}
		}

		/// <summary>
		/// Places each head cell with a matching KomokuItem left to right and gives the body cell
		/// of the same name the same width and X. For widths 60 and 40 the cells start at X 0 and
		/// 60, and 100 is returned. Cells without an entry are skipped and add nothing.
		/// </summary>
		private float SetCellsWidth(string columnName)
		{
			var currentWidth = 0f;
			foreach (TormetoCell targetHeadCell in this.PelrinixInquiryTable.ViewMain.HeadColumns[columnName].Cells)
			{
				KomokuItem targetKomokuItem = this.ReportController.KomokuColumnList.FirstOrDefault(item => item.Name == targetHeadCell.Name);
				if (targetKomokuItem != null)
				{
					TormetoCell targetBodyCell = this.PelrinixInquiryTable.ViewMain.BodyColumns[columnName].Cells[targetHeadCell.Name];

					targetHeadCell.TextWidth = targetKomokuItem.ColumnWidth;
					targetBodyCell.TextWidth = targetKomokuItem.ColumnWidth;

					targetHeadCell.TextLocation = new PointF(currentWidth, targetHeadCell.TextLocation.Y);
					targetBodyCell.TextLocation = new PointF(currentWidth, targetHeadCell.TextLocation.Y);

					currentWidth += targetKomokuItem.ColumnWidth;
				}
			}

			return currentWidth;
		}

		/// <summary>
		/// Makes the foot match the widths that SetMainColumnWidths has already set on the head, so
		/// it must run after it.
		/// </summary>
		private void SetFootColumnWidths()
		{
			// フォーカス用列、固定列の幅をヘッダーに合わせる
			float fixedWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[ColumnNames.Fixed].TextWidth;
			foreach (TormetoCell cell in this.PelrinixInquiryTable.ViewMain.FootColumns[ColumnNames.Fixed].Cells)
			{
				cell.TextWidth = fixedWidth;
			}
			this.PelrinixInquiryTable.ViewMain.FootColumns[ColumnNames.Fixed].TextWidth = fixedWidth;

			// 可変列の出力確認をしない項目の幅をヘッダーに合わせる
			var variableCells = new List<TormetoCell>();
			foreach (TormetoCell cell in this.PelrinixInquiryTable.ViewMain.FootColumns[ColumnNames.Variable].Cells)
			{
				variableCells.Add(cell);
			}
			// Foot cells are grouped by item name, so the first-row and second-row cells for the
			// same item share one header width and X.
			var sameFootCellGroups = variableCells.GroupBy<TormetoCell, string>(cell => FootCellNames.GetItemName(cell.Name));
			float keyItemWidth = 0f;
			foreach (var sameFootCellGroup in sameFootCellGroups)
			{
				// A group whose item has no Variable header cell is left untouched and not counted
				// in the column width.
				TormetoCell headerCell = this.PelrinixInquiryTable.ViewMain.HeadColumns[ColumnNames.Variable].Cells[sameFootCellGroup.Key];
				if (headerCell != null)
				{
					foreach (TormetoCell sameFootCell in sameFootCellGroup)
					{
						sameFootCell.TextWidth = headerCell.TextWidth;
						sameFootCell.TextLocation = new PointF(headerCell.TextLocation.X, sameFootCell.TextLocation.Y);
					}

					keyItemWidth += headerCell.TextWidth;
				}
			}

			// The Variable foot column is as wide as the sum of the header widths that were found.
			this.PelrinixInquiryTable.ViewMain.FootColumns[ColumnNames.Variable].TextWidth = keyItemWidth;

			// 出力確認をする項目の幅をヘッダーに合わせる
			foreach (TormetoColumn targetFootColumn in this.PelrinixInquiryTable.ViewMain.FootColumns)
			{
				// Single-cell foot columns take the stored width directly, since their cells are
				// not laid out one by one here.
				KomokuItem targetKomokuItem = this.ReportController.KomokuColumnList.FirstOrDefault(item => item.Name == targetFootColumn.Name);
				if (targetKomokuItem != null)
				{
					targetFootColumn.TextWidth = targetKomokuItem.ColumnWidth;
				}
			}
		}

		/// <summary>
		/// Zeroes the head, body and foot widths of each column whose output flag in the condition
		/// is false; Kaisyugaku has no flag here and keeps its width.
		/// </summary>
		private void SetOutputSettingWidth()
		{
			Action<string> emptyWidthInvoke = (columnName) =>
			{
				this.PelrinixInquiryTable.ViewMain.HeadColumns[columnName].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns[columnName].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.FootColumns[columnName].TextWidth = 0;
			};

			
			// Each flag is checked independently, so any mix of the four columns can be zeroed.
			if (!this.ReportController.CurrentCondition.IsOutputUriagegaku)
			{
				emptyWidthInvoke(ColumnNames.Uriagegaku);
			}

			if (!this.ReportController.CurrentCondition.IsOutputFee)
			{
				emptyWidthInvoke(ColumnNames.Fee);
			}

			if (!this.ReportController.CurrentCondition.IsOutputZeigaku)
			{
				emptyWidthInvoke(ColumnNames.FeeTax);
			}

			if (!this.ReportController.CurrentCondition.IsOutputTekiyo)
			{
				emptyWidthInvoke(ColumnNames.Tekiyo);
			}
		}

		/// <summary>
		/// Saves the current on-screen widths into KomokuColumnList, the reverse of SetColWidths.
		/// </summary>
		protected override void PutColWidths()
		{
			foreach (KomokuItem komokuItem in this.ReportController.KomokuColumnList)
			{
				TormetoCell bodyCell = this.PelrinixInquiryTable.ViewMain.HeadColumns[ColumnNames.Variable].Cells[komokuItem.Name];
				TormetoCell footCell = this.PelrinixInquiryTable.ViewMain.HeadColumns[ColumnNames.Fixed].Cells[komokuItem.Name];
				TormetoColumn headColumn = this.PelrinixInquiryTable.ViewMain.HeadColumns[komokuItem.Name];
				// The first match wins: a Fixed head cell, then a Variable head cell, then a head
				// column of non-zero width, then the splitter for "TreeView". Skipping zero-width
				// columns keeps the stored width of a column zeroed by SetOutputSettingWidth; an
				// item matching none of these keeps its old width.
				if (footCell != null)
				{
					komokuItem.ColumnWidth = footCell.TextWidth;
				}
				else if (bodyCell != null)
				{
					komokuItem.ColumnWidth = bodyCell.TextWidth;
				}
				else if (headColumn != null && headColumn.TextWidth != 0)
				{
					komokuItem.ColumnWidth = headColumn.TextWidth;
				}
				else if (komokuItem.Name == "TreeView")
				{
					komokuItem.ColumnWidth = PelrinixInquiryTable.SplitterDistance;
				}
			}
		}

		/// <summary>
		/// Reloads the form for the current condition: the title, control values, then empty data
		/// and freshly built columns with stored widths.
		/// </summary>
		public override void ShowCondition()
		{
			TitleString = ReportController.GetCurrentCondition().Title;

			InitializeFormItemValues();

			// Data is cleared before the columns are rebuilt, so the foot built next sees no
			// second-row totals.
			this.ViewDocument?.ClearData();

			ConstructViewMain();

			SetColWidths();
		}

		/// <summary>
		/// After the base handling, shows the business error when the object is a result for a list
		/// of BEH6F00; any other object is left to the base alone.
		/// </summary>
		protected override void DisplayConstraintError(object obj)
		{
			base.DisplayConstraintError(obj);

			var result = obj as BusinessEntityResult<List<BEH6F00>>;

			if (result == null)
			{
				return;
			}

			ShowBusinessError(result);
		}

		/// <summary>
		/// A new tree selection reloads the grid for that node.
		/// </summary>
		protected override void MainForm_TreeViewAfterSelect(object sender, EventArgs args)
		{
			UpdateViewData();
		}

		/// <summary>
		/// Handles the end of a query; results from a document that is no longer the current one
		/// are ignored.
		/// </summary>
		protected override void ViewCompleted(bool cancel, IViewDocument viewDocument)
		{
			if (viewDocument != this.ViewDocument)
			{
				return;
			}

			ProgressBarVisible = false;
			// The status shows the canceled text or the ready text, and a canceled run stops here.
			StatusMessage.Text = viewDocument.Canceled ? RS.CommonInfo.Text.I101 : ReadyString;

			if (viewDocument.Canceled)
			{
				return;
			}

			// An empty result shows an information box and leaves the grid as it was.
			if (((ViewDocument) viewDocument).DataCount == 0)
			{
				TormetoMessageBox.ShowInformation(this, "対象データがありません。", this.ReportController.Caption);
				return;
			}

			UpdateViewData();
		}

		/// <summary>
		/// Loads the display data for the condition (and for the selected node when Key1 is set),
		/// resets the grid row count, focus and selection, rebuilds the foot to match the data, and
		/// refreshes all cell values.
		/// </summary>
		private void UpdateViewData()
		{
			// With Key1 None there is no tree, so the data is not filtered by a node; otherwise
			// TreeViewSelectedNode has to be set.
			if (this.ReportController.CurrentCondition.Key1 == KomokuID.None)
			{
				ViewDocument.SetDisplayData(ReportController.CurrentCondition);
			}
			else
			{
				ViewDocument.SetDisplayData(this.TreeViewSelectedNode.Name, ReportController.CurrentCondition);
			}

			// The count is reset first so that an empty view shows no rows and the previous record
			// count text stays.
			PelrinixInquiryTable.ViewMain.DataRowCount = 0;

			if (this.ViewDocument.ViewCount > 0)
			{
				PelrinixInquiryTable.ViewMain.DataRowCount = this.ViewDocument.DataRowCount;
				RecordCount.Text = string.Format("{0}件", this.ViewDocument.ViewCount);

				StatusBar.Update();
			}
			
			PelrinixInquiryTable.ViewMain.TabStop = true;
			// A selection area at -1,-1 with zero size is set so that no earlier cell selection
			// carries over to the new data.
			PelrinixInquiryTable.ViewMain.SelectedArea = new Rectangle(-1, -1, 0, 0);
			// Focus goes to the grid when there is no tree and to the tree otherwise.
			if (ReportController.CurrentCondition.Key1 == KomokuID.None)
			{
				PelrinixInquiryTable.ViewMain.Focus();
			}
			else
			{
				PelrinixInquiryTable.TreeView.Focus();
			}

			// Widths are saved before ConstructFoot because the foot depends on which totals the
			// new data holds, and rebuilding it replaces the cells.
			PutColWidths();

			ConstructFoot();
			SetColWidths();
			SetFootCellsTitle();

			PelrinixInquiryTable.ViewMain.RefreshCellValues();
			// Foot values are set after RefreshCellValues, on the foot cells that were just
			// rebuilt.
			SetFootCellsValue();
		}

		/// <summary>
		/// Sets the labels of the first-row Fixed foot cells; the second-row Fixed cells keep the
		/// empty text from CreateFixedFooterCell.
		/// </summary>
		private void SetFootCellsTitle()
		{
			foreach (TormetoCell cell in this.PelrinixInquiryTable.ViewMain.FootColumns[ColumnNames.Fixed].Cells)
			{
				if (cell.Name == "Key1TotalFixed1")
				{
					// The Key1 total label is the edited Key1 class name followed by "計".
					cell.CellStyle.FixText = KomokuEdit.EditBunruiId(this.ReportController.CurrentCondition.Key1,
						this.ReportController.SysInfo, true) + "計";
					continue;
				}
				if (cell.Name == "KikanTotalFixed1")
				{
					cell.CellStyle.FixText = "期 間  合 計";
				}
			}
		}

		/// <summary>
		/// Fills every foot cell from the document's totals; nothing happens while no data is
		/// displayed.
		/// </summary>
		private void SetFootCellsValue()
		{
			if (this.ViewDocument?.DisplayEntity == null)
			{
				return;
			}

			foreach (TormetoColumn footColumn in this.PelrinixInquiryTable.ViewMain.FootColumns)
			{
				foreach (TormetoCell cell in this.PelrinixInquiryTable.ViewMain.FootColumns[footColumn.Name].Cells)
				{
					object cellValue = null;
					// GetItemName throws for a name it does not know, so every foot cell has to
					// come from FootCellNames.
					string footCellName = FootCellNames.GetItemName(cell.Name);
					// The Fixed cells match none of the four sets and get null, which keeps only
					// their label text.
					if (FootCellNames.Key1Total.IsKey1Total1(cell.Name))
					{
						cellValue = this.ViewDocument.GetDisplayValue(BEH6F00.DataKubunType.Key1Total1, footCellName);
					}
					else if (FootCellNames.Key1Total.IsKey1Total2(cell.Name))
					{
						cellValue = this.ViewDocument.GetDisplayValue(BEH6F00.DataKubunType.Key1Total2, footCellName);
					}
					// This is a separate if from the Key1 checks; the name sets do not overlap, so
					// at most one branch sets the value.
					if (FootCellNames.KikanTotal.IsKikanTotal1(cell.Name))
					{
						cellValue = this.ViewDocument.GetDisplayValue(BEH6F00.DataKubunType.Total1, footCellName);
					}
					else if (FootCellNames.KikanTotal.IsKikanTotal2(cell.Name))
					{
						cellValue = this.ViewDocument.GetDisplayValue(BEH6F00.DataKubunType.Total2, footCellName);
					}

					this.PelrinixInquiryTable.ViewMain.SetFootCellValue(cell.Name, cellValue);
				}
			}
		}

		/// <summary>
		/// Supplies one body cell on demand from the document by row index and cell name.
		/// </summary>
		protected override void ViewMain_DemandCellData(object sender, DemandCellEventArgs args)
		{
			BEH6F00.DataKubunType dataKubun = this.ViewDocument.GetDataKubun(args.RowIndex);
			// Rows of the four total kinds return here without a value or style; their figures
			// appear in the foot.
			if (dataKubun == BEH6F00.DataKubunType.Key1Total1 || dataKubun == BEH6F00.DataKubunType.Key1Total2 || dataKubun == BEH6F00.DataKubunType.Total1 || dataKubun == BEH6F00.DataKubunType.Total2)
			{
				return;
			}

			// A missing row cell is created with the requested name so that the style can be set
			// on it.
			if (args.RowCell == null)
			{
				args.RowCell = new TormetoRowCell(args.Name);
			}

			// 行小計や期間合計の一番左のセルではボーダーを引かない
			if (dataKubun == BEH6F00.DataKubunType.KikanShokei && args.ColumnIndex == 0)
			{
				args.RowCell.CellStyle.BorderSide = CellBorderSide.None;
			}
			else
			{
				args.RowCell.CellStyle.BorderSide = CellBorderSide.All;
			}

			// && binds tighter than ||, so this is true for the Tokuisaki cell when Key3 is either
			// Tokuisaki item, or for the Kessaikaisya cell when Key3 is Key3Kessaikaisya_KAI.
			var isCenterAlignment = (this.ReportController.CurrentCondition.Key3 == KomokuID.Key3Tokuisaki_KAI
				 || this.ReportController.CurrentCondition.Key3 == KomokuID.Key3Tokuisaki_TOKUI) && args.Name == CellNames.Tokuisaki
				 || this.ReportController.CurrentCondition.Key3 == KomokuID.Key3Kessaikaisya_KAI && args.Name == CellNames.Kessaikaisya;
			var isLeftAlignmentTarget = dataKubun == BEH6F00.DataKubunType.Kikan1 || dataKubun == BEH6F00.DataKubunType.Gokei1;
			// Centering applies only to Kikan1 and Gokei1 rows; other rows keep the cell's own
			// alignment.
			if (isCenterAlignment && isLeftAlignmentTarget)
			{
				args.RowCell.CellStyle.Alignment = StringAlignment.Center;
			}

			args.NewValue = this.ViewDocument.GetDisplayValue(args.RowIndex, args.Name);
		}

		/// <summary>
		/// Copy text for a row comes straight from the document for the given cell names.
		/// </summary>
		protected override List<string> GetRowCopyData(int rowIndex, List<string> targetCellNames)
		{
			return this.ViewDocument.GetRowCopyText(rowIndex, targetCellNames);
		}

		/// <summary>
		/// After the base handling, spreads a user resize to the matching head, body and foot
		/// parts.
		/// </summary>
		protected override void ViewMain_ColumnUserResized(object sender, ColumnUserResizedEventArgs e)
		{
			base.ViewMain_ColumnUserResized(sender, e);

			// Resizing the whole Fixed or Variable column changes only its last cell, so the cells
			// to its left keep their widths.
			if (e.ResizedTarget == ResizedTarget.Column && (e.TargetName == ColumnNames.Fixed || e.TargetName == ColumnNames.Variable))
			{
				TormetoColumn headerColumn = this.PelrinixInquiryTable.ViewMain.HeadColumns[e.TargetName];
				var dataRowGokeiIndex = headerColumn.Cells.Count - 1;
				// The last cell is kept at least 3 wide by shrinking the increase; a cell 8 wide
				// resized by -7 would reach 1, so the increase becomes -5 and the cell ends at 3.
				if (headerColumn.Cells[dataRowGokeiIndex].TextWidth + e.IncreasedWidth < 3)
				{
					e.IncreasedWidth = 3 - headerColumn.Cells[dataRowGokeiIndex].TextWidth;
				}

				TormetoCell headerCell = headerColumn.Cells[dataRowGokeiIndex];
				headerCell.TextWidth += e.IncreasedWidth;

				// The body uses the same index; the head and body cells come from the same cell
				// order, and Key2Mei, which has no head cell, is last in that order, so it sits
				// after that index.
				TormetoColumn tempBodyColumn = this.PelrinixInquiryTable.ViewMain.BodyColumns[e.TargetName];
				TormetoCell tempBodyCell = tempBodyColumn.Cells[dataRowGokeiIndex];
				tempBodyCell.TextWidth += e.IncreasedWidth;

				// The Key2Mei body cell spans the whole Fixed column, so it grows by the same
				// amount.
				if (e.TargetName == ColumnNames.Fixed)
				{
					TormetoCell tempKey2Cell = tempBodyColumn.Cells[CellNames.Key2Mei];
					tempKey2Cell.TextWidth += e.IncreasedWidth;
				}

				TormetoColumn footerColumn = this.PelrinixInquiryTable.ViewMain.FootColumns[e.TargetName];
				// The foot item is taken from the last foot cell of the column, and the column's
				// own foot width is not changed on this path.
				AdjustCellResizeForFoot(e.TargetName, FootCellNames.GetItemName(footerColumn.Cells[footerColumn.Cells.Count - 1].Name),
					e.IncreasedWidth);
			}
			else if (e.ResizedTarget == ResizedTarget.Cell)
			{
				// A cell that is not in the Variable head column is taken to belong to Fixed.
				var targetColumnName = this.PelrinixInquiryTable.ViewMain.HeadColumns[ColumnNames.Variable].Cells[e.TargetName] == null
					? ColumnNames.Fixed
					: ColumnNames.Variable;

				AdjustColumnResize(this.PelrinixInquiryTable.ViewMain.HeadColumns[targetColumnName], e);
				TormetoColumn bodyColumn = this.PelrinixInquiryTable.ViewMain.BodyColumns[targetColumnName];
				AdjustColumnResize(bodyColumn, e);

				// Key2Mei is put back at the left edge and widened so that it still covers the
				// Fixed column.
				if (targetColumnName == ColumnNames.Fixed)
				{
					TormetoCell key2Cell = bodyColumn.Cells[CellNames.Key2Mei];
					key2Cell.TextLocation = new PointF(0, 0);
					key2Cell.TextWidth += e.IncreasedWidth;
				}

				AdjustColumnResizeForFoot(targetColumnName, e.TargetName, e.IncreasedWidth);
			}
		}

		/// <summary>
		/// Widens the whole foot column, then the cells of the item and the cells to their right.
		/// </summary>
		private void AdjustColumnResizeForFoot(string targetColumnName, string itemName, float increasedWidth)
		{
			TormetoColumn targetColumn = this.PelrinixInquiryTable.ViewMain.FootColumns[targetColumnName];
			targetColumn.TextWidth += increasedWidth;

			AdjustCellResizeForFoot(targetColumnName, itemName, increasedWidth);
		}

		/// <summary>
		/// Widens the foot cells of one item and moves every cell that starts to the right of it by
		/// the same amount. If the item sits at X 10 and grows by 5, a cell at X 30 moves to 35.
		/// </summary>
		private void AdjustCellResizeForFoot(string targetColumnName, string itemName, float increasedWidth)
		{
			TormetoColumn targetColumn = this.PelrinixInquiryTable.ViewMain.FootColumns[targetColumnName];

			var itemLocationX = 0f;
			foreach (TormetoCell targetCell in targetColumn.Cells)
			{
				// In the Fixed column every cell is widened, since all its rows hold one
				// full-width cell each.
				if (targetColumnName == ColumnNames.Fixed || FootCellNames.GetItemName(targetCell.Name) == itemName)
				{
					itemLocationX = targetCell.TextLocation.X;
					targetCell.TextWidth += increasedWidth;
				}
			}

			// X is compared against the position of the last widened cell, so cells at or left of
			// that X do not move.
			foreach (TormetoCell targetCell in targetColumn.Cells)
			{
				if (targetCell.TextLocation.X > itemLocationX)
				{
					targetCell.TextLocation = new PointF(targetCell.TextLocation.X + increasedWidth, targetCell.TextLocation.Y);
				}
			}
		}

		/// <summary>
		/// Resets the stored widths to their defaults, applies them, then asks the controller to
		/// restore its list.
		/// </summary>
		protected override void OnRestoreWidth()
		{
			this.ReportController.RestoreDefaultWidth();
			SetColWidths();

			this.ReportController.RestoreList();
		}

		/// <summary>
		/// Rebuilds head and body columns for the current Key3, then the foot, the resize settings
		/// and the foot labels.
		/// </summary>
		private void ConstructViewMain()
		{
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Clear();
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Clear();
			this.PelrinixInquiryTable.ViewMain.Rows.Clear();

			// GetCellsOrder throws for any Key3 other than the three it handles, before any column
			// is added.
			var cellsOrder = GetCellsOrder(this.ReportController.CurrentCondition.Key3);

			// Columnへの登録順は固定列、可変列の順
			var headColumns = GetHeadColumns(cellsOrder);
			foreach (TormetoColumn tempColumn in headColumns)
			{
				this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(tempColumn);
			}

			var bodyColumns = GetBodyColumns(cellsOrder);
			foreach (TormetoColumn tempColumn in bodyColumns)
			{
				this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(tempColumn);
			}

			// The foot is built with the head and body so that all three hold the same columns.
			ConstructFoot();

			SetUserResize(this.PelrinixInquiryTable.ViewMain.HeadColumns);
			SetUserResize(this.PelrinixInquiryTable.ViewMain.BodyColumns);

			SetFootCellsTitle();
		}

		/// <summary>
		/// Replaces the foot columns with ones that fit the condition and the totals in the current
		/// document.
		/// </summary>
		private void ConstructFoot()
		{
			this.PelrinixInquiryTable.ViewMain.FootColumns.Clear();

			var columns = GetFootColumns(GetCellsOrder(this.ReportController.CurrentCondition.Key3));
			foreach (TormetoColumn tempColumn in columns)
			{
				this.PelrinixInquiryTable.ViewMain.FootColumns.Add(tempColumn);
			}
			// The foot height counts its rows, as computed by GetFootHeight.
			this.PelrinixInquiryTable.ViewMain.FootTextHeight = GetFootHeight(this.ReportController.CurrentCondition.Key1);

			SetUserResize(this.PelrinixInquiryTable.ViewMain.FootColumns);
		}

		/// <summary>
		/// Counts the foot rows: one period-total row, one more when Key1 is set, and one each when
		/// the document has Key1Total2 or Total2 rows. With Key1 set and only Key1Total2 present
		/// the result is 1 + 1 + 1 + 0 = 3. It has to agree with the rows that GetFootColumns
		/// builds.
		/// </summary>
		private float GetFootHeight(KomokuID key1)
		{
			bool hasFooterTotal2 = this.ViewDocument != null && this.ViewDocument.ExistsDataKubun(BEH6F00.DataKubunType.Key1Total2);
			bool hasTotalTotal2 = this.ViewDocument != null && this.ViewDocument.ExistsDataKubun(BEH6F00.DataKubunType.Total2);
			var key1CellCount = key1 != KomokuID.None ? 1 : 0;
			var dataCount = 1;

			return dataCount + key1CellCount + (hasFooterTotal2 ? 1 : 0) + (hasTotalTotal2 ? 1 : 0);
		}

		/// <summary>
		/// Builds head columns in the order Fixed, Variable, then the five single-cell columns, as
		/// the existing comment in ConstructViewMain requires.
		/// </summary>
		private IEnumerable<TormetoColumn> GetHeadColumns(IEnumerable<KeyValuePair<string, string>> cellsOrder)
		{
			IEnumerable<TormetoCell> cells = CreateHeadCellsCore();

			// The join keeps the order of cellsOrder, and a name without a head cell, such as
			// Key2Mei, is dropped.
			IEnumerable <TormetoCell> fixedColumnCells = from pair in cellsOrder
				where pair.Value == ColumnNames.Fixed
				join cell in cells
				on pair.Key equals cell.Name
				select cell;
			yield return CreateColumn(ColumnNames.Fixed, fixedColumnCells);

			IEnumerable<TormetoCell> variableColumnCells = from pair in cellsOrder
				where pair.Value == ColumnNames.Variable
				join cell in cells
				on pair.Key equals cell.Name
				select cell;
			yield return CreateColumn(ColumnNames.Variable, variableColumnCells);

			// The five trailing columns each hold one fixed-text header cell named like the
			// column.
			yield return CreateColumn(ColumnNames.Uriagegaku, CreateCellFixText(ColumnNames.Uriagegaku, "売上額"));
			yield return CreateColumn(ColumnNames.Fee, CreateCellFixText(ColumnNames.Fee, "手数料"));
			yield return CreateColumn(ColumnNames.FeeTax, CreateCellFixText(ColumnNames.FeeTax, "手数料消費税"));
			yield return CreateColumn(ColumnNames.Kaisyugaku, CreateCellFixText(ColumnNames.Kaisyugaku, "回収額"));
			yield return CreateColumn(ColumnNames.Tekiyo, CreateCellFixText(ColumnNames.Tekiyo, "決済摘要"));
		}

		/// <summary>
		/// Same layout as GetHeadColumns for the body; here Key2Mei has a cell, so it joins the
		/// Fixed column last.
		/// </summary>
		private IEnumerable<TormetoColumn> GetBodyColumns(IEnumerable<KeyValuePair<string, string>> cellsOrder)
		{
			IEnumerable<TormetoCell> cells = CreateBodyCellsCore();

			IEnumerable<TormetoCell> fixedColumnCells = from pair in cellsOrder
				where pair.Value == ColumnNames.Fixed
				join cell in cells
				on pair.Key equals cell.Name
				select cell;
			yield return CreateColumn(ColumnNames.Fixed, fixedColumnCells);

			IEnumerable<TormetoCell> variableColumnCells = from pair in cellsOrder
				where pair.Value == ColumnNames.Variable
				join cell in cells
				on pair.Key equals cell.Name
				select cell;
			yield return CreateColumn(ColumnNames.Variable, variableColumnCells);

			// Four trailing columns are number cells and Tekiyo is a text cell.
			yield return CreateColumn(ColumnNames.Uriagegaku, CreateCellNumber(ColumnNames.Uriagegaku));
			yield return CreateColumn(ColumnNames.Fee, CreateCellNumber(ColumnNames.Fee));
			yield return CreateColumn(ColumnNames.FeeTax, CreateCellNumber(ColumnNames.FeeTax));
			yield return CreateColumn(ColumnNames.Kaisyugaku, CreateCellNumber(ColumnNames.Kaisyugaku));
			yield return CreateColumn(ColumnNames.Tekiyo, CreateCellText(ColumnNames.Tekiyo));
		}

		/// <summary>
		/// Wraps the given cells in a new column in the order they are enumerated.
		/// </summary>
		private static TormetoColumn CreateColumn(string columnName, IEnumerable<TormetoCell> cells)
		{
			var column = new TormetoColumn(columnName);

			foreach (TormetoCell tempCell in cells)
			{
				column.Cells.Add(tempCell);
			}

			return column;
		}

		/// <summary>
		/// Single-cell form used for the trailing columns.
		/// </summary>
		private static TormetoColumn CreateColumn(string columnName, TormetoCell cell)
		{
			var column = new TormetoColumn(columnName);

			column.Cells.Add(cell);

			return column;
		}

		/// <summary>
		/// The head cells that can be placed by GetCellsOrder; each enumeration creates new cells.
		/// </summary>
		private IEnumerable<TormetoCell> CreateHeadCellsCore()
		{
			yield return CreateCellFixText(CellNames.Kessaibi, "決済日");
			yield return CreateCellFixText(CellNames.Uriagebi, "売上日");
			yield return CreateCellFixText(CellNames.DenpyoNo, "伝票No");
			yield return CreateCellFixText(CellNames.Tokuisaki, "得意先");
			yield return CreateCellFixText(CellNames.Kessaikaisya, "決済会社");
		}

		/// <summary>
		/// Body cells, including Key2Mei; the two date cells are right-aligned and DenpyoNo is a
		/// number cell.
		/// </summary>
		private IEnumerable<TormetoCell> CreateBodyCellsCore()
		{
			yield return CreateCellText(CellNames.Key2Mei);
			yield return CreateCellText(CellNames.Kessaibi, StringAlignment.Far);
			yield return CreateCellText(CellNames.Uriagebi, StringAlignment.Far);
			yield return CreateCellNumber(CellNames.DenpyoNo);
			yield return CreateCellText(CellNames.Tokuisaki);
			yield return CreateCellText(CellNames.Kessaikaisya);
		}

		/// <summary>
		/// Maps Key3 to the order of cells and to the column, Fixed or Variable, that each goes
		/// into. Each case puts Key2Mei last in Fixed and one name in Variable; only the position
		/// of Tokuisaki or Kessaikaisya differs.
		/// </summary>
		private static List<KeyValuePair<string, string>> GetCellsOrder(KomokuID key3)
		{
			switch (key3)
			{
				case KomokuID.Key3Tokuisaki_TOKUI:
					return new List<KeyValuePair<string, string>>
					{
						new KeyValuePair<string, string>(CellNames.Tokuisaki, ColumnNames.Fixed),
						new KeyValuePair<string, string>(CellNames.Kessaibi, ColumnNames.Fixed),
						new KeyValuePair<string, string>(CellNames.Uriagebi, ColumnNames.Fixed),
						new KeyValuePair<string, string>(CellNames.DenpyoNo, ColumnNames.Fixed),
						new KeyValuePair<string, string>(CellNames.Key2Mei, ColumnNames.Fixed),
						new KeyValuePair<string, string>(CellNames.Kessaikaisya, ColumnNames.Variable)
					};

				case KomokuID.Key3Kessaikaisya_KAI:
					return new List<KeyValuePair<string, string>>
					{
						new KeyValuePair<string, string>(CellNames.Kessaikaisya, ColumnNames.Fixed),
						new KeyValuePair<string, string>(CellNames.Kessaibi, ColumnNames.Fixed),
						new KeyValuePair<string, string>(CellNames.Uriagebi, ColumnNames.Fixed),
						new KeyValuePair<string, string>(CellNames.DenpyoNo, ColumnNames.Fixed),
						new KeyValuePair<string, string>(CellNames.Key2Mei, ColumnNames.Fixed),
						new KeyValuePair<string, string>(CellNames.Tokuisaki, ColumnNames.Variable)
					};

				case KomokuID.Key3Tokuisaki_KAI:
					return new List<KeyValuePair<string, string>>
					{
						new KeyValuePair<string, string>(CellNames.Kessaibi, ColumnNames.Fixed),
						new KeyValuePair<string, string>(CellNames.Uriagebi, ColumnNames.Fixed),
						new KeyValuePair<string, string>(CellNames.DenpyoNo, ColumnNames.Fixed),
						new KeyValuePair<string, string>(CellNames.Tokuisaki, ColumnNames.Fixed),
						new KeyValuePair<string, string>(CellNames.Key2Mei, ColumnNames.Fixed),
						new KeyValuePair<string, string>(CellNames.Kessaikaisya, ColumnNames.Variable)
					};

				// Any other Key3 value, None included, throws.
				default:
					throw new TormetoArgumentException("想定外のkomokuIdが渡されました。");
			}
		}

		/// <summary>
		/// Builds the foot columns. Each row kind (Key1 total 1 and 2, period total 1 and 2) adds
		/// one list of core cells and one cell to each trailing column, in that order, so a list's
		/// position becomes the row's Y in CreateFootColumn.
		/// </summary>
		private IEnumerable<TormetoColumn> GetFootColumns(IEnumerable<KeyValuePair<string, string>> cellsOrder)
		{
			var cellsList = new List<List<TormetoCell>>();

			#region 各項目のセルリストの作成

			var uriagegakuCellList = new List<TormetoCell>();
			var feeCellList = new List<TormetoCell>();
			var feeTaxCellList = new List<TormetoCell>();
			var kaisyugakuCellList = new List<TormetoCell>();
			var tekiyoCellList = new List<TormetoCell>();

			// Key1 total rows exist only when Key1 is set, matching the key1CellCount in
			// GetFootHeight.
			if (this.ReportController.CurrentCondition.Key1 != KomokuID.None)
			{
				cellsList.Add(CreateFootKey1Total1CellsCore().ToList());
				uriagegakuCellList.Add(CreateCellNumber(FootCellNames.Key1Total.Uriagegaku1));
				feeCellList.Add(CreateCellNumber(FootCellNames.Key1Total.Fee1));
				feeTaxCellList.Add(CreateCellNumber(FootCellNames.Key1Total.FeeTax1));
				kaisyugakuCellList.Add(CreateCellNumber(FootCellNames.Key1Total.Kaisyugaku1));
				tekiyoCellList.Add(CreateCellNumber(FootCellNames.Key1Total.Tekiyo1));

				// A second Key1 row is added only when the document holds Key1Total2 rows; with no
				// document there is none.
				if (this.ViewDocument != null && this.ViewDocument.ExistsDataKubun(BEH6F00.DataKubunType.Key1Total2))
				{
					uriagegakuCellList.Add(CreateCellNumber(FootCellNames.Key1Total.Uriagegaku2));
					feeCellList.Add(CreateCellNumber(FootCellNames.Key1Total.Fee2));
					feeTaxCellList.Add(CreateCellNumber(FootCellNames.Key1Total.FeeTax2));
					kaisyugakuCellList.Add(CreateCellNumber(FootCellNames.Key1Total.Kaisyugaku2));
					tekiyoCellList.Add(CreateCellNumber(FootCellNames.Key1Total.Tekiyo2));

					cellsList.Add(CreateFootKey1Total2CellsCore().ToList());
				}
			}

			// The first period-total row is always present.
			cellsList.Add(CreateFootKikanTotal1CellsCore().ToList());
			uriagegakuCellList.Add(CreateCellNumber(FootCellNames.KikanTotal.Uriagegaku1));
			feeCellList.Add(CreateCellNumber(FootCellNames.KikanTotal.Fee1));
			feeTaxCellList.Add(CreateCellNumber(FootCellNames.KikanTotal.FeeTax1));
			kaisyugakuCellList.Add(CreateCellNumber(FootCellNames.KikanTotal.Kaisyugaku1));
			tekiyoCellList.Add(CreateCellNumber(FootCellNames.KikanTotal.Tekiyo1));

			// A second period-total row only when the document holds Total2 rows.
			if (this.ViewDocument != null && this.ViewDocument.ExistsDataKubun(BEH6F00.DataKubunType.Total2))
			{
				cellsList.Add(CreateFootKikanTotal2CellsCore().ToList());
				uriagegakuCellList.Add(CreateCellNumber(FootCellNames.KikanTotal.Uriagegaku2));
				feeCellList.Add(CreateCellNumber(FootCellNames.KikanTotal.Fee2));
				feeTaxCellList.Add(CreateCellNumber(FootCellNames.KikanTotal.FeeTax2));
				kaisyugakuCellList.Add(CreateCellNumber(FootCellNames.KikanTotal.Kaisyugaku2));
				tekiyoCellList.Add(CreateCellNumber(FootCellNames.KikanTotal.Tekiyo2));
			}

			#endregion

			// The foot order has only the Fixed placeholder and the Variable names, so core cells
			// of items that are in Fixed in the main order are dropped from the foot.
			var footCellsOrder = GetFootCellsOrder(cellsOrder);

			// For each row, the FixedN cell goes to the Fixed column, since GetItemName maps those
			// cells to Fixed.
			IEnumerable<IEnumerable<TormetoCell>> fixedColumnCellsList = from cells in cellsList
				select from pair in footCellsOrder
					where pair.Value == ColumnNames.Fixed
					join cell in cells
					on pair.Key equals FootCellNames.GetItemName(cell.Name)
					select cell;
			TormetoColumn fixedColumn = CreateFootColumn(ColumnNames.Fixed, fixedColumnCellsList);
			// The Fixed foot column uses the report title colors.
			fixedColumn.Style = new TormetoColumnStyle(DefaultLabelStyle.ReportTitleForeColor, DefaultLabelStyle.ReportTitleBackColor);
			yield return fixedColumn;

			// For each row, the cell of the item placed in Variable by cellsOrder goes to the
			// Variable column.
			IEnumerable<IEnumerable<TormetoCell>> variableColumnCellsList = from coreCells in cellsList
				select from pair in footCellsOrder
					where pair.Value == ColumnNames.Variable
					join cell in coreCells
					on pair.Key equals FootCellNames.GetItemName(cell.Name)
					select cell;
			yield return CreateFootColumn(ColumnNames.Variable, variableColumnCellsList);

			yield return CreateFootColumn(ColumnNames.Uriagegaku, uriagegakuCellList);
			yield return CreateFootColumn(ColumnNames.Fee, feeCellList);
			yield return CreateFootColumn(ColumnNames.FeeTax, feeTaxCellList);
			yield return CreateFootColumn(ColumnNames.Kaisyugaku, kaisyugakuCellList);
			yield return CreateFootColumn(ColumnNames.Tekiyo, tekiyoCellList);
		}

		/// <summary>
		/// Returns the Variable pairs of cellsOrder with a Fixed/Fixed pair in front. For
		/// Key3Tokuisaki_TOKUI this gives (Fixed, Fixed) and (KessaikaisyaKey, Variable).
		/// </summary>
		private static IEnumerable<KeyValuePair<string, string>> GetFootCellsOrder(IEnumerable<KeyValuePair<string, string>> cellsOrder)
		{
			IEnumerable<KeyValuePair<string, string>> variableColumnCells = from pair in cellsOrder
				where pair.Value == ColumnNames.Variable
				select pair;

			var footCellsOrder = variableColumnCells.ToList();
			footCellsOrder.Insert(0, new KeyValuePair<string, string>(ColumnNames.Fixed, ColumnNames.Fixed));

			return footCellsOrder;
		}

		/// <summary>
		/// Maps each foot cell name to a width taken from cellsWidth by its item name.
		/// </summary>
		private static Dictionary<string, float> GetFootCellsWidth(IEnumerable<KeyValuePair<string, string>> cellsOrder,
			Dictionary<string, float> cellsWidth, IEnumerable<string> cellNames)
		{
			return cellNames.ToDictionary(name => name,
				name => 
				{
					string footItemName = FootCellNames.GetItemName(name);
					
					// A Fixed foot cell gets the sum of the widths of all cells placed in Fixed by
					// cellsOrder; widths missing from cellsWidth are left out of the sum.
					if (footItemName == ColumnNames.Fixed)
					{
						return (from cellOrder in cellsOrder
						where cellOrder.Value == ColumnNames.Fixed
						join cellWidth in cellsWidth
						on cellOrder.Key equals cellWidth.Key
						select cellWidth.Value)
						.Sum();
					}

					// Other names need their item in cellsWidth, otherwise the indexer throws.
					return cellsWidth[footItemName];
				});
		}

		/// <summary>
		/// Puts each inner list on its own row: every cell of list n gets Y n, X 0 and height 1.
		/// Two lists give rows at Y 0 and 1.
		/// </summary>
		private static TormetoColumn CreateFootColumn(string columnName, IEnumerable<IEnumerable<TormetoCell>> cellsList)
		{
			TormetoColumn column = new TormetoColumn(columnName);
			float currentLocationY = 0;

			foreach (IEnumerable<TormetoCell> tempCells in cellsList)
			{
				foreach (TormetoCell cell in tempCells)
				{
					cell.TextHeight = 1;
					cell.TextLocation = new PointF(0f, currentLocationY);
					column.Cells.Add(cell);
				}

				// Y moves on per list, even when a list adds no cells, so row positions match the
				// row kinds.
				currentLocationY++;
			}

			return column;
		}

		/// <summary>
		/// Puts each cell on its own row, one unit high, in list order.
		/// </summary>
		private static TormetoColumn CreateFootColumn(string columnName, IEnumerable<TormetoCell> cellList)
		{
			TormetoColumn column = new TormetoColumn(columnName);
			float currentLocationY = 0;

			foreach (TormetoCell cell in cellList)
			{
				cell.TextHeight = 1;
				cell.TextLocation = new PointF(0, currentLocationY);
				column.Cells.Add(cell);

				currentLocationY++;
			}

			return column;
		}

		/// <summary>
		/// First Key1 row: the Fixed label cell and the Tokuisaki and Kessaikaisya cells;
		/// GetFootColumns keeps only the ones the foot order asks for.
		/// </summary>
		private IEnumerable<TormetoCell> CreateFootKey1Total1CellsCore()
		{
			yield return CreateFixedFooterCell(FootCellNames.Key1Total.Fixed1);
			yield return CreateCellText(FootCellNames.Key1Total.Tokuisaki1);
			yield return CreateCellText(FootCellNames.Key1Total.Kessaikaisya1);
		}

		private IEnumerable<TormetoCell> CreateFootKey1Total2CellsCore()
		{
			yield return CreateFixedFooterCell(FootCellNames.Key1Total.Fixed2);
			yield return CreateCellText(FootCellNames.Key1Total.Tokuisaki2);
			yield return CreateCellText(FootCellNames.Key1Total.Kessaikaisya2);
		}

		private IEnumerable<TormetoCell> CreateFootKikanTotal1CellsCore()
		{
			yield return CreateFixedFooterCell(FootCellNames.KikanTotal.Fixed1);
			yield return CreateCellText(FootCellNames.KikanTotal.Tokuisaki1);
			yield return CreateCellText(FootCellNames.KikanTotal.Kessaikaisya1);
		}

		private IEnumerable<TormetoCell> CreateFootKikanTotal2CellsCore()
		{
			yield return CreateFixedFooterCell(FootCellNames.KikanTotal.Fixed2);
			yield return CreateCellText(FootCellNames.KikanTotal.Tokuisaki2);
			yield return CreateCellText(FootCellNames.KikanTotal.Kessaikaisya2);
		}

		/// <summary>
		/// Label cell for a foot row; its text starts empty and SetFootCellsTitle sets it for the
		/// first-row cells.
		/// </summary>
		private static TormetoCell CreateFixedFooterCell(string cellName)
		{
			return new TormetoCell(cellName)
			{
				CellStyle =
				{
					FixText = "",
					Alignment = StringAlignment.Center,
					LineAlignment = StringAlignment.Center,
					BorderSide = CellBorderSide.All,
					BorderColor = SystemColors.Window,
					Border = BorderStyle.Fixed3D
				},
				TextHeight = 1
			};
		}

		/// <summary>
		/// Disposes the shared container, and with it whatever the controller added, before the
		/// base.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.UriagebiRangeDate = new TormetoRangeDate();
			this.KessaibiRangeDate = new TormetoRangeDate();
			this.tormetoPanel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panelInquiryTable.SuspendLayout();
			this.SuspendLayout();
			// 
			// PelrinixInquiryTable
			// 
			((TORMETO.Pelrinix.UIParts.Table.PelrinixInquiryTable)(this.PelrinixInquiryTable)).Size = new System.Drawing.Size(585, 152);
			// 
			// tormetoPanel1
			// 
			this.tormetoPanel1.Size = new System.Drawing.Size(609, 239);
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.UriagebiRangeDate);
			this.panel2.Controls.Add(this.KessaibiRangeDate);
			this.panel2.Size = new System.Drawing.Size(585, 45);
			this.panel2.TabIndex = 0;
			this.panel2.Controls.SetChildIndex(this.KessaibiRangeDate, 0);
			this.panel2.Controls.SetChildIndex(this.UriagebiRangeDate, 0);
			this.panel2.Controls.SetChildIndex(this.ButtonCalc, 0);
			// 
			// ButtonCalc
			// 
			this.ButtonCalc.Location = new System.Drawing.Point(501, 23);
			this.ButtonCalc.TabIndex = 2;
			// 
			// panelInquiryTable
			// 
			this.panelInquiryTable.Size = new System.Drawing.Size(585, 152);
			this.panelInquiryTable.TabIndex = 1;
			// 
			// FunctionBar
			// 
			this.FunctionBar.Location = new System.Drawing.Point(0, 310);
			this.FunctionBar.Size = new System.Drawing.Size(609, 24);
			// 
			// UriagebiRangeDate
			// 
			this.UriagebiRangeDate.AllowEmpty = true;
			this.UriagebiRangeDate.AutoTopMargin = false;
			this.UriagebiRangeDate.ClientProcess = null;
			this.UriagebiRangeDate.Holidays = null;
			this.UriagebiRangeDate.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.UriagebiRangeDate.Location = new System.Drawing.Point(0, 0);
			this.UriagebiRangeDate.MaxLabelLength = 13;
			this.UriagebiRangeDate.Name = "UriagebiRangeDate";
			this.UriagebiRangeDate.RangeGroupBoxText = "売上日(&A)";
			this.UriagebiRangeDate.RangeGroupBoxVisible = false;
			this.UriagebiRangeDate.Size = new System.Drawing.Size(384, 20);
			this.UriagebiRangeDate.TabIndex = 0;
			// 
			// KessaibiRangeDate
			// 
			this.KessaibiRangeDate.AllowEmpty = true;
			this.KessaibiRangeDate.AutoTopMargin = false;
			this.KessaibiRangeDate.ClientProcess = null;
			this.KessaibiRangeDate.Holidays = null;
			this.KessaibiRangeDate.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.KessaibiRangeDate.Location = new System.Drawing.Point(0, 25);
			this.KessaibiRangeDate.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
			this.KessaibiRangeDate.MaxLabelLength = 13;
			this.KessaibiRangeDate.Name = "KessaibiRangeDate";
			this.KessaibiRangeDate.RangeGroupBoxText = "決済日(&B)";
			this.KessaibiRangeDate.RangeGroupBoxVisible = false;
			this.KessaibiRangeDate.Size = new System.Drawing.Size(384, 20);
			this.KessaibiRangeDate.TabIndex = 1;
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(609, 356);
			this.MinimumSize = new System.Drawing.Size(625, 394);
			this.Name = "MainForm";
			this.OutputSettingsVisible = true;
			this.ProgressBarVisible = true;
			this.ReferVisible = true;
			this.Text = "債権明細表（ｸﾚｼﾞｯﾄ）";
			this.Controls.SetChildIndex(this.FunctionBar, 0);
			this.Controls.SetChildIndex(this.tormetoPanel1, 0);
			this.tormetoPanel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panelInquiryTable.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		/// <summary>
		/// Names of the foot cells and their mapping back to item names.
		/// </summary>
		private static class FootCellNames
		{
			/// <summary>
			/// Maps a foot cell of either total kind and either row to its item or column name, so
			/// the four names for one item give the same result. Fixed cells map to
			/// ColumnNames.Fixed.
			/// </summary>
			public static string GetItemName(string footCellName)
			{
				if (footCellName == Key1Total.Fixed1 || footCellName == Key1Total.Fixed2
					|| footCellName == KikanTotal.Fixed1 || footCellName == KikanTotal.Fixed2)
				{
					return ColumnNames.Fixed;
				}

				if (footCellName == Key1Total.Tokuisaki1 || footCellName == Key1Total.Tokuisaki2
					|| footCellName == KikanTotal.Tokuisaki1 || footCellName == KikanTotal.Tokuisaki2)
				{
					return CellNames.Tokuisaki;
				}

				if (footCellName == Key1Total.Kessaikaisya1 || footCellName == Key1Total.Kessaikaisya2
					|| footCellName == KikanTotal.Kessaikaisya1 || footCellName == KikanTotal.Kessaikaisya2)
				{
					return CellNames.Kessaikaisya;
				}

				if (footCellName == Key1Total.Uriagegaku1 || footCellName == Key1Total.Uriagegaku2
					|| footCellName == KikanTotal.Uriagegaku1 || footCellName == KikanTotal.Uriagegaku2)
				{
					return ColumnNames.Uriagegaku;
				}

				if (footCellName == Key1Total.Fee1 || footCellName == Key1Total.Fee2
					|| footCellName == KikanTotal.Fee1 || footCellName == KikanTotal.Fee2)
				{
					return ColumnNames.Fee;
				}

				if (footCellName == Key1Total.FeeTax1 || footCellName == Key1Total.FeeTax2
					|| footCellName == KikanTotal.FeeTax1 || footCellName == KikanTotal.FeeTax2)
				{
					return ColumnNames.FeeTax;
				}

				if (footCellName == Key1Total.Kaisyugaku1 || footCellName == Key1Total.Kaisyugaku2
					|| footCellName == KikanTotal.Kaisyugaku1 || footCellName == KikanTotal.Kaisyugaku2)
				{
					return ColumnNames.Kaisyugaku;
				}

				if (footCellName == Key1Total.Tekiyo1 || footCellName == Key1Total.Tekiyo2
					|| footCellName == KikanTotal.Tekiyo1 || footCellName == KikanTotal.Tekiyo2)
				{
					return ColumnNames.Tekiyo;
				}

				// Any other name throws, including main grid cell names.
				throw new TormetoArgumentException("存在しないフッターセル名を指定しています。");
			}

			/// <summary>
			/// Cell names for the Key1 total rows; suffix 1 is the first row and 2 the second.
			/// </summary>
			public static class Key1Total
			{
				public const string Fixed1 = "Key1TotalFixed1";
				public const string Fixed2 = "Key1TotalFixed2";
				public const string Tokuisaki1 = "Key1TotalTokuisaki1";
				public const string Tokuisaki2 = "Key1TotalTokuisaki2";
				public const string Kessaikaisya1 = "Key1TotalKessaikaisya1";
				public const string Kessaikaisya2 = "Key1TotalKessaikaisya2";
				public const string Uriagegaku1 = "Key1TotalUriagegaku1";
				public const string Uriagegaku2 = "Key1TotalUriagegaku2";
				public const string Fee1 = "Key1TotalFee1";
				public const string Fee2 = "Key1TotalFee2";
				public const string FeeTax1 = "Key1TotalFeeTax1";
				public const string FeeTax2 = "Key1TotalFeeTax2";
				public const string Kaisyugaku1 = "Key1TotalKaisyugaku1";
				public const string Kaisyugaku2 = "Key1TotalKaisyugaku2";
				public const string Tekiyo1 = "Key1TotalTekiyo1";
				public const string Tekiyo2 = "Key1TotalTekiyo2";

				/// <summary>
				/// The Fixed cell is left out, so a label cell is never treated as a value cell.
				/// </summary>
				public static bool IsKey1Total1(string footCellName)
				{
					return new[]
					{
						Tokuisaki1,
						Kessaikaisya1,
						Uriagegaku1,
						Fee1,
						FeeTax1,
						Kaisyugaku1,
						Tekiyo1

					}.Contains(footCellName);
				}

				public static bool IsKey1Total2(string footCellName)
				{
					return new[]
					{
						Tokuisaki2,
						Kessaikaisya2,
						Uriagegaku2,
						Fee2,
						FeeTax2,
						Kaisyugaku2,
						Tekiyo2

					}.Contains(footCellName);
				}
			}

			/// <summary>
			/// Cell names for the period total rows, with the same layout as Key1Total.
			/// </summary>
			public static class KikanTotal
			{
				public const string Fixed1 = "KikanTotalFixed1";
				public const string Fixed2 = "KikanTotalFixed2";
				public const string Tokuisaki1 = "KikanTotalTokuisaki1";
				public const string Tokuisaki2 = "KikanTotalTokuisaki2";
				public const string Kessaikaisya1 = "KikanTotalKessaikaisya1";
				public const string Kessaikaisya2 = "KikanTotalKessaikaisya2";
				public const string Uriagegaku1 = "KikanTotalUriagegaku1";
				public const string Uriagegaku2 = "KikanTotalUriagegaku2";
				public const string Fee1 = "KikanTotalFee1";
				public const string Fee2 = "KikanTotalFee2";
				public const string FeeTax1 = "KikanTotalFeeTax1";
				public const string FeeTax2 = "KikanTotalFeeTax2";
				public const string Kaisyugaku1 = "KikanTotalKaisyugaku1";
				public const string Kaisyugaku2 = "KikanTotalKaisyugaku2";
				public const string Tekiyo1 = "KikanTotalTekiyo1";
				public const string Tekiyo2 = "KikanTotalTekiyo2";

				public static bool IsKikanTotal1(string footCellName)
				{
					return new[]
					{
						Tokuisaki1,
						Kessaikaisya1,
						Uriagegaku1,
						Fee1,
						FeeTax1,
						Kaisyugaku1,
						Tekiyo1

					}.Contains(footCellName);
				}

				public static bool IsKikanTotal2(string footCellName)
				{
					return new[]
					{
						Tokuisaki2,
						Kessaikaisya2,
						Uriagegaku2,
						Fee2,
						FeeTax2,
						Kaisyugaku2,
						Tekiyo2

					}.Contains(footCellName);
				}
			}
		}

		/// <summary>
		/// Names of the main grid cells; the names of the trailing items and of Fixed hold the same
		/// strings as ColumnNames.
		/// </summary>
		private static class CellNames
		{
			public const string Key2Mei = "Key2MeiCell_KOTEI";
			public const string Kessaibi = "Kessaibi";
			public const string Uriagebi = "Uriagebi";
			public const string DenpyoNo = "DenpyoNo";
			public const string Tokuisaki = "TokuisakiKey";
			public const string Kessaikaisya = "KessaikaisyaKey";

			public const string Uriagegaku = "Uriagegaku";
			public const string Fee = "Fee";
			public const string FeeTax = "FeeTax";
			public const string Kaisyugaku = "KaisyuGaku";
			public const string Tekiyo = "KessaiTekiyo";

			public const string Fixed = "Fixed";
		}

		/// <summary>
		/// Column names, also used to find KomokuItem entries by Name, so widths apply only where
		/// the strings match.
		/// </summary>
		private static class ColumnNames
		{
			public const string Fixed = "Fixed";
			public const string Variable = "Variable";
			public const string Uriagegaku = "Uriagegaku";
			public const string Fee = "Fee";
			public const string FeeTax = "FeeTax";
			public const string Kaisyugaku = "KaisyuGaku";
			public const string Tekiyo = "KessaiTekiyo";
		}
	}
}
