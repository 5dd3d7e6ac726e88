/*
 * Shows the SA400 product stock list in a grid with an optional group tree. InitializeView builds
 * thirteen same-named columns in each of the head, body and foot sets; the grid then pulls body
 * text on demand from m_DisplayEntity through ViewMain_DemandCellData, and Sum rows feed the
 * footer instead. When the run ends, ViewCompleted either loads all rows or, when CheckGoto is
 * true, leaves loading to the tree, whose nodes come from Sum rows and whose selection filters
 * rows by Key1Code. Column widths round-trip through KomokuColumnList around the settings dialog,
 * which also decides which columns are hidden and whether display rows are rebuilt.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace TORMETO.Pelrinix.Client.Report.SA400
{
    using TORMETO.BaseFramework;
    using TORMETO.Controls;
    using TORMETO.Pelrinix.BusinessEntity;
    using TORMETO.Pelrinix.Common;
    using TORMETO.Pelrinix.ClTools;
    using TORMETO.UITools;

    using Drawing = System.Drawing;
    using TORMETO.Pelrinix.Tools;

    /// <summary>
    /// SA400 商品別・在庫一覧表の画面クラスをするクラス
    /// </summary>
    public partial class MainForm : PelrinixReportViewFormBase
    {
        #region プロパティ
        /// <summary>
        /// 画面に表示している明細データを保持します。
        /// </summary>
        private List<BESA400> m_DisplayEntity = new List<BESA400>();

        /// <summary>
        /// 表示用ドキュメントを取得します。
        /// </summary>
        internal new ViewDocument ViewDocument
        {
            // The cast assumes the base form holds this screen's own ViewDocument type; any other
            // type stored there makes the getter throw InvalidCastException rather than return
            // null.
            get { return (ViewDocument)base.ViewDocument; }
        }

        /// <summary>
        /// コントローラー <see cref="ReportController"/> オブジェクトを取得もしくは設定します。
        /// </summary>
        internal new ReportController ReportController
        {
            // Hides the base property with the SA400 controller type so SysInfo, CurrentCondition,
            // KomokuColumnList and CreateDisplayData can be reached without casts everywhere
            // below; a different controller type in the base makes this getter throw
            // InvalidCastException.
            get { return (ReportController)base.ReportController; }
            // The constructor sets this once, so every later read in the form sees the same
            // controller instance.
            set { base.ReportController = value; }
        }
        #endregion

        #region　コンストラクタ

        /// <summary>
        /// MainForm クラスの新しいインスタンスを初期化します。
        /// </summary>
        public MainForm()
        {
            // Designer controls are built first so the date labels, panels and inquiry table exist
            // before the controller is created with this form.
            InitializeComponent();

            // The designer only creates the components container when it has components to track,
            // so it can still be null here; creating it guarantees the controller always receives
            // a container, and Dispose then frees it along with the form.
            if (components == null)
            {
                components = new System.ComponentModel.Container();
            }

            // クライアント側集計クラスをインスタンス化してコンストラクタに渡します。
            ReportController = new ReportController(this, components);
        }
        #endregion

        #region 視覚効果メソッド

        /// <summary>
        /// フォームのコントロールに値をセットします。
        /// 在庫期間、処理日時等
        /// </summary>
        protected override void InitializeFormItemValues()
        {
            // Stock period label is edited from the from and to stock dates with the era setting
            // held in SysInfo; Trim removes any leading or trailing spaces the edited range
            // carries.
            LabelStockedDate2.Text = KomokuEdit.EditDateFromTo(ReportController.SysInfo.Nengo, 1, ReportController.SysInfo.ZaiYMDFrom, ReportController.SysInfo.ZaiYMDTo).Trim();
            // Processing date is the era-edited date, cast to int before editing, followed by a
            // space and the stock time text.
            LabelDate2.Text = KomokuEdit.EditDateGengo(ReportController.SysInfo.Nengo, 1, (int)ReportController.SysInfo.ZaikoYMDDate) + " " + ReportController.SysInfo.ZaikoYMDTime.ToString("{0:00}:{1:00}");

            // These three setters read CurrentCondition and SysInfo and write into the ColKey3
            // head cell, the tree title and the ColKey3 foot cell, so they rely on the columns
            // InitializeView creates already being present.
            SetHeaderTitle(); // 分類見出し文字
            SetTreeViewTitle();  // ツリーの見出し文字
            SetFooterTitle();   // フッター文字

            // フッターの文字高さ
            PelrinixInquiryTable.ViewMain.FootTextHeight = 1.0F;
        }

        /// <summary>
        /// フォームに属する表示要素中の、列単位のデータ集合「列単位データソース」の内容を構築して反映します。 
        /// </summary>
        /// <remarks>
        /// ヘッダ、データ行、フッタの種類ごとの構成要素クラスを生成し、列集合へ追加します。
        /// </remarks>
        protected override void InitializeView()
        {
            // Base setup runs first; every column below is then appended to the head, body and
            // foot sets after whatever the base leaves there.
            base.InitializeView();

            // ビューフォームのコラムへキーコード領域をセット
            TormetoColumn headData_ColKey3 = new TormetoColumn("ColKey3");                              // SA400ヘッダキーコード
            // The key column heading starts empty; SetHeaderTitle later writes product, key 3 or
            // warehouse naming into this Key3 cell depending on the order and the stock management
            // setting.
            TormetoCell headData_Key3 = CreateCellFixText("Key3", string.Empty);
            headData_ColKey3.Cells.Add(headData_Key3);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(headData_ColKey3);

            // 繰越在庫
            TormetoColumn headData_ColKurikoshiZaiko = new TormetoColumn("ColKurikoshiZaiko");          // SA400ヘッダ繰越在庫列
            // Each heading column uses the same column name as its body and foot partner, because
            // SetColWidths and PutColWidths look columns up by that one name in all three sets and
            // give all three the same width.
            TormetoCell headData_ColKurikoshiZaiko0 = CreateCellFixText("KurikoshiZaiko", "繰越在庫");
            headData_ColKurikoshiZaiko.Cells.Add(headData_ColKurikoshiZaiko0);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(headData_ColKurikoshiZaiko);

            // 入荷数
            TormetoColumn headData_ColNyukasu = new TormetoColumn("ColNyukasu");                        // SA400ヘッダ入荷数
            TormetoCell headData_ColNyukasu0 = CreateCellFixText("Nyukasu", "入荷数");
            headData_ColNyukasu.Cells.Add(headData_ColNyukasu0);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(headData_ColNyukasu);

            // 出荷数
            TormetoColumn headData_ColSyukasu = new TormetoColumn("ColSyukasu");                        // SA400ヘッダ出荷数
            TormetoCell headData_ColSyukasu0 = CreateCellFixText("Syukasu", "出荷数");
            headData_ColSyukasu.Cells.Add(headData_ColSyukasu0);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(headData_ColSyukasu);

            // 現品数
            TormetoColumn headData_ColGenpinsu = new TormetoColumn("ColGenpinsu");                      // SA400ヘッダ現品数
            TormetoCell headData_ColGenpinsu0 = CreateCellFixText("Genpinsu", "現品数");
            headData_ColGenpinsu.Cells.Add(headData_ColGenpinsu0);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(headData_ColGenpinsu);

            // 仮出荷残
            TormetoColumn headData_ColKariSyukaZansu = new TormetoColumn("ColKariSyukaZansu");          // SA400ヘッダ仮出荷残
            TormetoCell headData_ColKariSyukaZansu0 = CreateCellFixText("KariSyukaZansu", "仮出荷残");
            headData_ColKariSyukaZansu.Cells.Add(headData_ColKariSyukaZansu0);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(headData_ColKariSyukaZansu);

            // 在庫数
            TormetoColumn headData_ColZaikosu = new TormetoColumn("ColZaikosu");                        // SA400ヘッダ在庫数
            TormetoCell headData_ColZaikosu0 = CreateCellFixText("Zaikosu", "在庫数");
            headData_ColZaikosu.Cells.Add(headData_ColZaikosu0);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(headData_ColZaikosu);

            // 評価単価
            TormetoColumn headData_ColHyokaTanka = new TormetoColumn("ColHyokaTanka");                  // SA400ヘッダ評価単価
            TormetoCell headData_ColHyokaTanka0 = CreateCellFixText("HyokaTanka", "評価単価");
            headData_ColHyokaTanka.Cells.Add(headData_ColHyokaTanka0);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(headData_ColHyokaTanka);

            // 在庫金額
            TormetoColumn headData_ColZaikoKingaku = new TormetoColumn("ColZaikoKingaku");              // SA400ヘッダ在庫金額
            TormetoCell headData_ColZaikoKingaku0 = CreateCellFixText("ZaikoKingaku", "在庫金額");
            headData_ColZaikoKingaku.Cells.Add(headData_ColZaikoKingaku0);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(headData_ColZaikoKingaku);

            // 発注残数
            TormetoColumn headData_ColHachuZansu = new TormetoColumn("ColHachuZansu");                  // SA400ヘッダ発注残数
            TormetoCell headData_ColHachuZansu0 = CreateCellFixText("HachuZansu", "発注残数");
            headData_ColHachuZansu.Cells.Add(headData_ColHachuZansu0);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(headData_ColHachuZansu);

            // 受注残数
            TormetoColumn headData_ColJuchuZansu = new TormetoColumn("ColJuchuZansu");                  // SA400ヘッダ受注残数
            TormetoCell headData_ColJuchuZansu0 = CreateCellFixText("JuchuZansu", "受注残数");
            headData_ColJuchuZansu.Cells.Add(headData_ColJuchuZansu0);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(headData_ColJuchuZansu);

            // 在庫月数
            TormetoColumn headData_ColZaikoTsukisu = new TormetoColumn("ColZaikoTsukisu");              // SA400ヘッダ在庫月数
            // The heading text is the short 月数 while the column and cell keep the ZaikoTsukisu
            // name matched by ViewMain_DemandCellData and GetRowCopyData.
            TormetoCell headData_ColZaikoTsukisu0 = CreateCellFixText("ZaikoTsukisu", "月数");
            headData_ColZaikoTsukisu.Cells.Add(headData_ColZaikoTsukisu0);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(headData_ColZaikoTsukisu);

            // ロケーションNo
            TormetoColumn headData_ColLocationNo = new TormetoColumn("ColLocationNo");                  // SA400ヘッダロケーション番号
            // Only the cell name LocationNo is matched by code elsewhere; the heading text itself
            // can change freely.
            TormetoCell headData_ColLocationNo0 = CreateCellFixText("LocationNo", "ﾛｹｰｼｮﾝNo");

            headData_ColLocationNo.Cells.Add(headData_ColLocationNo0);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(headData_ColLocationNo);

            // ヘッダ列の幅変更を設定
            SetUserResize(PelrinixInquiryTable.ViewMain.HeadColumns);

            // ビューフォームのデータ項目へデータをセット
            TormetoColumn bodyData_ColKey3 = new TormetoColumn("ColKey3");                   // SA400明細キーコード
            // Body cells are named exactly as the args.Name values tested in
            // ViewMain_DemandCellData and the cases in GetRowCopyData; renaming one here without
            // those leaves its cells blank and its copied text unconverted.
            TormetoCell bodyData_Key3 = CreateCellText("Key3");
            bodyData_ColKey3.Cells.Add(bodyData_Key3);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(bodyData_ColKey3);

            // 繰越在庫
            TormetoColumn bodyData_ColKurikoshiZaiko = new TormetoColumn("ColKurikoshiZaiko"); // SA400明細繰越在庫
            // ViewMain_DemandCellData hands this cell a string already formatted by
            // ClTool.GetDisplayString with the row's MaxSuryoKeta digit setting, so the cell shows
            // text, not a raw decimal.
            TormetoCell bodyData_KurikoshiZaiko = CreateCellNumber("KurikoshiZaiko");
            bodyData_ColKurikoshiZaiko.Cells.Add(bodyData_KurikoshiZaiko);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(bodyData_ColKurikoshiZaiko);

            // 入荷数
            TormetoColumn bodyData_ColNyukasu = new TormetoColumn("ColNyukasu");               // SA400明細入荷数
            TormetoCell bodyData_Nyukasu = CreateCellNumber("Nyukasu");
            bodyData_ColNyukasu.Cells.Add(bodyData_Nyukasu);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(bodyData_ColNyukasu);

            // 出荷数
            TormetoColumn bodyData_ColSyukasu = new TormetoColumn("ColSyukasu");               // SA400明細出荷数
            TormetoCell bodyData_Syukasu = CreateCellNumber("Syukasu");
            bodyData_ColSyukasu.Cells.Add(bodyData_Syukasu);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(bodyData_ColSyukasu);

            // 現品数
            TormetoColumn bodyData_ColGenpinsu = new TormetoColumn("ColGenpinsu");             // SA400明細現品数
            TormetoCell bodyData_Genpinsu = CreateCellNumber("Genpinsu");
            bodyData_ColGenpinsu.Cells.Add(bodyData_Genpinsu);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(bodyData_ColGenpinsu);

            // 仮出荷残
            TormetoColumn bodyData_ColKariSyukaZansu = new TormetoColumn("ColKariSyukaZansu"); // SA400明細仮出荷残
            TormetoCell bodyData_KariSyukaZansu = CreateCellNumber("KariSyukaZansu");
            bodyData_ColKariSyukaZansu.Cells.Add(bodyData_KariSyukaZansu);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(bodyData_ColKariSyukaZansu);

            // 在庫数
            TormetoColumn bodyData_ColZaikosu = new TormetoColumn("ColZaikosu");               // SA400明細在庫数
            TormetoCell bodyData_Zaikosu = CreateCellNumber("Zaikosu");
            bodyData_ColZaikosu.Cells.Add(bodyData_Zaikosu);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(bodyData_ColZaikosu);

            // 評価単価
            TormetoColumn bodyData_ColHyokaTanka = new TormetoColumn("ColHyokaTanka");         // SA400明細評価単価
            TormetoCell bodyData_HyokaTanka = CreateCellNumber("HyokaTanka");
            bodyData_ColHyokaTanka.Cells.Add(bodyData_HyokaTanka);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(bodyData_ColHyokaTanka);

            // 在庫金額
            TormetoColumn bodyData_ColZaikoKingaku = new TormetoColumn("ColZaikoKingaku");     // SA400明細在庫金額
            TormetoCell bodyData_ZaikoKingaku = CreateCellNumber("ZaikoKingaku");
            bodyData_ColZaikoKingaku.Cells.Add(bodyData_ZaikoKingaku);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(bodyData_ColZaikoKingaku);

            // 発注残数
            TormetoColumn bodyData_ColHachuZansu = new TormetoColumn("ColHachuZansu");         // SA400明細発注残数
            TormetoCell bodyData_HachuZansu = CreateCellNumber("HachuZansu");
            bodyData_ColHachuZansu.Cells.Add(bodyData_HachuZansu);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(bodyData_ColHachuZansu);

            // 受注残数
            TormetoColumn bodyData_ColJuchuZansu = new TormetoColumn("ColJuchuZansu");         // SA400明細受注残数
            TormetoCell bodyData_JuchuZansu = CreateCellNumber("JuchuZansu");
            bodyData_ColJuchuZansu.Cells.Add(bodyData_JuchuZansu);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(bodyData_ColJuchuZansu);

            // 在庫月数
            TormetoColumn bodyData_ColZaikoTsukisu = new TormetoColumn("ColZaikoTsukisu");     // SA400明細在庫月数
            TormetoCell bodyData_ZaikoTsukisu = CreateCellNumber("ZaikoTsukisu");
            bodyData_ColZaikoTsukisu.Cells.Add(bodyData_ZaikoTsukisu);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(bodyData_ColZaikoTsukisu);

            // ロケーションNo
            TormetoColumn bodyData_ColLocationNo = new TormetoColumn("ColLocationNo");         // SA400明細ロケーションＮｏ
            // Location number is a text cell, filled only on product rows; every other row kind
            // leaves it blank.
            TormetoCell bodyData_LocationNo = CreateCellText("LocationNo");
            bodyData_ColLocationNo.Cells.Add(bodyData_LocationNo);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(bodyData_ColLocationNo);

            // 明細列の幅変更を設定
            SetUserResize(PelrinixInquiryTable.ViewMain.BodyColumns);

            // ビューフォームのフッターへ、合計欄の項目をセット
            TormetoColumn footData_ColKey3 = new TormetoColumn("ColKey3");                            // SA400フッタキーコード
            // Only the footer key column gets this style, built from the report title fore and
            // back colors, which sets the caption cell apart from the numeric totals beside it.
            footData_ColKey3.Style = new TormetoColumnStyle(TORMETO.Controls.DefaultLabelStyle.ReportTitleForeColor, TORMETO.Controls.DefaultLabelStyle.ReportTitleBackColor);

            // Caption starts empty and centered; SetFooterTitle later writes the total's label,
            // such as the warehouse total or the Key1 classification total.
            TormetoCell footData_FootCaption = CreateCellFixText("FootCaption", string.Empty, System.Drawing.StringAlignment.Center);

            footData_ColKey3.Cells.Add(footData_FootCaption);
            PelrinixInquiryTable.ViewMain.FootColumns.Add(footData_ColKey3);

            // 繰越在庫
            TormetoColumn footData_ColKurikoshiZaiko = new TormetoColumn("ColKurikoshiZaiko");          // SA400フッタ繰越在庫
            // Footer cells carry a Foot prefix so their names differ from the body cells;
            // SetFooterValue writes to them by these exact names through SetFootCellValue.
            TormetoCell footData_KurikoshiZaiko = CreateCellNumber("FootKurikoshiZaiko");
            footData_ColKurikoshiZaiko.Cells.Add(footData_KurikoshiZaiko);
            PelrinixInquiryTable.ViewMain.FootColumns.Add(footData_ColKurikoshiZaiko);

            // 入荷数
            TormetoColumn footData_ColNyukasu = new TormetoColumn("ColNyukasu");                        // SA400フッタ入荷数
            TormetoCell footData_Nyukasu = CreateCellNumber("FootNyukasu");
            footData_ColNyukasu.Cells.Add(footData_Nyukasu);
            PelrinixInquiryTable.ViewMain.FootColumns.Add(footData_ColNyukasu);

            // 出荷数
            TormetoColumn footData_ColSyukasu = new TormetoColumn("ColSyukasu");                        // SA400フッタ出荷数
            TormetoCell footData_Syukasu = CreateCellNumber("FootSyukasu");
            footData_ColSyukasu.Cells.Add(footData_Syukasu);
            PelrinixInquiryTable.ViewMain.FootColumns.Add(footData_ColSyukasu);

            // 現品数
            TormetoColumn footData_ColGenpinsu = new TormetoColumn("ColGenpinsu");                      // SA400フッタ現品数
            TormetoCell footData_Genpinsu = CreateCellNumber("FootGenpinsu");
            footData_ColGenpinsu.Cells.Add(footData_Genpinsu);
            PelrinixInquiryTable.ViewMain.FootColumns.Add(footData_ColGenpinsu);

            // 仮出荷残
            TormetoColumn footData_ColKariSyukaZansu = new TormetoColumn("ColKariSyukaZansu");          // SA400フッタ仮出荷残
            TormetoCell footData_KariSyukaZansu = CreateCellNumber("FootKariSyukaZansu");
            footData_ColKariSyukaZansu.Cells.Add(footData_KariSyukaZansu);
            PelrinixInquiryTable.ViewMain.FootColumns.Add(footData_ColKariSyukaZansu);

            // 在庫数
            TormetoColumn footData_ColZaikosu = new TormetoColumn("ColZaikosu");                        // SA400フッタ在庫数
            TormetoCell footData_Zaikosu = CreateCellNumber("FootZaikosu");
            footData_ColZaikosu.Cells.Add(footData_Zaikosu);
            PelrinixInquiryTable.ViewMain.FootColumns.Add(footData_ColZaikosu);

            // 評価単価
            TormetoColumn footData_ColHyokaTanka = new TormetoColumn("ColHyokaTanka");                  // SA400フッタ評価単価
            TormetoCell footData_HyokaTanka = CreateCellNumber("FootHyokaTanka");
            footData_ColHyokaTanka.Cells.Add(footData_HyokaTanka);
            PelrinixInquiryTable.ViewMain.FootColumns.Add(footData_ColHyokaTanka);

            // 在庫金額
            TormetoColumn footData_ColZaikoKingaku = new TormetoColumn("ColZaikoKingaku");              // SA400フッタ在庫金額
            TormetoCell footData_ZaikoKingaku = CreateCellNumber("FootZaikoKingaku");
            footData_ColZaikoKingaku.Cells.Add(footData_ZaikoKingaku);
            PelrinixInquiryTable.ViewMain.FootColumns.Add(footData_ColZaikoKingaku);

            // 発注残数
            TormetoColumn footData_ColHachuZansu = new TormetoColumn("ColHachuZansu");                  // SA400フッタ発注残数
            TormetoCell footData_HachuZansu = CreateCellNumber("FootHachuZansu");
            footData_ColHachuZansu.Cells.Add(footData_HachuZansu);
            PelrinixInquiryTable.ViewMain.FootColumns.Add(footData_ColHachuZansu);

            // 受注残数
            TormetoColumn footData_ColJuchuZansu = new TormetoColumn("ColJuchuZansu");                  // SA400フッタ受注残数
            TormetoCell footData_JuchuZansu = CreateCellNumber("FootJuchuZansu");
            footData_ColJuchuZansu.Cells.Add(footData_JuchuZansu);
            PelrinixInquiryTable.ViewMain.FootColumns.Add(footData_ColJuchuZansu);

            // 在庫月数
            TormetoColumn footData_ColZaikoTsukisu = new TormetoColumn("ColZaikoTsukisu");              // SA400フッタ在庫月数
            TormetoCell footData_ZaikoTsukisu = CreateCellNumber("FootZaikoTsukisu");
            footData_ColZaikoTsukisu.Cells.Add(footData_ZaikoTsukisu);
            PelrinixInquiryTable.ViewMain.FootColumns.Add(footData_ColZaikoTsukisu);

            // ロケーションNo
            TormetoColumn footData_ColLocationNo = new TormetoColumn("ColLocationNo");                  // SA400フッタロケーション番号
            TormetoCell footData_LocationNo = CreateCellText("FootLocationNo");
            footData_ColLocationNo.Cells.Add(footData_LocationNo);
            PelrinixInquiryTable.ViewMain.FootColumns.Add(footData_ColLocationNo);

            // フッター列の幅変更を設定
            SetUserResize(PelrinixInquiryTable.ViewMain.FootColumns);
        }

        /// <summary>
        /// 画面の列幅を項目情報に保持します。
        /// </summary>
        protected override void PutColWidths()
        {
            // Copies the widths currently on screen back into the stored items; OnOutputSettings
            // calls this before the dialog opens and SetColWidths applies the stored widths again
            // after it closes.
            foreach (KomokuItem item in ReportController.KomokuColumnList)
            {
                // Items naming a regular column take its header width. Items with no such column
                // are matched by name instead: the Key3 item in warehouse order and the SokoKey
                // item in classification order both own the shared ColKey3 width, because that
                // column shows whichever of the two the order puts there.
                if (PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName] != null)
                {
                    // Zero means SetColWidths hid the column because its item is not printed, so
                    // the stored width is kept; recording zero would leave the column invisible
                    // when the item is switched back on.
                    if (PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName].TextWidth != 0)
                        item.ColumnWidth = PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName].TextWidth;
                }
                else if ((item.Name == KomokuEdit.GetKeyName(ReportController.CurrentCondition.Key3)) && (ReportController.CurrentCondition.Order == Order.Soko))
                {
                    // キー３の説明列を設定
                    item.ColumnWidth = PelrinixInquiryTable.ViewMain.HeadColumns["ColKey3"].TextWidth;
                }
                else if ((item.Name == "SokoKey") && (ReportController.CurrentCondition.Order == Order.Bunrui))
                {
                    // 倉庫の説明列を設定
                    item.ColumnWidth = PelrinixInquiryTable.ViewMain.HeadColumns["ColKey3"].TextWidth;
                }
                else if (item.Name == "TreeView")
                {
                    // The tree item stores the splitter position between tree and grid, so a
                    // splitter at 200 is stored as 200 and restored as 200 by SetColWidths.
                    item.ColumnWidth = PelrinixInquiryTable.SplitterDistance;
                }
            }
        }

        /// <summary>
        /// 保持している列幅を画面に反映します。
        /// </summary>
        protected override void SetColWidths()
        {
            // Reverse of PutColWidths: each stored width goes to the head, body and foot column of
            // the same name, and the ColKey3 and splitter items follow the same order-based
            // matching.
            foreach (KomokuItem item in ReportController.KomokuColumnList)
            {
                // 通常列に設定されている幅を見る
                if (PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName] != null)
                {
                    // Body and foot lookups have no null check of their own; they rely on
                    // InitializeView creating the same thirteen names in all three sets, so a
                    // column added to only one set would break here.
                    PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName].TextWidth = item.ColumnWidth;
                    PelrinixInquiryTable.ViewMain.BodyColumns[item.ColumnName].TextWidth = item.ColumnWidth;
                    PelrinixInquiryTable.ViewMain.FootColumns[item.ColumnName].TextWidth = item.ColumnWidth;
                }
                else if ((item.Name == KomokuEdit.GetKeyName(ReportController.CurrentCondition.Key3)) && (ReportController.CurrentCondition.Order == Order.Soko))
                {
                    // キー３の説明列を設定
                    PelrinixInquiryTable.ViewMain.HeadColumns["ColKey3"].TextWidth = item.ColumnWidth;
                    PelrinixInquiryTable.ViewMain.BodyColumns["ColKey3"].TextWidth = item.ColumnWidth;
                    PelrinixInquiryTable.ViewMain.FootColumns["ColKey3"].TextWidth = item.ColumnWidth;
                }
                else if ((item.Name == "SokoKey") && (ReportController.CurrentCondition.Order == Order.Bunrui))
                {
                    // 倉庫の説明列を設定
                    PelrinixInquiryTable.ViewMain.HeadColumns["ColKey3"].TextWidth = item.ColumnWidth;
                    PelrinixInquiryTable.ViewMain.BodyColumns["ColKey3"].TextWidth = item.ColumnWidth;
                    PelrinixInquiryTable.ViewMain.FootColumns["ColKey3"].TextWidth = item.ColumnWidth;
                }
                else if (item.Name == "TreeView")
                {
                    // The stored width is cast to int, dropping any fraction, because the splitter
                    // position is an integer.
                    PelrinixInquiryTable.SplitterDistance = (int)item.ColumnWidth;
                }
            }

            // The tree is shown only when CheckGoto is true, that is when rows are split by
            // warehouse or classification totals and a group must be picked to see its rows.
            PelrinixInquiryTable.TreeViewVisible = CheckGoto();

            // 印字対象外の項目は列幅を0に変更する
            if (ReportController.CurrentCondition.IsKariSyukaZansu == false)
            {
                // Hiding runs after the restore loop so a stored width cannot reopen a column the
                // current condition leaves out; widths are set to zero rather than columns
                // removed, so all thirteen names stay valid for every later lookup.
                PelrinixInquiryTable.ViewMain.HeadColumns["ColKariSyukaZansu"].TextWidth = 0;
                PelrinixInquiryTable.ViewMain.BodyColumns["ColKariSyukaZansu"].TextWidth = 0;
                PelrinixInquiryTable.ViewMain.FootColumns["ColKariSyukaZansu"].TextWidth = 0;
            }

            // Unit price needs both the product item print flag and its own flag; either one false
            // hides it, e.g. InjiSyohinKomoku true with IsHyokaTanka false still gives width 0 in
            // all three sets.
            if ((ReportController.CurrentCondition.InjiSyohinKomoku == false) || (ReportController.CurrentCondition.IsHyokaTanka == false))
            {
                PelrinixInquiryTable.ViewMain.HeadColumns["ColHyokaTanka"].TextWidth = 0;
                PelrinixInquiryTable.ViewMain.BodyColumns["ColHyokaTanka"].TextWidth = 0;
                PelrinixInquiryTable.ViewMain.FootColumns["ColHyokaTanka"].TextWidth = 0;
            }

            if (ReportController.CurrentCondition.IsHachuZansu == false)
            {
                PelrinixInquiryTable.ViewMain.HeadColumns["ColHachuZansu"].TextWidth = 0;
                PelrinixInquiryTable.ViewMain.BodyColumns["ColHachuZansu"].TextWidth = 0;
                PelrinixInquiryTable.ViewMain.FootColumns["ColHachuZansu"].TextWidth = 0;
            }

            if (ReportController.CurrentCondition.IsJuchuZansu == false)
            {
                PelrinixInquiryTable.ViewMain.HeadColumns["ColJuchuZansu"].TextWidth = 0;
                PelrinixInquiryTable.ViewMain.BodyColumns["ColJuchuZansu"].TextWidth = 0;
                PelrinixInquiryTable.ViewMain.FootColumns["ColJuchuZansu"].TextWidth = 0;
            }

            if (ReportController.CurrentCondition.IsZaikoTsukisu == false)
            {
                PelrinixInquiryTable.ViewMain.HeadColumns["ColZaikoTsukisu"].TextWidth = 0;
                PelrinixInquiryTable.ViewMain.BodyColumns["ColZaikoTsukisu"].TextWidth = 0;
                PelrinixInquiryTable.ViewMain.FootColumns["ColZaikoTsukisu"].TextWidth = 0;
            }

            // Location follows the same two-flag rule as unit price: InjiLocationNo and
            // IsLocationNo must both be true to keep the column visible.
            if ((ReportController.CurrentCondition.InjiLocationNo == false) || (ReportController.CurrentCondition.IsLocationNo == false))
            {
                PelrinixInquiryTable.ViewMain.HeadColumns["ColLocationNo"].TextWidth = 0;
                PelrinixInquiryTable.ViewMain.BodyColumns["ColLocationNo"].TextWidth = 0;
                PelrinixInquiryTable.ViewMain.FootColumns["ColLocationNo"].TextWidth = 0;
            }
        }

        #region メソッド定義

        /// <summary>
        /// キー列の見出し文字列を取得して指定します。
        /// </summary>
        private void SetHeaderTitle()
        {
            // Stays empty when stock management is on and the order is neither warehouse nor
            // classification, which leaves the heading blank.
            string headRe = string.Empty;

            // These conditions match the product-row branch in ViewMain_DemandCellData, so the
            // heading always names what that branch writes into the Key3 cell: the key 3 item
            // here, or the warehouse in classification order below.
            if ((ReportController.SysInfo.ZaikoKanri == RevOnOffType.Off) || (ReportController.CurrentCondition.Order == Order.Soko))
            {
                // Product gets the fixed text 商品; any other key 3 item uses the name SysInfo holds
                // for it.
                headRe = (ReportController.CurrentCondition.Key3 == KomokuID.Syohin) ? "商品" : ReportController.SysInfo.GetName(ReportController.CurrentCondition.Key3, false);
            }
            else if (ReportController.CurrentCondition.Order == Order.Bunrui)
            {
                headRe = ReportController.SysInfo.GetName(KomokuID.SokoCode, false);
            }

            PelrinixInquiryTable.ViewMain.HeadColumns["ColKey3"].Cells["Key3"].CellStyle.FixText = headRe;
        }

        /// <summary>
        /// ツリーの見出し文字列を取得して指定します。
        /// </summary>
        private void SetTreeViewTitle()
        {
            // Empty unless stock management is on; with it off the tree title is blank, and the
            // tree is hidden anyway because CheckGoto returns false.
            string box = string.Empty;

            if (ReportController.SysInfo.ZaikoKanri == RevOnOffType.On)
            {
                if (ReportController.CurrentCondition.Order == Order.Soko)
                {
                    // Warehouse order titles the tree with the warehouse name; every other order
                    // uses the Key1 item's name, matching how UpdateRowCount edits the node
                    // captions.
                    box = ReportController.SysInfo.GetName(KomokuID.SokoCode, false);
                }
                else
                {
                    box = ReportController.SysInfo.GetName(ReportController.CurrentCondition.Key1, false);
                }
            }

            PelrinixInquiryTable.TreeViewTitle = box;
        }

        /// <summary>
        /// フッター表示欄を取得して反映する処理を行います。
        /// </summary>
        private void SetFooterRecord()
        {
            // 見出し文字
            SetFooterTitle();

            // List.Find returns the first Sum row or null when there is none; in tree mode the
            // list holds only the selected group, so its own Sum row supplies the totals, and null
            // makes SetFooterValue leave the numbers unchanged.
            BESA400 runEntity = m_DisplayEntity.Find(entity => entity.DataKubun == BESA400.DataKubunType.Sum);

            //  見出し以外のFooter情報部を設定
            SetFooterValue(runEntity);
        }

        /// <summary>
        /// フッター表示欄の見出し文字列を取得し反映します。
        /// </summary>
        private void SetFooterTitle()
        {
            // Stays empty when stock management is on and the order is neither warehouse nor
            // classification.
            string footerString = string.Empty;

            if (ReportController.SysInfo.ZaikoKanri == RevOnOffType.On)
            {
                if (ReportController.CurrentCondition.Order == Order.Soko)
                {
                    // Across all warehouses the total is labelled as a warehouse total; any other
                    // calculation type gets the plain grand total label.
                    if (ReportController.CurrentCondition.CalcType == SokoCalcType.AllSoko)
                    {
                        footerString = "倉  庫    計";
                    }
                    else
                    {
                        footerString = "合        計";
                    }
                }
                else if (ReportController.CurrentCondition.Order == Order.Bunrui)
                {
                    // Classification order labels the total with the edited Key1 classification
                    // name followed by 計.
                    footerString = KomokuEdit.EditBunruiId(ReportController.CurrentCondition.Key1, ReportController.SysInfo, true) + "計";
                }
            }
            else
            {
                footerString = "合        計";
            }

            PelrinixInquiryTable.ViewMain.FootColumns["ColKey3"].Cells["FootCaption"].CellStyle.FixText = footerString;
        }

        /// <summary>
        /// フッター見出し文字以外の情報を設定する処理をいたします。
        /// </summary>
        /// <param name="entity">情報が格納されたオブジェクト</param>
        private void SetFooterValue(BESA400 entity)
        {
            // No Sum row in the shown list means there are no totals to write; the caption has
            // already been set by SetFooterRecord.
            if (entity == null)
            {
                return;
            }

            // 表示用データ作成
            string workKurikoshiZaiko, workNyukasu, workSyukasu, workGenpinsu, workKariSyukasu, workZaikosu, workZaikoKingaku, workHachuZansu, workJuchuZansu, workZaikotukisu;

            // Quantities use the same MaxSuryoKeta digit setting and Suryo edit type as the body
            // cells, so totals and details share one format.
            workKurikoshiZaiko = ClTool.GetDisplayString(entity.KurikoshiZaiko, entity.MaxSuryoKeta, NumericEditType.Suryo, false, false);
            workNyukasu = ClTool.GetDisplayString(entity.Nyukasu, entity.MaxSuryoKeta, NumericEditType.Suryo, false, false);
            workSyukasu = ClTool.GetDisplayString(entity.Syukasu, entity.MaxSuryoKeta, NumericEditType.Suryo, false, false);
            workGenpinsu = ClTool.GetDisplayString(entity.Genpinsu, entity.MaxSuryoKeta, NumericEditType.Suryo, false, false);
            workKariSyukasu = ClTool.GetDisplayString(entity.KariSyukasu, entity.MaxSuryoKeta, NumericEditType.Suryo, false, false);
            workZaikosu = ClTool.GetDisplayString(entity.Zaikosu, entity.MaxSuryoKeta, NumericEditType.Suryo, false, false);
            // Amount always uses Digit.Zero with the Kingaku edit type, exactly as the body
            // ZaikoKingaku cell does.
            workZaikoKingaku = ClTool.GetDisplayString(entity.ZaikoKingaku, Digit.Zero, NumericEditType.Kingaku, false, false);
            workHachuZansu = ClTool.GetDisplayString(entity.HachuZansu, entity.MaxSuryoKeta, NumericEditType.Suryo, false, false);
            workJuchuZansu = ClTool.GetDisplayString(entity.JuchuZansu, entity.MaxSuryoKeta, NumericEditType.Suryo, false, false);

            // Months go through EditTsuki, giving the same one-decimal, six-wide text as the body
            // cells.
            workZaikotukisu = EditTsuki(entity.ZaikoTsukisu);

            // Each name must match a Foot cell created in InitializeView for its value to appear.
            PelrinixInquiryTable.ViewMain.SetFootCellValue("FootKurikoshiZaiko", workKurikoshiZaiko);
            PelrinixInquiryTable.ViewMain.SetFootCellValue("FootNyukasu", workNyukasu);
            PelrinixInquiryTable.ViewMain.SetFootCellValue("FootSyukasu", workSyukasu);
            PelrinixInquiryTable.ViewMain.SetFootCellValue("FootGenpinsu", workGenpinsu);
            PelrinixInquiryTable.ViewMain.SetFootCellValue("FootKariSyukaZansu", workKariSyukasu);
            PelrinixInquiryTable.ViewMain.SetFootCellValue("FootZaikosu", workZaikosu);
            PelrinixInquiryTable.ViewMain.SetFootCellValue("FootZaikoKingaku", workZaikoKingaku);
            PelrinixInquiryTable.ViewMain.SetFootCellValue("FootHachuZansu", workHachuZansu);
            PelrinixInquiryTable.ViewMain.SetFootCellValue("FootJuchuZansu", workJuchuZansu);
            PelrinixInquiryTable.ViewMain.SetFootCellValue("FootZaikoTsukisu", workZaikotukisu);
        }


        /// <summary>
        /// 明細欄を参照して表示を見直す処理を行います。
        /// </summary>
        private void UpdateViewData()
        {
            // Shown rows, grid rows and row count are all reset before refilling, so rows from a
            // previous tree node or an earlier condition cannot linger.
            m_DisplayEntity.Clear();
            PelrinixInquiryTable.ViewMain.Rows.Clear();
            PelrinixInquiryTable.ViewMain.DataRowCount = 0;

            // 倉庫計および分類１計の場合
            if (CheckGoto() == true)
            {
                // Tree mode keeps only rows whose Key1Code equals the selected node's Tag, which
                // UpdateRowCount sets to that same Key1Code; the group's Sum rows carry the code
                // too, so they stay in the list and feed the footer.
                m_DisplayEntity.AddRange(this.ViewDocument.ReportResult.Where(be => be.Key1Code == (string)TreeViewSelectedNode.Tag).ToList());
            }
            // その他の場合
            else
            {
                // Without the tree every result row is shown, in ReportResult order.
                m_DisplayEntity.AddRange(this.ViewDocument.ReportResult);
            }

            if (m_DisplayEntity.Count > 0)
            {
                // The grid is told one row fewer than the list holds, e.g. 10 entries give
                // DataRowCount 9; an empty list keeps the 0 set during the reset.
                PelrinixInquiryTable.ViewMain.DataRowCount = m_DisplayEntity.Count - 1;
            }

            // The count shown here covers product rows only, not every entry in the list.
            UpdateMeisaisu();

            // Scrolling and redrawing come after the list and row count are in place, since each
            // cell value is read from m_DisplayEntity by RowIndex.
            PelrinixInquiryTable.ViewMain.ScrollVertical(false, ScrollChangeType.VScrollLargeChange);
            PelrinixInquiryTable.ViewMain.UpdateView();

            SetFooterRecord();
        }

        /// <summary>
        /// (明細)値を保持するオブジェクトを取得、書き換えます。
        /// </summary>
        /// <param name="sender"><see cref="SpreadView.DemandCellData"/>のsender</param>
        /// <param name="args">各コントロールに格納するデータ</param>
        protected override void ViewMain_DemandCellData(object sender, DemandCellEventArgs args)
        {
            BESA400 entity = new BESA400();
            TormetoRowCell rowCell = new TormetoRowCell(args.Name);
            // RowIndex indexes m_DisplayEntity directly, so the grid's row order is exactly the
            // list's order.
            entity = m_DisplayEntity[args.RowIndex];

            // 合計情報は明細に記入せず、集計フィールドに記入する
            if (entity.DataKubun == BESA400.DataKubunType.Sum)
            {
                return;
            }

            if (args.Name == "Key3")
            {
                #region ■Key3の処理
                // Only the Key3 cell receives a row cell, which lets the Key1 total row below set
                // centered alignment for its Key3 text.
                args.RowCell = rowCell;

                // コード表示時は商品コード桁数 + 2 桁、それ以外は 4 桁の字下げをする
                string keyCode = (ReportController.CurrentCondition.IsScd) ? new string(' ', ReportController.SysInfo.SyohinKeta + 2) : new string(' ', 4);

                switch (entity.DataKubun)
                {
                    // Classification heading rows show ■ followed by the Key2 code and its two
                    // names as edited by KomokuEdit.EditCode.
                    case BESA400.DataKubunType.Bunrui:             // 分類見出し行
                        args.NewValue = "■" + KomokuEdit.EditCode(ReportController.CurrentCondition.Key2, ReportController.SysInfo, entity.Key2Code, entity.Key2Mei1, entity.Key2Mei2);
                        break;

                    case BESA400.DataKubunType.Key1Sum:            // キー１計行
                        args.RowCell.CellStyle.Alignment = Drawing.StringAlignment.Center;
                        // Total rows read as 【name計】, with the name edited from the Key2
                        // classification item by EditBunruiId.
                        args.NewValue = "【" + KomokuEdit.EditBunruiId(ReportController.CurrentCondition.Key2, ReportController.SysInfo, true) + "計】";
                        break;

                    case BESA400.DataKubunType.SyohinMei2:         // 商品名２行
                        // Detail lines under a product are indented by keyCode, e.g. with IsScd on
                        // and SyohinKeta 8 the second product name starts after 10 spaces; with
                        // IsScd off it always starts after 4.
                        args.NewValue = keyCode + entity.SyohinMei2;
                        break;

                    case BESA400.DataKubunType.Kikaku:             // 規格・色・サイズ行
                        args.NewValue = keyCode + KomokuEdit.GetDisplayStringKikakuColorSize(entity.KikakuKataban, entity.Color, entity.Size, ReportController.CurrentCondition);
                        break;

                    case BESA400.DataKubunType.Syohin:             // 商品行
                        // Same test as SetHeaderTitle: with stock management off or in warehouse
                        // order the cell shows the key 3 item, while classification order shows
                        // the warehouse held in Key3Code and Key3Mei.
                        if ((ReportController.SysInfo.ZaikoKanri == RevOnOffType.Off) || (ReportController.CurrentCondition.Order == Order.Soko))
                        {
                            // A product key shows code plus name only when IsScd is on, otherwise
                            // the name alone; any other key 3 item always shows code and name.
                            if (ReportController.CurrentCondition.Key3 == KomokuID.Syohin)
                                args.NewValue = ReportController.CurrentCondition.IsScd ? KomokuEdit.EditCode(ReportController.CurrentCondition.Key3, ReportController.SysInfo, entity.Key3Code, entity.Key3Mei) : entity.Key3Mei;
                            else
                                args.NewValue = KomokuEdit.EditCode(ReportController.CurrentCondition.Key3, ReportController.SysInfo, entity.Key3Code, entity.Key3Mei);
                        }
                        // 分類計の場合は倉庫を表示する
                        else if (ReportController.CurrentCondition.Order == Order.Bunrui)
                        {
                            args.NewValue = KomokuEdit.EditCode(KomokuID.SokoCode, ReportController.SysInfo, entity.Key3Code, entity.Key3Mei);
                        }

                        break;

                    // Any other row kind gets no text in the Key3 cell.
                    default:

                        break;
                }
                #endregion
            }
            else
            {
                // ヘッダ部を書き込む行なら抜ける
                if (entity.DataKubun == BESA400.DataKubunType.Bunrui || entity.DataKubun == BESA400.DataKubunType.Kikaku || entity.DataKubun == BESA400.DataKubunType.SyohinMei2)
                {
                    // Classification, spec/color/size and second-name rows carry text only in
                    // Key3, so their numeric cells stay blank; Key1 total rows and product rows
                    // fall through to the numbers.
                    return;
                }
                // データの格納
                else if (args.Name == "KurikoshiZaiko")
                {
                    // 繰越在庫
                    args.NewValue = ClTool.GetDisplayString(entity.KurikoshiZaiko, entity.MaxSuryoKeta, NumericEditType.Suryo, false, false);
                }
                else if (args.Name == "Nyukasu")
                {
                    // 入荷数
                    args.NewValue = ClTool.GetDisplayString(entity.Nyukasu, entity.MaxSuryoKeta, NumericEditType.Suryo, false, false);
                }
                else if (args.Name == "Syukasu")
                {
                    args.NewValue = ClTool.GetDisplayString(entity.Syukasu, entity.MaxSuryoKeta, NumericEditType.Suryo, false, false);
                }
                else if (args.Name == "Genpinsu")
                {
                    args.NewValue = ClTool.GetDisplayString(entity.Genpinsu, entity.MaxSuryoKeta, NumericEditType.Suryo, false, false);
                }
                else if (args.Name == "KariSyukaZansu")
                {
                    args.NewValue = ClTool.GetDisplayString(entity.KariSyukasu, entity.MaxSuryoKeta, NumericEditType.Suryo, false, false);
                }
                else if (args.Name == "Zaikosu")
                {
                    args.NewValue = ClTool.GetDisplayString(entity.Zaikosu, entity.MaxSuryoKeta, NumericEditType.Suryo, false, false);
                }
                else if (args.Name == "HyokaTanka")
                {
                    // Unit price is written only on product rows; Key1 total rows leave it blank
                    // while still showing their other numbers.
                    if (entity.DataKubun == BESA400.DataKubunType.Syohin)
                    {
                        args.NewValue = ClTool.GetDisplayString(entity.HyokaTanka, entity.TankaKeta, NumericEditType.Tanka, false, false);
                    }
                }
                else if (args.Name == "ZaikoKingaku")
                {
                    // Amount uses Digit.Zero and the Kingaku type, not the row's quantity digit
                    // setting.
                    args.NewValue = ClTool.GetDisplayString(entity.ZaikoKingaku, Digit.Zero, NumericEditType.Kingaku, false, false);
                }
                else if (args.Name == "HachuZansu")
                {
                    args.NewValue = ClTool.GetDisplayString(entity.HachuZansu, entity.MaxSuryoKeta, NumericEditType.Suryo, false, false);
                }
                else if (args.Name == "JuchuZansu")
                {
                    args.NewValue = ClTool.GetDisplayString(entity.JuchuZansu, entity.MaxSuryoKeta, NumericEditType.Suryo, false, false);
                }
                else if (args.Name == "ZaikoTsukisu")
                {
                    args.NewValue = EditTsuki(entity.ZaikoTsukisu);
                }
                else if ((args.Name == "LocationNo") && (entity.DataKubun == BESA400.DataKubunType.Syohin))
                {
                    // Location is shown as stored, with no formatting, and only on product rows.
                    args.NewValue = entity.LocationNo;
                }
            }
        }

        /// <summary>
        /// 印字件数（データ件数）を更新いたします。
        /// </summary>
        protected override void UpdateRowCount()
        {
            // Shows the document's AddedRecordCount; UpdateMeisaisu later replaces this text with
            // the count of product rows in the shown list.
            RecordCount.Text = string.Format("{0}件", ViewDocument.AddedRecordCount);

            // Update asks the status bar to repaint straight away so the new count is visible
            // before the tree is rebuilt.
            StatusBar.Update();

            // ツリーのセットをする条件であれば
            if (CheckGoto() == true)
            {
                string valCode = string.Empty, valKey1Mei = string.Empty;

                // Nodes are rebuilt from scratch each time so the tree matches the current
                // ReportResult, for example after OnOutputSettings recreates the display rows.
                PelrinixInquiryTable.TreeView.Nodes.Clear();

                // One node per distinct Key1Code among the Sum rows; GroupBy keeps the order in
                // which each key first appears, so the tree follows ReportResult order.
                foreach (IGrouping<string, BESA400> items in this.ViewDocument.ReportResult.Where(be => be.DataKubun == BESA400.DataKubunType.Sum).GroupBy(be => be.Key1Code))
                {
                    // ツリーに同じキーがあるかみる
                    if (PelrinixInquiryTable.TreeView.Nodes.ContainsKeyOnBinary(items.Key) == false)
                    {
                        // The node caption uses the Key1Mei of the first Sum row in the group.
                        valKey1Mei = items.First().Key1Mei;

                        if (ReportController.CurrentCondition.Order == Order.Soko)
                        {
                            // Warehouse order edits the key as a warehouse code; other orders edit
                            // it as the Key1 item, matching the tree title set by
                            // SetTreeViewTitle.
                            valCode = KomokuEdit.EditCode(KomokuID.SokoCode, ReportController.SysInfo, items.Key, valKey1Mei);
                        }
                        else
                        {
                            valCode = KomokuEdit.EditCode(ReportController.CurrentCondition.Key1, ReportController.SysInfo, items.Key, valKey1Mei);
                        }

                        // Tag holds the raw Key1Code, which UpdateViewData compares with each
                        // row's Key1Code; the edited caption is for display only.
                        PelrinixInquiryTable.TreeView.Nodes.Add(items.Key, valCode).Tag = items.Key;
                    }
                }

                // 先頭のノードを選択
                if (0 < PelrinixInquiryTable.TreeView.Nodes.Count)
                {
                    // The first node becomes the selected group; rows for a selected node are
                    // loaded by UpdateViewData through MainForm_TreeViewAfterSelect.
                    this.TreeViewSelectedNode = PelrinixInquiryTable.TreeView.Nodes[0];
                }
            }
        }

        /// <summary>
        /// ツリーの選択が更新された時の処理です。
        /// </summary>
        /// <param name="sender">オブジェクト情報</param>
        /// <param name="args">イベント情報</param>
        protected override void MainForm_TreeViewAfterSelect(object sender, EventArgs args)
        {
            // Every tree selection rebuilds the shown rows, the product count and the footer for
            // the newly selected Key1Code.
            UpdateViewData();
        }

        /// <summary>
        /// 非同期実行が終了した時の処理を行います。
        /// </summary>
        /// <param name="cancel">帳票印刷中か判断する項目</param>
        /// <param name="viewDocument">明細クラス型をもつ</param>
        protected override void ViewCompleted(bool cancel, IViewDocument viewDocument)
        {
            // A completion for any document other than the one this form holds is ignored, so it
            // cannot overwrite the current view.
            if (viewDocument != this.ViewDocument)
            {
                return;
            }

            // The as-cast gives null for another type, but the equality check above already ties
            // the argument to this form's own document.
            ViewDocument qDoc = viewDocument as ViewDocument;

            // プログレスバーを非表示にする
            ProgressBarVisible = false;

            StatusMessage.Text = qDoc.Canceled ? "" : "";

            // A cancelled run stops here with the progress bar hidden, leaving the grid and count
            // as they were.
            if (qDoc.Canceled)
            {
                return;
            }

            // 対象データがない場合
            if (this.ViewDocument.ReportResult.Count == 0)
            {
                // The count text is cleared before the message so no stale number stays on screen,
                // and focus returns to ButtonCalc so the run can be started again.
                RecordCount.Text = string.Empty;

                TormetoMessageBox.ShowInformation(this, "対象データがありません。", this.ReportController.Caption);
                ButtonCalc.Focus();
                return;
            }

            // TabStop is turned on only once there is data to move through in the grid.
            PelrinixInquiryTable.ViewMain.TabStop = true;

            // ツリー表示が必要な場合はツリーにフォーカスを移す
            if (CheckGoto() == true)
            {
                // In tree mode only the count is refreshed here; the rows themselves appear when a
                // tree node is selected and UpdateViewData runs.
                UpdateMeisaisu();
                PelrinixInquiryTable.TreeView.Focus();
            }
            else
            {
                // Without the tree all rows are loaded at once and focus goes straight to the
                // grid.
                UpdateViewData();
                PelrinixInquiryTable.ViewMain.Focus();
            }
        }

        /// <summary>
        /// 帳票設定画面を起動して、OKボタンがクリックされた時のみ、
        /// 設定内容を画面に反映する。
        /// </summary>
        protected override void OnOutputSettings()
        {
            // 変更前の条件を保持
            BESA400Condition beforeCondition = ReportController.CurrentCondition.Clone();

            // 幅を保存
            PutColWidths();

            // OK以外で閉じられた場合は何もしない
            if (ReportController.ShowItemSelectDialog(this) != DialogResult.OK)
                return;

            // After OK, CurrentCondition holds the dialog's result; comparing it with the clone
            // taken before the dialog tells whether anything must be redisplayed.
            BESA400Condition currentCondition = ReportController.CurrentCondition;

            // 幅を戻す
            SetColWidths();
            // Widths, hidden columns and the key heading are reapplied even when nothing changed;
            // the footer caption is refreshed later through UpdateViewData only when the condition
            // differs.
            SetHeaderTitle();

            // 再表示が必要なものかみます
            if (!beforeCondition.Equals(currentCondition))
            {
                // changeScd holds whether IsSyohinMei2 changed; these four flags are the only
                // changes that rebuild the display rows from Result, while any other change just
                // redisplays the existing rows.
                bool changeScd = !(beforeCondition.IsSyohinMei2 == currentCondition.IsSyohinMei2);
                bool changeKikaku = !(beforeCondition.IsKikaku == currentCondition.IsKikaku);
                bool changeColor = !(beforeCondition.IsColor == currentCondition.IsColor);
                bool changeSize = !(beforeCondition.IsSize == currentCondition.IsSize);

                if (this.ViewDocument != null)
                {
                    // 商品名２・規格・色・サイズの表示が変わった場合は表示データを作り直す
                    if (changeKikaku || changeColor || changeSize || changeScd)
                    {
                        // ReportResult is cleared and refilled in place from the raw Result, so
                        // the document keeps the same list object; UpdateRowCount then rebuilds
                        // the tree from the new Sum rows.
                        this.ViewDocument.ReportResult.Clear();
                        this.ViewDocument.ReportResult.AddRange(ReportController.CreateDisplayData(this.ViewDocument.Result));

                        UpdateRowCount();
                    }

                    // Runs for any condition change, not only the four flags, so the rows, product
                    // count and footer are all redrawn under the new condition.
                    UpdateViewData();
                    PelrinixInquiryTable.ViewMain.Focus();
                }
            }
        }

        /// <summary>
        /// フォームのロードが発生した時の処理です。
        /// </summary>
        /// <param name="e">イベント引数</param>
        protected override void OnLoad(EventArgs e)
        {
            // Base load runs before the range slots are checked.
            base.OnLoad(e);

            // Each branch below returns at once, so only the first of Hani1, Hani2 and Hani3 found
            // holding SokoCode is set to NA.
            if (ReportController.SysInfo.ZaikoKanri == RevOnOffType.Off)
            {
                // 在庫管理しない場合、倉庫の範囲指定は解除する
                if (ReportController.CurrentCondition.Hani1 == KomokuID.SokoCode)
                {
                    ReportController.CurrentCondition.Hani1 = KomokuID.NA;
                    return;
                }
                if (ReportController.CurrentCondition.Hani2 == KomokuID.SokoCode)
                {
                    ReportController.CurrentCondition.Hani2 = KomokuID.NA;
                    return;
                }
                if (ReportController.CurrentCondition.Hani3 == KomokuID.SokoCode)
                {
                    ReportController.CurrentCondition.Hani3 = KomokuID.NA;
                    return;
                }
            }
        }

        /// <summary>
        /// コピー対象になる数値項目の文字列を、値の文字列に変換します。
        /// </summary>
        /// <param name="rowIndex">値を取得したい行番号</param>
        /// <param name="targetCellNames">対象セル名</param>
        /// <returns>処理が追加された値のリスト</returns>
        protected override List<string> GetRowCopyData(int rowIndex, List<string> targetCellNames)
        {
            // Starts from the base's display strings, one per target cell in the same order, and
            // swaps the numeric ones for value strings.
            List<string> copyStrings = base.GetRowCopyData(rowIndex, targetCellNames);
            BESA400 displayRow = new BESA400();

            // rowIndex indexes m_DisplayEntity, the same list the grid draws from, so the copied
            // values belong to the row on screen.
            displayRow = m_DisplayEntity[rowIndex];

            // numberCell keeps copyStrings and targetCellNames aligned; it advances for every
            // cell, converted or not.
            int numberCell = 0;

            foreach (string cellName in targetCellNames)
            {
                // Blank cells stay blank, so cells DemandCellData left empty are never turned into
                // numbers; e.g. unit price on a Key1 total row is still copied as empty.
                if (string.IsNullOrEmpty(copyStrings[numberCell].Trim()) == false)
                {
                    switch (cellName)
                    {
                        case "KurikoshiZaiko":
                            // Each value uses the same digit setting as its display formatting, so
                            // the copied precision matches what the cell shows.
                            copyStrings[numberCell] = ClTool.GetCopyValueString(displayRow.KurikoshiZaiko, displayRow.MaxSuryoKeta);
                            break;

                        case "Nyukasu":
                            copyStrings[numberCell] = ClTool.GetCopyValueString(displayRow.Nyukasu, displayRow.MaxSuryoKeta);
                            break;

                        case "Syukasu":
                            copyStrings[numberCell] = ClTool.GetCopyValueString(displayRow.Syukasu, displayRow.MaxSuryoKeta);
                            break;

                        case "Genpinsu":
                            copyStrings[numberCell] = ClTool.GetCopyValueString(displayRow.Genpinsu, displayRow.MaxSuryoKeta);
                            break;

                        case "KariSyukaZansu":
                            copyStrings[numberCell] = ClTool.GetCopyValueString(displayRow.KariSyukasu, displayRow.MaxSuryoKeta);
                            break;

                        case "Zaikosu":
                            copyStrings[numberCell] = ClTool.GetCopyValueString(displayRow.Zaikosu, displayRow.MaxSuryoKeta);
                            break;

                        case "HyokaTanka":
                            copyStrings[numberCell] = ClTool.GetCopyValueString(displayRow.HyokaTanka, displayRow.TankaKeta);
                            break;

                        case "ZaikoKingaku":
                            // Amount copies with Digit.Zero, matching its display.
                            copyStrings[numberCell] = ClTool.GetCopyValueString(displayRow.ZaikoKingaku, Digit.Zero);
                            break;

                        case "HachuZansu":
                            copyStrings[numberCell] = ClTool.GetCopyValueString(displayRow.HachuZansu, displayRow.MaxSuryoKeta);
                            break;

                        case "JuchuZansu":
                            copyStrings[numberCell] = ClTool.GetCopyValueString(displayRow.JuchuZansu, displayRow.MaxSuryoKeta);
                            break;

                        case "ZaikoTsukisu":
                            // Months copy with Digit.One, matching the single decimal place
                            // EditTsuki shows.
                            copyStrings[numberCell] = ClTool.GetCopyValueString(displayRow.ZaikoTsukisu, Digit.One);
                            break;
                        // Text cells such as Key3 and LocationNo keep the base's display text
                        // unchanged.
                        default:
                            break;
                    }
                }

                numberCell++;
            }


            return copyStrings;
        }

        /// <summary>
        /// アプリケーションサーバーからビジネスエラー発生の報告を受けた
        /// 場合に、その内容を表示します。
        /// </summary>
        /// <param name="obj">ビジネスエラー発生時に取得したビジネスエラーの内容</param>
        protected override void DisplayConstraintError(object obj)
        {
            // メッセージを表示する
            base.DisplayConstraintError(obj);

            // The base message is shown for any object; only a result wrapping a BESA400 list also
            // gets its business errors shown, and any other type stops here.
            BusinessEntityResult<List<BESA400>> result = obj as BusinessEntityResult<List<BESA400>>;

            if (result == null)
            {
                return;
            }

            // ビジネスエラーを表示する
            base.ShowBusinessError(result);
        }

        #endregion

        /// <summary>
        /// 明細表示件数を更新します。
        /// </summary>
        private void UpdateMeisaisu()
        {
            // 表示中の商品行の件数を表示
            RecordCount.Text = string.Format("{0}件", m_DisplayEntity.Count(entity => entity.DataKubun == BESA400.DataKubunType.Syohin));

            // Repaints the status bar at once; in tree mode the count just set covers only the
            // selected group's product rows, and headings, detail lines and totals are never
            // counted.
            StatusBar.Update();
        }

        /// <summary>
        /// ツリーを選択しないと表示できないものかみます
        /// </summary>
        /// <returns>ツリーが必要ならtrue、不要ならfalse</returns>
        private bool CheckGoto()
        {
            // Stays false whenever stock management is off, whatever the order.
            bool valCheck = false;

            // True for warehouse order across all warehouses or for classification order; e.g.
            // ZaikoKanri On, Order Soko, CalcType AllSoko gives true, while warehouse order with
            // another calculation type gives false and shows every row without a tree.
            if (ReportController.SysInfo.ZaikoKanri == RevOnOffType.On)
            {
                // 全倉庫の倉庫計、または分類計の場合
                if ((ReportController.CurrentCondition.Order == Order.Soko && ReportController.CurrentCondition.CalcType == SokoCalcType.AllSoko)
                    || (ReportController.CurrentCondition.Order == Order.Bunrui))
                {
                    valCheck = true;
                }
            }

            return valCheck;
        }

        /// <summary>
        /// 月数を表示用の文字列に変換します。
        /// </summary>
        /// <param name="zaikoTsukisu">月数</param>
        /// <returns>月数を文字列に変えたもの</returns>
        private string EditTsuki(decimal zaikoTsukisu)
        {
            // Formats with at least one integer digit and exactly one decimal, then pads on the
            // left to six characters: 12.34 gives "  12.3" and 0 gives "   0.0"; longer results
            // such as 12345.6 are not cut.
            return zaikoTsukisu.ToString("###0.0").PadLeft(6);
        }

        #endregion
    }
}
