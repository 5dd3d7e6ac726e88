/*
 * Shows an inventory ranking table as a tree beside a grid. InitializeView builds the grid's head,
 * body and foot columns from widths held in ReportController.KomokuColumnList, and SetColWidths
 * and PutColWidths copy widths between that list and the grid. After data arrives, UpdateRowCount
 * rebuilds tree nodes grouped by warehouse code, Key1 code or both. Selecting a node refills
 * ViewDocument.DisplayEntity and DataRowCount, and ViewMain_DemandCellData then pulls each cell's
 * text by row index and row kind. SetFooterRow fills the one or two footer lines separately, from
 * FooterRow and FooterEdit entities in the full result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using TORMETO.Controls;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Tools;
using TORMETO.Pelrinix.ClientProxy;
using Control = System.Windows.Forms.Control;
using TORMETO.Pelrinix.ClTools;
using TORMETO.BaseFramework;
using TORMETO.UITools;
using System.ComponentModel;

namespace TORMETO.Pelrinix.Client.Report.SA500
{
    /// <summary>
    /// <para>商品管理 在庫順位表画面クラスです。</para>
    /// </summary>
    public class MainForm : PelrinixReportViewFormBase
    {
        // 順位カラム初期幅保存用
        private float m_JuniWidth;
        // 商品名カラム初期幅保存用
        // カラム幅をユーザがドラッグで変更した場合の対応用
        private float m_SyohinmeiWidth;

        #region　フィールド定義

        /// <summary>
        /// コンポーネントを配置、管理するのに必要な変数
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private TormetoLabel LabelSyoribi;
        private TormetoLabel LabelSyoribiCaption;
        private TormetoLabel LabelZaikoKikan;
        private TormetoLabel LabelZaikoKiKanCaption;

        #region 睨み表示用項目(不要項目)
        private TormetoLabel LabelStockedTerm;
        private TormetoLabel LabelStockedDate2;
        #endregion
        #endregion// フィールド定義

        #region プロパティ

        /// <summary>
        /// ViewDocumentを取得します。
        /// </summary>
        internal new ViewDocument ViewDocument { get { return (ViewDocument)base.ViewDocument; } }

        /// <summary>
        /// ReportControllerを取得または設定します。
        /// </summary>
        internal new ReportController ReportController
        {
            // The cast assumes the base holds the ReportController assigned in the constructor;
            // any other controller type would throw InvalidCastException here.
            get { return (ReportController)base.ReportController; }
            set { base.ReportController = value; }
        }
        #endregion // プロパティ

        #region コンストラクタ

        /// <summary>
        /// <para>メインフォームクラスの新しいインスタンスを作成します。</para>
        /// </summary>
        public MainForm()
        {
            InitializeComponent();

            // The designer code in this class never creates the container. It is made here so the
            // controller always receives a non-null container, which Dispose later releases.
            if (this.components == null)
            {
                this.components = new System.ComponentModel.Container();
            }
            // Must run after InitializeComponent and after components exists, because the
            // controller is built with this form and that container.
            this.ReportController = new ReportController(this, this.components);
        }
        #endregion // コンストラクタ

        #region オーバーライドメソッド
        /// <summary>
        /// 画面入力情報初期化処理を行います。
        /// </summary>
        protected override void InitializeFormItemValues()
        {
            #region ツリービュー見出しの設定
            // With ZaikoKanri OFF, the title depends on IsSokoGoto and Key1 together. For example,
            // per-warehouse with Key1 set gives "倉庫－" plus the Key1 name, and neither gives an
            // empty title.
            if (this.ReportController.SysInfo.ZaikoKanri == RevOnOffType.OFF)
            {
                if ((this.ReportController.CurrentCondition.IsSokoGoto) &&
                    (this.ReportController.CurrentCondition.Key1 != KomokuID.Non))
                {
                    this.PelrinixInquiryTable.TreeViewTitle = "倉庫－" +
                                                           this.ReportController.SysInfo.GetName(this.ReportController.CurrentCondition.Key1, false);
                }
                else if ((this.ReportController.CurrentCondition.IsSokoGoto) &&
                         (this.ReportController.CurrentCondition.Key1 == KomokuID.Non))
                {
                    this.PelrinixInquiryTable.TreeViewTitle = "倉庫";
                }
                else if ((!this.ReportController.CurrentCondition.IsSokoGoto) &&
                         (this.ReportController.CurrentCondition.Key1 != KomokuID.Non))
                {
                    this.PelrinixInquiryTable.TreeViewTitle = this.ReportController.SysInfo.GetName(this.ReportController.CurrentCondition.Key1, false);
                }
                else if ((!this.ReportController.CurrentCondition.IsSokoGoto) &&
                         (this.ReportController.CurrentCondition.Key1 == KomokuID.Non))
                {
                    this.PelrinixInquiryTable.TreeViewTitle = String.Empty;
                }
            }
            else
            {
                // With ZaikoKanri ON, the warehouse flag is ignored and the title is always the
                // Key1 name, even when Key1 is KomokuID.Non.
                this.PelrinixInquiryTable.TreeViewTitle = this.ReportController.SysInfo.GetName(this.ReportController.CurrentCondition.Key1, false);
            }
            #endregion

            #region 在庫期間
            // Format 日付フォーマット変換（年情報を含む / Ｌなし）
            this.LabelZaikoKikan.Text = KomokuEdit.EditDateFromTo(
                                        this.ReportController.SysInfo.Nengo,
                                        1,
                                        this.ReportController.SysInfo.ZaiYMDFrom,
                                        this.ReportController.SysInfo.ZaiYMDTo);
            //末尾の全角スペースを削除 最大文字制作でスペースが利用されてしまうため
            this.LabelZaikoKikan.Text = this.LabelZaikoKikan.Text.Trim();
            #endregion // 在庫期間

            #region 処理日
            // Format 日付フォーマット変換
            this.LabelSyoribi.Text =
                KomokuEdit.EditDateGengo(this.ReportController.SysInfo.Nengo,
                                            1,
                                            (int)this.ReportController.SysInfo.ZaikoYMDDate)
                                            + " " + this.ReportController.SysInfo.ZaikoYMDTime.ToString("{0:00}:{1:00}");
            #endregion // 処理日

            #region ヘッダフッタ項目（その１．ヘッダ項目）
            // Both caption setters index columns by name, such as "ColKotei". They therefore need
            // InitializeView to have added the head and foot columns before this method runs,
            // including when ShowCondition calls it.
            this.SetHeaderCaption();
            #endregion // ヘッダフッタ項目（その１．ヘッダ項目）

            #region ヘッダフッタ項目（その２．フッタ項目）
            this.SetFooterCaption();
            #endregion // ヘッダフッタ項目（その２．フッタ項目）
        }

        /// <summary>
        /// ヘッダ項目表示設定処理を行います。
        /// </summary>
        private void SetHeaderCaption()
        {
            // InitializeView creates the SyohinMei header cell with null text, and this is where
            // its caption is filled in.
            this.PelrinixInquiryTable.ViewMain.HeadColumns["ColKotei"].Cells["SyohinMei"].CellStyle.FixText = "商品";
        }

        /// <summary>
        /// フッタ項目表示設定処理を行います。
        /// </summary>
        private void SetFooterCaption()
        {
            // The footer total caption is the warehouse total only when stock is kept per
            // warehouse (ZaikoKanri OFF) and the condition is per warehouse. Otherwise it is the
            // grand total.
            string caption = (this.ReportController.SysInfo.ZaikoKanri == RevOnOffType.OFF) && this.ReportController.CurrentCondition.IsSokoGoto ? "倉  庫    計" : "合        計";

            if (this.ReportController.CurrentCondition.Key1 == KomokuID.Non)
            {
                this.PelrinixInquiryTable.ViewMain.FootTextHeight = 1;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColKotei"].Cells["Key1Caption"].CellStyle.FixText = caption;
            }
            else
            {
                this.PelrinixInquiryTable.ViewMain.FootTextHeight = 2;
                if (this.ReportController.IsSokoGotoSyukei)
                {
                    this.PelrinixInquiryTable.ViewMain.FootColumns["ColKotei"].Cells["Key1Caption"].CellStyle.FixText = KomokuEdit.EditBunruiId(this.ReportController.CurrentCondition.Key1, this.ReportController.SysInfo, true) + "計";
                    this.PelrinixInquiryTable.ViewMain.FootColumns["ColKotei"].Cells["GokeiCaption"].CellStyle.FixText = caption;
                }
                else
                {
                    this.PelrinixInquiryTable.ViewMain.FootColumns["ColKotei"].Cells["Key1Caption"].CellStyle.FixText = KomokuEdit.EditBunruiId(this.ReportController.CurrentCondition.Key1, this.ReportController.SysInfo, true) + "計";
                    this.PelrinixInquiryTable.ViewMain.FootColumns["ColKotei"].Cells["GokeiCaption"].CellStyle.FixText = caption;
                }
            }
        }

        /// <summary>
        /// 画面を初期化します。
        /// </summary>
        protected override void InitializeView()
        {
            // The base initialisation runs first, so the ViewMain collections exist before columns
            // are added to them.
            base.InitializeView();

            #region カラム幅保持
            // それぞれのカラム幅を保持する
            this.ReportController.KomokuColumnList.ForEach(delegate(KomokuItem item)
            {
                switch (item.Name)
                {
                    case "Juni":
                        this.m_JuniWidth = item.ColumnWidth;
                        break;
                    case "SyohinMei":
                        this.m_SyohinmeiWidth = item.ColumnWidth;
                        break;
                    default:
                        break;
                }
            });
            #endregion

            #region 帳票ヘッダ部表示項目

            #region 項目見出し① Column[コントロールＡ部]
            // The head ColKotei column holds two cells side by side. With Juni 40 and SyohinMei
            // 200, the product cell starts at x = 40 and ends at 240.
            TormetoColumn column = new TormetoColumn("ColKotei");

            TormetoCell cell = CreateCellFixText("Juni", "順位");
            cell.TextWidth = m_JuniWidth;
            cell.TextLocation = new PointF(0, 0);
            column.Cells.Add(cell);

            // Its caption is null here and is set later by SetHeaderCaption.
            cell = CreateCellFixText("SyohinMei", null);
            cell.TextWidth = m_SyohinmeiWidth;
            cell.TextLocation = new PointF(m_JuniWidth, 0);
            column.Cells.Add(cell);

            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);
            #endregion

            #region 項目見出し② Column[コントロールＢ部]
            // Each remaining head column holds one fixed caption cell. The column names are the
            // keys used by SetColWidths, PutColWidths and the resize handler.
            column = new TormetoColumn("ColZaikosu");

            cell = CreateCellFixText("Zaikosu", "在庫数");
            column.Cells.Add(cell);

            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);
            #endregion 

            #region 項目見出し③ Column[コントロールＣ部]
            column = new TormetoColumn("ColHyokaTanka");

            cell = CreateCellFixText("HyokaTanka", "評価単価");
            column.Cells.Add(cell);

            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);
            #endregion

            #region 項目見出し④ Column[コントロールＤ部]
            column = new TormetoColumn("ColZaikoKingaku");

            cell = CreateCellFixText("ZaikoKingaku", "在庫金額");
            column.Cells.Add(cell);

            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);
            #endregion

            #region 項目見出し⑤ Column[コントロールＥ部]
            column = new TormetoColumn("ColKoseiRitsuZaikoKingaku");

            cell = CreateCellFixText("KoseiRitsuZaikoKingaku", "構成%");
            column.Cells.Add(cell);

            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);
            #endregion

            #region 項目見出し⑥ Column[コントロールＦ部]
            column = new TormetoColumn("ColRuikeiKingaku");

            cell = CreateCellFixText("RuikeiKingaku", "累計金額");
            column.Cells.Add(cell);

            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);
            #endregion

            #region 項目見出し⑦ Column[コントロールＧ部]
            column = new TormetoColumn("ColKoseiRitsuRuikeiKingaku");

            cell = CreateCellFixText("KoseiRitsuRuikeiKingaku", "構成%");
            column.Cells.Add(cell);

            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);
            #endregion

            #region 項目見出し⑧ Column[コントロールＨ部]
            column = new TormetoColumn("ColLocationNo");

            cell = CreateCellFixText("LocationNo", "ﾛｹｰｼｮﾝNo");
            column.Cells.Add(cell);

            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);
            #endregion

            #region カラムユーザリサイズ設定
            // User resizing is enabled per section, after all of that section's columns exist.
            this.SetUserResize(this.PelrinixInquiryTable.ViewMain.HeadColumns);
            #endregion
            #endregion

            #region 帳票明細部表示項目

            #region 項目見出し① Column[コントロールＡ部]
            // The body ColKotei column has three cells. Key2MeiCell_KOTEI spans both the Juni and
            // SyohinMei widths (40 + 200 = 240 in the example), overlapping the other two at x =
            // 0. DemandCellData fills it only on Key2MeiKotei heading rows, and on those rows Juni
            // and SyohinMei draw no borders.
            column = new TormetoColumn("ColKotei");

            cell = CreateCellText("Key2MeiCell_KOTEI");
            cell.TextLocation = new PointF(0, 0);
            cell.TextWidth = m_JuniWidth + m_SyohinmeiWidth;
            column.Cells.Add(cell);

            cell = CreateCellText("Juni");
            cell.TextLocation = new PointF(0, 0);
            cell.TextWidth = m_JuniWidth;
            column.Cells.Add(cell);

            // SyohinMei is added last, so it is the last cell in the column.
            // ViewMain_ColumnUserResized relies on that when it resizes the last cell.
            cell = CreateCellText("SyohinMei");
            cell.TextLocation = new PointF(m_JuniWidth, 0);
            cell.TextWidth = m_SyohinmeiWidth;
            column.Cells.Add(cell);

            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);
            #endregion

            #region 項目見出し② Column[コントロールＢ部]
            column = new TormetoColumn("ColZaikosu");

            // Numeric body cells are right-aligned. The LocationNo cell keeps the default
            // alignment.
            cell = CreateCellText("Zaikosu");
            cell.CellStyle.Alignment = StringAlignment.Far;
            column.Cells.Add(cell);

            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);
            #endregion

            #region 項目見出し③ Column[コントロールＣ部]
            column = new TormetoColumn("ColHyokaTanka");

            cell = CreateCellText("HyokaTanka");
            cell.CellStyle.Alignment = StringAlignment.Far;
            column.Cells.Add(cell);

            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);
            #endregion

            #region 項目見出し④ Column[コントロールＤ部]
            column = new TormetoColumn("ColZaikoKingaku");

            cell = CreateCellText("ZaikoKingaku");
            cell.CellStyle.Alignment = StringAlignment.Far;
            column.Cells.Add(cell);

            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);
            #endregion

            #region 項目見出し⑤ Column[コントロールＥ部]
            column = new TormetoColumn("ColKoseiRitsuZaikoKingaku");

            cell = CreateCellText("KoseiRitsuZaikoKingaku");
            cell.CellStyle.Alignment = StringAlignment.Far;
            column.Cells.Add(cell);

            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);
            #endregion

            #region 項目見出し⑥ Column[コントロールＦ部]
            column = new TormetoColumn("ColRuikeiKingaku");

            cell = CreateCellText("RuikeiKingaku");
            cell.CellStyle.Alignment = StringAlignment.Far;
            column.Cells.Add(cell);

            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);
            #endregion

            #region 項目見出し⑦ Column[コントロールＧ部]
            column = new TormetoColumn("ColKoseiRitsuRuikeiKingaku");

            cell = CreateCellText("KoseiRitsuRuikeiKingaku");
            cell.CellStyle.Alignment = StringAlignment.Far;
            column.Cells.Add(cell);

            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);
            #endregion

            #region 項目見出し⑧ Column[コントロールＨ部]
            column = new TormetoColumn("ColLocationNo");

            cell = CreateCellText("LocationNo");
            column.Cells.Add(cell);

            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);
            #endregion

            #region カラムユーザリサイズ設定
            this.SetUserResize(this.PelrinixInquiryTable.ViewMain.BodyColumns);
            #endregion
            #endregion // 帳票明細部データ

            #region 帳票フッタ部表示項目

            #region 項目見出し① Column[コントロールＡ部]
            // Footer cells are two text rows high in total. The Key1 cells sit at row 0 and the
            // Gokei cells at row 1. SetFooterCaption's FootTextHeight of 1 or 2 decides whether
            // the Gokei line is visible.
            column = new TormetoColumn("ColKotei");
            column.Style = new TormetoColumnStyle(DefaultLabelStyle.ReportTitleForeColor, DefaultLabelStyle.ReportTitleBackColor);

            // "Key1Caption" and "GokeiCaption" are placeholder texts that SetFooterCaption
            // overwrites with the real captions.
            cell = CreateCellFixText("Key1Caption", "Key1Caption");
            cell.TextHeight = 1;
            column.Cells.Add(cell);

            cell = CreateCellFixText("GokeiCaption", "GokeiCaption");
            cell.TextLocation = new System.Drawing.PointF(0, 1);
            cell.TextHeight = 1;
            column.Cells.Add(cell);

            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(column);
            #endregion

            #region 項目見出し② Column[コントロールＢ部]
            column = new TormetoColumn("ColZaikosu");

            // Foot cells are addressed by name through SetFootCellValue. SetFooterCellValue writes
            // only the Zaikosu, ZaikoKingaku and KoseiRitsuZaikoKingaku pairs.
            cell = CreateCellText("Key1Zaikosu");
            cell.CellStyle.Alignment = StringAlignment.Far;
            cell.TextHeight = 1;
            column.Cells.Add(cell);

            cell = CreateCellText("GokeiZaikosu");
            cell.CellStyle.Alignment = StringAlignment.Far;
            cell.TextHeight = 1;
            cell.TextLocation = new PointF(0, 1);
            column.Cells.Add(cell);

            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(column);
            #endregion

            #region 項目見出し③ Column[コントロールＣ部]
            column = new TormetoColumn("ColHyokaTanka");

            cell = CreateCellText("Key1HyokaTanka");
            cell.CellStyle.Alignment = StringAlignment.Far;
            cell.TextHeight = 1;
            column.Cells.Add(cell);

            cell = CreateCellText("GokeiHyokaTanka");
            cell.CellStyle.Alignment = StringAlignment.Far;
            cell.TextHeight = 1;
            cell.TextLocation = new PointF(0, 1);
            column.Cells.Add(cell);

            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(column);
            #endregion

            #region 項目見出し④ Column[コントロールＤ部]
            column = new TormetoColumn("ColZaikoKingaku");

            cell = CreateCellText("Key1ZaikoKingaku");
            cell.CellStyle.Alignment = StringAlignment.Far;
            cell.TextHeight = 1;
            column.Cells.Add(cell);

            cell = CreateCellText("GokeiZaikoKingaku");
            cell.CellStyle.Alignment = StringAlignment.Far;
            cell.TextHeight = 1;
            cell.TextLocation = new PointF(0, 1);
            column.Cells.Add(cell);

            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(column);
            #endregion

            #region 項目見出し⑤ Column[コントロールＥ部]
            column = new TormetoColumn("ColKoseiRitsuZaikoKingaku");

            cell = CreateCellText("Key1KoseiRitsuZaikoKingaku");
            cell.CellStyle.Alignment = StringAlignment.Far;
            cell.TextHeight = 1;
            column.Cells.Add(cell);

            cell = CreateCellText("GokeiKoseiRitsuZaikoKingaku");
            cell.CellStyle.Alignment = StringAlignment.Far;
            cell.TextHeight = 1;
            cell.TextLocation = new PointF(0, 1);
            column.Cells.Add(cell);

            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(column);
            #endregion

            #region 項目見出し⑥ Column[コントロールＦ部]
            column = new TormetoColumn("ColRuikeiKingaku");

            cell = CreateCellText("Key1RuikeiKingaku");
            cell.CellStyle.Alignment = StringAlignment.Far;
            cell.TextHeight = 1;
            column.Cells.Add(cell);

            cell = CreateCellText("GokeiRuikeiKingaku");
            cell.CellStyle.Alignment = StringAlignment.Far;
            cell.TextHeight = 1;
            cell.TextLocation = new PointF(0, 1);
            column.Cells.Add(cell);

            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(column);
            #endregion

            #region 項目見出し⑦ Column[コントロールＧ部]
            column = new TormetoColumn("ColKoseiRitsuRuikeiKingaku");

            cell = CreateCellText("Key1KoseiRitsuRuikeiKingaku");
            cell.CellStyle.Alignment = StringAlignment.Far;
            cell.TextHeight = 1;
            column.Cells.Add(cell);

            cell = CreateCellText("GokeiKoseiRitsuRuikeiKingaku");
            cell.CellStyle.Alignment = StringAlignment.Far;
            cell.TextHeight = 1;
            cell.TextLocation = new PointF(0, 1);
            column.Cells.Add(cell);

            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(column);
            #endregion

            #region 項目見出し⑧ Column[コントロールＨ部]
            column = new TormetoColumn("ColLocationNo");

            cell = CreateCellText("Key1LocationNo");
            cell.TextHeight = 1;
            column.Cells.Add(cell);

            cell = CreateCellText("GokeiLocationNo");
            cell.TextHeight = 1;
            cell.TextLocation = new PointF(0, 1);
            column.Cells.Add(cell);

            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(column);
            #endregion

            #region カラムユーザリサイズ設定
            this.SetUserResize(this.PelrinixInquiryTable.ViewMain.FootColumns);
            #endregion
            #endregion
        }

        /// <summary>
        /// データをカラムごとに調整します。
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        protected override void ViewMain_ColumnUserResized(Object sender, ColumnUserResizedEventArgs e)
        {
            // The base handling runs first. The code below then keeps the ColKotei sub-cells in
            // step with the column's new width.
            base.ViewMain_ColumnUserResized(sender, e);

            TormetoView view = this.PelrinixInquiryTable.ViewMain;

            // A header drag on ColKotei is absorbed entirely by the last cell, which is SyohinMei,
            // so the Juni width stays fixed.
            if (e.ResizedTarget == ResizedTarget.HeaderMax && e.TargetName == "ColKotei")
            {
                #region HeaderMax時の伸縮処理
                TormetoColumn headColumn = view.HeadColumns[e.TargetName];
                // 最小幅より小さくならないように調整
                if ((headColumn.Cells[headColumn.Cells.Count - 1].TextWidth + e.IncreasedWidth) < base.MinColumnWidth)
                {
                    // Clamps the change so the last cell ends at exactly MinColumnWidth. With a
                    // width of 200, a minimum of 30 and a change of -250, IncreasedWidth becomes
                    // -170 and the cell ends at 30.
                    e.IncreasedWidth = -1 * (headColumn.Cells[headColumn.Cells.Count - 1].TextWidth - base.MinColumnWidth);
                }
                TormetoCell headCell = headColumn.Cells[headColumn.Cells.Count - 1];
                headCell.TextWidth = headCell.TextWidth + e.IncreasedWidth;

                TormetoColumn bodyColumn = view.BodyColumns[e.TargetName];
                TormetoCell bodyCell = bodyColumn.Cells[bodyColumn.Cells.Count - 1];
                // The body's last cell and the spanning Key2 heading cell grow by the same amount,
                // so body and head stay aligned.
                bodyCell.TextWidth = bodyCell.TextWidth + e.IncreasedWidth;

                TormetoCell key2meiCell = bodyColumn.Cells["Key2MeiCell_KOTEI"];
                key2meiCell.TextWidth = key2meiCell.TextWidth + e.IncreasedWidth;
                #endregion
            }
            else if (e.ResizedTarget == ResizedTarget.DataMax)
            {
                AdjustColumnResize(view.HeadColumns["ColKotei"], e);

                #region 明細部のKey2名称セルの伸縮処理
                TormetoColumn bodyColumn = view.BodyColumns["ColKotei"];
                TormetoCell key2meiCell = bodyColumn.Cells["Key2MeiCell_KOTEI"];
                // The spanning heading cell is adjusted here because it is not one of the
                // side-by-side cells.
                key2meiCell.TextWidth = key2meiCell.TextWidth + e.IncreasedWidth;
                #endregion

                AdjustColumnResize(bodyColumn, e);
                AdjustColumnResizeForFoot(view.FootColumns["ColKotei"], e);
            }
        }

        /// <summary>
        /// フッタ行を設定する。
        /// </summary>
        /// <param name="beSA500List"></param>
        private void SetFooterRow(List<BESA500> beSA500List)
        {
            // With no Key1, there is one footer line (gyoType 2). With per-warehouse aggregation,
            // it uses the FooterRow entity whose SokoCode matches the selected tree node.
            if (this.ReportController.CurrentCondition.Key1 == KomokuID.Non)
            {
                if (this.ReportController.IsSokoGotoSyukei)
                {
                    // This needs a selected tree node whose Tag is a TreeViewItemType.
                    // CreateTreeViewNodes attaches that tag to every node it adds.
                    TreeViewItemType selectedItem = (TreeViewItemType)this.TreeViewSelectedNode.Tag;
                    BESA500 beSA500 = beSA500List.Find(be => be.DataKubun == BESA500.DataKubunType.FooterRow && be.SokoCode == selectedItem.SokoCode);
                    SetFooterCellValue(beSA500, 2);
                }
                else
                {
                    BESA500 beSA500 = beSA500List.Find(be => be.DataKubun == BESA500.DataKubunType.FooterRow);
                    SetFooterCellValue(beSA500, 2);
                }
            }
            else
            {
                if (this.ReportController.IsSokoGotoSyukei)
                {
                    TreeViewItemType selectedItem = (TreeViewItemType)this.TreeViewSelectedNode.Tag;
                    BESA500 beSA500 = beSA500List.Find(be => be.DataKubun == BESA500.DataKubunType.FooterEdit && be.SokoCode == selectedItem.SokoCode && be.Key1Code == selectedItem.Key1Code);
                    SetFooterCellValue(beSA500, 0);

                    beSA500 = beSA500List.Find(be => be.DataKubun == BESA500.DataKubunType.FooterRow && be.SokoCode == selectedItem.SokoCode);
                    SetFooterCellValue(beSA500, 1);
                }
                else
                {
                    TreeViewItemType selectedItem = (TreeViewItemType)this.TreeViewSelectedNode.Tag;
                    BESA500 beSA500 = beSA500List.Find(be => be.DataKubun == BESA500.DataKubunType.FooterEdit && be.Key1Code == selectedItem.Key1Code);
                    SetFooterCellValue(beSA500, 0);

                    beSA500 = beSA500List.Find(be => be.DataKubun == BESA500.DataKubunType.FooterRow);
                    SetFooterCellValue(beSA500, 1);
                }
            }
        }

        /// <summary>
        /// フッタ行の各セルの値を設定する。
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="gyoType"></param>
        private void SetFooterCellValue(BESA500 entity, short gyoType)
        {
            // A missing footer entity clears only the cells of the line that gyoType selects. The
            // other line keeps its values.
            if (entity == null)
            {
                this.PelrinixInquiryTable.ViewMain.SetFootCellValue(gyoType == 1 ? "GokeiZaikosu" : "Key1Zaikosu", null);
                this.PelrinixInquiryTable.ViewMain.SetFootCellValue(gyoType == 1 ? "GokeiZaikoKingaku" : "Key1ZaikoKingaku", null);
                this.PelrinixInquiryTable.ViewMain.SetFootCellValue(gyoType == 1 ? "GokeiKoseiRitsuZaikoKingaku" : "Key1KoseiRitsuZaikoKingaku", null);
            }
            else
            {
                string key1Zaikosu;
                string key1Kingaku;
                string key1KoseiRitsu;

                if (gyoType == 1)
                {
                    key1Zaikosu = "GokeiZaikosu";
                    key1Kingaku = "GokeiZaikoKingaku";
                    key1KoseiRitsu = "GokeiKoseiRitsuZaikoKingaku";
                }
                else
                {
                    key1Zaikosu = "Key1Zaikosu";
                    key1Kingaku = "Key1ZaikoKingaku";
                    key1KoseiRitsu = "Key1KoseiRitsuZaikoKingaku";
                }

                // 在庫数
                string zaikosu = ClTool.GetDisplayString(entity.Zaikosu, entity.SuryoKeta, NumericEditType.ToQuantityString, false, false);

                // 在庫金額
                string kingaku = ClTool.GetDisplayString(entity.ZaikoKingaku, Digit.NotExist, NumericEditType.ToPriceString, false, false);

                // 構成%
                string koseiRitsu;
                switch (gyoType)
                {
                    case 0:  // 所　属　計
                        koseiRitsu = (this.ReportController.CurrentCondition.Key1 != KomokuID.Non && this.ReportController.CurrentCondition.Key2 == KomokuID.Non) ?
                              ClTool.GetDisplayString(entity.KoseiRitsuZaikoKingaku, Digit.NotExist, NumericEditType.ToRateString, false, false) : null;
                        break;
                    case 1:  // 倉　庫　計
                    case 2:
                        koseiRitsu = (this.ReportController.CurrentCondition.Key1 == KomokuID.Non && this.ReportController.CurrentCondition.Key2 == KomokuID.Non) ?
                              ClTool.GetDisplayString(entity.KoseiRitsuZaikoKingaku, Digit.NotExist, NumericEditType.ToRateString, false, false) : null;
                        break;
                    default:
                        // Any gyoType other than 0, 1 or 2 throws here. The null-entity branch
                        // above does not check gyoType.
                        throw new TormetoArgumentException();
                }

                this.PelrinixInquiryTable.ViewMain.SetFootCellValue(key1Zaikosu, zaikosu);
                this.PelrinixInquiryTable.ViewMain.SetFootCellValue(key1Kingaku, kingaku);
                this.PelrinixInquiryTable.ViewMain.SetFootCellValue(key1KoseiRitsu, koseiRitsu);
            }
        }

        /// <summary>
        /// ツリービューのノードを作成する。
        /// </summary>
        private void CreateTreeViewNodes()
        {
            #region 表示値の生成
            // When there is no per-warehouse grouping (or ZaikoKanri is ON) and no Key1, no tree
            // is built. The whole result is shown directly and the method returns before adding
            // any nodes.
            if ((!this.ReportController.CurrentCondition.IsSokoGoto) ||
                (this.ReportController.SysInfo.ZaikoKanri == RevOnOffType.ON))
            {
                if (this.ReportController.CurrentCondition.Key1 == KomokuID.Non)
                {
                    this.ViewDocument.DisplayEntity = this.ReportController.FindDisplayEntity(null, null);
                    if (this.ViewDocument.DisplayEntity.Count > 0)
                    {
                        // DataRowCount is left unchanged when nothing matched.
                        this.PelrinixInquiryTable.ViewMain.DataRowCount = this.ViewDocument.DisplayEntity.Count;
                    }

                    this.PelrinixInquiryTable.FocusFirst();
                    return;
                }
            }

            string caption = String.Empty;
            // Builds a two-level tree: a warehouse root for each SokoCode, with Key1 child nodes
            // under it. It applies only when stock is kept per warehouse, the condition is per
            // warehouse and Key1 is set.
            if (this.ReportController.SysInfo.ZaikoKanri == RevOnOffType.OFF && 
                this.ReportController.CurrentCondition.IsSokoGoto && 
                this.ReportController.CurrentCondition.Key1 != KomokuID.Non)
            {
                // FooterRow totals are left out so they produce no nodes. FooterEdit rows are not
                // filtered here, so their codes can still form groups.
                var eList = from be in this.ViewDocument.Result
                            where be.DataKubun != BESA500.DataKubunType.FooterRow
                            select be;

                var sokoGroups = from be in eList
                                group be by be.SokoCode;

                foreach (var sokoGroup in sokoGroups)
                {
                    // A warehouse whose key is already in the node collection is skipped, so a
                    // rebuild does not add duplicates.
                    if (!this.PelrinixInquiryTable.TreeView.Nodes.ContainsKeyOnBinary(sokoGroup.Key))
                    {
                        BESA500 be = sokoGroup.First();

                        caption = KomokuEdit.EditCode(KomokuID.Soko, this.ReportController.SysInfo, sokoGroup.Key,
                                                        be.SokoMei);
                        TreeNode root = this.PelrinixInquiryTable.TreeView.Nodes.Add(sokoGroup.Key, caption);
                        // The root's tag carries the warehouse code and the Key1Code of the
                        // group's first entity. That tag decides what FindDisplayEntity receives
                        // when the root is selected.
                        root.Tag = new TreeViewItemType(sokoGroup.Key, be.Key1Code);

                        var key1Groups = from entity in sokoGroup.ToList()
                                        where entity.DataKubun != BESA500.DataKubunType.FooterRow
                                        group entity by entity.Key1Code;
                        // The root is looked up again by key so its children are added beneath it.
                        CreateTreeViewNodesCore(this.PelrinixInquiryTable.TreeView.Nodes.FindOnBinary(sokoGroup.Key).Nodes, key1Groups, TreeViewType.SokoAndGoto);
                        this.PelrinixInquiryTable.TreeView.Nodes.FindOnBinary(sokoGroup.Key).Expand();
                    }
                }
            }
            else if (this.ReportController.CurrentCondition.IsSokoGoto && this.ReportController.SysInfo.ZaikoKanri == RevOnOffType.OFF)
            {
                // Per-warehouse with no Key1 gives a flat list of warehouse nodes.
                var sokoGroups = from result in this.ViewDocument.Result
                                 where result.DataKubun != BESA500.DataKubunType.FooterRow
                                 group result by result.SokoCode;
                CreateTreeViewNodesCore(this.PelrinixInquiryTable.TreeView.Nodes, sokoGroups, TreeViewType.Soko);
            }
            else
            {
                // This branch is reached only when Key1 is set and the grouping is not per
                // warehouse (or ZaikoKanri is ON), and it gives a flat list of Key1 nodes.
                var key1Groups = from result in this.ViewDocument.Result
                                 where result.DataKubun != BESA500.DataKubunType.FooterRow
                                 group result by result.Key1Code;
                CreateTreeViewNodesCore(this.PelrinixInquiryTable.TreeView.Nodes, key1Groups, TreeViewType.Goto);
            }
            #endregion

            if (this.PelrinixInquiryTable.TreeView.Nodes.Count > 0)
            {
                // An existing selection is kept across rebuilds. Only when nothing is selected is
                // the first node chosen, which starts the selection-driven grid reload described
                // in UpdateRowCount.
                if (this.PelrinixInquiryTable.TreeView.SelectedNode == null)
                {
                    this.TreeViewSelectedNode = this.PelrinixInquiryTable.TreeView.Nodes[0];
                }
            }

            this.PelrinixInquiryTable.FocusFirst();
        }

        /// <summary>
        ///　ツリービューのノードを作成する。
        /// </summary>
        /// <param name="targetNodes"></param>
        /// <param name="sources"></param>
        /// <param name="type"></param>
        private void CreateTreeViewNodesCore(TreeNodeCollection targetNodes, IEnumerable<IGrouping<String, BESA500>> sources, TreeViewType type)
        {
            string caption = String.Empty;

            foreach (var group in sources)
            {
                // Group keys already present in the target collection are skipped, so repeated
                // calls only add new codes.
                if (!targetNodes.ContainsKeyOnBinary(group.Key))
                {
                    // The first entity of a group supplies the display names for the node caption.
                    BESA500 be = group.First();

                    switch (type)
                    {
                        case TreeViewType.Soko:
                            caption = KomokuEdit.EditCode(KomokuID.Soko, this.ReportController.SysInfo, group.Key,
                                                            be.SokoMei);
                            TreeNode soko = targetNodes.Add(group.Key, caption);
                            // A warehouse-only node has a null Key1Code in its tag.
                            soko.Tag = new TreeViewItemType(be.SokoCode, null);
                            break;
                        case TreeViewType.Goto:
                            caption = KomokuEdit.EditCode(this.ReportController.CurrentCondition.Key1,
                                                            this.ReportController.SysInfo, group.Key,
                                                            be.Key1Mei1, be.Key1Mei2);
                            TreeNode gote = targetNodes.Add(group.Key, caption);
                            // A Key1-only node has a null SokoCode. Its caption uses the Key1
                            // classification and both Key1 names.
                            gote.Tag = new TreeViewItemType(null, be.Key1Code);
                            break;
                        case TreeViewType.SokoAndGoto:
                            caption = KomokuEdit.EditCode(this.ReportController.CurrentCondition.Key1,
                                                            this.ReportController.SysInfo, group.Key,
                                                            be.Key1Mei1, be.Key1Mei2);
                            TreeNode child = targetNodes.Add(group.Key, caption);
                            // A child in the two-level tree carries both codes, so selecting it
                            // narrows rows by warehouse and Key1.
                            child.Tag = new TreeViewItemType(be.SokoCode, be.Key1Code);
                            break;
                        default:
                            // TreeViewType.None adds no node.
                            continue;
                    }
                }
            }
        }

        /// <summary>
        /// 出力条件画面が開かれた時の処理を行います。(F5ボタン)
        /// </summary>
        public override void ShowCondition()
        {
            // The labels and captions are refreshed before the widths, because SetColWidths reads
            // the same condition that may have changed.
            InitializeFormItemValues();
            SetColWidths();
        }

        /// <summary>
        /// 帳票出力条件画面、帳票設定画面から取得したカラム幅を帳票画面に設定します。
        /// </summary>
        protected override void SetColWidths()
        {
            float koteiWidth = 0;
            // Each list item with a matching head column and a positive width is applied to the
            // head, body and foot columns alike. Juni and SyohinMei have no column of their own
            // and are handled in the switch.
            this.ReportController.KomokuColumnList.ForEach(delegate(KomokuItem item)
            {
                if (this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName] != null && item.ColumnWidth > 0)
                {
                    this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName].TextWidth = item.ColumnWidth;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns[item.ColumnName].TextWidth = item.ColumnWidth;
                    this.PelrinixInquiryTable.ViewMain.FootColumns[item.ColumnName].TextWidth = item.ColumnWidth;
                }

                switch (item.Name)
                {
                    case "Juni":
                        // koteiWidth sums the Juni and SyohinMei widths. For example, 40 + 200 =
                        // 240 becomes the width of ColKotei and of the spanning Key2 cell.
                        // HeadColumns[0] is ColKotei because InitializeView adds it first.
                        koteiWidth += item.ColumnWidth;
                        this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["Juni"].TextWidth = item.ColumnWidth;
                        this.PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["Juni"].TextWidth = item.ColumnWidth;
                        break;
                    case "SyohinMei":
                        koteiWidth += item.ColumnWidth;
                        this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["SyohinMei"].TextWidth = item.ColumnWidth;
                        this.PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["SyohinMei"].TextWidth = item.ColumnWidth;
                        break;
                    case "TreeView":
                        // The tree pane width is stored as a column item and applied as the
                        // splitter distance. The return only ends this item's delegate, not the
                        // loop.
                        this.PelrinixInquiryTable.SplitterDistance = (int)item.ColumnWidth;
                        return;
                    default:
                        return;
                }
            });

            // 見出しカラムのテキスト表示幅を再計算する
            this.PelrinixInquiryTable.ViewMain.HeadColumns["ColKotei"].TextWidth = koteiWidth;
            this.PelrinixInquiryTable.ViewMain.BodyColumns["ColKotei"].TextWidth = koteiWidth;
            this.PelrinixInquiryTable.ViewMain.FootColumns["ColKotei"].TextWidth = koteiWidth;
            this.PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["Key2MeiCell_KOTEI"].TextWidth = koteiWidth;

            // ツリービュー非表示
            if ((this.ReportController.CurrentCondition.Key1 == KomokuID.Non))
            {
                if (this.ReportController.SysInfo.ZaikoKanri == RevOnOffType.ON || !this.ReportController.CurrentCondition.IsSokoGoto)
                {
                    this.PelrinixInquiryTable.TreeViewVisible = false;
                }
                else
                {
                    this.PelrinixInquiryTable.TreeViewVisible = true;
                }
            }
            else
            {
                this.PelrinixInquiryTable.TreeViewVisible = true;
            }

            // 累計にチェックなしの場合は、ColRuikeiKingakuとColKoseiRitsuRuikeiKingakuの幅をゼロにする。
            if (!this.ReportController.CurrentCondition.IsRuikeiKingaku)
            {
                // The zero widths are set after the loop so they override any stored width.
                // PutColWidths skips zero-width columns, which keeps the stored width for when the
                // column is shown again.
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColRuikeiKingaku"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColRuikeiKingaku"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColRuikeiKingaku"].TextWidth = 0;

                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColKoseiRitsuRuikeiKingaku"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColKoseiRitsuRuikeiKingaku"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColKoseiRitsuRuikeiKingaku"].TextWidth = 0;
            }

            // The location column is hidden when stock is per warehouse but the condition is not,
            // or when the location option is off.
            if ((this.ReportController.CurrentCondition.SysInfo.ZaikoKanri == RevOnOffType.OFF && !this.ReportController.CurrentCondition.IsSokoGoto) || !this.ReportController.CurrentCondition.IsLocationNo)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColLocationNo"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColLocationNo"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColLocationNo"].TextWidth = 0;
            }
        }

        /// <summary>
        /// 帳票画面で設定しているカラム幅を集計条件に設定する。
        /// </summary>
        protected override void PutColWidths()
        {
            // 見出し、明細のどちらかで表示テキスト幅がゼロ以上の場合にKomokuItemを更新する
            this.ReportController.KomokuColumnList.ForEach(delegate(KomokuItem item)
            {
                // A column hidden at width 0 does not overwrite its stored width, so SetColWidths
                // can restore that width later.
                if (this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName] != null)
                {
                    if (this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName].TextWidth != 0)
                    {
                        item.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName].TextWidth;
                    }
                }
                else
                {
                    // Items with no matching head column are read back from the ColKotei sub-cells
                    // and from the splitter distance, mirroring SetColWidths.
                    switch (item.Name)
                    {
                        case "Juni":
                            item.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["Juni"].TextWidth;
                            break;
                        case "SyohinMei":
                            item.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["SyohinMei"].TextWidth;
                            break;
                        case "TreeView":
                            item.ColumnWidth = this.PelrinixInquiryTable.SplitterDistance;
                            break;
                        default:
                            break;
                    }
                }
            });
        }

        /// <summary>
        /// データ取得の場合制約エラーを表示します。
        /// </summary>
        /// <param name="obj">obj</param>
        protected override void DisplayConstraintError(object obj)
        {
            // The base runs first. Only a BusinessEntityResult of BESA500 lists then gets the
            // business-error display, and any other object returns quietly.
            base.DisplayConstraintError(obj);

            BusinessEntityResult<List<BESA500>> result = obj as BusinessEntityResult<List<BESA500>>;
            if (result == null)
            {
                return;
            }
            base.ShowBusinessError(result);
        }

        /// <summary>
        /// データ取得完了時の処理を行います。
        /// </summary>
        /// <param name="cancel">中止フラグ</param>
        /// <param name="viewDocument">ドキュメント</param>
        protected override void ViewCompleted(bool cancel, IViewDocument viewDocument)
        {
            // Casting to object makes this a reference comparison. A completion for a document
            // other than the current one is ignored and changes nothing on screen.
            if ((object)viewDocument != (object)this.ViewDocument)
            {
                return;
            }

            ViewDocument document = viewDocument as ViewDocument;
            this.ProgressBarVisible = false;
            // On cancel, only the progress bar and status text are reset, and the grid keeps its
            // previous contents.
            if (document.Canceled)
            {
                this.StatusMessage.Text = "";
                return;
            }

            this.StatusMessage.Text = "";
            // An empty result clears the record count, shows the no-data message and returns focus
            // to ButtonCalc without touching the tree or grid.
            if (document.Result.Count == 0)
            {
                RecordCount.Text = String.Empty;
                TormetoMessageBox.ShowInformation(this, "対象データがありません。", this.ReportController.Caption);
                ButtonCalc.Focus();
                return;
            }

            this.UpdateViewHelper(cancel, document);
        }

        /// <summary>
        /// Viewを更新するヘルパメソッド
        /// </summary>
        /// <param name="cancel"></param>
        /// <param name="view"></param>
        private void UpdateViewHelper(bool cancel, ViewDocument view)
        {
            // Rows to show enable tab stop, scroll, redraw the grid, fill the footer from the full
            // Result and update the record count. SetFooterRow reads Result rather than
            // DisplayEntity because the footer entities are looked up there.
            if (view.DisplayEntity.Count > 0)
            {
                this.PelrinixInquiryTable.ViewMain.TabStop = true;
                this.PelrinixInquiryTable.ViewMain.ScrollVertical(false, ScrollChangeType.Last);
                this.PelrinixInquiryTable.ViewMain.UpdateView();
                SetFooterRow(view.Result);
                this.UpdateKensu(view.DisplayEntity);
            }
            else if (!cancel)
            {
                TormetoMessageBox.ShowInformation(this, "対象データがありません。", this.ReportController.Caption);
            }
        }

        /// <summary>
        /// 件数を更新する
        /// </summary>
        /// <param name="displayEntity"></param>
        private void UpdateKensu(List<BESA500> displayEntity)
        {
            if (displayEntity != null)
            {
                // Only Edit and Junigai rows are counted, so sub-lines, headings and totals do not
                // inflate the count. For example, three Edit rows each with an Edit2 line, plus
                // one Junigai row, gives "4件".
                RecordCount.Text = String.Format("{0}件", displayEntity.Count(entity =>
                                                                       entity.DataKubun == BESA500.DataKubunType.Edit ||
                                                                       entity.DataKubun == BESA500.DataKubunType.Junigai));
                // StatusBar.Update repaints the count at once instead of waiting for the message
                // loop.
                StatusBar.Update();
            }
        }

        /// <summary>
        /// <para>件数を更新します。</para>
        /// </summary>
        protected override void UpdateRowCount()
        {
            // Shows AddedRecordCount first. UpdateKensu later replaces it with the Edit and
            // Junigai count once the grid is filled.
            this.RecordCount.Text = String.Format("{0}件", this.ViewDocument.AddedRecordCount);
            StatusBar.Update();
            // 件数変更→Tree再生成→Treeの変更イベント→帳票ビューを変更
            CreateTreeViewNodes();
        }

        /// <summary>
        /// SplitContainerで選択したツリーによりGridの再表示を行う。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        protected override void MainForm_TreeViewAfterSelect(object sender, EventArgs args)
        {
            // The three steps empty the grid before the row list is swapped, so no demand callback
            // indexes the new list with an old row count.
            this.PelrinixInquiryTable.ViewMain.DataRowCount = 0;//高速化のため
            this.PelrinixInquiryTable.ViewMain.ClearCellValues();
            this.PelrinixInquiryTable.ViewMain.Rows.Clear();

            // The selected node's tag supplies the warehouse and Key1 codes (either may be null)
            // that filter the display rows.
            TreeViewItemType selectedItem = (TreeViewItemType)this.TreeViewSelectedNode.Tag;
            this.ViewDocument.DisplayEntity = this.ReportController.FindDisplayEntity(selectedItem.SokoCode, selectedItem.Key1Code);
            // DataRowCount must equal DisplayEntity's count, because DemandCellData indexes
            // DisplayEntity by row index.
            this.PelrinixInquiryTable.ViewMain.DataRowCount = this.ViewDocument.DisplayEntity.Count();
            UpdateViewHelper(true, this.ViewDocument);
        }

        /// <summary>
        /// セル単位での描画を実装する。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        protected override void ViewMain_DemandCellData(Object sender, DemandCellEventArgs args)
        {

            // args.RowIndex is assumed to be below DisplayEntity.Count, which holds when
            // DataRowCount was set from that same list.
            BESA500 entity = this.ViewDocument.DisplayEntity[args.RowIndex];
            #region 帳票出力設定
            switch (args.Name)
            {
                // The spanning cell gets text only on Key2 heading rows: "■" plus the Key2 code
                // and name. On every other row it stays empty.
                case "Key2MeiCell_KOTEI":
                    if (entity.DataKubun == BESA500.DataKubunType.Key2MeiKotei)
                    {
                        args.NewValue = "■" + KomokuEdit.EditCode(this.ReportController.CurrentCondition.Key2, this.ReportController.SysInfo, entity.Key2Code, entity.Key2Mei1, entity.Key2Mei2);
                    }
                    break;

                // A new row cell gives this row its own border style. Heading rows draw no border,
                // so the spanning Key2 text shows across the cell.
                case "Juni":
                    args.RowCell = new TormetoRowCell(args.Name);

                    switch (entity.DataKubun)
                    {
                        case BESA500.DataKubunType.Key2MeiKotei:
                            args.RowCell.CellStyle.BorderSide = CellBorderSide.None;
                            break;
                        case BESA500.DataKubunType.Edit:
                            args.RowCell.CellStyle.BorderSide = CellBorderSide.Outline;
                            string format = null;
                            // Ranks 1 to 999 are left-padded to four characters: 7 becomes "   7",
                            // 42 becomes "  42" and 123 becomes " 123". A rank of 0, a negative
                            // rank or one of 1000 or more is shown unpadded.
                            if ((0 < entity.Juni) && (entity.Juni < 10))
                            {
                                format = new string(' ', 3) + entity.Juni.ToString();
                            }
                            else if ((10 <= entity.Juni) && (entity.Juni < 100))
                            {
                                format = new string(' ', 2) + entity.Juni.ToString();
                            }
                            else if ((100 <= entity.Juni) && (entity.Juni < 1000))
                            {
                                format = new string(' ', 1) + entity.Juni.ToString();
                            }
                            else
                            {
                                format = entity.Juni.ToString();
                            }

                            args.NewValue = format;
                            break;
                        // Non-Edit rows other than headings get an outline border but no rank
                        // text.
                        default:
                            args.RowCell.CellStyle.BorderSide = CellBorderSide.Outline;
                            break;
                    }
                    break;

                case "SyohinMei":
                    args.RowCell = new TormetoRowCell(args.Name);
                    // 商品コード表示時はコード桁数分字下げする
                    string indent = this.ReportController.CurrentCondition.IsScd ? new string(' ', this.ReportController.SysInfo.SyohinKeta + 2) : new string(' ', 4);

                    switch (entity.DataKubun)
                    {
                        case BESA500.DataKubunType.Key2MeiKotei:
                            args.RowCell.CellStyle.BorderSide = CellBorderSide.None;
                            args.RowCell.CellStyle.Alignment = StringAlignment.Near;
                            break;

                        case BESA500.DataKubunType.Edit:
                            // With codes shown, the first product line is the code and name joined
                            // by EditCode. Otherwise it is the name alone.
                            args.NewValue = (this.ReportController.CurrentCondition.IsScd ? KomokuEdit.EditCode(KomokuID.ShohinCode, this.ReportController.SysInfo, entity.SyohinCode, entity.SyohinMei) : entity.SyohinMei);
                            args.RowCell.CellStyle.BorderSide = CellBorderSide.Outline;
                            args.RowCell.CellStyle.Alignment = StringAlignment.Near;
                            break;

                        case BESA500.DataKubunType.Edit2:
                            args.NewValue = indent + entity.SyohinMei2;
                            args.RowCell.CellStyle.BorderSide = CellBorderSide.Outline;
                            args.RowCell.CellStyle.Alignment = StringAlignment.Near;
                            break;

                        case BESA500.DataKubunType.KikakuColorSize:
                            // The spec line is built from the entity's spec, color and size, and
                            // from the current condition, which is cast to IKikakuColorSize.
                            args.NewValue = indent + KomokuEdit.GetDisplayStringKikakuColorSize(entity.KikakuKataban, entity.Color, entity.Size, (IKikakuColorSize)this.ReportController.CurrentCondition);
                            args.RowCell.CellStyle.BorderSide = CellBorderSide.Outline;
                            args.RowCell.CellStyle.Alignment = StringAlignment.Near;
                            break;

                        case BESA500.DataKubunType.Junigai:
                            // The out-of-rank row's label depends on the product code digit count
                            // when codes are shown, so it lines up with coded rows.
                            args.NewValue = (this.ReportController.CurrentCondition.IsScd ? KomokuEdit.EditJunigai(this.ReportController.SysInfo.SyohinKeta) : "順  位  外");
                            args.RowCell.CellStyle.BorderSide = CellBorderSide.Outline;
                            args.RowCell.CellStyle.Alignment = StringAlignment.Near;
                            break;

                        case BESA500.DataKubunType.Key2Gokei:
                            // The Key2 subtotal label is centered, unlike the other product-column
                            // lines.
                            args.NewValue = "【" + KomokuEdit.EditBunruiId(this.ReportController.CurrentCondition.Key2, this.ReportController.SysInfo, true) + "計】";
                            args.RowCell.CellStyle.BorderSide = CellBorderSide.Outline;
                            args.RowCell.CellStyle.Alignment = StringAlignment.Center;
                            break;

                        default:
                            // Any other row kind, such as FooterEdit or FooterRow, throws here.
                            // The display list must therefore contain only the kinds handled
                            // above.
                            throw new TormetoArgumentException();
                    }
                    break;

                case "Zaikosu":
                    switch (entity.DataKubun)
                    {
                        case BESA500.DataKubunType.Edit:
                        case BESA500.DataKubunType.Junigai:
                        case BESA500.DataKubunType.Key2Gokei:
                            // A quantity is shown on item, out-of-rank and Key2 subtotal rows.
                            // Other rows leave NewValue unset and the cell blank.
                            args.NewValue = ClTool.GetDisplayString(entity.Zaikosu, entity.SuryoKeta, NumericEditType.ToQuantityString, false, false);
                            break;
                        default:
                            break;
                    }
                    break;

                case "HyokaTanka":
                    // The valuation unit price appears only on item rows, using the entity's
                    // TankaKeta digits.
                    if (entity.DataKubun == BESA500.DataKubunType.Edit)
                    {
                        args.NewValue = ClTool.GetDisplayString(entity.HyokaTanka, entity.TankaKeta, NumericEditType.ToUnitPriceString, false, false);
                    }
                    break;

                case "ZaikoKingaku":
                    switch (entity.DataKubun)
                    {
                        case BESA500.DataKubunType.Edit:
                        case BESA500.DataKubunType.Junigai:
                            args.NewValue = ClTool.GetDisplayString(entity.ZaikoKingaku, Digit.NotExist, NumericEditType.ToPriceString, false, false);
                            break;

                        case BESA500.DataKubunType.Key2Gokei:
                            // On Key2 subtotal rows, the amount and its rate are shown only when a
                            // Key2 grouping is chosen.
                            if (this.ReportController.CurrentCondition.Key2 != KomokuID.Non)
                            {
                                args.NewValue = ClTool.GetDisplayString(entity.ZaikoKingaku, Digit.NotExist, NumericEditType.ToPriceString, false, false);
                            }
                            break;
                        default:
                            break;
                    }
                    break;

                case "KoseiRitsuZaikoKingaku":
                    switch (entity.DataKubun)
                    {
                        case BESA500.DataKubunType.Edit:
                        case BESA500.DataKubunType.Junigai:
                            args.NewValue = ClTool.GetDisplayString(entity.KoseiRitsuZaikoKingaku, Digit.NotExist, NumericEditType.ToRateString, false, false);
                            break;

                        case BESA500.DataKubunType.Key2Gokei:
                            if (this.ReportController.CurrentCondition.Key2 != KomokuID.Non)
                            {
                                args.NewValue = ClTool.GetDisplayString(entity.KoseiRitsuZaikoKingaku, Digit.NotExist, NumericEditType.ToRateString, false, false);
                            }

                            break;

                        default:
                            break;
                    }
                    break;

                case "RuikeiKingaku":
                    switch (entity.DataKubun)
                    {
                        // Running totals and their rates appear only on item and out-of-rank rows.
                        case BESA500.DataKubunType.Edit:
                        case BESA500.DataKubunType.Junigai:
                            args.NewValue = ClTool.GetDisplayString(entity.RuikeiKingaku, Digit.NotExist, NumericEditType.ToPriceString, false, false);
                            break;
                        default:
                            break;
                    }
                    break;

                case "KoseiRitsuRuikeiKingaku":
                    switch (entity.DataKubun)
                    {
                        case BESA500.DataKubunType.Edit:
                        case BESA500.DataKubunType.Junigai:
                            args.NewValue = ClTool.GetDisplayString(entity.KoseiRitsuRuikeiKingaku, Digit.NotExist, NumericEditType.ToRateString, false, false);
                            break;
                        default:
                            break;
                    }
                    break;

                case "LocationNo":
                    switch (entity.DataKubun)
                    {
                        case BESA500.DataKubunType.Edit:
                            args.NewValue = entity.LocationNo;
                            break;
                        default:
                            break;
                    }
                    break;

                default:
                    // Every body cell name created in InitializeView needs a case above. An
                    // unlisted name throws.
                    throw new TormetoException();
            }
            #endregion
        }

        /// <summary>
        /// 出力設定ボタン押下時出力条件、出力書式画面の値でデータを更新
        /// </summary>
        protected override void OnOutputSettings()
        {
            // クローンを取得する
            BESA500Condition beCondition = (BESA500Condition)this.ReportController.CurrentCondition.Clone();
            // The clone taken above snapshots the condition before the dialog. The later Equals
            // compares that snapshot with the object held here.
            BESA500Condition currCondition = this.ReportController.CurrentCondition;

            // The current on-screen widths are saved into the column list first, so the dialog
            // starts from what the user sees.
            this.PutColWidths();
            // If the dialog is cancelled, nothing is re-applied or refreshed.
            if (DialogResult.OK != this.ReportController.ShowItemSelectDialog(this))
            {
                return;
            }

            this.SetColWidths();

            // With no fetched data, only the widths are applied.
            if (this.ViewDocument == null || this.ViewDocument.Result.Count == 0)
            {
                return;
            }

            if (!beCondition.Equals(currCondition))
            {
                // These four flags match the Edit2 and KikakuColorSize rows drawn in
                // DemandCellData. Only a change in one of them rebuilds the row list and row
                // count.
                bool isSyohinMei2 = (beCondition.IsSyohinMei2 != currCondition.IsSyohinMei2);
                bool isKikaku = (beCondition.IsKikaku != currCondition.IsKikaku);
                bool isColor = (beCondition.IsColor != currCondition.IsColor);
                bool isSize = (beCondition.IsSize != currCondition.IsSize);

                if (isSyohinMei2 || isKikaku || isColor || isSize)
                {
                    // The choice of rows mirrors the tree's visibility: with no tree, the whole
                    // list is used; otherwise the list is filtered by the selected node's codes.
                    if (this.ReportController.CurrentCondition.Key1 == KomokuID.Non)
                    {
                        if (this.ReportController.SysInfo.ZaikoKanri == RevOnOffType.ON || !this.ReportController.CurrentCondition.IsSokoGoto)
                        {
                            this.ViewDocument.DisplayEntity = this.ReportController.FindDisplayEntity(null, null);
                            this.PelrinixInquiryTable.ViewMain.DataRowCount = this.ViewDocument.DisplayEntity.Count;
                        }
                        else
                        {
                            TreeViewItemType tag = (TreeViewItemType)this.TreeViewSelectedNode.Tag;
                            this.ViewDocument.DisplayEntity = this.ReportController.FindDisplayEntity(tag.SokoCode, tag.Key1Code);
                            this.PelrinixInquiryTable.ViewMain.DataRowCount = this.ViewDocument.DisplayEntity.Count();
                        }
                    }
                    else
                    {
                        TreeViewItemType tag = (TreeViewItemType)this.TreeViewSelectedNode.Tag;
                        this.ViewDocument.DisplayEntity = this.ReportController.FindDisplayEntity(tag.SokoCode, tag.Key1Code);
                        this.PelrinixInquiryTable.ViewMain.DataRowCount = this.ViewDocument.DisplayEntity.Count();
                    }
                }
                // Any change to the condition redraws the grid and refills the footer, even when
                // the row list was kept.
                this.PelrinixInquiryTable.ViewMain.ScrollVertical(false, ScrollChangeType.Last);
                this.PelrinixInquiryTable.ViewMain.UpdateView();
                this.PelrinixInquiryTable.ViewMain.Focus();
                SetFooterRow(this.ViewDocument.Result);
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // When ZaikoKanri is ON, a warehouse range setting is dropped. Because of the else-if
            // chain, only the first of Hani1 to Hani3 that holds Soko is cleared.
            if (this.ReportController.SysInfo.ZaikoKanri == RevOnOffType.ON)
            {
                if (this.ReportController.CurrentCondition.Hani1 == KomokuID.Soko)
                {
                    this.ReportController.CurrentCondition.Hani1 = KomokuID.Non;
                }
                else if (this.ReportController.CurrentCondition.Hani2 == KomokuID.Soko)
                {
                    this.ReportController.CurrentCondition.Hani2 = KomokuID.Non;
                }
                else if (this.ReportController.CurrentCondition.Hani3 == KomokuID.Soko)
                {
                    this.ReportController.CurrentCondition.Hani3 = KomokuID.Non;
                }
            }
        }

        protected override List<String> GetRowCopyData(int rowIndex, List<String> targetCellNames)
        {
            // The base returns the displayed text for each target cell, in the same order as
            // targetCellNames, so tCount indexes both lists.
            List<string> copyData = base.GetRowCopyData(rowIndex, targetCellNames);

            BESA500 entity = new BESA500();
            //行のデータ取得
            entity = ViewDocument.DisplayEntity[rowIndex];

            //数値の場合、設定している書式で値を取得し直す
            int tCount = 0;
            foreach (String name in targetCellNames)
            {
                // Only cells with visible text are replaced, so cells left blank for a row kind
                // are still copied blank.
                if (!string.IsNullOrEmpty(copyData[tCount].Trim()))
                {
                    switch (name)
                    {
                        case "Zaikosu":
                            // Numeric cells are re-read from the entity's raw values in copy
                            // format: quantities and unit prices use their entity digit settings,
                            // amounts use none and rates use Digit.Percent1. Other cells keep the
                            // displayed text.
                            copyData[tCount] = ClTool.GetCopyValueString(entity.Zaikosu, entity.SuryoKeta);
                            break;
                        case "HyokaTanka":
                            copyData[tCount] = ClTool.GetCopyValueString(entity.HyokaTanka, entity.TankaKeta);
                            break;
                        case "ZaikoKingaku":
                            copyData[tCount] = ClTool.GetCopyValueString(entity.ZaikoKingaku, Digit.NotExist);
                            break;
                        case "KoseiRitsuZaikoKingaku":
                            copyData[tCount] = ClTool.GetCopyValueString(entity.KoseiRitsuZaikoKingaku, Digit.Percent1);
                            break;
                        case "RuikeiKingaku":
                            copyData[tCount] = ClTool.GetCopyValueString(entity.RuikeiKingaku, Digit.NotExist);
                            break;
                        case "KoseiRitsuRuikeiKingaku":
                            copyData[tCount] = ClTool.GetCopyValueString(entity.KoseiRitsuRuikeiKingaku, Digit.Percent1);
                            break;
                    }
                }
                tCount++;
            }
            return copyData;
        }

        /// <summary>
        /// <para>使用しているリソースをすべてクリーンアップします。</para>
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true。破棄されない場合は、false。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the container that the constructor handed to the ReportController, then
            // lets the base release the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion// オーバーライドメソッド

        #region Windows フォーム デザイナで生成されたコード
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.LabelSyoribi = new TORMETO.Controls.TormetoLabel();
            this.LabelSyoribiCaption = new TORMETO.Controls.TormetoLabel();
            this.LabelZaikoKikan = new TORMETO.Controls.TormetoLabel();
            this.LabelZaikoKiKanCaption = new TORMETO.Controls.TormetoLabel();
            this.LabelStockedTerm = new TORMETO.Controls.TormetoLabel();
            this.LabelStockedDate2 = new TORMETO.Controls.TormetoLabel();
            this.tormetoPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panelInquiryTable.SuspendLayout();
            this.SuspendLayout();
            // 
            // tormetoPanel1
            // 
            this.tormetoPanel1.Size = new System.Drawing.Size(555, 244);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.LabelZaikoKiKanCaption);
            this.panel2.Controls.Add(this.LabelSyoribiCaption);
            this.panel2.Controls.Add(this.LabelZaikoKikan);
            this.panel2.Controls.Add(this.LabelSyoribi);
            this.panel2.Size = new System.Drawing.Size(532, 46);
            this.panel2.Controls.SetChildIndex(this.LabelSyoribi, 0);
            this.panel2.Controls.SetChildIndex(this.LabelZaikoKikan, 0);
            this.panel2.Controls.SetChildIndex(this.ButtonCalc, 0);
            this.panel2.Controls.SetChildIndex(this.LabelSyoribiCaption, 0);
            this.panel2.Controls.SetChildIndex(this.LabelZaikoKiKanCaption, 0);
            // 
            // ButtonCalc
            // 
            this.ButtonCalc.Location = new System.Drawing.Point(447, 0);
            // 
            // panelInquiryTable
            // 
            this.panelInquiryTable.Size = new System.Drawing.Size(531, 157);
            // 
            // FunctionBar
            // 
            this.FunctionBar.Location = new System.Drawing.Point(0, 303);
            this.FunctionBar.Size = new System.Drawing.Size(555, 24);
            // 
            // PelrinixInquiryTable
            // 
            this.PelrinixInquiryTable.Size = new System.Drawing.Size(531, 157);
            // 
            // LabelSyoribi
            // 
            this.LabelSyoribi.AutoTextSize = false;
            this.LabelSyoribi.Location = new System.Drawing.Point(66, 26);
            this.LabelSyoribi.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.LabelSyoribi.MaxTextLength = 26;
            this.LabelSyoribi.Name = "LabelSyoribi";
            this.LabelSyoribi.Size = new System.Drawing.Size(129, 20);
            this.LabelSyoribi.TabIndex = 7;
            this.LabelSyoribi.Text = "平成 XX/XX/XX　XX:XX";
            // 
            // LabelSyoribiCaption
            // 
            this.LabelSyoribiCaption.Location = new System.Drawing.Point(0, 26);
            this.LabelSyoribiCaption.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.LabelSyoribiCaption.MaxTextLength = 10;
            this.LabelSyoribiCaption.Name = "LabelSyoribiCaption";
            this.LabelSyoribiCaption.Size = new System.Drawing.Size(60, 20);
            this.LabelSyoribiCaption.TabIndex = 8;
            this.LabelSyoribiCaption.Text = "処理日";
            // 
            // LabelZaikoKikan
            // 
            this.LabelZaikoKikan.AutoTextSize = false;
            this.LabelZaikoKikan.Location = new System.Drawing.Point(66, 0);
            this.LabelZaikoKikan.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.LabelZaikoKikan.MaxTextLength = 25;
            this.LabelZaikoKikan.Name = "LabelZaikoKikan";
            this.LabelZaikoKikan.Size = new System.Drawing.Size(185, 20);
            this.LabelZaikoKikan.TabIndex = 5;
            this.LabelZaikoKikan.Text = "平成 XX/XX/XX～平成 XX/XX/XX";
            // 
            // LabelZaikoKiKanCaption
            // 
            this.LabelZaikoKiKanCaption.Location = new System.Drawing.Point(0, 0);
            this.LabelZaikoKiKanCaption.MaxTextLength = 10;
            this.LabelZaikoKiKanCaption.Name = "LabelZaikoKiKanCaption";
            this.LabelZaikoKiKanCaption.Size = new System.Drawing.Size(60, 20);
            this.LabelZaikoKiKanCaption.TabIndex = 6;
            this.LabelZaikoKiKanCaption.Text = "在庫期間";
            // 
            // LabelStockedTerm
            // 
            this.LabelStockedTerm.Location = new System.Drawing.Point(0, 0);
            this.LabelStockedTerm.MaxTextLength = 15;
            this.LabelStockedTerm.Name = "LabelStockedTerm";
            this.LabelStockedTerm.Size = new System.Drawing.Size(90, 20);
            this.LabelStockedTerm.TabIndex = 6;
            this.LabelStockedTerm.Text = "在庫期間";
            // 
            // LabelStockedDate2
            // 
            this.LabelStockedDate2.AutoTextSize = false;
            this.LabelStockedDate2.Location = new System.Drawing.Point(90, 0);
            this.LabelStockedDate2.MaxTextLength = 25;
            this.LabelStockedDate2.Name = "LabelStockedDate2";
            this.LabelStockedDate2.Size = new System.Drawing.Size(185, 20);
            this.LabelStockedDate2.TabIndex = 5;
            this.LabelStockedDate2.Text = "平成 XX/XX/XX～平成 XX/XX/XX";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(555, 349);
            this.MinimumSize = new System.Drawing.Size(563, 383);
            this.Name = "MainForm";
            this.OutputSettingsVisible = true;
            this.ProgressBarVisible = true;
            this.Text = "商管 在庫順位表";
            this.tormetoPanel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panelInquiryTable.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// ツリービュータグ
        /// </summary>
        private class TreeViewItemType
        {
            /// <summary>
            /// Node tag for the tree. A null code means that node does not narrow the rows by that
            /// dimension when it is passed to FindDisplayEntity.
            /// </summary>
            public string SokoCode { get; set; }
            public string Key1Code { get; set; }

            public TreeViewItemType(string sokoCode, string key1Code)
            {
                this.SokoCode = sokoCode;
                this.Key1Code = key1Code;
            }
        }
        #endregion

        #region Enum
        /// <summary>
        /// Chooses which codes and names CreateTreeViewNodesCore puts on a node. None adds no node.
        /// </summary>
        private enum TreeViewType
        {
            None,
            Soko,
            Goto,
            SokoAndGoto
        }
        #endregion
    }
}
