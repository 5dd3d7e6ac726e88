/*
 * Lays out a three-column report table (key name, quantity and amount), then fills its body,
 * footer and optional tree view from the rows the view document returns. When Key1 is None, every
 * row except the TotalToral row is shown as soon as extraction completes. Otherwise UpdateRowCount
 * builds one tree node per Key1Code from the SubToral rows, and each node selection reloads
 * m_DisplayEntity with that key's rows through UpdateViewData. The grid asks for cell text row by
 * row through ViewMain_DemandCellData, which indexes m_DisplayEntity by row, so that list and
 * DataRowCount must change together. Subtotal and grand-total rows are never drawn in the body;
 * SetFooterTitle writes them into one or two footer lines, and column widths are saved to and
 * restored from the controller's KomokuColumnList.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Client.Report.S2400
{
	/// <summary> 
	/// 出荷一覧表クラスです 
	/// </summary> 
	public class MainForm : PelrinixReportViewFormBase
	{
		//************************************************************************
		// プロパティ
		//************************************************************************
		#region Properties

		/// <summary> 
		/// 出荷一覧表ビュークラスの参照を取得します
		/// </summary> 
		/// <value>出荷一覧表ビュークラスの参照</value> 
		internal new ViewDocument ViewDocument
		{
			// Hides the base property with a typed view; the cast throws InvalidCastException if
			// the base holds a document of another type.
			get { return (ViewDocument)base.ViewDocument; }
		}

		/// <summary> 
		/// 出荷一覧表コントロールクラスを取得・設定します
		/// </summary> 
		/// <value>出荷一覧表コントロールクラス</value> 
		internal new ReportController ReportController
		{
			// Same typed hiding as ViewDocument; the setter stores into the base, so both
			// properties see one controller.
			get { return (ReportController)base.ReportController; }
			set { base.ReportController = value; }
		}

		#endregion

		//************************************************************************
		// フィールド
		//************************************************************************
		#region Fields
		/// <summary> 表示用データ</summary>
		private List<BES2400> m_DisplayEntity;
		/// <summary> コンポーネント</summary>
		private IContainer components;
		/// <summary> 出荷日範囲</summary>
		private TormetoRangeDate RangeDate;
		#endregion

		#region -- Constructors --

		/// <summary> 
		/// Initializes a new instance of the MainForm class.
		/// </summary> 
		public MainForm()
		{
			// m_DisplayEntity starts empty; it is the row source that ViewMain_DemandCellData and
			// GetRowCopyData index by grid row number.
			m_DisplayEntity = new List<BES2400>();
			InitializeComponent();
			// InitializeComponent here does not create components, so a Container is made before
			// the controller is given it; Dispose releases it.
			if (components == null) {
				components = new Container();
			}

			this.ReportController = new ReportController(this, components);

			// Both ends of the date range are wired to the same ReCalcValue_Changed handler.
			this.RangeDate.DateChangedFrom += new EventHandler(this.ReCalcValue_Changed);
			this.RangeDate.DateChangedTo += new EventHandler(this.ReCalcValue_Changed);
		}

		#endregion

		#region 照会画面初期化
		/// <summary> 
		/// 照会明細部を初期化します
		/// </summary> 
		protected override void InitializeView()
		{
			// Columns are added in head, body and foot sets that share the names Colkey3,
			// ColSyukasu and ColKingaku. SetColWidths and PutColWidths rely on this when they look
			// up a column by one name in all three sets.
			base.InitializeView();
			//*** ヘッダー部 ********************************************
			//キー列
			TormetoColumn colkey3 = new TormetoColumn("Colkey3");
			// Its fixed text is replaced by SetKeyHeadName, which writes to head column 0, cell 0.
			TormetoCell cellkey3 = CreateCellFixText("Key3", "名称");
			colkey3.Cells.Add(cellkey3);
			//キー列をVIEWに追加
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(colkey3);
			//キー列の見出し
			SetKeyHeadName(this.ReportController.CurrentCondition.Key3);

			//出荷数
			TormetoColumn colSyukasu = new TormetoColumn("ColSyukasu");
			TormetoCell cellSyukasu = CreateCellFixText("Syukasu", "出荷数");
			colSyukasu.Cells.Add(cellSyukasu);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(colSyukasu);

			//金額
			TormetoColumn colKingaku = new TormetoColumn("ColKingaku");
			TormetoCell cellKingaku = CreateCellFixText("Kingaku", "金額");
			colKingaku.Cells.Add(cellKingaku);
			this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(colKingaku);
			// ヘッダー列を利用者幅調整に対応させる
			base.SetUserResize(this.PelrinixInquiryTable.ViewMain.HeadColumns);

			//*** 明細部 ************************************************
			//キー列
			colkey3 = new TormetoColumn("Colkey3");
			cellkey3 = CreateCellText("Key3");
			colkey3.Cells.Add(cellkey3);
			//キー列をVIEWに追加
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(colkey3);

			//出荷数
			colSyukasu = new TormetoColumn("ColSyukasu");
			// Body cells are named Key3, Syukasu and Kingaku; ViewMain_DemandCellData and
			// GetRowCopyData switch on these names.
			cellSyukasu = CreateCellNumber("Syukasu");
			colSyukasu.Cells.Add(cellSyukasu);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(colSyukasu);

			//金額
			colKingaku = new TormetoColumn("ColKingaku");
			cellKingaku = CreateCellNumber("Kingaku");
			colKingaku.Cells.Add(cellKingaku);
			this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(colKingaku);
			base.SetUserResize(this.PelrinixInquiryTable.ViewMain.BodyColumns);

			//*** フッター部 ********************************************
			//キー
			TormetoColumn colKey3 = new TormetoColumn("Colkey3");
			colKey3.Style = new TormetoColumnStyle(DefaultLabelStyle.ReportTitleForeColor, DefaultLabelStyle.ReportTitleBackColor);
			// This caption is set later by InitializeFormItemValues, either to the period total or
			// to the Key1 classification total.
			TormetoCell keyRow1Caption = this.CreateCellFixText("KeiRow1Caption", string.Empty);	//固定文字
			keyRow1Caption.TextHeight = 1;
			colKey3.Cells.Add(keyRow1Caption);
			// The second caption is fixed, and the cell's name is the same text.
			TormetoCell keyRow2Caption = this.CreateCellFixText("期 間  合 計", "期 間  合 計");	//固定文字
			keyRow2Caption.TextLocation = new System.Drawing.PointF(0, 1);
			keyRow2Caption.TextHeight = 1;
			colKey3.Cells.Add(keyRow2Caption);
			this.PelrinixInquiryTable.ViewMain.FootColumns.Add(colKey3);

			//出荷数
			TormetoColumn colSyukasuF = new TormetoColumn("ColSyukasu");
			// The KeiRow1 and KeiRow2 number cells are filled only through UpdateFootCellValue.
			TormetoCell keyRow1Syukasu = this.CreateCellNumber("KeiRow1Syukasu");
			keyRow1Syukasu.TextHeight = 1;
			colSyukasuF.Cells.Add(keyRow1Syukasu);
			TormetoCell keyRow2Syukasu = this.CreateCellNumber("KeiRow2Syukasu");
			keyRow2Syukasu.TextLocation = new System.Drawing.PointF(0, 1);
			keyRow2Syukasu.TextHeight = 1;
			colSyukasuF.Cells.Add(keyRow2Syukasu);
			this.PelrinixInquiryTable.ViewMain.FootColumns.Add(colSyukasuF);

			//金額
			TormetoColumn colKingakuF = new TormetoColumn("ColKingaku");
			TormetoCell keyRow1Kingaku = this.CreateCellNumber("KeiRow1Kingaku");
			keyRow1Kingaku.TextHeight = 1;
			colKingakuF.Cells.Add(keyRow1Kingaku);
			TormetoCell keyRow2Kingaku = this.CreateCellNumber("KeiRow2Kingaku");
			keyRow2Kingaku.TextLocation = new System.Drawing.PointF(0, 1);
			keyRow2Kingaku.TextHeight = 1;
			colKingakuF.Cells.Add(keyRow2Kingaku);
			this.PelrinixInquiryTable.ViewMain.FootColumns.Add(colKingakuF);

			// フッター列を利用者幅調整に対応させる
			base.SetUserResize(this.PelrinixInquiryTable.ViewMain.FootColumns);
		}
		/// <summary>
		/// フッターを設定します
		/// </summary> 
		private void SetFooterTitle()
		{
			int cnt = 0;
			if (this.ReportController.CurrentCondition.Key1 != KomokuID.None) {
				//期間計
				var row = m_DisplayEntity.Find((BES2400 entity) => {
					// Find returns the first match or null; UpdateFootCellValue ignores a null,
					// leaving that line's previous values.
					return entity.DataKubun == BES2400.DataKubunType.SubToral;
				});
				UpdateFootCellValue(row, 0);
				cnt += 1;
			}

			//総合計
			var lastRow = ViewDocument.S2400Result.Find((BES2400 entity) => {
				// The grand total is taken from S2400Result, not from the filtered
				// m_DisplayEntity, so it stays the same whichever tree node is selected.
				return entity.DataKubun == BES2400.DataKubunType.TotalToral;
			});
			//総合計表示行
			if (cnt == 0) {
				UpdateFootCellValue(lastRow, 0);
			} else if (cnt == 1) {

				//合計対象項目が「分類」の部分集計エリア分
				UpdateFootCellValue(lastRow, 1);
			}
			cnt += 1;
			// FootTextHeight ends at 1 or 2, matching the value InitializeFormItemValues sets for
			// the same Key1.
			this.PelrinixInquiryTable.ViewMain.FootTextHeight = cnt;//合計行数
		}
		/// <summary>
		/// 合計エリアの表示を更新します。
		/// </summary>
		/// <param name="target">合計エリアのBE</param>
		/// <param name="row">合計エリアの行数</param>
		private void UpdateFootCellValue(BES2400 target, int row)
		{
			// A missing subtotal or total row leaves the footer cells as they were.
			if (target == null) return;
			//出荷数
			string strSyukasu = ClTool.GetDisplayString(target.Syukasu, target.MaxSuryoKeta, NumericEditType.Shisu, false, false);
			//金額
			string strKingaku = ClTool.GetDisplayString(target.Kingaku, Digit.Yen, NumericEditType.Comma, false, false);

			// Quantity uses the row's own MaxSuryoKeta with the Shisu edit; amount uses yen digits
			// with commas.
			switch (row) {
				case 0:
					// Quantity is written only when InjiTypeSyohin is set; otherwise SetColWidths
					// gives the ColSyukasu column zero width.
					if (this.ReportController.CurrentCondition.InjiTypeSyohin) {
						//出荷数
						PelrinixInquiryTable.ViewMain.SetFootCellValue("KeiRow1Syukasu", strSyukasu);
					}
					//金額
					PelrinixInquiryTable.ViewMain.SetFootCellValue("KeiRow1Kingaku", strKingaku);
					break;
				case 1:
					if (this.ReportController.CurrentCondition.InjiTypeSyohin) {
						//出荷数
						PelrinixInquiryTable.ViewMain.SetFootCellValue("KeiRow2Syukasu", strSyukasu);
					}
					//金額
					PelrinixInquiryTable.ViewMain.SetFootCellValue("KeiRow2Kingaku", strKingaku);
					break;
				// Row numbers other than 0 and 1 write nothing.
				default:
					break;
			}
		}


		/// <summary>
		/// 明細数を表示します
		/// </summary>
		private void UpdateMeisaisu()
		{
			//明細数のみカウント
			RecordCount.Text = string.Format("{0}件", m_DisplayEntity.Count(entity => entity.DataKubun == BES2400.DataKubunType.Meisai
			|| entity.DataKubun == BES2400.DataKubunType.KanriGaiMeisai));
			// The count shown above includes only Meisai and KanriGaiMeisai rows, so name, spec,
			// subitem and total rows are not counted.
			this.StatusBar.Update();
		}
		/// <summary>
		///　キー項目見出しを設定します
		/// </summary>
		/// <param name="komokuID">項目ID</param>
		private void SetKeyHeadName(KomokuID komokuID)
		{
			// 項目IDの文字列を取得
			string str = "";
			// false is passed as GetName's second argument here and for the tree title.
			str = this.ReportController.SysInfo.GetName(komokuID, false);
			// Head column 0 is Colkey3 only while it remains the first head column added in
			// InitializeView.
			this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells[0].CellStyle.FixText = str;
		}

		/// <summary> 
		/// 表示用データを生成する 
		/// </summary> 
		private void UpdateViewData()
		{
			// The list, the grid rows and DataRowCount are cleared together, so the grid is never
			// asked for an index that m_DisplayEntity no longer has.
			m_DisplayEntity.Clear();
			PelrinixInquiryTable.ViewMain.Rows.Clear();
			PelrinixInquiryTable.ViewMain.DataRowCount = 0;
			//フォーカスが当たっているノードを更新
			this.TreeViewSelectedNode = PelrinixInquiryTable.TreeView.SelectedNode;
			// With Key1 None, every ReportResult row except TotalToral is shown and DataRowCount
			// equals the list count. Otherwise only rows whose Key1Code equals the selected node's
			// Tag are kept, and DataRowCount is one less than their count; for example, 6 matching
			// rows give 5 grid rows. When nothing matches, DataRowCount stays 0.
			if (this.ReportController.CurrentCondition.Key1 == KomokuID.None) {
				//クエリー結果を品番または色寸明細のエンティティのみ表示対象でm_DisplayEntityにAdd
				m_DisplayEntity.AddRange(
					this.ViewDocument.ReportResult.Where(be => be.DataKubun != BES2400.DataKubunType.TotalToral).ToList());
				//明細数カウント用プロパティをセット
				PelrinixInquiryTable.ViewMain.DataRowCount = m_DisplayEntity.Count;
			} else {
				//クエリー結果を該当する項目の合計行と明細エンティティのみ表示対象でm_DisplayEntityにAdd
				m_DisplayEntity.AddRange(
					this.ViewDocument.ReportResult.Where(be => be.Key1Code == (string)TreeViewSelectedNode.Tag
					&& be.DataKubun != BES2400.DataKubunType.TotalToral).ToList());
				//ツリービューが未選択でないとき
				if (m_DisplayEntity.Count > 0) {
					//総合計を含んでないレコード数から総合計行を引く
					int rowCount = m_DisplayEntity.Count;
					//明細数カウント用プロパティをセット。
					PelrinixInquiryTable.ViewMain.DataRowCount = rowCount - 1;//Viewに表示分は総合計を引いた行数のみ
				}
			}
			//明細数を表示
			this.UpdateMeisaisu();
			//更新終了
			this.PelrinixInquiryTable.ViewMain.ScrollVertical(false, ScrollChangeType.Refresh);
			// The footer is refreshed after the body redraw.
			this.PelrinixInquiryTable.ViewMain.UpdateView();
			this.SetFooterTitle();
			// Focus goes to the grid when there is no tree; otherwise it returns to the tree so
			// the next node can be picked.
			if (this.ReportController.CurrentCondition.Key1 == KomokuID.None) {
				this.PelrinixInquiryTable.ViewMain.Focus();
			} else {
				this.PelrinixInquiryTable.TreeView.Focus();
			}
		}
		#endregion
		#region -- Protected, Public Methods --

		#region 照会画面初期化
		/// <summary> 
		/// 照会画面のコントロールを初期化する 
		/// </summary> 
		protected override void InitializeControls()
		{
			// After the base setup, the calendar style is taken from SysInfo.Nengo in place of the
			// designer's Wareki value. The first focused date item comes from InputDateSetting.
			base.InitializeControls();
			//カレンダースタイル位置調整
			this.RangeDate.CalendarStyle = this.ReportController.SysInfo.Nengo;
			this.RangeDate.FirstFocusItem = this.ReportController.InputDateSetting.FirstFocusCondition;

		}
		/// <summary>
		/// 照会画面に初期値を設定します
		/// </summary>
		protected override void InitializeFormItemValues()
		{
			//先ツリービュー見出し文字の設定
			PelrinixInquiryTable.TreeViewTitle = this.ReportController.SysInfo.GetName(this.ReportController.CurrentCondition.Key1, false);
			//初期表示日を設定
			RangeDate.FromIntDate = this.ReportController.CurrentCondition.CalcDateFrom;
			RangeDate.ToIntDate = this.ReportController.CurrentCondition.CalcDateTo;
			if (this.ReportController.CurrentCondition.Key1 == KomokuID.None) {
				PelrinixInquiryTable.ViewMain.FootTextHeight = 1;
				PelrinixInquiryTable.ViewMain.FootColumns["Colkey3"].Cells["KeiRow1Caption"].CellStyle.FixText = "期 間  合 計";
			} else {
				PelrinixInquiryTable.ViewMain.FootTextHeight = 2;
				PelrinixInquiryTable.ViewMain.FootColumns["Colkey3"].Cells["KeiRow1Caption"].CellStyle.FixText
					= KomokuEdit.EditBunruiId(this.ReportController.CurrentCondition.Key1, this.ReportController.SysInfo, true) + "計";
			}
		}

		/// <summary>
		/// 画面情報を抽出条件にセットします
		/// </summary>
		protected override void RetrieveFormItemValues()
		{
			// This is the reverse of InitializeFormItemValues: it writes the date range back to
			// CalcDateFrom and CalcDateTo.
			this.ReportController.CurrentCondition.CalcDateFrom = RangeDate.FromIntDate;
			this.ReportController.CurrentCondition.CalcDateTo = RangeDate.ToIntDate;
		}
		/// <summary> 
		/// コントロールの妥当性検証 
		/// </summary> 
		public override bool ValidateFormItemValues()
		{
			//確定処理
			this.RangeDate.CompleteCurrent();

			//形式交換
			this.RangeDate.Exchange();

			// CompleteCurrent and Exchange run on the date range before base validation, so the
			// base checks the control after both steps.
			return base.ValidateFormItemValues();
		}

		/// <summary> 
		/// データ抽出後に件数を表示する 
		/// </summary> 
		protected override void UpdateRowCount()
		{
			// UpdateMeisaisu sets the same label to the detail-row count, so whichever of the two
			// runs last decides the text.
			RecordCount.Text = string.Format("{0}件", this.ViewDocument.AddedRecordCount);
			StatusBar.Update();
			// Adds one node per distinct Key1Code among the SubToral rows. A key already in the
			// tree is skipped, so repeated extractions do not duplicate nodes. Node key and Tag
			// are both the code, and UpdateViewData matches Tag against Key1Code.
			if (this.ReportController.CurrentCondition.Key1 != KomokuID.None) {
				string caption = string.Empty;
				//ツリービューに追加する項目を生成。
				foreach (var item in ViewDocument.S2400Result.Where(be => be.DataKubun == BES2400.DataKubunType.SubToral).GroupBy(be => be.Key1Code)) {
					//同じキー値が存在しないとき
					if (!PelrinixInquiryTable.TreeView.Nodes.ContainsKeyOnBinary(item.Key)) {
						//表示文字列を整形
						string c_Mei1 = item.First().Key1Mei1;
						// Both names come from the first row of the group.
						string c_Mei2 = item.First().Key1Mei2;
						var keyID = this.ReportController.CurrentCondition.Key1;
						//ロットを含むならロット生成日の整形を行う
						if (keyID == KomokuID.LotSeizoBi || keyID == KomokuID.LotMitsumoriBi) {
							// Lot date keys (LotSeizoBi and LotMitsumoriBi) use the lot caption
							// built from the code and first name; other keys use EditCode with
							// both names.
							caption = ClTools.KomokuEdit.EditLotCaption(
									  this.ReportController.CurrentCondition.Key1,
									  this.ReportController.SysInfo,
									  item.Key, c_Mei1);
						} else {
							caption = ClTools.KomokuEdit.EditCode(
									  this.ReportController.CurrentCondition.Key1,
									  this.ReportController.SysInfo,
									  item.Key, c_Mei1, c_Mei2);
						}
						//ツリービューにKeyと表示文字列を追加
						PelrinixInquiryTable.TreeView.Nodes.Add(item.Key, caption).Tag = item.Key;
					}
				}
				//ノードが存在していたら先頭ノードを自動選択
				if (PelrinixInquiryTable.TreeView.Nodes.Count > 0) {
					// Whenever the tree has any nodes, the first one becomes the stored selection.
					this.TreeViewSelectedNode = PelrinixInquiryTable.TreeView.Nodes[0];
				}
			}
		}

		/// <summary> 
		/// 照会画面の画面項目のビジネスルールエラー表示をする 
		/// </summary> 
		/// <param name="obj">ビジネスルールエラー</param> 
		protected override void DisplayConstraintError(object obj)
		{
			// After base handling, only a BusinessEntityResult of BES2400 lists is shown as a
			// business error; other objects get only the base treatment.
			base.DisplayConstraintError(obj);
			BusinessEntityResult<List<BES2400>> be_result = obj as BusinessEntityResult<List<BES2400>>;
			if (be_result != null) {
				ShowBusinessError(be_result);
			}
		}

		/// <summary>
		///　項目列の幅をセットします
		/// </summary>
		protected override void SetColWidths()
		{
			// 前回値があれば使う
			foreach (var komoku in this.ReportController.KomokuColumnList) {
				// A saved width applies to the column with the matching ColumnName in head, body
				// and foot alike. Failing that, an entry named after Key3's key name sizes
				// Colkey3, and an entry named TreeView sets the splitter distance.
				if (PelrinixInquiryTable.ViewMain.HeadColumns[komoku.ColumnName] != null) {
					// ヘッダー
					PelrinixInquiryTable.ViewMain.HeadColumns[komoku.ColumnName].TextWidth = komoku.ColumnWidth;
					// 明細
					PelrinixInquiryTable.ViewMain.BodyColumns[komoku.ColumnName].TextWidth = komoku.ColumnWidth;
					// フッター
					PelrinixInquiryTable.ViewMain.FootColumns[komoku.ColumnName].TextWidth = komoku.ColumnWidth;
				} else if (komoku.Name == KomokuEdit.GetKeyName(this.ReportController.CurrentCondition.Key3)) {
					PelrinixInquiryTable.ViewMain.HeadColumns["Colkey3"].TextWidth = komoku.ColumnWidth;
					PelrinixInquiryTable.ViewMain.BodyColumns["Colkey3"].TextWidth = komoku.ColumnWidth;
					PelrinixInquiryTable.ViewMain.FootColumns["Colkey3"].TextWidth = komoku.ColumnWidth;
				} else if (komoku.Name == "TreeView") {
					//　ツリービューの幅を指定
					PelrinixInquiryTable.SplitterDistance = (int)komoku.ColumnWidth;
				}
			}
			// The tree is shown only when Key1 selects a grouping.
			if (this.ReportController.CurrentCondition.Key1 == KomokuID.None) {
				// ツリービューを非表示にする
				PelrinixInquiryTable.TreeViewVisible = false;
			}
			else {
				// ツリービューを表示する
				PelrinixInquiryTable.TreeViewVisible = true;
			}

			// 出力種別に応じて、列幅を設定(日付・コードだけ印刷の場合は出荷数分を潰す)
			if (!this.ReportController.CurrentCondition.InjiTypeSyohin) {
				// When InjiTypeSyohin is off, the quantity column gets zero width in all three
				// sets. This runs after the saved widths, so it overrides them.
				PelrinixInquiryTable.ViewMain.HeadColumns["ColSyukasu"].TextWidth = 0;
				PelrinixInquiryTable.ViewMain.BodyColumns["ColSyukasu"].TextWidth = 0;
				PelrinixInquiryTable.ViewMain.FootColumns["ColSyukasu"].TextWidth = 0;
			}
		}

		/// <summary>
		/// 項目列の幅を取得します
		/// </summary>
		protected override void PutColWidths()
		{
			// 幅を記憶
			foreach (var komoku in this.ReportController.KomokuColumnList) {
				// Reverse of SetColWidths: reads the current widths back into KomokuColumnList.
				if (PelrinixInquiryTable.ViewMain.HeadColumns[komoku.ColumnName] != null) {
					// A zero width is not saved, so the width hidden by SetColWidths does not
					// overwrite the stored quantity width.
					if (PelrinixInquiryTable.ViewMain.HeadColumns[komoku.ColumnName].TextWidth != 0) {
						// ヘッダーの幅を指定
						komoku.ColumnWidth
						  = PelrinixInquiryTable.ViewMain.HeadColumns[komoku.ColumnName].TextWidth;
					}
				} else if (komoku.Name == KomokuEdit.GetKeyName(this.ReportController.CurrentCondition.Key3)) {
					// 名称列の幅を指定
					komoku.ColumnWidth = PelrinixInquiryTable.ViewMain.HeadColumns["Colkey3"].TextWidth;
				} else if (komoku.Name == "TreeView") {
					//　ツリービューの幅を指定
					komoku.ColumnWidth = PelrinixInquiryTable.SplitterDistance;
				}
			}
		}
		/// <summary>
		/// 設定後の帳票条件を表示する
		/// </summary>
		public override void ShowCondition()
		{
			// Reapplies the changed condition in order: title, dates and footer captions, key
			// header, then widths.
			this.TitleString = this.ReportController.CurrentCondition.Title;

			this.InitializeFormItemValues();

			//変更したキーの見出しを表示
			SetKeyHeadName(this.ReportController.CurrentCondition.Key3);

			// 前回値をセット
			this.SetColWidths();
		}
		#endregion



		#region データ抽出処理イベント

		/// <summary>
		/// ビューの印刷処理が完了した後に発生します
		/// </summary>
		/// <param name="cancel">中止ボタンを押されたか</param>
		/// <param name="viewDocument">ビュー</param>
		protected override void ViewCompleted(bool cancel, IViewDocument viewDocument)
		{
			// Completion of any other document is ignored.
			if (viewDocument != this.ViewDocument) return;
			// ダウンキャスト
			ViewDocument formedDocument = viewDocument as ViewDocument;

			// 結果初期化
			this.ProgressBarVisible = false;
			// The status text is cleared whether or not the run was canceled.
			StatusMessage.Text = this.ViewDocument.Canceled ? "" : "";
			if (formedDocument.Canceled) return;
			// 件数判断（0件の場合はメッセージ）
			if (formedDocument.S2400Result.Count == 0) {
				// With no rows, the count is blanked, a message is shown and focus returns to the
				// date range; the grid keeps what it had.
				RecordCount.Text = string.Empty;
				TormetoMessageBox.ShowInformation(this, "対象データがありません。", this.ReportController.Caption);
				RangeDate.Focus();
				return;
			}
			PelrinixInquiryTable.ViewMain.TabStop = true;

			// With no tree, the body is loaded now. With a tree, only the count is refreshed, and
			// the body loads when a node is selected through MainForm_TreeViewAfterSelect.
			if (this.ReportController.CurrentCondition.Key1 == KomokuID.None) {
				//抽出条件が品番・分類ならすぐに更新をかける
				UpdateViewData();
			} else {
				this.UpdateMeisaisu();
			}
		}
		#endregion

		#region オプション設定ボタンイベント
		/// <summary>
		/// 出力の設定をユーザに促します
		/// </summary>
		protected override void OnOutputSettings()
		{
			//ダイアログ処理
			var befCondition = this.ReportController.CurrentCondition.Clone();

			//帳票のPUTORI処理
			PutColWidths();

			// The clone taken above is compared after the dialog. A canceled dialog or an
			// unchanged condition returns without redrawing, keeping the widths just stored by
			// PutColWidths.
			if (ReportController.ShowItemSelectDialog(this) != DialogResult.OK) return;

			var aftCondition = this.ReportController.CurrentCondition;

			//変更がない場合は何もしない
			if (befCondition.Equals(aftCondition)) {
				return;
			}

			//プロパティ更新と種別明細表示有無による再描画への対応
			if (befCondition.IsSyohinMei2 != aftCondition.IsSyohinMei2
			  || befCondition.IsKikaku != aftCondition.IsKikaku
			  || befCondition.IsColor != aftCondition.IsColor
			  || befCondition.IsSize != aftCondition.IsSize) {

				//抽出後に条件を編集ボタンで条件編集したかどうかをチェック
				//データ抽出後に条件を変更した場合は見出しを更新
				if (this.ViewDocument != null) {
					//明細リストクリア
					this.ViewDocument.ReportResult.Clear();
					//登録されている品番リストを再構成
					this.ViewDocument.ReportResult.AddRange(
					  this.ReportController.CreateDisplayData(this.ViewDocument.S2400Result));
					// ReportResult is rebuilt from S2400Result through CreateDisplayData, and the
					// body reloaded, only when one of the four display flags differs. A null
					// ViewDocument skips the rebuild.
					UpdateViewData();
				}
			}
			// Every change reaches this point, which reapplies widths, redraws the grid and
			// refreshes the footer.
			SetColWidths();
			this.PelrinixInquiryTable.ViewMain.UpdateView();
			this.SetFooterTitle();

			this.PelrinixInquiryTable.ViewMain.Focus();
		}
		#endregion

		#region ツリービューイベント
		/// <summary>
		/// ツリービュー選択イベント
		/// </summary>
		/// <param name="sender">オブジェクト</param>
		/// <param name="args">引数</param>
		protected override void MainForm_TreeViewAfterSelect(object sender, EventArgs args)
		{
			// Each node selection reloads the body from ReportResult, filtered by the node's Tag.
			this.UpdateViewData();
		}
		#endregion

		#region ビューイベント

		/// <summary>
		/// 指定したセルに描画するための情報がない場合に発生します
		/// </summary>
		/// <param name="sender">オブジェクト</param>
		/// <param name="args">引数</param>
		protected override void ViewMain_DemandCellData(object sender, DemandCellEventArgs args)
		{
			BES2400 entity = new BES2400();
			TormetoRowCell cell = new TormetoRowCell(args.Name);
			// Rows are taken from m_DisplayEntity by grid row index; DataRowCount, set in
			// UpdateViewData, is never more than its count.
			entity = m_DisplayEntity[args.RowIndex];
			// Subtotal and grand-total rows get no cell text because their values appear in the
			// footer.
			if (entity.DataKubun == BES2400.DataKubunType.SubToral
				|| entity.DataKubun == BES2400.DataKubunType.TotalToral) {
				return;
			}
			//キー列の表示データ
			if (args.Name == "Key3") {
				// For Key3 cells the cell object is supplied first; Kikaku, Color and Size rows
				// leave the key column blank.
				args.RowCell = cell;
				switch (entity.DataKubun) {
					case BES2400.DataKubunType.Kikaku:
					case BES2400.DataKubunType.Color:
					case BES2400.DataKubunType.Size:
						break;
					case BES2400.DataKubunType.SubItem:		//部分集計行(例えば品番キーを選んだら、分類合計で)
						// A SubItem row shows ■ followed by the Key2 caption. The lot caption is
						// used only when Key2 is a lot key and Key1 is neither Scd nor a lot key;
						// otherwise EditCode is used with both names.
						if (this.ReportController.CurrentCondition.Key1 != KomokuID.Scd
							&& !ReportController.CurrentCondition.Key1ContainsLotKey
							&& ReportController.CurrentCondition.Key2ContainsLotKey) {	//全ロット生成日キー場合
							//第2キー値
							args.NewValue = "■"
								+ ClTools.KomokuEdit.EditLotCaption(
									this.ReportController.CurrentCondition.Key2,
									this.ReportController.SysInfo,
									entity.Key2Code, entity.Key2Mei1);
							break;
						} else {
							//第2キー値
							args.NewValue = "■"
								+ ClTools.KomokuEdit.EditCode(
								this.ReportController.CurrentCondition.Key2,
								this.ReportController.SysInfo,
								entity.Key2Code, entity.Key2Mei1, entity.Key2Mei2);
							break;
						}
					case BES2400.DataKubunType.Meisai:		//品番明細

						// Key3 is read through the BEPelrinixConditionBase cast here and below; when it
						// is Scd, the code is included only if IsScd is set, otherwise just the
						// first name is shown.
						if (((BEPelrinixConditionBase)this.ReportController.CurrentCondition).Key3 == KomokuID.Scd) {
							args.NewValue =
								(this.ReportController.CurrentCondition.IsScd ? ClTools.KomokuEdit.EditCode(
								 ((BEPelrinixConditionBase)this.ReportController.CurrentCondition).Key3,
								 this.ReportController.SysInfo,
								 entity.Key3Code, entity.Key3Mei1)
								: entity.Key3Mei1);
							break;
						} else if (this.ReportController.CurrentCondition.Key1 != KomokuID.Scd
							&& ((BEPelrinixConditionBase)this.ReportController.CurrentCondition).Key2 != KomokuID.Scd
							&& !ReportController.CurrentCondition.Key1ContainsLotKey
							&& !ReportController.CurrentCondition.Key2ContainsLotKey
							&& this.ReportController.CurrentCondition.Key3ContainsLotKey) {		//全ロット生成日キー場合
							// The lot caption applies only when the lot key is in Key3 alone and
							// neither Key1 nor Key2 is Scd; otherwise the Key3 code and both names
							// go through EditCode.
							args.NewValue =
								ClTools.KomokuEdit.EditLotCaption(
								this.ReportController.CurrentCondition.Key3,
								this.ReportController.SysInfo,
								entity.Key3Code, entity.Key3Mei1);
							break;
						} else {

							args.NewValue =
								ClTools.KomokuEdit.EditCode(
									 ((BEPelrinixConditionBase)this.ReportController.CurrentCondition).Key3,
									 this.ReportController.SysInfo,
									 entity.Key3Code, entity.Key3Mei1, entity.Key3Mei2);
							break;
						}
					case BES2400.DataKubunType.HinbanMei:		//品名行
						// Name lines are indented by SyohinKeta + 2 spaces when IsScd is set,
						// otherwise by 4. For example, SyohinKeta 8 gives 10 spaces before
						// SyohinMei2.
						string strShow = this.ReportController.CurrentCondition.IsScd ?
							string.Empty.PadLeft(this.ReportController.CurrentCondition.SysInfo.SyohinKeta + 2) : string.Empty.PadLeft(4);
						args.NewValue = strShow + entity.SyohinMei2;
						break;
					case BES2400.DataKubunType.Kikaku_Color_Size:		//規格・色・寸法行
						// Uses the same indent rule, followed by the combined spec, color and size
						// text.
						strShow = this.ReportController.CurrentCondition.IsScd ?
							string.Empty.PadLeft(this.ReportController.CurrentCondition.SysInfo.SyohinKeta + 2) : string.Empty.PadLeft(4);
						args.NewValue = strShow +
							KomokuEdit.GetDisplayStringKikakuColorSize(entity.KikakuKataban,
														   entity.Color,
														   entity.Size,
														   this.ReportController.CurrentCondition);
						break;
					case BES2400.DataKubunType.KanriGaiMeisai:		//管理外品番明細
						string strNull = "";

						// When Key3 is Scd, the indent is added only if IsScd is set. When Key3 is
						// Kikaku, the indent is always added. Any other Key3 shows its code and
						// first name instead of the label.
						if (((BEPelrinixConditionBase)this.ReportController.CurrentCondition).Key3 == KomokuID.Scd) {
							args.NewValue = this.ReportController.CurrentCondition.IsScd ?
										strNull.PadLeft(this.ReportController.SysInfo.SyohinKeta + 2) + "管  理  外"
										: "管  理  外";
						} else if (((BEPelrinixConditionBase)this.ReportController.CurrentCondition).Key3 == KomokuID.Kikaku) {
							//規格
							args.NewValue = strNull.PadLeft(this.ReportController.SysInfo.SyohinKeta + 2) + "管  理  外";
						} else {
							args.NewValue = KomokuEdit.EditCode(
							  ((BEPelrinixConditionBase)this.ReportController.CurrentCondition).Key3,
							  this.ReportController.SysInfo,
							  entity.Key3Code, entity.Key3Mei1);
						}
						break;
					// This row's key text is centered.
					case BES2400.DataKubunType.SubItemToral:		//部分集計計行
						args.RowCell = cell;
						args.RowCell.CellStyle.Alignment = StringAlignment.Center;
						args.NewValue = "【"
							+ KomokuEdit.EditBunruiId(this.ReportController.CurrentCondition.Key2, this.ReportController.SysInfo, true)
							+ "計】";
						break;
					default:
						break;
				}
			} else {
				// Number columns stay blank on SubItem, name and spec rows.
				if (entity.DataKubun == BES2400.DataKubunType.SubItem
					|| entity.DataKubun == BES2400.DataKubunType.Kikaku_Color_Size
					|| entity.DataKubun == BES2400.DataKubunType.HinbanMei) {
					return;
				}
				if (args.Name == "Kingaku") {
					args.NewValue = ClTool.GetDisplayString(entity.Kingaku, Digit.Yen, NumericEditType.Comma, false, false);
				} else if (args.Name == "Syukasu") {
					// A MaxSuryoKeta of -1 leaves the quantity blank.
					if ((int)entity.MaxSuryoKeta != -1) {
						args.NewValue = ClTool.GetDisplayString(entity.Syukasu, entity.MaxSuryoKeta, NumericEditType.Shisu, false, false);
					}
				}
			}
		}
		#endregion
		/// <summary> 
		/// 照会フォームロード時イベント
		/// </summary> 
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			//在庫管理未使用なら対象項目なしは表示する必要がない
			if (this.ReportController.SysInfo.ZaikoKanri == RevOnOffType.Off) {
				// With stock management off, only the first of Hani1, Hani2 and Hani3 that holds
				// Command is reset to None; a later slot holding Command is left as it is.
				if (this.ReportController.CurrentCondition.Hani1 == KomokuID.Command) {
					this.ReportController.CurrentCondition.Hani1 = KomokuID.None;
				} else if (this.ReportController.CurrentCondition.Hani2 == KomokuID.Command) {
					this.ReportController.CurrentCondition.Hani2 = KomokuID.None;
				} else if (this.ReportController.CurrentCondition.Hani3 == KomokuID.Command) {
					this.ReportController.CurrentCondition.Hani3 = KomokuID.None;
				}
			}
		}
		/// <summary>
		/// 選択コピー用のセルを取得します
		/// </summary>
		/// <param name="rowIndex">行番号</param>
		/// <param name="targetCellNames">対象となるセル名</param>
		/// <returns>コピー対象のセル</returns>
		protected override List<string> GetRowCopyData(int rowIndex, List<string> targetCellNames)
		{
			// The base result holds one string per target cell name, matched here by the position
			// i.
			List<string> rowData = base.GetRowCopyData(rowIndex, targetCellNames);
			BES2400 row = new BES2400();
			row = m_DisplayEntity[rowIndex];
			int i = 0;
			foreach (var cellName in targetCellNames) {

				//空文字の場合は対象データ取得しない。
				if (!string.IsNullOrEmpty(rowData[i].Trim())) {
					switch (cellName) {
						case "Kingaku":
							rowData[i] = ClTool.GetCopyValueString(row.Kingaku, Digit.Yen);
							break;
						case "Syukasu":
							rowData[i] = ClTool.GetCopyValueString(row.Syukasu, row.MaxSuryoKeta);
							break;
						default:
							break;
					}
				}
				i++;
			}
			return rowData;
		}
		/// <summary>
		/// オブジェクトを破棄します。
		/// </summary>
		/// <param name="disposing">破棄するかを指定します</param>
		protected override void Dispose(bool disposing)
		{
			// Disposes components, including the Container made in the constructor, only when
			// disposing is true.
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Windows フォーム デザイナで生成されたコード

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// </summary>
		private void InitializeComponent()
		{
			this.RangeDate = new TORMETO.Controls.TormetoRangeDate();
			this.tormetoPanel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panelInquiryTable.SuspendLayout();
			this.SuspendLayout();
			// 
			// PelrinixInquiryTable
			// 
			this.PelrinixInquiryTable.Size = new System.Drawing.Size(638, 156);
			// 
			// tormetoPanel1
			// 
			this.tormetoPanel1.Size = new System.Drawing.Size(662, 218);
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.RangeDate);
			this.panel2.Size = new System.Drawing.Size(638, 24);
			this.panel2.Controls.SetChildIndex(this.ButtonCalc, 0);
			this.panel2.Controls.SetChildIndex(this.RangeDate, 0);
			// 
			// ButtonCalc
			// 
			this.ButtonCalc.Location = new System.Drawing.Point(554, 0);
			this.ButtonCalc.TabIndex = 2;
			// 
			// panelInquiryTable
			// 
			this.panelInquiryTable.Location = new System.Drawing.Point(12, 50);
			this.panelInquiryTable.Size = new System.Drawing.Size(638, 156);
			// 
			// FunctionBar
			// 
			this.FunctionBar.Location = new System.Drawing.Point(0, 277);
			this.FunctionBar.Size = new System.Drawing.Size(662, 24);
			// 
			// RangeDate
			// 
			this.RangeDate.AllowEmpty = true;
			this.RangeDate.AutoTopMargin = false;
			this.RangeDate.CalendarStyle = TORMETO.Controls.CalendarStyle.Wareki;
			this.RangeDate.ClientProcess = null;
			this.RangeDate.Holidays = null;
			this.RangeDate.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.RangeDate.Location = new System.Drawing.Point(0, 0);
			this.RangeDate.MaxLabelLength = 10;
			this.RangeDate.Name = "RangeDate";
			this.RangeDate.RangeGroupBoxText = "出荷日(&A)";
			this.RangeDate.RangeGroupBoxVisible = false;
			this.RangeDate.Size = new System.Drawing.Size(390, 20);
			this.RangeDate.TabIndex = 0;
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(662, 323);
			this.MinimumSize = new System.Drawing.Size(670, 350);
			this.Name = "MainForm";
			this.OutputSettingsVisible = true;
			this.ProgressBarVisible = true;
			this.ReferVisible = true;
			this.Text = "出荷一覧表";
			this.TitleString = "出荷先別・出荷一覧表";
			this.Controls.SetChildIndex(this.FunctionBar, 0);
			this.Controls.SetChildIndex(this.tormetoPanel1, 0);
			this.tormetoPanel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panelInquiryTable.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
