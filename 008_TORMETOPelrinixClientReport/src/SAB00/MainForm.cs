/*
 * Drives a report screen that lists inventory whose validity period ends on or before an entered
 * date, with optional lot expiry data, on top of the shared report form base. The base calls the
 * overrides in a fixed cycle: InitializeFormItemValues and InitializeView set up the screen,
 * RetrieveFormItemValues copies inputs into ReportController.CurrentCondition before a run, and
 * ViewCompleted and UpdateRowCount react to the finished ViewDocument. When CheckGoto is true,
 * results are grouped into a tree and UpdateViewData loads only the selected node's entities into
 * m_DisplayEntity. ViewMain then pulls cell text row by row through ViewMain_DemandCellData, and
 * the footer is filled separately from the totals entities.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.Controls;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Client.Report.SAB00
{
	public partial class MainForm : PelrinixReportViewFormBase
	{
		#region 内部クラス

		/// <summary>
		/// Entities currently shown in ViewMain, including trailing totals entries; view row
		/// indices in ViewMain_DemandCellData and GetRowCopyData index straight into this list, so
		/// it must be rebuilt whenever the rows change.
		/// </summary>
		private List<BESAB00> m_DisplayEntity = new List<BESAB00>();

		/// <summary>
		/// ツリービューのアイテムタイプ
		/// </summary>
		private class TreeViewItemType
		{

			/// <summary>
			/// 商品CD
			/// </summary>
			public string SyohinCode { get; set; }
			/// <summary>
			/// ロット№
			/// </summary>
			public string LotNo { get; set; }

			/// <summary>
			/// コンストラクタ
			/// </summary>
			/// <param name="syohinCode"></param>
			/// <param name="lotNo"></param>
			public TreeViewItemType(string syohinCode, string lotNo)
			{
				// Tree node tag used only when stock control is OFF, order is by product and Key1
				// is lot; UpdateViewData matches SyohinCode against Key1Code and LotNo against
				// Key2Code.
				this.SyohinCode = syohinCode;
				this.LotNo = lotNo;
			}

		}

		#endregion

		#region プロパティ
		
		/// <summary>帳票クラス</summary>
		internal ViewDocument ViewDocument { get { return (ViewDocument)base.ViewDocument; } }
		/// <summary>帳票コントローラ</summary>
		internal ReportController ReportController { get { return (ReportController)base.ReportController; } set { base.ReportController = value; } }

		#endregion

		#region コンストラクタ

		/// <summary>
		/// コンストラクタ。
		/// </summary>
		public MainForm()
		{
			// Designer setup must run first, because the lines below use components and the date
			// and checkbox controls it creates.
			this.InitializeComponent();

			// The container is created here if the designer did not make one, so the controller is
			// always given a non-null container.
			if (this.components == null)
			{
				this.components = new System.ComponentModel.Container();
			}
			this.ReportController = new ReportController(this, components);

			// Changes to any of the three inputs route to ReCalcValue_Changed.
			this.LabeledDate.DateChanged += new EventHandler(this.ReCalcValue_Changed);
			this.MultiCheckBoxKinshi.ItemCheckedChanged += new EventHandler<MultiCheckItemEventArgs>(this.ReCalcValue_Changed);
			this.MultiCheckBoxLot.ItemCheckedChanged += new EventHandler<MultiCheckItemEventArgs>(this.ReCalcValue_Changed);
		}

		#endregion
		
		#region イベント

		/// <summary>
		/// 初期化イベント
		/// </summary>
		/// <param name="e">イベント引数</param>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// With stock control ON, only the first of Hani1, Hani2, Hani3 that equals Soko is
			// cleared to Nothing; the else-if chain leaves any later Soko range in place.
			if (this.ReportController.SysInfo.ZaikoKanri == RevOnOffType.ON)
			{
				// 在庫区分 = ON
				if (this.ReportController.CurrentCondition.Hani1 == KomokuID.Soko)
				{
					this.ReportController.CurrentCondition.Hani1 = KomokuID.Nothing;
				}
				else if (this.ReportController.CurrentCondition.Hani2 == KomokuID.Soko)
				{
					this.ReportController.CurrentCondition.Hani2 = KomokuID.Nothing;
				}
				else if (this.ReportController.CurrentCondition.Hani3 == KomokuID.Soko)
				{
					this.ReportController.CurrentCondition.Hani3 = KomokuID.Nothing;
				}
			}

			// The lot expiry checkbox is shown only when the lot option is ON.
			if (this.ReportController.SysInfo.LotOption == OnOffType.ON)
			{
				// ロット有効期限オプション利用可
				this.MultiCheckBoxLot.Visible = true;
			}
			else
			{
				this.MultiCheckBoxLot.Visible = false;
                
			}
            // The flow panel is AutoSize, so hiding the lot checkbox changes its height; copying
            // that height to panel2 keeps the top area from leaving a gap or clipping.
            this.panel2.Height = this.tormetoFlowLayoutPanel1.Height;
		}


		#region 画面初期化時

		/// <summary>
		/// 画面項目値を初期化します。
		/// </summary>
		protected override void InitializeFormItemValues()
		{
			// CalcDateTo is an integer date held by the condition; CalendarStyle makes the control
			// show it in the era style set in SysInfo.
			this.LabeledDate.IntDate = this.ReportController.CurrentCondition.CalcDateTo;
			this.LabeledDate.CalendarStyle = this.ReportController.SysInfo.Nengo;
			this.LabeledDate.FirstFocusItem = this.ReportController.InputDateSetting.FirstFocusCondition;
			this.MultiCheckBoxKinshi.SetSelected(0, this.ReportController.CurrentCondition.WithoutKinshiMaster);
			// When the lot option is OFF the checkbox is forced unchecked, so a stored
			// WithLotYukoKigenGire value never shows as checked on a hidden control.
			if (this.ReportController.SysInfo.LotOption == OnOffType.ON)
			{
				MultiCheckBoxLot.SetSelected(0, this.ReportController.CurrentCondition.WithLotYukoKigenGire);
			}
			else
			{
				MultiCheckBoxLot.SetSelected(0, false);
			}
			// Captions depend on the current condition, so they are reset each time the form
			// values are reinitialized.
			this.SetHeaderTitle();
			this.SetTreeViewTitle();
			this.SetFooterTitle();
			// Starts with a one-line footer; SetFooterTitle widens it to two lines in lot mode.
			this.PelrinixInquiryTable.ViewMain.FootTextHeight = 1F;

			#region ロット★ 在庫管理=ON:商品順 在庫管理=OFF:主・副キー１がロット

			// ロット有効期限はロット管理の商品の場合のみ表示に設定する

			// 在庫管理-ON:商品順かつ商品順で商品選択 または在庫管理-OFF:主・副キー１で選択の場合
			if ((this.ReportController.SysInfo.ZaikoKanri == RevOnOffType.ON || this.ReportController.CurrentCondition.Order == LIST_ORDER.SokoOrder)
				&& this.ReportController.CurrentCondition.Key3 == KomokuID.Lot
				|| this.ReportController.SysInfo.ZaikoKanri == RevOnOffType.OFF && this.ReportController.CurrentCondition.Order == LIST_ORDER.ShohinOrder
				&& this.ReportController.CurrentCondition.Key1 == KomokuID.Lot)
			{
				this.MultiCheckBoxLot.Enabled = false;
			}
			else
			{
				this.MultiCheckBoxLot.Enabled = true;
			}

			#endregion
		}
		#endregion

		#region 計算、集計時
		/// <summary>ビューを変更する前に、画面の入力要素から値を取得します。</summary>
		protected override void RetrieveFormItemValues()
		{
			// Complete is called before IntDate is read so a date still being typed is committed
			// to the control.
			this.LabeledDate.Complete();
			this.ReportController.CurrentCondition.CalcDateTo = this.LabeledDate.IntDate;
			this.ReportController.CurrentCondition.WithoutKinshiMaster = MultiCheckBoxKinshi.GetSelected(0);
			// The lot flag is written back only when the lot option is ON; otherwise the condition
			// keeps its earlier value.
			if (this.ReportController.SysInfo.LotOption == OnOffType.ON)
			{
				this.ReportController.CurrentCondition.WithLotYukoKigenGire = MultiCheckBoxLot.GetSelected(0);
			}
		}
		#endregion

		#region 表示時
		/// <summary>帳票ビューを初期化します。</summary>
		protected override void InitializeView()
		{
			// The base builds the table first; the head, body and foot column sets below then use
			// the same column names so widths can be copied across all three by name.
			base.InitializeView();


			#region ヘッド部の列の作成

			// The key column caption starts empty and is filled by SetHeaderTitle, because its
			// meaning changes with the sort order and Key3.
			TormetoColumn col = new TormetoColumn("ColKey3");
			TormetoCell cell = CreateCellFixText("ColKey3", string.Empty);
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);
			col = new TormetoColumn("ColSuryo");
			cell = CreateCellFixText("Suryo", "数量");
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);
			col = new TormetoColumn("ColTani");
			// The unit column caption comes from SysInfo.TaniMei rather than a fixed text.
			cell = CreateCellFixText("Tani", this.ReportController.SysInfo.TaniMei);
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);
			col = new TormetoColumn("ColTanka");
			cell = CreateCellFixText("Tanka", "単価");
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);
			col = new TormetoColumn("ColKingaku");
			cell = CreateCellFixText("Kingaku", "金額");
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);
			col = new TormetoColumn("ColYukoKikanTo");
			cell = CreateCellFixText("YukoKikanTo", "有効期間終了日");
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);
			col = new TormetoColumn("ColLotYukoKigen");
			cell = CreateCellFixText("LotYukoKigen", "ロット有効期限");
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

			col = new TormetoColumn("ColLocationNo");
			cell = CreateCellFixText("LocationNo", "ﾛｹｰｼｮﾝNo");
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(col);

			// Users may resize these columns; PutColWidths reads the head widths back into the
			// condition's column list.
			this.SetUserResize(this.PelrinixInquiryTable.ViewMain.HeadColumns);

			#endregion

			#region 明細部の列の作成

			// Body cell names (ColKey3, Suryo, Tani, ...) are the names ViewMain_DemandCellData
			// switches on, so a renamed cell here also needs renaming there.
			col = new TormetoColumn("ColKey3");
			cell = CreateCellText("ColKey3");
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);
			col = new TormetoColumn("ColSuryo");
			cell = CreateCellNumber("Suryo");
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);
			col = new TormetoColumn("ColTani");
			cell = CreateCellText("Tani");
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);
			col = new TormetoColumn("ColTanka");
			cell = CreateCellNumber("Tanka");
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);
			col = new TormetoColumn("ColKingaku");
			cell = CreateCellNumber("Kingaku");
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);
			col = new TormetoColumn("ColYukoKikanTo");
			// Date columns are right-aligned to match the numeric columns.
			cell = CreateCellText("YukoKikanTo", StringAlignment.Far);
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);
			col = new TormetoColumn("ColLotYukoKigen");
			cell = CreateCellText("LotYukoKigen", StringAlignment.Far);
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);
			col = new TormetoColumn("ColLocationNo");
			cell = CreateCellText("LocationNo");
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(col);

			this.SetUserResize(this.PelrinixInquiryTable.ViewMain.BodyColumns);

			#endregion

			#region 合計行の作成

			col = new TormetoColumn("ColKey3");
			col.Style = new TormetoColumnStyle(DefaultLabelStyle.ReportTitleForeColor, DefaultLabelStyle.ReportTitleBackColor);
			cell = CreateCellFixText("FootCaption", string.Empty, StringAlignment.Center);
			cell.TextHeight = 1;
			col.Cells.Add(cell);
			cell = CreateCellFixText("Foot2Caption", string.Empty, StringAlignment.Center);
			cell.TextLocation = new PointF(0, 1);
			cell.TextHeight = 1;
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.FootColumns.Add(col);

			col = new TormetoColumn("ColSuryo");
			cell = CreateCellNumber("FootSuryo");
			cell.TextHeight = 1;
			col.Cells.Add(cell);
			cell = CreateCellNumber("Foot2Suryo");
			cell.TextLocation = new PointF(0, 1);
			cell.TextHeight = 1;
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.FootColumns.Add(col);
			col = new TormetoColumn("ColTani");
			cell = CreateCellText("FootTani");
			cell.TextHeight = 1;
			col.Cells.Add(cell);
			cell = CreateCellText("Foot2Tani");
			cell.TextLocation = new PointF(0, 1);
			cell.TextHeight = 1;
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.FootColumns.Add(col);
			col = new TormetoColumn("ColTanka");
			cell = CreateCellNumber("FootTanka");
			cell.TextHeight = 1;
			col.Cells.Add(cell);
			cell = CreateCellNumber("Foot2Tanka");
			cell.TextLocation = new PointF(0, 1);
			cell.TextHeight = 1;
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.FootColumns.Add(col);
			col = new TormetoColumn("ColKingaku");
			cell = CreateCellNumber("FootKingaku");
			cell.TextHeight = 1;
			col.Cells.Add(cell);
			cell = CreateCellNumber("Foot2Kingaku");
			cell.TextLocation = new PointF(0, 1);
			cell.TextHeight = 1;
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.FootColumns.Add(col);
			col = new TormetoColumn("ColYukoKikanTo");
			cell = CreateCellText("FootYukoKikanTo");
			cell.TextHeight = 1;
			col.Cells.Add(cell);
			cell = CreateCellText("Foot2YukoKikanTo");
			cell.TextLocation = new PointF(0, 1);
			cell.TextHeight = 1;
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.FootColumns.Add(col);
			col = new TormetoColumn("ColLotYukoKigen");
			cell = CreateCellText("FootLotYukoKigen");
			cell.TextHeight = 1;
			col.Cells.Add(cell);
			cell = CreateCellText("Foot2LotYukoKigen");
			cell.TextLocation = new PointF(0, 1);
			cell.TextHeight = 1;
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.FootColumns.Add(col);

			col = new TormetoColumn("ColLocationNo");
			cell = CreateCellText("FootLocationNo");
			cell.TextHeight = 1;
			col.Cells.Add(cell);
			cell = CreateCellText("Foot2LocationNo");
			cell.TextLocation = new PointF(0, 1);
			cell.TextHeight = 1;
			col.Cells.Add(cell);
			this.PelrinixInquiryTable.ViewMain.FootColumns.Add(col);

			// Footer widths must follow the body, so resizing is turned on here too.
			this.SetUserResize(this.PelrinixInquiryTable.ViewMain.FootColumns);

			#endregion
		}

		/// <summary>
		/// 列幅を取得する。
		/// </summary>
		protected override void PutColWidths()
		{
			// Copies current widths into KomokuColumnList so they can be restored later by
			// SetColWidths; items whose name matches a head column are saved directly.
			foreach (KomokuItem KomokuItem in this.ReportController.KomokuColumnList)
			{
				if (this.PelrinixInquiryTable.ViewMain.HeadColumns[KomokuItem.ColumnName] != null)
				{
					// A zero width means the column is hidden, so the stored width is kept rather
					// than overwritten with 0; this lets a hidden column come back at its earlier
					// width.
					if (this.PelrinixInquiryTable.ViewMain.HeadColumns[KomokuItem.ColumnName].TextWidth != 0)
					{
						KomokuItem.ColumnWidth =
							this.PelrinixInquiryTable.ViewMain.HeadColumns[KomokuItem.ColumnName].TextWidth;
					}
				}
				else
				{
					// 連番のキー項目名を退避
					if (KomokuItem.Name == KomokuEdit.GetKeyName(this.ReportController.CurrentCondition.Key3)
						&& this.ReportController.CurrentCondition.Order == LIST_ORDER.SokoOrder)
					{
						KomokuItem.ColumnWidth =
							this.PelrinixInquiryTable.ViewMain.HeadColumns["ColKey3"].TextWidth;
					}
					// 商品キー項目名を退避
					else if (KomokuItem.Name == "SokoKey"
						&& this.ReportController.CurrentCondition.Order == LIST_ORDER.ShohinOrder)
					{
						KomokuItem.ColumnWidth =
							this.PelrinixInquiryTable.ViewMain.HeadColumns["ColKey3"].TextWidth;
					}
					// TreeViewContainerの幅を退避
					else if (KomokuItem.Name == "TreeView")
					{
						KomokuItem.ColumnWidth = this.PelrinixInquiryTable.SplitterDistance;
					}
				}
			}
		}

		/// <summary>
		/// 列幅を設定する。
		/// </summary>
		protected override void SetColWidths()
		{

			// The reverse of PutColWidths: each saved width is applied to the head, body and foot
			// columns together so the three stay aligned.
			foreach (KomokuItem KomokuItem in this.ReportController.KomokuColumnList)
			{
				if (this.PelrinixInquiryTable.ViewMain.HeadColumns[KomokuItem.ColumnName] != null)
				{
					this.PelrinixInquiryTable.ViewMain.HeadColumns[KomokuItem.ColumnName].TextWidth =
						KomokuItem.ColumnWidth;
					this.PelrinixInquiryTable.ViewMain.BodyColumns[KomokuItem.ColumnName].TextWidth =
						KomokuItem.ColumnWidth;
					this.PelrinixInquiryTable.ViewMain.FootColumns[KomokuItem.ColumnName].TextWidth =
						KomokuItem.ColumnWidth;
				}
				else
				{
					// 連番のキー項目名を退避
					if (KomokuItem.Name == KomokuEdit.GetKeyName(this.ReportController.CurrentCondition.Key3)
						&& this.ReportController.CurrentCondition.Order == LIST_ORDER.SokoOrder)
					{
						this.PelrinixInquiryTable.ViewMain.HeadColumns["ColKey3"].TextWidth =
							KomokuItem.ColumnWidth;
						this.PelrinixInquiryTable.ViewMain.BodyColumns["ColKey3"].TextWidth =
							KomokuItem.ColumnWidth;
						this.PelrinixInquiryTable.ViewMain.FootColumns["ColKey3"].TextWidth =
							KomokuItem.ColumnWidth;
					}
					// 商品キー項目名を退避
					else if (KomokuItem.Name == "SokoKey"
						&& this.ReportController.CurrentCondition.Order == LIST_ORDER.ShohinOrder)
					{
						this.PelrinixInquiryTable.ViewMain.HeadColumns["ColKey3"].TextWidth =
							KomokuItem.ColumnWidth;
						this.PelrinixInquiryTable.ViewMain.BodyColumns["ColKey3"].TextWidth =
							KomokuItem.ColumnWidth;
						this.PelrinixInquiryTable.ViewMain.FootColumns["ColKey3"].TextWidth =
							KomokuItem.ColumnWidth;
					}
					// TreeViewContainerの幅を退避
					else if (KomokuItem.Name == "TreeView")
					{
						// The splitter distance is saved as a column width and cast back to int
						// here.
						this.PelrinixInquiryTable.SplitterDistance = (int)KomokuItem.ColumnWidth;
					}
				}
			}
			// TreeVivew表示状態に退避
			this.PelrinixInquiryTable.TreeViewVisible = this.CheckGoto();

			// 連番の場合は、常にロケーションNo.の列幅は非表示とする
			if (this.ReportController.SysInfo.ZaikoKanri == RevOnOffType.OFF
				&& this.ReportController.CurrentCondition.Order == LIST_ORDER.SokoOrder
				&& this.ReportController.CurrentCondition.CalcType == SokoCalcType.Renban)
			{
				// 在庫-OFF かつ 並び順-連番順かつ 計算区分-連番の場合
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColLocationNo"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColLocationNo"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.FootColumns["ColLocationNo"].TextWidth = 0;
			}

			#region ロット★ 在庫管理=ON:商品順 在庫管理=OFF:主・副キー１がロット

			// ロット有効期限はロット管理の商品の場合のみ表示に設定する

			bool showLotYukoKigenColumn = false;

			// Same two-branch test as in InitializeFormItemValues, with LotOption ON required only
			// on the first branch because && binds tighter than ||.
			if ((this.ReportController.SysInfo.LotOption == OnOffType.ON)
				// 在庫管理-ON:商品順かつ商品順で商品選択 または在庫管理-OFF:主・副キー１で選択の場合
				&& (this.ReportController.SysInfo.ZaikoKanri == RevOnOffType.ON || this.ReportController.CurrentCondition.Order == LIST_ORDER.SokoOrder)
				&& this.ReportController.CurrentCondition.Key3 == KomokuID.Lot
				|| this.ReportController.SysInfo.ZaikoKanri == RevOnOffType.OFF && this.ReportController.CurrentCondition.Order == LIST_ORDER.ShohinOrder
				&& this.ReportController.CurrentCondition.Key1 == KomokuID.Lot)
			{
				showLotYukoKigenColumn = true;
			}

			// Hiding sets the width to 0 without touching KomokuColumnList, so the stored width
			// survives.
			if (!showLotYukoKigenColumn)
			{
				this.PelrinixInquiryTable.ViewMain.HeadColumns["ColLotYukoKigen"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.BodyColumns["ColLotYukoKigen"].TextWidth = 0;
				this.PelrinixInquiryTable.ViewMain.FootColumns["ColLotYukoKigen"].TextWidth = 0;
			}

			#endregion
		}

		/// <summary>
		/// TreeViewのタイトルを設定
		/// </summary>
		private void SetTreeViewTitle()
		{
			// The caption stays empty when stock control is ON, since the tree is not used then.
			string strCaption = string.Empty;

			if (this.ReportController.SysInfo.ZaikoKanri == RevOnOffType.OFF)
			{
				if (this.ReportController.CurrentCondition.Order == LIST_ORDER.SokoOrder)
				{
					strCaption = this.ReportController.SysInfo.GetName(KomokuID.Soko);
				}
				else
				{
					strCaption = this.ReportController.SysInfo.GetName(KomokuID.Syohin);
					if (this.ReportController.CurrentCondition.Key1 == KomokuID.Lot)
					{
						// In lot mode the caption names both the product and the lot item, joined
						// by a dash.
						strCaption += "－" + this.ReportController.SysInfo.GetName(this.ReportController.CurrentCondition.Key1);
					}
				}
			}
			this.PelrinixInquiryTable.TreeViewTitle = strCaption;
		}

		/// <summary>
		/// 画面下部の合計セルの値を設定する
		/// </summary>
		private void SetFooterRecord()
		{
			// The captions are refreshed first so the one- or two-line layout matches the values
			// written below.
			this.SetFooterTitle();

			// 在庫管理OFFの場合
			if (this.ReportController.SysInfo.ZaikoKanri == RevOnOffType.OFF &&
				this.ReportController.CurrentCondition.Order == LIST_ORDER.ShohinOrder &&
				this.ReportController.CurrentCondition.Key1 == KomokuID.Lot)
			{
				// In lot mode the first footer line takes the first Shohin entity and the second
				// line the first Gokei entity of the current display list; Find returns null if
				// one is missing, and SetFooterValue then skips that line.
				var shohin = this.m_DisplayEntity.Find(
					entity => entity.DataKubun == BESAB00.DataKubunType.Shohin);
				var lot = this.m_DisplayEntity.Find(
					entity => entity.DataKubun == BESAB00.DataKubunType.Gokei);
				// 1行目
				this.SetFooterValue(shohin, 1);
				// 2行目
				this.SetFooterValue(lot, 2);
			}
			else
			{
				// データ集計の最終行を設定
				var gokeiEntity = this.m_DisplayEntity.Find(entity => entity.DataKubun == BESAB00.DataKubunType.Gokei);
				// Otherwise only the first Gokei entity feeds a single footer line.
				this.SetFooterValue(gokeiEntity, 1);

			}
		}

		/// <summary>
		/// 画面下部の合計セルの項目名を設定する
		/// </summary>
		private void SetFooterTitle()
		{
			string footerText = string.Empty;

			// Footer line count; it becomes 2 only in the lot case, where the second line carries
			// the product total caption.
			int footerRow = 1;

			if (this.ReportController.SysInfo.ZaikoKanri == RevOnOffType.OFF)
			{
				// 在庫管理がOFFの場合
				if (this.ReportController.CurrentCondition.Order == LIST_ORDER.SokoOrder)
				{
					// 並び順=保管場所順の場合
					if (this.ReportController.CurrentCondition.CalcType == SokoCalcType.NoSoko)
					{
						// The totals caption changes with the calc type: NoSoko gets a location
						// total label, any other type a grand total label.
						footerText = "倉  庫    計";
					}
					else
					{
						footerText = "合        計";
					}
				}
				else if (this.ReportController.CurrentCondition.Order == LIST_ORDER.ShohinOrder)
				{
					// 並び順=商品順の場合
					footerText = KomokuEdit.EditBunruiId(KomokuID.Syohin, this.ReportController.SysInfo, true) + "計";
					// 主キー１がロットの場合
					if (this.ReportController.CurrentCondition.Key1 == KomokuID.Lot)
					{
						// 商品計
						this.PelrinixInquiryTable.ViewMain.FootColumns["ColKey3"].Cells["Foot2Caption"].CellStyle.FixText = footerText;

						// ロットNo計
						footerText = KomokuEdit.EditBunruiId(KomokuID.Lot, this.ReportController.SysInfo, true) + "計";
						footerRow = 2;
					}
				}
			}
			else
			{
				// 在庫管理=ONの場合
				footerText = "合        計";
			}

			this.PelrinixInquiryTable.ViewMain.FootTextHeight = footerRow;
			this.PelrinixInquiryTable.ViewMain.FootColumns["ColKey3"].Cells["FootCaption"].CellStyle.FixText = footerText;
		}

		/// <summary>
		/// 画面下部の合計の値をセットする
		/// </summary>
		/// <param name="entity"></param>
		/// <param name="row"></param>
		private void SetFooterValue(BESAB00 entity, int row)
		{
			// A missing totals entity leaves the footer cells as they were rather than clearing
			// them.
			if (entity == null)
			{
				return;
			}

			// 数量
			string suryo = ClTool.GetDisplayString(entity.Suryo, entity.SuryoKeta, NumericEditType.Suu, false, false);
			// 金額
			string kingaku = ClTool.GetDisplayString(entity.Kingaku, Digit.Kingaku, NumericEditType.Kingaku, false, false);
			// Row numbers other than 1 or 2 are ignored.
			if (row == 1)
			{
				this.PelrinixInquiryTable.ViewMain.SetFootCellValue("FootSuryo", suryo);
				this.PelrinixInquiryTable.ViewMain.SetFootCellValue("FootKingaku", kingaku);
			}
			else if (row == 2)
			{
				this.PelrinixInquiryTable.ViewMain.SetFootCellValue("Foot2Suryo", suryo);
				this.PelrinixInquiryTable.ViewMain.SetFootCellValue("Foot2Kingaku", kingaku);
			}
		}

		/// <summary>
		/// 画面上部のヘッダを変更
		/// </summary>
		private void SetHeaderTitle()
		{
			string strTitle = string.Empty;
			// Under stock ON or location order the key column shows Key3's name, with a fixed
			// product label when Key3 is the product code; under product order with stock OFF it
			// shows the location name.
			if (this.ReportController.SysInfo.ZaikoKanri == RevOnOffType.ON
				|| this.ReportController.CurrentCondition.Order == LIST_ORDER.SokoOrder)
			{
				// 在庫-ON または在庫-OFFで並び順-連番順の場合
				if (this.ReportController.CurrentCondition.Key3 == KomokuID.SyohinCD)
				{
					strTitle = "商品";
				}
				else
				{
					strTitle = this.ReportController.SysInfo.GetName(this.ReportController.CurrentCondition.Key3);
				}
			}
			else if (this.ReportController.CurrentCondition.Order == LIST_ORDER.ShohinOrder)
			{
				// 在庫-OFFで並び順-商品順の場合
				strTitle = this.ReportController.SysInfo.GetName(KomokuID.Soko);
			}
			this.PelrinixInquiryTable.ViewMain.HeadColumns["ColKey3"].Cells["ColKey3"].CellStyle.FixText = strTitle;
		}

		/// <summary>
		/// 画面の表示データを更新する
		/// </summary>
		private void UpdateViewData()
		{
			// The entity list and the view's rows are reset together so the view never indexes
			// past the new list.
			this.m_DisplayEntity.Clear();
			this.PelrinixInquiryTable.ViewMain.Rows.Clear();
			this.PelrinixInquiryTable.ViewMain.DataRowCount = 0;
			// In tree mode only the selected node's data is shown; otherwise the whole
			// ReportResult is.
			if (this.CheckGoto())
			{
				#region ロット★
				if (this.ReportController.SysInfo.ZaikoKanri == RevOnOffType.OFF
					&& this.ReportController.CurrentCondition.Order == LIST_ORDER.ShohinOrder
					&& this.ReportController.CurrentCondition.Key1 == KomokuID.Lot)
				{
					// In lot mode the tag is a TreeViewItemType; this keeps the selected product's
					// entities for that lot plus that product's Gokei entities, which feed the
					// footer.
					TreeViewItemType selectedItem = (TreeViewItemType)this.TreeViewSelectedNode.Tag;
					this.m_DisplayEntity.AddRange(this.ViewDocument.ReportResult.Where(be => (be.Key1Code == selectedItem.SyohinCode && be.Key2Code == selectedItem.LotNo)
																								|| (be.Key1Code == selectedItem.SyohinCode && be.DataKubun == BESAB00.DataKubunType.Gokei)).ToList());
				}
				else
				{
					// Outside lot mode the tag is the plain Key1Code string set by UpdateRowCount,
					// so the cast depends on both methods using the same mode test.
					this.m_DisplayEntity.AddRange(this.ViewDocument.ReportResult.Where(be => be.Key1Code == (string)this.TreeViewSelectedNode.Tag).ToList());
				}
				#endregion
			}
			else
			{
				this.m_DisplayEntity.AddRange(this.ViewDocument.ReportResult);
			}

			// The totals entities are left out of DataRowCount and shown in the footer instead;
			// e.g. 12 entities in lot mode give 10 body rows, and 12 entities otherwise give 11.
			if (this.m_DisplayEntity.Count > 0)
			{
				// 在庫OFFの場合は、商品計と合計の計2行を減算
				if (this.ReportController.SysInfo.ZaikoKanri == RevOnOffType.OFF &&
					this.ReportController.CurrentCondition.Order == LIST_ORDER.ShohinOrder &&
					this.ReportController.CurrentCondition.Key1 == KomokuID.Lot)
				{
					this.PelrinixInquiryTable.ViewMain.DataRowCount = this.m_DisplayEntity.Count - 2;
				}
				else
				{
					this.PelrinixInquiryTable.ViewMain.DataRowCount = this.m_DisplayEntity.Count - 1;
				}
			}
			// After the list changes, the count is refreshed, the view scrolls to the top and is
			// redrawn, and the footer is filled from the new list.
			this.UpdateMeisaisu();
			this.PelrinixInquiryTable.ViewMain.ScrollVertical(false, ScrollChangeType.First);
			this.PelrinixInquiryTable.ViewMain.UpdateView();
			this.SetFooterRecord();
		}
		#region セル設定処理

		/// <summary>
		/// セルデータを要求します。
		/// </summary>
		protected override void ViewMain_DemandCellData(object sender, DemandCellEventArgs args)
		{
			// Called by ViewMain for each visible cell; args.RowIndex indexes m_DisplayEntity and
			// leaving NewValue unset shows an empty cell.
			BESAB00 entity = new BESAB00();
			TormetoRowCell tormetoRowCell = new TormetoRowCell(args.Name);

			entity = this.m_DisplayEntity[args.RowIndex];
			// Gokei entities yield no body text; their values appear only in the footer.
			if (entity.DataKubun == BESAB00.DataKubunType.Gokei)
			{
				// 合計行はブランク
				return;
			}

			if (args.Name == "ColKey3")
			{
				// 2行目のキー項目が設定されている場合
				args.RowCell = tormetoRowCell;
				string strSpace = string.Empty;
				switch (entity.DataKubun)
				{
					case BESAB00.DataKubunType.Key1:
						// Key1 rows act as group headings: a marker plus Key2's code and names.
						args.NewValue = "■" + KomokuEdit.EditCode(this.ReportController.CurrentCondition.Key2, this.ReportController.SysInfo, entity.Key2Code, entity.Key2Mei1, entity.Key2Mei2);
						break;
					case BESAB00.DataKubunType.Shohin:
						args.RowCell.CellStyle.Alignment = System.Drawing.StringAlignment.Center;
						args.NewValue = "【" + KomokuEdit.EditBunruiId(this.ReportController.CurrentCondition.Key2, this.ReportController.SysInfo, true) + "計】";
						break;
					case BESAB00.DataKubunType.Data:
						// Under stock ON or location order the cell shows Key3 as code and name
						// when there are two-line product names or Key3 is not the product code; a
						// lot row with a blank Key3Code gets a fixed not-managed label instead.
						if (this.ReportController.SysInfo.ZaikoKanri == RevOnOffType.ON || this.ReportController.CurrentCondition.Order == LIST_ORDER.SokoOrder)
						{
							// 2行出力する場合
							if (this.ReportController.CurrentCondition.IsScd ||
								this.ReportController.CurrentCondition.Key3 != KomokuID.SyohinCD)
							{
								// ロットの場合
								if (this.ReportController.CurrentCondition.Key3 == KomokuID.Lot &&
									string.IsNullOrEmpty(entity.Key3Code.Trim()))
								{
									// ロットコードが設定されていない場合
                                    args.NewValue = "管理外";

									break;
								}
								args.NewValue = KomokuEdit.EditCode(this.ReportController.CurrentCondition.Key3, this.ReportController.SysInfo, entity.Key3Code, entity.Key3Mei);
							}
							else
							{
								// 商品を２行出しない場合は商品名を設定
								args.NewValue = entity.Key3Mei;
							}

							break;
						}
						// 上記以外
						args.NewValue = KomokuEdit.EditCode(KomokuID.Soko, this.ReportController.SysInfo, entity.Key3Code, entity.Key3Mei);
						break;
					case BESAB00.DataKubunType.Sub1:
						// Sub lines are indented under the product: with product codes shown the
						// indent is SyohinKeta + 2, e.g. 8 digits give 10 spaces, otherwise 4
						// spaces.
						strSpace = this.ReportController.CurrentCondition.IsScd ?
							string.Empty.PadLeft(this.ReportController.SysInfo.SyohinKeta + 2) :
							string.Empty.PadLeft(4);
						args.NewValue = strSpace + entity.SyohinMei2;
						break;
					case BESAB00.DataKubunType.Sub2:
						strSpace = this.ReportController.CurrentCondition.IsScd ?
							string.Empty.PadLeft(this.ReportController.SysInfo.SyohinKeta + 2) :
							string.Empty.PadLeft(4);
						// The second sub line joins spec, color and size as the condition allows.
						args.NewValue = strSpace + KomokuEdit.EditKikakuColorSize(entity.KikakuKataban, entity.Color, entity.Size, this.ReportController.CurrentCondition);
						break;
					default:
						break;
				}
				return;
			}
			// 可変行には表示させない
			if (entity.DataKubun == BESAB00.DataKubunType.Key1 ||
				entity.DataKubun == BESAB00.DataKubunType.Sub1 ||
				entity.DataKubun == BESAB00.DataKubunType.Sub2)
			{
				return;
			}

			if (args.Name == "Suryo")
			{
				// Quantity and amount also show on Shohin total rows; unit, unit price, dates and
				// location show only on Data rows.
				args.NewValue = ClTool.GetDisplayString(entity.Suryo, entity.SuryoKeta, NumericEditType.Suu, false, false);
			}
			else if (args.Name == "Tani")
			{
				if (entity.DataKubun == BESAB00.DataKubunType.Data)
					args.NewValue = entity.Tani;
			}
			else if (args.Name == "Tanka")
			{
				if (entity.DataKubun == BESAB00.DataKubunType.Data)
					args.NewValue = ClTool.GetDisplayString(entity.Tanka, entity.TankaKeta, NumericEditType.Tanka, false, false);
			}
			else if (args.Name == "Kingaku")
			{
				args.NewValue = ClTool.GetDisplayString(entity.Kingaku, Digit.Kingaku, NumericEditType.Kingaku, false, false);
			}
			else if (args.Name == "YukoKikanTo")
			{
				// A stored date of 0 means no date and leaves the cell blank.
				if (entity.DataKubun == BESAB00.DataKubunType.Data && entity.YukoKikanTo != 0)
				{
					// Dates are formatted in SysInfo's era style.
					args.NewValue = KomokuEdit.EditDate(this.ReportController.SysInfo.Nengo, 1, (int)entity.YukoKikanTo);
				}
			}
			else if (args.Name == "LotYukoKigen")
			{
				if (entity.DataKubun == BESAB00.DataKubunType.Data && entity.LotYukoKigen != 0)
				{
					args.NewValue = KomokuEdit.EditDate(this.ReportController.SysInfo.Nengo, 1, (int)entity.LotYukoKigen);
				}
			}
			else if (args.Name == "LocationNo")
			{
				if (entity.DataKubun == BESAB00.DataKubunType.Data)
					args.NewValue = entity.LocationNo;
			}
		}
		#endregion

		/// <summary>
		/// データ件数を更新します。
		/// </summary>
		protected override void UpdateRowCount()
		{
			// データ件数
			this.RecordCount.Text = string.Format("{0}件", this.ViewDocument.AddedRecordCount);

			// Update redraws the status bar now instead of waiting for the next paint.
			this.StatusBar.Update();

			// ツリー構造で表示する場合のみ、ツリーを作る

			if (this.CheckGoto())
			{
				string strText = string.Empty;
				string strName = string.Empty;
				// The tree is rebuilt from ReportResult after each run; any earlier nodes are
				// removed first.
				this.PelrinixInquiryTable.TreeView.Nodes.Clear();

				#region 在庫管理-OFF かつ 並び順-商品順 かつ 主キー１-ロットの場合
				if (this.ReportController.SysInfo.ZaikoKanri == RevOnOffType.OFF
					&& this.ReportController.CurrentCondition.Order == LIST_ORDER.ShohinOrder
					&& this.ReportController.CurrentCondition.Key1 == KomokuID.Lot)
				{
					// Lot mode: Data entities are grouped by product code into top-level nodes.
					var groupEntity = this.ViewDocument.ReportResult.Where(
						be => be.DataKubun == BESAB00.DataKubunType.Data)
						// データ区分グループ化
						.GroupBy(be => be.Key1Code);
					foreach (var item in groupEntity)
					{
						// データ区分にセット
						var entity = item.First();

						strText = KomokuEdit.EditCode(KomokuID.Syohin, this.ReportController.SysInfo, item.Key, entity.Key1Mei);
						// The top node's tag carries the first entity's lot, so selecting the
						// product node shows that lot's rows.
						this.PelrinixInquiryTable.TreeView.Nodes.Add(item.Key, strText).Tag = new TreeViewItemType(item.Key, entity.Key2Code);

						var lotNoGroupEntity = item.ToList().Where(
							be => be.DataKubun == BESAB00.DataKubunType.Data)
							.GroupBy(be => be.Key2Code);

						// Each product node gets one child per lot from CreateTreeViewNodesCore
						// and is expanded so the lots are visible at once.
						this.CreateTreeViewNodesCore(
							this.PelrinixInquiryTable.TreeView.Nodes.FindOnBinary(item.Key).Nodes,
							lotNoGroupEntity);
						this.PelrinixInquiryTable.TreeView.Nodes.FindOnBinary(item.Key).Expand();
					}
				}
				else
				{
					// Other modes: one node per Key1Code taken from the Gokei entities, so only
					// groups that produced a total appear.
					var groupEntity = this.ViewDocument.ReportResult.Where(
						be => be.DataKubun == BESAB00.DataKubunType.Gokei)
						.GroupBy(be => be.Key1Code);
					foreach (var item in groupEntity)
					{
						// データ区分にセット
						var entity = item.First();
						strName = entity.Key1Mei;
						if (this.ReportController.SysInfo.ZaikoKanri == RevOnOffType.ON
							|| this.ReportController.CurrentCondition.Order == LIST_ORDER.SokoOrder)
						{
							// 在庫管理がON または並び順が保管場所順の場合
							strText = KomokuEdit.EditCode(KomokuID.Soko, this.ReportController.SysInfo, item.Key, strName);
						}
						else
						{
							// 在庫管理がOFFでかつ並び順が商品順の場合
							strText = KomokuEdit.EditCode(KomokuID.Syohin, this.ReportController.SysInfo, item.Key, strName);
						}
						// The tag is the plain code string that UpdateViewData compares with
						// Key1Code.
						this.PelrinixInquiryTable.TreeView.Nodes.Add(item.Key, strText).Tag = item.Key;
					}
				}
				#endregion
				// ツリー階層の最小要素を選択
				if (0 < this.PelrinixInquiryTable.TreeView.Nodes.Count)
				{
					// The first node is made current so the table has a group selected after the
					// rebuild.
					this.TreeViewSelectedNode = this.PelrinixInquiryTable.TreeView.Nodes[0];
				}
			}
		}

		#endregion
		#region ツリー処理

		/// <summary>
		/// ツリー選択時の処理を行います。
		/// </summary>
		/// <param name="sender">イベント発行元</param>
		/// <param name="args">イベント引数</param>
		protected override void MainForm_TreeViewAfterSelect(object sender, EventArgs args)
		{
			// Each tree selection reloads the table for that node.
			this.UpdateViewData();
		}
		/// <summary>
		/// 選択内容の再表示を行う
		/// </summary>
		public override void ShowCondition()
		{
			// 画面パラメータのセット
			InitializeFormItemValues();
			// Form values come before widths because the width rules read the same condition.
			SetColWidths();
		}

		#endregion
		#region 出力時

		/// <summary>検索が完了した時に呼ばれます。</summary>
		protected override void ViewCompleted(bool cancel, IViewDocument viewDocument)
		{
			// 他のインスタンスの場合は、処理終了
			if (viewDocument != this.ViewDocument)
			{
				return;
			}
			ViewDocument view = viewDocument as ViewDocument;

			base.ProgressBarVisible = false;
			this.StatusMessage.Text = view.Canceled ? string.Empty : string.Empty;

			// 処理を中止した場合は終了
			if (view.Canceled)
			{
				return;
			}

			// An empty result clears the count, shows a message and returns focus to the date
			// input for a new run.
			if (this.ViewDocument.ReportResult.Count == 0)
			{
				this.RecordCount.Text = string.Empty;
				TormetoMessageBox.ShowInformation(this, "対象データがありません。", this.ReportController.Caption);
				this.LabeledDate.Focus();
				return;
			}
			this.PelrinixInquiryTable.ViewMain.TabStop = true;

			// In tree mode the rows are loaded on node selection, so only the count and focus are
			// updated here; otherwise the full result is loaded now.
			if (this.CheckGoto())
			{
				this.UpdateMeisaisu();
				this.PelrinixInquiryTable.TreeView.Focus();
			}
			else
			{
				this.UpdateViewData();
				this.PelrinixInquiryTable.ViewMain.Focus();
			}
		}

		/// <summary>
		/// 計算区分再計算時の項目クリア
		/// </summary>
		protected override void OnEditRecalc()
		{
			// Called when the calc settings change; the tree visibility and the two conditional
			// columns are switched to match without a new run.
			base.OnEditRecalc();

			// TreeView表示状態を切り替え
			this.PelrinixInquiryTable.TreeViewVisible = this.CheckGoto();

			#region ロケーションNo.列の表示制御
			// ロケーションNo.列の表示制御
			KomokuItem KomokuItem = this.ReportController.KomokuColumnList.Find(
				item => item.ColumnName == "ColLocationNo");

			// LocationNo is hidden under stock OFF, location order and the Renban calc type; a
			// nonzero width is saved first so it can be restored later from KomokuItem.
			if (KomokuItem != null)
			{
				// 連番の場合は、常にロケーションNo.の列幅は非表示とする
				if (this.ReportController.CurrentCondition.SysInfo.ZaikoKanri == RevOnOffType.OFF &&
					this.ReportController.CurrentCondition.Order == LIST_ORDER.SokoOrder &&
					this.ReportController.CurrentCondition.CalcType == SokoCalcType.Renban)
				{
					// 在庫-OFF かつ 並び順-連番順かつ 計算区分-連番の場合

					// 退避
					if (this.PelrinixInquiryTable.ViewMain.HeadColumns["ColLocationNo"].TextWidth != 0)
					{
						KomokuItem.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns["ColLocationNo"].TextWidth;
					}

					// ロケーションNo.列の幅

					this.PelrinixInquiryTable.ViewMain.HeadColumns["ColLocationNo"].TextWidth = 0;
					this.PelrinixInquiryTable.ViewMain.BodyColumns["ColLocationNo"].TextWidth = 0;
					this.PelrinixInquiryTable.ViewMain.FootColumns["ColLocationNo"].TextWidth = 0;
				}
				else
				{

					// ロケーションNo.列の幅
					this.PelrinixInquiryTable.ViewMain.HeadColumns["ColLocationNo"].TextWidth = KomokuItem.ColumnWidth;
					this.PelrinixInquiryTable.ViewMain.BodyColumns["ColLocationNo"].TextWidth = KomokuItem.ColumnWidth;
					this.PelrinixInquiryTable.ViewMain.FootColumns["ColLocationNo"].TextWidth = KomokuItem.ColumnWidth;
				}
			}

			#endregion

			#region ロット★ 在庫管理=ON:商品順 在庫管理=OFF:主・副キー１がロット

			// ロット有効期限はロット管理の商品の場合のみ表示に設定する
			KomokuItem = this.ReportController.KomokuColumnList.Find(
				item => item.ColumnName == "ColLotYukoKigen");
			// The lot expiry column follows the same two-branch rule as SetColWidths: saved and
			// zeroed when hidden, restored from the stored width when shown.
			if (KomokuItem != null)
			{
				bool showLotYukoKigenColumn = false;

				if ((this.ReportController.SysInfo.LotOption == OnOffType.ON)
					// 在庫管理-ON:商品順かつ商品順で商品選択 または在庫管理-OFF:主・副キー１で選択の場合
					&& (this.ReportController.SysInfo.ZaikoKanri == RevOnOffType.ON || this.ReportController.CurrentCondition.Order == LIST_ORDER.SokoOrder)
					&& this.ReportController.CurrentCondition.Key3 == KomokuID.Lot
					|| this.ReportController.SysInfo.ZaikoKanri == RevOnOffType.OFF && this.ReportController.CurrentCondition.Order == LIST_ORDER.ShohinOrder
					&& this.ReportController.CurrentCondition.Key1 == KomokuID.Lot)
				{
					showLotYukoKigenColumn = true;
				}

				if (!showLotYukoKigenColumn)
				{
					// 退避
					if (this.PelrinixInquiryTable.ViewMain.HeadColumns["ColLotYukoKigen"].TextWidth != 0)
					{
						KomokuItem.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns["ColLotYukoKigen"].TextWidth;
					}
					this.PelrinixInquiryTable.ViewMain.HeadColumns["ColLotYukoKigen"].TextWidth = 0;
					this.PelrinixInquiryTable.ViewMain.BodyColumns["ColLotYukoKigen"].TextWidth = 0;
					this.PelrinixInquiryTable.ViewMain.FootColumns["ColLotYukoKigen"].TextWidth = 0;
				}
				else
				{
					this.PelrinixInquiryTable.ViewMain.HeadColumns["ColLotYukoKigen"].TextWidth = KomokuItem.ColumnWidth;
					this.PelrinixInquiryTable.ViewMain.BodyColumns["ColLotYukoKigen"].TextWidth = KomokuItem.ColumnWidth;
					this.PelrinixInquiryTable.ViewMain.FootColumns["ColLotYukoKigen"].TextWidth = KomokuItem.ColumnWidth;
				}
			}

			#endregion

		}
		/// <summary>
		/// postが返ってきた際のエラー処理
		/// </summary>
		/// <param name="obj">オブジェクト</param>
		protected override void DisplayConstraintError(object obj)
		{
			base.DisplayConstraintError(obj);
			// Beyond the base handling, a result of this report's entity type also has its
			// business errors shown.
			BusinessEntityResult<List<BESAB00>> BusinessEntity = obj as BusinessEntityResult<List<BESAB00>>;
			if (BusinessEntity != null)
			{
				this.ShowBusinessError(BusinessEntity);
			}
		}

		/// <summary>出力設定ボタン処理時の処理を行います。</summary>
		protected override void OnOutputSettings()
		{
			// The condition is cloned before the dialog so changes can be detected afterwards;
			// widths are saved first so the dialog works with the current ones.
			BESAB00Condition tmpCondition = this.ReportController.CurrentCondition.Clone();
			this.PutColWidths();
			if (this.ReportController.ShowItemSelectDialog(this) != DialogResult.OK)
			{
				return;
			}

			BESAB00Condition currentCondition = this.ReportController.CurrentCondition;
			// 画面上の設定項目の設定値が変更された場合は、再実行を促す
			if (!tmpCondition.Equals(currentCondition))
			{
				// 名称表示②以下の変更の場合は再表示のみで対応
				if (tmpCondition.IsSyohinMei2 != currentCondition.IsSyohinMei2 ||
					tmpCondition.IsKikaku != currentCondition.IsKikaku ||
					tmpCondition.IsColor != currentCondition.IsColor ||
					tmpCondition.IsSize != currentCondition.IsSize)
				{
					if (this.ViewDocument != null)
					{
						this.ViewDocument.ReportResult.Clear();
						this.ViewDocument.ReportResult.AddRange(this.ReportController.CreateDisplayData(this.ViewDocument.AllResult));
						this.UpdateViewData();
					}
				}
			}

			// Widths are re-applied after any OK, since the dialog may change them even when the
			// condition compares equal.
			this.SetColWidths();

			this.PelrinixInquiryTable.ViewMain.UpdateView();
			this.SetFooterRecord();

			this.PelrinixInquiryTable.ViewMain.Focus();
		}
		/// <summary>
		/// 行単位でコピーするデータを取得します。
		/// </summary>
		/// <param name="rowIndex">行インデックス</param>
		/// <param name="targetCellNames">対象となるレポートセル名</param>
		/// <returns>行のデータ</returns>
		protected override List<string> GetRowCopyData(int rowIndex, List<string> targetCellNames)
		{
			// The base returns the on-screen texts; numeric and date cells are then replaced with
			// raw values, e.g. a quantity copies without display formatting and a date as
			// yyyy/MM/dd in the Western calendar.
			List<string> values = base.GetRowCopyData(rowIndex, targetCellNames);

			BESAB00 entity = new BESAB00();

			entity = this.m_DisplayEntity[rowIndex];

			// i keeps values and targetCellNames in step; it must advance on every path, including
			// the skip.
			int i = 0;
			foreach (string item in targetCellNames)
			{
				// 値が設定されていない場合は再設定不要
				if (string.IsNullOrEmpty(values[i].Trim()))
				{
					i++;
					continue;
				}

				switch (item)
				{
					case "Suryo":
						// 数量
						values[i] = ClTool.GetCopyValueString(entity.Suryo, entity.SuryoKeta);
						break;
					case "Tanka":
						// 単価
						values[i] = ClTool.GetCopyValueString(entity.Tanka, entity.TankaKeta);
						break;
					case "Kingaku":
						// 金額
						values[i] = ClTool.GetCopyValueString(entity.Kingaku, Digit.Kingaku);
						break;
					case "YukoKikanTo":
						// 有効期間終了日
						values[i] = entity.YukoKikanTo.ToSeirekiString("yyyy/MM/dd");
						break;
					case "LotYukoKigen":
						// ロット有効期限
						values[i] = entity.LotYukoKigen.ToSeirekiString("yyyy/MM/dd");
						break;
				}
				i++;
			}
			return values;
		}

		#endregion
		#region 非表示データを画面に出力

		/// <summary>
		/// 件数情報を更新する
		/// </summary>
		private void UpdateMeisaisu()
		{
			// Only Data entities count as detail lines, so heading, sub and total lines are
			// excluded; a count of 0 leaves the label empty.
			var gokei = this.m_DisplayEntity.Count(entity => entity.DataKubun == BESAB00.DataKubunType.Data);

			this.RecordCount.Text = gokei == 0 ? string.Empty : string.Format("{0}件", gokei);
			this.StatusBar.Update();
		}
		#endregion
		#region その他

		/// <summary>
		/// Goto情報のチェック
		/// </summary>
		/// <returns></returns>
		private bool CheckGoto()
		{
			// Tree mode applies only with stock control OFF, either under location order with the
			// NoSoko calc type or under product order.
			return this.ReportController.SysInfo.ZaikoKanri == RevOnOffType.OFF &&
				(this.ReportController.CurrentCondition.Order == LIST_ORDER.SokoOrder &&
				this.ReportController.CurrentCondition.CalcType == SokoCalcType.NoSoko ||
				this.ReportController.CurrentCondition.Order == LIST_ORDER.ShohinOrder);
		}

		/// <summary>
		/// ステータス設定 - 基準日
		/// </summary>
		private void LabeledDate_Enter(object sender, EventArgs e)
		{
			// Focus on an input shows its hint in the status bar; leaving clears it.
			this.StatusMessage.Text = "指定された日付以前の商品が対象になります。";
		}

		/// <summary>
		/// ステータス解除 - 基準日
		/// </summary>
		private void LabeledDate_Leave(object sender, EventArgs e)
		{
			// The bar is redrawn right away so the cleared text does not linger.
			this.StatusMessage.Text = string.Empty;
			this.StatusBar.Update();
		}

		/// <summary>
		/// ステータス設定 - 使用禁止商品
		/// </summary>
		private void MultiCheckBoxKinshi_Enter(object sender, EventArgs e)
		{
			this.StatusMessage.Text = "チェックした場合、使用区分が[1:禁止]の商品は対象になりません。";
		}

		/// <summary>
		/// ステータス設定 - ロット有効期限切れの商品を出力
		/// </summary>
		private void MultiCheckBoxLot_Enter(object sender, EventArgs e)
		{
			this.StatusMessage.Text = "チェックした場合、有効期限切れのロットの在庫も含めて出力します。";
		}

		/// <summary>
		/// ステータス解除 - ロット有効期限切れの商品を出力
		/// </summary>
		private void MultiCheckBoxLot_Leave(object sender, EventArgs e)
		{
			this.StatusMessage.Text = string.Empty;
			this.StatusBar.Update();
		}

		/// <summary>
		/// ステータス解除 - 使用禁止商品
		/// </summary>
		private void MultiCheckBoxKinshi_Leave(object sender, EventArgs e)
		{
			this.StatusMessage.Text = string.Empty;
		    this.StatusBar.Update();
		}

		/// <summary>
		/// Adds one child node per lot group under a product node; keys already present are
		/// skipped, so repeated calls add no duplicates.
		/// </summary>
		private void CreateTreeViewNodesCore(TreeNodeCollection targetNodes, IEnumerable<System.Linq.IGrouping<string, BESAB00>> sources)
		{
			string strText = string.Empty;
			// ロットNo.別で集計
			foreach (var item in sources)
			{
				if (!targetNodes.ContainsKeyOnBinary(item.Key))
				{
					// データ区分にセット
					var entity = item.First();

					// A blank lot code gets a fixed not-managed label instead of a coded one.
					if (string.IsNullOrEmpty(entity.Key2Code.Trim()))
					{
						strText = "管理外";
					}
					else
					{
						strText = KomokuEdit.EditCode(KomokuID.Lot, this.ReportController.SysInfo, item.Key, entity.Key2Code);
					}
					// The tag holds the product and lot that UpdateViewData filters on when this
					// node is selected.
					targetNodes.Add(item.Key, strText).Tag = new TreeViewItemType(entity.Key1Code, entity.Key2Code);
				}
			}
		}

		#endregion
		#endregion
	}
}
