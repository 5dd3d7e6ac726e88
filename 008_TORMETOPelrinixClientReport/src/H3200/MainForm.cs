/*
 * Shows an order-detail inquiry grid with a tree of key-1 groups on the left, a head/body/foot
 * column layout, and a footer of subtotal and period-total rows. InitializeView builds the three
 * column sets from widths held in ReportController.KomokuColumnList. When the background view
 * finishes, ViewCompleted filters ViewDocument.ReportResult into display entities and
 * UpdateViewData loads them into m_DisplayEntity. Selecting a tree node or changing output
 * settings repeats that path. The grid pulls body values through ViewMain_DemandCellData, while
 * UpdateFooter rebuilds the foot columns to match the number of total rows and writes their values
 * directly. The index of m_DisplayEntity is the grid row index for cell demand, clipboard copy and
 * zoom, and column widths move between the grid and KomokuColumnList through PutColWidths and
 * SetColWidths around each rebuild.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using TORMETO.BaseFramework;
using TORMETO.BusinessEntity;
using TORMETO.Controls;
using TORMETO.EBTool;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Tools;
using TORMETO.Pelrinix.UIParts;
using TORMETO.Pelrinix.UIParts.PelrinixNumberBox;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Client.Report.H3200
{
    /// <summary>
    /// 得意先別・受注明細表
    /// </summary>
    public class MainForm : PelrinixReportViewFormBase
    {
        //表示中オブジェクト
        private List<BEH3200> m_DisplayEntity = new List<BEH3200>();

        //コンポーネント清掃用
        private IContainer components = null;

        /// <summary>
        /// Casts the base document to this report's ViewDocument type on every read. If the base
        /// held a document of another type, the cast would throw InvalidCastException, so the rest
        /// of the form assumes the base was given this report's document.
        /// </summary>
        internal ViewDocument ViewDocument
        {
            get { return (ViewDocument)base.ViewDocument; }
        }

        /// <summary>
        /// Hides the base property with the concrete ReportController type. The setter writes
        /// through to base.ReportController, so base-class code and this form share the one
        /// instance that the constructor creates.
        /// </summary>
        internal new ReportController ReportController
        {
            get { return (ReportController)base.ReportController; }
            set { base.ReportController = value; }
        }

        /// <summary>
        /// Order matters here: InitializeComponent creates the range controls, and only after that
        /// can their events be wired. The container is created when the designer code has not made
        /// one, so the ReportController always receives a non-null container, and Dispose later
        /// releases it.
        /// </summary>
        public MainForm()
        {
            // この呼び出しはデザイナーで必要です。
            InitializeComponent();

            // コンポーネントを初期化します
            if (this.components == null)
            {
                // Dispose releases this container only when it is non-null, so creating it here
                // also ties its lifetime to the form.
                this.components = new Container();
            }

            // レポート制御のインスタンスを新たに生成する
            this.ReportController = new ReportController(this, this.components);

            // コントロールのイベント設定
            this.RangeDateJuc.DateChangedFrom += ReCalcValue_Changed;
            this.RangeDateJuc.DateChangedTo += ReCalcValue_Changed;
            this.RangeDateJuc.DateChangedFrom += ReCalcValue_Changed;
            this.RangeDateJuc.DateChangedTo += ReCalcValue_Changed;
            // Order-number range edits and delivery-date range edits go to the same
            // ReCalcValue_Changed handler as the order-date range, so a change in any of the three
            // condition ranges is handled the same way.
            this.RangeNumberBoxJucNo.FromNumTextChanged += ReCalcValue_Changed;
            this.RangeNumberBoxJucNo.ToNumTextChanged += ReCalcValue_Changed;
            this.RangeDateNouki.DateChangedFrom += ReCalcValue_Changed;
            this.RangeDateNouki.DateChangedTo += ReCalcValue_Changed;
        }

        /// <summary>
        /// 画面の初期化
        /// </summary>
        protected override void InitializeView()
        {
            // Base initialization runs first. Then the widths of the four fixed cells are read
            // from KomokuColumnList, and the head, body and foot columns are built from them. The
            // footer gets 1 row when Key1 is 0 and 2 rows otherwise. For example, with Key1
            // non-zero, KoteiCell1 and KoteiCell2 are both created, and InitializeFootText can
            // then write titles into both.
            base.InitializeView();

            // Each width stays 0 when KomokuColumnList has no item with the matching Name. The
            // cells built from it then start with zero width until SetColWidths applies stored
            // widths.
            float juchubi = 0, noki = 0, juchuNo = 0, meisho = 0;

            // 得意先or商品で処理を分ける
            bool isTokuisakiSyainCodeInquiry = new List<KomokuID>
            { KomokuID.OrderClientSummaryTable, KomokuID.product_col6, KomokuID.product_col8 }.Contains(this.ReportController.CurrentCondition.Key2);

            // 照会画面用の項目列の取得
            foreach (var item in this.ReportController.KomokuColumnList)
            {
                // Exactly one of TokuisakiKey or SyohinKey supplies the width of the name cell,
                // chosen by whether Key2 is one of the three listed KomokuID values. If Key2 is in
                // the list, only TokuisakiKey counts. If it is not, only SyohinKey counts.
                if (item.Name == "TokuisakiKey")
                {
                    // 合計項目を「得意先名」とする
                    if (isTokuisakiSyainCodeInquiry == true)
                    {
                        meisho = item.ColumnWidth;
                    }
                }
                else if (item.Name == "SyohinKey")
                {
                    // 合計項目を「商品」とする
                    if (isTokuisakiSyainCodeInquiry == false)
                    {
                        meisho = item.ColumnWidth;
                    }
                }
                else if (item.Name == "Juchubi")
                {
                    juchubi = item.ColumnWidth;
                }
                else if (item.Name == "Noki")
                {
                    noki = item.ColumnWidth;
                }
                else if (item.Name == "JuchuNo")
                {
                    juchuNo = item.ColumnWidth;
                }
            }

            //見出し行の初期化
            InitializeHeadColumn(juchubi, noki, juchuNo, meisho);

            //データ行の初期化
            InitializeBodyColumn(juchubi, noki, juchuNo, meisho);

            //フッタ部の初期化(期・期間の分だけ行数を確保)
            InitializeFootColumn(this.ReportController.CurrentCondition.Key1 == 0 ? 1 : 2);

            //フッタ部の初期テキスト設定
            InitializeFootText();
        }

        #region 見出し部
        /// <summary>
        /// 見出し部の初期化
        /// </summary>
        private void InitializeHeadColumn(float juchubiWidth, float nokiWidth, float juchuNoWidth, float meisyoWidth)
        {
            // Clearing first lets InitializeView run more than once without stacking duplicate
            // head columns.
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Clear();
            // CreateHeadColumns is an iterator, so each column is constructed only as this foreach
            // pulls it. Any exception in building a column surfaces here.
            foreach (TormetoColumn column in CreateHeadColumns(juchubiWidth, nokiWidth, juchuNoWidth, meisyoWidth))
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);
            }
            // Resizing is enabled on the freshly added set. The earlier set was cleared and no
            // longer takes part.
            base.SetUserResize(this.PelrinixInquiryTable.ViewMain.HeadColumns);
        }

        /// <summary>
        /// 見出し部の列を作る
        /// </summary>
        /// <returns></returns>
        private IEnumerable<TormetoColumn> CreateHeadColumns(float juchubiWidth, float nokiWidth, float juchuNoWidth, float meisyoWidth)
        {
            //--------------------
            // 固定項目
            //--------------------
            //囲み項目
            TormetoColumn nameColumn = new TormetoColumn("KoteiColumn");

            //項目
            TormetoCell JucbiCell = CreateCellFixText("JucbiCell", "受注日");
            // The four fixed cells sit side by side in the order order date, order No, delivery
            // date, name, each starting where the previous ends. With widths 80, 60, 80 and 150,
            // the cells start at 0, 80, 140 and 220.
            JucbiCell.TextLocation = new PointF(0, 0);
            JucbiCell.TextWidth = juchubiWidth;
            nameColumn.Cells.Add(JucbiCell);

            //項目
            TormetoCell JucNoCell = CreateCellFixText("JucNoCell", "受注No");
            // The order No cell starts right after the order date cell, at x equal to
            // juchubiWidth.
            JucNoCell.TextLocation = new PointF(juchubiWidth, 0.0F);
            JucNoCell.TextWidth = juchuNoWidth;
            nameColumn.Cells.Add(JucNoCell);

            //項目
            TormetoCell NokiCell = CreateCellFixText("NokiCell", "納期");
            // The delivery date cell starts after order date plus order No, for example 80 + 60 =
            // 140.
            NokiCell.TextLocation = new PointF(juchubiWidth + juchuNoWidth, 0.0F);
            NokiCell.TextWidth = nokiWidth;
            nameColumn.Cells.Add(NokiCell);

            //項目
            TormetoCell MeishoCell = CreateCellFixText("MeishoCell", "得意先名");
            // The name cell starts after the other three widths summed. The head caption here is
            // later replaced by ShowCondition depending on Key2.
            MeishoCell.TextLocation = new PointF(juchubiWidth + nokiWidth + juchuNoWidth, 0.0F);
            MeishoCell.TextWidth = meisyoWidth;
            nameColumn.Cells.Add(MeishoCell);

            // The fixed column is yielded first, so it lands at index 0. SetColWidths and
            // PutColWidths reach its cells through HeadColumns[0] and BodyColumns[0].
            yield return nameColumn;

            //--------------------
            // 固定項目以外
            //--------------------

            //見積No
            TormetoColumn ColMitsumoriNo = new TormetoColumn("ColMitsumoriNo");
            // Each remaining column holds one caption cell. The column names here are the same
            // strings used in CreateBodyColumns, CreateFootColumns and SetColWidths, so a rename
            // has to be made in all of them.
            TormetoCell MnoCell = CreateCellFixText("MnoCell", "見積No");
            ColMitsumoriNo.Cells.Add(MnoCell);
            yield return ColMitsumoriNo;

            //得意先受注No
            TormetoColumn ColJuchuNo2 = new TormetoColumn("ColJuchuNo2");
            // The caption comes from SysInfo rather than a fixed string, so this header text
            // follows the system settings loaded into the controller.
            TormetoCell Juc2Cell = CreateCellFixText("JucNo2Cell", this.ReportController.SysInfo.JuchuNo2Mei);
            ColJuchuNo2.Cells.Add(Juc2Cell);
            yield return ColJuchuNo2;

            //部門
            TormetoColumn ColBumonCode = new TormetoColumn("ColBumonCode");
            TormetoCell BmnCell = CreateCellFixText("BmnCell", "部門");
            ColBumonCode.Cells.Add(BmnCell);
            yield return ColBumonCode;

            //担当者
            TormetoColumn ColTantousyaCode = new TormetoColumn("ColTantousyaCode");
            TormetoCell TanCell = CreateCellFixText("TanCell", "担当");
            ColTantousyaCode.Cells.Add(TanCell);
            yield return ColTantousyaCode;

            //単位区分
            TormetoColumn ColTaniKubun = new TormetoColumn("ColTaniKubun");
            TormetoCell TaniKubunCell = CreateCellFixText("TaniKubunCell", "単位区分");
            ColTaniKubun.Cells.Add(TaniKubunCell);
            yield return ColTaniKubun;

            //倉庫
            TormetoColumn ColSokoCode = new TormetoColumn("ColSokoCode");
            TormetoCell SokoCell = CreateCellFixText("SokoCell", "倉庫");
            ColSokoCode.Cells.Add(SokoCell);
            yield return ColSokoCode;

            //LotNo
            TormetoColumn ColLotNo = new TormetoColumn("ColLotNo");
            TormetoCell LotNoCell = CreateCellFixText("LotNoCell", "ロットNo");
            ColLotNo.Cells.Add(LotNoCell);
            yield return ColLotNo;

            //ロット有効期限
            TormetoColumn ColLotYukoKigen = new TormetoColumn("ColLotYukoKigen");
            TormetoCell LotYukoKigenCell = CreateCellFixText("LotYukoKigenCell", "ロット期限");
            ColLotYukoKigen.Cells.Add(LotYukoKigenCell);
            yield return ColLotYukoKigen;

            //入数
            TormetoColumn ColIrisu = new TormetoColumn("ColIrisu");
            // Pack-quantity, box-count and unit captions also take their text from SysInfo names.
            TormetoCell IriCell = CreateCellFixText("IriCell", this.ReportController.SysInfo.IrisuMei);
            ColIrisu.Cells.Add(IriCell);
            yield return ColIrisu;

            //箱数
            TormetoColumn ColHakosu = new TormetoColumn("ColHakosu");
            TormetoCell HakoCell = CreateCellFixText("HakoCell", this.ReportController.SysInfo.HakosuMei);
            ColHakosu.Cells.Add(HakoCell);
            yield return ColHakosu;

            //受注数
            TormetoColumn ColJuchusu = new TormetoColumn("ColJuchusu");
            TormetoCell SuryoCell = CreateCellFixText("SuryoCell", "受注数");
            ColJuchusu.Cells.Add(SuryoCell);
            yield return ColJuchusu;

            //単位
            TormetoColumn ColTani = new TormetoColumn("ColTani");
            TormetoCell TaniCell = CreateCellFixText("TaniCell", this.ReportController.SysInfo.TaniMei);
            ColTani.Cells.Add(TaniCell);
            yield return ColTani;

            // 単位区分の受発数
            TormetoColumn ColTaniKubun1JuchuHachuSu = new TormetoColumn("ColTaniKubun1JuchuHachuSu");
            // The caption is SysInfo.TaniKubun1Mei followed by a fixed suffix, so the
            // unit-division label changes with the system setting.
            TormetoCell TaniKubun1JuchuHachuSuCell = CreateCellFixText("TaniKubun1JuchuHachuSuCell", this.ReportController.SysInfo.TaniKubun1Mei + "受注数");
            ColTaniKubun1JuchuHachuSu.Cells.Add(TaniKubun1JuchuHachuSuCell);
            yield return ColTaniKubun1JuchuHachuSu;

            // 単位区分の単位
            TormetoColumn ColTaniKubun1Tani = new TormetoColumn("ColTaniKubun1Tani");
            // The caption joins two SysInfo names, TaniKubun1Mei then TaniMei, with nothing
            // between them.
            TormetoCell TaniKubun1TaniCell = CreateCellFixText("TaniKubun1TaniCell", this.ReportController.SysInfo.TaniKubun1Mei + this.ReportController.SysInfo.TaniMei);
            ColTaniKubun1Tani.Cells.Add(TaniKubun1TaniCell);
            yield return ColTaniKubun1Tani;

            //単価
            TormetoColumn ColTanka = new TormetoColumn("ColTanka");
            TormetoCell TankaCell = CreateCellFixText("TankaCell", "単価");
            ColTanka.Cells.Add(TankaCell);
            yield return ColTanka;

            //受注金額
            TormetoColumn ColJuchuKingaku = new TormetoColumn("ColJuchuKingaku_ZeikomiMark");
            // The column name carries a _ZeikomiMark suffix that differs from the cell name.
            // SetColWidths and the footer look this column up by the full suffixed name.
            TormetoCell KingakuCell = CreateCellFixText("KingakuCell", "受注金額");
            ColJuchuKingaku.Cells.Add(KingakuCell);
            yield return ColJuchuKingaku;

            //税率
            TormetoColumn ColZeiRitsu = new TormetoColumn("ColZeiRitsu_KeigenZeiRitsuMark");
            TormetoCell ZeiRitsuCell = CreateCellFixText("ZeiRitsuCell", "税率");
            ColZeiRitsu.Cells.Add(ZeiRitsuCell);
            yield return ColZeiRitsu;

            //消費税
            TormetoColumn ColSyohizei = new TormetoColumn("ColSyohizei");
            TormetoCell ZeiCell = CreateCellFixText("ZeiCell", "消費税");
            ColSyohizei.Cells.Add(ZeiCell);
            yield return ColSyohizei;

            //標準価格
            TormetoColumn ColHyojunKakaku = new TormetoColumn("ColHyojunKakaku");
            TormetoCell HyoCell = CreateCellFixText("HyoCell", "標準価格");
            ColHyojunKakaku.Cells.Add(HyoCell);
            yield return ColHyojunKakaku;

            //原価
            TormetoColumn ColGenka = new TormetoColumn("ColGenka_ZeikomiMark");
            TormetoCell GenkaCell = CreateCellFixText("GenkaCell", "原価");
            ColGenka.Cells.Add(GenkaCell);
            yield return ColGenka;

            //原価税率
            TormetoColumn ColGenkaZeiRitsu = new TormetoColumn("ColGenkaZeiRitsu_KeigenZeiRitsuMark");
            TormetoCell GenkaZeiRitsuCell = CreateCellFixText("GenkaZeiRitsuCell", "原価税率");
            ColGenkaZeiRitsu.Cells.Add(GenkaZeiRitsuCell);
            yield return ColGenkaZeiRitsu;

            //粗利益
            TormetoColumn ColArarieki = new TormetoColumn("ColArarieki");
            TormetoCell ArariCell = CreateCellFixText("ArariCell", "粗利益");
            ColArarieki.Cells.Add(ArariCell);
            yield return ColArarieki;

            //利益率
            TormetoColumn ColRiekiritsu = new TormetoColumn("ColRiekiritsu");
            TormetoCell RitsuCell = CreateCellFixText("RitsuCell", "利益%");
            ColRiekiritsu.Cells.Add(RitsuCell);
            yield return ColRiekiritsu;

            //出荷マーク
            TormetoColumn ColSyukaMark = new TormetoColumn("ColSyukaMark");
            TormetoCell NmarkCell = CreateCellFixText("NmarkCell", "出荷");
            ColSyukaMark.Cells.Add(NmarkCell);
            yield return ColSyukaMark;

            //受注残数
            TormetoColumn ColJuchuZansu = new TormetoColumn("ColJuchuZansu");
            TormetoCell ZansuCell = CreateCellFixText("ZansuCell", "受注残数");
            ColJuchuZansu.Cells.Add(ZansuCell);
            yield return ColJuchuZansu;

            // 単位区分の受発残数
            TormetoColumn ColTaniKubun1JuchuHachuZansu = new TormetoColumn("ColTaniKubun1JuchuHachuZansu");
            TormetoCell TaniKubun1JuchuHachuZansuCell = CreateCellFixText("TaniKubun1JuchuHachuZansuCell", this.ReportController.SysInfo.TaniKubun1Mei + "受注残数");
            ColTaniKubun1JuchuHachuZansu.Cells.Add(TaniKubun1JuchuHachuZansuCell);
            yield return ColTaniKubun1JuchuHachuZansu;

            //受注残高
            TormetoColumn ColJuchuZandaka = new TormetoColumn("ColJuchuZandaka");
            TormetoCell ZandakaCell = CreateCellFixText("ZandakaCell", "受注残高");
            ColJuchuZandaka.Cells.Add(ZandakaCell);
            yield return ColJuchuZandaka;

            //売単価
            TormetoColumn ColBaiTanka = new TormetoColumn("ColBaiTanka");
            TormetoCell BaitanCell = CreateCellFixText("BaitanCell", "売単価");
            ColBaiTanka.Cells.Add(BaitanCell);
            yield return ColBaiTanka;

            //売価金額
            TormetoColumn ColBaikaKingaku = new TormetoColumn("ColBaikaKingaku");
            TormetoCell BaikaCell = CreateCellFixText("BaikaCell", "売価金額");
            ColBaikaKingaku.Cells.Add(BaikaCell);
            yield return ColBaikaKingaku;

            //商品項目1
            TormetoColumn ColSyohinKomoku1 = new TormetoColumn("ColSyohinKomoku1");
            // The three product-item and three sales-item captions are user-defined names taken
            // from SysInfo.
            TormetoCell SKomoku1Cell = CreateCellFixText("SKomoku1Cell", this.ReportController.SysInfo.SyohinKomoku1Mei);
            ColSyohinKomoku1.Cells.Add(SKomoku1Cell);
            yield return ColSyohinKomoku1;

            //商品項目2
            TormetoColumn ColSyohinKomoku2 = new TormetoColumn("ColSyohinKomoku2");
            TormetoCell SKomoku2Cell = CreateCellFixText("SKomoku2Cell", this.ReportController.SysInfo.SyohinKomoku2Mei);
            ColSyohinKomoku2.Cells.Add(SKomoku2Cell);
            yield return ColSyohinKomoku2;

            //商品項目3
            TormetoColumn ColSyohinKomoku3 = new TormetoColumn("ColSyohinKomoku3");
            TormetoCell SKomoku3Cell = CreateCellFixText("SKomoku3Cell", this.ReportController.SysInfo.SyohinKomoku3Mei);
            ColSyohinKomoku3.Cells.Add(SKomoku3Cell);
            yield return ColSyohinKomoku3;

            //売上項目1
            TormetoColumn ColUriageKomoku1 = new TormetoColumn("ColUriageKomoku1");
            TormetoCell UKomoku1Cell = CreateCellFixText("UKomoku1Cell", this.ReportController.SysInfo.UriageKomoku1Mei);
            ColUriageKomoku1.Cells.Add(UKomoku1Cell);
            yield return ColUriageKomoku1;

            //売上項目2
            TormetoColumn ColUriageKomoku2 = new TormetoColumn("ColUriageKomoku2");
            TormetoCell UKomoku2Cell = CreateCellFixText("UKomoku2Cell", this.ReportController.SysInfo.UriageKomoku2Mei);
            ColUriageKomoku2.Cells.Add(UKomoku2Cell);
            yield return ColUriageKomoku2;

            //売上項目3
            TormetoColumn ColUriageKomoku3 = new TormetoColumn("ColUriageKomoku3");
            TormetoCell UKomoku3Cell = CreateCellFixText("UKomoku3Cell", this.ReportController.SysInfo.UriageKomoku3Mei);
            ColUriageKomoku3.Cells.Add(UKomoku3Cell);
            yield return ColUriageKomoku3;

            //備考
            TormetoColumn ColBiko = new TormetoColumn("ColBiko");
            // The remarks caption is centered through the alignment overload. Most other captions
            // use the default alignment of CreateCellFixText.
            TormetoCell BikoCell = CreateCellFixText("BikoCell", "備考", StringAlignment.Center);
            ColBiko.Cells.Add(BikoCell);
            yield return ColBiko;

            //商品名２
            TormetoColumn ColSyohinMei2 = new TormetoColumn("ColSyohinMei2");
            TormetoCell SyohinMei2Cell = CreateCellFixText("BikoCell", this.ReportController.SysInfo.SyohinMei2Mei, StringAlignment.Center);
            ColSyohinMei2.Cells.Add(SyohinMei2Cell);
            yield return ColSyohinMei2;

            //規格
            TormetoColumn ColKikaku = new TormetoColumn("ColKikaku");
            TormetoCell KikakuCell = CreateCellFixText("KikakuCell", this.ReportController.SysInfo.KikakuMei);
            ColKikaku.Cells.Add(KikakuCell);
            yield return ColKikaku;

            //色
            TormetoColumn ColColor = new TormetoColumn("ColColor");
            TormetoCell ColorCell = CreateCellFixText("ColorCell", this.ReportController.SysInfo.ColorMei);
            ColColor.Cells.Add(ColorCell);
            yield return ColColor;

            //サイズ
            TormetoColumn ColSize = new TormetoColumn("ColSize");
            TormetoCell SizeCell = CreateCellFixText("SizeCell", this.ReportController.SysInfo.SizeMei);
            ColSize.Cells.Add(SizeCell);
            yield return ColSize;

            //発注マーク
            TormetoColumn ColHachuMark = new TormetoColumn("ColHachuMark");
            TormetoCell HachuMarkCell = CreateCellFixText("HachuMarkCell", "発注");
            ColHachuMark.Cells.Add(HachuMarkCell);
            yield return ColHachuMark;
        }
        #endregion

        #region データ部
        /// <summary>
        /// データ部の初期化
        /// </summary>
        private void InitializeBodyColumn(float juchubiWidth, float nokiWidth, float juchuNoWidth, float meisyoWidth)
        {
            // Clearing first lets body columns be rebuilt without duplicates, as in
            // InitializeHeadColumn.
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Clear();
            // Columns are produced lazily by CreateBodyColumns as this loop enumerates them.
            foreach (TormetoColumn column in CreateBodyColumns(juchubiWidth, nokiWidth, juchuNoWidth, meisyoWidth))
            {
                this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);
            }
            // Resizing is enabled on the newly built body columns.
            base.SetUserResize(this.PelrinixInquiryTable.ViewMain.BodyColumns);
        }

        #region 列作成
        /// <summary>
        /// データ部の列を作る
        /// </summary>
        /// <returns></returns>
        private IEnumerable<TormetoColumn> CreateBodyColumns(float juchubiWidth, float nokiWidth, float juchuNoWidth, float meisyoWidth)
        {
            //--------------------
            // 固定項目
            //--------------------
            //囲み項目
            TormetoColumn nameColumn = new TormetoColumn("KoteiColumn");

            //項目
            TormetoCell KomokuCell_KOTEI = CreateCellText("Key2MeiCell_KOTEI");
            KomokuCell_KOTEI.TextLocation = new PointF(0, 0);
            KomokuCell_KOTEI.TextWidth = juchubiWidth + nokiWidth + juchuNoWidth + meisyoWidth;
            nameColumn.Cells.Add(KomokuCell_KOTEI);

            //項目
            TormetoCell JucbiCell = CreateCellNumber("JucbiCell");
            // Order date and delivery date are number-type cells here. DemandCellData supplies
            // them as already formatted yyyy/MM/dd strings.
            JucbiCell.TextLocation = new PointF(0, 0);
            JucbiCell.TextWidth = juchubiWidth;
            nameColumn.Cells.Add(JucbiCell);

            //項目
            TormetoCell JucNoCell = CreateCellText("JucNoCell", StringAlignment.Far);
            // The order No cell is right-aligned by passing StringAlignment.Far.
            JucNoCell.TextLocation = new PointF(juchubiWidth, 0.0F);
            JucNoCell.TextWidth = juchuNoWidth;
            nameColumn.Cells.Add(JucNoCell);

            //項目
            TormetoCell NokiCell = CreateCellNumber("NokiCell");
            NokiCell.TextLocation = new PointF(juchubiWidth + juchuNoWidth, 0.0F);
            NokiCell.TextWidth = nokiWidth;
            nameColumn.Cells.Add(NokiCell);

            //項目
            TormetoCell MeishoCell = CreateCellText("MeishoCell");
            MeishoCell.TextLocation = new PointF(juchubiWidth + nokiWidth + juchuNoWidth, 0.0F);
            MeishoCell.TextWidth = meisyoWidth;
            nameColumn.Cells.Add(MeishoCell);

            // As in the head, the fixed body column is yielded first and sits at BodyColumns[0].
            yield return nameColumn;

            //--------------------
            // 固定項目以外
            //--------------------
            //見積No
            TormetoColumn ColMitsumoriNo = new TormetoColumn("ColMitsumoriNo");
            // Quotation No is right-aligned like order No.
            TormetoCell MnoCell = CreateCellText("MnoCell", StringAlignment.Far);
            ColMitsumoriNo.Cells.Add(MnoCell);
            yield return ColMitsumoriNo;

            //得意先受注No
            TormetoColumn ColJuchuNo2 = new TormetoColumn("ColJuchuNo2");
            TormetoCell JucNo2Cell = CreateCellText("JucNo2Cell");
            ColJuchuNo2.Cells.Add(JucNo2Cell);
            yield return ColJuchuNo2;

            //部門
            TormetoColumn ColBumonCode = new TormetoColumn("ColBumonCode");
            TormetoCell BmnCell = CreateCellText("BmnCell");
            ColBumonCode.Cells.Add(BmnCell);
            yield return ColBumonCode;

            //担当者
            TormetoColumn ColTantousyaCode = new TormetoColumn("ColTantousyaCode");
            TormetoCell TanCell = CreateCellText("TanCell");
            ColTantousyaCode.Cells.Add(TanCell);
            yield return ColTantousyaCode;

            //単位区分
            TormetoColumn ColTaniKubun = new TormetoColumn("ColTaniKubun");
            // Unit division, lot number and the second unit label are left-aligned by passing
            // StringAlignment.Near.
            TormetoCell TaniKubunCell = CreateCellText("TaniKubunCell", StringAlignment.Near);
            ColTaniKubun.Cells.Add(TaniKubunCell);
            yield return ColTaniKubun;

            //倉庫
            TormetoColumn ColSokoCode = new TormetoColumn("ColSokoCode");
            TormetoCell SokoCell = CreateCellText("SokoCell");
            ColSokoCode.Cells.Add(SokoCell);
            yield return ColSokoCode;

            //LotNo
            TormetoColumn ColLotNo = new TormetoColumn("ColLotNo");
            TormetoCell LotNoCell = CreateCellText("LotNoCell", StringAlignment.Near);
            ColLotNo.Cells.Add(LotNoCell);
            yield return ColLotNo;

            //ロット有効期限
            TormetoColumn ColLotYukoKigen = new TormetoColumn("ColLotYukoKigen");
            // Lot expiry is a number-type cell in the body.
            TormetoCell LotYukoKigenCell = CreateCellNumber("LotYukoKigenCell");
            ColLotYukoKigen.Cells.Add(LotYukoKigenCell);
            yield return ColLotYukoKigen;

            //入数
            TormetoColumn ColIrisu = new TormetoColumn("ColIrisu");
            TormetoCell IriCell = CreateCellNumber("IriCell");
            ColIrisu.Cells.Add(IriCell);
            yield return ColIrisu;

            //箱数
            TormetoColumn ColHakosu = new TormetoColumn("ColHakosu");
            TormetoCell HakoCell = CreateCellNumber("HakoCell");
            ColHakosu.Cells.Add(HakoCell);
            yield return ColHakosu;

            //受注数
            TormetoColumn ColJuchusu = new TormetoColumn("ColJuchusu");
            TormetoCell SuryoCell = CreateCellNumber("SuryoCell");
            ColJuchusu.Cells.Add(SuryoCell);
            yield return ColJuchusu;

            //単位
            TormetoColumn ColTani = new TormetoColumn("ColTani");
            TormetoCell TaniCell = CreateCellText("TaniCell");
            ColTani.Cells.Add(TaniCell);
            yield return ColTani;

            // 単位区分の受発数
            TormetoColumn ColTaniKubun1JuchuHachuSu = new TormetoColumn("ColTaniKubun1JuchuHachuSu");
            TormetoCell TaniKubun1JuchuHachuSuCell = CreateCellNumber("TaniKubun1JuchuHachuSuCell");
            ColTaniKubun1JuchuHachuSu.Cells.Add(TaniKubun1JuchuHachuSuCell);
            yield return ColTaniKubun1JuchuHachuSu;

            // 単位区分の単位
            TormetoColumn ColTaniKubun1Tani = new TormetoColumn("ColTaniKubun1Tani");
            TormetoCell TaniKubun1TaniCell = CreateCellText("TaniKubun1TaniCell", StringAlignment.Near);
            ColTaniKubun1Tani.Cells.Add(TaniKubun1TaniCell);
            yield return ColTaniKubun1Tani;

            //単価
            TormetoColumn ColTanka = new TormetoColumn("ColTanka");
            TormetoCell TankaCell = CreateCellNumber("TankaCell");
            ColTanka.Cells.Add(TankaCell);
            yield return ColTanka;

            //受注金額
            TormetoColumn ColJuchuKingaku = new TormetoColumn("ColJuchuKingaku_ZeikomiMark");
            // Uses the same suffixed column name as the head column, so width lookups by name
            // resolve in head, body and foot alike.
            TormetoCell KingakuCell = CreateCellNumber("KingakuCell");
            ColJuchuKingaku.Cells.Add(KingakuCell);
            yield return ColJuchuKingaku;

            //税率
            TormetoColumn ColZeiRitsu = new TormetoColumn("ColZeiRitsu_KeigenZeiRitsuMark");
            TormetoCell ZeiRitsuCell = CreateCellNumber("ZeiRitsuCell");
            ColZeiRitsu.Cells.Add(ZeiRitsuCell);
            yield return ColZeiRitsu;

            //消費税
            TormetoColumn ColSyohizei = new TormetoColumn("ColSyohizei");
            TormetoCell ZeiCell = CreateCellNumber("ZeiCell");
            ColSyohizei.Cells.Add(ZeiCell);
            yield return ColSyohizei;

            //標準価格
            TormetoColumn ColHyojunKakaku = new TormetoColumn("ColHyojunKakaku");
            TormetoCell HyoCell = CreateCellNumber("HyoCell");
            ColHyojunKakaku.Cells.Add(HyoCell);
            yield return ColHyojunKakaku;

            //原価
            TormetoColumn ColGenka = new TormetoColumn("ColGenka_ZeikomiMark");
            TormetoCell GenkaCell = CreateCellNumber("GenkaCell");
            ColGenka.Cells.Add(GenkaCell);
            yield return ColGenka;

            //原価税率
            TormetoColumn ColGenkaZeiRitsu = new TormetoColumn("ColGenkaZeiRitsu_KeigenZeiRitsuMark");
            TormetoCell GenkaZeiRitsuCell = CreateCellNumber("GenkaZeiRitsuCell");
            ColGenkaZeiRitsu.Cells.Add(GenkaZeiRitsuCell);
            yield return ColGenkaZeiRitsu;

            //粗利益
            TormetoColumn ColArarieki = new TormetoColumn("ColArarieki");
            TormetoCell ArariCell = CreateCellNumber("ArariCell");
            ColArarieki.Cells.Add(ArariCell);
            yield return ColArarieki;

            //利益率
            TormetoColumn ColRiekiritsu = new TormetoColumn("ColRiekiritsu");
            TormetoCell RitsuCell = CreateCellNumber("RitsuCell");
            ColRiekiritsu.Cells.Add(RitsuCell);
            yield return ColRiekiritsu;

            //出荷マーク
            TormetoColumn ColSyukaMark = new TormetoColumn("ColSyukaMark");
            TormetoCell NmarkCell = CreateCellText("NmarkCell");
            ColSyukaMark.Cells.Add(NmarkCell);
            yield return ColSyukaMark;

            //受注残数
            TormetoColumn ColJuchuZansu = new TormetoColumn("ColJuchuZansu");
            TormetoCell ZansuCell = CreateCellNumber("ZansuCell");
            ColJuchuZansu.Cells.Add(ZansuCell);
            yield return ColJuchuZansu;

            // 単位区分の受発残数
            TormetoColumn ColTaniKubun1JuchuHachuZansu = new TormetoColumn("ColTaniKubun1JuchuHachuZansu");
            TormetoCell TaniKubun1JuchuHachuZansuCell = CreateCellNumber("TaniKubun1JuchuHachuZansuCell");
            ColTaniKubun1JuchuHachuZansu.Cells.Add(TaniKubun1JuchuHachuZansuCell);
            yield return ColTaniKubun1JuchuHachuZansu;

            //受注残高
            TormetoColumn ColJuchuZandaka = new TormetoColumn("ColJuchuZandaka");
            TormetoCell ZandakaCell = CreateCellNumber("ZandakaCell");
            ColJuchuZandaka.Cells.Add(ZandakaCell);
            yield return ColJuchuZandaka;

            //売単価
            TormetoColumn ColBaiTanka = new TormetoColumn("ColBaiTanka");
            TormetoCell BaitanCell = CreateCellNumber("BaitanCell");
            ColBaiTanka.Cells.Add(BaitanCell);
            yield return ColBaiTanka;

            //売価金額
            TormetoColumn ColBaikaKingaku = new TormetoColumn("ColBaikaKingaku");
            TormetoCell BaikaCell = CreateCellNumber("BaikaCell");
            ColBaikaKingaku.Cells.Add(BaikaCell);
            yield return ColBaikaKingaku;

            //商品項目1
            TormetoColumn ColSyohinKomoku1 = new TormetoColumn("ColSyohinKomoku1");
            // Product-item and sales-item values are number cells. Their footer values are written
            // only when the matching SysInfo Gokei flag is ON.
            TormetoCell SKomoku1Cell = CreateCellNumber("SKomoku1Cell");
            ColSyohinKomoku1.Cells.Add(SKomoku1Cell);
            yield return ColSyohinKomoku1;

            //商品項目2
            TormetoColumn ColSyohinKomoku2 = new TormetoColumn("ColSyohinKomoku2");
            TormetoCell SKomoku2Cell = CreateCellNumber("SKomoku2Cell");
            ColSyohinKomoku2.Cells.Add(SKomoku2Cell);
            yield return ColSyohinKomoku2;

            //商品項目3
            TormetoColumn ColSyohinKomoku3 = new TormetoColumn("ColSyohinKomoku3");
            TormetoCell SKomoku3Cell = CreateCellNumber("SKomoku3Cell");
            ColSyohinKomoku3.Cells.Add(SKomoku3Cell);
            yield return ColSyohinKomoku3;

            //売上項目1
            TormetoColumn ColUriageKomoku1 = new TormetoColumn("ColUriageKomoku1");
            TormetoCell UKomoku1Cell = CreateCellNumber("UKomoku1Cell");
            ColUriageKomoku1.Cells.Add(UKomoku1Cell);
            yield return ColUriageKomoku1;

            //売上項目2
            TormetoColumn ColUriageKomoku2 = new TormetoColumn("ColUriageKomoku2");
            TormetoCell UKomoku2Cell = CreateCellNumber("UKomoku2Cell");
            ColUriageKomoku2.Cells.Add(UKomoku2Cell);
            yield return ColUriageKomoku2;

            //売上項目3
            TormetoColumn ColUriageKomoku3 = new TormetoColumn("ColUriageKomoku3");
            TormetoCell UKomoku3Cell = CreateCellNumber("UKomoku3Cell");
            ColUriageKomoku3.Cells.Add(UKomoku3Cell);
            yield return ColUriageKomoku3;

            //備考
            TormetoColumn ColBiko = new TormetoColumn("ColBiko");
            TormetoCell BikoCell = CreateCellText("BikoCell");
            ColBiko.Cells.Add(BikoCell);
            yield return ColBiko;

            //商品名２
            TormetoColumn ColSyohinMei2 = new TormetoColumn("ColSyohinMei2");
            TormetoCell SyohinMei2Cell = CreateCellText("SyohinMei2Cell");
            ColSyohinMei2.Cells.Add(SyohinMei2Cell);
            yield return ColSyohinMei2;

            //規格
            TormetoColumn ColKikaku = new TormetoColumn("ColKikaku");
            TormetoCell KikakuCell = CreateCellText("KikakuCell");
            ColKikaku.Cells.Add(KikakuCell);
            yield return ColKikaku;

            //色
            TormetoColumn ColColor = new TormetoColumn("ColColor");
            TormetoCell ColorCell = CreateCellText("ColorCell");
            ColColor.Cells.Add(ColorCell);
            yield return ColColor;

            //サイズ
            TormetoColumn ColSize = new TormetoColumn("ColSize");
            TormetoCell SizeCell = CreateCellText("SizeCell");
            ColSize.Cells.Add(SizeCell);
            yield return ColSize;

            //発注マーク
            TormetoColumn ColHachuMark = new TormetoColumn("ColHachuMark");
            TormetoCell HachuMarkCell = CreateCellText("HachuMarkCell");
            ColHachuMark.Cells.Add(HachuMarkCell);
            yield return ColHachuMark;
        }
        #endregion
        #endregion

        #region フッタ部
        /// <summary>
        /// フッタ部の初期化
        /// </summary>
        private void InitializeFootColumn(int rowCount)
        {
            // Clearing first lets UpdateFooter call this again with a different row count. The old
            // foot columns and their cells are discarded each time.
            this.PelrinixInquiryTable.ViewMain.FootColumns.Clear();
            // Each foot column gets rowCount cells, one per footer row. A rowCount of 0 gives
            // columns with no cells.
            foreach (TormetoColumn column in CreateFootColumns(rowCount))
            {
                this.PelrinixInquiryTable.ViewMain.FootColumns.Add(column);
            }
            // Resizing is enabled on the rebuilt foot columns.
            base.SetUserResize(this.PelrinixInquiryTable.ViewMain.FootColumns);
        }

        #region 列作成
        /// <summary>
        /// フッタ部の列を作る
        /// </summary>
        /// <returns></returns>
        private IEnumerable<TormetoColumn> CreateFootColumns(int rowCount)
        {
            // The fixed column comes first, then one column per head and body column, under the
            // same column names. SetColWidths can then size FootColumns[name] alongside
            // HeadColumns[name] and BodyColumns[name]. Cell base names match those
            // UpdateFootCellValue addresses with a row suffix.
            yield return CreateFootKoteiColumn(rowCount);
            yield return CreateFootColumnNumber("ColMitsumoriNo", "MnoCell", rowCount);
            yield return CreateFootColumnText("ColJuchuNo2", "JucNo2Cell", rowCount);
            yield return CreateFootColumnText("ColBumonCode", "BmnCell", rowCount);
            yield return CreateFootColumnText("ColTantousyaCode", "TanCell", rowCount);
            yield return CreateFootColumnText("ColTaniKubun", "TaniKubunCell", rowCount);
            yield return CreateFootColumnText("ColSokoCode", "SokoCell", rowCount);
            yield return CreateFootColumnText("ColLotNo", "LotNoCell", rowCount);
            yield return CreateFootColumnText("ColLotYukoKigen", "LotYukoKigenCell", rowCount);
            yield return CreateFootColumnNumber("ColIrisu", "IriCell", rowCount);
            yield return CreateFootColumnNumber("ColHakosu", "HakoCell", rowCount);
            yield return CreateFootColumnNumber("ColJuchusu", "SuryoCell", rowCount);
            yield return CreateFootColumnText("ColTani", "TaniCell", rowCount);
            yield return CreateFootColumnNumber("ColTaniKubun1JuchuHachuSu", "TaniKubun1JuchuHachuSuCell", rowCount);
            yield return CreateFootColumnText("ColTaniKubun1Tani", "TaniKubun1TaniCell", rowCount);
            yield return CreateFootColumnNumber("ColTanka", "TankaCell", rowCount);
            yield return CreateFootColumnNumber("ColJuchuKingaku_ZeikomiMark", "KingakuCell", rowCount);
            yield return CreateFootColumnNumber("ColZeiRitsu_KeigenZeiRitsuMark", "ZeiRitsuCell", rowCount);
            yield return CreateFootColumnNumber("ColSyohizei", "ZeiCell", rowCount);
            yield return CreateFootColumnNumber("ColHyojunKakaku", "HyoCell", rowCount);
            yield return CreateFootColumnNumber("ColGenka_ZeikomiMark", "GenkaCell", rowCount);
            yield return CreateFootColumnNumber("ColGenkaZeiRitsu_KeigenZeiRitsuMark", "GenkaZeiRitsuCell", rowCount);
            yield return CreateFootColumnNumber("ColArarieki", "ArariCell", rowCount);
            yield return CreateFootColumnNumber("ColRiekiritsu", "RitsuCell", rowCount);
            yield return CreateFootColumnText("ColSyukaMark", "NmarkCell", rowCount);
            yield return CreateFootColumnNumber("ColJuchuZansu", "ZansuCell", rowCount);
            yield return CreateFootColumnNumber("ColTaniKubun1JuchuHachuZansu", "TaniKubun1JuchuHachuZansuCell", rowCount);
            yield return CreateFootColumnNumber("ColJuchuZandaka", "ZandakaCell", rowCount);
            yield return CreateFootColumnNumber("ColBaiTanka", "BaitanCell", rowCount);
            yield return CreateFootColumnNumber("ColBaikaKingaku", "BaikaCell", rowCount);
            yield return CreateFootColumnNumber("ColSyohinKomoku1", "SKomoku1Cell", rowCount);
            yield return CreateFootColumnNumber("ColSyohinKomoku2", "SKomoku2Cell", rowCount);
            yield return CreateFootColumnNumber("ColSyohinKomoku3", "SKomoku3Cell", rowCount);
            yield return CreateFootColumnNumber("ColUriageKomoku1", "UKomoku1Cell", rowCount);
            yield return CreateFootColumnNumber("ColUriageKomoku2", "UKomoku2Cell", rowCount);
            yield return CreateFootColumnNumber("ColUriageKomoku3", "UKomoku3Cell", rowCount);
            yield return CreateFootColumnText("ColBiko", "BikoCell", rowCount);
            yield return CreateFootColumnText("ColSyohinMei2", "SyohinMei2Cell", rowCount);
            yield return CreateFootColumnText("ColKikaku", "KikakuCell", rowCount);
            yield return CreateFootColumnText("ColColor", "ColorCell", rowCount);
            yield return CreateFootColumnText("ColSize", "SizeCell", rowCount);
            yield return CreateFootColumnText("ColHachuMark", "HachuMarkCell", rowCount);
        }

        /// <summary>
        /// フッタ部の一行目の文字
        /// </summary>
        /// <returns></returns>
        private TormetoColumn CreateFootKoteiColumn(int rowCount)
        {
            // The fixed foot column uses the report title colors. Its cells hold the footer row
            // titles.
            TormetoColumn result = new TormetoColumn("KoteiColumn")
            {
                Style = new TormetoColumnStyle(DefaultLabelStyle.ReportTitleForeColor, DefaultLabelStyle.ReportTitleBackColor)
            };
            // One title cell is created per footer row, stacked downward.
            for (int i = 0; i < rowCount; i++)
            {
                // フッタ項目
                TormetoCell cell = new TormetoCell("KoteiCell" + (i + 1).ToString(), CellType.Text);
                // Titles start empty. InitializeFootText or UpdateFootCellValue set them
                // afterward.
                cell.CellStyle.FixText = "";
                cell.CellStyle.Alignment = StringAlignment.Center;
                cell.CellStyle.LineAlignment = StringAlignment.Center;
                cell.CellStyle.BorderSide = CellBorderSide.Top | CellBorderSide.Bottom | CellBorderSide.Left | CellBorderSide.Right;
                cell.CellStyle.BorderColor = System.Drawing.SystemColors.Window;
                cell.CellStyle.Border = System.Windows.Forms.BorderStyle.Fixed3D;
                // Row i is placed at y = i with height 1. With rowCount 3, the cells sit at y 0, 1
                // and 2.
                cell.TextLocation = new PointF(0f, i);
                cell.TextHeight = 1f;
                result.Cells.Add(cell);
            }
            return result;
        }

        /// <summary>
        /// フッタ部の列を作る
        /// </summary>
        /// <returns></returns>
        private TormetoColumn CreateFootColumnText(string columnName, string cellName, int rowCount)
        {
            // Builds one text-type foot column whose cells are named cellName plus the 1-based row
            // number, for example "TanCell1" and "TanCell2".
            TormetoColumn result = new TormetoColumn(columnName);

            for (int i = 0; i < rowCount; i++)
            {
                // The numeric suffix lets SetFootCellValue address a specific footer row by name,
                // such as "ZeiCell" + rowNumber.
                TormetoCell cell = CreateCellText(cellName + (i + 1).ToString());
                // Each row cell is one unit high at y = i, like the title cells, so values line up
                // with their row titles.
                cell.TextLocation = new PointF(0f, i);
                cell.TextHeight = 1f;
                result.Cells.Add(cell);
            }
            return result;
        }

        /// <summary>
        /// フッタ部の列を作る
        /// </summary>
        /// <returns></returns>
        private TormetoColumn CreateFootColumnNumber(string columnName, string cellName, int rowCount)
        {
            // Same as CreateFootColumnText, except that cells are number-type through
            // CreateCellNumber.
            TormetoColumn result = new TormetoColumn(columnName);
            for (int i = 0; i < rowCount; i++)
            {
                // Names follow the same 1-based suffix rule, so "KingakuCell2" is the amount cell
                // of the second footer row.
                TormetoCell cell = CreateCellNumber(cellName + (i + 1).ToString());
                cell.TextLocation = new PointF(0f, i);
                cell.TextHeight = 1f;
                result.Cells.Add(cell);
            }
            return result;
        }
        #endregion

        /// <summary>
        /// フッタ部の初期テキスト設定
        /// （期・期間の処理をフッタ部に表示させなくする）
        /// </summary>
        private void InitializeFootText()
        {
            // When there is no grand total and no tax-rate breakdown (the breakdown needs both
            // IsZeiRitsuBetsuUchiwake and IsZeiRitsu), the footer is collapsed to height 0 and no
            // titles are written.
            if (!this.ReportController.CurrentCondition.IsGokei &&  // 合計がない 
                !(this.ReportController.CurrentCondition.IsZeiRitsuBetsuUchiwake && this.ReportController.CurrentCondition.IsZeiRitsu))   // 税率別内訳行がない
            {
                // フッタ部の表示行数を１つ分減らす
                this.PelrinixInquiryTable.ViewMain.FootTextHeight = 0f;
                // Returning here leaves the title cells empty, as CreateFootKoteiColumn created
                // them.
                return;
            }

            // 「期」なのかを判断する
            if (this.ReportController.CurrentCondition.Key1 == 0) // 期
            {
                // With Key1 = 0 there is no grouping key, so one footer row carries only the
                // period-total title.
                this.PelrinixInquiryTable.ViewMain.FootTextHeight = 1f;

                //フッタ部に項目
                this.PelrinixInquiryTable.ViewMain.FootColumns["KoteiColumn"].Cells["KoteiCell1"].CellStyle.FixText = "期 間  合 計";
                
            }
            else
            {
                // With a grouping key, two rows are shown: the key-1 subtotal first, then the
                // period total. This relies on InitializeView having created KoteiCell2 for this
                // case.
                this.PelrinixInquiryTable.ViewMain.FootTextHeight = 2f;

                //フッタ部に項目
                string footTitle1 = KomokuEdit.EditBunruiId(this.ReportController.CurrentCondition.Key1, this.ReportController.SysInfo, true) + "計";
                
                // The subtotal title is the key-1 classification name from KomokuEdit.EditBunruiId
                // followed by a fixed suffix.
                this.PelrinixInquiryTable.ViewMain.FootColumns["KoteiColumn"].Cells["KoteiCell1"].CellStyle.FixText = footTitle1;
                // The period-total title goes in the second row, below the key subtotal.
                this.PelrinixInquiryTable.ViewMain.FootColumns["KoteiColumn"].Cells["KoteiCell2"].CellStyle.FixText = "期 間  合 計";

            }
        }
        
        /// <summary>
        /// 明細数表示を更新する
        /// </summary>
        private void UpdateMeisaisu()
        {
            // Only Others (detail) rows are counted. Heading, subtotal and total rows in
            // m_DisplayEntity do not add to the record count shown in the status bar.
            this.RecordCount.Text = string.Format("{0}件", this.m_DisplayEntity.Count(entity => entity.DataKubun == BEH3200.DataKubunType.Others));
            this.StatusBar.Update();
        }

        /// <summary>
        /// データ再表示用のメソッド
        /// </summary>
        /// <param name="displayEntities"></param>
        private void UpdateViewData(IEnumerable<BEH3200> displayEntities)
        {
            // The list and the grid rows are cleared and DataRowCount is zeroed before the new
            // entities are added. This keeps grid rows and list indexes in step, since
            // DemandCellData indexes m_DisplayEntity by grid row.
            this.m_DisplayEntity.Clear();
            this.PelrinixInquiryTable.ViewMain.Rows.Clear();
            this.PelrinixInquiryTable.ViewMain.DataRowCount = 0;
            this.m_DisplayEntity.AddRange(displayEntities);
            // The four OrderMeisaiPeriodTotal kinds are left out of the body row count because
            // UpdateFooter shows them in the footer. They stay in m_DisplayEntity so
            // FindFooterDisplayEntities can still pick them out of it.
            this.PelrinixInquiryTable.ViewMain.DataRowCount = m_DisplayEntity.Count(entity =>
                entity.DataKubun != BEH3200.DataKubunType.OrderMeisaiPeriodTotal &&
                entity.DataKubun != BEH3200.DataKubunType.OrderMeisaiPeriodTotalTax &&
                entity.DataKubun != BEH3200.DataKubunType.OrderMeisaiPeriodTotalTaxRatePerTax &&
                entity.DataKubun != BEH3200.DataKubunType.OrderMeisaiPeriodTotalTaxRatePerPriceTax);
            UpdateMeisaisu();

            // After the data is loaded, the view is scrolled and refreshed. Then UpdateFooter
            // rebuilds the footer from m_DisplayEntity and SetMinimumSize adjusts the form's
            // minimum size.
            this.PelrinixInquiryTable.ViewMain.ScrollVertical(false, ScrollChangeType.LargeIncrement);
            this.PelrinixInquiryTable.ViewMain.UpdateView();

            // フッタ情報更新
            UpdateFooter();

            //最小サイズ調整
            this.SetMinimumSize();
        }

        /// <summary>
        /// 表示対象のビジネスエンティティをすべて返却
        /// </summary>
        /// <param name="key1Code">Key1Code</param>
        /// <returns></returns>
        private IEnumerable<BEH3200> FindDisplayEntities(string key1Code = null)
        {
            // データ区分による
            var results = this.ViewDocument.ReportResult
                .FindAll(entity => entity.DataKubun != BEH3200.DataKubunType.PeriodTotal
                                        && entity.DataKubun != BEH3200.DataKubunType.PeriodTotalTax
                                        && entity.DataKubun != BEH3200.DataKubunType.PeriodTotalTaxRatePerTax
                                        && entity.DataKubun != BEH3200.DataKubunType.PeriodTotalTaxRatePerPriceTax);

            //キー1がある場合はキー1単位でフィルタをかける
            if (this.ReportController.CurrentCondition.Key1 != 0)
            {
                // When no key is given, such as on the first load from ViewCompleted, the first
                // group is shown. GroupBy keeps groups in the order their keys first appear, so
                // the first group belongs to the first remaining entity's Key1Code.
                if (string.IsNullOrEmpty(key1Code))
                {
                    //keyの文字のグルーピングを行う
                    var keyGroup = results.GroupBy(entity => entity.Key1Code);

                    //すべて削除されたデータならなにもしない
                    if (!keyGroup.Any()) return new List<BEH3200>();

                    //先頭の情報を取得
                    return keyGroup.First().ToList();
                }
                // With an explicit key, usually a tree node Tag, only entities with that exact
                // Key1Code are returned. An unknown key gives an empty list.
                return results.FindAll(entity => entity.Key1Code == key1Code);
            }
            // With Key1 = 0 there is no grouping, and every entity other than the four PeriodTotal
            // kinds is returned.
            return results;
        }

        /// <summary>
        /// フッタ表示用情報をすべて返却
        /// </summary>
        /// <param name="displayEntitie">フッタ表示用リスト</param>
        /// <returns></returns>
        private IEnumerable<BEH3200> FindFooterDisplayEntities(IEnumerable<BEH3200> displayEntitie)
        {
            // 明細行情報を取得
            var result = displayEntitie.Where(entity => (this.ReportController.CurrentCondition.IsGokei && entity.DataKubun == BEH3200.DataKubunType.OrderMeisaiPeriodTotal)
                                                || (this.ReportController.CurrentCondition.IsGokei && this.ReportController.CurrentCondition.IsZei && entity.DataKubun == BEH3200.DataKubunType.OrderMeisaiPeriodTotalTax)
                                                || (this.ReportController.CurrentCondition.IsZeiRitsu && this.ReportController.CurrentCondition.IsZeiRitsuBetsuUchiwake && entity.DataKubun == BEH3200.DataKubunType.OrderMeisaiPeriodTotalTaxRatePerTax)
                                                || (this.ReportController.CurrentCondition.IsZeiRitsu && this.ReportController.CurrentCondition.IsZeiRitsuBetsuUchiwake && this.ReportController.CurrentCondition.IsZei && entity.DataKubun == BEH3200.DataKubunType.OrderMeisaiPeriodTotalTaxRatePerPriceTax));
            result = result ?? new List<BEH3200>();

            // 期間別合計行情報を取得
            var footer = this.ViewDocument.ReportResult
                .Where(entity => (this.ReportController.CurrentCondition.IsGokei && entity.DataKubun == BEH3200.DataKubunType.PeriodTotal)
                    || (this.ReportController.CurrentCondition.IsGokei && this.ReportController.CurrentCondition.IsZei && entity.DataKubun == BEH3200.DataKubunType.PeriodTotalTax)
                    || (this.ReportController.CurrentCondition.IsZeiRitsu && this.ReportController.CurrentCondition.IsZeiRitsuBetsuUchiwake && entity.DataKubun == BEH3200.DataKubunType.PeriodTotalTaxRatePerTax)
                    || (this.ReportController.CurrentCondition.IsZeiRitsu && this.ReportController.CurrentCondition.IsZeiRitsuBetsuUchiwake && this.ReportController.CurrentCondition.IsZei && entity.DataKubun == BEH3200.DataKubunType.PeriodTotalTaxRatePerPriceTax))
                ?? new List<BEH3200>();

            // The row order is key-level totals taken from the given entities first, then period
            // totals taken from the whole ReportResult. UpdateFooter numbers footer rows in this
            // order, so key subtotals sit above period totals. The key-level rows appear only when
            // IsGokei is set or the tax-rate breakdown is on, and tax rows only when IsZei is also
            // set.
            return result.Concat(footer);
        }

        /// <summary>
        /// フッタ情報表示設定
        /// </summary>
        private void UpdateFooter()
        {
            if (this.m_DisplayEntity == null)
            {
                return;
            }

            // フッタ部表示情報を取得
            var displayEntities = FindFooterDisplayEntities(this.m_DisplayEntity).ToList();
            // The footer gets one row for each returned entity. For example, key total plus tax
            // row plus period total plus period tax gives 4 rows.
            int rowCounter = displayEntities.Count;

            // 現在のフッタ列を保持しておく（フッタ行数をセットすると、まとめて初期化され、列情報が消えるため）
            PutColWidths();
            // Rebuilding the foot columns with the new row count resets their widths. PutColWidths
            // has just copied the current grid widths into KomokuColumnList, and SetColWidths then
            // restores them and hides columns that are not selected.
            InitializeFootColumn(rowCounter);
            // The view is refreshed between rebuilding the foot columns and reapplying widths, in
            // that order.
            this.PelrinixInquiryTable.ViewMain.UpdateView();
            // SetColWidths also resizes head and body columns from KomokuColumnList, which
            // PutColWidths has just refreshed, so their visible widths carry over.
            SetColWidths();

            //フッタ部の表示行数をセット
            this.PelrinixInquiryTable.ViewMain.FootTextHeight = rowCounter;

            // フッタ部にIDを表示させるかどうかの、カウンタ(画面で1行だったらIDを出さないように飛ばすカウンタ)
            int test = displayEntities.Count(target => target.DataKubun == BEH3200.DataKubunType.OrderMeisaiPeriodTotal
                                                        || target.DataKubun == BEH3200.DataKubunType.OrderMeisaiPeriodTotalTaxRatePerTax);
            //フッタ部にIDを表示させるかどうかの、カウンタ(画面で1行だったら「期 間  合 計」を出さないように飛ばすカウンタ)
            int i = displayEntities.Count(target => target.DataKubun == BEH3200.DataKubunType.PeriodTotal
                                                    || target.DataKubun == BEH3200.DataKubunType.PeriodTotalTaxRatePerTax);

            // Footer rows are numbered from 1 so they match the "KoteiCell" + rowNumber and
            // value-cell suffixes created by CreateFootColumnText and CreateFootColumnNumber.
            for (var rowNumber = 0; rowNumber < displayEntities.Count; rowNumber++)
            {
                // フッタ部の設定を行う
                UpdateFootCellValue(displayEntities[rowNumber], rowNumber + 1, test==1, i==1);
            }
        }

        /// <summary>
        /// フッタ部の値をセットする
        /// </summary>
        /// <param name="target">期間別合計データ</param>
        /// <param name="rowNumber">行番号</param>
        /// <param name="isShowKeyTitle">Key列を表示する場合はtrue</param>
        /// <param name="isShowKikanTitle">期間集計行を表示する場合はtrue</param>
        private void UpdateFootCellValue(BEH3200 target, int rowNumber, bool isShowKeyTitle, bool isShowKikanTitle)
        {
            // A null entity leaves its footer row with the empty values the rebuild gave it.
            if (target == null)
            {
                return;
            }

            // && binds tighter than ||, so this is true for an OrderMeisaiPeriodTotal row when
            // either isShowKeyTitle is set or the tax-rate breakdown is off, and for an
            // OrderMeisaiPeriodTotalTaxRatePerTax row only when IsTopTotal is set. For example,
            // with the breakdown on and two rate rows, only the rate row marked IsTopTotal gets
            // the key title.
            bool isShowKeyTitle2 = isShowKeyTitle && target.DataKubun == BEH3200.DataKubunType.OrderMeisaiPeriodTotal
                || (target.DataKubun == BEH3200.DataKubunType.OrderMeisaiPeriodTotal && !(this.ReportController.CurrentCondition.IsZeiRitsu && this.ReportController.CurrentCondition.IsZeiRitsuBetsuUchiwake))
                || (target.DataKubun == BEH3200.DataKubunType.OrderMeisaiPeriodTotalTaxRatePerTax && target.IsTopTotal);

            // Same shape for period rows. A PeriodTotal row gets the period title when
            // isShowKikanTitle is set or the breakdown is off, and a PeriodTotalTaxRatePerTax row
            // only when IsTopTotal is set. If both flags are true, the key title wins in footTitle
            // below.
            bool isShowKikanTitle2 = isShowKikanTitle && target.DataKubun == BEH3200.DataKubunType.PeriodTotal
               || (target.DataKubun == BEH3200.DataKubunType.PeriodTotal && !(this.ReportController.CurrentCondition.IsZeiRitsuBetsuUchiwake && this.ReportController.CurrentCondition.IsZeiRitsu))
               || (target.DataKubun == BEH3200.DataKubunType.PeriodTotalTaxRatePerTax && target.IsTopTotal);

            //フッタ部に値を設定
            string footTitle = isShowKeyTitle2 ? KomokuEdit.EditBunruiId(this.ReportController.CurrentCondition.Key1, this.ReportController.SysInfo, true) + "計"
                : isShowKikanTitle2 ? "期 間  合 計" : string.Empty;

            // 商品参照区分
            var isUseDenkei = this.ReportController.CurrentCondition.CanUseDenkei;
            // CanUseDenkei is overridden whenever either delivery-date bound is non-zero. Then the
            // footer amount is always JuchuKingaku rather than Gokei. DemandCellData applies the
            // same rule.
            if (this.ReportController.CurrentCondition.NokiDateFrom != 0 ||
                this.ReportController.CurrentCondition.NokiDateTo != 0)
            {
                isUseDenkei = false;
            }

            // 結果に格納する文字列
            string suryo = ClTool.GetDisplayString(target.Juchusu, target.SuryoKeta, NumericEditType.Suryo, false, false);
            // Amounts are formatted with zero decimals. Quantities use the entity's own SuryoKeta.
            string kingaku = ClTool.GetDisplayString(isUseDenkei ? target.Gokei : target.JuchuKingaku, Digit.ZERO, NumericEditType.Kingaku, false, false);
            if (this.ReportController.CurrentCondition.IsZeikomiKingakuMark)
            {
                // The tax-included mark is applied to the already formatted amount string, and
                // only when the condition asks for it.
                kingaku = KomokuEdit.EditZeikomiMark(kingaku, false);
            }
            // Tax text comes from the controller and depends on the row's DataKubun. It is written
            // for every footer row kind, including tax rows.
            string zei = this.ReportController.GetShohizeiDisplayText(target, target.DataKubun, false);
            string genka = ClTool.GetDisplayString(target.Genka, Digit.ZERO, NumericEditType.Kingaku, false, false);
            if (this.ReportController.CurrentCondition.IsZeikomiGenkaMark)
            {
                genka = KomokuEdit.EditZeikomiMark(genka, false);
            }
            string ararieki = ClTool.GetDisplayString(target.Ararieki, Digit.ZERO, NumericEditType.Kingaku, false, false);
            string ritsu = ClTool.GetDisplayString(target.RiekiRitsu, Digit.ZERO, NumericEditType.Ritsu, false, false);
            string zansu = ClTool.GetDisplayString(target.JuchuZansu, target.SuryoKeta, NumericEditType.Suryo, false, false);
            string zandaka = ClTool.GetDisplayString(target.JuchuZandaka, Digit.ZERO, NumericEditType.Kingaku, false, false);
            string baika = ClTool.GetDisplayString(target.BaikaKingaku, Digit.ZERO, NumericEditType.Kingaku, false, false);
            // Item values use the decimal places configured per item in SysInfo.
            string skomoku1 = ClTool.GetDisplayString(target.SyohinKomoku1, this.ReportController.SysInfo.SyohinKomoku1SyosuKeta, NumericEditType.Komoku, false, false);
            string skomoku2 = ClTool.GetDisplayString(target.SyohinKomoku2, this.ReportController.SysInfo.SyohinKomoku2SyosuKeta, NumericEditType.Komoku, false, false);
            string skomoku3 = ClTool.GetDisplayString(target.SyohinKomoku3, this.ReportController.SysInfo.SyohinKomoku3SyosuKeta, NumericEditType.Komoku, false, false);
            string ukomoku1 = ClTool.GetDisplayString(target.UriageKomoku1, this.ReportController.SysInfo.UriageKomoku1SyosuKeta, NumericEditType.Komoku, false, false);
            string ukomoku2 = ClTool.GetDisplayString(target.UriageKomoku2, this.ReportController.SysInfo.UriageKomoku2SyosuKeta, NumericEditType.Komoku, false, false);
            string ukomoku3 = ClTool.GetDisplayString(target.UriageKomoku3, this.ReportController.SysInfo.UriageKomoku3SyosuKeta, NumericEditType.Komoku, false, false);
            string zeiritsu = this.ReportController.GetZeiRitsuDisplayText(target);

            // Builds a .NET "n" format with the entity's decimal count. With TaniKubun1SuryoKeta
            // of 2 and a value of 1234.5, the format is "{0:n2}", giving 1,234.50 with the current
            // culture's separators.
            string taniKubun1Suryo1 = string.Format("{0:n" + ((int)target.TaniKubun1SuryoKeta).ToString() + "}", target.TaniKubun1Juchusu);   // 受注数
            string taniKubun1Suryo2 = string.Format("{0:n" + ((int)target.TaniKubun1SuryoKeta).ToString() + "}", target.TaniKubun1JuchuZansu); // 受注残数

            // 置換
            this.PelrinixInquiryTable.ViewMain.FootColumns["KoteiColumn"].Cells["KoteiCell" + rowNumber].CellStyle.FixText = footTitle;
            // Tax is set before the kind check, so tax rows show their tax while the amount cells
            // below stay unset for them.
            this.PelrinixInquiryTable.ViewMain.SetFootCellValue("ZeiCell" + rowNumber, zei);
            // The four tax row kinds carry only tax. Amount, cost, margin, balance, selling price
            // and rate cells are written only for non-tax rows.
            if (target.DataKubun != BEH3200.DataKubunType.OrderMeisaiPeriodTotalTax
                && target.DataKubun != BEH3200.DataKubunType.OrderMeisaiPeriodTotalTaxRatePerPriceTax
                && target.DataKubun != BEH3200.DataKubunType.PeriodTotalTax
                && target.DataKubun != BEH3200.DataKubunType.PeriodTotalTaxRatePerPriceTax)
            {
                this.PelrinixInquiryTable.ViewMain.SetFootCellValue("KingakuCell" + rowNumber, kingaku);
                this.PelrinixInquiryTable.ViewMain.SetFootCellValue("GenkaCell" + rowNumber, genka);
                this.PelrinixInquiryTable.ViewMain.SetFootCellValue("ArariCell" + rowNumber, ararieki);
                this.PelrinixInquiryTable.ViewMain.SetFootCellValue("ZandakaCell" + rowNumber, zandaka);
                this.PelrinixInquiryTable.ViewMain.SetFootCellValue("BaikaCell" + rowNumber, baika);
                this.PelrinixInquiryTable.ViewMain.SetFootCellValue("ZeiRitsuCell" + rowNumber, zeiritsu);

                //商品参照区分
                if (ReportController.CurrentCondition.InjiTypeSyohin)
                {
                    // Quantity cells are filled only when InjiTypeSyohin is set. Otherwise they
                    // stay empty in the footer.
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue("SuryoCell" + rowNumber, suryo);
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue("ZansuCell" + rowNumber, zansu);
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue("TaniKubun1JuchuHachuSuCell" + rowNumber, taniKubun1Suryo1); // 受注数
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue("TaniKubun1JuchuHachuZansuCell" + rowNumber, taniKubun1Suryo2); // 受注残数
                }

                // The margin rate is shown only when the net order amount is non-zero, and not
                // when margin is positive while the net amount is negative. For example, Ararieki
                // 100 with JunJuchuKingaku -500 leaves RitsuCell empty.
                if (target.JunJuchuKingaku != 0m)
                {
                    if (!(target.Ararieki > 0 && target.JunJuchuKingaku < 0))
                    {
                        this.PelrinixInquiryTable.ViewMain.SetFootCellValue("RitsuCell" + rowNumber, ritsu);
                    }
                }


                // Each item total is written only when SysInfo switches that item's total ON.
                // Otherwise the cell stays empty.
                if (this.ReportController.SysInfo.SyohinKomoku1Gokei == OnOffType.ON)
                {
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue("SKomoku1Cell" + rowNumber, skomoku1);
                }

                if (this.ReportController.SysInfo.SyohinKomoku2Gokei == OnOffType.ON)
                {
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue("SKomoku2Cell" + rowNumber, skomoku2);
                }

                if (this.ReportController.SysInfo.SyohinKomoku3Gokei == OnOffType.ON)
                {
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue("SKomoku3Cell" + rowNumber, skomoku3);
                }

                if (this.ReportController.SysInfo.UriageKomoku1Gokei == OnOffType.ON)
                {
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue("UKomoku1Cell" + rowNumber, ukomoku1);
                }

                if (this.ReportController.SysInfo.UriageKomoku2Gokei == OnOffType.ON)
                {
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue("UKomoku2Cell" + rowNumber, ukomoku2);
                }

                if (this.ReportController.SysInfo.UriageKomoku3Gokei == OnOffType.ON)
                {
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue("UKomoku3Cell" + rowNumber, ukomoku3);
                }
            }
        }

        /// <summary>
        /// 画面のコントロールを初期化します
        /// </summary>
        protected override void InitializeControls()
        {
            // Base control setup runs first. Then both date ranges take the calendar style and
            // first-focus setting from the controller.
            base.InitializeControls();

            // コントロールを初期化します
            this.RangeDateJuc.CalendarStyle = this.ReportController.SysInfo.Nengo;
            this.RangeDateJuc.FirstFocusItem = this.ReportController.InputDateSetting.FirstFocusCondition;
            this.RangeDateNouki.CalendarStyle = this.ReportController.SysInfo.Nengo;
            this.RangeDateNouki.FirstFocusItem = this.ReportController.InputDateSetting.FirstFocusCondition;
        }

        /// <summary>
        /// 画面の項目Viewに値を設定します
        /// </summary>
        protected override void InitializeFormItemValues()
        {
            // Both values are set in every branch below before they are used.
            int denpyoNoKeta;
            int denpyoNoMax;

            // 分類項目名を条件情報の「Key1」をもとに取得して、左上部に画面ヘッダ部分に表示する
            PelrinixInquiryTable.TreeViewTitle = ReportController.SysInfo.GetName(ReportController.CurrentCondition.Key1, false);


            this.RangeDateJuc.FromIntDate = this.ReportController.CurrentCondition.CalcDateFrom;
            this.RangeDateJuc.ToIntDate = this.ReportController.CurrentCondition.CalcDateTo;

            // A six-digit setting gives 6 characters with a maximum of 999999. Any other setting
            // gives 8 characters with a maximum of 99999999, the value the designer already set.
            if (this.ReportController.SysInfo.DenpyoNoKeta == DenpyoNoKetaType.Six)
            {
                denpyoNoKeta = 6;
                denpyoNoMax = 999999;
            }
            else
            {
                denpyoNoKeta = 8;
                denpyoNoMax = 99999999;
            }
            
            // 入力部品の桁数を設定
            this.RangeNumberBoxJucNo.MaxLength = denpyoNoKeta;
            // The range box limits follow the slip-number digit setting, so entry fits the
            // configured width.
            this.RangeNumberBoxJucNo.MaxLimit = denpyoNoMax;

            // 入力部品の値を設定
            this.RangeNumberBoxJucNo.TextFrom = this.ReportController.CurrentCondition.CalcNoFrom.ToString();
            // Condition numbers are shown as plain integer text. A 0 is shown as "0".
            this.RangeNumberBoxJucNo.TextTo = this.ReportController.CurrentCondition.CalcNoTo.ToString();

            // Delivery-date bounds are stored as integer dates and may be 0. UpdateFootCellValue
            // and DemandCellData treat a non-zero bound as turning off the Gokei amount.
            this.RangeDateNouki.FromIntDate = this.ReportController.CurrentCondition.NokiDateFrom;
            this.RangeDateNouki.ToIntDate = this.ReportController.CurrentCondition.NokiDateTo;
        }

        /// <summary>
        /// 画面の項目Viewから条件オブジェクト値を取得します
        /// </summary>
        protected override void RetrieveFormItemValues()
        {
            // This is the reverse of InitializeFormItemValues: control values are written back
            // into CurrentCondition.
            this.ReportController.CurrentCondition.CalcDateFrom = this.RangeDateJuc.FromIntDate;
            this.ReportController.CurrentCondition.CalcDateTo = this.RangeDateJuc.ToIntDate;

            //受注NoFrom
            if (this.RangeNumberBoxJucNo.TextFrom == "")
            {
                this.ReportController.CurrentCondition.CalcNoFrom = 0;
            }
            else
            {
                // Empty text maps to 0. Any other text goes through int.Parse, which throws
                // FormatException or OverflowException for text that is not a valid Int32.
                // MaxLimit of 99999999 fits in Int32.
                this.ReportController.CurrentCondition.CalcNoFrom = int.Parse(this.RangeNumberBoxJucNo.TextFrom);
            }
            //受注NoTo
            if (this.RangeNumberBoxJucNo.TextTo == "")
            {
                this.ReportController.CurrentCondition.CalcNoTo = 0;
            }
            else
            {
                this.ReportController.CurrentCondition.CalcNoTo = int.Parse(this.RangeNumberBoxJucNo.TextTo);
            }

            // Empty date ranges come back as whatever FromIntDate and ToIntDate return, and are
            // stored as is.
            this.ReportController.CurrentCondition.NokiDateFrom = this.RangeDateNouki.FromIntDate;
            this.ReportController.CurrentCondition.NokiDateTo = this.RangeDateNouki.ToIntDate;
        }

        /// <summary>
        /// 画面の項目を検証します
        /// </summary>
        /// <returns>入力が有効な場合、true. </returns>
        public override bool ValidateFormItemValues()
        {
            // Both date ranges are put through CompleteCurrent and Exchange before base validation
            // runs.
            this.RangeDateJuc.CompleteCurrent();
            this.RangeDateJuc.Exchange();
            this.RangeDateNouki.CompleteCurrent();
            this.RangeDateNouki.Exchange();

            // The result is whatever base validation returns.
            return base.ValidateFormItemValues();
        }
        #endregion

        /*
         * Client processing commands.
         * These following methods will be executed on the context of the ClientProcess.
         */

        #region ClientProcess support command handling - 明細数更新処理をオーバーライドする
        /// <summary>
        /// 明細数更新処理
        /// </summary>
        protected override void UpdateRowCount()
        {
            // 行数
            RecordCount.Text = string.Format("{0}件", ViewDocument.AddedRecordCount);
            // The record count here comes from ViewDocument.AddedRecordCount, not from
            // m_DisplayEntity.
            StatusBar.Update();

            // Tree nodes are built only when a key-1 grouping exists. With Key1 = 0 the tree is
            // hidden in SetColWidths.
            if (this.ReportController.CurrentCondition.Key1 != 0)
            {
                string joken = string.Empty;

                //明細レコードをキー1単位でまとめる
                var tmpData = this.ViewDocument.ReportResult.Where(target => target.DataKubun == BEH3200.DataKubunType.Others)
                            .GroupBy(target => target.Key1Code).ToList();
                // One node per distinct Key1Code among detail rows. Keys already present are
                // skipped, so repeated calls add only new groups.
                foreach (var actuarial in tmpData)
                {
                    //文字反映条件を作成
                    if (!this.PelrinixInquiryTable.TreeView.Nodes.ContainsKeyOnBinary(actuarial.Key))
                    {
                        // Date keys are formatted with the era setting. Other keys use the names
                        // from the group's first entity.
                        if ((int) ReportController.CurrentCondition.Key1 == (int) KomokuID.Date)
                        {
                            joken = KomokuEdit.EditDate(ReportController.SysInfo.Nengo, 0, actuarial.Key);
                        }
                        else
                        {
                            // Both names are taken from the first entity of the group, so all rows
                            // of a group are assumed to share them.
                            var cname = actuarial.First().Key1Mei1;
                            var cname2 = actuarial.First().Key1Mei2;
                            // Department-group keys, the two lot-related keys and all other keys
                            // each use their own KomokuEdit formatter for the node text.
                            if ((int) ReportController.CurrentCondition.Key1 == (int) KomokuID.jucKamok)
                            {
                                joken = KomokuEdit.EditFormBumonGroupCode(ReportController.SysInfo.BumonKeta, actuarial.Key, cname);
                            }
                            else if ((int) ReportController.CurrentCondition.Key1 == (int) KomokuID.product_col6 ||
                                     (int) ReportController.CurrentCondition.Key1 == (int) KomokuID.product_col8)
                            {
                                joken = KomokuEdit.EditLotCaption(ReportController.CurrentCondition.Key1, ReportController.SysInfo, actuarial.Key, cname);
                            }
                            else
                            {
                                // The general case passes the key type, SysInfo, the code and both
                                // names to EditCode.
                                joken = KomokuEdit.EditCode(ReportController.CurrentCondition.Key1, ReportController.SysInfo, actuarial.Key,
                                    cname, cname2);
                            }
                        }

                        //キーから更に文字検索対象は文字コードから条件文字に変更する
                        this.PelrinixInquiryTable.TreeView.Nodes.Add(actuarial.Key, joken).Tag = actuarial.Key;
                    }

                }
                //ツリービューの先頭を選択状態にする
                if (0 < this.PelrinixInquiryTable.TreeView.Nodes.Count)
                {
                    // Selecting the first node gives the tree a current node. Its Tag is later
                    // used as the key-1 filter.
                    this.TreeViewSelectedNode = this.PelrinixInquiryTable.TreeView.Nodes[0];
                }
            } 
        }
        #endregion

        /// <summary>
        /// 列幅情報をコントロールに設定する
        /// </summary>
        protected override void SetColWidths()
        {
            // Accumulates the total width of the fixed column from the visible fixed cells. For
            // example, order date 80, delivery date 80, order No 60 and name 150 give 370.
            float kanji = 0f;

            // 得意先or商品で処理を分ける
            bool isTokuisakiSyainCodeInquiry = new List<KomokuID>
            { KomokuID.OrderClientSummaryTable, KomokuID.product_col6, KomokuID.product_col8 }.Contains(this.ReportController.CurrentCondition.Key2);

            // Each KomokuItem maps either to a whole column by ColumnName or, by Name, to a cell
            // inside the fixed column or the tree splitter.
            foreach (KomokuItem item in this.ReportController.KomokuColumnList)
            {
                // A matching head column means an ordinary column. The same width goes to head,
                // body and foot so the three stay aligned.
                if (this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName] != null)
                {
                    // 見出し行列幅
                    this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName].TextWidth = item.ColumnWidth;
                    //データ行列幅
                    this.PelrinixInquiryTable.ViewMain.BodyColumns[item.ColumnName].TextWidth = item.ColumnWidth;
                    //フッタ行列幅
                    this.PelrinixInquiryTable.ViewMain.FootColumns[item.ColumnName].TextWidth = item.ColumnWidth;
                }
                else if (item.Name == "TokuisakiKey")
                {
                    // 合計項目を「得意先名」とする
                    if (isTokuisakiSyainCodeInquiry == true)
                    {
                        // Only one of TokuisakiKey or SyohinKey adds to the fixed width, chosen by
                        // the same Key2 test as in InitializeView.
                        kanji += item.ColumnWidth;
                        // Index 0 is the fixed column because CreateHeadColumns and
                        // CreateBodyColumns yield it first.
                        this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["MeishoCell"].TextWidth = item.ColumnWidth;
                        this.PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["MeishoCell"].TextWidth = item.ColumnWidth;
                    }
                }
                else if (item.Name == "SyohinKey")
                {
                    // 合計項目を「商品」とする
                    if (isTokuisakiSyainCodeInquiry == false)
                    {
                        kanji += item.ColumnWidth;
                        this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["MeishoCell"].TextWidth = item.ColumnWidth;
                        this.PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["MeishoCell"].TextWidth = item.ColumnWidth;
                    }
                }
                else if (item.Name == "Juchubi")
                {
                    // 合計項目を「受注日」とし、固定項目に加算していく
                    kanji += item.ColumnWidth;
                    this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["JucbiCell"].TextWidth = item.ColumnWidth;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["JucbiCell"].TextWidth = item.ColumnWidth;
                }
                else if (item.Name == "Noki")
                {
                    // 合計項目を「納期」とし、固定項目に加算していく
                    kanji += item.ColumnWidth;
                    this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["NokiCell"].TextWidth = item.ColumnWidth;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["NokiCell"].TextWidth = item.ColumnWidth;
                }
                else if (item.Name == "JuchuNo")
                {
                    // 受注Noを「受注No」とし、固定項目に加算していく
                    kanji += item.ColumnWidth;
                    // Order date, delivery date and order No always add their widths. Their cells
                    // are resized in both head and body.
                    this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["JucNoCell"].TextWidth = item.ColumnWidth;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["JucNoCell"].TextWidth = item.ColumnWidth;
                }
                else if (item.Name == "TreeView")
                {
                    // ツリービューの幅を変更
                    this.PelrinixInquiryTable.SplitterDistance = (int)item.ColumnWidth;
                }
            }

            // 固定項目の列幅を設定
            this.PelrinixInquiryTable.ViewMain.HeadColumns["KoteiColumn"].TextWidth = kanji;
            // The body and foot fixed columns get the same total width as the head, keeping all
            // three aligned.
            this.PelrinixInquiryTable.ViewMain.BodyColumns["KoteiColumn"].TextWidth = kanji;
            this.PelrinixInquiryTable.ViewMain.FootColumns["KoteiColumn"].TextWidth = kanji;

            // 固定項目の列幅を設定
            this.PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["Key2MeiCell_KOTEI"].TextWidth = kanji;

            //キー1がない場合はツリービューを非表示にする
            if (ReportController.ConditionCollection[(int)ReportController.TitleNo].Key1 == 0)
            {
                //ツリービューを非表示
                PelrinixInquiryTable.TreeViewVisible = false;
            }
            else
            {
                // The tree is shown when the condition for the current title number has a key-1.
                PelrinixInquiryTable.TreeViewVisible = true;
            }

            #region 見出し部
            //見積No. (印字区分=Non-Display)
            if (!this.ReportController.CurrentCondition.IsMno)
            {
                // A column is hidden by setting its width to 0 in head, body and foot.
                // PutColWidths skips zero widths, so the user's saved width survives while the
                // column is hidden.
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColMitsumoriNo"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColMitsumoriNo"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColMitsumoriNo"].TextWidth = 0;
            }

            //得意先受注No.
            if (!this.ReportController.CurrentCondition.IsJucNo2)
            {
                // Each hide block below follows the same pattern, one condition flag per column or
                // pair of columns.
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColJuchuNo2"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColJuchuNo2"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColJuchuNo2"].TextWidth = 0;
            }

            //部門コード&担当者コード (部＆担=Off)
            if (!this.ReportController.CurrentCondition.IsBmnTan)
            {
                // Department and person-in-charge columns are hidden together under one flag.
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColBumonCode"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColBumonCode"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColBumonCode"].TextWidth = 0;

                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColTantousyaCode"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColTantousyaCode"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColTantousyaCode"].TextWidth = 0;
            }

            //単位区分 (単位区分=Off)
            if (!this.ReportController.CurrentCondition.IsTaniKubun)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColTaniKubun"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColTaniKubun"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColTaniKubun"].TextWidth = 0;
            }

            //Lotマーク (ロット管理=Off or ロット情報印字区分=Non-Display)
            if (this.ReportController.CurrentCondition.SysInfo.LotOption == OnOffType.OFF || !this.ReportController.CurrentCondition.IsLotNo)
            {
                // The lot number column is hidden when lot management is OFF or the condition does
                // not ask for it.
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColLotNo"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColLotNo"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColLotNo"].TextWidth = 0;
            }

            //ロット有効期限 (ロット管理=Off or ロット情報印字区分=Non-Display)
            if (this.ReportController.CurrentCondition.SysInfo.LotOption == OnOffType.OFF || !this.ReportController.CurrentCondition.IsLotYukoKigen)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColLotYukoKigen"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColLotYukoKigen"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColLotYukoKigen"].TextWidth = 0;
            }

            //倉庫コード (在庫管理区分=Off or 倉庫情報印字区分=Non-Display)
            if (this.ReportController.SysInfo.ZaikoKanri == RevOnOffType.ON || !this.ReportController.CurrentCondition.IsSoko)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColSokoCode"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColSokoCode"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColSokoCode"].TextWidth = 0;
            }

            //入数&箱数 (印字区分=Non-Display)
            if (!this.ReportController.CurrentCondition.IsIriHako)
            {
                // Pack quantity and box count share one flag.
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColIrisu"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColIrisu"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColIrisu"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColHakosu"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColHakosu"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColHakosu"].TextWidth = 0;
            }

            //単位 (印字区分=Non-Display)
            if (!this.ReportController.CurrentCondition.IsTani)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColTani"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColTani"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColTani"].TextWidth = 0;
            }
            // 単位区分 (印字区分=Non-Display)
            if (!this.ReportController.CurrentCondition.IsTaniKubun1JuchusuTani)
            {
                // The unit-division quantity and its unit label share one flag.
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColTaniKubun1JuchuHachuSu"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColTaniKubun1JuchuHachuSu"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColTaniKubun1JuchuHachuSu"].TextWidth = 0;

                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColTaniKubun1Tani"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColTaniKubun1Tani"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColTaniKubun1Tani"].TextWidth = 0;
            }

            //受注金額 (印字区分=Non-Display)
            if (!this.ReportController.CurrentCondition.IsJucKingaku)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColJuchuKingaku_ZeikomiMark"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColJuchuKingaku_ZeikomiMark"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColJuchuKingaku_ZeikomiMark"].TextWidth = 0;
            }

            //税率 (印字区分=Non-Display)
            if (!this.ReportController.CurrentCondition.IsZeiRitsu)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColZeiRitsu_KeigenZeiRitsuMark"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColZeiRitsu_KeigenZeiRitsuMark"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColZeiRitsu_KeigenZeiRitsuMark"].TextWidth = 0;
            }

            //消費税 (印字区分=Non-Display)
            if (!this.ReportController.CurrentCondition.IsZei)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColSyohizei"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColSyohizei"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColSyohizei"].TextWidth = 0;
            }

            //標準価格 (印字区分=Non-Display)
            if (!this.ReportController.CurrentCondition.IsHyo)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColHyojunKakaku"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColHyojunKakaku"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColHyojunKakaku"].TextWidth = 0;
            }

            //原単価 (粗利使用区分=Off or 原価印字区分=Non-Display)
            if (!this.ReportController.SysInfo.IsArariekiUser || !this.ReportController.CurrentCondition.IsGenka)
            {
                // The cost, cost tax rate, margin and rate columns are all hidden when the margin
                // feature is not in use, whatever their own flags say.
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColGenka_ZeikomiMark"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColGenka_ZeikomiMark"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColGenka_ZeikomiMark"].TextWidth = 0;
            }

            //原価税率 (粗利使用区分=Off or 原価印字区分=Non-Display)
            if (!this.ReportController.SysInfo.IsArariekiUser || !this.ReportController.CurrentCondition.IsGenkaZeiRitsu)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColGenkaZeiRitsu_KeigenZeiRitsuMark"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColGenkaZeiRitsu_KeigenZeiRitsuMark"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColGenkaZeiRitsu_KeigenZeiRitsuMark"].TextWidth = 0;
            }

            //粗利益 (粗利使用区分=Off or 粗利印字区分=Non-Display)
            if (!this.ReportController.SysInfo.IsArariekiUser || !this.ReportController.CurrentCondition.IsArari)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColArarieki"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColArarieki"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColArarieki"].TextWidth = 0;
            }

            //利益率 (粗利使用区分=Off or 率印字区分=Non-Display)
            if (!this.ReportController.SysInfo.IsArariekiUser || !this.ReportController.CurrentCondition.IsRitu)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColRiekiritsu"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColRiekiritsu"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColRiekiritsu"].TextWidth = 0;
            }

            //出荷マーク (Ｎ区分印字区分=Non-Display)
            if (!this.ReportController.CurrentCondition.IsNMark)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColSyukaMark"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColSyukaMark"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColSyukaMark"].TextWidth = 0;
            }

            //受注残 (印字区分=Non-Display)
            if (!this.ReportController.CurrentCondition.IsJucZansu)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColJuchuZansu"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColJuchuZansu"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColJuchuZansu"].TextWidth = 0;
            }

            // 単位区分受発残数 (印字区分=Non-Display)
            if (!this.ReportController.CurrentCondition.IsTaniKubun1JucZansu)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColTaniKubun1JuchuHachuZansu"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColTaniKubun1JuchuHachuZansu"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColTaniKubun1JuchuHachuZansu"].TextWidth = 0;
            }

            //受注残高 (印字区分=Non-Display)
            if (!this.ReportController.CurrentCondition.IsJucZandaka)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColJuchuZandaka"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColJuchuZandaka"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColJuchuZandaka"].TextWidth = 0;
            }

            //売単価 (印字区分=Non-Display)
            if (!this.ReportController.CurrentCondition.IsBaitan)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColBaiTanka"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColBaiTanka"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColBaiTanka"].TextWidth = 0;
            }

            //売価金額 (印字区分=Non-Display)
            if (!this.ReportController.CurrentCondition.IsBaika)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColBaikaKingaku"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColBaikaKingaku"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColBaikaKingaku"].TextWidth = 0;
            }

            //商品項目1 (印字区分=Non-Display)
            if (!this.ReportController.CurrentCondition.IsSKomoku1)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColSyohinKomoku1"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColSyohinKomoku1"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColSyohinKomoku1"].TextWidth = 0;
            }

            //商品項目2 (印字区分=Non-Display)
            if (!this.ReportController.CurrentCondition.IsSKomoku2)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColSyohinKomoku2"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColSyohinKomoku2"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColSyohinKomoku2"].TextWidth = 0;
            }

            //商品項目3 (印字区分=Non-Display)
            if (!this.ReportController.CurrentCondition.IsSKomoku3)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColSyohinKomoku3"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColSyohinKomoku3"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColSyohinKomoku3"].TextWidth = 0;
            }

            //売上項目1 (印字区分=Non-Display)
            if (!this.ReportController.CurrentCondition.IsUKomoku1)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColUriageKomoku1"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColUriageKomoku1"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColUriageKomoku1"].TextWidth = 0;
            }

            //売上項目2 (印字区分=Non-Display)
            if (!this.ReportController.CurrentCondition.IsUKomoku2)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColUriageKomoku2"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColUriageKomoku2"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColUriageKomoku2"].TextWidth = 0;
            }

            //売上項目3 (印字区分=Non-Display)
            if (!this.ReportController.CurrentCondition.IsUKomoku3)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColUriageKomoku3"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColUriageKomoku3"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColUriageKomoku3"].TextWidth = 0;
            }

            //備考欄 (印字区分=Non-Display)
            if (!this.ReportController.CurrentCondition.IsBiko)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColBiko"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColBiko"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColBiko"].TextWidth = 0;
            }

            //商品名2 (印字区分=Non-Display)
            if (!this.ReportController.CurrentCondition.IsSyohinMei2)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColSyohinMei2"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColSyohinMei2"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColSyohinMei2"].TextWidth = 0;
            }

            //規格 (印字区分=Non-Display)
            if (!this.ReportController.CurrentCondition.IsKikaku)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColKikaku"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColKikaku"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColKikaku"].TextWidth = 0;
            }

            //色 (印字区分=Non-Display)
            if (!this.ReportController.CurrentCondition.IsColor)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColColor"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColColor"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColColor"].TextWidth = 0;
            }

            //サイズ (印字区分=Non-Display)
            if (!this.ReportController.CurrentCondition.IsSize)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColSize"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColSize"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColSize"].TextWidth = 0;
            }

            //発注マーク (受発地印字区分=Non-Display)
            if (!this.ReportController.CurrentCondition.IsHachuMark)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColHachuMark"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColHachuMark"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColHachuMark"].TextWidth = 0;
            }
            #endregion
        }

        /// <summary>
        /// 列幅情報を条件情報変数に格納する
        /// </summary>
        protected override void PutColWidths()
        {
            // 得意先or商品で処理を分ける
            bool isTokuisakiSyainCodeInquiry = new List<KomokuID> { KomokuID.OrderClientSummaryTable, KomokuID.product_col6, KomokuID.product_col8 }.Contains(this.ReportController.CurrentCondition.Key2);

            // The reverse of SetColWidths: current grid widths are copied back into
            // KomokuColumnList so later rebuilds can restore them.
            foreach (KomokuItem item in this.ReportController.KomokuColumnList)
            {
                // For ordinary columns the head width is taken as the column width, relying on
                // head, body and foot being kept equal.
                if (this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName] != null)
                {
                    //列幅が取得できた場合のみ更新する
                    if (this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName].TextWidth != 0)
                    {
                        // A zero width means the column is hidden. Storing it would lose the
                        // user's width, so it is skipped.
                        item.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName].TextWidth;
                    }
                }
                else if (item.Name == "TokuisakiKey")
                {
                    // 合計項目を「得意先名」とする
                    if (isTokuisakiSyainCodeInquiry == true)
                    {
                        // Fixed-cell widths are read from the head's fixed column at index 0.
                        item.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["MeishoCell"].TextWidth;
                    }
                }
                else if (item.Name == "SyohinKey")
                {
                    // 合計項目を「商品」とする
                    if (isTokuisakiSyainCodeInquiry == false)
                    {
                        item.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["MeishoCell"].TextWidth;
                    }
                }
                else if (item.Name == "Juchubi")
                {
                    // 合計項目を「受注日」とし、固定項目に加算していく
                    item.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["JucbiCell"].TextWidth;
                }
                else if (item.Name == "Noki")
                {
                    // 合計項目を「納期」とし、固定項目に加算していく
                    item.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["NokiCell"].TextWidth;
                }
                else if (item.Name == "JuchuNo")
                {
                    // 合計項目を「受注No」とし、固定項目に加算していく
                    item.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["JucNoCell"].TextWidth;
                }
                else if (item.Name == "TreeView")
                {
                    // ツリービューの幅を変更
                    item.ColumnWidth = this.PelrinixInquiryTable.SplitterDistance;
                }
            }
        }

        /// <summary>
        /// ビューの処理完了時の処理を行います
        /// </summary>
        /// <param name="cancel">完了もしくはキャンセルされた場合は <c>false</c>. StopViewによってキャンセルされた場合は <c>true</c>.</param>
        /// <param name="viewDocument">View document.</param>
        protected override void ViewCompleted(bool cancel, IViewDocument viewDocument)
        {
            // ドキュメントの同一性を検証
            if (!ReferenceEquals(viewDocument, this.ViewDocument))
            {
                //別のドキュメントのコールバックを受け取ったので、無視する
                return;
            }

            // Reached only when the callback belongs to this form's current document. Callbacks
            // for other documents return earlier without touching the screen.
            ViewDocument viewDoc = viewDocument as ViewDocument;

            // ProgressBar停止
            this.ProgressBarVisible = false;

            // ステータス メッセージの更新
            this.StatusMessage.Text = ViewDocument.Canceled ? string.Empty : ClMessages.CLMSG00041;

            // キャンセルだったかチェック
            if (viewDoc.Canceled)
            {
                // A cancelled run leaves the grid as it was. The status text has already been
                // cleared above.
                return;
            }

            //明細存在チェック
            if (viewDoc.ReportResult.Count == 0)
            {
                // With no rows, the count is blanked, a message box is shown, and focus goes back
                // to the order-date range for a new condition.
                this.RecordCount.Text = string.Empty;

                //情報メッセージの表示
                TormetoMessageBox.ShowInformation(this, "対象データがありません。", this.ReportController.Caption);
                // Focus moves to the first condition input after the message.
                this.RangeDateJuc.Focus();
                return;
            }

            // 表示エンティティを取得
            var displayEntities = FindDisplayEntities();

            // 画面へ表示できるかどうかを判定する
            if (!CanDisplay(displayEntities))
            {
                // ユーザーメッセージ表示
                TormetoMessageBox.ShowExclamation(this, "照会画面の行数が足りないため、税率別内訳を表示できません。\r\n照会画面の行数を増やしてから、実行してください。", this.ReportController.Caption);
                // If the grid cannot fit the footer rows, nothing is displayed and the previous
                // content stays.
                return;
            }
            // The grid becomes a tab stop only once data is about to be shown.
            PelrinixInquiryTable.ViewMain.TabStop = true;

            //ビューへの値設定
            this.UpdateViewData(displayEntities);

            // データグリッドにフォーカスを設定
            PelrinixInquiryTable.ViewMain.Focus();
        }

        /// <summary>
        /// 照会画面に表示できる行数があるかを返します
        /// </summary>
        /// <returns>表示できる場合はtrue</returns>
        private bool CanDisplay(IEnumerable<BEH3200> displayEntitie)
        {
            // The grid's visible rows plus the current footer height must cover the footer rows
            // that will be needed, plus one. With ViewRowCount 10, FootTextHeight 2 and 4 footer
            // rows, 12 >= 5 passes. With ViewRowCount 3, FootTextHeight 0 and 4 rows, 3 >= 5
            // fails.
            return (PelrinixInquiryTable.ViewMain.ViewRowCount + PelrinixInquiryTable.ViewMain.FootTextHeight >= FindFooterDisplayEntities(displayEntitie).Count() + 1);
        }

        /// <summary>
        /// 左部ツリービューの選択が終わったら
        /// </summary>
        /// <param name="sender">呼び出し元</param>
        /// <param name="e">イベント情報</param>
        private void MainForm_TreeViewBeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            // ViewDocumentが取得されているかのチェックを行います。（nullでないかチェック)
            if (PelrinixInquiryTable.TreeView.SelectedNode == null || this.ViewDocument?.ReportResult == null) return;

            // 表示エンティティを取得
            var displayEntities = FindDisplayEntities(e.Node?.Tag?.ToString());

            // 画面へ表示できるかどうかを判定する
            if (!CanDisplay(displayEntities))
            {
                // ユーザーメッセージ表示
                TormetoMessageBox.ShowExclamation(this, "照会画面の行数が足りないため、税率別内訳を表示できません。\r\n照会画面の行数を増やしてから、実行してください。", this.ReportController.Caption);

                // 選択処理をキャンセルする
                e.Cancel = true;
                // Setting e.Cancel keeps the previous node selected, so the tree and the grid
                // content still match.
                return;
            }
            // The key comes from the node's Tag, set in UpdateRowCount to the Key1Code. A null Tag
            // falls back to the first group in FindDisplayEntities.
            UpdateViewData(displayEntities);
        }

        /// <summary>
        /// データ部列幅が変更されたときの処理        
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">データ部列幅変更情報</param>
        protected override void ViewMain_ColumnUserResized(object sender, ColumnUserResizedEventArgs e)
        {
            //親クラスの処理
            base.ViewMain_ColumnUserResized(sender, e);

            // 表示ビュー
            TormetoView view = this.PelrinixInquiryTable.ViewMain;

            //固定項目の処理
            if (e.ResizedTarget == ResizedTarget.Cell && e.TargetName == "KoteiColumn")
            {
                //見出し部の処理
                TormetoColumn column = view.HeadColumns[e.TargetName];
                //小計列は最低幅を保つようにする
                if (column.Cells[column.Cells.Count - 1].TextWidth + e.IncreasedWidth < MinColumnWidth)
                {
                    // Applies when a fixed-cell resize would push the last cell of the fixed
                    // column, the name cell, below MinColumnWidth. The increase is clamped so that
                    // cell keeps a width of 5. With the cell at 80 and an increase of -90, the
                    // increase becomes -75.
                    e.IncreasedWidth = -1f * (column.Cells[column.Cells.Count - 1].TextWidth - 5f);
                }
                // Only the last head cell changes. Its change is mirrored to the body below.
                column.Cells[column.Cells.Count - 1].TextWidth += e.IncreasedWidth;

                //データ部の処理
                column = view.BodyColumns[e.TargetName];
                // The body's last fixed cell, also the name cell, gets the same delta, keeping it
                // aligned with the head.
                column.Cells[column.Cells.Count - 1].TextWidth += e.IncreasedWidth;
                // The spanning heading cell grows by the same delta, so it keeps covering all four
                // fixed cells.
                column.Cells["Key2MeiCell_KOTEI"].TextWidth += e.IncreasedWidth;
            }
            else if (e.ResizedTarget == ResizedTarget.Column)
            {
                //見出し部の処理
                AdjustColumnResize(view.HeadColumns["KoteiColumn"], e);

                //データ部の処理
                TormetoColumn column = view.BodyColumns["KoteiColumn"];
                // On a whole-column resize, the spanning heading cell is widened by the delta
                // before AdjustColumnResize handles the rest of the body's fixed column.
                column.Cells["Key2MeiCell_KOTEI"].TextWidth += e.IncreasedWidth;

                // Head, body and foot fixed columns are each passed to an adjust helper, so all
                // three take the same resize.
                AdjustColumnResize(column, e);

                //フッタ部の処理
                AdjustColumnResizeForFoot(view.FootColumns["KoteiColumn"], e);
            }
        }

        #region "条件情報表示／作成"

        /// <summary>
        /// 左部ツリービューを右クリックしたときの条件画面表示制御メソッド
        /// </summary>
        public override void ShowCondition()
        {
            //フォーム上部に呼び出した帳票のタイトルを表示させる
            this.TitleString = this.ReportController.CurrentCondition.Title;

            //フォームの項目に値を表示
            this.InitializeFormItemValues();

            //出力品目ウィンドウに表示されている項目名の表示を入れ替える
            if (this.ReportController.CurrentCondition.Key2 == KomokuID.SyohinnMeishoTable ||
                this.ReportController.CurrentCondition.Key2 == KomokuID.PastInstTable)
            {
                //「商品」と表示する
                this.PelrinixInquiryTable.ViewMain.HeadColumns["KoteiColumn"].Cells["MeishoCell"].CellStyle.FixText = "商品";
            }
            else
            {
                //「得意先名」に戻す
                this.PelrinixInquiryTable.ViewMain.HeadColumns["KoteiColumn"].Cells["MeishoCell"].CellStyle.FixText = "得意先名";
            }

            //フォームに設定された項目の表示内容・幅を変更する
            this.SetColWidths();
        }
        #endregion

        #region "エラー処理"

        /// <summary>
        /// 制約エラー発生時に呼び出される
        /// </summary>
        /// <param name="obj">制約使用実行結果オブジェクト</param>
        protected override void DisplayConstraintError(object obj)
        {
            // Base handling always runs. Business-error display follows only for a BusinessResult.
            base.DisplayConstraintError(obj);

            // 実行結果コード取得
            var result = obj as BusinessResult;
            // Any other object type ends handling after the base call.
            if (result == null) return;

            // The cast result is passed to ShowBusinessError.
            base.ShowBusinessError(result);
        }

        #endregion

        /// <summary>
        /// 条件情報ダイアログの表示
        /// </summary>
        protected override void OnOutputSettings()
        {
            //変更前の設定情報を取得する
            BEH3200Condition beforeCondition = ReportController.CurrentCondition.Clone();

            // 変更前の税抜チェック
            bool beforeKingakuRow = ReportController.CheckKingakuRow();

            //今の列の幅を保存
            PutColWidths();

            //条件情報を変更する場合
            if (this.ReportController.ShowItemSelectDialog(this) != DialogResult.OK)
            {
                // Cancelling the dialog leaves the condition and screen unchanged. Widths saved by
                // PutColWidths are still kept in KomokuColumnList.
                return;
            }

            //変更後の設定情報を取得する
            BEH3200Condition afterCondition = ReportController.CurrentCondition;

            // 行に変更の可能性のある項目を持っているかの判定
            bool afterKingakuRow = ReportController.CheckKingakuRow();

            //消費税、摘要、案分の変更があった場合、再集計をかける
            if (beforeCondition.IsZei != afterCondition.IsZei
                || beforeCondition.IsTekiyo != afterCondition.IsTekiyo
                || beforeCondition.IsYms != afterCondition.IsYms
                || beforeCondition.IsProject != afterCondition.IsProject
                || beforeKingakuRow != afterKingakuRow
                || beforeCondition.IsZeiRitsuBetsuUchiwake != afterCondition.IsZeiRitsuBetsuUchiwake
                || beforeCondition.IsZeiRitsu != afterCondition.IsZeiRitsu
                || beforeCondition.IsGokei != afterCondition.IsGokei)
            {
                // Re-aggregation runs only if one of the listed settings changed and the grid
                // currently has data rows. With no rows there is nothing to rebuild.
                if (this.PelrinixInquiryTable.ViewMain.DataRowCount > 0)
                {
                    // ReportResult is rebuilt from AllResult, the full result, so changes such as
                    // tax-rate breakdown produce their new total rows.
                    ViewDocument.ReportResult.Clear();
                    // Clearing and refilling the same list keeps references to ReportResult held
                    // elsewhere valid.
                    ViewDocument.ReportResult.AddRange(ReportController.CreateDisplayData(ViewDocument.AllResult));
                }
            }

            //列幅が変更される可能性があるのでフォーム上全てを再設定する
            SetColWidths();

            // ビューにレポート情報を更新する
            if (this.ViewDocument != null)
            {
                // 表示エンティティを取得
                var displayEntities = FindDisplayEntities(this.TreeViewSelectedNode?.Tag?.ToString());
                // 画面へ表示できるかどうかを判定する
                if (!CanDisplay(displayEntities))
                {
                    // ユーザーメッセージ表示
                    TormetoMessageBox.ShowExclamation(this, "照会画面の行数が足りないため、税率別内訳を表示できません。\r\n照会画面の行数を増やしてから、実行してください。", this.ReportController.Caption);
                    // If the new condition needs more footer rows than fit, a warning is shown and
                    // the old data stays on screen. SetColWidths has already applied the new
                    // widths.
                    return;
                }
                
                //ビューへの値設定
                this.UpdateViewData(displayEntities);
            }
        }

        /// <summary>
        /// 表のセルの値です。見出しの行はキー２（得意先・商品…）、明細は受注日・受注No・納期・商品（商品別なら得意先）と数量・金額、
        /// 計の行は電計備考（商品名）と数量・金額を出します。
        /// </summary>
        protected override void ViewMain_DemandCellData(object sender, DemandCellEventArgs args)
        {
            // Requests for row indexes outside m_DisplayEntity are ignored, leaving args.NewValue
            // as it was.
            if (args.RowIndex < 0 || args.RowIndex >= this.m_DisplayEntity.Count)
            {
                return;
            }
            // The grid row index is the index into m_DisplayEntity, which UpdateViewData keeps in
            // step.
            BEH3200 target = this.m_DisplayEntity[args.RowIndex];
            // Others rows are detail lines.
            bool meisai = target.DataKubun == BEH3200.DataKubunType.Others;
            // kei covers every total-type row, meaning any kind other than Others, Koumoku
            // (heading) and ReNameColumn.
            bool kei = !meisai && target.DataKubun != BEH3200.DataKubunType.Koumoku && target.DataKubun != BEH3200.DataKubunType.ReNameColumn;
            // The same rule as in UpdateFootCellValue: Gokei may be used only when CanUseDenkei is
            // set and both delivery-date bounds are 0.
            bool isUseDenkei = this.ReportController.CurrentCondition.CanUseDenkei
                && this.ReportController.CurrentCondition.NokiDateFrom == 0 && this.ReportController.CurrentCondition.NokiDateTo == 0;
            // Cell names not listed in this switch are left untouched here.
            switch (args.Name)
            {
                case "Key2MeiCell_KOTEI":
                    // Heading rows show the Key2 code and names formatted by EditCode. Every other
                    // row leaves this spanning cell empty.
                    args.NewValue = target.DataKubun == BEH3200.DataKubunType.Koumoku
                        ? KomokuEdit.EditCode(this.ReportController.CurrentCondition.Key2, this.ReportController.SysInfo, target.Key2Code, target.Key2Mei1, target.Key2Mei2) : null;
                    break;
                case "JucbiCell":
                    // Dates are formatted yyyy/MM/dd and shown only on detail rows.
                    args.NewValue = meisai ? target.Juchubi.ToString("yyyy/MM/dd") : null;
                    break;
                case "JucNoCell":
                    args.NewValue = meisai ? (object)target.JuchuNo : null;
                    break;
                case "NokiCell":
                    // A delivery date equal to 0 is treated as unset and shown blank.
                    args.NewValue = meisai && target.Noki != 0 ? target.Noki.ToString("yyyy/MM/dd") : null;
                    break;
                case "MeishoCell":
                    // Detail rows under InjiTypeSyohin show the customer code and names. Every
                    // other row, including totals and headings, shows SyohinMei.
                    args.NewValue = meisai && this.ReportController.CurrentCondition.InjiTypeSyohin
                        ? KomokuEdit.EditCode(KomokuID.Torihikisaki, this.ReportController.SysInfo, target.TokuisakiCode, target.TokuisakiMei1, target.TokuisakiMei2)
                        : target.SyohinMei;
                    break;
                case "BmnCell":
                    args.NewValue = meisai ? target.BumonCode : null;
                    break;
                case "TanCell":
                    args.NewValue = meisai ? target.TantosyaCode : null;
                    break;
                case "SuryoCell":
                    // Quantities appear on detail and total rows but not on headings.
                    args.NewValue = meisai || kei ? ClTool.GetDisplayString(target.Juchusu, target.SuryoKeta, NumericEditType.Suryo, false, false) : null;
                    break;
                case "TaniCell":
                    args.NewValue = meisai ? target.Tani : null;
                    break;
                case "TankaCell":
                    args.NewValue = meisai ? ClTool.GetDisplayString(target.Tanka, target.TankaKeta, NumericEditType.Tanka, false, false) : null;
                    break;
                case "KingakuCell":
                    // Total rows show Gokei when isUseDenkei holds. Detail rows always show
                    // JuchuKingaku.
                    args.NewValue = meisai || kei ? ClTool.GetDisplayString(kei && isUseDenkei ? target.Gokei : target.JuchuKingaku, Digit.ZERO, NumericEditType.Kingaku, false, false) : null;
                    break;
                case "ZeiRitsuCell":
                    args.NewValue = meisai || kei ? this.ReportController.GetZeiRitsuDisplayText(target) : null;
                    break;
                case "ZeiCell":
                    args.NewValue = meisai || kei ? this.ReportController.GetShohizeiDisplayText(target, target.DataKubun, false) : null;
                    break;
                case "GenkaCell":
                    args.NewValue = meisai || kei ? ClTool.GetDisplayString(target.Genka, Digit.ZERO, NumericEditType.Kingaku, false, false) : null;
                    break;
                case "ArariCell":
                    args.NewValue = meisai || kei ? ClTool.GetDisplayString(target.Ararieki, Digit.ZERO, NumericEditType.Kingaku, false, false) : null;
                    break;
                case "RitsuCell":
                    // The rate is left blank when the net order amount is 0, avoiding a
                    // meaningless percentage.
                    args.NewValue = (meisai || kei) && target.JunJuchuKingaku != 0m ? ClTool.GetDisplayString(target.RiekiRitsu, Digit.ONE, NumericEditType.Ritsu, false, false) : null;
                    break;
                case "ZansuCell":
                    args.NewValue = meisai || kei ? ClTool.GetDisplayString(target.JuchuZansu, target.SuryoKeta, NumericEditType.Suryo, false, false) : null;
                    break;
                case "ZandakaCell":
                    args.NewValue = meisai || kei ? ClTool.GetDisplayString(target.JuchuZandaka, Digit.ZERO, NumericEditType.Kingaku, false, false) : null;
                    break;
            }
        }

        /// <summary>
        /// 明細行のクリップボードへのコピー内容を取得する
        /// </summary>
        /// <param name="rowIndex">クリップボードにコピーする明細行のインデックス</param>
        /// <param name="targetCellNames">コピー対象のセル名リスト</param>
        /// <returns>クリップボードに格納する文字列リスト。ここで取得した文字列は、\tで連結されてｸﾘｯﾌﾟﾎﾞｰﾄﾞに格納される</returns>
        protected override List<string> GetRowCopyData(int rowIndex, List<string> targetCellNames)
        {
            // The base provides display strings in the same order as targetCellNames. This
            // override replaces some entries with copy-format values.
            var clipRowList = base.GetRowCopyData(rowIndex, targetCellNames);

            BEH3200 target = new BEH3200();
            // The row index is the m_DisplayEntity index, as in DemandCellData.
            target = m_DisplayEntity[rowIndex];

            // 商品参照区分
            var isUseDenkei = this.ReportController.CurrentCondition.CanUseDenkei;
            // The same rule for using Gokei as in the footer and in DemandCellData.
            if (this.ReportController.CurrentCondition.NokiDateFrom != 0 ||
                this.ReportController.CurrentCondition.NokiDateTo != 0)
            {
                isUseDenkei = false;
            }

            var columnNumber = 0;
            foreach (var targetCellName in targetCellNames)
            {
                // Entries the base left blank stay blank, so hidden or empty cells are never
                // filled in from entity data.
                if (string.IsNullOrEmpty(clipRowList[columnNumber].Trim()))
                {
                    columnNumber++;
                    continue;
                }
                switch (targetCellName)
                { 
                    // The order date is rewritten only for detail rows. Other rows keep the base
                    // string.
                    case "JucbiCell":
                        {
                            if (target.DataKubun == BEH3200.DataKubunType.Others)
                            {
                                clipRowList[columnNumber] = target.Juchubi.ToString("yyyy/MM/dd");
                            }
                            break;
                        }
                    //納期
                    case "NokiCell":
                        {
                            clipRowList[columnNumber] = target.Noki.ToString("yyyy/MM/dd");
                            break;
                        }

                    case "IriCell":
                        {
                            clipRowList[columnNumber] = ClTool.GetCopyValueString(target.Irisu, target.IrisuKeta);
                            break;
                        }
                    case "HakoCell":
                        {
                            clipRowList[columnNumber] = ClTool.GetCopyValueString(target.Hakosu, target.HakosuKeta);
                            break;
                        }
                    case "SuryoCell":
                        {
                            // For detail rows, the quantity is rewritten only for the three listed
                            // master kinds. Period and period-tax-rate rows are always rewritten.
                            // Other kinds keep the base text.
                            switch (target.DataKubun)
                            {
                                case BEH3200.DataKubunType.Others:
                                    // Breaking out of the inner switch here leaves the base string
                                    // in place for other master kinds.
                                    if (target.MasterKubun != MasterType.Sep_Normal
                                        && target.MasterKubun != MasterType.bef_Print
                                        && target.MasterKubun != MasterType.aft_Print)
                                    {
                                        break;
                                    }
                                    clipRowList[columnNumber] = ClTool.GetCopyValueString(target.Juchusu, target.SuryoKeta);
                                    break;
                                case BEH3200.DataKubunType.Period:
                                case BEH3200.DataKubunType.PeriodTaxRatePerTax:
                                    clipRowList[columnNumber] = ClTool.GetCopyValueString(target.Juchusu, target.SuryoKeta);
                                    break;
                            }
                            break;
                        }
                    case "TaniKubun1JuchuHachuSuCell":
                        {
                            switch (target.DataKubun)
                            {
                                case BEH3200.DataKubunType.Others:
                                    // Unlike SuryoCell, only two master kinds qualify here for
                                    // detail rows.
                                    if (target.MasterKubun != MasterType.Sep_Normal
                                        && target.MasterKubun != MasterType.bef_Print)
                                    {
                                        break;
                                    }
                                    clipRowList[columnNumber] = ClTool.GetCopyValueString(target.TaniKubun1Juchusu, target.TaniKubun1SuryoKeta);
                                    break;
                                case BEH3200.DataKubunType.Period:
                                case BEH3200.DataKubunType.PeriodTaxRatePerTax:
                                    clipRowList[columnNumber] = ClTool.GetCopyValueString(target.TaniKubun1Juchusu, target.TaniKubun1SuryoKeta);
                                    break;
                            }
                            break;
                        }
                    case "TankaCell":
                        {
                            clipRowList[columnNumber] = ClTool.GetCopyValueString(target.Tanka, target.TankaKeta);
                            break;
                        }
                    case "KingakuCell":
                        {
                            switch (target.DataKubun)
                            {
                                // Detail rows copy JuchuKingaku. The four tax and period total
                                // kinds copy Gokei when isUseDenkei holds. Other kinds keep the
                                // base text.
                                case BEH3200.DataKubunType.Others:
                                    clipRowList[columnNumber] = ClTool.GetCopyValueString(target.JuchuKingaku, Digit.ZERO);
                                    break;
                                case BEH3200.DataKubunType.Tax:
                                case BEH3200.DataKubunType.TaxRatePerTax:
                                case BEH3200.DataKubunType.Period:
                                case BEH3200.DataKubunType.PeriodTaxRatePerTax:
                                    if (isUseDenkei)
                                    {
                                        clipRowList[columnNumber] = ClTool.GetCopyValueString(target.Gokei, Digit.ZERO);
                                    }
                                    else
                                    {
                                        clipRowList[columnNumber] = ClTool.GetCopyValueString(target.JuchuKingaku, Digit.ZERO);
                                    }
                                    break;
                            }

                            // Without the tax-included setting, the amount is copied without a
                            // mark.
                            if (!this.ReportController.CurrentCondition.IsZeikomiKingakuMark)
                            {
                                break;
                            }
                            // The mark is added for tax-included prices on detail rows, and
                            // trailing spaces are trimmed from the result.
                            clipRowList[columnNumber] = KomokuEdit.EditZeikomiMark(clipRowList[columnNumber],
                                target.ZeikomiKubun == TaxType.ZeikomiPrice &&
                                target.DataKubun == BEH3200.DataKubunType.Others).TrimEnd();
                            break;
                        }
                    case "ZeiRitsuCell":
                        {
                            clipRowList[columnNumber] = KomokuEdit.EditZeiSyubetsuWithoutPercent(target.ZeiRitsu,
                                target.UriageZeiSyubetsu, this.ReportController.SysInfo.KeigenZeiritsuMark);
                            break;
                        }
                    case "ZeiCell":
                        {
                            clipRowList[columnNumber] = this.ReportController.GetShohizeiDisplayText(target, target.DataKubun, true);
                            break;
                        }
                    case "HyoCell":
                        {
                            clipRowList[columnNumber] = ClTool.GetCopyValueString(target.HyojunKakaku, target.TankaKeta);
                            break;
                        }
                    case "GenkaCell":
                        {
                            clipRowList[columnNumber] = ClTool.GetCopyValueString(target.Genka, Digit.ZERO);
                            if (!this.ReportController.CurrentCondition.IsZeikomiGenkaMark)
                            {
                                break;
                            }
                            // The same marking rule applies to cost, using the cost tax-included
                            // kind. No trailing trim is applied here.
                            clipRowList[columnNumber] = KomokuEdit.EditZeikomiMark(clipRowList[columnNumber],
                                target.GenkaZeikomiKubun == TaxType.ZeikomiPrice &&
                                target.DataKubun == BEH3200.DataKubunType.Others);
                            break;
                        }
                    case "GenkaZeiRitsuCell":
                        {
                            clipRowList[columnNumber] = KomokuEdit.EditZeiSyubetsuWithoutPercent(target.GenkaZeiRitsu,
                                target.GenkaZeiSyubetsu, this.ReportController.SysInfo.KeigenZeiritsuMark);
                            break;
                        }
                    case "ArariCell":
                        {
                            clipRowList[columnNumber] = ClTool.GetCopyValueString(target.Ararieki, Digit.ZERO);
                            break;
                        }
                    case "RitsuCell":
                        {
                            // The rate is copied with one decimal place, the same precision
                            // DemandCellData shows.
                            clipRowList[columnNumber] = ClTool.GetCopyValueString(target.RiekiRitsu, Digit.ONE);
                            break;
                        }
                    case "ZansuCell":
                        {
                            clipRowList[columnNumber] = ClTool.GetCopyValueString(target.JuchuZansu, target.SuryoKeta);
                            break;
                        }
                    case "TaniKubun1JuchuHachuZansuCell":
                        {
                            clipRowList[columnNumber] = ClTool.GetCopyValueString(target.TaniKubun1JuchuZansu, target.TaniKubun1SuryoKeta);
                            break;
                        }
                    case "ZandakaCell":
                        {
                            clipRowList[columnNumber] = ClTool.GetCopyValueString(target.JuchuZandaka, Digit.ZERO);
                            break;
                        }
                    //売単価
                    case "BaitanCell":
                        {
                            clipRowList[columnNumber] = ClTool.GetCopyValueString(target.BaiTanka, target.TankaKeta);
                            break;
                        }
                    //売価金額
                    case "BaikaCell":
                        {
                            clipRowList[columnNumber] = ClTool.GetCopyValueString(target.BaikaKingaku, Digit.ZERO);
                            break;
                        }
                    //商品項目1
                    case "SKomoku1Cell":
                        {
                            clipRowList[columnNumber] = ClTool.GetCopyValueString(target.SyohinKomoku1, this.ReportController.SysInfo.SyohinKomoku1SyosuKeta);
                            break;
                        }
                    //商品項目2
                    case "SKomoku2Cell":
                        {
                            clipRowList[columnNumber] = ClTool.GetCopyValueString(target.SyohinKomoku2, this.ReportController.SysInfo.SyohinKomoku2SyosuKeta);
                            break;
                        }
                    //商品項目3
                    case "SKomoku3Cell":
                        {
                            clipRowList[columnNumber] = ClTool.GetCopyValueString(target.SyohinKomoku3, this.ReportController.SysInfo.SyohinKomoku3SyosuKeta);
                            break;
                        }
                    //売上項目1
                    case "UKomoku1Cell":
                        {
                            clipRowList[columnNumber] = ClTool.GetCopyValueString(target.UriageKomoku1, this.ReportController.SysInfo.UriageKomoku1SyosuKeta);
                            break;
                        }
                    //売上項目2
                    case "UKomoku2Cell":
                        {
                            clipRowList[columnNumber] = ClTool.GetCopyValueString(target.UriageKomoku2, this.ReportController.SysInfo.UriageKomoku2SyosuKeta);
                            break;
                        }
                    //売上項目3
                    case "UKomoku3Cell":
                        {
                            clipRowList[columnNumber] = ClTool.GetCopyValueString(target.UriageKomoku3, this.ReportController.SysInfo.UriageKomoku3SyosuKeta);
                            break;
                        }
                    //ロット有効期限
                    case "LotYukoKigenCell":
                        {
                            // The lot expiry date is copied as yyyy/MM/dd for any row kind whose
                            // base text is not blank.
                            clipRowList[columnNumber] = target.LotLimit.ToString("yyyy/MM/dd");
                            break;
                        }

                }                

                // The index advances for every target cell, including skipped ones, so it stays
                // aligned with targetCellNames.
                columnNumber++;
            }
            return clipRowList;
        }

        #region "ズーム"

        /// <summary>
        /// ズーム処理実行メソッド
        /// </summary>
        /// <param name="row">実際の表示レコード行</param>
        protected override void ExecuteZoom(int row)
        {
            // 親クラスの処理
            base.ExecuteZoom(row);

            // 型を置換するための処理　明細情報からヘッダ情報へコンバート
            this.ZoomRowData(this.m_DisplayEntity[row].HeaderId);
        }

        /// <summary>
        /// ズームボタンを押して良いかどうかの判定
        /// </summary>
        /// <remarks>受注見積依頼書 受発注一覧を対象にズームできるように上書き処理を行った</remarks>
        /// <returns>ズームボタンの有効/無効状態を取得する</returns>
        protected override bool GetZoomEnabled()
        {
            //親クラスの処理に今の行情報の情報区分を取得し、それにあったズーム可否処理を行う
            if (!base.GetZoomEnabled())
            {
                // If the base disallows zoom, this override does too.
                return false;
            }

            //今カーソルを当てている行のデータ区分を調べる
            Rectangle area = this.PelrinixInquiryTable.ViewMain.SelectedArea;
            // The selected area's Y is used directly as the m_DisplayEntity index of the current
            // row.
            int row = area.Y;
            // Zoom is allowed for kinds whose enum values lie from Others through
            // TaxRatePerPriceTax, plus ReNameColumn. This depends on the declaration order of
            // DataKubunType.
            BEH3200.DataKubunType dataKubun = this.m_DisplayEntity[row].DataKubun;

            //ズーム対象とするデータ区分行の条件
            if ((dataKubun >= BEH3200.DataKubunType.Others && dataKubun <= BEH3200.DataKubunType.TaxRatePerPriceTax)
                || dataKubun == BEH3200.DataKubunType.ReNameColumn)
            {
                return true;
            }

            //明細行情報区分のZOOM
            return false;
        }

        /// <summary>
        /// ズーム処理
        /// </summary>
        /// <param name="selectedId">明細Id</param>
        /// <remarks>受発注一覧からズームする場合と、雑務受注入力からズームする場合を識別する必要がある</remarks>
        private void ZoomRowData(int selectedId)
        {
            //※受発注元から呼ばれた時とは違うので、ズーム元フォームにShow要求を送る
            //ZoomReportId：ズーム元帳票ＩＤ
            //Parameter：Bussines値
            //IsShow：ズーム処理実行
            this.ReportController.CallLaunchClient("H3100", selectedId, true);

        }
        #endregion

        #region "Code generated by the LAC editor do not modify"
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // コンポーネントが削除されるときはクリーンアップ処理を行ってください。
            if (disposing && components != null)
            {
                // Releases the container created in the constructor or by designer code, along
                // with anything registered in it.
                components.Dispose();
            }

            // 親のDispose処理を呼び出します。
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-created controls for the condition area: a flow panel holding the order-date
        /// range, the order-number range and the delivery-date range.
        /// </summary>
        private TormetoFlowLayoutPanel tormetoFlowLayoutPanel2;
        private TormetoRangeDate RangeDateJuc;
        private PelrinixRangeNumberBox RangeNumberBoxJucNo;
        private TormetoRangeDate RangeDateNouki;

        /// <summary>
        /// Designer layout. The three range controls are stacked with flow breaks, and the
        /// order-number box starts at 8 digits with a 99999999 limit, which
        /// InitializeFormItemValues may narrow. TreeViewBeforeSelect is wired here to
        /// MainForm_TreeViewBeforeSelect.
        /// </summary>
        private void InitializeComponent()
        {
            this.tormetoFlowLayoutPanel2 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.RangeDateJuc = new TORMETO.Controls.TormetoRangeDate();
            this.RangeNumberBoxJucNo = new TORMETO.Pelrinix.UIParts.PelrinixNumberBox.PelrinixRangeNumberBox();
            this.RangeDateNouki = new TORMETO.Controls.TormetoRangeDate();
            this.tormetoPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panelInquiryTable.SuspendLayout();
            this.tormetoFlowLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tormetoPanel1
            // 
            this.tormetoPanel1.Size = new System.Drawing.Size(617, 428);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.tormetoFlowLayoutPanel2);
            this.panel2.Padding = new System.Windows.Forms.Padding(12, 12, 12, 0);
            this.panel2.Size = new System.Drawing.Size(594, 73);
            this.panel2.Controls.SetChildIndex(this.ButtonCalc, 0);
            this.panel2.Controls.SetChildIndex(this.tormetoFlowLayoutPanel2, 0);
            // 
            // ButtonCalc
            // 
            this.ButtonCalc.Location = new System.Drawing.Point(509, 0);
            this.ButtonCalc.TabIndex = 0;
            // 
            // panelInquiryTable
            // 
            this.panelInquiryTable.Location = new System.Drawing.Point(12, 97);
            this.panelInquiryTable.Size = new System.Drawing.Size(593, 319);
            // 
            // FunctionBar
            // 
            this.FunctionBar.Location = new System.Drawing.Point(0, 487);
            this.FunctionBar.Size = new System.Drawing.Size(617, 24);
            // 
            // PelrinixInquiryTable
            // 
            this.PelrinixInquiryTable.Size = new System.Drawing.Size(593, 319);
            // 
            // tormetoFlowLayoutPanel2
            // 
            this.tormetoFlowLayoutPanel2.AutoSize = true;
            this.tormetoFlowLayoutPanel2.Controls.Add(this.RangeDateJuc);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.RangeNumberBoxJucNo);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.RangeDateNouki);
            this.tormetoFlowLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tormetoFlowLayoutPanel2.Name = "tormetoFlowLayoutPanel2";
            this.tormetoFlowLayoutPanel2.Size = new System.Drawing.Size(366, 70);
            this.tormetoFlowLayoutPanel2.TabIndex = 0;
            // 
            // RangeDateJuc
            // 
            this.RangeDateJuc.AllowEmpty = true;
            this.RangeDateJuc.AutoTopMargin = false;
            this.RangeDateJuc.ClientProcess = null;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.RangeDateJuc, true);
            this.RangeDateJuc.Holidays = null;
            this.RangeDateJuc.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.RangeDateJuc.Location = new System.Drawing.Point(0, 0);
            this.RangeDateJuc.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            this.RangeDateJuc.MaxLabelLength = 10;
            this.RangeDateJuc.Name = "RangeDateJuc";
            this.RangeDateJuc.RangeGroupBoxText = "受注日(&A)";
            this.RangeDateJuc.RangeGroupBoxVisible = false;
            this.RangeDateJuc.Size = new System.Drawing.Size(366, 20);
            this.RangeDateJuc.TabIndex = 0;
            // 
            // RangeNumberBoxJucNo
            // 
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.RangeNumberBoxJucNo, true);
            this.RangeNumberBoxJucNo.LabelText = "受注No(&B)";
            this.RangeNumberBoxJucNo.Location = new System.Drawing.Point(0, 25);
            this.RangeNumberBoxJucNo.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            this.RangeNumberBoxJucNo.MaxLabelLength = 10;
            this.RangeNumberBoxJucNo.MaxLength = 8;
            this.RangeNumberBoxJucNo.MaxLimit = 99999999;
            this.RangeNumberBoxJucNo.MaxTextLength = 10;
            this.RangeNumberBoxJucNo.Name = "RangeNumberBoxJucNo";
            this.RangeNumberBoxJucNo.ShowCalculator = false;
            this.RangeNumberBoxJucNo.Size = new System.Drawing.Size(210, 20);
            this.RangeNumberBoxJucNo.StatusMsg = null;
            this.RangeNumberBoxJucNo.TabIndex = 1;
            this.RangeNumberBoxJucNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.RangeNumberBoxJucNo.TextFrom = "";
            this.RangeNumberBoxJucNo.TextTo = "";
            // 
            // RangeDateNouki
            // 
            this.RangeDateNouki.AllowEmpty = true;
            this.RangeDateNouki.AutoTopMargin = false;
            this.RangeDateNouki.ClientProcess = null;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.RangeDateNouki, true);
            this.RangeDateNouki.Holidays = null;
            this.RangeDateNouki.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.RangeDateNouki.Location = new System.Drawing.Point(0, 50);
            this.RangeDateNouki.MaxLabelLength = 10;
            this.RangeDateNouki.Name = "RangeDateNouki";
            this.RangeDateNouki.RangeGroupBoxText = "納期(&C)";
            this.RangeDateNouki.RangeGroupBoxVisible = false;
            this.RangeDateNouki.Size = new System.Drawing.Size(366, 20);
            this.RangeDateNouki.TabIndex = 2;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(617, 533);
            this.MinimumSize = new System.Drawing.Size(625, 394);
            this.Name = "MainForm";
            this.OutputSettingsVisible = true;
            this.ProgressBarVisible = true;
            this.ReferVisible = true;
            this.Text = "受注明細表";
            this.TitleString = "得意先別・受注明細表";
            this.ZoomVisible = true;
            this.TreeViewBeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.MainForm_TreeViewBeforeSelect);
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
