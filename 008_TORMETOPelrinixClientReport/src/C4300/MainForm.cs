/*
 * Runs a report inquiry screen that lists BEC4300 rows in a virtual grid, optionally split by a
 * tree of Key1 groups. The constructor creates the ReportController and hooks the date range.
 * InitializeView builds the grid columns. After loading, UpdateRowCount fills the tree when Key1
 * is set, and ViewCompleted reacts to the finished load. UpdateViewData rebuilds
 * ViewDocument.DisplayEntity, from all of C4300Result or from the selected node's group.
 * DisplayEntity is the shared row list: DemandCellData, GetRowCopyData, ExecuteZoom and
 * GetZoomEnabled all index it by grid row, so it must match DataRowCount.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORMETO.Controls;
using TORMETO.BaseFramework;
using TORMETO.EBTool;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Client.Report.C4300
{
	/// <summary>
	/// MainForm の概要の説明です。
	/// </summary>
	public class MainForm : PelrinixReportViewFormBase
	{
		#region [定数]
		#endregion
		#region [コンストラクタ]

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public MainForm()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

            // The designer code below never assigns components, so it is created here for the
            // controller and released again in Dispose.
            if (components == null)
            {
                components = new System.ComponentModel.Container();
            }

            // The setter stores the controller in the base property, and the typed getter casts it
            // back.
            this.ReportController = new ReportController(this, components);
            // 開始日と終了日のイベント設定
            RangeDate.DateChangedFrom += ReCalcValue_Changed;
            // A change at either end of the date range goes to the same inherited handler.
            RangeDate.DateChangedTo += ReCalcValue_Changed;

		}

		#endregion
		#region [プロパティ]
        /// <summary>
        /// This is a typed view of the base controller. The cast throws if the base holds a
        /// controller of another type.
        /// </summary>
        internal ReportController ReportController
        {
            get { return (ReportController)base.ReportController; }
            set { base.ReportController = value; }
        }

        /// <summary>
        /// This hides the base ViewDocument with a read-only typed cast, so every member here
        /// reaches C4300Result and DisplayEntity through it.
        /// </summary>
        new internal ViewDocument ViewDocument
        {
            get { return (ViewDocument)base.ViewDocument; }
        }
		#endregion
		#region [抽象/仮想メソッド。システム要件によって要オーバーライド]
        #region [画面用の抽象/仮想メソッド]
        /// <summary>画面項目の初期化をします。</summary>
        protected override void InitializeFormItemValues()
        {
            // 日付
            RangeDate.FromIntDate = this.ReportController.CurrentCondition.CalcDateFrom;
            RangeDate.ToIntDate = this.ReportController.CurrentCondition.CalcDateTo;
            // The calendar style follows SysInfo.Nengo, the same setting DemandCellData uses to
            // format the Hizuke column.
            RangeDate.CalendarStyle = this.ReportController.SysInfo.Nengo;
            RangeDate.FirstFocusItem = this.ReportController.InputDateSetting.FirstFocusCondition;

            // Uriage gives 売上日 and every other DenpyoTarget gives 仕入日. SetColWidths repeats this
            // choice for the Hizuke header.
            RangeDate.RangeGroupBoxText = this.ReportController.CurrentCondition.DenpyoTarget == DenpyoTarget.Uriage ? "売上日" : "仕入日";

            // 指定した場合は、画面に表示させる
            if (this.ReportController.CurrentCondition.Key1 == KomokuID.NULL)
            {
                // KomokuID.NULL as Key1 means no grouping tree, so the tree title is left blank.
                PelrinixInquiryTable.TreeViewTitle = String.Empty;
            }
            else
            {
                PelrinixInquiryTable.TreeViewTitle = this.ReportController.SysInfo.GetName(this.ReportController.CurrentCondition.Key1, false);
            }
        }

        /// <summary>条件入力された値をControllerに渡します。</summary>
        protected override void RetrieveFormItemValues()
        {
            // 日付
            this.ReportController.CurrentCondition.CalcDateFrom = RangeDate.FromIntDate;
            this.ReportController.CurrentCondition.CalcDateTo = RangeDate.ToIntDate;
        }

        /// <summary>View 関連の初期化</summary>
        protected override void InitializeView()
        {
            // 各列ヘッダと列単位の表示形式/入力規則のセット
            base.InitializeView();

            // Each tuple holds the column name, the cell name, the header text, and whether the
            // body cell is text (true) or a number (false). For example, ("ColSuryo", "Suryo",
            // "数量", false) gives a number cell named Suryo in column ColSuryo. The Tani header
            // text comes from SysInfo.TaniMei.
            var list = new Tuple<string, string, string, bool>[]
            {
                 Tuple.Create("ColKey3", "Key3" , "名称", true) 
                ,Tuple.Create("ColHizuke", "Hizuke", "日付", false) 
                ,Tuple.Create("ColTaniKubun", "TaniKubun", "単位区分", true ) 
                ,Tuple.Create("ColSuryo", "Suryo", "数量", false ) 
                ,Tuple.Create("ColTani", "Tani", this.ReportController.SysInfo.TaniMei, true ) 
                ,Tuple.Create("ColTanka", "Tanka", "単価", false ) 
                ,Tuple.Create("ColDisplayZeikomiKubun", "ZeikomiKubun" , "税込区分", true) 
            };

            foreach (var item in list)
            {
                // The head and body columns share one name, so SetColWidths can look up both with
                // a single KomokuColumnList ColumnName. The cell name is the args.Name that
                // DemandCellData branches on.
                TormetoColumn headColumn = new TormetoColumn(item.Item1);
                TormetoCell headCell = CreateCellFixText(item.Item2, item.Item3);
                headColumn.Cells.Add(headCell);
                PelrinixInquiryTable.ViewMain.HeadColumns.Add(headColumn);

                TormetoColumn bodyColumn = new TormetoColumn(item.Item1);
                TormetoCell bodyCell;
                if (item.Item4)
                {
                    bodyCell = CreateCellText(item.Item2);
                }
                else
                {
                    bodyCell = CreateCellNumber(item.Item2);
                }
                bodyColumn.Cells.Add(bodyCell);

                PelrinixInquiryTable.ViewMain.BodyColumns.Add(bodyColumn);
            }

            // The user can resize both head and body columns. PutColWidths later reads the
            // resulting head widths back.
            SetUserResize(PelrinixInquiryTable.ViewMain.HeadColumns);
            SetUserResize(PelrinixInquiryTable.ViewMain.BodyColumns);

        }

        /// <summary>
        /// 幅を画面に反映し、
        /// 幅取得対象のコントロールをColWidthsクラスに代入
        /// 列定義情報を変更したときに処理
        /// 印刷・プレビューで使用したい時始めに呼ぶ
        /// </summary>
        protected override void PutColWidths()
        {
            // This saves the widths now on screen into KomokuColumnList. A grid column with a
            // nonzero width wins. A zero width, such as ColTaniKubun hidden by SetColWidths, falls
            // through to the name checks, so that item keeps its earlier stored width. An item
            // named after the Key3 key takes the ColKey3 width, and an item named "TreeView" takes
            // the splitter position.
            this.ReportController.KomokuColumnList.ForEach(item =>
            {
                TormetoColumn col = PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName];
                if (col != null && col.TextWidth != 0) item.ColumnWidth = col.TextWidth;
                else if (item.Name == KomokuEdit.GetKeyName(this.ReportController.CurrentCondition.Key3))
                {

                    // The Key3 name here comes from CurrentCondition.Key3. SetColWidths instead
                    // derives key3 through GetKey3 from Key2 and DenpyoTarget.
                    item.ColumnWidth = PelrinixInquiryTable.ViewMain.HeadColumns["ColKey3"].TextWidth;
                }
                else if (item.Name == "TreeView")
                {
                    item.ColumnWidth = PelrinixInquiryTable.SplitterDistance;
                }
            });
        }


        /// <summary>
        /// 幅をKonColWidthsクラスから読み込んだ後に画面に反映する。
        /// 印刷・プレビューで使用したい時始めに呼ぶ
        /// 幅や行高のセットはインスタンスメソッドなので、UpdateView後に呼ぶ
        /// </summary>
        protected override void SetColWidths()
        {
            // This is the reverse of PutColWidths: stored widths are written onto the grid and the
            // splitter, and then the headers and visibility are adjusted for the current
            // condition.
            var view = PelrinixInquiryTable.ViewMain;

            // This key3 decides both which KomokuColumnList item sizes ColKey3 and the ColKey3
            // header text set below.
            KomokuID key3 = this.ReportController.GetKey3(this.ReportController.CurrentCondition.Key2, this.ReportController.CurrentCondition.DenpyoTarget);

             this.ReportController.KomokuColumnList.ForEach(item =>
            {
                if (view.HeadColumns[item.ColumnName] != null)
                {
                    view.HeadColumns[item.ColumnName].TextWidth = item.ColumnWidth;
                    // The body column is looked up by the same name as the head column. That
                    // lookup holds because InitializeView always adds them in pairs.
                    view.BodyColumns[item.ColumnName].TextWidth = item.ColumnWidth;
                }
                else if (item.Name == KomokuEdit.GetKeyName(key3))
                {
                    view.HeadColumns["ColKey3"].TextWidth = item.ColumnWidth;
                    view.BodyColumns["ColKey3"].TextWidth = item.ColumnWidth;
                }
                else if (item.Name == "TreeView")
                {
                    // The stored width is cast to int because it is reused as the splitter
                    // position.
                    PelrinixInquiryTable.SplitterDistance = (int)item.ColumnWidth;
                }
            });
			// 名称ヘッダ名変更
            view.HeadColumns["ColKey3"].Cells.GetCell("Key3").CellStyle.FixText = this.ReportController.SysInfo.GetName(key3, false);

            // The Hizuke header follows the same 売上日/仕入日 choice as the date range label.
            view.HeadColumns["ColHizuke"].Cells.GetCell("Hizuke").CellStyle.FixText = this.ReportController.CurrentCondition.DenpyoTarget == DenpyoTarget.Uriage ? "売上日" : "仕入日";


            // The tree pane shows only when Key1 is set, matching the filtering in UpdateViewData.
            PelrinixInquiryTable.TreeViewVisible = this.ReportController.CurrentCondition.Key1 != KomokuID.NULL;
            // This runs after the width loop, so a hidden unit-kind column stays at zero width
            // whatever width is stored. PutColWidths skips zero widths, so the stored width is
            // kept for when the column shows again.
            if (!this.ReportController.CurrentCondition.IsTaniKubun)
            {
                PelrinixInquiryTable.ViewMain.HeadColumns["ColTaniKubun"].TextWidth = 0;
                PelrinixInquiryTable.ViewMain.BodyColumns["ColTaniKubun"].TextWidth = 0;
            }
        }
        /// <summary>
        /// ビューデータを更新
        /// </summary>
        private void UpdateViewData()
        {
            // The list, the grid rows and the row count are all reset first, so the grid never
            // asks for a row index beyond the new DisplayEntity.
            this.ViewDocument.DisplayEntity.Clear();
            PelrinixInquiryTable.ViewMain.Rows.Clear();
            PelrinixInquiryTable.ViewMain.DataRowCount = 0;

            // Without Key1, every C4300Result row is shown. Otherwise only rows whose Key1Code
            // equals the selected node's Tag are shown. That Tag is the group key string set in
            // UpdateRowCount.
            if (this.ReportController.CurrentCondition.Key1 == KomokuID.NULL)
            {
                // 商品で絞りを行わない場合
                this.ViewDocument.DisplayEntity.AddRange(this.ViewDocument.C4300Result);
                PelrinixInquiryTable.ViewMain.DataRowCount = this.ViewDocument.DisplayEntity.Count;
            }
            else
            {
                // 商品で絞りを行う場合
                this.ViewDocument.DisplayEntity.AddRange(this.ViewDocument.C4300Result.Where(be => be.Key1Code == (String)TreeViewSelectedNode.Tag).ToList() );
                PelrinixInquiryTable.ViewMain.DataRowCount = this.ViewDocument.DisplayEntity.Count;
            }
			// The status count is taken after DisplayEntity is refilled, so it reflects only the
			// rows now shown.
			UpdateStatusMessageMeisaisu();
            PelrinixInquiryTable.ViewMain.ScrollVertical(false, TORMETO.Controls.ScrollChangeType.Bottom); // ポインタを一番下に
			// Redrawing pulls each visible cell through ViewMain_DemandCellData.
			PelrinixInquiryTable.ViewMain.UpdateView();
        }

		#endregion
		#endregion

        #region TORMETO.Controls View1 のイベント ViewMain_DemandCellData

        /// <summary>
        /// The grid asks for one cell at a time by row index and cell name, and the value comes
        /// from DisplayEntity at that row.
        /// </summary>
        protected override void ViewMain_DemandCellData(object sender, DemandCellEventArgs args)
        {
            BEC4300 rd = new BEC4300();
            TormetoRowCell cell = new TormetoRowCell(args.Name);

            rd = this.ViewDocument.DisplayEntity[args.RowIndex];

			// Key3 is tested first, so heading and sub-line rows still get text in the name
			// column. The next branch then leaves every other column empty for Key2Mei,
			// KikakuColorSize and SyohinMei2 rows, so the later column branches run only for other
			// row kinds, such as Details.
			if (args.Name == "Key3")
            {
                args.RowCell = cell;
                switch (rd.DataKubun)
                {
                    case TORMETO.Pelrinix.BusinessEntity.BEC4300.DataKubunType.Key2Mei:
                        // A Key2Mei row is a group heading: the ■ mark followed by the Key2 code
                        // and both of its names.
                        args.NewValue = "■" + KomokuEdit.EditCode(this.ReportController.CurrentCondition.Key2, this.ReportController.SysInfo, rd.Key2Code, rd.Key2Mei1, rd.Key2Mei2);
                        break;
                    case TORMETO.Pelrinix.BusinessEntity.BEC4300.DataKubunType.Details:
                        // For Details rows with Key3 = Syohin, IsScd decides whether the code is
                        // shown with Mei1 or Mei1 is shown alone. Any other Key3 shows the code
                        // with both names.
                        if (this.ReportController.CurrentCondition.Key3 == KomokuID.Syohin)
                        {
                            if (this.ReportController.CurrentCondition.IsScd)
                            {
                                args.NewValue = KomokuEdit.EditCode(this.ReportController.CurrentCondition.Key3, this.ReportController.SysInfo, rd.Key3Code, rd.Key3Mei1);
                            }
                            else
                            {
                                args.NewValue = rd.Key3Mei1;
                            }

                        }
                        else
                        {
                            args.NewValue = KomokuEdit.EditCode(this.ReportController.CurrentCondition.Key3, this.ReportController.SysInfo, rd.Key3Code, rd.Key3Mei1, rd.Key3Mei2);
                        }

                        break;
                    #region 商品名２
                    case TORMETO.Pelrinix.BusinessEntity.BEC4300.DataKubunType.SyohinMei2:
                        {
                            // The indent is SyohinKeta + 2 spaces when codes are shown (SyohinKeta
                            // 6 gives 8 spaces) and 4 spaces otherwise. KikakuColorSize below uses
                            // the same rule.
                            String padString =
                                this.ReportController.CurrentCondition.IsScd
                                ? String.Empty.PadLeft(this.ReportController.CurrentCondition.SysInfo.SyohinKeta + 2)
                                : String.Empty.PadLeft(4);
                            args.NewValue = padString + rd.SyohinMei2;

                            break;
                        }
                    #endregion

                    #region 規格/色/サイズ
                    case BEC4300.DataKubunType.KikakuColorSize:
                        {
                            String padString =
                                this.ReportController.CurrentCondition.IsScd
                                ? String.Empty.PadLeft(this.ReportController.CurrentCondition.SysInfo.SyohinKeta + 2)
                                : String.Empty.PadLeft(4);
                            // The spec text is built from the model number, color and size, and
                            // the condition is passed along with them.
                            args.NewValue = padString + KomokuEdit.GetDisplayStringKikakuColorSize(rd.KikakuKataban, rd.Color, rd.Size,
                                this.ReportController.CurrentCondition);
                            break;
                        }
                    #endregion
                }

            }
            else if (rd.DataKubun == TORMETO.Pelrinix.BusinessEntity.BEC4300.DataKubunType.Key2Mei
                || rd.DataKubun == BEC4300.DataKubunType.KikakuColorSize
                || rd.DataKubun == BEC4300.DataKubunType.SyohinMei2)
            {
                /* NOP*/

            }
            else if (args.Name == "Hizuke")
            {

                // The date is formatted with the same Nengo calendar setting as the date range
                // control.
                args.NewValue = KomokuEdit.EditDate(this.ReportController.SysInfo.Nengo, 1, (int)rd.Uriagebi);

            }
            else if (args.Name == "TaniKubun")
            {
                // The unit-kind name is filled only for Details rows from the Syohin master. Other
                // rows get no value.
                if (rd.MasterKubun == MasterType.Syohin
                        && rd.DataKubun == BEC4300.DataKubunType.Details)
                {
                    args.NewValue = KomokuEdit.GetTaniKubunMei(rd.TaniKubun, this.ReportController.CurrentCondition.SysInfo);
                }
            }
            else if (args.Name == "Suryo")
            {
                // Quantity uses the row's own SuryoKeta and the minus-style numeric format.
                args.NewValue = rd.Suryo.GetDisplayString(rd.SuryoKeta, NumericEditType.SuryoMinus, true);
            }
            else if (args.Name == "Tani")
            {
				// Name and SimpleSake master rows show a single space instead of a unit.
				if(rd.MasterKubun == MasterType.Name || rd.MasterKubun == MasterType.SimpleSake)
				{
                    args.NewValue = " " ;
				}
				else
				{
                    args.NewValue = rd.Tani;
				}
            }
            else if (args.Name == "Tanka")
            {
                // The Tanka column shows the unit price for Syohin rows and the amount at
                // Digit.Maru for any other master. GetRowCopyData follows this split for Name and
                // SimpleSake.
                if (rd.MasterKubun == MasterType.Syohin)
                {
                    args.NewValue = rd.Tanka.GetDisplayString(rd.TankaKeta, NumericEditType.Tanka, false);
                }
                else
                {
                    args.NewValue = rd.Kingaku.GetDisplayString(Digit.Maru, NumericEditType.Kingaku, false);
                }
            }
            else if (args.Name == "ZeikomiKubun")
            {
                // A zero tax rate is checked first, so it shows 非課税 whatever ZeikomiKubun is.
                // Suppon shows 税抜, and every other value shows 税込.
                if (rd.ZeiRitsu == 0)
                {
                    args.NewValue = "非課税";
                }
                else if (rd.ZeikomiKubun == TaxType.Suppon)
                {
                    args.NewValue = "税抜";
                }
                else
                {
                    args.NewValue = "税込";
                }
            }
        }

		#endregion

        /// <summary>
        /// 条件表示
        /// 単価
        /// 数量
        /// </summary>
        public override void ShowCondition()
        {
            // After the base display, the ColKey3 header is relabelled from CurrentCondition.Key3.
            // This is the same cell that SetColWidths labels from its derived key3.
            base.ShowCondition();
            // 名称ヘッダ名変更
            String key3Mei = ReportController.SysInfo.GetName(this.ReportController.CurrentCondition.Key3 , false);
            PelrinixInquiryTable.ViewMain.HeadColumns["ColKey3"].Cells["Key3"].CellStyle.FixText = key3Mei;
                
        }

		#region [メッセージ表示メソッド]

        /// <summary>
        /// メインフォームの画面最下段 メッセージ表示
        /// 【明細数】
        /// </summary>
        private void UpdateStatusMessageMeisaisu()
        {
            // Only Details rows are counted, so heading and sub-line rows are left out. For
            // example, 3 Details, 1 Key2Mei and 2 SyohinMei2 rows show "3件".
            var meisaisu = this.ViewDocument.DisplayEntity.Count( be => be.DataKubun == BEC4300.DataKubunType.Details);

            RecordCount.Text = String.Format("{0}件", meisaisu);

            // Control.Update repaints the status bar at once rather than waiting for the message
            // loop.
            this.StatusBar.Update();
        }

        #endregion
		#region [チェック系メソッド]

        /// <summary>検索条件妥当性チェック</summary>
        public override bool ValidateFormItemValues()
        {
            // Pending input in the date control is completed and Exchange is called before the
            // base from/to check runs, so the check sees the control's final values.
            RangeDate.CompleteCurrent();
            RangeDate.Exchange();

            // 開始＜終了チェック
            return base.ValidateFormItemValues();
        }

		#endregion
		#region [主なインスタンスメソッド]

        #region [画面用のメソッド]
        /// <summary>
        /// List Document 読込完了画面表示
        /// </summary>
        protected override void UpdateRowCount()
        {
            // This shows AddedRecordCount, the raw loaded count, which UpdateStatusMessageMeisaisu
            // later replaces with the count of Details rows.
            RecordCount.Text = String.Format("{0}件", this.ViewDocument.AddedRecordCount);
            this.StatusBar.Update();

            // 可変帳票
            if (this.ReportController.CurrentCondition.Key1 == KomokuID.NULL) return;
            // TreeViewの親要素を追加する
            string strCode = string.Empty;
            // The tree is rebuilt from scratch, with one node per distinct Key1Code in
            // ReportResult.
            PelrinixInquiryTable.TreeView.Nodes.Clear();

            foreach (var g in this.ViewDocument.ReportResult.GroupBy(be => be.Key1Code))
            {
                
                if (!PelrinixInquiryTable.TreeView.Nodes.ContainsKeyOnBinary(g.Key))
                {
                    String Mei1 = g.First().Key1Mei1;
                    String Mei2 = g.First().Key1Mei2;
                    // When Key1's numeric value is 148, the label comes from
                    // EditFormBumonGroupCode using BumonKeta and Mei1 only. Otherwise EditCode
                    // uses both names.
                    if ((int)this.ReportController.CurrentCondition.Key1  == 148)
                    {
                        strCode = KomokuEdit.EditFormBumonGroupCode(this.ReportController.SysInfo.BumonKeta, g.Key, Mei1);
                    }
                    else
                    {
                        strCode = KomokuEdit.EditCode(this.ReportController.CurrentCondition.Key1, this.ReportController.SysInfo, g.Key, Mei1, Mei2);
                    }
                    // The group key serves as both the node key and the Tag, and UpdateViewData
                    // filters rows by that Tag.
                    PelrinixInquiryTable.TreeView.Nodes.Add(g.Key, strCode).Tag = g.Key;
                }
            }
            // 最初のノードを要素を選択状態にする
            if (0 < PelrinixInquiryTable.TreeView.Nodes.Count)
            {
                // The first node is selected, and the tree's after-select handler calls
                // UpdateViewData to show that group's rows.
                TreeViewSelectedNode = PelrinixInquiryTable.TreeView.Nodes[0];
            }
          
        }

        /// <summary>
        /// PelrinixInquiryTable の TreeView の AfterSelectイベント
        /// </summary>
        protected override void MainForm_TreeViewAfterSelect(object sender, EventArgs args)
        {
            // 指定されたTreeNodeによって、
            // ViewDocument.DisplayEntityをセット
            // ビューを更新
            UpdateViewData();
        }

        /// <summary>
        /// [F7] 出力設定押下処理
        /// </summary>
        protected override void OnOutputSettings()
        {
            // 項目設定画面表示前の表示名称を退避.
            BEC4300Condition beforeCondition = this.ReportController.CurrentCondition.Clone();

            // The on-screen widths are saved before the dialog, so the SetColWidths call after it
            // restores them instead of older stored values.
            PutColWidths();

            // 項目設定画面を表示
            if (ReportController.ShowItemSelectDialog(this) != DialogResult.OK) return;
            // 表示する項目に変更があった場合

            BEC4300Condition afterCondition = this.ReportController.CurrentCondition;
            // The clone taken before the dialog is compared with the current condition. With no
            // difference, nothing is redrawn.
            if (!beforeCondition.Equals(afterCondition))
            {
                // Only a change to the SyohinMei2, Kikaku, Color or Size flags rebuilds
                // C4300Result from ReportResult through CreateDisplayData and refills the grid.
                // Other changes only reapply widths and headers.
                if (beforeCondition.IsSyohinMei2 != afterCondition.IsSyohinMei2
                    || beforeCondition.IsKikaku != afterCondition.IsKikaku
                    || beforeCondition.IsColor != afterCondition.IsColor
                    || beforeCondition.IsSize != afterCondition.IsSize)
                {
                    if (this.ViewDocument != null)
                    {
                        this.ViewDocument.C4300Result.Clear();
                        this.ViewDocument.C4300Result.AddRange(this.ReportController.CreateDisplayData(this.ViewDocument.ReportResult));
                        UpdateViewData();
                    }
                }
                // 列表示
                SetColWidths();

                // 表示しなおし
                PelrinixInquiryTable.ViewMain.UpdateView();

                // ビュー1にフォーカス
                PelrinixInquiryTable.ViewMain.Focus();
            }
        }

        /// <summary>
        /// ViewDocument の完了イベント用ハンドラ
        /// </summary>
        /// <param name="cancel">キャンセル状態なら true. そうでなければ false.</param>
        /// <param name="viewDocument">該当する帳表出力用イメージクラスのインスタンス</param>
        protected override void ViewCompleted(bool cancel, TORMETO.Pelrinix.Common.IViewDocument viewDocument)
        {
            // Completion events from any other document are ignored.
            if (viewDocument != this.ViewDocument) return;


            // 該当するViewDocument なら ViewDocument に型キャスト
            ViewDocument vd = viewDocument as ViewDocument;

            // プログレスバーを消す
            this.ProgressBarVisible = false;
            // ステータスバーをクリア
            this.StatusMessage.Text = cancel ? "" : "";
            // A cancelled load leaves the grid as it is.
            if (cancel)
            {
                return;
            }
            else if (vd.ReportResult.Count == 0)
            {
                // An empty result clears the count, tells the user, and returns focus to the date
                // input.
                RecordCount.Text = string.Empty;

                TormetoMessageBox.ShowInformation(this, "対象データがありません。", ReportController.Caption);
                RangeDate.Focus();
            }
            else
            {
                // 検索が正常に終了した場合はビューを表示状態にする
                PelrinixInquiryTable.ViewMain.TabStop = true;
				// 可変帳票
                if (this.ReportController.CurrentCondition.Key1 == KomokuID.NULL)
                {
                    // With no Key1 tree, UpdateViewData shows every row.
                    UpdateViewData();
                    PelrinixInquiryTable.TreeView.Focus();
                }
                else
                {
                    // With Key1 set, rows are shown later through the tree selection made in
                    // UpdateRowCount, so only the Details count is refreshed here.
                    UpdateStatusMessageMeisaisu();
                    PelrinixInquiryTable.ViewMain.Focus();
                }


            }
			
        }
        /// <summary>
        /// 部門別Viewデータのコピー
        /// </summary>
        /// <param name="rowIndex">該当する行</param>
        /// <param name="targetCellNames">対象列名</param>
        /// <returns>List<string></returns>
        protected override List<string> GetRowCopyData(int rowIndex, List<string> targetCellNames)
        {
            // The base returns the displayed text for each target cell. copyData[i] belongs to
            // targetCellNames[i].
            var copyData = base.GetRowCopyData(rowIndex, targetCellNames);

            var be = this.ViewDocument.DisplayEntity[rowIndex];

            // Heading and sub-line rows are copied as displayed.
            if (be.DataKubun != BEC4300.DataKubunType.Details)
                return copyData;

            for (int i = 0; i < targetCellNames.Count; i++)
            {
                // Blank cells stay blank, so columns the grid leaves empty are not filled in on
                // copy.
                if (String.IsNullOrEmpty(copyData[i].Trim())) continue;

                // Date, quantity and price are replaced with plain copy formats rather than
                // display formats. Tanka uses Tanka/TankaKeta for Syohin and Kingaku with
                // Digit.SyouSuu0 for Name or SimpleSake. Other masters keep the base text.
                if (targetCellNames[i] == "Hizuke") copyData[i] = be.Uriagebi.ToString("yyyy/MM/dd");
                else if (targetCellNames[i] == "Suryo") copyData[i] = ClTool.GetCopyValueString(be.Suryo, be.SuryoKeta);
                else if (targetCellNames[i] == "Tanka")
                {
                    if (be.MasterKubun == MasterType.Syohin) copyData[i] = ClTool.GetCopyValueString(be.Tanka, be.TankaKeta);
                    else if (be.MasterKubun == MasterType.Name || be.MasterKubun == MasterType.SimpleSake) copyData[i] = ClTool.GetCopyValueString(be.Kingaku, Digit.SyouSuu0);
                }
            }
            return copyData;
        }
		/// <summary>
		/// 参照表示
		/// </summary>
		/// <param name="obj"></param>
		/// <remarks>
		/// </remarks>
		protected override void DisplayConstraintError(object obj)
		{
			// The base handling always runs. Only a BusinessEntityResult<List<BEC4300>> is then
			// passed on to the shared business-error dialog.
			base.DisplayConstraintError(obj);

			BusinessEntityResult<List<BEC4300>> ber = obj as BusinessEntityResult<List<BEC4300>>;
			if (ber == null)
			{
				return;
			}
				// コアの共通ダイアログを利用します。
			base.ShowBusinessError(ber);
		}
		/// <summary>
		/// ズーム処理
		/// </summary>
		/// <param name="row"></param>
		protected override void ExecuteZoom(int row)
		{
			base.ExecuteZoom(row);
			// The clicked row's HeaderId is passed to ZoomProgram, which is launched read-only.
			int denId = this.ViewDocument.DisplayEntity[row].HeaderId;
			this.ReportController.CallLaunchClient(ZoomProgram, denId, /*readOnly*/ true);
		}

		/// <summary>
		/// ZOOM先
		/// </summary>
		private string ZoomProgram
		{
			get
			{
				// Uriage opens H4100, and every other DenpyoTarget opens S4100.
				if (this.ReportController.CurrentCondition.DenpyoTarget == DenpyoTarget.Uriage)
				{
					return "H4100";
				}
				else
				{
					return "S4100";
				}
			}
		}

        /// <summary>
        /// Zoom可否
        /// </summary>
        protected override bool GetZoomEnabled()
        {
            if (!base.GetZoomEnabled()) return false;

            Rectangle selectedArea = PelrinixInquiryTable.ViewMain.SelectedArea;

            // The top of the selected area is used as the DisplayEntity index.
            int dataRowIndex = selectedArea.Y;


            BEC4300.DataKubunType dataKubun = this.ViewDocument.DisplayEntity[dataRowIndex].DataKubun;

            // Zoom is allowed for Details, SyohinMei2 and KikakuColorSize rows. Key2Mei headings
            // and any other kind return false.
            if (dataKubun == BEC4300.DataKubunType.Details
                            || dataKubun == BEC4300.DataKubunType.SyohinMei2
                            || dataKubun == BEC4300.DataKubunType.KikakuColorSize
                ) return true;

            return false;
        }


		#endregion

		#endregion

		#region [ﾘｿｰｽ破棄]

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// This is the standard dispose pattern, and it includes the container the constructor
			// may have created.
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion

		#region [Windows フォーム デザイナで生成されたコード]

		/// <summary>
		/// This container is null after InitializeComponent until the constructor creates it.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// RangeDate is the from/to date input. Its values flow into CalcDateFrom and CalcDateTo.
		/// </summary>
		private TORMETO.Controls.TormetoRangeDate RangeDate;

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
			this.PelrinixInquiryTable.Size = new System.Drawing.Size(703, 364);
			// 
			// tormetoPanel1
			// 
			this.tormetoPanel1.Size = new System.Drawing.Size(704, 445);
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.RangeDate);
			this.panel2.Size = new System.Drawing.Size(740, 27);
			this.panel2.Controls.SetChildIndex(this.ButtonCalc, 0);
			this.panel2.Controls.SetChildIndex(this.RangeDate, 0);
			// 
			// ButtonCalc
			// 
			this.ButtonCalc.Location = new System.Drawing.Point(599, 0);
			// 
			// panelInquiryTable
			// 
			this.panelInquiryTable.Location = new System.Drawing.Point(12, 50);
			this.panelInquiryTable.Size = new System.Drawing.Size(683, 365);
			// 
			// FunctionBar
			// 
			this.FunctionBar.Location = new System.Drawing.Point(0, 516);
			this.FunctionBar.Size = new System.Drawing.Size(704, 24);
			// 
			// RangeDate
			// 
			this.RangeDate.AllowEmpty = true;
			this.RangeDate.AutoTopMargin = false;
			this.RangeDate.ClientProcess = null;
			this.RangeDate.Holidays = null;
			this.RangeDate.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.RangeDate.Location = new System.Drawing.Point(0, 0);
			this.RangeDate.MaxLabelLength = 10;
			this.RangeDate.Name = "RangeDate";
			this.RangeDate.RangeGroupBoxText = "売上日(&A)";
			this.RangeDate.RangeGroupBoxVisible = false;
			this.RangeDate.Size = new System.Drawing.Size(366, 20);
			this.RangeDate.TabIndex = 1;
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(704, 562);
			this.MinimumSize = new System.Drawing.Size(600, 350);
			this.Name = "MainForm";
			this.OutputSettingsVisible = true;
			this.ProgressBarVisible = true;
			this.ReferVisible = true;
			this.Text = "C4300MainForm";
			this.ZoomVisible = true;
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
