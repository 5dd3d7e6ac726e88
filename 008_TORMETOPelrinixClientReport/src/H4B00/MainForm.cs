/*
 * Runs the sales-summary inquiry screen (売上集計表). It lays out a virtual table whose head, body and
 * foot columns share names, turns the report result into the list of rows that the table asks for
 * cell by cell, and fills one or two footer total lines. Data moves from ViewDocument.H4B00Result
 * through SetViewResult into H4B00ViewResult. SetViewResult can filter by the selected Denku radio
 * and passes entries through ReportController.CreateSyohinMei2Kikaku. UpdateViewData then copies
 * into m_DisplayEntity, filtered by the selected tree node when Key1 is set, and
 * ViewMain_DemandCellData and GetRowCopyData index that list by row. UpdateRowCount must run
 * before UpdateViewData, because it rebuilds the view list and the tree that UpdateViewData reads.
 */
using TORMETO.Controls;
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
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.Pelrinix.Tools;
using TORMETO.OutputTools;
using TORMETO.UITools;

using StringConverter = TORMETO.OutputTools.StringConverter;
namespace TORMETO.Pelrinix.Client.Report.H4B00
{
    /// <summary>
    /// このクラスではユーザーインターフェイスの処理を定義します。
    /// ユーザーインターフェイスのレイアウト・イベントハンドラ・
    /// コントローラの保持・集計条件・出力条件、帳票画面表示等の
    /// 操作を定義します。
    /// </summary>
    public partial class MainForm : PelrinixReportViewFormBase
    {
        /// <summary>
        /// Rows currently shown in the body, indexed directly by the view's row index in
        /// ViewMain_DemandCellData and GetRowCopyData. UpdateViewData rebuilds it from
        /// ViewDocument.H4B00ViewResult without TOTALKEI entries, and SetFooterTitle looks up the
        /// SYOGOKEI subtotal entry here. The list object is created once in the constructor and
        /// afterwards only cleared and refilled, so it is never null.
        /// </summary>
        private List<BEH4B00> m_DisplayEntity;

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MainForm()
        {
            // Created before InitializeComponent and before the controller, so any handler that
            // indexes or counts the list finds an empty list rather than null.
            m_DisplayEntity = new List<BEH4B00>();

            // Windowsフォーム デザイナで生成されたコード
            this.InitializeComponent();

            // メンバ（フィールド）の初期化 MainForm 部分クラス
            if (this.components == null)
                this.components = new System.ComponentModel.Container();

            // The controller receives this form and the components container, which is why the
            // container is created just above when the designer left it null; the designer Dispose
            // override releases that container when the form is disposed with disposing set.
            this.ReportController = new ReportController(this, this.components);
            // Both ends of the date range share one handler, so editing either the start or the
            // end date counts as a change to the recalculation input; OnReCalcValueChanged in this
            // form clears shown data in that case.
            this.RangeDate.DateChangedFrom += new System.EventHandler(ReCalcValue_Changed);
            this.RangeDate.DateChangedTo += new System.EventHandler(ReCalcValue_Changed);
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// ビューのデータを保持しているオブジェクトを取得します。
        /// PelrinixReportViewFormBase の ViewDocument を隠蔽するプロパティです。
        /// </summary>
        internal ViewDocument ViewDocument
        {
            // Casts the base document to this report's ViewDocument type, so a document of another
            // IViewDocument type would throw InvalidCastException here; ViewCompleted compares the
            // finished document against this property to ignore stale runs.
            get { return (ViewDocument)base.ViewDocument; }
        }

        /// <summary>
        /// コントローラのインスタンスを取得、設定します。
        /// </summary>
        internal new ReportController ReportController
        {
            // The getter casts the base controller to this report's type; the setter stores into
            // the base, so the assignment in the constructor is what both the base class and this
            // form read.
            get { return (ReportController)base.ReportController; }
            set { base.ReportController = value; }
        }
        #endregion

        #region プロテクトメソッド・オーバーライドイベント
        /// <summary>
        /// ビュー画面の初期化処理です。
        /// ビュー上でヘッダセルを右クリックした際に表示されるメニューに表示する項目の設定や、
        /// 空のデータを表示しておくものについては、ここで行います。
        /// フォームの表示前に実行されます。
        /// </summary>
        protected override void InitializeView()
        {
            // Builds head, body and foot of ViewMain with the same column names in the same order,
            // because SetColWidths and PutColWidths address one name in all three sections
            // together. Body cell names such as Key3, Suryo1 or Uriage are the names
            // ViewMain_DemandCellData and GetRowCopyData switch on, and foot cell names (KeiRow1…,
            // KeiRow2…) are the keys UpdateFootCellValue writes to, so renaming a cell means
            // renaming it in both places. The base setup runs first.
            base.InitializeView();

            #region ヘッダ部の作成
            //キー見出し
            TormetoColumn c;
            TormetoCell sc;
            c = new TormetoColumn("Colkey3");
            sc = new TormetoCell("名称", CellType.Header);
            sc.CellStyle.Alignment = StringAlignment.Center;
            sc.CellStyle.LineAlignment = StringAlignment.Center;
            c.Cells.Add(sc);
            // Adding Colkey3 before any other head column makes it HeadColumns[0], the position
            // SetKeyHeadName writes to.
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(c);

            // Replaces the placeholder text 名称 with the SysInfo name of the current Key3 item;
            // ShowCondition repeats this whenever the condition is applied again.
            SetKeyHeadName(ReportController.CurrentCondition.Key3);

            //出荷数
            c = new TormetoColumn("ColSyukasu");
            sc = new TormetoCell("出荷数", CellType.Header);
            sc.CellStyle.Alignment = StringAlignment.Center;
            sc.CellStyle.LineAlignment = StringAlignment.Center;
            c.Cells.Add(sc);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(c);

            //返品数
            c = new TormetoColumn("ColHenpinsu");
            sc = new TormetoCell("返品数", CellType.Header);
            sc.CellStyle.Alignment = StringAlignment.Center;
            sc.CellStyle.LineAlignment = StringAlignment.Center;
            c.Cells.Add(sc);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(c);

            //純売上数
            c = new TormetoColumn("ColJunUriagesu");
            sc = new TormetoCell("純売上数", CellType.Header);
            sc.CellStyle.Alignment = StringAlignment.Center;
            sc.CellStyle.LineAlignment = StringAlignment.Center;
            c.Cells.Add(sc);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(c);

            //仮納品数
            c = new TormetoColumn("ColKariNohinsu");
            sc = new TormetoCell("仮納品数", CellType.Header);
            sc.CellStyle.Alignment = StringAlignment.Center;
            sc.CellStyle.LineAlignment = StringAlignment.Center;
            c.Cells.Add(sc);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(c);

            //売上
            c = new TormetoColumn("ColUriagedaka");
            sc = new TormetoCell("売上", CellType.Header);
            sc.CellStyle.Alignment = StringAlignment.Center;
            sc.CellStyle.LineAlignment = StringAlignment.Center;
            c.Cells.Add(sc);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(c);

            //返品
            c = new TormetoColumn("ColHenpindaka");
            sc = new TormetoCell("返品", CellType.Header);
            sc.CellStyle.Alignment = StringAlignment.Center;
            sc.CellStyle.LineAlignment = StringAlignment.Center;
            c.Cells.Add(sc);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(c);

            //訂正・値引
            c = new TormetoColumn("ColNebikidaka");
            sc = new TormetoCell("訂正・値引", CellType.Header);
            sc.CellStyle.Alignment = StringAlignment.Center;
            sc.CellStyle.LineAlignment = StringAlignment.Center;
            c.Cells.Add(sc);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(c);

            //雑売上
            c = new TormetoColumn("ColZatsuUriagedaka");
            sc = new TormetoCell("雑売上", CellType.Header);
            sc.CellStyle.Alignment = StringAlignment.Center;
            sc.CellStyle.LineAlignment = StringAlignment.Center;
            c.Cells.Add(sc);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(c);

            //純売上高
            c = new TormetoColumn("ColJunUriagedaka");
            sc = new TormetoCell("純売上高", CellType.Header);
            sc.CellStyle.Alignment = StringAlignment.Center;
            sc.CellStyle.LineAlignment = StringAlignment.Center;
            c.Cells.Add(sc);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(c);

            //諸雑費
            c = new TormetoColumn("ColSyozapi");
            sc = new TormetoCell("諸雑費", CellType.Header);
            sc.CellStyle.Alignment = StringAlignment.Center;
            sc.CellStyle.LineAlignment = StringAlignment.Center;
            c.Cells.Add(sc);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(c);

            //取引合計
            c = new TormetoColumn("ColTorihikiGokei");
            sc = new TormetoCell("取引合計", CellType.Header);
            sc.CellStyle.Alignment = StringAlignment.Center;
            sc.CellStyle.LineAlignment = StringAlignment.Center;
            c.Cells.Add(sc);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(c);

            //消費税
            c = new TormetoColumn("ColSyohizei");
            sc = new TormetoCell("消費税", CellType.Header);
            sc.CellStyle.Alignment = StringAlignment.Center;
            sc.CellStyle.LineAlignment = StringAlignment.Center;
            c.Cells.Add(sc);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(c);

            //平均売価
            c = new TormetoColumn("ColHeikinBaika");
            sc = new TormetoCell("平均売価", CellType.Header);
            sc.CellStyle.Alignment = StringAlignment.Center;
            sc.CellStyle.LineAlignment = StringAlignment.Center;
            c.Cells.Add(sc);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(c);

            //原価
            c = new TormetoColumn("ColGenka");
            sc = new TormetoCell("原価", CellType.Header);
            sc.CellStyle.Alignment = StringAlignment.Center;
            sc.CellStyle.LineAlignment = StringAlignment.Center;
            c.Cells.Add(sc);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(c);

            //粗利益
            c = new TormetoColumn("ColArarieki");
            sc = new TormetoCell("粗利益", CellType.Header);
            sc.CellStyle.Alignment = StringAlignment.Center;
            sc.CellStyle.LineAlignment = StringAlignment.Center;
            c.Cells.Add(sc);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(c);

            //利益率
            c = new TormetoColumn("ColRiekiritsu");
            sc = new TormetoCell("利益%", CellType.Header);
            sc.CellStyle.Alignment = StringAlignment.Center;
            sc.CellStyle.LineAlignment = StringAlignment.Center;
            c.Cells.Add(sc);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(c);
            
            //商品項目１
            c = new TormetoColumn("ColSyohinKomoku1");
            // The six item columns take their head text from SysInfo names through
            // CreateCellFixText, so their captions follow system settings; whether they are
            // visible at all is decided later in SetColWidths.
            sc = CreateCellFixText("SKomoku1", ReportController.SysInfo.SyohinKomoku1Mei);
            c.Cells.Add(sc);

            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(c);

            //商品項目２
            c = new TormetoColumn("ColSyohinKomoku2");
            sc = CreateCellFixText("SKomoku2", ReportController.SysInfo.SyohinKomoku2Mei);
            c.Cells.Add(sc);

            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(c);

            //商品項目３
            c = new TormetoColumn("ColSyohinKomoku3");
            sc = CreateCellFixText("SKomoku3", ReportController.SysInfo.SyohinKomoku3Mei);
            c.Cells.Add(sc);

            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(c);

            //売上項目１
            c = new TormetoColumn("ColUriageKomoku1");
            sc = CreateCellFixText("UKomoku1", ReportController.SysInfo.UriageKomoku1Mei);

            c.Cells.Add(sc);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(c);

            //売上項目２
            c = new TormetoColumn("ColUriageKomoku2");
            sc = CreateCellFixText("UKomoku2", ReportController.SysInfo.UriageKomoku2Mei);

            c.Cells.Add(sc);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(c);

            //売上項目３
            c = new TormetoColumn("ColUriageKomoku3");
            sc = CreateCellFixText("UKomoku3", ReportController.SysInfo.UriageKomoku3Mei);
            c.Cells.Add(sc);

            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(c);
            
            SetUserResize(this.PelrinixInquiryTable.ViewMain.HeadColumns);

            #endregion

            #region ボディ部の作成
            
            //キー3
            c = new TormetoColumn("Colkey3");
            // The key cell is left-aligned at text position (0,0), unlike the right-aligned value
            // cells; its text is built per row kind in the Key3 branch of ViewMain_DemandCellData.
            sc = new TormetoCell("Key3", CellType.String, new PointF(0f, 0f));
            sc.CellStyle.Alignment = StringAlignment.Near;
            sc.CellStyle.LineAlignment = StringAlignment.Center;
            c.Cells.Add(sc);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(c);

            //出荷数
            c = new TormetoColumn("ColSyukasu");
            // Quantity cells get no FormatStyle; the demand handler supplies them as strings
            // formatted with the row's MaxSuryoKeta digits.
            sc = new TormetoCell("Suryo1", CellType.Numeric);
            sc.CellStyle.Alignment = StringAlignment.Far;
            sc.CellStyle.LineAlignment = StringAlignment.Center;
            c.Cells.Add(sc);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(c);

            //返品数
            c = new TormetoColumn("ColHenpinsu");
            sc = new TormetoCell("Suryo2", CellType.Numeric);
            sc.CellStyle.Alignment = StringAlignment.Far;
            sc.CellStyle.LineAlignment = StringAlignment.Center;
            c.Cells.Add(sc);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(c);

            //純売上数
            c = new TormetoColumn("ColJunUriagesu");
            sc = new TormetoCell("Jynsu", CellType.Numeric);
            sc.CellStyle.Alignment = StringAlignment.Far;
            sc.CellStyle.LineAlignment = StringAlignment.Center;
            c.Cells.Add(sc);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(c);

            //仮納品数
            c = new TormetoColumn("ColKariNohinsu");
            sc = new TormetoCell("Suryo3", CellType.Numeric);
            sc.CellStyle.Alignment = StringAlignment.Far;
            sc.CellStyle.LineAlignment = StringAlignment.Center;
            c.Cells.Add(sc);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(c);

            //売上
            c = new TormetoColumn("ColUriagedaka");
            sc = new TormetoCell("Uriage", CellType.Numeric);
            sc.CellStyle.Alignment = StringAlignment.Far;
            sc.CellStyle.LineAlignment = StringAlignment.Center;
            // {0:n0} is the .NET grouped whole-number format, e.g. 1234567 as 1,234,567 in a
            // culture using commas; the demand handler fills these cells through
            // ClTool.GetDisplayString with Digit.Zero.
            sc.CellStyle.FormatStyle = "{0:n0}";
            c.Cells.Add(sc);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(c);

            //返品
            c = new TormetoColumn("ColHenpindaka");
            sc = new TormetoCell("Kingaku2", CellType.Numeric);
            sc.CellStyle.Alignment = StringAlignment.Far;
            sc.CellStyle.LineAlignment = StringAlignment.Center;
            sc.CellStyle.FormatStyle = "{0:n0}";
            c.Cells.Add(sc);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(c);

            //訂正・値引
            c = new TormetoColumn("ColNebikidaka");
            sc = new TormetoCell("Kingaku3", CellType.Numeric);
            sc.CellStyle.Alignment = StringAlignment.Far;
            sc.CellStyle.LineAlignment = StringAlignment.Center;
            sc.CellStyle.FormatStyle = "{0:n0}";
            c.Cells.Add(sc);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(c);

            //雑売上
            c = new TormetoColumn("ColZatsuUriagedaka");
            sc = new TormetoCell("Kingaku4", CellType.Numeric);
            sc.CellStyle.Alignment = StringAlignment.Far;
            sc.CellStyle.LineAlignment = StringAlignment.Center;
            sc.CellStyle.FormatStyle = "{0:n0}";
            c.Cells.Add(sc);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(c);

            //純売上高
            c = new TormetoColumn("ColJunUriagedaka");
            sc = new TormetoCell("JynKin", CellType.Numeric);
            sc.CellStyle.Alignment = StringAlignment.Far;
            sc.CellStyle.LineAlignment = StringAlignment.Center;
            sc.CellStyle.FormatStyle = "{0:n0}";
            c.Cells.Add(sc);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(c);

            //諸雑費
            c = new TormetoColumn("ColSyozapi");
            sc = new TormetoCell("Kingaku5", CellType.Numeric);
            sc.CellStyle.Alignment = StringAlignment.Far;
            sc.CellStyle.LineAlignment = StringAlignment.Center;
            sc.CellStyle.FormatStyle = "{0:n0}";
            c.Cells.Add(sc);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(c);

            //取引合計
            c = new TormetoColumn("ColTorihikiGokei");
            sc = new TormetoCell("ToriKei", CellType.Numeric);
            sc.CellStyle.Alignment = StringAlignment.Far;
            sc.CellStyle.LineAlignment = StringAlignment.Center;
            sc.CellStyle.FormatStyle = "{0:n0}";
            c.Cells.Add(sc);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(c);

            //消費税
            c = new TormetoColumn("ColSyohizei");
            sc = new TormetoCell("Zei", CellType.Numeric);
            sc.CellStyle.Alignment = StringAlignment.Far;
            sc.CellStyle.LineAlignment = StringAlignment.Center;
            sc.CellStyle.FormatStyle = "{0:n0}";
            c.Cells.Add(sc);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(c);

            //平均売価
            c = new TormetoColumn("ColHeikinBaika");
            // The average selling price is a String cell because the demand handler may give it no
            // value when quantities and counts sum to zero, and otherwise formats it with the
            // row's MaxTankaKeta digits.
            sc = new TormetoCell("HBaika", CellType.String);
            sc.CellStyle.Alignment = StringAlignment.Far;
            sc.CellStyle.LineAlignment = StringAlignment.Center;
            sc.CellStyle.FormatStyle = "{0:n0}";
            c.Cells.Add(sc);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(c);

            //原価
            c = new TormetoColumn("ColGenka");
            sc = new TormetoCell("Genka", CellType.Numeric);
            sc.CellStyle.Alignment = StringAlignment.Far;
            sc.CellStyle.LineAlignment = StringAlignment.Center;
            sc.CellStyle.FormatStyle = "{0:n0}";
            c.Cells.Add(sc);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(c);

            //粗利益
            c = new TormetoColumn("ColArarieki");
            sc = new TormetoCell("Kingaku6", CellType.Numeric);
            sc.CellStyle.Alignment = StringAlignment.Far;
            sc.CellStyle.LineAlignment = StringAlignment.Center;
            sc.CellStyle.FormatStyle = "{0:n0}";
            c.Cells.Add(sc);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(c);

            //利益率
            c = new TormetoColumn("ColRiekiritsu");
            sc = new TormetoCell("Ritsu", CellType.String);
            sc.CellStyle.Alignment = StringAlignment.Far;
            sc.CellStyle.LineAlignment = StringAlignment.Center;
            // {0:f1} is fixed-point with one decimal, e.g. 12.345 as 12.3, in line with Digit.One
            // used for Ritsu in the demand handler.
            sc.CellStyle.FormatStyle = "{0:f1}";
            c.Cells.Add(sc);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(c);
   
            //商品項目１
            c = new TormetoColumn("ColSyohinKomoku1");
            sc = new TormetoCell("SKomoku1", CellType.String);
            sc.CellStyle.Alignment = StringAlignment.Far;
            sc.CellStyle.LineAlignment = StringAlignment.Center;
            // The decimal count comes from SysInfo, so with SyohinKomoku1SyosuKeta 2 the style
            // string becomes {0:n2}, and 1234.5 would show as 1,234.50; the string is built once,
            // when the view is initialized.
            sc.CellStyle.FormatStyle = "{0:n" + (ReportController.SysInfo.SyohinKomoku1SyosuKeta).ToString() + "}";
            c.Cells.Add(sc);

            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(c);

            //商品項目２
            c = new TormetoColumn("ColSyohinKomoku2");
            sc = new TormetoCell("SKomoku2", CellType.String);
            sc.CellStyle.Alignment = StringAlignment.Far;
            sc.CellStyle.LineAlignment = StringAlignment.Center;
            sc.CellStyle.FormatStyle = "{0:n" + (ReportController.SysInfo.SyohinKomoku2SyosuKeta).ToString() + "}";
            c.Cells.Add(sc);

            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(c);

            //商品項目３
            c = new TormetoColumn("ColSyohinKomoku3");
            sc = new TormetoCell("SKomoku3", CellType.String);
            sc.CellStyle.Alignment = StringAlignment.Far;
            sc.CellStyle.LineAlignment = StringAlignment.Center;
            sc.CellStyle.FormatStyle = "{0:n" + (ReportController.SysInfo.SyohinKomoku3SyosuKeta).ToString() + "}";
            c.Cells.Add(sc);

            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(c);

            //売上項目１
            c = new TormetoColumn("ColUriageKomoku1");
            sc = new TormetoCell("UKomoku1", CellType.String);
            
                // Same digit rule as the product item columns, here with the UriageKomoku decimal
                // counts from SysInfo.
                sc.CellStyle.FormatStyle = "{0:n" + (ReportController.SysInfo.UriageKomoku1SyosuKeta).ToString() + "}";
                sc.CellStyle.Alignment = StringAlignment.Far;
                sc.CellStyle.LineAlignment = StringAlignment.Center;
            
            c.Cells.Add(sc);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(c);

            //売上項目２
            c = new TormetoColumn("ColUriageKomoku2");
            sc = new TormetoCell("UKomoku2", CellType.String);

                sc.CellStyle.FormatStyle = "{0:n" + (ReportController.SysInfo.UriageKomoku2SyosuKeta).ToString() + "}";
                sc.CellStyle.Alignment = StringAlignment.Far;
                sc.CellStyle.LineAlignment = StringAlignment.Center;
            
            c.Cells.Add(sc);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(c);

            //売上項目３
            c = new TormetoColumn("ColUriageKomoku3");
            sc = new TormetoCell("UKomoku3", CellType.String);

                sc.CellStyle.FormatStyle = "{0:n" + (ReportController.SysInfo.UriageKomoku3SyosuKeta).ToString() + "}";
                sc.CellStyle.Alignment = StringAlignment.Far;
                sc.CellStyle.LineAlignment = StringAlignment.Center;
            
            c.Cells.Add(sc);

            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(c);

            SetUserResize(this.PelrinixInquiryTable.ViewMain.BodyColumns);
            #endregion

            #region フッタ部の作成

            //見出し
            c = new TormetoColumn("Colkey3");
            // The footer caption column takes the report title colors so the total captions stand
            // apart from the number cells beside them.
            c.Style = new TormetoColumnStyle(DefaultLabelStyle.ReportTitleForeColor, DefaultLabelStyle.ReportTitleBackColor);
            // Every footer column holds two cells: the KeiRow1 cell on the first text line and the
            // KeiRow2 cell moved one line down through TextLocation; FootTextHeight, set to 1 or 2
            // in SetFooterTitle, InitializeFormItemValues and SetColWidths, gives the footer
            // height in those lines.
            sc = new TormetoCell("KeiRow1Caption", CellType.Header);
            sc.CellStyle.Alignment = StringAlignment.Center;
            sc.CellStyle.LineAlignment = StringAlignment.Center;
            sc.TextHeight = 1f;
            c.Cells.Add(sc);

            sc = new TormetoCell("KeiRow2Caption", CellType.Header);
            sc.CellStyle.Alignment = StringAlignment.Center;
            sc.CellStyle.LineAlignment = StringAlignment.Center;
            // The second caption cell sits one text line lower and gets a 3D border on all sides
            // in the window color.
            sc.TextLocation = new PointF(0f, 1f);
            sc.CellStyle.BorderSide = CellBorderSide.All;
            sc.CellStyle.BorderColor = SystemColors.Window;
            sc.CellStyle.Border = BorderStyle.Fixed3D;
            sc.TextHeight = 1f;
            c.Cells.Add(sc);
            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(c);

            //出荷数
            c = new TormetoColumn("ColSyukasu");
            // CreateCellNumber builds the footer number cells; UpdateFootCellValue fills them with
            // strings from ClTool.GetDisplayString under these same names.
            sc = CreateCellNumber("KeiRow1Suryo1");
            sc.TextHeight = 1f;
            c.Cells.Add(sc);

            sc = CreateCellNumber("KeiRow2Suryo1");
            sc.TextLocation = new PointF(0f, 1f);
            sc.TextHeight = 1f;
            c.Cells.Add(sc);
            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(c);

            //返品数
            c = new TormetoColumn("ColHenpinsu");
            sc = CreateCellNumber("KeiRow1Suryo2");
            sc.CellStyle.Alignment = StringAlignment.Far;
            sc.CellStyle.LineAlignment = StringAlignment.Center;
            sc.TextHeight = 1f;
            c.Cells.Add(sc);

            sc = CreateCellNumber("KeiRow2Suryo2");
            sc.CellStyle.Alignment = StringAlignment.Far;
            sc.CellStyle.LineAlignment = StringAlignment.Center;
            sc.TextLocation = new PointF(0f, 1f);
            sc.TextHeight = 1f;
            c.Cells.Add(sc);
            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(c);

            //純売上数
            c = new TormetoColumn("ColJunUriagesu");
            sc = CreateCellNumber("KeiRow1Jynsu");
            sc.CellStyle.Alignment = StringAlignment.Far;
            sc.CellStyle.LineAlignment = StringAlignment.Center;
            sc.TextHeight = 1f;
            c.Cells.Add(sc);

            sc = CreateCellNumber("KeiRow2Jynsu");
            sc.CellStyle.Alignment = StringAlignment.Far;
            sc.CellStyle.LineAlignment = StringAlignment.Center;
            sc.TextLocation = new PointF(0f, 1f);
            sc.TextHeight = 1f;
            c.Cells.Add(sc);
            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(c);

            //仮納品数
            c = new TormetoColumn("ColKariNohinsu");
            sc = CreateCellNumber("KeiRow1Suryo3");
            sc.CellStyle.Alignment = StringAlignment.Far;
            sc.CellStyle.LineAlignment = StringAlignment.Center;
            sc.TextHeight = 1f;
            c.Cells.Add(sc);

            sc = CreateCellNumber("KeiRow2Suryo3");
            sc.CellStyle.Alignment = StringAlignment.Far;
            sc.CellStyle.LineAlignment = StringAlignment.Center;
            sc.TextLocation = new PointF(0f, 1f);
            sc.TextHeight = 1f;
            c.Cells.Add(sc);
            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(c);

            //売上
            c = new TormetoColumn("ColUriagedaka");
            sc = CreateCellNumber("KeiRow1Uriage");
            sc.TextHeight = 1f;
            c.Cells.Add(sc);

            sc = CreateCellNumber("KeiRow2Uriage");
            sc.TextLocation = new PointF(0f, 1f);
            sc.TextHeight = 1f;
            c.Cells.Add(sc);
            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(c);

            //返品
            c = new TormetoColumn("ColHenpindaka");
            sc = CreateCellNumber("KeiRow1Kingaku2");
            sc.CellStyle.Alignment = StringAlignment.Far;
            sc.CellStyle.LineAlignment = StringAlignment.Center;
            sc.TextHeight = 1f;
            c.Cells.Add(sc);

            sc = CreateCellNumber("KeiRow2Kingaku2");
            sc.CellStyle.Alignment = StringAlignment.Far;
            sc.CellStyle.LineAlignment = StringAlignment.Center;
            sc.TextLocation = new PointF(0f, 1f);
            sc.TextHeight = 1f;
            c.Cells.Add(sc);
            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(c);

            //訂正・値引
            c = new TormetoColumn("ColNebikidaka");
            sc = CreateCellNumber("KeiRow1Kingaku3");
            sc.CellStyle.Alignment = StringAlignment.Far;
            sc.CellStyle.LineAlignment = StringAlignment.Center;
            sc.TextHeight = 1f;
            c.Cells.Add(sc);

            sc = CreateCellNumber("KeiRow2Kingaku3");
            sc.CellStyle.Alignment = StringAlignment.Far;
            sc.CellStyle.LineAlignment = StringAlignment.Center;
            sc.TextLocation = new PointF(0f, 1f);
            sc.TextHeight = 1f;
            c.Cells.Add(sc);
            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(c);

            //雑売上
            c = new TormetoColumn("ColZatsuUriagedaka");
            sc = CreateCellNumber("KeiRow1Kingaku4");
            sc.CellStyle.Alignment = StringAlignment.Far;
            sc.CellStyle.LineAlignment = StringAlignment.Center;
            sc.TextHeight = 1f;
            c.Cells.Add(sc);

            sc = CreateCellNumber("KeiRow2Kingaku4");
            sc.CellStyle.Alignment = StringAlignment.Far;
            sc.CellStyle.LineAlignment = StringAlignment.Center;
            sc.TextLocation = new PointF(0f, 1f);
            sc.TextHeight = 1f;
            c.Cells.Add(sc);
            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(c);

            //純売上高
            c = new TormetoColumn("ColJunUriagedaka");
            sc = CreateCellNumber("KeiRow1JynKin");
            sc.CellStyle.Alignment = StringAlignment.Far;
            sc.CellStyle.LineAlignment = StringAlignment.Center;
            sc.TextHeight = 1f;
            c.Cells.Add(sc);
            sc = CreateCellNumber("KeiRow2JynKin");
            sc.CellStyle.Alignment = StringAlignment.Far;
            sc.CellStyle.LineAlignment = StringAlignment.Center;
            sc.TextLocation = new PointF(0f, 1f);
            sc.TextHeight = 1f;
            c.Cells.Add(sc);
            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(c);

            //諸雑費
            c = new TormetoColumn("ColSyozapi");
            sc = CreateCellNumber("KeiRow1Kingaku5");
            sc.CellStyle.Alignment = StringAlignment.Far;
            sc.CellStyle.LineAlignment = StringAlignment.Center;
            sc.TextHeight = 1f;
            c.Cells.Add(sc);

            sc = CreateCellNumber("KeiRow2Kingaku5");
            sc.CellStyle.Alignment = StringAlignment.Far;
            sc.CellStyle.LineAlignment = StringAlignment.Center;
            sc.TextLocation = new PointF(0f, 1f);
            sc.TextHeight = 1f;
            c.Cells.Add(sc);
            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(c);

            //取引合計
            c = new TormetoColumn("ColTorihikiGokei");
            sc = CreateCellNumber("KeiRow1ToriKei");
            sc.CellStyle.Alignment = StringAlignment.Far;
            sc.CellStyle.LineAlignment = StringAlignment.Center;
            sc.TextHeight = 1f;
            c.Cells.Add(sc);

            sc = CreateCellNumber("KeiRow2ToriKei");
            sc.CellStyle.Alignment = StringAlignment.Far;
            sc.CellStyle.LineAlignment = StringAlignment.Center;
            sc.TextLocation = new PointF(0f, 1f);
            sc.TextHeight = 1f;
            c.Cells.Add(sc);
            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(c);

            //消費税
            c = new TormetoColumn("ColSyohizei");
            sc = CreateCellNumber("KeiRow1Zei");
            sc.CellStyle.Alignment = StringAlignment.Far;
            sc.CellStyle.LineAlignment = StringAlignment.Center;
            sc.TextHeight = 1f;
            c.Cells.Add(sc);

            sc = CreateCellNumber("KeiRow2Zei");
            sc.CellStyle.Alignment = StringAlignment.Far;
            sc.CellStyle.LineAlignment = StringAlignment.Center;
            sc.TextLocation = new PointF(0f, 1f);
            sc.TextHeight = 1f;
            c.Cells.Add(sc);
            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(c);

            //平均売価
            c = new TormetoColumn("ColHeikinBaika");
            // HBaika and Ritsu use text cells because UpdateFootCellValue can write an empty
            // string to them when the average price or the rate is not shown.
            sc = CreateCellText("KeiRow1HBaika");
            sc.CellStyle.Alignment = StringAlignment.Far;
            sc.CellStyle.LineAlignment = StringAlignment.Center;
            sc.TextHeight = 1f;
            c.Cells.Add(sc);

            sc = CreateCellText("KeiRow2HBaika");
            sc.CellStyle.Alignment = StringAlignment.Far;
            sc.CellStyle.LineAlignment = StringAlignment.Center;
            sc.TextLocation = new PointF(0f, 1f);
            sc.TextHeight = 1f;
            c.Cells.Add(sc);
            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(c);

            //原価
            c = new TormetoColumn("ColGenka");
            sc = CreateCellNumber("KeiRow1Genka");
            sc.CellStyle.Alignment = StringAlignment.Far;
            sc.CellStyle.LineAlignment = StringAlignment.Center;
            sc.TextHeight = 1f;
            c.Cells.Add(sc);

            sc = CreateCellNumber("KeiRow2Genka");
            sc.CellStyle.Alignment = StringAlignment.Far;
            sc.CellStyle.LineAlignment = StringAlignment.Center;
            sc.TextLocation = new PointF(0f, 1f);
            sc.TextHeight = 1f;
            c.Cells.Add(sc);
            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(c);

            //粗利益
            c = new TormetoColumn("ColArarieki");
            sc = CreateCellNumber("KeiRow1Kingaku6");
            sc.CellStyle.Alignment = StringAlignment.Far;
            sc.CellStyle.LineAlignment = StringAlignment.Center;
            sc.TextHeight = 1f;
            c.Cells.Add(sc);

            sc = CreateCellNumber("KeiRow2Kingaku6");
            sc.CellStyle.Alignment = StringAlignment.Far;
            sc.CellStyle.LineAlignment = StringAlignment.Center;
            sc.TextLocation = new PointF(0f, 1f);
            sc.TextHeight = 1f;
            c.Cells.Add(sc);
            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(c);

            //利益率
            c = new TormetoColumn("ColRiekiritsu");
            sc = CreateCellText("KeiRow1Ritsu");
            sc.CellStyle.Alignment = StringAlignment.Far;
            sc.CellStyle.LineAlignment = StringAlignment.Center;
            sc.TextHeight = 1f;
            c.Cells.Add(sc);

            sc = CreateCellText("KeiRow2Ritsu");
            sc.CellStyle.Alignment = StringAlignment.Far;
            sc.CellStyle.LineAlignment = StringAlignment.Center;
            sc.TextLocation = new PointF(0f, 1f);
            sc.TextHeight = 1f;
            c.Cells.Add(sc);
            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(c);

            //商品項目１
            c = new TormetoColumn("ColSyohinKomoku1");
            sc = CreateCellText("KeiRow1SKomoku1");
            sc.CellStyle.Alignment = StringAlignment.Far;
            sc.CellStyle.LineAlignment = StringAlignment.Center;
            sc.TextHeight = 1f;
            c.Cells.Add(sc);

            sc = CreateCellText("KeiRow2SKomoku1");
            sc.CellStyle.Alignment = StringAlignment.Far;
            sc.CellStyle.LineAlignment = StringAlignment.Center;
            sc.TextLocation = new PointF(0f, 1f);
            sc.TextHeight = 1f;
            c.Cells.Add(sc);

            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(c);

            //商品項目２
            c = new TormetoColumn("ColSyohinKomoku2");
            sc = CreateCellText("KeiRow1SKomoku2");
            sc.CellStyle.Alignment = StringAlignment.Far;
            sc.CellStyle.LineAlignment = StringAlignment.Center;
            sc.TextHeight = 1f;
            c.Cells.Add(sc);

            sc = CreateCellText("KeiRow2SKomoku2");
            sc.CellStyle.Alignment = StringAlignment.Far;
            sc.CellStyle.LineAlignment = StringAlignment.Center;
            sc.TextLocation = new PointF(0f, 1f);
            sc.TextHeight = 1f;
            c.Cells.Add(sc);

            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(c);

            //商品項目３
            c = new TormetoColumn("ColSyohinKomoku3");
            sc = CreateCellText("KeiRow1SKomoku3");
            sc.CellStyle.Alignment = StringAlignment.Far;
            sc.CellStyle.LineAlignment = StringAlignment.Center;
            sc.TextHeight = 1f;
            c.Cells.Add(sc);

            sc = CreateCellText("KeiRow2SKomoku3");
            sc.CellStyle.Alignment = StringAlignment.Far;
            sc.CellStyle.LineAlignment = StringAlignment.Center;
            sc.TextLocation = new PointF(0f, 1f);
            sc.TextHeight = 1f;
            c.Cells.Add(sc);

            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(c);

            //売上項目１
            c = new TormetoColumn("ColUriageKomoku1");
            sc = CreateCellText("KeiRow1UKomoku1");
            sc.CellStyle.Alignment = StringAlignment.Far;
            sc.CellStyle.LineAlignment = StringAlignment.Center;
            sc.TextHeight = 1f;
            c.Cells.Add(sc);

            sc = CreateCellText("KeiRow2UKomoku1");
            sc.CellStyle.Alignment = StringAlignment.Far;
            sc.CellStyle.LineAlignment = StringAlignment.Center;
            sc.TextLocation = new PointF(0f, 1f);
            sc.TextHeight = 1f;
            c.Cells.Add(sc);

            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(c);

            //売上項目２
            c = new TormetoColumn("ColUriageKomoku2");
            sc = CreateCellText("KeiRow1UKomoku2");
            sc.CellStyle.Alignment = StringAlignment.Far;
            sc.CellStyle.LineAlignment = StringAlignment.Center;
            sc.TextHeight = 1f;
            c.Cells.Add(sc);

            sc = CreateCellText("KeiRow2UKomoku2");
            sc.CellStyle.Alignment = StringAlignment.Far;
            sc.CellStyle.LineAlignment = StringAlignment.Center;
            sc.TextLocation = new PointF(0f, 1f);
            sc.TextHeight = 1f;
            c.Cells.Add(sc);

            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(c);

            //売上項目３
            c = new TormetoColumn("ColUriageKomoku3");
            sc = CreateCellText("KeiRow1UKomoku3");
            sc.CellStyle.Alignment = StringAlignment.Far;
            sc.CellStyle.LineAlignment = StringAlignment.Center;
            sc.TextHeight = 1f;
            c.Cells.Add(sc);

            sc = CreateCellText("KeiRow2UKomoku3");
            sc.CellStyle.Alignment = StringAlignment.Far;
            sc.CellStyle.LineAlignment = StringAlignment.Center;
            sc.TextLocation = new PointF(0f, 1f);
            sc.TextHeight = 1f;
            c.Cells.Add(sc);

            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(c);

            // SetUserResize is applied to head, body and foot only after each section has all its
            // columns, so it covers every column of that section.
            SetUserResize(this.PelrinixInquiryTable.ViewMain.FootColumns);
            #endregion
        }

        private void SetFooterTitle()
        {
            int offset = 0;

            if (ReportController.CurrentCondition.Key1 != KomokuID.NONE)
            {
                var entity = m_DisplayEntity.Find(be => be.DataKubun == BEH4B00.DataKubunType.SYOGOKEI);
                UpdateFootCellValue(entity, 0);
                offset++;
            }

            // The period total is read from H4B00ViewResult, not m_DisplayEntity, because
            // UpdateViewData leaves TOTALKEI entries out of the display list.
            var result = ViewDocument.H4B00ViewResult.Find(be => be.DataKubun == BEH4B00.DataKubunType.TOTALKEI);
            if (offset == 0)
            {
                UpdateFootCellValue(result, 0);
            }
            else if (offset == 1)
            {
                UpdateFootCellValue(result, 1);
            }
                // This increment sits outside both branches and runs every time, so the footer
                // height is one more than the number of subtotal lines.
                offset++;
            

            PelrinixInquiryTable.ViewMain.FootTextHeight = offset;
        }

        /// <summary>
        /// 金額に関するラベルを更新します。
        /// </summary>
        private void SetKomiFlgText()
        {
            // Called during form setup and from OnOutputSettings when InKomiFlg changed; body
            // cells, footer and copy values read the same flag, so label and figures stay in step.
            if (ReportController.CurrentCondition.InKomiFlg == InKomiFlg.ZEIKOMI)
                tormetoLabelKingaku.Text = "【金額：税込】";
            else
                tormetoLabelKingaku.Text = "【金額：税抜】";
        }

        /// <summary>
        /// Writes one total entity into footer line row, 0 or 1; any other row value writes
        /// nothing. Every value is first turned into a string, taking tax-included or tax-excluded
        /// fields by InKomiFlg and, for sales, the UriageSyohin or UriageTokuisaki field by
        /// InjiTypeSyohin. A null target returns before any cell is touched, so the earlier footer
        /// text stays.
        /// </summary>
        private void UpdateFootCellValue(BEH4B00 target, short row)
        {
            // InjiTypeSyohin picks the sales field here and, in the switch below, whether
            // quantities or the ZatsuUriage, JunUriage and Syozapi amounts are written.
            var isTantoSyohin = ReportController.CurrentCondition.InjiTypeSyohin;
            if (target == null) return;
            decimal uriage;
            decimal henpin;
            decimal siire;
            decimal sokiHenpin;
            decimal sokiSiire;
            decimal sonota;
            decimal torihikiGokei;
            decimal heikinBaika;

            var caption = string.Empty;
            if (target.DataKubun == BEH4B00.DataKubunType.SYOGOKEI)
            {
                caption = KomokuEdit.EditBunruiId(ReportController.CurrentCondition.Key1, ReportController.SysInfo, true) + "計";
            }
            else if (target.DataKubun == BEH4B00.DataKubunType.TOTALKEI)
            {
                caption = "期 間  合 計";
            }

            if (ReportController.CurrentCondition.InKomiFlg == InKomiFlg.ZEIKOMI)
            {
                uriage = isTantoSyohin ? target.UriageSyohinZeikomi : target.UriageTokuisakiZeikomi;
                henpin = target.HenpinZeikomi;
                // Here siire takes the TeiseiNebiki amount, sokiHenpin ZatsuUriage, sokiSiire
                // JunUriage and sonota Syozapi; in the switch they go to the Kingaku3, Kingaku4,
                // JynKin and Kingaku5 cells, matching the body cells of the same names.
                siire = target.TeiseiNebikiZeikomi;
                sokiHenpin = target.ZatsuUriageZeikomi;
                sokiSiire = target.JunUriageZeikomi;
                sonota = target.SyozapiZeikomi;
                torihikiGokei = target.TorihikiGokeiZeikomi;
                heikinBaika = target.HeikinBaikaZeikomi;
            }
            else
            {
                uriage = isTantoSyohin ? target.UriageSyohinZeinuki : target.UriageTokuisakiZeinuki;
                henpin = target.HenpinZeinuki;
                siire = target.TeiseiNebikiZeinuki;
                sokiHenpin = target.ZatsuUriageZeinuki;
                sokiSiire = target.JunUriageZeinuki;
                sonota = target.SyozapiZeinuki;
                torihikiGokei = target.TorihikiGokeiZeinuki;
                heikinBaika = target.HeikinBaikaZeinuki;
            }

            // Quantities are formatted as separated integers with the entity's SuryoKeta digits,
            // while the amounts below all use Digit.Zero.
            var syukasu = ClTool.GetDisplayString(target.Syukasu, target.SuryoKeta, NumericEditType.IntSeparator, false, false);
            var henpinSu = ClTool.GetDisplayString(target.Henpinsu, target.SuryoKeta, NumericEditType.IntSeparator, false, false);
            var junSu = ClTool.GetDisplayString(target.JunUriagesu, target.SuryoKeta, NumericEditType.IntSeparator, false, false);
            var karinousu = ClTool.GetDisplayString(target.KariNohinsu, target.SuryoKeta, NumericEditType.IntSeparator, false, false);
            var uriagedaka = ClTool.GetDisplayString(uriage, Digit.Zero, NumericEditType.Numeric, false, false);
            var henpinDaka = ClTool.GetDisplayString(henpin, Digit.Zero, NumericEditType.Numeric, false, false);
            var nebikiDaka = ClTool.GetDisplayString(siire, Digit.Zero, NumericEditType.Numeric, false, false);
            var zatuUriage = ClTool.GetDisplayString(sokiHenpin, Digit.Zero, NumericEditType.Numeric, false, false);
            var junUriage = ClTool.GetDisplayString(sokiSiire, Digit.Zero, NumericEditType.Numeric, false, false);
            var syozapi = ClTool.GetDisplayString(sonota, Digit.Zero, NumericEditType.Numeric, false, false);
            var toriKei = ClTool.GetDisplayString(torihikiGokei, Digit.Zero, NumericEditType.Numeric, false, false);
            var zei = ClTool.GetDisplayString(target.SyohizeiTo, Digit.Zero, NumericEditType.Numeric, false, false);
            var hbaika = string.Empty;
            // The average price stays empty when Syukasu + Henpinsu + TorihikisakiKaisu is zero,
            // e.g. 0 + 0 + 0; with 12 + 0 + 0 it is formatted with MaxTankaKeta digits. The body
            // HBaika cell uses the same test.
            if (target.Syukasu + target.Henpinsu + target.TorihikisakiKaisu != 0)
                hbaika = ClTool.GetDisplayString(heikinBaika, target.MaxTankaKeta, NumericEditType.Tanka, false, false);
            var genka = ClTool.GetDisplayString(target.Genka, Digit.Zero, NumericEditType.Numeric, false, false);
            var ararieki = ClTool.GetDisplayString(target.Ararieki, Digit.Zero, NumericEditType.Numeric, false, false);
            // The rate is empty when ZeinukiKingaku is zero, or when it is negative while Ararieki
            // is positive, e.g. ZeinukiKingaku -500 with Ararieki 100; otherwise it is formatted
            // as a rate. The body Ritsu cell makes the same two checks.
            var riritsu = target.ZeinukiKingaku == 0 || (target.ZeinukiKingaku < 0 && target.Ararieki > 0) ? "" : ClTool.GetDisplayString(target.RiekiRitsu, Digit.Zero, NumericEditType.Ritsu, false, false);
            // Item totals use the decimal counts from SysInfo, the same counts the body format
            // strings were built from in InitializeView.
            var skomoku1 = ClTool.GetDisplayString(target.SyohinKomoku1, ReportController.SysInfo.SyohinKomoku1SyosuKeta, NumericEditType.IkiteiInt, false, false);
            var skomoku2 = ClTool.GetDisplayString(target.SyohinKomoku2, ReportController.SysInfo.SyohinKomoku2SyosuKeta, NumericEditType.IkiteiInt, false, false);
            var skomoku3 = ClTool.GetDisplayString(target.SyohinKomoku3, ReportController.SysInfo.SyohinKomoku3SyosuKeta, NumericEditType.IkiteiInt, false, false);
            var urikomoku1 = ClTool.GetDisplayString(target.UriageKomoku1, ReportController.SysInfo.UriageKomoku1SyosuKeta, NumericEditType.IkiteiInt, false, false);
            var urikomoku2 = ClTool.GetDisplayString(target.UriageKomoku2, ReportController.SysInfo.UriageKomoku2SyosuKeta, NumericEditType.IkiteiInt, false, false);
            var urikomoku3 = ClTool.GetDisplayString(target.UriageKomoku3, ReportController.SysInfo.UriageKomoku3SyosuKeta, NumericEditType.IkiteiInt, false, false);

            // The InjiTypeSyohin split writes only cells whose columns SetColWidths leaves visible
            // in that mode: quantities when true, the ZatsuUriage, JunUriage and Syozapi amounts
            // when false; cells of the other mode keep whatever text they had.
            switch (row)
            {
                case 0:
                    PelrinixInquiryTable.ViewMain.SetFootCellValue("KeiRow1Caption", caption);
                    if (ReportController.CurrentCondition.InjiTypeSyohin)
                    {
                        PelrinixInquiryTable.ViewMain.SetFootCellValue("KeiRow1Suryo1", syukasu);
                        PelrinixInquiryTable.ViewMain.SetFootCellValue("KeiRow1Suryo2", henpinSu);
                        PelrinixInquiryTable.ViewMain.SetFootCellValue("KeiRow1Jynsu", junSu);
                        PelrinixInquiryTable.ViewMain.SetFootCellValue("KeiRow1Suryo3", karinousu);
                    }
                    else
                    {
                        PelrinixInquiryTable.ViewMain.SetFootCellValue("KeiRow1Kingaku4", zatuUriage);
                        PelrinixInquiryTable.ViewMain.SetFootCellValue("KeiRow1JynKin", junUriage);
                        PelrinixInquiryTable.ViewMain.SetFootCellValue("KeiRow1Kingaku5", syozapi);
                    }
                    PelrinixInquiryTable.ViewMain.SetFootCellValue("KeiRow1Uriage", uriagedaka);
                    PelrinixInquiryTable.ViewMain.SetFootCellValue("KeiRow1Kingaku2", henpinDaka);
                    PelrinixInquiryTable.ViewMain.SetFootCellValue("KeiRow1Kingaku3", nebikiDaka);
                    PelrinixInquiryTable.ViewMain.SetFootCellValue("KeiRow1ToriKei", toriKei);
                    PelrinixInquiryTable.ViewMain.SetFootCellValue("KeiRow1Zei", zei);
                    PelrinixInquiryTable.ViewMain.SetFootCellValue("KeiRow1HBaika", hbaika);
                    PelrinixInquiryTable.ViewMain.SetFootCellValue("KeiRow1Genka", genka);
                    PelrinixInquiryTable.ViewMain.SetFootCellValue("KeiRow1Kingaku6", ararieki);
                    PelrinixInquiryTable.ViewMain.SetFootCellValue("KeiRow1Ritsu", riritsu);

                    PelrinixInquiryTable.ViewMain.SetFootCellValue("KeiRow1SKomoku1", skomoku1);
                    PelrinixInquiryTable.ViewMain.SetFootCellValue("KeiRow1SKomoku2", skomoku2);
                    PelrinixInquiryTable.ViewMain.SetFootCellValue("KeiRow1SKomoku3", skomoku3);
                    PelrinixInquiryTable.ViewMain.SetFootCellValue("KeiRow1UKomoku1", urikomoku1);
                    PelrinixInquiryTable.ViewMain.SetFootCellValue("KeiRow1UKomoku2", urikomoku2);
                    PelrinixInquiryTable.ViewMain.SetFootCellValue("KeiRow1UKomoku3", urikomoku3);
                    break;
                case 1:
                    if (ReportController.CurrentCondition.InjiTypeSyohin)
                    {
                        PelrinixInquiryTable.ViewMain.SetFootCellValue("KeiRow2Suryo1", syukasu);
                        PelrinixInquiryTable.ViewMain.SetFootCellValue("KeiRow2Suryo2", henpinSu);
                        PelrinixInquiryTable.ViewMain.SetFootCellValue("KeiRow2Jynsu", junSu);
                        PelrinixInquiryTable.ViewMain.SetFootCellValue("KeiRow2Suryo3", karinousu);
                    }
                    else
                    {
                        PelrinixInquiryTable.ViewMain.SetFootCellValue("KeiRow2Kingaku4", zatuUriage);
                        PelrinixInquiryTable.ViewMain.SetFootCellValue("KeiRow2JynKin", junUriage);
                        PelrinixInquiryTable.ViewMain.SetFootCellValue("KeiRow2Kingaku5", syozapi);
                    }
                    PelrinixInquiryTable.ViewMain.SetFootCellValue("KeiRow2Uriage", uriagedaka);
                    PelrinixInquiryTable.ViewMain.SetFootCellValue("KeiRow2Kingaku2", henpinDaka);
                    PelrinixInquiryTable.ViewMain.SetFootCellValue("KeiRow2Kingaku3", nebikiDaka);
                    PelrinixInquiryTable.ViewMain.SetFootCellValue("KeiRow2ToriKei", toriKei);
                    PelrinixInquiryTable.ViewMain.SetFootCellValue("KeiRow2Zei", zei);
                    PelrinixInquiryTable.ViewMain.SetFootCellValue("KeiRow2HBaika", hbaika);
                    PelrinixInquiryTable.ViewMain.SetFootCellValue("KeiRow2Genka", genka);
                    PelrinixInquiryTable.ViewMain.SetFootCellValue("KeiRow2Kingaku6", ararieki);
                    PelrinixInquiryTable.ViewMain.SetFootCellValue("KeiRow2Ritsu", riritsu);

                    PelrinixInquiryTable.ViewMain.SetFootCellValue("KeiRow2SKomoku1", skomoku1);
                    PelrinixInquiryTable.ViewMain.SetFootCellValue("KeiRow2SKomoku2", skomoku2);
                    PelrinixInquiryTable.ViewMain.SetFootCellValue("KeiRow2SKomoku3", skomoku3);
                    PelrinixInquiryTable.ViewMain.SetFootCellValue("KeiRow2UKomoku1", urikomoku1);
                    PelrinixInquiryTable.ViewMain.SetFootCellValue("KeiRow2UKomoku2", urikomoku2);
                    PelrinixInquiryTable.ViewMain.SetFootCellValue("KeiRow2UKomoku3", urikomoku3);
                    break;

            }
            
        }


        /// <summary>
        /// Counts only DATA and KANRIGAI entries of m_DisplayEntity, so entries of any other kind
        /// are not counted; e.g. three DATA, one KANRIGAI and one BUMON_HEAD entry give 4件. This
        /// replaces the AddedRecordCount text that UpdateRowCount wrote, and StatusBar.Update
        /// redraws the bar right away.
        /// </summary>
        private void UpdateMeisaisu()
        {
            RecordCount.Text = string.Format("{0}件", m_DisplayEntity.Count(entity => entity.DataKubun == BEH4B00.DataKubunType.DATA
                || entity.DataKubun == BEH4B00.DataKubunType.KANRIGAI));
            StatusBar.Update();
        }

        /// <summary>
        /// キー見出しを設定します。
        /// </summary>
        /// <param name="komokuID">見出しの項目</param>
        private void SetKeyHeadName(KomokuID komokuID)
        {
            // GetName turns the KomokuID into its display name, which becomes the FixText of the
            // first head cell, the Colkey3 head added first in InitializeView.
            string Title = "";

            //名称作成
            Title = ReportController.SysInfo.GetName(komokuID);

            //見出し表示
            PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells[0].CellStyle.FixText = Title;
        }

        /// <summary>
        /// Reloads the body rows from H4B00ViewResult, then redraws rows, count and footer. The
        /// list, the view rows and DataRowCount are cleared first so no row index can point past
        /// the list while it is rebuilt. With Key1 NONE every non-TOTALKEI entry is shown;
        /// otherwise only entries whose Key1Code equals the selected node's Tag. H4B00ViewResult
        /// must already be current, so SetViewResult or UpdateRowCount runs before this.
        /// </summary>
        private void UpdateViewData()
        {
            m_DisplayEntity.Clear();
            PelrinixInquiryTable.ViewMain.Rows.Clear();
            PelrinixInquiryTable.ViewMain.DataRowCount = 0;

            // The selected tree node is stored before filtering; with Key1 set, its Tag is the
            // Key1Code string that UpdateRowCount gave the node.
            TreeViewSelectedNode = PelrinixInquiryTable.TreeView.SelectedNode;
            if (ReportController.CurrentCondition.Key1 == KomokuID.NONE)
            {
                m_DisplayEntity.AddRange(ViewDocument.H4B00ViewResult.Where(be => be.DataKubun != BEH4B00.DataKubunType.TOTALKEI).ToList());
                PelrinixInquiryTable.ViewMain.DataRowCount = m_DisplayEntity.Count;
            }
            else
            {
                m_DisplayEntity.AddRange(ViewDocument.H4B00ViewResult.Where(be => be.Key1Code == (string) TreeViewSelectedNode.Tag && be.DataKubun != BEH4B00.DataKubunType.TOTALKEI).ToList());
                // With Key1 set the row count is one less than the list, so the node's last entry
                // is not drawn as a body row, e.g. 10 entries give 9 rows; the footer shows the
                // node's SYOGOKEI entry through SetFooterTitle. An empty list leaves DataRowCount
                // at 0.
                if (m_DisplayEntity.Count > 0)
                    PelrinixInquiryTable.ViewMain.DataRowCount = m_DisplayEntity.Count - 1;
            }
            UpdateMeisaisu();
            PelrinixInquiryTable.ViewMain.ScrollVertical(false, ScrollChangeType.ScrollValue);
            PelrinixInquiryTable.ViewMain.UpdateView();

            // The footer is refreshed last because it reads the m_DisplayEntity just rebuilt.
            SetFooterTitle();
        }

        /// <summary>
        /// Maps a radio index to a Denku in the order of the radio items added in
        /// InitializeComponent and of the Enabled checks in SetMultiRadioButtonDenkuEnabled; all
        /// three lists must keep the same order. Any index outside 0 to 6, including -1 for no
        /// selection, throws TormetoArgumentException, so callers test for -1 first.
        /// </summary>
        private Denku GetSelectedDenku(int index)
        {
            switch (index)
            {
                case 0:
                    return Denku.KAKEURIAGE;
                case 1:
                    return Denku.GENSYU;
                case 2:
                    return Denku.CARD;
                case 3:
                    return Denku.HOKA;
                case 4:
                    return Denku.CRD;
                case 5:
                    return Denku.KARINOHIN;
                case 6:
                    return Denku.KEIYAKU;
                default:
                    throw new TormetoArgumentException("指定したインデックスが想定の範囲を越えています。");
            }
        }

        /// <summary>
        /// Keeps the current radio selection only when it points at a Denku that has DATA entries
        /// in the full H4B00Result; otherwise the first enabled button is selected. The || stops at
        /// -1 before GetSelectedDenku could throw. This relies on SetMultiRadioButtonDenkuEnabled
        /// having run first, as in ViewCompleted; if no button is enabled, FindIndex returns -1.
        /// </summary>
        private void SetMultiRadioButtonDenkuSelectedIndex()
        {
            var totalList = ViewDocument.H4B00Result.Where(be => be.DataKubun == BEH4B00.DataKubunType.DATA).ToList();
            if (MultiRadioButtonDenku.SelectedIndex == -1 ||
                !totalList.Exists(be => be.Key0Denku == GetSelectedDenku(MultiRadioButtonDenku.SelectedIndex)))
            {
                MultiRadioButtonDenku.SelectedIndex = MultiRadioButtonDenku.RadioButtons.FindIndex(button => button.Enabled);
            }
        }

        /// <summary>
        /// Enables a button only when the unfiltered H4B00Result holds DATA entries of its Denku,
        /// e.g. a result with only KAKEURIAGE and CARD rows leaves buttons 0 and 2 usable. It reads
        /// H4B00Result because H4B00ViewResult is already narrowed to one Denku.
        /// </summary>
        private void SetMultiRadioButtonDenkuEnabled()
        {
            var totalList = ViewDocument.H4B00Result.Where(be => be.DataKubun == BEH4B00.DataKubunType.DATA).ToList();
            MultiRadioButtonDenku.RadioButtons[0].Enabled = totalList.Exists(be => be.Key0Denku == Denku.KAKEURIAGE);
            MultiRadioButtonDenku.RadioButtons[1].Enabled = totalList.Exists(be => be.Key0Denku == Denku.GENSYU);
            MultiRadioButtonDenku.RadioButtons[2].Enabled = totalList.Exists(be => be.Key0Denku == Denku.CARD);
            MultiRadioButtonDenku.RadioButtons[3].Enabled = totalList.Exists(be => be.Key0Denku == Denku.HOKA);
            MultiRadioButtonDenku.RadioButtons[4].Enabled = totalList.Exists(be => be.Key0Denku == Denku.CRD);
            MultiRadioButtonDenku.RadioButtons[5].Enabled = totalList.Exists(be => be.Key0Denku == Denku.KARINOHIN);
            MultiRadioButtonDenku.RadioButtons[6].Enabled = totalList.Exists(be => be.Key0Denku == Denku.KEIYAKU);
        }

        /// <summary>
        /// Rebuilds H4B00ViewResult from H4B00Result. With IsDenkuGoto only entries of the selected
        /// Denku are kept, or of the first entry's Denku when nothing is selected; otherwise all
        /// entries are kept. The kept entries go through ReportController.CreateSyohinMei2Kikaku
        /// and its result becomes the view list. An empty H4B00Result leaves the view list empty.
        /// </summary>
        private void SetViewResult()
        {
            // The radio handler is detached during the rebuild and attached again at the end; that
            // handler calls UpdateRowCount, which calls this method, so it must not run while the
            // list is half built.
            MultiRadioButtonDenku.SelectedValueChanged -= MultiRadioButtonDenku_SelectedValueChanged;
            ViewDocument.H4B00ViewResult.Clear();
            if (ViewDocument.H4B00Result.Count != 0)
            {
                if (ReportController.CurrentCondition.IsDenkuGoto)
                {
                    Denku denku;
                    if (MultiRadioButtonDenku.SelectedIndex == -1)
                        denku = ViewDocument.H4B00Result[0].Key0Denku;
                    else
                        denku = GetSelectedDenku(MultiRadioButtonDenku.SelectedIndex);
                    // The filter checks Key0Denku on every entry, totals included, so the view
                    // list holds entries of one Denku only.
                    var filteredList = ViewDocument.H4B00Result.Where(be => be.Key0Denku == denku);
                    ViewDocument.H4B00ViewResult.AddRange(ReportController.CreateSyohinMei2Kikaku(filteredList.ToList()));
                }
                else
                {
                    ViewDocument.H4B00ViewResult.AddRange(ReportController.CreateSyohinMei2Kikaku(ViewDocument.H4B00Result));
                }
            }
            MultiRadioButtonDenku.SelectedValueChanged += MultiRadioButtonDenku_SelectedValueChanged;
        }

        /// <summary>
        /// Order matters: UpdateRowCount rebuilds H4B00ViewResult and the tree for the new Denku,
        /// and only then can UpdateViewData copy rows from it.
        /// </summary>
        private void MultiRadioButtonDenku_SelectedValueChanged(object sender, EventArgs e)
        {
            UpdateRowCount();
            UpdateViewData();
            PelrinixInquiryTable.ViewMain.ScrollVertical(false, ScrollChangeType.ScrollValue);            
        }
        #endregion

        #region ビューフレームワークのイベントハンドラ
        /// <summary>
        /// コントロールの初期化を行います。
        /// 日付範囲指定の初期フォーカスをコントローラのプロパティに
        /// 設定された値に従ってセットします。
        /// コントローラの生成直後にフレームワークから呼び出されます。
        /// </summary>
        protected override void InitializeControls()
        {
            base.InitializeControls();
            // Which end of the date range gets the first focus comes from the controller's input
            // date setting.
            RangeDate.FirstFocusItem = ReportController.InputDateSetting.FirstFocusCondition;
        }

        /// <summary>
        /// 画面の表示時に呼び出されます。
        /// 画面の各アイテムの値が条件値と一致するよう設定を行います。
        /// </summary>
        protected override void InitializeFormItemValues()
        {
            // The tree title names the Key1 item; the tree itself is made visible only when Key1
            // is not NONE, in SetColWidths.
            PelrinixInquiryTable.TreeViewTitle = ReportController.SysInfo.GetName(ReportController.CurrentCondition.Key1);

            RangeDate.FromIntDate = ReportController.CurrentCondition.CalcDateFrom;
            RangeDate.ToIntDate = ReportController.CurrentCondition.CalcDateTo;
            RangeDate.CalendarStyle = ReportController.SysInfo.Nengo;

            // The radio group is visible only with IsDenkuGoto, and every button starts disabled;
            // ViewCompleted enables the buttons whose Denku has data.
            MultiRadioButtonDenku.Visible = this.ReportController.CurrentCondition.IsDenkuGoto;
            MultiRadioButtonDenku.TabStop = false;
            MultiRadioButtonDenku.RadioButtons.ForEach(button => button.Enabled = false);

            SetKomiFlgText();

            if (ReportController.CurrentCondition.Key1 == KomokuID.NONE)
            {
                PelrinixInquiryTable.ViewMain.FootTextHeight = 1;
                PelrinixInquiryTable.ViewMain.FootColumns["Colkey3"].Cells["KeiRow1Caption"].CellStyle.FixText = "期 間  合 計";
            }
            else
            {
                PelrinixInquiryTable.ViewMain.FootTextHeight = 2;
                var caption = KomokuEdit.EditBunruiId(ReportController.CurrentCondition.Key1, ReportController.SysInfo, true) + "計";
                PelrinixInquiryTable.ViewMain.FootColumns["Colkey3"].Cells["KeiRow1Caption"].CellStyle.FixText = caption;
                PelrinixInquiryTable.ViewMain.FootColumns["Colkey3"].Cells["KeiRow2Caption"].CellStyle.FixText = "期 間  合 計";
            }
        }

        /// <summary>
        /// ダイアログの確定時に呼び出されます。
        /// 各アイテムで設定された値を取得します。
        /// </summary>
        protected override void RetrieveFormItemValues()
        {
            // Copies the edited dates back into the condition, the reverse of the RangeDate
            // assignments in InitializeFormItemValues.
            ReportController.CurrentCondition.CalcDateFrom = RangeDate.FromIntDate;
            ReportController.CurrentCondition.CalcDateTo = RangeDate.ToIntDate;
        }

        /// <summary>
        /// 入力完了時に呼び出されます。
        /// 各アイテムの入力チェックを行います。
        /// </summary>
        /// <returns>処理を中止する場合は、False</returns>
        public override bool ValidateFormItemValues()
        {
            // CompleteCurrent and Exchange are applied to the date range before the base
            // validation, so the base checks the range in the state these two calls leave it.
            this.RangeDate.CompleteCurrent();
            this.RangeDate.Exchange();

            return base.ValidateFormItemValues();
        }

        /// <summary>
        /// 表示データの行数を変更する必要がある場合に呼び出されます。
        /// </summary>
        protected override void UpdateRowCount()
        {
            // SetViewResult runs first because the tree below is built from H4B00ViewResult. The
            // count label shows AddedRecordCount until UpdateViewData replaces it with the DATA
            // and KANRIGAI count.
            SetViewResult();
            this.RecordCount.Text = String.Format("{0}件", ViewDocument.AddedRecordCount);
            StatusBar.Update();

            // With Key1 set, the tree gets one node per distinct Key1Code among SYOGOKEI entries,
            // in the order each code first appears; the code is both node key and Tag, and
            // UpdateViewData compares the Tag with Key1Code.
            if (ReportController.CurrentCondition.Key1 != KomokuID.NONE)
            {
                //TreeView初期化
                PelrinixInquiryTable.TreeView.Nodes.Clear();
                string title = "";
                foreach (var grouping in ViewDocument.H4B00ViewResult.Where(be => be.DataKubun == BEH4B00.DataKubunType.SYOGOKEI).GroupBy(be => be.Key1Code))
                {
                    // A code that already has a node is skipped, so each Key1Code appears once.
                    if (PelrinixInquiryTable.TreeView.Nodes.ContainsKeyOnBinary(grouping.Key))
                        continue;

                    var mei1 = grouping.First().Key1Mei1;
                    var mei2 = grouping.First().Key1Mei2;
                    // The node title format depends on the Key1 kind: BUMON_GROUP uses the
                    // BumonKeta group format, the two lot keys use the lot caption, and every
                    // other kind uses the code with both names.
                    switch (ReportController.CurrentCondition.Key1)
                    {
                        case KomokuID.BUMON_GROUP:
                            title = KomokuEdit.EditFormBumonGroupCode(ReportController.SysInfo.BumonKeta, grouping.Key, mei1);
                            break;
                        case KomokuID.LOT_KANRI_KUBUN:
                        case KomokuID.LOT_CODE:
                            title = KomokuEdit.EditLotCaption(ReportController.CurrentCondition.Key1, ReportController.SysInfo, grouping.Key, mei1);
                            break;
                        default:
                            title = KomokuEdit.EditCode(ReportController.CurrentCondition.Key1, ReportController.SysInfo, grouping.Key, mei1, mei2);
                            break;
                    }
                    //キー-名称
                    PelrinixInquiryTable.TreeView.Nodes.Add(grouping.Key, title).Tag = grouping.Key;
                }

                // The first node becomes the selected node when the tree has any; an empty tree
                // sets no selection here.
                if (0 < PelrinixInquiryTable.TreeView.Nodes.Count)
                    TreeViewSelectedNode = PelrinixInquiryTable.TreeView.Nodes[0];
            }
        }

        /// <summary>
        /// 問い合わせエラーで却下された結果を処理します。
        /// </summary>
        /// <param name="obj">問い合わせエラーで却下された結果</param>
        protected override void DisplayConstraintError(Object obj)
        {
            // Status text and count are cleared and the progress bar hidden before the type check,
            // so they are reset even when obj is not a BusinessEntityResult<List<BEH4B00>> and no
            // error is shown.
            this.StatusMessage.Text = string.Empty;
            this.RecordCount.Text = string.Empty;
            ProgressBarVisible = false;

            var result = obj as BusinessEntityResult<List<BEH4B00>>;
            if (result == null) return;

            ShowBusinessError(result);
        }

        /// <summary>
        /// デザイナ上の TormetoColumn 幅が出力条件に基づいているので、IC条件で取得したデータに
        /// 従って幅を取得して再設定を行います。
        /// </summary>
        protected override void SetColWidths()
        {
            // Restores saved widths first: an entry whose ColumnName exists as a head column sets
            // that width in head, body and foot; the entry named after the Key3 key sets Colkey3;
            // the entry named TreeView sets the splitter position. Entries matching none of these
            // are ignored.
            foreach (var info in this.ReportController.KomokuColumnList)
            {
                // The head indexer gives null for unknown names, and body and foot are indexed
                // only after that check, relying on InitializeView giving all three sections the
                // same names.
                if (this.PelrinixInquiryTable.ViewMain.HeadColumns[info.ColumnName] != null)
                {
                    this.PelrinixInquiryTable.ViewMain.HeadColumns[info.ColumnName].TextWidth = info.ColumnWidth;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns[info.ColumnName].TextWidth = info.ColumnWidth;
                    this.PelrinixInquiryTable.ViewMain.FootColumns[info.ColumnName].TextWidth = info.ColumnWidth;
                }
                else if (info.Name == KomokuEdit.GetKeyName(this.ReportController.CurrentCondition.Key3))
                {
                    this.PelrinixInquiryTable.ViewMain.HeadColumns["Colkey3"].TextWidth = info.ColumnWidth;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns["Colkey3"].TextWidth = info.ColumnWidth;
                    this.PelrinixInquiryTable.ViewMain.FootColumns["Colkey3"].TextWidth = info.ColumnWidth;
                }
                else if (info.Name == "TreeView")
                {
                    // The TreeView width is kept as the splitter distance and cast to int here.
                    this.PelrinixInquiryTable.SplitterDistance = (int)info.ColumnWidth;
                }
            }

            // Tree visibility and footer height follow Key1: no tree and one footer line for NONE,
            // the tree and two lines otherwise, as in InitializeFormItemValues.
            if (ReportController.CurrentCondition.Key1 == KomokuID.NONE)
            {
                PelrinixInquiryTable.TreeViewVisible = false;
                PelrinixInquiryTable.ViewMain.FootTextHeight = 1;
            }
            else
            {
                PelrinixInquiryTable.TreeViewVisible = true;
                PelrinixInquiryTable.ViewMain.FootTextHeight = 2;
            }

            // Columns are hidden by setting TextWidth to 0 in all three sections, after the saved
            // widths above, so a hidden column stays at 0 even with a saved width. With
            // InjiTypeSyohin the quantity and average price columns follow their flags and the
            // ZatsuUriage, JunUriage and Syozapi columns are always hidden; without it, quantities
            // and average price are always hidden and those three amounts follow their flags.
            if (this.ReportController.CurrentCondition.InjiTypeSyohin)
            {
                if (!ReportController.CurrentCondition.IsSyukaSu)
                {
                    this.PelrinixInquiryTable.ViewMain.HeadColumns["ColSyukasu"].TextWidth = 0;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns["ColSyukasu"].TextWidth = 0;
                    this.PelrinixInquiryTable.ViewMain.FootColumns["ColSyukasu"].TextWidth = 0;
                }
                if (!ReportController.CurrentCondition.IsHenpinSu)
                {
                    this.PelrinixInquiryTable.ViewMain.HeadColumns["ColHenpinsu"].TextWidth = 0;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns["ColHenpinsu"].TextWidth = 0;
                    this.PelrinixInquiryTable.ViewMain.FootColumns["ColHenpinsu"].TextWidth = 0;
                }
                if (!ReportController.CurrentCondition.IsJunUriageSu)
                {
                    this.PelrinixInquiryTable.ViewMain.HeadColumns["ColJunUriagesu"].TextWidth = 0;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns["ColJunUriagesu"].TextWidth = 0;
                    this.PelrinixInquiryTable.ViewMain.FootColumns["ColJunUriagesu"].TextWidth = 0;
                }
                // The KariNohinsu column shows only when IsDenkuGoto is false, IsKariNohin is
                // false and IsKariNohinsu is true; any other combination hides it.
                if (this.ReportController.CurrentCondition.IsDenkuGoto || this.ReportController.CurrentCondition.IsKariNohin || !this.ReportController.CurrentCondition.IsKariNohinsu)
                {
                    this.PelrinixInquiryTable.ViewMain.HeadColumns["ColKariNohinsu"].TextWidth = 0;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns["ColKariNohinsu"].TextWidth = 0;
                    this.PelrinixInquiryTable.ViewMain.FootColumns["ColKariNohinsu"].TextWidth = 0;
                }
                if (!ReportController.CurrentCondition.IsHeikinBaika)
                {
                    this.PelrinixInquiryTable.ViewMain.HeadColumns["ColHeikinBaika"].TextWidth = 0;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns["ColHeikinBaika"].TextWidth = 0;
                    this.PelrinixInquiryTable.ViewMain.FootColumns["ColHeikinBaika"].TextWidth = 0;
                }

                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColZatsuUriagedaka"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColZatsuUriagedaka"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColZatsuUriagedaka"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColJunUriagedaka"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColJunUriagedaka"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColJunUriagedaka"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColSyozapi"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColSyozapi"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColSyozapi"].TextWidth = 0;
            }
            else
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColSyukasu"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColSyukasu"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColSyukasu"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColHenpinsu"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColHenpinsu"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColHenpinsu"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColJunUriagesu"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColJunUriagesu"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColJunUriagesu"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColKariNohinsu"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColKariNohinsu"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColKariNohinsu"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColHeikinBaika"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColHeikinBaika"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColHeikinBaika"].TextWidth = 0;

                if (!ReportController.CurrentCondition.IsZatsuUriage)
                {
                    this.PelrinixInquiryTable.ViewMain.HeadColumns["ColZatsuUriagedaka"].TextWidth = 0;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns["ColZatsuUriagedaka"].TextWidth = 0;
                    this.PelrinixInquiryTable.ViewMain.FootColumns["ColZatsuUriagedaka"].TextWidth = 0;
                }
                if (!ReportController.CurrentCondition.IsJunUriage)
                {
                    this.PelrinixInquiryTable.ViewMain.HeadColumns["ColJunUriagedaka"].TextWidth = 0;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns["ColJunUriagedaka"].TextWidth = 0;
                    this.PelrinixInquiryTable.ViewMain.FootColumns["ColJunUriagedaka"].TextWidth = 0;
                }
                if (!ReportController.CurrentCondition.IsSyozapi)
                {
                    this.PelrinixInquiryTable.ViewMain.HeadColumns["ColSyozapi"].TextWidth = 0;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns["ColSyozapi"].TextWidth = 0;
                    this.PelrinixInquiryTable.ViewMain.FootColumns["ColSyozapi"].TextWidth = 0;
                }
            }

            // These five amount columns follow their own flag in either mode.
            if (!ReportController.CurrentCondition.IsUriage)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColUriagedaka"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColUriagedaka"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColUriagedaka"].TextWidth = 0;
            }
            if (!ReportController.CurrentCondition.IsHenpin)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColHenpindaka"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColHenpindaka"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColHenpindaka"].TextWidth = 0;
            }
            if (!ReportController.CurrentCondition.IsTeiseiNebiki)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColNebikidaka"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColNebikidaka"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColNebikidaka"].TextWidth = 0;
            }
            if (!ReportController.CurrentCondition.IsTorihikiGokei)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColTorihikiGokei"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColTorihikiGokei"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColTorihikiGokei"].TextWidth = 0;
            }
            if (!ReportController.CurrentCondition.IsSyohizei)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColSyohizei"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColSyohizei"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColSyohizei"].TextWidth = 0;
            }

            // Cost, gross profit and rate need both IsArariekiUser in SysInfo and their own
            // condition flag; either one off hides the column.
            if (!ReportController.SysInfo.IsArariekiUser || !this.ReportController.CurrentCondition.IsGenka)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColGenka"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColGenka"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColGenka"].TextWidth = 0;
            }
            if (!ReportController.SysInfo.IsArariekiUser || !this.ReportController.CurrentCondition.IsArarieki)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColArarieki"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColArarieki"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColArarieki"].TextWidth = 0;
            }
            if (!ReportController.SysInfo.IsArariekiUser || !this.ReportController.CurrentCondition.IsRiekiritsu)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColRiekiritsu"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColRiekiritsu"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColRiekiritsu"].TextWidth = 0;
            }


            // Each item column shows only when its total setting in SysInfo is not OFF and its
            // condition flag is set.
            if (ReportController.SysInfo.SyohinKomoku1Gokei == OnOffType.OFF || !this.ReportController.CurrentCondition.IsSyohinKomoku1)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColSyohinKomoku1"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColSyohinKomoku1"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColSyohinKomoku1"].TextWidth = 0;
            }

            if (ReportController.SysInfo.SyohinKomoku2Gokei == OnOffType.OFF || !this.ReportController.CurrentCondition.IsSyohinKomoku2)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColSyohinKomoku2"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColSyohinKomoku2"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColSyohinKomoku2"].TextWidth = 0;
            }

            if (ReportController.SysInfo.SyohinKomoku3Gokei == OnOffType.OFF || !this.ReportController.CurrentCondition.IsSyohinKomoku3)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColSyohinKomoku3"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColSyohinKomoku3"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColSyohinKomoku3"].TextWidth = 0;
            }

            if (ReportController.SysInfo.UriageKomoku1Gokei == OnOffType.OFF || !this.ReportController.CurrentCondition.IsUriageKomoku1)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColUriageKomoku1"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColUriageKomoku1"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColUriageKomoku1"].TextWidth = 0;
            }

            if (ReportController.SysInfo.UriageKomoku2Gokei == OnOffType.OFF || !this.ReportController.CurrentCondition.IsUriageKomoku2)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColUriageKomoku2"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColUriageKomoku2"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColUriageKomoku2"].TextWidth = 0;
            }

            if (ReportController.SysInfo.UriageKomoku3Gokei == OnOffType.OFF || !this.ReportController.CurrentCondition.IsUriageKomoku3)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColUriageKomoku3"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColUriageKomoku3"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColUriageKomoku3"].TextWidth = 0;
            }
        }

        /// <summary>
        /// コントローラの TormetoColumn 幅が出力条件に基づいているので、現在の TormetoColumn 幅を取得してコントローラへ返します。
        /// </summary>
        protected override void PutColWidths()
        {
            // Writes current widths back into KomokuColumnList, matched the same way SetColWidths
            // reads them. A named column with width 0 is skipped, so a column SetColWidths hid
            // keeps its last saved width rather than being saved as 0; e.g. a Genka column saved
            // at 80 and hidden now still holds 80. Colkey3 and TreeView widths are copied without
            // that check.
            foreach (var info in this.ReportController.KomokuColumnList)
            {
                if (this.PelrinixInquiryTable.ViewMain.HeadColumns[info.ColumnName] != null)
                {
                    if (this.PelrinixInquiryTable.ViewMain.HeadColumns[info.ColumnName].TextWidth != 0)
                        info.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[info.ColumnName].TextWidth;
                }
                else if (info.Name == KomokuEdit.GetKeyName(this.ReportController.CurrentCondition.Key3))
                {
                    info.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns["Colkey3"].TextWidth;
                }
                else if (info.Name == "TreeView")
                {
                    info.ColumnWidth = this.PelrinixInquiryTable.SplitterDistance;
                }
            }
        }

        /// <summary>
        /// 出力設定の変更後に、表示を更新します。
        /// </summary>
        protected override void OnOutputSettings()
        {
            // The condition is cloned before the base settings step so old and new values can be
            // compared afterwards; current is read only after the base call.
            var clone = this.ReportController.CurrentCondition.Clone();

            base.OnOutputSettings();

            var current = this.ReportController.CurrentCondition;
            // A change of IsScd or InKomiFlg needs no new data because ViewMain_DemandCellData
            // reads both on every cell request; a redraw and footer refresh are enough, and those
            // only when rows exist.
            if (clone.IsScd != current.IsScd || clone.InKomiFlg != current.InKomiFlg)
            {
                if (clone.InKomiFlg != current.InKomiFlg)
                {
                    SetKomiFlgText();
                }
                PelrinixInquiryTable.ViewMain.ScrollVertical(false, ScrollChangeType.ScrollValue);
                if (PelrinixInquiryTable.ViewMain.DataRowCount > 0)
                {
                    PelrinixInquiryTable.ViewMain.UpdateView();
                    SetFooterTitle();
                }
            }

            // A change in any of these four display flags leads to rebuilding the view list
            // through SetViewResult and the rows through UpdateViewData, not just a redraw.
            if (clone.IsSyohinMei2 != current.IsSyohinMei2 ||
                clone.IsKikaku != current.IsKikaku ||
                clone.IsColor != current.IsColor ||
                clone.IsSize != current.IsSize)
            {
                // Skipped when no view document exists yet.
                if (ViewDocument != null)
                {
                    SetViewResult();
                    UpdateViewData();
                }
            }
            
        }

        /// <summary>
        /// 現在の条件を画面に再設定します。
        /// </summary>
        public override void ShowCondition()
        {
            // Reapplies the current condition to the whole screen: title, form items with footer
            // captions, the Key3 head name, then widths and hidden columns. SetColWidths runs
            // last, so its footer height and column hiding come after InitializeFormItemValues.
            this.TitleString = ReportController.CurrentCondition.Title;

            InitializeFormItemValues();
            // The key head is set again because InitializeView set it from the condition of that
            // moment, and Key3 may differ now.
            SetKeyHeadName(ReportController.CurrentCondition.Key3);
            SetColWidths();
        }

        /// <summary>
        /// 帳票ビジネスエンティティ組み立て完了後に呼ばれるハンドラを定義します。
        /// </summary>
        /// <param name="cancel">キャンセル true でビジネスエンティティ組み立て中断 false でビジネスエンティティ組み立て継続</param>
        /// <param name="viewDocument">関連付けられたビューのビジネスエンティティ格納はビュー</param>
        protected override void ViewCompleted(bool cancel, IViewDocument viewDocument)
        {
            // Completion of any document other than the one this form holds is ignored, so a stale
            // run cannot overwrite current rows.
            if (viewDocument != ViewDocument)
                return;
            var doc = viewDocument as ViewDocument;
            // Both Canceled branches clear the status text; a canceled run then stops before any
            // data is shown.
            ProgressBarVisible = false;
            if (ViewDocument.Canceled)
            {
                StatusMessage.Text = "";
            }
            else
            {
                StatusMessage.Text = "";
            }

            if (doc.Canceled)
                return;

            // An empty result shows a message, disables every Denku button, sets the radio index
            // back to 0 and moves focus to the date range; the count label is cleared both before
            // and after the message box.
            if (doc.H4B00Result.Count == 0)
            {
                this.RecordCount.Text = string.Empty;
                TormetoMessageBox.ShowInformation(this, "対象データがありません。", this.ReportController.Caption);
                this.MultiRadioButtonDenku.RadioButtons.ForEach(button => button.Enabled = false);
                this.MultiRadioButtonDenku.SelectedIndex = 0;
                this.RecordCount.Text = string.Empty;
                this.RangeDate.Focus();
            }
            else
            {
                PelrinixInquiryTable.ViewMain.TabStop = true;
                MultiRadioButtonDenku.TabStop = true;
                // With IsDenkuGoto the buttons are enabled per Denku before the selection is
                // checked, because the selection check looks for the first enabled button.
                if (ReportController.CurrentCondition.IsDenkuGoto)
                {
                    this.SetMultiRadioButtonDenkuEnabled();
                    this.SetMultiRadioButtonDenkuSelectedIndex();
                }
                // With Key1 NONE the rows are loaded here; with Key1 set they are loaded by
                // UpdateViewData from MainForm_TreeViewAfterSelect, and only the count label is
                // refreshed here from the current display list.
                if (ReportController.CurrentCondition.Key1 == KomokuID.NONE)
                {
                    UpdateViewData();
                }
                else
                {
                    UpdateMeisaisu();                    
                }
            }
        }

        /// <summary>
        /// TreeView 上の選択アイテムが変更されたときに呼ばれるハンドラを定義します。
        /// </summary>
        /// <param name="sender">イベントの発生元</param>
        /// <param name="args">イベントデータ</param>
        protected override void MainForm_TreeViewAfterSelect(object sender, EventArgs args)
        {
            // Selecting another node reloads m_DisplayEntity for that Key1Code, the record count
            // and the footer subtotal.
            UpdateViewData();
        }

        /// <summary>
        /// セルデータの要求ハンドラです。
        /// TormetoCell の仮想読み込み処理で使用します。
        /// 表示用の処理も行います。
        /// </summary>
        /// <param name="sender">イベントの発生元</param>
        /// <param name="args">デマンドイベント引数</param>
        protected override void ViewMain_DemandCellData(object sender, DemandCellEventArgs args)
        {
            // The view asks for each cell by row index and cell name, and the row is looked up in
            // m_DisplayEntity, so DataRowCount from UpdateViewData must not exceed the list
            // length. SYOGOKEI and TOTALKEI rows get no values from this handler; their figures
            // appear in the footer.
            BEH4B00 be = new BEH4B00();
            be = m_DisplayEntity[args.RowIndex];
            if (be.DataKubun == BEH4B00.DataKubunType.SYOGOKEI || be.DataKubun == BEH4B00.DataKubunType.TOTALKEI)
                return;
            
            // The Key3 cell text depends on the row kind; a fresh TormetoRowCell is set first so
            // the MIDASHI branch can change the alignment of this cell alone.
            if (args.Name == "Key3")
            {
                //パフォーマンス向上のため新規に作成
                args.RowCell = new TormetoRowCell(args.Name);

                string space = "";

                switch (be.DataKubun)
                {
                    case BEH4B00.DataKubunType.BUMON_HEAD:
                        // BUMON_HEAD rows show the Key2 value after ■: in group format when Key2
                        // is BUMON_GROUP, as a lot caption when Key2 holds a lot key while Key1
                        // holds none and is not SYOHIN_CODE, and otherwise as code with both
                        // names.
                        if (ReportController.CurrentCondition.Key2 == KomokuID.BUMON_GROUP)
                            args.NewValue = "■" + KomokuEdit.EditFormBumonGroupCode(ReportController.SysInfo.BumonKeta, be.Key2Code, be.Key2Mei1);
                        else if (ReportController.CurrentCondition.Key1 != KomokuID.SYOHIN_CODE &&
                                 !ReportController.CurrentCondition.Key1ContainsLotKey &&
                                 ReportController.CurrentCondition.Key2ContainsLotKey)
                        {
                            args.NewValue = "■" + KomokuEdit.EditLotCaption(ReportController.CurrentCondition.Key2, ReportController.SysInfo, be.Key2Code, be.Key2Mei1);
                        }
                        else
                            args.NewValue = "■" + KomokuEdit.EditCode(ReportController.CurrentCondition.Key2, ReportController.SysInfo, be.Key2Code, be.Key2Mei1, be.Key2Mei2);
                        break;
                    case BEH4B00.DataKubunType.DATA:
                        // For a SYOHIN_CODE Key3, code and name are shown only when InjiTypeSyohin
                        // and IsScd are both set; otherwise just Key3Mei1.
                        if (ReportController.CurrentCondition.Key3 == KomokuID.SYOHIN_CODE)
                        {
                            if (ReportController.CurrentCondition.InjiTypeSyohin && ReportController.CurrentCondition.Key3 == KomokuID.SYOHIN_CODE && ReportController.CurrentCondition.IsScd)
                                args.NewValue = KomokuEdit.EditCode(this.ReportController.CurrentCondition.Key3, ReportController.SysInfo, be.Key3Code, be.Key3Mei1);
                            else
                                args.NewValue = be.Key3Mei1;
                        }
                        else if (ReportController.CurrentCondition.Key3 == KomokuID.UriagebiKey)
                        {
                            int iDate;
                            // The sales date key is stored as text; a Key3Code that is not an
                            // integer gives an empty cell, and an integer one is formatted as a
                            // date in the SysInfo era style.
                            if (!int.TryParse(be.Key3Code, out iDate))
                            {
                                args.NewValue = "";
                            }
                            else
                            {
                                args.NewValue = StringConverter.ToDateString("yy年MM月dd日|yy年MM月dd日", ReportController.CurrentCondition.SysInfo.Nengo, new IntDate(iDate));
                            }
                        }
                        else if (ReportController.CurrentCondition.Key3 == KomokuID.BUMON_GROUP)
                            args.NewValue = KomokuEdit.EditFormBumonGroupCode(ReportController.SysInfo.BumonKeta, be.Key3Code, be.Key3Mei1);
                        else if (ReportController.CurrentCondition.Key1 != KomokuID.SYOHIN_CODE &&
                                 ReportController.CurrentCondition.Key2 != KomokuID.SYOHIN_CODE &&
                                 !ReportController.CurrentCondition.Key1ContainsLotKey &&
                                 !ReportController.CurrentCondition.Key2ContainsLotKey &&
                                 ReportController.CurrentCondition.Key3ContainsLotKey)
                        {
                            // The lot caption is used only when Key3 is the first lot key among
                            // Key1, Key2 and Key3 and neither Key1 nor Key2 is SYOHIN_CODE;
                            // otherwise the general code format applies.
                            args.NewValue = KomokuEdit.EditLotCaption(ReportController.CurrentCondition.Key3, ReportController.SysInfo, be.Key3Code, be.Key3Mei1);
                        }
                        else
                            args.NewValue = KomokuEdit.EditCode(ReportController.CurrentCondition.Key3, ReportController.SysInfo, be.Key3Code, be.Key3Mei1, be.Key3Mei2);
                        break;
                    case BEH4B00.DataKubunType.SYOHIN_MEI_2:
                        // SYOHIN_MEI_2 and KIKAKU_COLOR_SIZE lines are indented under their
                        // product: by SyohinKeta + 2 spaces with IsScd, e.g. SyohinKeta 8 gives 10
                        // spaces, and by 4 spaces without it.
                        space = ReportController.CurrentCondition.IsScd ?
                            string.Empty.PadLeft(ReportController.SysInfo.SyohinKeta + 2) : string.Empty.PadLeft(4);
                        args.NewValue = space + be.SyohinMei2;
                        break;
                    case BEH4B00.DataKubunType.KIKAKU_COLOR_SIZE:
                        space = ReportController.CurrentCondition.IsScd ?
                            string.Empty.PadLeft(ReportController.SysInfo.SyohinKeta + 2) : string.Empty.PadLeft(4);
                        args.NewValue = space + KomokuEdit.GetDisplayStringKikakuColorSize(be.KikakuKataban, be.Color, be.Size, ReportController.CurrentCondition);
                        break;
                    case BEH4B00.DataKubunType.KANRIGAI:
                        // KANRIGAI lines print the fixed label padded by the code width plus 2 for
                        // SYOHIN_CODE (with IsScd), TOKUISAKI and CHOKUSOSAKI keys, e.g.
                        // TokuisakiKeta 6 gives 8 spaces; BUMON_GROUP and other keys show their
                        // code format instead.
                        const string buff = "";
                        if(ReportController.CurrentCondition.Key3 == KomokuID.SYOHIN_CODE)
                        {
                            if (ReportController.CurrentCondition.IsScd)
                                args.NewValue = buff.PadLeft(ReportController.SysInfo.SyohinKeta + 2) + "管  理  外";
                            else
                                args.NewValue = "管  理  外";
                        }
                        else if (ReportController.CurrentCondition.Key3 == KomokuID.TOKUISAKI)
                        {
                            args.NewValue = buff.PadLeft(ReportController.SysInfo.TokuisakiKeta + 2) + "管  理  外";
                        }
                        else if (ReportController.CurrentCondition.Key3 == KomokuID.CHOKUSOSAKI)
                        {
                            args.NewValue = buff.PadLeft(ReportController.SysInfo.ChokusosakiKeta + 2) + "管  理  外";
                        }
                        else if (ReportController.CurrentCondition.Key3 == KomokuID.BUMON_GROUP)
                        {
                            args.NewValue = KomokuEdit.EditFormBumonGroupCode(ReportController.SysInfo.BumonKeta, be.Key3Code, be.Key3Mei1);
                        }
                        else
                            args.NewValue = KomokuEdit.EditCode(ReportController.CurrentCondition.Key3, ReportController.SysInfo, be.Key3Code, be.Key3Mei1);
                        break;
                    case BEH4B00.DataKubunType.MIDASHI:
                        // MIDASHI lines are centered and show the Key2 classification name plus 計
                        // inside brackets.
                        args.RowCell.CellStyle.Alignment = StringAlignment.Center;
                        args.NewValue = "【" + KomokuEdit.EditBunruiId(ReportController.CurrentCondition.Key2, ReportController.SysInfo, true) + "計】";
                        break;
                }
            }
            else if (be.DataKubun == BEH4B00.DataKubunType.BUMON_HEAD || be.DataKubun == BEH4B00.DataKubunType.SYOHIN_MEI_2
                || be.DataKubun == BEH4B00.DataKubunType.KIKAKU_COLOR_SIZE) 
                //商品項目名や分類見出し行などのキー項目以外の場合、はじめに判定する必要がある
                return;
            else if (args.Name == "Key3Mei1")
            {
                // Key3Mei1 and Key3Mei2 cells get empty text for the remaining row kinds.
                args.NewValue = string.Empty;
            }
            else if (args.Name == "Key3Mei2")
            {
                args.NewValue = string.Empty;
            }
            else if (args.Name == "Suryo1")
            {
                // Quantities show only when MaxSuryoKeta is not -1 and the row is a SYOHIN or
                // UNKNOWN master row or has KanrigaiFlag 1; a row of another MasterKubun with
                // KanrigaiFlag 0 gets no quantity. The same test guards Suryo2, Jynsu and Suryo3.
                if ((int)be.MaxSuryoKeta != -1
                    && (be.MasterKubun == MasterType.SYOHIN || be.MasterKubun == MasterType.UNKNOWN || be.KanrigaiFlag == 1))
                {
                    args.NewValue = ClTool.GetDisplayString(be.Syukasu, be.MaxSuryoKeta,
                        NumericEditType.IntSeparator, false, false);
                }
            }
            else if (args.Name == "Suryo2")
            {
                if ((int)be.MaxSuryoKeta != -1
                    && (be.MasterKubun == MasterType.SYOHIN || be.MasterKubun == MasterType.UNKNOWN || be.KanrigaiFlag == 1))
                {
                    args.NewValue = ClTool.GetDisplayString(be.Henpinsu, be.MaxSuryoKeta,
                        NumericEditType.IntSeparator, false, false);
                }
            }
            else if (args.Name == "Jynsu")
            {
                if ((int)be.MaxSuryoKeta != -1
                    && (be.MasterKubun == MasterType.SYOHIN || be.MasterKubun == MasterType.UNKNOWN || be.KanrigaiFlag == 1))
                {
                    args.NewValue = ClTool.GetDisplayString(be.JunUriagesu, be.MaxSuryoKeta,
                        NumericEditType.IntSeparator, false, false);
                }
            }
            else if (args.Name == "Suryo3")
            {
                if ((int)be.MaxSuryoKeta != -1
                    && (be.MasterKubun == MasterType.SYOHIN || be.MasterKubun == MasterType.UNKNOWN || be.KanrigaiFlag == 1))
                {
                    args.NewValue = ClTool.GetDisplayString(be.KariNohinsu, be.MaxSuryoKeta,
                        NumericEditType.IntSeparator, false, false);
                }
            }
            else if (args.Name == "Uriage")
            {
                // The sales amount picks the Syohin or Tokuisaki field by InjiTypeSyohin and the
                // tax-included or tax-excluded one by InKomiFlg, four cases in all;
                // UpdateFootCellValue and GetRowCopyData make the same choice.
                if (ReportController.CurrentCondition.InjiTypeSyohin)
                {
                    if (ReportController.CurrentCondition.InKomiFlg == InKomiFlg.ZEIKOMI)
                        args.NewValue = ClTool.GetDisplayString(be.UriageSyohinZeikomi, Digit.Zero, NumericEditType.Numeric, false, false);
                    else
                        args.NewValue = ClTool.GetDisplayString(be.UriageSyohinZeinuki, Digit.Zero, NumericEditType.Numeric, false, false);
                }
                else
                {
                    if (ReportController.CurrentCondition.InKomiFlg == InKomiFlg.ZEIKOMI)
                        args.NewValue = ClTool.GetDisplayString(be.UriageTokuisakiZeikomi, Digit.Zero, NumericEditType.Numeric, false, false);
                    else
                        args.NewValue = ClTool.GetDisplayString(be.UriageTokuisakiZeinuki, Digit.Zero, NumericEditType.Numeric, false, false);
                }
            }
            else if (args.Name == "Kingaku2")
            {
                // Kingaku2 to Kingaku5, JynKin and ToriKei each switch only on InKomiFlg; Zei
                // reads one field for both settings.
                if (ReportController.CurrentCondition.InKomiFlg == InKomiFlg.ZEIKOMI)
                    args.NewValue = ClTool.GetDisplayString(be.HenpinZeikomi, Digit.Zero, NumericEditType.Numeric, false, false);
                else
                    args.NewValue = ClTool.GetDisplayString(be.HenpinZeinuki, Digit.Zero, NumericEditType.Numeric, false, false);
            }
            else if (args.Name == "Kingaku3")
            {
                if (ReportController.CurrentCondition.InKomiFlg == InKomiFlg.ZEIKOMI)
                    args.NewValue = ClTool.GetDisplayString(be.TeiseiNebikiZeikomi, Digit.Zero, NumericEditType.Numeric, false, false);
                else
                    args.NewValue = ClTool.GetDisplayString(be.TeiseiNebikiZeinuki, Digit.Zero, NumericEditType.Numeric, false, false);
            }
            else if (args.Name == "Kingaku4")
            {
                if (ReportController.CurrentCondition.InKomiFlg == InKomiFlg.ZEIKOMI)
                    args.NewValue = ClTool.GetDisplayString(be.ZatsuUriageZeikomi, Digit.Zero, NumericEditType.Numeric, false, false);
                else
                    args.NewValue = ClTool.GetDisplayString(be.ZatsuUriageZeinuki, Digit.Zero, NumericEditType.Numeric, false, false);
            }
            else if (args.Name == "JynKin")
            {
                if (ReportController.CurrentCondition.InKomiFlg == InKomiFlg.ZEIKOMI)
                    args.NewValue = ClTool.GetDisplayString(be.JunUriageZeikomi, Digit.Zero, NumericEditType.Numeric, false, false);
                else
                    args.NewValue = ClTool.GetDisplayString(be.JunUriageZeinuki, Digit.Zero, NumericEditType.Numeric, false, false);
            }
            else if (args.Name == "Kingaku5")
            {
                if (ReportController.CurrentCondition.InKomiFlg == InKomiFlg.ZEIKOMI)
                    args.NewValue = ClTool.GetDisplayString(be.SyozapiZeikomi, Digit.Zero, NumericEditType.Numeric, false, false);
                else
                    args.NewValue = ClTool.GetDisplayString(be.SyozapiZeinuki, Digit.Zero, NumericEditType.Numeric, false, false);
            }
            else if (args.Name == "ToriKei")
            {
                if (ReportController.CurrentCondition.InKomiFlg == InKomiFlg.ZEIKOMI)
                    args.NewValue = ClTool.GetDisplayString(be.TorihikiGokeiZeikomi, Digit.Zero, NumericEditType.Numeric, false, false);
                else
                    args.NewValue = ClTool.GetDisplayString(be.TorihikiGokeiZeinuki, Digit.Zero, NumericEditType.Numeric, false, false);
            }
            else if (args.Name == "Zei")
            {
                args.NewValue = ClTool.GetDisplayString(be.SyohizeiTo, Digit.Zero, NumericEditType.Numeric, false, false);
            }
            else if (args.Name == "HBaika")
            {
                // Same zero-sum rule as the footer: Syukasu 0, Henpinsu 0 and TorihikisakiKaisu 0
                // leave the average price without a value.
                if (be.Syukasu + be.Henpinsu + be.TorihikisakiKaisu == 0)
                    return;

                if (ReportController.CurrentCondition.InKomiFlg == InKomiFlg.ZEIKOMI)
                    args.NewValue = ClTool.GetDisplayString(be.HeikinBaikaZeikomi, be.MaxTankaKeta,
                        NumericEditType.Tanka, false, false);
                else
                    args.NewValue = ClTool.GetDisplayString(be.HeikinBaikaZeinuki, be.MaxTankaKeta,
                        NumericEditType.Tanka, false, false);

            }
            else if (args.Name == "Genka")
            {
                // Cost is not shown for BUNRUI_GROUP_DUMMY, TANTO_BUMON or BUMON_GROUP_DUMMY rows;
                // gross profit below is withheld only for the two dummy kinds, so TANTO_BUMON rows
                // show profit without cost.
                if(be.MasterKubun != MasterType.BUNRUI_GROUP_DUMMY && be.MasterKubun != MasterType.TANTO_BUMON &&
                    be.MasterKubun != MasterType.BUMON_GROUP_DUMMY)
                    args.NewValue = ClTool.GetDisplayString(be.Genka, Digit.Zero, NumericEditType.Numeric, false, false);
            }
            else if (args.Name == "Kingaku6")
            {
                if (be.MasterKubun != MasterType.BUNRUI_GROUP_DUMMY && be.MasterKubun != MasterType.BUMON_GROUP_DUMMY)
                    args.NewValue = ClTool.GetDisplayString(be.Ararieki, Digit.Zero, NumericEditType.Numeric, false, false);
            }
            else if (args.Name == "Ritsu")
            {
                // The rate gets no value for a zero tax-excluded amount, for a negative one paired
                // with positive profit, and for the same three master kinds as cost; otherwise it
                // is shown with one decimal.
                if(be.ZeinukiKingaku == 0)
                    return;
                if (be.ZeinukiKingaku < 0 && be.Ararieki > 0)
                    return;
                
                if (be.MasterKubun != MasterType.BUNRUI_GROUP_DUMMY && be.MasterKubun != MasterType.TANTO_BUMON &&
                    be.MasterKubun != MasterType.BUMON_GROUP_DUMMY)
                    args.NewValue = ClTool.GetDisplayString(be.RiekiRitsu, Digit.One, NumericEditType.Ritsu, false, false);
            }
            else if (args.Name == "SKomoku1")
            {
                // The six item cells use the SysInfo decimal counts, the same ones behind the body
                // format strings and the footer values.
                args.NewValue = ClTool.GetDisplayString(be.SyohinKomoku1, ReportController.SysInfo.SyohinKomoku1SyosuKeta,
                        NumericEditType.IkiteiInt, false, false);
            }
            else if (args.Name == "SKomoku2")
            {
                args.NewValue = ClTool.GetDisplayString(be.SyohinKomoku2, ReportController.SysInfo.SyohinKomoku2SyosuKeta,
                        NumericEditType.IkiteiInt, false, false);
            }
            else if (args.Name == "SKomoku3")
            {
                args.NewValue = ClTool.GetDisplayString(be.SyohinKomoku3, ReportController.SysInfo.SyohinKomoku3SyosuKeta,
                        NumericEditType.IkiteiInt, false, false);
            }
            else if (args.Name == "UKomoku1")
            {
                    args.NewValue = ClTool.GetDisplayString(be.UriageKomoku1, ReportController.SysInfo.UriageKomoku1SyosuKeta,
                            NumericEditType.IkiteiInt, false, false);
            }
            else if (args.Name == "UKomoku2")
            {
                    args.NewValue = ClTool.GetDisplayString(be.UriageKomoku2, ReportController.SysInfo.UriageKomoku2SyosuKeta,
                            NumericEditType.IkiteiInt, false, false);
            }
            else if (args.Name == "UKomoku3")
            {
                    args.NewValue = ClTool.GetDisplayString(be.UriageKomoku3, ReportController.SysInfo.UriageKomoku3SyosuKeta,
                            NumericEditType.IkiteiInt, false, false);
            }
        }

        /// <summary>
        /// 行データをクリップボードにコピーする際の値を取得します。
        /// </summary>
        /// <param name="rowIndex">行番号</param>
        /// <param name="targetCellNames">コピー対象のセル名</param>
        /// <returns>コピーする値のリスト</returns>
        protected override List<string> GetRowCopyData(int rowIndex, List<string> targetCellNames)
        {
            // Starts from the base's copy texts and, for each target cell whose text is not blank,
            // replaces it with ClTool.GetCopyValueString of the raw value, so numbers come from
            // the entity rather than the display string. Cells the view left blank stay blank,
            // which carries the display rules such as withheld quantities or rates into the copy.
            // Names outside the switch, such as Key3, keep the base text.
            List<string> copyDataList = base.GetRowCopyData(rowIndex, targetCellNames);
            BEH4B00 be = new BEH4B00();
            be = m_DisplayEntity[rowIndex];

            // col walks copyDataList in step with targetCellNames, so both lists must have the
            // same order and length.
            int col = 0;
            foreach (var cellName in targetCellNames)
            {
                if (!string.IsNullOrEmpty(copyDataList[col].Trim()))
                {
                    switch(cellName){
                        case "Uriage":
                            if (this.ReportController.CurrentCondition.InjiTypeSyohin)
                            {
                                if (this.ReportController.CurrentCondition.InKomiFlg == InKomiFlg.ZEIKOMI)
                                    copyDataList[col] = ClTool.GetCopyValueString(be.UriageSyohinZeikomi, Digit.Zero);
                                else
                                    copyDataList[col] = ClTool.GetCopyValueString(be.UriageSyohinZeinuki, Digit.Zero);
                            }
                            else
                            {
                                if (this.ReportController.CurrentCondition.InKomiFlg == InKomiFlg.ZEIKOMI)
                                    copyDataList[col] = ClTool.GetCopyValueString(be.UriageTokuisakiZeikomi, Digit.Zero);
                                else
                                    copyDataList[col] = ClTool.GetCopyValueString(be.UriageTokuisakiZeinuki, Digit.Zero);
                            }
                        break;
                        case "Kingaku2":
                            if (this.ReportController.CurrentCondition.InKomiFlg == InKomiFlg.ZEIKOMI)
                                copyDataList[col] = ClTool.GetCopyValueString(be.HenpinZeikomi, Digit.Zero);
                            else
                                copyDataList[col] = ClTool.GetCopyValueString(be.HenpinZeinuki, Digit.Zero);
                        break;
                        case "Kingaku3":
                            if (this.ReportController.CurrentCondition.InKomiFlg == InKomiFlg.ZEIKOMI)
                                copyDataList[col] = ClTool.GetCopyValueString(be.TeiseiNebikiZeikomi, Digit.Zero);
                            else
                                copyDataList[col] = ClTool.GetCopyValueString(be.TeiseiNebikiZeinuki, Digit.Zero);
                        break;
                        case "Kingaku4":
                            if (this.ReportController.CurrentCondition.InKomiFlg == InKomiFlg.ZEIKOMI)
                                copyDataList[col] = ClTool.GetCopyValueString(be.ZatsuUriageZeikomi, Digit.Zero);
                            else
                                copyDataList[col] = ClTool.GetCopyValueString(be.ZatsuUriageZeinuki, Digit.Zero);
                        break;
                        case "JynKin":
                            if (this.ReportController.CurrentCondition.InKomiFlg == InKomiFlg.ZEIKOMI)
                                copyDataList[col] = ClTool.GetCopyValueString(be.JunUriageZeikomi, Digit.Zero);
                            else
                                copyDataList[col] = ClTool.GetCopyValueString(be.JunUriageZeinuki, Digit.Zero);
                        break;
                        case "Kingaku5":
                            if (this.ReportController.CurrentCondition.InKomiFlg == InKomiFlg.ZEIKOMI)
                                copyDataList[col] = ClTool.GetCopyValueString(be.SyozapiZeikomi, Digit.Zero);
                            else
                                copyDataList[col] = ClTool.GetCopyValueString(be.SyozapiZeinuki, Digit.Zero);
                        break;
                        case "Zei":
                                copyDataList[col] = ClTool.GetCopyValueString(be.SyohizeiTo, Digit.Zero);
                        break;
                        case "Genka":
                                copyDataList[col] = ClTool.GetCopyValueString(be.Genka, Digit.Zero);
                        break;
                        case "Kingaku6":
                            copyDataList[col] = ClTool.GetCopyValueString(be.Ararieki, Digit.Zero);
                        break;
                        case "Ritsu":
                            // Ritsu keeps one decimal as in the body cell; the quantities below
                            // use the row's MaxSuryoKeta digits.
                            copyDataList[col] = ClTool.GetCopyValueString(be.RiekiRitsu, Digit.One);
                        break;
                        case "Suryo1":
                            copyDataList[col] = ClTool.GetCopyValueString(be.Syukasu, be.MaxSuryoKeta);
                        break;
                        case "Suryo2":
                            copyDataList[col] = ClTool.GetCopyValueString(be.Henpinsu, be.MaxSuryoKeta);
                        break;
                        case "Jynsu":
                            copyDataList[col] = ClTool.GetCopyValueString(be.JunUriagesu, be.MaxSuryoKeta);
                        break;
                        case "Suryo3":
                            copyDataList[col] = ClTool.GetCopyValueString(be.KariNohinsu, be.MaxSuryoKeta);
                        break;
                        case "ToriKei":
                            if (this.ReportController.CurrentCondition.InKomiFlg == InKomiFlg.ZEIKOMI)
                                copyDataList[col] = ClTool.GetCopyValueString(be.TorihikiGokeiZeikomi, Digit.Zero);
                            else
                                copyDataList[col] = ClTool.GetCopyValueString(be.TorihikiGokeiZeinuki, Digit.Zero);
                        break;
                        case "HBaika":
                            // HBaika is emptied on a zero sum, the same rule as the view.
                            if (be.Syukasu + be.Henpinsu + be.TorihikisakiKaisu == 0)
                            {
                                copyDataList[col] = string.Empty;
                                break;
                            }

                            if (this.ReportController.CurrentCondition.InKomiFlg == InKomiFlg.ZEIKOMI)
                                copyDataList[col] = ClTool.GetCopyValueString(be.HeikinBaikaZeikomi, be.MaxTankaKeta);
                            else
                                copyDataList[col] = ClTool.GetCopyValueString(be.HeikinBaikaZeinuki, be.MaxTankaKeta);
                        break;
                        case "SKomoku1":
                            copyDataList[col] = ClTool.GetCopyValueString(be.SyohinKomoku1, this.ReportController.SysInfo.SyohinKomoku1SyosuKeta);
                        break;
                        case "SKomoku2":
                            copyDataList[col] = ClTool.GetCopyValueString(be.SyohinKomoku2, this.ReportController.SysInfo.SyohinKomoku2SyosuKeta);
                        break;
                        case "SKomoku3":
                            copyDataList[col] = ClTool.GetCopyValueString(be.SyohinKomoku3, this.ReportController.SysInfo.SyohinKomoku3SyosuKeta);
                        break;
                        case "UKomoku1":
                            copyDataList[col] = ClTool.GetCopyValueString(be.UriageKomoku1, this.ReportController.SysInfo.UriageKomoku1SyosuKeta);
                        break;
                        case "UKomoku2":
                            copyDataList[col] = ClTool.GetCopyValueString(be.UriageKomoku2, this.ReportController.SysInfo.UriageKomoku2SyosuKeta);
                        break;
                        case "UKomoku3":
                            copyDataList[col] = ClTool.GetCopyValueString(be.UriageKomoku3, this.ReportController.SysInfo.UriageKomoku3SyosuKeta);
                        break;
                    }
                }
                col++;
            }
            return copyDataList;
        }

        /// <summary>
        /// 再集計の値が変わったイベント発生時の処理
        /// </summary>
        protected override void OnReCalcValueChanged()
        {
            // When data is on screen, a date change clears the view and disables the Denku radio
            // group so rows from the old range do not stay visible; ViewCompleted enables the
            // buttons again after the next run. The base step runs in both cases.
            if (IsDisplayData())
            {
                ClearView(false);
                MultiRadioButtonDenku.TabStop = false;
                MultiRadioButtonDenku.RadioButtons.ForEach(button => button.Enabled = false);
            }
            base.OnReCalcValueChanged();
        }

        #endregion

        /// <summary>
        /// Adds the date range, the amount label and the Denku radio group to the base form's panel
        /// and wires the radio change handler. The seven radio items are added in the order
        /// GetSelectedDenku and SetMultiRadioButtonDenkuEnabled use for indexes 0 to 6, and the
        /// label starts with the tax-excluded text that SetKomiFlgText may replace.
        /// </summary>
        private void InitializeComponent()
        {
            this.RangeDate = new TormetoRangeDate();
            this.tormetoLabelKingaku = new TormetoLabel();
            this.MultiRadioButtonDenku = new TormetoMultiRadioButton();
            this.tormetoFlowLayoutPanel1 = new TormetoFlowLayoutPanel();
            this.tormetoPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panelInquiryTable.SuspendLayout();
            this.tormetoFlowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // PelrinixInquiryTable
            // 
            this.PelrinixInquiryTable.Size = new System.Drawing.Size(661, 320);
            // 
            // tormetoPanel1
            // 
            this.tormetoPanel1.Size = new System.Drawing.Size(684, 406);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.tormetoLabelKingaku);
            this.panel2.Controls.Add(this.tormetoFlowLayoutPanel1);
            this.panel2.Size = new System.Drawing.Size(661, 62);
            this.panel2.Controls.SetChildIndex(this.ButtonCalc, 0);
            this.panel2.Controls.SetChildIndex(this.tormetoFlowLayoutPanel1, 0);
            this.panel2.Controls.SetChildIndex(this.tormetoLabelKingaku, 0);
            // 
            // ButtonCalc
            // 
            this.ButtonCalc.Location = new System.Drawing.Point(577, 0);
            this.ButtonCalc.TabIndex = 2;
            // 
            // panelInquiryTable
            // 
            this.panelInquiryTable.Location = new System.Drawing.Point(12, 74);
            this.panelInquiryTable.Size = new System.Drawing.Size(661, 320);
            // 
            // FunctionBar
            // 
            this.FunctionBar.Location = new System.Drawing.Point(0, 477);
            // 
            // RangeDate
            // 
            this.RangeDate.AllowEmpty = true;
            this.RangeDate.AutoTopMargin = false;
            this.RangeDate.CalendarStyle = TORMETO.Controls.CalendarStyle.AD_WA;
            this.RangeDate.ClientProcess = null;
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.RangeDate, true);
            this.RangeDate.Holidays = null;
            this.RangeDate.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.RangeDate.Location = new System.Drawing.Point(0, 0);
            this.RangeDate.MaxLabelLength = 12;
            this.RangeDate.Name = "RangeDate";
            this.RangeDate.RangeGroupBoxText = "売上日(&A)";
            this.RangeDate.RangeGroupBoxVisible = false;
            this.RangeDate.Size = new System.Drawing.Size(410, 20);
            this.RangeDate.TabIndex = 0;
            // 
            // tormetoLabelKingaku
            // 
            this.tormetoLabelKingaku.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tormetoLabelKingaku.ForeColor = System.Drawing.Color.Blue;
            this.tormetoLabelKingaku.Location = new System.Drawing.Point(564, 42);
            this.tormetoLabelKingaku.MaxTextLength = 16;
            this.tormetoLabelKingaku.Name = "tormetoLabelKingaku";
            this.tormetoLabelKingaku.Size = new System.Drawing.Size(96, 20);
            this.tormetoLabelKingaku.TabIndex = 28;
            this.tormetoLabelKingaku.Text = "【金額：税抜】";
            this.tormetoLabelKingaku.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // MultiRadioButtonDenku
            // 
            this.MultiRadioButtonDenku.AutoTopMargin = false;
            this.MultiRadioButtonDenku.BindingEntity = null;
            this.MultiRadioButtonDenku.ClientProcess = null;
            this.MultiRadioButtonDenku.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "掛売上", 10, ""));
            this.MultiRadioButtonDenku.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "現収", 8, ""));
            this.MultiRadioButtonDenku.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "カード", 10, ""));
            this.MultiRadioButtonDenku.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "その他", 10, ""));
            this.MultiRadioButtonDenku.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "ｸﾚｼﾞｯﾄ", 10, ""));
            this.MultiRadioButtonDenku.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "仮納品", 10, ""));
            this.MultiRadioButtonDenku.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "契約", 8, ""));
            this.MultiRadioButtonDenku.Location = new System.Drawing.Point(0, 25);
            this.MultiRadioButtonDenku.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.MultiRadioButtonDenku.MaxLabelLength = 12;
            this.MultiRadioButtonDenku.Name = "MultiRadioButtonDenku";
            this.MultiRadioButtonDenku.Size = new System.Drawing.Size(482, 20);
            this.MultiRadioButtonDenku.TabIndex = 1;
            this.MultiRadioButtonDenku.TargetProperty = null;
            this.MultiRadioButtonDenku.Text = "出力対象(&D)";
            this.MultiRadioButtonDenku.SelectedValueChanged += new System.EventHandler(this.MultiRadioButtonDenku_SelectedValueChanged);
            // 
            // tormetoFlowLayoutPanel1
            // 
            this.tormetoFlowLayoutPanel1.Controls.Add(this.RangeDate);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.MultiRadioButtonDenku);
            this.tormetoFlowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tormetoFlowLayoutPanel1.Name = "tormetoFlowLayoutPanel1";
            this.tormetoFlowLayoutPanel1.Size = new System.Drawing.Size(487, 62);
            this.tormetoFlowLayoutPanel1.TabIndex = 0;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(684, 523);
            this.MinimumSize = new System.Drawing.Size(630, 380);
            this.Name = "MainForm";
            this.OutputSettingsVisible = true;
            this.ProgressBarVisible = true;
            this.ReferVisible = true;
            this.Text = "売上集計表";
            // MainForm_TreeViewAfterSelect: the base form calls the override when the tree's selection changes.
            this.Controls.SetChildIndex(this.FunctionBar, 0);
            this.Controls.SetChildIndex(this.tormetoPanel1, 0);
            this.tormetoPanel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panelInquiryTable.ResumeLayout(false);
            this.tormetoFlowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Both of its date change events go to ReCalcValue_Changed, wired in the constructor.
        /// </summary>
        private TormetoRangeDate RangeDate;
        private TormetoLabel tormetoLabelKingaku;
        /// <summary>
        /// Button positions 0 to 6 stand for the Denku values in GetSelectedDenku; the buttons
        /// start disabled and ViewCompleted enables them per result.
        /// </summary>
        private TormetoMultiRadioButton MultiRadioButtonDenku;
        private TormetoFlowLayoutPanel tormetoFlowLayoutPanel1;
    }
}
