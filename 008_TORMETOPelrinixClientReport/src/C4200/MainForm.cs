/*
 * Shows a transaction summary report. The date range goes into ReportController's condition, a
 * ViewDocument returns BEC4200 entries, and a virtual grid shows them with a header, a body and a
 * footer of up to four lines. When Key1 is set, a tree lists one node per Key1 code, and selecting
 * a node refills m_DisplayEntity with that code's entries. With Key1 at None, every non-total
 * entry is shown at once. m_DisplayEntity is the shared row source that cell drawing, copying, the
 * detail count and the footer all index, so it must be refilled before the grid redraws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.UITools;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
namespace TORMETO.Pelrinix.Client.Report.C4200
{
	/// <summary>
	/// MainForm の概要の説明です
	/// </summary>
	/// <remarks>
	/// 帳票のフォームです。
	/// </remarks>
	public partial class MainForm : PelrinixReportViewFormBase
	{
	//-------------------------------------------------------------------------------
	#region Private変数

		/// <summary>可変計算対象の表示リスト</summary>
		private List<BEC4200> m_DisplayEntity;

		#endregion

	//-------------------------------------------------------------------------------
	#region プロパティ(Private/Internal)

		/// <summary>ビューを取得します</summary>
		internal new ViewDocument ViewDocument
		{
			// Hides the base property with a typed view. The explicit cast throws if the base
			// holds another document type. It yields null before any view has run, which
			// SetFooterTitle and OnOutputSettings check for.
			get { return (ViewDocument)base.ViewDocument; }
		}

		/// <summary>帳票デザインコントローラーを取得します</summary>
		internal new ReportController ReportController
		{
			// The setter stores the controller in the base, so the base form and this form share
			// the one instance created in the constructor.
			get { return (ReportController)(base.ReportController); }
			set { base.ReportController = value; }
		}

		#endregion

	//-------------------------------------------------------------------------------
	#region コンストラクタ

		/// <summary>CMainFormのデフォルトコンストラクタ</summary>
		public MainForm()
		{
			// Created once here and afterwards only cleared and refilled, so every method can
			// index it without a null check.
			m_DisplayEntity = new List<BEC4200>();

			InitializeComponent();

			// InitializeComponent in the designer part never assigns components, so it is still
			// null here. A container is made so ReportController has one to work with, and Dispose
			// releases it with the form.
			if (components == null)
			{
				components = new System.ComponentModel.Container();
			}

			this.ReportController = new ReportController(this, components);

			// Both ends of the range raise the same base recalculation handler, so a change to
			// either date takes one path.
			this.RangeDate.DateChangedFrom += new EventHandler(base.ReCalcValue_Changed);
			this.RangeDate.DateChangedTo += new EventHandler(base.ReCalcValue_Changed);
		}

		#endregion

	//-------------------------------------------------------------------------------
	#region オーバーライド

		/// <summary>フォーム上の項目値を初期化します</summary>
		protected override void InitializeFormItemValues()
		{
			// Copies the stored condition into the controls: the two dates, the era style from
			// SysInfo.Nengo and which end of the range takes focus first. RetrieveFormItemValues
			// does the reverse for the dates.
			this.RangeDate.FromIntDate = this.ReportController.CurrentCondition.CalcDateFrom;
			this.RangeDate.ToIntDate = this.ReportController.CurrentCondition.CalcDateTo;
			this.RangeDate.CalendarStyle = this.ReportController.SysInfo.Nengo;
			this.RangeDate.FirstFocusItem = this.ReportController.InputDateSetting.FirstFocusCondition;

			//合計の金額表示に関するセットをする
			this.SetKomiFlgText();

			// With Key1 at None the tree is hidden by SetColWidths, so its title is left blank;
			// otherwise it shows the item name for Key1.
			if (this.ReportController.CurrentCondition.Key1 == KomokuID.None)
			{
				this.PelrinixInquiryTable.TreeViewTitle = string.Empty;
			}
			else
			{
				this.PelrinixInquiryTable.TreeViewTitle = this.ReportController.SysInfo.GetName(this.ReportController.CurrentCondition.Key1);
			}

			//印刷合計欄 数量金額印刷時のフッターにはブランクを入れる
			if (this.ReportController.CurrentCondition.InjiSuryo && this.ReportController.CurrentCondition.IsSuryo && this.ReportController.CurrentCondition.IsKingaku)
			{
				//合計欄の指定ならば
				if (this.ReportController.CurrentCondition.Key1 == KomokuID.None)
				{
					// These heights match the line counts SetFooterTitle computes later. Here
					// quantity and amount both print and there is no Key1 subtotal, so the period
					// total fills two lines: quantity then amount. Its caption sits on the first
					// line.
					this.PelrinixInquiryTable.ViewMain.FootTextHeight = 2f;
					this.PelrinixInquiryTable.ViewMain.FootColumns["ColKey3"].Cells["Foot1Caption"].CellStyle.FixText = "期 間  合 計";
					this.PelrinixInquiryTable.ViewMain.FootColumns["ColKey3"].Cells["Foot2Caption"].CellStyle.FixText = string.Empty;
					this.PelrinixInquiryTable.ViewMain.FootColumns["ColKey3"].Cells["Foot3Caption"].CellStyle.FixText = string.Empty;
					this.PelrinixInquiryTable.ViewMain.FootColumns["ColKey3"].Cells["Foot4Caption"].CellStyle.FixText = string.Empty;
				}
				else
				{
					this.PelrinixInquiryTable.ViewMain.FootTextHeight = 4f;
					this.PelrinixInquiryTable.ViewMain.FootColumns["ColKey3"].Cells["Foot1Caption"].CellStyle.FixText = KomokuEdit.EditBunruiId(this.ReportController.CurrentCondition.Key1, this.ReportController.SysInfo, true) + "計";
					this.PelrinixInquiryTable.ViewMain.FootColumns["ColKey3"].Cells["Foot2Caption"].CellStyle.FixText = string.Empty;
					this.PelrinixInquiryTable.ViewMain.FootColumns["ColKey3"].Cells["Foot3Caption"].CellStyle.FixText = "期 間  合 計";
					this.PelrinixInquiryTable.ViewMain.FootColumns["ColKey3"].Cells["Foot4Caption"].CellStyle.FixText = string.Empty;
				}
			}
			else
			{
				if (this.ReportController.CurrentCondition.Key1 == KomokuID.None)
				{
					// Only one kind of figure prints, so the total needs a single line.
					this.PelrinixInquiryTable.ViewMain.FootTextHeight = 1f;
					this.PelrinixInquiryTable.ViewMain.FootColumns["ColKey3"].Cells["Foot1Caption"].CellStyle.FixText = "期 間  合 計";
					this.PelrinixInquiryTable.ViewMain.FootColumns["ColKey3"].Cells["Foot2Caption"].CellStyle.FixText = string.Empty;
					this.PelrinixInquiryTable.ViewMain.FootColumns["ColKey3"].Cells["Foot3Caption"].CellStyle.FixText = string.Empty;
					this.PelrinixInquiryTable.ViewMain.FootColumns["ColKey3"].Cells["Foot4Caption"].CellStyle.FixText = string.Empty;
				}
				else
				{
					// One subtotal line followed by one total line.
					this.PelrinixInquiryTable.ViewMain.FootTextHeight = 2f;
					this.PelrinixInquiryTable.ViewMain.FootColumns["ColKey3"].Cells["Foot1Caption"].CellStyle.FixText = KomokuEdit.EditBunruiId(this.ReportController.CurrentCondition.Key1, this.ReportController.SysInfo, true) + "計";
					this.PelrinixInquiryTable.ViewMain.FootColumns["ColKey3"].Cells["Foot2Caption"].CellStyle.FixText = "期 間  合 計";
					this.PelrinixInquiryTable.ViewMain.FootColumns["ColKey3"].Cells["Foot3Caption"].CellStyle.FixText = string.Empty;
					this.PelrinixInquiryTable.ViewMain.FootColumns["ColKey3"].Cells["Foot4Caption"].CellStyle.FixText = string.Empty;
				}
			}
		}

		/// <summary>現在のControlの入力値をControllerへ反映します</summary>
		protected override void RetrieveFormItemValues()
		{
			// Only the two dates are read back from the form; the remaining condition values stay
			// as ReportController holds them.
			this.ReportController.CurrentCondition.CalcDateFrom = this.RangeDate.FromIntDate;
			this.ReportController.CurrentCondition.CalcDateTo = this.RangeDate.ToIntDate;
		}

		/// <summary>フォーム上の項目値を初期化します</summary>
		protected override void InitializeView()
		{
			// Base set-up runs first. Then header, body and footer sets are added with the same
			// column names in the same order, so SetColWidths and PutColWidths can reach all three
			// parts of one column by a single name.
			base.InitializeView();

			//各範囲の列設定
			TormetoColumn hColumn;
			TormetoCell hCell;

			//ヘッダの列設定
			hColumn = new TormetoColumn("ColKey3");
			// The Key3 header starts with a generic caption; ShowCondition replaces it with the
			// Key3 item name through SetKeyHeadName.
			hCell = CreateCellFixText("Key3", "名称");
			hColumn.Cells.Add(hCell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(hColumn);

			hColumn = new TormetoColumn("ColMitsumori");
			hCell = CreateCellFixText("Mitsumori", "見積");
			hColumn.Cells.Add(hCell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(hColumn);

			hColumn = new TormetoColumn("ColJuchu");
			hCell = CreateCellFixText("Juchu", "受注");
			hColumn.Cells.Add(hCell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(hColumn);

			hColumn = new TormetoColumn("ColUriage");
			hCell = CreateCellFixText("Uriage", "A.売上");
			hColumn.Cells.Add(hCell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(hColumn);

			hColumn = new TormetoColumn("ColNyukin");
			hCell = CreateCellFixText("Nyukin", "入金");
			hColumn.Cells.Add(hCell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(hColumn);

			hColumn = new TormetoColumn("ColHachu");
			hCell = CreateCellFixText("Hachu", "発注");
			hColumn.Cells.Add(hCell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(hColumn);

			hColumn = new TormetoColumn("ColShire");
			hCell = CreateCellFixText("Shire", "B.仕入");
			hColumn.Cells.Add(hCell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(hColumn);

			hColumn = new TormetoColumn("ColShiharai");
			hCell = CreateCellFixText("Shiharai", "支払");
			hColumn.Cells.Add(hCell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(hColumn);

			hColumn = new TormetoColumn("ColSyuka");
			hCell = CreateCellFixText("Syuka", "出荷");
			hColumn.Cells.Add(hCell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(hColumn);

			hColumn = new TormetoColumn("ColSabun");
			hCell = CreateCellFixText("Sabun", "差分(A-B)");
			hColumn.Cells.Add(hCell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(hColumn);

			hColumn = new TormetoColumn("ColRiekiritsu");
			hCell = CreateCellFixText("Riekiritsu", "利益%");
			hColumn.Cells.Add(hCell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(hColumn);

			//明細部の列設定
			this.SetUserResize(this.PelrinixInquiryTable.ViewMain.HeadColumns);

			hColumn = new TormetoColumn("ColKey3");
			// Body cells carry only a name. ViewMain_DemandCellData switches on those names
			// through args.Name, and GetRowCopyData does the same, so a renamed cell here must be
			// renamed there too.
			hCell = CreateCellText("Key3");
			hColumn.Cells.Add(hCell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(hColumn);

			hColumn = new TormetoColumn("ColMitsumori");
			hCell = CreateCellNumber("Mitsumori");
			hColumn.Cells.Add(hCell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(hColumn);

			hColumn = new TormetoColumn("ColJuchu");
			hCell = CreateCellNumber("Juchu");
			hColumn.Cells.Add(hCell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(hColumn);

			hColumn = new TormetoColumn("ColUriage");
			hCell = CreateCellNumber("Uriage");
			hColumn.Cells.Add(hCell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(hColumn);

			hColumn = new TormetoColumn("ColNyukin");
			hCell = CreateCellNumber("Nyukin");
			hColumn.Cells.Add(hCell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(hColumn);

			hColumn = new TormetoColumn("ColHachu");
			hCell = CreateCellNumber("Hachu");
			hColumn.Cells.Add(hCell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(hColumn);

			hColumn = new TormetoColumn("ColShire");
			hCell = CreateCellNumber("Shire");
			hColumn.Cells.Add(hCell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(hColumn);

			hColumn = new TormetoColumn("ColShiharai");
			hCell = CreateCellNumber("Shiharai");
			hColumn.Cells.Add(hCell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(hColumn);

			hColumn = new TormetoColumn("ColSyuka");
			hCell = CreateCellNumber("Syuka");
			hColumn.Cells.Add(hCell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(hColumn);

			hColumn = new TormetoColumn("ColSabun");
			hCell = CreateCellNumber("Sabun");
			hColumn.Cells.Add(hCell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(hColumn);

			hColumn = new TormetoColumn("ColRiekiritsu");
			hCell = CreateCellNumber("Riekiritsu");
			hColumn.Cells.Add(hCell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(hColumn);

			//フッタの列設定
			this.SetUserResize(this.PelrinixInquiryTable.ViewMain.BodyColumns);

			// Each footer column holds four one-line cells stacked at TextLocation y = 0, 1, 2 and
			// 3, named Foot1 to Foot4 plus the column suffix. FootTextHeight decides how many of
			// those lines show, and UpdateFootCellValue writes them by these names.
			TormetoCell fCell;
			//F列：名称欄を表示する
			hColumn = new TormetoColumn("ColKey3");
			// Only the caption column gets the report title colours; the number columns keep their
			// default style.
			hColumn.Style = new TormetoColumnStyle(DefaultLabelStyle.ReportTitleForeColor, DefaultLabelStyle.ReportTitleBackColor);
			fCell = CreateCellFixText("Foot1Caption", string.Empty, System.Drawing.StringAlignment.Center);
			fCell.TextHeight = 1;
			hColumn.Cells.Add(fCell);
			fCell = CreateCellFixText("Foot2Caption", string.Empty, System.Drawing.StringAlignment.Center);
			fCell.TextLocation = new System.Drawing.PointF(0, 1);
			fCell.TextHeight = 1;
			hColumn.Cells.Add(fCell);
			fCell = CreateCellFixText("Foot3Caption", string.Empty, System.Drawing.StringAlignment.Center);
			fCell.TextLocation = new System.Drawing.PointF(0, 2);
			fCell.TextHeight = 1;
			hColumn.Cells.Add(fCell);
			fCell = CreateCellFixText("Foot4Caption", string.Empty, System.Drawing.StringAlignment.Center);
			fCell.TextLocation = new System.Drawing.PointF(0, 3);
			fCell.TextHeight = 1;
			hColumn.Cells.Add(fCell);
			this.PelrinixInquiryTable.ViewMain.FootColumns.Add(hColumn);

			//見積列
			hColumn = new TormetoColumn("ColMitsumori");
			// Same four-line pattern as the caption column, with number cells; every value column
			// below repeats it.
			fCell = CreateCellNumber("Foot1Mitsumori");
			fCell.TextHeight = 1;
			hColumn.Cells.Add(fCell);
			fCell = CreateCellNumber("Foot2Mitsumori");
			fCell.TextLocation = new System.Drawing.PointF(0, 1);
			fCell.TextHeight = 1;
			hColumn.Cells.Add(fCell);
			fCell = CreateCellNumber("Foot3Mitsumori");
			fCell.TextLocation = new System.Drawing.PointF(0, 2);
			fCell.TextHeight = 1;
			hColumn.Cells.Add(fCell);
			fCell = CreateCellNumber("Foot4Mitsumori");
			fCell.TextLocation = new System.Drawing.PointF(0, 3);
			fCell.TextHeight = 1;
			hColumn.Cells.Add(fCell);
			this.PelrinixInquiryTable.ViewMain.FootColumns.Add(hColumn);

			//受注列
			hColumn = new TormetoColumn("ColJuchu");
			fCell = CreateCellNumber("Foot1Juchu");
			fCell.TextHeight = 1;
			hColumn.Cells.Add(fCell);
			fCell = CreateCellNumber("Foot2Juchu");
			fCell.TextLocation = new System.Drawing.PointF(0, 1);
			fCell.TextHeight = 1;
			hColumn.Cells.Add(fCell);
			fCell = CreateCellNumber("Foot3Juchu");
			fCell.TextLocation = new System.Drawing.PointF(0, 2);
			fCell.TextHeight = 1;
			hColumn.Cells.Add(fCell);
			fCell = CreateCellNumber("Foot4Juchu");
			fCell.TextLocation = new System.Drawing.PointF(0, 3);
			fCell.TextHeight = 1;
			hColumn.Cells.Add(fCell);
			this.PelrinixInquiryTable.ViewMain.FootColumns.Add(hColumn);

			//売上列
			hColumn = new TormetoColumn("ColUriage");
			fCell = CreateCellNumber("Foot1Uriage");
			fCell.TextHeight = 1;
			hColumn.Cells.Add(fCell);
			fCell = CreateCellNumber("Foot2Uriage");
			fCell.TextLocation = new System.Drawing.PointF(0, 1);
			fCell.TextHeight = 1;
			hColumn.Cells.Add(fCell);
			fCell = CreateCellNumber("Foot3Uriage");
			fCell.TextLocation = new System.Drawing.PointF(0, 2);
			fCell.TextHeight = 1;
			hColumn.Cells.Add(fCell);
			fCell = CreateCellNumber("Foot4Uriage");
			fCell.TextLocation = new System.Drawing.PointF(0, 3);
			fCell.TextHeight = 1;
			hColumn.Cells.Add(fCell);
			this.PelrinixInquiryTable.ViewMain.FootColumns.Add(hColumn);

			//入金列
			hColumn = new TormetoColumn("ColNyukin");
			fCell = CreateCellNumber("Foot1Nyukin");
			fCell.TextHeight = 1;
			hColumn.Cells.Add(fCell);
			fCell = CreateCellNumber("Foot2Nyukin");
			fCell.TextLocation = new System.Drawing.PointF(0, 1);
			fCell.TextHeight = 1;
			hColumn.Cells.Add(fCell);
			fCell = CreateCellNumber("Foot3Nyukin");
			fCell.TextLocation = new System.Drawing.PointF(0, 2);
			fCell.TextHeight = 1;
			hColumn.Cells.Add(fCell);
			fCell = CreateCellNumber("Foot4Nyukin");
			fCell.TextLocation = new System.Drawing.PointF(0, 3);
			fCell.TextHeight = 1;
			hColumn.Cells.Add(fCell);
			this.PelrinixInquiryTable.ViewMain.FootColumns.Add(hColumn);

			//発注列
			hColumn = new TormetoColumn("ColHachu");
			fCell = CreateCellNumber("Foot1Hachu");
			fCell.TextHeight = 1;
			hColumn.Cells.Add(fCell);
			fCell = CreateCellNumber("Foot2Hachu");
			fCell.TextLocation = new System.Drawing.PointF(0, 1);
			fCell.TextHeight = 1;
			hColumn.Cells.Add(fCell);
			fCell = CreateCellNumber("Foot3Hachu");
			fCell.TextLocation = new System.Drawing.PointF(0, 2);
			fCell.TextHeight = 1;
			hColumn.Cells.Add(fCell);
			fCell = CreateCellNumber("Foot4Hachu");
			fCell.TextLocation = new System.Drawing.PointF(0, 3);
			fCell.TextHeight = 1;
			hColumn.Cells.Add(fCell);
			this.PelrinixInquiryTable.ViewMain.FootColumns.Add(hColumn);

			//仕入列
			hColumn = new TormetoColumn("ColShire");
			fCell = CreateCellNumber("Foot1Shire");
			fCell.TextHeight = 1;
			hColumn.Cells.Add(fCell);
			fCell = CreateCellNumber("Foot2Shire");
			fCell.TextLocation = new System.Drawing.PointF(0, 1);
			fCell.TextHeight = 1;
			hColumn.Cells.Add(fCell);
			fCell = CreateCellNumber("Foot3Shire");
			fCell.TextLocation = new System.Drawing.PointF(0, 2);
			fCell.TextHeight = 1;
			hColumn.Cells.Add(fCell);
			fCell = CreateCellNumber("Foot4Shire");
			fCell.TextLocation = new System.Drawing.PointF(0, 3);
			fCell.TextHeight = 1;
			hColumn.Cells.Add(fCell);
			this.PelrinixInquiryTable.ViewMain.FootColumns.Add(hColumn);

			//支払列
			hColumn = new TormetoColumn("ColShiharai");
			fCell = CreateCellNumber("Foot1Shiharai");
			fCell.TextHeight = 1;
			hColumn.Cells.Add(fCell);
			fCell = CreateCellNumber("Foot2Shiharai");
			fCell.TextLocation = new System.Drawing.PointF(0, 1);
			fCell.TextHeight = 1;
			hColumn.Cells.Add(fCell);
			fCell = CreateCellNumber("Foot3Shiharai");
			fCell.TextHeight = 1;
			fCell.TextLocation = new System.Drawing.PointF(0, 2);
			hColumn.Cells.Add(fCell);
			fCell = CreateCellNumber("Foot4Shiharai");
			fCell.TextHeight = 1;
			fCell.TextLocation = new System.Drawing.PointF(0, 3);
			hColumn.Cells.Add(fCell);
			this.PelrinixInquiryTable.ViewMain.FootColumns.Add(hColumn);

			//出荷列
			hColumn = new TormetoColumn("ColSyuka");
			fCell = CreateCellNumber("Foot1Syuka");
			fCell.TextHeight = 1;
			hColumn.Cells.Add(fCell);
			fCell = CreateCellNumber("Foot2Syuka");
			fCell.TextLocation = new System.Drawing.PointF(0, 1);
			fCell.TextHeight = 1;
			hColumn.Cells.Add(fCell);
			fCell = CreateCellNumber("Foot3Syuka");
			fCell.TextLocation = new System.Drawing.PointF(0, 2);
			fCell.TextHeight = 1;
			hColumn.Cells.Add(fCell);
			fCell = CreateCellNumber("Foot4Syuka");
			fCell.TextLocation = new System.Drawing.PointF(0, 3);
			fCell.TextHeight = 1;
			hColumn.Cells.Add(fCell);
			this.PelrinixInquiryTable.ViewMain.FootColumns.Add(hColumn);


			//差分列
			hColumn = new TormetoColumn("ColSabun");
			fCell = CreateCellNumber("Foot1Sabun");
			fCell.TextHeight = 1;
			hColumn.Cells.Add(fCell);
			fCell = CreateCellNumber("Foot2Sabun");
			fCell.TextLocation = new System.Drawing.PointF(0, 1);
			fCell.TextHeight = 1;
			hColumn.Cells.Add(fCell);
			fCell = CreateCellNumber("Foot3Sabun");
			fCell.TextLocation = new System.Drawing.PointF(0, 2);
			fCell.TextHeight = 1;
			hColumn.Cells.Add(fCell);
			fCell = CreateCellNumber("Foot4Sabun");
			fCell.TextLocation = new System.Drawing.PointF(0, 3);
			fCell.TextHeight = 1;
			hColumn.Cells.Add(fCell);
			this.PelrinixInquiryTable.ViewMain.FootColumns.Add(hColumn);

			//利益列
			hColumn = new TormetoColumn("ColRiekiritsu");
			fCell = CreateCellNumber("Foot1Riekiritsu");
			fCell.TextHeight = 1;
			hColumn.Cells.Add(fCell);
			fCell = CreateCellNumber("Foot2Riekiritsu");
			fCell.TextLocation = new System.Drawing.PointF(0, 1);
			fCell.TextHeight = 1;
			hColumn.Cells.Add(fCell);
			fCell = CreateCellNumber("Foot3Riekiritsu");
			fCell.TextLocation = new System.Drawing.PointF(0, 2);
			fCell.TextHeight = 1;
			hColumn.Cells.Add(fCell);
			fCell = CreateCellNumber("Foot4Riekiritsu");
			fCell.TextLocation = new System.Drawing.PointF(0, 3);
			fCell.TextHeight = 1;
			hColumn.Cells.Add(fCell);
			this.PelrinixInquiryTable.ViewMain.FootColumns.Add(hColumn);

			// All three sets are marked user-resizable; PutColWidths later reads the resulting
			// widths back from the header set.
			this.SetUserResize(this.PelrinixInquiryTable.ViewMain.FootColumns);
		}

		/// <summary>保存している列の表示幅を表示用としてセットします</summary>
		protected override void PutColWidths()
		{
			// Copies the grid's current widths into the KomokuItem list; OnOutputSettings calls it
			// before opening the dialog. A header width of 0 is skipped because SetColWidths uses
			// 0 to hide a column. Without that check, a hidden column would store 0 and stay
			// invisible after being switched back on.
			foreach (KomokuItem komoku in this.ReportController.KomokuColumnList)
			{
				if (this.PelrinixInquiryTable.ViewMain.HeadColumns[komoku.ColumnName] != null)
				{
					if (this.PelrinixInquiryTable.ViewMain.HeadColumns[komoku.ColumnName].TextWidth != 0)
					{
						komoku.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[komoku.ColumnName].TextWidth;
					}
				}
				else if (komoku.Name == KomokuEdit.GetKeyName(this.ReportController.CurrentCondition.Key3))
				{	//キー３項目と一致したら
					// The Key3 item has no column of its own name. Its width is taken from ColKey3
					// when the item name equals the key name for the current Key3.
					komoku.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns["ColKey3"].TextWidth;
				}
				else if (komoku.Name == "TreeView")
				{
					// The "TreeView" item stores the splitter distance instead of a column width.
					komoku.ColumnWidth = this.PelrinixInquiryTable.SplitterDistance;
				}
			}
		}

		/// <summary>表示用の列の表示幅を保存します</summary>
		protected override void SetColWidths()
		{
			// Applies the stored widths to header, body and footer alike so the three stay
			// aligned. Columns are hidden by width 0 afterwards, and that order matters: a hidden
			// column stays hidden even when its stored width is non-zero.
			foreach (KomokuItem komoku in this.ReportController.KomokuColumnList)
			{
				if (this.PelrinixInquiryTable.ViewMain.HeadColumns[komoku.ColumnName] != null)
				{
					this.PelrinixInquiryTable.ViewMain.HeadColumns[komoku.ColumnName].TextWidth = komoku.ColumnWidth;
					this.PelrinixInquiryTable.ViewMain.BodyColumns[komoku.ColumnName].TextWidth = komoku.ColumnWidth;
					this.PelrinixInquiryTable.ViewMain.FootColumns[komoku.ColumnName].TextWidth = komoku.ColumnWidth;
				}
				else if (komoku.Name == KomokuEdit.GetKeyName(this.ReportController.CurrentCondition.Key3))
				{	//キー３項目と一致したら
					this.PelrinixInquiryTable.ViewMain.HeadColumns["ColKey3"].TextWidth = komoku.ColumnWidth;
					this.PelrinixInquiryTable.ViewMain.BodyColumns["ColKey3"].TextWidth = komoku.ColumnWidth;
					this.PelrinixInquiryTable.ViewMain.FootColumns["ColKey3"].TextWidth = komoku.ColumnWidth;
				}
				else if (komoku.Name == "TreeView")
				{
					this.PelrinixInquiryTable.SplitterDistance = (int)komoku.ColumnWidth;
				}
			}

			// The Key1 tree shows only when Key1 groups the data; with None there is nothing to
			// choose.
			if (this.ReportController.CurrentCondition.Key1 == KomokuID.None)
			{
				this.PelrinixInquiryTable.TreeViewVisible = false;//情報ツリーは非表示にする
			}
			else
			{
				this.PelrinixInquiryTable.TreeViewVisible = true;
			}

			//見積欄がOFFならば
			if (!this.ReportController.CurrentCondition.InjiMitsumori || !this.ReportController.CurrentCondition.IsMit)
			{
				// A column is hidden when either its print flag (Inji…) or its paired Is… flag is
				// off. The same two-flag test repeats for every value column below, each on all
				// three column sets.
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColMitsumori"].TextWidth = 0;//見積列を非表示にする
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColMitsumori"].TextWidth = 0;//見積列を非表示にする
				this.PelrinixInquiryTable.ViewMain.FootColumns["ColMitsumori"].TextWidth = 0;//見積列を非表示にする
			}
			//受注欄がOFFならば
			if (!this.ReportController.CurrentCondition.InjiJuchu || !this.ReportController.CurrentCondition.IsJuc)
			{
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColJuchu"].TextWidth = 0;//受注列を非表示にする
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColJuchu"].TextWidth = 0;//受注列を非表示にする
				this.PelrinixInquiryTable.ViewMain.FootColumns["ColJuchu"].TextWidth = 0;//受注列を非表示にする
			}
			//売上欄がOFFならば
			if (!this.ReportController.CurrentCondition.InjiUriage || !this.ReportController.CurrentCondition.IsSyk)
			{
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColUriage"].TextWidth = 0;//売上列を非表示にする
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColUriage"].TextWidth = 0;//売上列を非表示にする
				this.PelrinixInquiryTable.ViewMain.FootColumns["ColUriage"].TextWidth = 0;//売上列を非表示にする
			}
			//入金欄がOFFならば
			if (!this.ReportController.CurrentCondition.InjiNyukin || !this.ReportController.CurrentCondition.IsNkn)
			{
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColNyukin"].TextWidth = 0;//入金列を非表示にする
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColNyukin"].TextWidth = 0;//入金列を非表示にする
				this.PelrinixInquiryTable.ViewMain.FootColumns["ColNyukin"].TextWidth = 0;//入金列を非表示にする
			}
			//発注欄がOFFならば
			if (!this.ReportController.CurrentCondition.InjiHachu || !this.ReportController.CurrentCondition.IsHac)
			{
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColHachu"].TextWidth = 0;//発注列を非表示にする
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColHachu"].TextWidth = 0;//発注列を非表示にする
				this.PelrinixInquiryTable.ViewMain.FootColumns["ColHachu"].TextWidth = 0;//発注列を非表示にする
			}
			//仕入欄がOFFならば
			if (!this.ReportController.CurrentCondition.InjiShire || !this.ReportController.CurrentCondition.IsNyk)
			{
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColShire"].TextWidth = 0;//仕入列を非表示にする
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColShire"].TextWidth = 0;//仕入列を非表示にする
				this.PelrinixInquiryTable.ViewMain.FootColumns["ColShire"].TextWidth = 0;//仕入列を非表示にする
			}
			//支払欄がOFFならば
			if (!this.ReportController.CurrentCondition.InjiShiharai || !this.ReportController.CurrentCondition.IsSkn)
			{
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColShiharai"].TextWidth = 0;//支払列を非表示にする
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColShiharai"].TextWidth = 0;//支払列を非表示にする
				this.PelrinixInquiryTable.ViewMain.FootColumns["ColShiharai"].TextWidth = 0;//支払列を非表示にする
			}
			//出荷欄がOFFならば
			if (!this.ReportController.CurrentCondition.InjiSyuka || !this.ReportController.CurrentCondition.IsUri)
			{
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColSyuka"].TextWidth = 0;//出荷列を非表示にする
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColSyuka"].TextWidth = 0;//出荷列を非表示にする
				this.PelrinixInquiryTable.ViewMain.FootColumns["ColSyuka"].TextWidth = 0;//出荷列を非表示にする
			}

			//差分欄がOFFならば
			if (!this.ReportController.CurrentCondition.InjiSabun || !this.ReportController.CurrentCondition.IsSabun)
			{
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColSabun"].TextWidth = 0;//差分列を非表示にする
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColSabun"].TextWidth = 0;//差分列を非表示にする
				this.PelrinixInquiryTable.ViewMain.FootColumns["ColSabun"].TextWidth = 0;//差分列を非表示にする
			}
			//利益率欄がOFFならば
			if (!this.ReportController.CurrentCondition.InjiRiekiritsu || !this.ReportController.CurrentCondition.IsRitu)
			{
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColRiekiritsu"].TextWidth = 0;//利益率列を非表示にする
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColRiekiritsu"].TextWidth = 0;//利益率列を非表示にする
				this.PelrinixInquiryTable.ViewMain.FootColumns["ColRiekiritsu"].TextWidth = 0;//利益率列を非表示にする
			}
		}
		
		/// <summary>
		/// フッターの各数値に値を格納する
		/// 帳票設定で変更された値は反映されてしまうので個別でViewの値を更新する
		/// </summary>
		private void SetFooterTitle()
		{
			// Nothing can be filled before the first view has run.
			if (this.ViewDocument == null)
			{
				return;
			}

			int fcnt = 0;
			BEC4200 current;

			if (this.ReportController.CurrentCondition.Key1 != KomokuID.None)
			{
				//画面一覧にある小計を移す
				BEC4200 FootStock = this.m_DisplayEntity.Find(entity => entity.DataKubun == BEC4200.DataKubunType.Subtotal);
				// UpdateViewData has filtered m_DisplayEntity to the selected node, so this is
				// that node's subtotal. When none is found, UpdateFootCellValue receives null and
				// leaves those lines as they were.
				fcnt = 1;

				//数量金額印刷時にフッターにはブランクを入れる
				if (this.ReportController.CurrentCondition.InjiSuryo && this.ReportController.CurrentCondition.IsSuryo && this.ReportController.CurrentCondition.IsKingaku)
				{
					// Quantity line first and amount line second, the same order as the pairs in
					// the grid body.
					this.UpdateFootCellValue(FootStock, 0, BEC4200.GyoKubunType.SuryoDisplay);
					this.UpdateFootCellValue(FootStock, 1, BEC4200.GyoKubunType.KingakuDisplay);
					fcnt++;
				}
				else if (this.ReportController.CurrentCondition.InjiSuryo && this.ReportController.CurrentCondition.IsSuryo && !this.ReportController.CurrentCondition.IsKingaku)
				{
					this.UpdateFootCellValue(FootStock, 0, BEC4200.GyoKubunType.SuryoDisplay);
				}
				else
				{
					this.UpdateFootCellValue(FootStock, 0, BEC4200.GyoKubunType.KingakuDisplay);
				}
			}

			//ビューの結果から期間合計を移す
			current = this.ViewDocument.ReportResult.Find(entity => entity.DataKubun == BEC4200.DataKubunType.Total);

			//数量金額印刷時にフッターにはブランクを入れる
			if (this.ReportController.CurrentCondition.InjiSuryo && this.ReportController.CurrentCondition.IsSuryo && this.ReportController.CurrentCondition.IsKingaku)
			{
				// The period total is read from ReportResult because UpdateViewData leaves Total
				// entries out of m_DisplayEntity.
				this.UpdateFootCellValue(current, fcnt, BEC4200.GyoKubunType.SuryoDisplay);
				fcnt++;
				this.UpdateFootCellValue(current, fcnt, BEC4200.GyoKubunType.KingakuDisplay);
			}
			else if (this.ReportController.CurrentCondition.InjiSuryo && this.ReportController.CurrentCondition.IsSuryo && !this.ReportController.CurrentCondition.IsKingaku)
			{
				this.UpdateFootCellValue(current, fcnt, BEC4200.GyoKubunType.SuryoDisplay);
			}
			else
			{
				this.UpdateFootCellValue(current, fcnt, BEC4200.GyoKubunType.KingakuDisplay);
			}

			//行数をViewに認識させる
			fcnt++;
			// fcnt was the index of the last written line, so one more gives the number of lines
			// to show.
			this.PelrinixInquiryTable.ViewMain.FootTextHeight = fcnt;
		}

		/// <summary>
		/// フッター表示行の数量表示行と金額表示行にデータを格納する
		/// </summary>
		/// <param name="target">データ格納用エンティティ</param>
		/// <param name="row">表示行</param>
		/// <param name="rowType">金額または数量</param>
		private void UpdateFootCellValue(BEC4200 target, int row, BEC4200.GyoKubunType rowType)
		{
			// A missing subtotal or total leaves the footer unchanged.
			if (target == null)
			{
				return;
			}

			string Caption = string.Empty;

			// The caption follows the entry kind: the Key1 item name plus "計" for a subtotal, the
			// fixed period-total text for a total, and blank otherwise.
			if (target.DataKubun == BEC4200.DataKubunType.Subtotal)
			{
				Caption = KomokuEdit.EditBunruiId(
								this.ReportController.CurrentCondition.Key1,
								this.ReportController.SysInfo,
								true) + "計";
			}
			else if (target.DataKubun == BEC4200.DataKubunType.Total)
			{
				Caption = "期 間  合 計";
			}

			string Mitsumori = string.Empty;
			string Juchu = string.Empty;
			string Uriage = string.Empty;
			string Hachu = string.Empty;
			string Shire = string.Empty;
			string Sabun = string.Empty;
			string Riekiritsu = string.Empty;

			// InKomiFlg picks tax-included or tax-excluded amounts. Nyukin, Shiharai and Syuka
			// have a single amount and are formatted after this choice. Amounts end with a space
			// and quantities with ")", the same suffixes the body cells use.
			if (this.ReportController.CurrentCondition.InKomiFlg == InKomiFlg.Komi)
			{
				Mitsumori = ClTool.GetDisplayString(target.MitsumoriKingakuZeikomi, Digit.F0, NumericEditType.Number) + " ";
				Juchu = ClTool.GetDisplayString(target.JuchuKingakuZeikomi, Digit.F0, NumericEditType.Number) + " ";
				Uriage = ClTool.GetDisplayString(target.UriageKingakuZeikomi, Digit.F0, NumericEditType.Number) + " ";
				Hachu = ClTool.GetDisplayString(target.HachuKingakuZeikomi, Digit.F0, NumericEditType.Number) + " ";
				Shire = ClTool.GetDisplayString(target.ShireKingakuZeikomi, Digit.F0, NumericEditType.Number) + " ";
				Sabun = ClTool.GetDisplayString(target.SabunKingakuZeikomi, Digit.F0, NumericEditType.Number) + " ";
				Riekiritsu = ClTool.GetDisplayString(target.RiekiritsuZeikomi, Digit.F0, NumericEditType.Ratio);
			}
			else
			{
				Mitsumori = ClTool.GetDisplayString(target.MitsumoriKingakuZeinuki, Digit.F0, NumericEditType.Number) + " ";
				Juchu = ClTool.GetDisplayString(target.JuchuKingakuZeinuki, Digit.F0, NumericEditType.Number) + " ";
				Uriage = ClTool.GetDisplayString(target.UriageKingakuZeinuki, Digit.F0, NumericEditType.Number) + " ";
				Hachu = ClTool.GetDisplayString(target.HachuKingakuZeinuki, Digit.F0, NumericEditType.Number) + " ";
				Shire = ClTool.GetDisplayString(target.ShireKingakuZeinuki, Digit.F0, NumericEditType.Number) + " ";
				Sabun = ClTool.GetDisplayString(target.SabunKingakuZeinuki, Digit.F0, NumericEditType.Number) + " ";
				Riekiritsu = ClTool.GetDisplayString(target.RiekiritsuZeinuki, Digit.F0, NumericEditType.Ratio);
			}
			string Nyukin = ClTool.GetDisplayString(target.Nyukingaku, Digit.F0, NumericEditType.Number) + " ";
			string Shiharai = ClTool.GetDisplayString(target.ShiharaiKingaku, Digit.F0, NumericEditType.Number) + " ";
			string Syuka = ClTool.GetDisplayString(target.SyukaKingaku, Digit.F0, NumericEditType.Number) + " ";

			// Each quantity uses the entry's own maximum decimal places for that column, so
			// subtotal and total can differ in precision.
			string MitsumoriSuryo = ClTool.GetDisplayString(target.MitsumoriSuryo, target.MitsumoriMaxSuryoKeta, NumericEditType.Decimal) + ")";
			string JuchuSuryo = ClTool.GetDisplayString(target.JuchuSuryo, target.JuchuMaxSuryoKeta, NumericEditType.Decimal) + ")";
			string UriageSuryo = ClTool.GetDisplayString(target.UriageSuryo, target.UriageMaxSuryoKeta, NumericEditType.Decimal) + ")";
			string HachuSuryo = ClTool.GetDisplayString(target.HachuSuryo, target.HachuMaxSuryoKeta, NumericEditType.Decimal) + ")";
			string ShireSuryo = ClTool.GetDisplayString(target.ShireSuryo, target.ShireMaxSuryoKeta, NumericEditType.Decimal) + ")";
			string SyukaSuryo = ClTool.GetDisplayString(target.SyukaSuryo, target.SyukaMaxSuryoKeta, NumericEditType.Decimal) + ")";
			string SabunSuryo = ClTool.GetDisplayString(target.SabunSuryo, target.SabunMaxSuryoKeta, NumericEditType.Decimal) + ")";

			//利益率の表示
			if (target.DataKubun == BEC4200.DataKubunType.Subtotal)
			{
				// Profit rate is blanked on subtotals whose master kind is Tokuisaki, Bumon or
				// Tantousha, the same rule the body applies to detail rows.
				if (target.MasterKubun == MasterType.Tokuisaki || target.MasterKubun == MasterType.Bumon || target.MasterKubun == MasterType.Tantousha)
				{
					Riekiritsu = string.Empty;
				}
			}

			switch (row)
			{
				case 0:
					//フッター 名称欄の編集
					this.PelrinixInquiryTable.ViewMain.FootColumns["ColKey3"].Cells["Foot1Caption"].CellStyle.FixText = Caption;
					if (rowType == BEC4200.GyoKubunType.SuryoDisplay)
					{
						this.PelrinixInquiryTable.ViewMain.SetFootCellValue("Foot1Mitsumori", MitsumoriSuryo);
						this.PelrinixInquiryTable.ViewMain.SetFootCellValue("Foot1Juchu", JuchuSuryo);
						this.PelrinixInquiryTable.ViewMain.SetFootCellValue("Foot1Uriage", UriageSuryo);
						// Nyukin, Shiharai and profit rate have no quantity, so their cells are
						// blanked on quantity lines.
						this.PelrinixInquiryTable.ViewMain.SetFootCellValue("Foot1Nyukin", string.Empty);
						this.PelrinixInquiryTable.ViewMain.SetFootCellValue("Foot1Hachu", HachuSuryo);
						this.PelrinixInquiryTable.ViewMain.SetFootCellValue("Foot1Shire", ShireSuryo);
						this.PelrinixInquiryTable.ViewMain.SetFootCellValue("Foot1Shiharai", string.Empty);
						this.PelrinixInquiryTable.ViewMain.SetFootCellValue("Foot1Syuka", SyukaSuryo);
						this.PelrinixInquiryTable.ViewMain.SetFootCellValue("Foot1Sabun", SabunSuryo);
						this.PelrinixInquiryTable.ViewMain.SetFootCellValue("Foot1Riekiritsu", string.Empty);
					}
					else
					{
						this.PelrinixInquiryTable.ViewMain.SetFootCellValue("Foot1Mitsumori", Mitsumori);
						this.PelrinixInquiryTable.ViewMain.SetFootCellValue("Foot1Juchu", Juchu);
						this.PelrinixInquiryTable.ViewMain.SetFootCellValue("Foot1Uriage", Uriage);
						this.PelrinixInquiryTable.ViewMain.SetFootCellValue("Foot1Nyukin", Nyukin);
						this.PelrinixInquiryTable.ViewMain.SetFootCellValue("Foot1Hachu", Hachu);
						this.PelrinixInquiryTable.ViewMain.SetFootCellValue("Foot1Shire", Shire);
						this.PelrinixInquiryTable.ViewMain.SetFootCellValue("Foot1Shiharai", Shiharai);
						this.PelrinixInquiryTable.ViewMain.SetFootCellValue("Foot1Syuka", Syuka);
						this.PelrinixInquiryTable.ViewMain.SetFootCellValue("Foot1Sabun", Sabun);
						this.PelrinixInquiryTable.ViewMain.SetFootCellValue("Foot1Riekiritsu", Riekiritsu);
					}
					break;
				case 1:
					//フッター 名称欄の編集
					if (target.DataKubun == BEC4200.DataKubunType.Total && this.ReportController.CurrentCondition.Key1 != KomokuID.None)
					{
						this.PelrinixInquiryTable.ViewMain.FootColumns["ColKey3"].Cells["Foot2Caption"].CellStyle.FixText = Caption;
					}
					else
					{	//小計が出力されていなかったら表示を空欄にする
						this.PelrinixInquiryTable.ViewMain.FootColumns["ColKey3"].Cells["Foot2Caption"].CellStyle.FixText = string.Empty;
					}

					if (rowType == BEC4200.GyoKubunType.SuryoDisplay)
					{
						this.PelrinixInquiryTable.ViewMain.SetFootCellValue("Foot2Mitsumori", MitsumoriSuryo);
						this.PelrinixInquiryTable.ViewMain.SetFootCellValue("Foot2Juchu", JuchuSuryo);
						this.PelrinixInquiryTable.ViewMain.SetFootCellValue("Foot2Uriage", UriageSuryo);
						this.PelrinixInquiryTable.ViewMain.SetFootCellValue("Foot2Nyukin", string.Empty);
						this.PelrinixInquiryTable.ViewMain.SetFootCellValue("Foot2Hachu", HachuSuryo);
						this.PelrinixInquiryTable.ViewMain.SetFootCellValue("Foot2Shire", ShireSuryo);
						this.PelrinixInquiryTable.ViewMain.SetFootCellValue("Foot2Shiharai", string.Empty);
						this.PelrinixInquiryTable.ViewMain.SetFootCellValue("Foot2Syuka", SyukaSuryo);
						this.PelrinixInquiryTable.ViewMain.SetFootCellValue("Foot2Sabun", SabunSuryo);
						this.PelrinixInquiryTable.ViewMain.SetFootCellValue("Foot2Riekiritsu", string.Empty);
					}
					else
					{
						this.PelrinixInquiryTable.ViewMain.SetFootCellValue("Foot2Mitsumori", Mitsumori);
						this.PelrinixInquiryTable.ViewMain.SetFootCellValue("Foot2Juchu", Juchu);
						this.PelrinixInquiryTable.ViewMain.SetFootCellValue("Foot2Uriage", Uriage);
						this.PelrinixInquiryTable.ViewMain.SetFootCellValue("Foot2Nyukin", Nyukin);
						this.PelrinixInquiryTable.ViewMain.SetFootCellValue("Foot2Hachu", Hachu);
						this.PelrinixInquiryTable.ViewMain.SetFootCellValue("Foot2Shire", Shire);
						this.PelrinixInquiryTable.ViewMain.SetFootCellValue("Foot2Shiharai", Shiharai);
						this.PelrinixInquiryTable.ViewMain.SetFootCellValue("Foot2Syuka", Syuka);
						this.PelrinixInquiryTable.ViewMain.SetFootCellValue("Foot2Sabun", Sabun);
						this.PelrinixInquiryTable.ViewMain.SetFootCellValue("Foot2Riekiritsu", Riekiritsu);
					}
					break;
				case 2:
					//フッター 名称欄の編集
					this.PelrinixInquiryTable.ViewMain.FootColumns["ColKey3"].Cells["Foot3Caption"].CellStyle.FixText = Caption;
					this.PelrinixInquiryTable.ViewMain.SetFootCellValue("Foot3Mitsumori", MitsumoriSuryo);
					this.PelrinixInquiryTable.ViewMain.SetFootCellValue("Foot3Juchu", JuchuSuryo);
					this.PelrinixInquiryTable.ViewMain.SetFootCellValue("Foot3Uriage", UriageSuryo);
					this.PelrinixInquiryTable.ViewMain.SetFootCellValue("Foot3Nyukin", string.Empty);
					this.PelrinixInquiryTable.ViewMain.SetFootCellValue("Foot3Hachu", HachuSuryo);
					this.PelrinixInquiryTable.ViewMain.SetFootCellValue("Foot3Shire", ShireSuryo);
					this.PelrinixInquiryTable.ViewMain.SetFootCellValue("Foot3Shiharai", string.Empty);
					this.PelrinixInquiryTable.ViewMain.SetFootCellValue("Foot3Syuka", SyukaSuryo);
					this.PelrinixInquiryTable.ViewMain.SetFootCellValue("Foot3Sabun", SabunSuryo);
					this.PelrinixInquiryTable.ViewMain.SetFootCellValue("Foot3Riekiritsu", string.Empty);
					break;
				case 3:
					//フッター 名称欄の編集
					this.PelrinixInquiryTable.ViewMain.FootColumns["ColKey3"].Cells["Foot4Caption"].CellStyle.FixText = string.Empty;
					this.PelrinixInquiryTable.ViewMain.SetFootCellValue("Foot4Mitsumori", Mitsumori);
					this.PelrinixInquiryTable.ViewMain.SetFootCellValue("Foot4Juchu", Juchu);
					this.PelrinixInquiryTable.ViewMain.SetFootCellValue("Foot4Uriage", Uriage);
					this.PelrinixInquiryTable.ViewMain.SetFootCellValue("Foot4Nyukin", Nyukin);
					this.PelrinixInquiryTable.ViewMain.SetFootCellValue("Foot4Hachu", Hachu);
					this.PelrinixInquiryTable.ViewMain.SetFootCellValue("Foot4Shire", Shire);
					this.PelrinixInquiryTable.ViewMain.SetFootCellValue("Foot4Shiharai", Shiharai);
					this.PelrinixInquiryTable.ViewMain.SetFootCellValue("Foot4Syuka", Syuka);
					this.PelrinixInquiryTable.ViewMain.SetFootCellValue("Foot4Sabun", Sabun);
					this.PelrinixInquiryTable.ViewMain.SetFootCellValue("Foot4Riekiritsu", Riekiritsu);
					break;
			}
		}

		/// <summary>
		/// Refills m_DisplayEntity for the current Key1 choice and redraws the grid. The steps run
		/// in this order because UpdateMeisaisu counts the new list and SetFooterTitle searches it
		/// for the subtotal. Rows are cleared and the row count zeroed first, so the grid keeps no
		/// rows for entries that are gone.
		/// </summary>
		private void UpdateViewData()
		{
			//社名コードに応じて画面表示のタイミングを変更する
			m_DisplayEntity.Clear();

			this.PelrinixInquiryTable.ViewMain.Rows.Clear();
			this.PelrinixInquiryTable.ViewMain.DataRowCount = 0;
			//---------------------------社名コードが合計を選択している場合
			if (this.ReportController.CurrentCondition.Key1 == KomokuID.None)
			{
				// Key1 at None: every entry except the period total becomes a row. For example, 12
				// entries including one Total give 11 rows.
				m_DisplayEntity.AddRange(this.ViewDocument.ReportResult
									.Where(be => be.DataKubun != BEC4200.DataKubunType.Total)
									.ToList());
				this.PelrinixInquiryTable.ViewMain.DataRowCount = m_DisplayEntity.Count;
			}
			else
			{
				// With Key1 set, only entries whose Key1Code equals the selected node's Tag (set
				// in UpdateRowCount) are kept. That group's Subtotal entry stays in the list for
				// SetFooterTitle to find.
				m_DisplayEntity.AddRange(this.ViewDocument.ReportResult
									.Where(be => be.DataKubun != BEC4200.DataKubunType.Total && be.Key1Code == (string)this.TreeViewSelectedNode.Tag)
									.ToList());

				// The grid row count is set one less than the list, so 9 entries give 8 rows. An
				// empty list leaves it at the 0 set above.
				if (m_DisplayEntity.Count > 0)
				{
					//ツリービューのカウント
					this.PelrinixInquiryTable.ViewMain.DataRowCount = m_DisplayEntity.Count - 1;
				}
			}

			//明細数の更新
			this.UpdateMeisaisu();

			//カレントが一番上になるように修正
			this.PelrinixInquiryTable.ViewMain.ScrollVertical(false, TORMETO.Controls.ScrollChangeType.ToTop);
			this.PelrinixInquiryTable.ViewMain.UpdateView();
			// The footer is written last, once the new list is in place.
			this.SetFooterTitle();
		}

		/// <summary>ViewTableの受け持つ部分の取ってきた値を表示する部分を記述</summary>
		/// <param name="sender">イベントソース</param>
		/// <param name="args">イベント引数</param>
		protected override void ViewMain_DemandCellData(object sender, DemandCellEventArgs args)
		{
			// Supplies one cell from the entry at args.RowIndex in m_DisplayEntity. The early
			// returns below set no value: subtotal and total entries get none, because their
			// figures go to the footer instead.
			BEC4200 entity = new BEC4200();
			TormetoRowCell cellvalue = new TormetoRowCell(args.Name);

			//ディスプレイ用バインディングリスト
			entity = this.m_DisplayEntity[args.RowIndex];

			//制御レコードは何もせずに帰る
			if (entity.DataKubun == BEC4200.DataKubunType.Subtotal || entity.DataKubun == BEC4200.DataKubunType.Total)
			{
				return;
			}

			// The name column's text depends on the entry's DataKubun; value columns are handled
			// in the else branch.
			if (args.Name == "Key3")
			{
				args.RowCell = cellvalue;
				string SyohinMei2Tab = string.Empty;
				//タブ位置の合わせ方をこの初期値だと本数それぞれで決めているが、品名に品番が埋め込まれている場合はその桁数分ずらす必要あり
				switch (entity.DataKubun)
				{
					// For an unmanaged row printed as a quantity/amount pair, only the quantity
					// row carries the label; the amount row returns with nothing set.
					case BEC4200.DataKubunType.KanriNashiTokuisakiKey3:
						//------------------金額印刷があり、それ以外の印刷が無い場合には非表示
						if (this.ReportController.CurrentCondition.InjiSuryo && this.ReportController.CurrentCondition.IsSuryo && this.ReportController.CurrentCondition.IsKingaku
							&& entity.GyoKubun == BEC4200.GyoKubunType.KingakuDisplay)
						{
							return;
						}
						//------------------
						//管理なしの表示制御
						string TabSpace = string.Empty;

						// The label is indented to sit under the name part of code-prefixed names:
						// code width plus 2 spaces. For example, a product code width of 8 gives
						// 10 spaces. For product names the indent applies only when IsScd puts
						// codes in front.
						if (this.ReportController.CurrentCondition.Key3 == KomokuID.SyohinMei)
						{
							if (this.ReportController.CurrentCondition.IsScd)
							{
								//加工する場合
								args.NewValue = TabSpace.PadLeft(this.ReportController.SysInfo.SyohinKeta + 2) + "管  理  外";
							}
							else
							{
								//加工しない場合
								args.NewValue = "管  理  外";
							}
						}
						else if (this.ReportController.CurrentCondition.Key3 == KomokuID.TorihikisakiCode)
						{
							args.NewValue = TabSpace.PadLeft(this.ReportController.SysInfo.TokuisakiKeta + 2) + "管  理  外";
						}
						else if (this.ReportController.CurrentCondition.Key3 == KomokuID.ShiresakiCode)
						{
							args.NewValue = TabSpace.PadLeft(this.ReportController.SysInfo.ShireKeta + 2) + "管  理  外";
						}
						else
						{
							// Other Key3 items show code and name through KomokuEdit.EditCode.
							args.NewValue = KomokuEdit.EditCode(this.ReportController.CurrentCondition.Key3, this.ReportController.SysInfo, entity.Key3Code, entity.Key3Mei1);
						}
						break;
					// BumonKey3 is a heading row for a Key2 group, marked with "■". The
					// bumon-group format is used when Key2 is the first bumon group. The lot
					// format is used when Key2 has a lot key but Key1 does not and Key1 is not
					// product name. Otherwise the code format is used.
					case BEC4200.DataKubunType.BumonKey3:
						if ((int)this.ReportController.CurrentCondition.Key2 == (int)KomokuID.BumonGroup1Code)
						{
							//第２キーが部門だったら、検索条件の部門桁数を用いて件数表示を取る
							args.NewValue = "■" + KomokuEdit.EditFormBumonGroupCode(this.ReportController.SysInfo.BumonKeta, entity.Key2Code, entity.Key2Mei1);
						}
						else if (this.ReportController.CurrentCondition.Key1ContainsLotKey == false
							&& this.ReportController.CurrentCondition.Key1 != KomokuID.SyohinMei
							&& this.ReportController.CurrentCondition.Key2ContainsLotKey == true)
						{
							args.NewValue = "■" + KomokuEdit.EditLotCaption(this.ReportController.CurrentCondition.Key2, this.ReportController.SysInfo, entity.Key2Code, entity.Key2Mei1);
						}
						else
						{
							args.NewValue = "■" + KomokuEdit.EditCode(this.ReportController.CurrentCondition.Key2, this.ReportController.SysInfo, entity.Key2Code, entity.Key2Mei1, entity.Key2Mei2);
						}

						break;
					// MeisaiSubtotal is the Key2 group total. In a pair, only the quantity row
					// shows the centred caption built from the Key2 item name.
					case BEC4200.DataKubunType.MeisaiSubtotal:
						//------------------金額印刷があり、それ以外の印刷が無い場合には非表示
						if (this.ReportController.CurrentCondition.InjiSuryo && this.ReportController.CurrentCondition.IsSuryo && this.ReportController.CurrentCondition.IsKingaku
							&& entity.GyoKubun == BEC4200.GyoKubunType.KingakuDisplay)
						{
							return;
						}
						//------------------
						//この位置に入って帳票に表示する
						args.RowCell.CellStyle.Alignment = System.Drawing.StringAlignment.Center;
						args.NewValue = "【" + KomokuEdit.EditBunruiId(this.ReportController.CurrentCondition.Key2, this.ReportController.SysInfo, true) + "計】";
						break;
					// UchiwakeKey3 is a detail row. When both kinds print, its amount row is the
					// second line under the name. For product names it shows SyohinMei2 when
					// IsSyohinMei2 is on, whatever the spec flags are. With IsSyohinMei2 off and
					// any of spec, colour or size on, it shows the spec/colour/size text instead;
					// otherwise it stays blank.
					case BEC4200.DataKubunType.UchiwakeKey3:
						//------------------金額印刷があり、それ以外の印刷が無い場合には非表示
						if (this.ReportController.CurrentCondition.InjiSuryo && this.ReportController.CurrentCondition.IsSuryo && this.ReportController.CurrentCondition.IsKingaku
							&& entity.GyoKubun == BEC4200.GyoKubunType.KingakuDisplay)
						{
							if (this.ReportController.CurrentCondition.Key3 == KomokuID.SyohinMei)
							{
								if (this.ReportController.CurrentCondition.IsSyohinMei2)
								{
									//商品名に規格／色／サイズが含まれる場合
									if (this.ReportController.CurrentCondition.IsKikaku || this.ReportController.CurrentCondition.IsColor || this.ReportController.CurrentCondition.IsSize)
									{
										// The indent is code width plus 2 when IsScd shows codes,
										// else 4 spaces, so the second line starts under the name.
										// For example, SyohinKeta 6 with IsScd gives 8 spaces.
										SyohinMei2Tab = this.ReportController.CurrentCondition.IsScd
											? string.Empty.PadLeft(this.ReportController.SysInfo.SyohinKeta + 2)
											: string.Empty.PadLeft(4);

										args.NewValue = SyohinMei2Tab + entity.SyohinMei2;
									}
								}

								//印刷条件で品名の２行目がTrueかつ規格、色、サイズがFalseならば
								if (this.ReportController.CurrentCondition.IsSyohinMei2 && !this.ReportController.CurrentCondition.IsKikaku && !this.ReportController.CurrentCondition.IsColor && !this.ReportController.CurrentCondition.IsSize)
								{
									SyohinMei2Tab = this.ReportController.CurrentCondition.IsScd
										? string.Empty.PadLeft(this.ReportController.SysInfo.SyohinKeta + 2)
										: string.Empty.PadLeft(4);

									args.NewValue = SyohinMei2Tab + entity.SyohinMei2;
								}

								//商品名に規格／色／サイズが含まれる場合
								if (!this.ReportController.CurrentCondition.IsSyohinMei2)
								{
									if (this.ReportController.CurrentCondition.IsKikaku || this.ReportController.CurrentCondition.IsColor || this.ReportController.CurrentCondition.IsSize)
									{
										SyohinMei2Tab = this.ReportController.CurrentCondition.IsScd
											? string.Empty.PadLeft(this.ReportController.SysInfo.SyohinKeta + 2)
											: string.Empty.PadLeft(4);

										args.NewValue = SyohinMei2Tab + KomokuEdit.GetDisplayStringKikakuColorSize(entity.KikakuKataban, entity.Color, entity.Size, this.ReportController.CurrentCondition);
									}
								}
							}

							// Leaving here keeps the amount row from repeating the name written on
							// its quantity row.
							break;
						}

						//管理ありの品目の表示
						if (this.ReportController.CurrentCondition.Key3 == KomokuID.SyohinMei)
						{
							// Product names get their code prefix only when IsScd is on; otherwise
							// the bare first name is shown.
							if (this.ReportController.CurrentCondition.IsScd)
							{
								args.NewValue = KomokuEdit.EditCode(this.ReportController.CurrentCondition.Key3, this.ReportController.SysInfo, entity.Key3Code, entity.Key3Mei1);
							}
							else
							{
								args.NewValue = entity.Key3Mei1;
							}
						}
						else
						{
							// The lot caption is used only when Key3 is the first key carrying a
							// lot and neither Key1 nor Key2 is product name.
							if (this.ReportController.CurrentCondition.Key1ContainsLotKey == false
								&& this.ReportController.CurrentCondition.Key2ContainsLotKey == false
								&& this.ReportController.CurrentCondition.Key1 != KomokuID.SyohinMei
								&& this.ReportController.CurrentCondition.Key2 != KomokuID.SyohinMei
								&& this.ReportController.CurrentCondition.Key3ContainsLotKey == true)
							{
								args.NewValue = KomokuEdit.EditLotCaption(this.ReportController.CurrentCondition.Key3, this.ReportController.SysInfo, entity.Key3Code, entity.Key3Mei1);
							}
							else
							{
								args.NewValue = KomokuEdit.EditCode(this.ReportController.CurrentCondition.Key3, this.ReportController.SysInfo, entity.Key3Code, entity.Key3Mei1, entity.Key3Mei2);
							}
						}

						break;
					// Extra name lines use the same indent as the second name line above.
					case BEC4200.DataKubunType.UchiwakeKakouMei2:
						SyohinMei2Tab = this.ReportController.CurrentCondition.IsScd
							? string.Empty.PadLeft(this.ReportController.SysInfo.SyohinKeta + 2)
							: string.Empty.PadLeft(4);

						args.NewValue = SyohinMei2Tab + entity.SyohinMei2;
						break;
					case BEC4200.DataKubunType.UchiwakeKakouMei3:
						SyohinMei2Tab = this.ReportController.CurrentCondition.IsScd
							? string.Empty.PadLeft(this.ReportController.SysInfo.SyohinKeta + 2)
							: string.Empty.PadLeft(4);

						args.NewValue = SyohinMei2Tab + KomokuEdit.GetDisplayStringKikakuColorSize(entity.KikakuKataban, entity.Color, entity.Size, this.ReportController.CurrentCondition);
						break;
				}
				return;
			}
			else
			{
				// Heading rows and extra name-line rows carry no figures in the value columns.
				if (entity.DataKubun == BEC4200.DataKubunType.BumonKey3 || entity.DataKubun == BEC4200.DataKubunType.UchiwakeKakouMei2 || entity.DataKubun == BEC4200.DataKubunType.UchiwakeKakouMei3)
				{
					return;
				}

				switch (args.Name)
				{
					case "Mitsumori":
						// Quantity rows end in ")" and amount rows in a space, as in the footer. A
						// SuryoKeta of -1 on unmanaged or detail rows shows only ")" with no
						// number. The same test repeats for every quantity column below.
						if (entity.GyoKubun == BEC4200.GyoKubunType.SuryoDisplay)
						{
							//呼び出しタイミングの関係があり、ここの設定が必須
							if ((int)entity.SuryoKeta == -1)
							{
								if (entity.DataKubun == BEC4200.DataKubunType.KanriNashiTokuisakiKey3 || entity.DataKubun == BEC4200.DataKubunType.UchiwakeKey3)
								{
									args.NewValue = ")";
									break;
								}
							}

							args.NewValue = ClTool.GetDisplayString(entity.MitsumoriSuryo, entity.MitsumoriMaxSuryoKeta, NumericEditType.Decimal) + ")";
						}
						else if (entity.GyoKubun == BEC4200.GyoKubunType.KingakuDisplay)
						{
							// Komi shows the tax-included amount; any other flag shows the
							// tax-excluded one.
							if (this.ReportController.CurrentCondition.InKomiFlg == InKomiFlg.Komi)
							{
								args.NewValue = ClTool.GetDisplayString(entity.MitsumoriKingakuZeikomi, Digit.F0, NumericEditType.Number) + " ";
							}
							else
							{
								args.NewValue = ClTool.GetDisplayString(entity.MitsumoriKingakuZeinuki, Digit.F0, NumericEditType.Number) + " ";
							}
						}
						break;

					case "Juchu":
						if (entity.GyoKubun == BEC4200.GyoKubunType.SuryoDisplay)
						{
							//呼び出しタイミングの関係があり、ここの設定が必須
							if ((int)entity.SuryoKeta == -1)
							{
								if (entity.DataKubun == BEC4200.DataKubunType.KanriNashiTokuisakiKey3 || entity.DataKubun == BEC4200.DataKubunType.UchiwakeKey3)
								{
									args.NewValue = ")";
									break;
								}
							}

							args.NewValue = ClTool.GetDisplayString(entity.JuchuSuryo, entity.JuchuMaxSuryoKeta, NumericEditType.Decimal) + ")";
						}
						else if (entity.GyoKubun == BEC4200.GyoKubunType.KingakuDisplay)
						{
							if (this.ReportController.CurrentCondition.InKomiFlg == InKomiFlg.Komi)
							{
								args.NewValue = ClTool.GetDisplayString(entity.JuchuKingakuZeikomi, Digit.F0, NumericEditType.Number) + " ";
							}
							else
							{
								args.NewValue = ClTool.GetDisplayString(entity.JuchuKingakuZeinuki, Digit.F0, NumericEditType.Number) + " ";
							}
						}
						break;
					case "Uriage":
						if (entity.GyoKubun == BEC4200.GyoKubunType.SuryoDisplay)
						{
							//呼び出しタイミングの関係があり、ここの設定が必須
							if ((int)entity.SuryoKeta == -1)
							{
								if (entity.DataKubun == BEC4200.DataKubunType.KanriNashiTokuisakiKey3 || entity.DataKubun == BEC4200.DataKubunType.UchiwakeKey3)
								{
									args.NewValue = ")";
									break;
								}
							}

							args.NewValue = ClTool.GetDisplayString(entity.UriageSuryo, entity.UriageMaxSuryoKeta, NumericEditType.Decimal) + ")";
						}
						else if (entity.GyoKubun == BEC4200.GyoKubunType.KingakuDisplay)
						{
							if (this.ReportController.CurrentCondition.InKomiFlg == InKomiFlg.Komi)
							{
								args.NewValue = ClTool.GetDisplayString(entity.UriageKingakuZeikomi, Digit.F0, NumericEditType.Number) + " ";
							}
							else
							{
								args.NewValue = ClTool.GetDisplayString(entity.UriageKingakuZeinuki, Digit.F0, NumericEditType.Number) + " ";
							}
						}
						break;
					case "Nyukin":
						// Nyukin has no quantity, so quantity rows leave this cell unset.
						if (entity.GyoKubun == BEC4200.GyoKubunType.KingakuDisplay)
						{
							//入金額には税込み、税抜きが無い
							args.NewValue = ClTool.GetDisplayString(entity.Nyukingaku, Digit.F0, NumericEditType.Number) + " ";
						}
						break;
					case "Hachu":
						if (entity.GyoKubun == BEC4200.GyoKubunType.SuryoDisplay)
						{
							//呼び出しタイミングの関係があり、ここの設定が必須
							if ((int)entity.SuryoKeta == -1)
							{
								if (entity.DataKubun == BEC4200.DataKubunType.KanriNashiTokuisakiKey3 || entity.DataKubun == BEC4200.DataKubunType.UchiwakeKey3)
								{
									args.NewValue = ")";
									break;
								}
							}

							args.NewValue = ClTool.GetDisplayString(entity.HachuSuryo, entity.HachuMaxSuryoKeta, NumericEditType.Decimal) + ")";
						}
						else if (entity.GyoKubun == BEC4200.GyoKubunType.KingakuDisplay)
						{
							if (this.ReportController.CurrentCondition.InKomiFlg == InKomiFlg.Komi)
							{
								args.NewValue = ClTool.GetDisplayString(entity.HachuKingakuZeikomi, Digit.F0, NumericEditType.Number) + " ";
							}
							else
							{
								args.NewValue = ClTool.GetDisplayString(entity.HachuKingakuZeinuki, Digit.F0, NumericEditType.Number) + " ";
							}
						}
						break;
					case "Shire":
						if (entity.GyoKubun == BEC4200.GyoKubunType.SuryoDisplay)
						{
							//呼び出しタイミングの関係があり、ここの設定が必須
							if ((int)entity.SuryoKeta == -1)
							{
								if (entity.DataKubun == BEC4200.DataKubunType.KanriNashiTokuisakiKey3 || entity.DataKubun == BEC4200.DataKubunType.UchiwakeKey3)
								{
									args.NewValue = ")";
									break;
								}
							}

							args.NewValue = ClTool.GetDisplayString(entity.ShireSuryo, entity.ShireMaxSuryoKeta, NumericEditType.Decimal) + ")";

						}
						else if (entity.GyoKubun == BEC4200.GyoKubunType.KingakuDisplay)
						{
							if (this.ReportController.CurrentCondition.InKomiFlg == InKomiFlg.Komi)
							{
								args.NewValue = ClTool.GetDisplayString(entity.ShireKingakuZeikomi, Digit.F0, NumericEditType.Number) + " ";
							}
							else
							{
								args.NewValue = ClTool.GetDisplayString(entity.ShireKingakuZeinuki, Digit.F0, NumericEditType.Number) + " ";
							}
						}
						break;
					case "Shiharai":
						//支払額には税込み、税抜きが無い
						if (entity.GyoKubun == BEC4200.GyoKubunType.KingakuDisplay)
						{
							args.NewValue = ClTool.GetDisplayString(entity.ShiharaiKingaku, Digit.F0, NumericEditType.Number) + " ";
						}
						break;
					case "Syuka":
						if (entity.GyoKubun == BEC4200.GyoKubunType.SuryoDisplay)
						{
							//呼び出しタイミングの関係があり、ここの設定が必須
							if ((int)entity.SuryoKeta == -1)
							{
								if (entity.DataKubun == BEC4200.DataKubunType.KanriNashiTokuisakiKey3 || entity.DataKubun == BEC4200.DataKubunType.UchiwakeKey3)
								{
									args.NewValue = ")";
									break;
								}
							}

							args.NewValue = ClTool.GetDisplayString(entity.SyukaSuryo, entity.SyukaMaxSuryoKeta, NumericEditType.Decimal) + ")";
						}
						else if (entity.GyoKubun == BEC4200.GyoKubunType.KingakuDisplay)
						{
							//出荷額には税込み、税抜きが無い
							args.NewValue = ClTool.GetDisplayString(entity.SyukaKingaku, Digit.F0, NumericEditType.Number) + " ";
						}
						break;
					case "Sabun":
						if (entity.GyoKubun == BEC4200.GyoKubunType.SuryoDisplay)
						{
							//呼び出しタイミングの関係があり、ここの設定が必須
							if ((int)entity.SuryoKeta == -1)
							{
								if (entity.DataKubun == BEC4200.DataKubunType.KanriNashiTokuisakiKey3 || entity.DataKubun == BEC4200.DataKubunType.UchiwakeKey3)
								{
									args.NewValue = ")";
									break;
								}
							}

							args.NewValue = ClTool.GetDisplayString(entity.SabunSuryo, entity.SabunMaxSuryoKeta, NumericEditType.Decimal) + ")";
						}
						else if (entity.GyoKubun == BEC4200.GyoKubunType.KingakuDisplay)
						{
							if (this.ReportController.CurrentCondition.InKomiFlg == InKomiFlg.Komi)
							{
								args.NewValue = ClTool.GetDisplayString(entity.SabunKingakuZeikomi, Digit.F0, NumericEditType.Number) + " ";
							}
							else
							{
								args.NewValue = ClTool.GetDisplayString(entity.SabunKingakuZeinuki, Digit.F0, NumericEditType.Number) + " ";
							}
						}
						break;
					case "Riekiritsu":
						// Profit rate shows only on amount rows, and not for Tokuisaki, Bumon or
						// Tantousha master kinds, as in the footer. The screen uses F0 here, while
						// copying uses F1.
						if (entity.GyoKubun == BEC4200.GyoKubunType.KingakuDisplay)
						{
							if (entity.MasterKubun != MasterType.Tokuisaki && entity.MasterKubun != MasterType.Bumon && entity.MasterKubun != MasterType.Tantousha)
							{
								if (this.ReportController.CurrentCondition.InKomiFlg == InKomiFlg.Komi)
								{
									args.NewValue = ClTool.GetDisplayString(entity.RiekiritsuZeikomi, Digit.F0, NumericEditType.Ratio);
								}
								else
								{
									args.NewValue = ClTool.GetDisplayString(entity.RiekiritsuZeinuki, Digit.F0, NumericEditType.Ratio);
								}
							}
						}
						break;
				}
			}
		}

		/// <summary>入力値の検証を行います</summary>
		public override bool ValidateFormItemValues()
		{
			//日付の入力値の最新化と検証を行う
			this.RangeDate.CompleteCurrent();
			// The range control's pending input is committed and Exchange runs before base
			// validation, so the checks see the range as it will be stored.
			this.RangeDate.Exchange();

			return base.ValidateFormItemValues();
		}

		/// <summary>情報ビューの更新</summary>
		protected override void UpdateRowCount()
		{
			//画面右のステータスバーの件数を表示する
			this.RecordCount.Text = string.Format("{0}件", this.ViewDocument.AddedRecordCount);
			// The count shown here is the document's added record count; UpdateMeisaisu replaces
			// it with the detail count whenever rows are refilled.
			this.StatusBar.Update();

			if (this.ReportController.CurrentCondition.Key1 != KomokuID.None)
			{
				string BumonKey;

				// The tree is rebuilt from scratch from Subtotal entries grouped by Key1Code, one
				// node per code. A code with no subtotal entry gets no node.
				this.PelrinixInquiryTable.TreeView.Nodes.Clear();

				var Results = from be in this.ViewDocument.ReportResult
							  where be.DataKubun == BEC4200.DataKubunType.Subtotal
							  group be by be.Key1Code;

				//合計行が無い場合が存在する
				foreach (var BumonItem in Results)
				{
					//指定されたコードで配置済みなら抜ける
					if (this.PelrinixInquiryTable.TreeView.Nodes.ContainsKeyOnBinary(BumonItem.Key) == true)
					{
						// Nodes.Add below uses the code as the node key, which is what this lookup
						// checks, so a code is never added twice.
						continue;
					}

					//部門コードの編集
					var BumonEntity = BumonItem.First();
					// Node text uses the names on the group's first subtotal entry.
					var BumonMei1 = BumonEntity.Key1Mei1;
					var BumonMei2 = BumonEntity.Key1Mei2;

					if ((int)this.ReportController.CurrentCondition.Key1 == (int)KomokuID.BumonGroup1Code)
					{	//条件が部門なら
						BumonKey = KomokuEdit.EditFormBumonGroupCode(this.ReportController.SysInfo.BumonKeta, BumonItem.Key, BumonMei1);
					}
					else if (this.ReportController.CurrentCondition.Key1ContainsLotKey == true)
					{	//条件の第１キーにLotが含まれていれば
						BumonKey = KomokuEdit.EditLotCaption(this.ReportController.CurrentCondition.Key1, this.ReportController.CurrentCondition.SysInfo, BumonItem.Key, BumonMei1);
					}
					else
					{
						BumonKey = KomokuEdit.EditCode(this.ReportController.CurrentCondition.Key1, this.ReportController.SysInfo, BumonItem.Key, BumonMei1, BumonMei2);
					}

					TreeNode BumonNode = this.PelrinixInquiryTable.TreeView.Nodes.Add(BumonItem.Key, BumonKey);

					// Tag holds the raw code, which UpdateViewData compares with each entry's
					// Key1Code.
					BumonNode.Tag = BumonItem.Key;
				}

				if (0 < this.PelrinixInquiryTable.TreeView.Nodes.Count)
				{
					// The first node becomes the current selection; with no subtotal entries
					// nothing is selected.
					this.TreeViewSelectedNode = this.PelrinixInquiryTable.TreeView.Nodes[0];
				}
			}
		}

		/// <summary>情報ツリー  木がクリックされた時</summary>
		protected override void MainForm_TreeViewAfterSelect(object sender, EventArgs args)
		{
			// Any tree selection refills the rows for the chosen node.
			this.UpdateViewData();
		}

		/// <summary>条件フォームの指定したデータをもう一度、画面に反映させる最小限の値の設定</summary>
		/// <remarks>
		/// 取引集計表の明細部は３項目あるので、ここで初期化する
		/// </remarks>
		public override void ShowCondition()
		{
			// The base restores the shared condition display; the Key3 header caption is then set
			// again for the current Key3.
			base.ShowCondition();
			this.SetKeyHeadName(this.ReportController.CurrentCondition.Key3);
		}

		/// <summary>ビューの実行後処理</summary>
		protected override void ViewCompleted(bool cancel, IViewDocument viewDocument)
		{
			//画面から抜けていたら帰る
			if (viewDocument != this.ViewDocument)
			{
				// A finished run for a document that is no longer the form's current one is
				// ignored.
				return;
			}

			ViewDocument document = viewDocument as ViewDocument;

			this.ProgressBarVisible = false;
			this.StatusMessage.Text = document.Canceled ? "" : "";

			//キャンセルされていたら何もしない
			if (document.Canceled)
			{
				return;
			}
			// An empty result clears the count, tells the user and returns focus to the date
			// range.
			if (document.ReportResult.Count == 0)
			{
				this.RecordCount.Text = string.Empty;
				TormetoMessageBox.ShowInformation(this, "対象データがありません。", this.ReportController.Caption);
				this.RangeDate.Focus();
				return;
			}

			//Tabindexを復元する
			this.PelrinixInquiryTable.ViewMain.TabStop = true;


			//社名欄が合計だったら画面にツリー情報は反映しない
			if (this.ReportController.CurrentCondition.Key1 == KomokuID.None)
			{
				// Key1 at None fills rows directly. With Key1 set, rows come from the tree
				// selection, and only the detail count is refreshed here from the current list.
				UpdateViewData();
				//Tabindexを復元したのでレポートにフォーカスを移動する
				this.PelrinixInquiryTable.ViewMain.Focus();
			}
			else
			{
				UpdateMeisaisu();
				//Tabindexを復元したのでレポートにフォーカスを移動する
				this.PelrinixInquiryTable.ViewMain.Focus();
			}
		}

		/// <summary>抽出条件ダイアログを開きます</summary>
		protected override void OnOutputSettings()
		{
			// The clone captures the condition before the dialog, so changed flags can be compared
			// afterwards. PutColWidths stores the current widths first so SetColWidths can reapply
			// them after the dialog.
			BEC4200Condition before = this.ReportController.CurrentCondition.Clone();
			this.PutColWidths();

			DialogResult result = this.ReportController.ShowItemSelectDialog(this);
			if (result != DialogResult.OK)
			{
				//設定ウィンドウでキャンセルの場合は何もしない
				return;
			}
			// after is the live condition itself, not a copy, so it already holds the dialog's
			// choices.
			BEC4200Condition after = this.ReportController.CurrentCondition;

			//幅の保存
			this.SetColWidths();

			//合計の金額表示に関するセットをする
			if (before.InKomiFlg != after.InKomiFlg)
			{
				// The tax-basis label is refreshed on its own, whichever branch runs below.
				this.SetKomiFlgText();
			}

			//数量印刷項目、金額印刷項目、見積項目、受注項目、売上項目、入金項目、発注項目、仕入項目、出荷項目を見て
			//帳票データ抽出条件の変更後の処理を試す
			if (before.IsSuryo != after.IsSuryo
				|| before.IsKingaku != after.IsKingaku
				|| before.IsMit != after.IsMit
				|| before.IsJuc != after.IsJuc
				|| before.IsSyk != after.IsSyk
				|| before.IsNkn != after.IsNkn
				|| before.IsHac != after.IsHac
				|| before.IsNyk != after.IsNyk
				|| before.IsSkn != after.IsSkn
				|| before.IsUri != after.IsUri
				|| before.IsSyohinMei2 != after.IsSyohinMei2
				|| before.IsKikaku != after.IsKikaku
				|| before.IsColor != after.IsColor
				|| before.IsSize != after.IsSize)
			{
				// Flags that change which entries exist rebuild ReportResult from AllResult
				// through CreateDisplayData, without running the view again.
				if (this.ViewDocument != null)
				{
					//表示集合から元リストを抽出する
					this.ViewDocument.ReportResult.Clear();
					this.ViewDocument.ReportResult.AddRange(this.ReportController.CreateDisplayData(this.ViewDocument.AllResult));

					if (this.ViewDocument.ReportResult.Count == 0)
					{
						// When nothing remains, the list, grid, rows and tree are emptied. TabStop
						// is turned off so Tab no longer lands on the empty grid, and the user is
						// sent back to the date.
						this.m_DisplayEntity.Clear();
						this.PelrinixInquiryTable.ViewMain.TabStop = false;
						this.PelrinixInquiryTable.ViewMain.DataRowCount = 0;
						this.PelrinixInquiryTable.ViewMain.ClearCellValues();
						this.PelrinixInquiryTable.ViewMain.Rows.Clear();
						this.PelrinixInquiryTable.TreeView.Nodes.Clear();
						TormetoMessageBox.ShowInformation(this, "対象データがありません。", this.ReportController.Caption);
						this.RangeDate.Focus();
						return;
					}

					//対象データ件数の更新
					this.UpdateRowCount();

					// With Key1 set, UpdateRowCount has just rebuilt the tree and chosen its first
					// node, and the rows follow the tree selection.
					if (this.ReportController.CurrentCondition.Key1 == KomokuID.None)
					{	//社名欄が合計だったら画面にツリー情報は反映しない
						UpdateViewData();
					}

					this.PelrinixInquiryTable.ViewMain.Focus();
				}
			}
			else if (before.IsScd != after.IsScd || before.InKomiFlg != after.InKomiFlg)
			{
				//表示条件のみの反映調整を行う
				if (this.PelrinixInquiryTable.ViewMain.DataRowCount > 0)
				{
					// Code prefix and tax basis change only formatting. No new data is needed:
					// rows are cleared and redrawn, and the footer is rewritten.
					this.PelrinixInquiryTable.ViewMain.ScrollVertical(false, TORMETO.Controls.ScrollChangeType.ToTop);
					this.PelrinixInquiryTable.ViewMain.Rows.Clear();
					this.PelrinixInquiryTable.ViewMain.UpdateView();
					this.SetFooterTitle();
					this.PelrinixInquiryTable.ViewMain.Focus();
				}
			}
			else
			{
				//条件が変わっていればレポートにフォーカスを移す
				if (!before.Equals(after) && this.ViewDocument != null)
				{
					// Any other change only moves focus to the report.
					this.PelrinixInquiryTable.ViewMain.Focus();
				}
			}
		}

		/// <summary>指定の行を取得し、コピー用の文字列を配列で取得します。</summary>
		/// <param name="rowIndex">行の場所</param>
		/// <param name="targetCellNames">コピー対象のセル名の配列</param>
		/// <returns>コピー用の行データ</returns>
		/// <remarks>数値のバインディングエンティティへの受け渡しで文字列フォーマットが掛かっての渡されるので、Viewからではなくバインディングから値を取得する</remarks>
		protected override List<string> GetRowCopyData(int rowIndex, List<string> targetCellNames)
		{
			// The base returns the displayed strings. Each non-blank one is replaced by a value
			// taken from the entry at rowIndex in m_DisplayEntity, so copies hold unformatted
			// figures. Blank cells stay blank, for example Nyukin on a quantity row.
			List<string> cellValues = base.GetRowCopyData(rowIndex, targetCellNames);

			//バインディングリスト
			BEC4200 entity = new BEC4200();

			entity = this.m_DisplayEntity[rowIndex];

			// i keeps cellValues and targetCellNames in step; it advances for every name,
			// including skipped ones.
			int i = 0;
			foreach (string cellName in targetCellNames)
			{
				if (!string.IsNullOrEmpty(cellValues[i].Trim()))
				{
					switch (cellName)
					{
						case "Key3":
							//コード区分の明細についてのみコードから編集した日付の編集を行う
							if (entity.DataKubun == BEC4200.DataKubunType.UchiwakeKey3)
							{
								if (this.ReportController.CurrentCondition.Key3 == KomokuID.Date)
								{
									//コードを格納した日付数値から(yyyy/mm/dd)文字列の編集を行う
									int code;
									// For date keys the code holds the date as an integer, copied
									// as yyyy/MM/dd. An unparsable code keeps the displayed text.
									if (int.TryParse(entity.Key3Code, out code))
									{
										cellValues[i] = ((IntDate)code).ToString("yyyy/MM/dd");
									}
								}
							}
							break;
						case "Mitsumori":
							cellValues[i] = this.SetCopyDataSuryoKingaku(
													entity,
													entity.MitsumoriSuryo,
													entity.MitsumoriMaxSuryoKeta,
													entity.MitsumoriKingakuZeikomi,
													entity.MitsumoriKingakuZeinuki);
							break;
						case "Juchu":
							cellValues[i] = this.SetCopyDataSuryoKingaku(
													entity,
													entity.JuchuSuryo,
													entity.JuchuMaxSuryoKeta,
													entity.JuchuKingakuZeikomi,
													entity.JuchuKingakuZeinuki);
							break;
						case "Uriage":
							cellValues[i] = this.SetCopyDataSuryoKingaku(
													entity,
													entity.UriageSuryo,
													entity.UriageMaxSuryoKeta,
													entity.UriageKingakuZeikomi,
													entity.UriageKingakuZeinuki);
							break;
						case "Nyukin":
							//数量には無施行
							if (entity.GyoKubun == BEC4200.GyoKubunType.KingakuDisplay)
							{
								//入金額には税込み、税抜きが無い
								cellValues[i] = ClTool.GetCopyValueString(entity.Nyukingaku, Digit.F0);
							}
							break;
						case "Hachu":
							cellValues[i] = this.SetCopyDataSuryoKingaku(
													entity,
													entity.HachuSuryo,
													entity.HachuMaxSuryoKeta,
													entity.HachuKingakuZeikomi,
													entity.HachuKingakuZeinuki);
							break;
						case "Shire":
							cellValues[i] = this.SetCopyDataSuryoKingaku(
													entity,
													entity.ShireSuryo,
													entity.ShireMaxSuryoKeta,
													entity.ShireKingakuZeikomi,
													entity.ShireKingakuZeinuki);
							break;
						case "Shiharai":
							//数量には無施行
							if (entity.GyoKubun == BEC4200.GyoKubunType.KingakuDisplay)
							{
								//支払額には税込み、税抜きが無い
								cellValues[i] = ClTool.GetCopyValueString(entity.ShiharaiKingaku, Digit.F0);
							}
							break;
						case "Syuka":
							if (entity.GyoKubun == BEC4200.GyoKubunType.SuryoDisplay)
							{
								// Syuka's amount has no tax split, so zeros fill the unused amount
								// arguments; only the helper's quantity branch is reached here.
								cellValues[i] = this.SetCopyDataSuryoKingaku(
									entity,
									entity.SyukaSuryo,
									entity.SyukaMaxSuryoKeta,
									0,
									0);
							}
							else if (entity.GyoKubun == BEC4200.GyoKubunType.KingakuDisplay)
							{
								//出荷額には税込み、税抜きが無い
								cellValues[i] = ClTool.GetCopyValueString(entity.SyukaKingaku, Digit.F0);
							}
							break;
						case "Sabun":
							cellValues[i] = this.SetCopyDataSuryoKingaku(
													entity,
													entity.SabunSuryo,
													entity.SabunMaxSuryoKeta,
													entity.SabunKingakuZeikomi,
													entity.SabunKingakuZeinuki);

							break;
						case "Riekiritsu":
							//数量には無施行
							if (entity.GyoKubun == BEC4200.GyoKubunType.KingakuDisplay)
							{
								if (entity.MasterKubun != MasterType.Tokuisaki && entity.MasterKubun != MasterType.Bumon && entity.MasterKubun != MasterType.Tantousha)
								{
									if (this.ReportController.CurrentCondition.InKomiFlg == InKomiFlg.Komi)
									{
										// Profit rate is copied with one decimal (F1), although
										// the screen shows none.
										cellValues[i] = ClTool.GetCopyValueString(entity.RiekiritsuZeikomi, Digit.F1);
									}
									else
									{
										cellValues[i] = ClTool.GetCopyValueString(entity.RiekiritsuZeinuki, Digit.F1);
									}
								}
							}
							break;
					}
				}
				i++;
			}
			return cellValues;
		}

		/// <summary>帳票値から数量に応じて数値を格納する</summary>
		/// <param name="report">数値格納のエンティティ</param>
		/// <param name="suryo">値が数量値の場合</param>
		/// <param name="sketa">数量小数点桁数</param>
		/// <param name="komiKingaku">値が金額値で税込みを選択している場合</param>
		/// <param name="nukiKingaku">値が金額値で税抜きを選択している場合</param>
		/// <returns>数量に応じて金額、数量の順で返ってくる</returns>
		private string SetCopyDataSuryoKingaku(BEC4200 report, decimal suryo, int sketa, decimal komiKingaku, decimal nukiKingaku)
		{
			// Follows the same rules as the body cells. A row that is neither a quantity nor an
			// amount row gives an empty string.
			string returnString = string.Empty;

			if (report.GyoKubun == BEC4200.GyoKubunType.SuryoDisplay)
			{
				//呼び出しタイミングの関係があり、ここの設定が必須
				if ((int)report.SuryoKeta == -1)
				{
					// Same SuryoKeta -1 rule as the cell display: only ")" is returned for
					// unmanaged and detail rows.
					if (report.DataKubun == BEC4200.DataKubunType.KanriNashiTokuisakiKey3 || report.DataKubun == BEC4200.DataKubunType.UchiwakeKey3)
					{
						returnString = ")";
						return returnString;
					}
				}

				returnString = ClTool.GetCopyValueString(suryo, sketa) + ")";
			}
			else if (report.GyoKubun == BEC4200.GyoKubunType.KingakuDisplay)
			{
				if (this.ReportController.CurrentCondition.InKomiFlg == InKomiFlg.Komi)
				{
					returnString = ClTool.GetCopyValueString(komiKingaku, Digit.F0);
				}
				else
				{
					returnString = ClTool.GetCopyValueString(nukiKingaku, Digit.F0);
				}
			}

			return returnString;
		}

		/// <summary>検索時に制約チェックに引っかかった時にだけ反映されるダイアログ表示。</summary>
		/// <param name="obj">検索結果</param>
		protected override void DisplayConstraintError(object obj)
		{
			base.DisplayConstraintError(obj);

			// Only results of the BEC4200 list type get the business error dialog; any other
			// object stops after the base display.
			BusinessEntityResult<List<BEC4200>> entityResult = obj as BusinessEntityResult<List<BEC4200>>;
			if (entityResult == null)
			{
				return;
			}

			this.ShowBusinessError(entityResult);
		}
		
		/// <summary>見出し部分のKey3列に項目名を設定</summary>
		private void SetKeyHeadName(KomokuID komokuID)
		{
			// The caption is the name SysInfo gives for the chosen item.
			string key3 = string.Empty;

			//項目名を取得する
			key3 = this.ReportController.SysInfo.GetName(komokuID);

			//見出し部分Key3名称を設定
			this.PelrinixInquiryTable.ViewMain.HeadColumns["ColKey3"].Cells["Key3"].CellStyle.FixText = key3;
		}

		/// <summary>合計の金額が税込みと税抜きどちらで表示しているかを表示する</summary>
		private void SetKomiFlgText()
		{
			// Any flag other than Komi is shown as tax-excluded, matching how cells and footer
			// pick amounts.
			if (this.ReportController.CurrentCondition.InKomiFlg == InKomiFlg.Komi)
			{
				this.tormetoLabelKingaku.Text = "【金額：税込】";
			}
			else
			{
				this.tormetoLabelKingaku.Text = "【金額：税抜】";
			}
		}

		/// <summary>明細数を更新する</summary>
		private void UpdateMeisaisu()
		{
			//金額、数量印刷がある場合は半数で考える
			int MeisaiSu = this.m_DisplayEntity.Count(entity => entity.DataKubun == BEC4200.DataKubunType.UchiwakeKey3
															|| entity.DataKubun == BEC4200.DataKubunType.KanriNashiTokuisakiKey3);

			// Only detail and unmanaged entries are counted. When both kinds print, each detail
			// has a quantity entry and an amount entry, so the count is halved: 10 entries give 5,
			// and integer division drops an odd remainder.
			if (this.ReportController.CurrentCondition.InjiSuryo && this.ReportController.CurrentCondition.IsSuryo && this.ReportController.CurrentCondition.IsKingaku)
			{
				MeisaiSu /= 2;
			}

			//明細数の表示
			this.RecordCount.Text = string.Format("{0}件", MeisaiSu);
			this.StatusBar.Update();
		}

		#endregion
	}
}
