/*
 * Runs the collection-schedule inquiry screen. It moves the date range between the range control
 * and the controller's current condition, and it builds head, body and foot columns for the
 * inquiry table: a two-part fixed column (date and customer), then amount, date, payment-type and
 * method columns. When a run completes, ViewCompleted checks that the table has room for the
 * footer records. UpdateViewHelper then refreshes the body, rebuilds the footer lines and updates
 * the record count. Body cells are filled on demand, row by row, from the document's display list,
 * and the footer is rebuilt for each tree selection. Column widths are saved to and restored from
 * the controller's column list, and hidden columns are kept at width 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.OutputTools;
using TORMETO.UITools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Tools;

namespace TORMETO.Pelrinix.Client.Report.H5400
{
    /// <summary>
    /// 回収予定表画面。
    /// </summary>
    public partial class MainForm : PelrinixReportViewFormBase, IClientProcess
    {
        #region InternalFields
        /// <summary>
        /// 回収予定日の横幅を退避します。
        /// </summary>
        private float m_KaisyuYoteiWidth;

        /// <summary>
        /// 得意先の横幅を退避します。
        /// </summary>
        private float m_TokuisakiWidth;
        #endregion

        #region Internal プロパティ
        /// <summary>
        /// 業務ロジッククラスのインスタンスを取得設定します。
        /// </summary>
        internal ViewDocument ViewDocument
        {
            // Explicit cast of the base document, so reading this property throws
            // InvalidCastException if the base holds a document of any other type.
            get { return (ViewDocument)base.ViewDocument; }
        }

        /// <summary>
        /// 画面ロジッククラスのインスタンスを取得設定します。
        /// </summary>
        internal ReportController ReportController
        {
            // Explicit cast of the base controller; like the document property, it throws if the
            // base holds another controller type.
            get { return (ReportController)base.ReportController; }
            // The setter writes through to the base property, so this typed property and the base
            // one always refer to the same controller instance.
            set { base.ReportController = value; }
        }
        #endregion

        #region 画面処理
        /// <summary>
        /// コンストラクタ。
        /// </summary>
        public MainForm()
        {
            // Designer setup runs first so RangeDate exists before its events are wired below.
            this.InitializeComponent();
            // The designer part leaves components null, so a container is made here before the
            // controller receives it; the designer Dispose then disposes it, because it only
            // disposes a non-null container.
            if (this.components == null) { this.components = new System.ComponentModel.Container(); }
            this.ReportController = new ReportController(this, this.components);
            // A change to either end of the range goes to the same handler, ReCalcValue_Changed.
            this.RangeDate.DateChangedFrom += this.ReCalcValue_Changed;
            this.RangeDate.DateChangedTo += this.ReCalcValue_Changed;
        }

        /// <summary>
        /// 自身の ComponentModel を処理し、画面を初期化します。
        /// </summary>
        /// <param name="e">イベント データを格納している EventArgs。</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Calendar era style and first-focus item are read from the controller's system info
            // and input-date settings at load time, after the base load has run, rather than being
            // set in the designer.
            this.RangeDate.CalendarStyle = this.ReportController.SysInfo.Nengo;
            this.RangeDate.FirstFocusItem = this.ReportController.InputDateSetting.FirstFocusCondition;
        }
        #endregion

        #region 画面フォームのデータハンドリング
        /// <summary>
        /// 画面エラーチェックを行ないます。
        /// </summary>
        /// <returns>
        /// エラーがあればfalseを、エラーがなければtrueを返します。
        /// </returns>
        public override bool ValidateFormItemValues()
        {
            // Commits any date still being typed into the range control, so the values checked
            // below are the ones on screen.
            this.RangeDate.CompleteCurrent();
            // Exchange is called on the range control before the base validation, so validation
            // runs on the control's settled state.
            this.RangeDate.Exchange();
            return base.ValidateFormItemValues();
        }

        /// <summary>
        /// 抽出条件からデータを画面にセットします。
        /// </summary>
        protected override void InitializeFormItemValues()
        {
            // 抽出条件[ツリーに表示する分類ラベル]
            this.PelrinixInquiryTable.TreeViewTitle = this.ReportController.SysInfo.GetName(this.ReportController.CurrentCondition.Key1, false);

            // An empty stored date falls back to today. For example, a condition with CalcDateFrom
            // empty and CalcDateTo set opens with today as the start and the stored end date.
            this.RangeDate.FromIntDate = this.ReportController.CurrentCondition.CalcDateFrom == IntDate.Empty ? IntDate.Today : this.ReportController.CurrentCondition.CalcDateFrom;
            this.RangeDate.ToIntDate = this.ReportController.CurrentCondition.CalcDateTo == IntDate.Empty ? IntDate.Today : this.ReportController.CurrentCondition.CalcDateTo;

            // The footer gets one line when there is no Key1 grouping or when ViewRowCount plus
            // FootTextHeight is at most 2. Otherwise it gets two lines: the group subtotal and the
            // period total. For example, ViewRowCount 10 with FootTextHeight 1 gives 11, so two
            // lines are built.
            this.InitializeFootColumn(this.ReportController.CurrentCondition.Key1 == KomokuID.Empty || this.PelrinixInquiryTable.ViewMain.ViewRowCount + this.PelrinixInquiryTable.ViewMain.FootTextHeight <= 2 ? 1 : 2);
            // Runs after the foot columns are rebuilt under the same condition, so the Kotei2 cell
            // it may label exists.
            this.InitializeFootText();
        }
        #endregion

        #region 画面フォームのデータハンドリング
        /// <summary>
        /// 画面データからデータを抽出条件にセットします。
        /// </summary>
        protected override void RetrieveFormItemValues()
        {
            // Commits pending input before the dates are copied into the condition, so a
            // half-typed date is not lost.
            this.RangeDate.CompleteCurrent();

            // Only the date range is written back here; the other condition values are set
            // elsewhere and are only read by this form.
            this.ReportController.CurrentCondition.CalcDateFrom = this.RangeDate.FromIntDate;
            this.ReportController.CurrentCondition.CalcDateTo = this.RangeDate.ToIntDate;
        }

        #endregion

        #region 帳票画面不変情報の初期化処理
        /// <summary>
        /// 帳票画面不変情報初期化処理です。
        /// </summary>
        protected override void InitializeView()
        {
            base.InitializeView();

            //回収予定日と得意先の横幅を退避
            foreach (var data in this.ReportController.KomokuColumnList)
            {
                // The two fixed-cell widths are cached from the column list by item Name. A
                // missing item leaves its field at 0, which puts TokuisakiKey at x 0 and gives the
                // missing cell zero width in the layout below.
                if (data.Name == "KaisyuYoteibi")
                {
                    this.m_KaisyuYoteiWidth = data.ColumnWidth;
                }
                else if (data.Name == "TokuisakiKey")
                {
                    this.m_TokuisakiWidth = data.ColumnWidth;
                }
            }

            //
            //ヘッダー
            //

            //固定 ColumnName 回収予定日~得意先
            TormetoColumn kotei = new TormetoColumn("ColKotei");
            // The header ColKotei holds two cells side by side: the date cell at x 0 and the
            // customer cell starting where the date cell ends. For example, widths 80 and 200
            // place TokuisakiKey at x 80.
            TormetoCell kaisyuYoteiBi = this.CreateCellFixText("KaisyuYoteibi", "回収予定");
            kaisyuYoteiBi.TextWidth = this.m_KaisyuYoteiWidth;
            kaisyuYoteiBi.TextLocation = new PointF(0f, 0f);
            kotei.Cells.Add(kaisyuYoteiBi);
            TormetoCell tokuisakiKey = this.CreateCellFixText("TokuisakiKey", "得意先");
            tokuisakiKey.TextWidth = this.m_TokuisakiWidth;
            tokuisakiKey.TextLocation = new PointF(this.m_KaisyuYoteiWidth, 0f);
            kotei.Cells.Add(tokuisakiKey);
            // ColKotei is added first. SetColWidths and PutColWidths reach its cells through
            // HeadColumns[0] and BodyColumns[0], so it must stay at index 0.
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(kotei);

            //繰越残高
            TormetoColumn kurikoshiZandaka = new TormetoColumn("ColKurikoshiZandaka");
            TormetoCell zandaka = this.CreateCellFixText("KurikoshiZandaka", "繰越残高");
            kurikoshiZandaka.Cells.Add(zandaka);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(kurikoshiZandaka);

            //請求日
            TormetoColumn seikyubi = new TormetoColumn("ColSeikyubi");
            TormetoCell seikyuBi = this.CreateCellFixText("Seikyubi", "請求日");
            seikyubi.Cells.Add(seikyuBi);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(seikyubi);

            //回収予定額
            TormetoColumn kaisyuYoteigaku = new TormetoColumn("ColKaisyuYoteigaku");
            TormetoCell kaisyuYoteiGaku = this.CreateCellFixText("KaisyuYoteigaku", "回収予定額");
            kaisyuYoteigaku.Cells.Add(kaisyuYoteiGaku);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(kaisyuYoteigaku);

            //現金
            TormetoColumn genkin = new TormetoColumn("ColGenkin");
            // The six payment-type headers take their captions from system settings; the other
            // headers use fixed text.
            TormetoCell gneKin = this.CreateCellFixText("Genkin", this.ReportController.SysInfo.NyukinSyubetsuGenkinMei);
            genkin.Cells.Add(gneKin);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(genkin);

            //小切手
            TormetoColumn kogite = new TormetoColumn("ColKogite");
            TormetoCell koGite = this.CreateCellFixText("Kogite", this.ReportController.SysInfo.NyukinSyubetsuKogiteMei);
            kogite.Cells.Add(koGite);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(kogite);

            //振込
            TormetoColumn furikomi = new TormetoColumn("ColFurikomi");
            TormetoCell furiKomi = this.CreateCellFixText("Furikomi", this.ReportController.SysInfo.NyukinSyubetsuFurikomiMei);
            furikomi.Cells.Add(furiKomi);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(furikomi);

            //手形
            TormetoColumn tegata = new TormetoColumn("ColTegata");
            TormetoCell teGata = this.CreateCellFixText("Tegata", this.ReportController.SysInfo.NyukinSyubetsuTegataMei);
            tegata.Cells.Add(teGata);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(tegata);

            //相殺
            TormetoColumn sosai = new TormetoColumn("ColSosai");
            TormetoCell soSai = this.CreateCellFixText("Sosai", this.ReportController.SysInfo.NyukinSyubetsuSosaiMei);
            sosai.Cells.Add(soSai);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(sosai);

            //電債
            TormetoColumn densai = new TormetoColumn("ColDensai");
            TormetoCell deSai = this.CreateCellFixText("Densai", this.ReportController.SysInfo.NyukinSyubetsuDensaiMei);
            densai.Cells.Add(deSai);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(densai);

            //未収残高
            TormetoColumn misyuZandaka = new TormetoColumn("ColMisyuZandaka");
            TormetoCell misyuZandAka = this.CreateCellFixText("MisyuZandaka", "未収残高");
            misyuZandaka.Cells.Add(misyuZandAka);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(misyuZandaka);

            //回収種別
            TormetoColumn kaisyuSyubetsu = new TormetoColumn("ColKaisyuSyubetsu");
            TormetoCell kaisyuSyubeTsu = this.CreateCellFixText("KaisyuSyubetsu", "回収種別");
            kaisyuSyubetsu.Cells.Add(kaisyuSyubeTsu);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(kaisyuSyubetsu);

            //回収方法
            TormetoColumn kaisyuHoho = new TormetoColumn("ColKaisyuHoho");
            TormetoCell kaisyuHoHo = this.CreateCellFixText("KaisyuHoho", "回収方法");
            kaisyuHoho.Cells.Add(kaisyuHoHo);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(kaisyuHoho);

            // Called once the full head column list is built, so the call covers every head
            // column, fixed one included.
            this.SetUserResize(this.PelrinixInquiryTable.ViewMain.HeadColumns);

            //
            //ボディ
            //

            //固定 ColumnName 回収予定日~得意先
            TormetoColumn koTeiBo = new TormetoColumn("ColKotei");
            // The body ColKotei has an extra cell spanning both fixed cells, and it gets text only
            // on Key2 title rows. Its width is the sum of the two, for example 80 + 200 = 280.
            TormetoCell key2MeiCellKotei = this.CreateCellText("Key2MeiCell_KOTEI");
            key2MeiCellKotei.TextLocation = new PointF(0f, 0f);
            key2MeiCellKotei.TextWidth = this.m_KaisyuYoteiWidth + this.m_TokuisakiWidth;
            koTeiBo.Cells.Add(key2MeiCellKotei);
            // The date cell overlaps the spanning cell at x 0; on title rows DemandCellData gives
            // it no value and no border, so the spanning text shows through.
            TormetoCell kaisyuYoteibi = this.CreateCellText("KaisyuYoteibi", StringAlignment.Far);
            kaisyuYoteibi.TextLocation = new PointF(0f, 0f);
            kaisyuYoteibi.TextWidth = this.m_KaisyuYoteiWidth;
            koTeiBo.Cells.Add(kaisyuYoteibi);
            TormetoCell tokuisakiKeyT = this.CreateCellText("TokuisakiKey");
            tokuisakiKeyT.TextLocation = new PointF(this.m_KaisyuYoteiWidth, 0f);
            tokuisakiKeyT.TextWidth = this.m_TokuisakiWidth;
            koTeiBo.Cells.Add(tokuisakiKeyT);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(koTeiBo);

            //繰越残高
            TormetoColumn kurikoshiZandaka2 = new TormetoColumn("ColKurikoshiZandaka");
            // Amount and date body cells are created right-aligned (Far); the customer,
            // collection-type and collection-method cells use the overload without an alignment.
            TormetoCell zandaka2 = this.CreateCellText("KurikoshiZandaka", StringAlignment.Far);
            kurikoshiZandaka2.Cells.Add(zandaka2);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(kurikoshiZandaka2);

            //請求日
            TormetoColumn seikyubi2 = new TormetoColumn("ColSeikyubi");
            TormetoCell seikyuBi2 = this.CreateCellText("Seikyubi", StringAlignment.Far);
            seikyubi2.Cells.Add(seikyuBi2);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(seikyubi2);

            //回収予定額
            TormetoColumn kaisyuYoteigaku2 = new TormetoColumn("ColKaisyuYoteigaku");
            TormetoCell kaisyuYoteiGaku2 = this.CreateCellText("KaisyuYoteigaku", StringAlignment.Far);
            kaisyuYoteigaku2.Cells.Add(kaisyuYoteiGaku2);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(kaisyuYoteigaku2);

            //現金
            TormetoColumn genkin2 = new TormetoColumn("ColGenkin");
            TormetoCell gneKin2 = this.CreateCellText("Genkin", StringAlignment.Far);
            genkin2.Cells.Add(gneKin2);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(genkin2);

            //小切手
            TormetoColumn kogite2 = new TormetoColumn("ColKogite");
            TormetoCell koGite2 = this.CreateCellText("Kogite", StringAlignment.Far);
            kogite2.Cells.Add(koGite2);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(kogite2);

            //振込
            TormetoColumn furikomi2 = new TormetoColumn("ColFurikomi");
            TormetoCell furiKomi2 = this.CreateCellText("Furikomi", StringAlignment.Far);
            furikomi2.Cells.Add(furiKomi2);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(furikomi2);

            //手形
            TormetoColumn tegata2 = new TormetoColumn("ColTegata");
            TormetoCell teGata2 = this.CreateCellText("Tegata", StringAlignment.Far);
            tegata2.Cells.Add(teGata2);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(tegata2);

            //相殺
            TormetoColumn sosai2 = new TormetoColumn("ColSosai");
            TormetoCell soSai2 = this.CreateCellText("Sosai", StringAlignment.Far);
            sosai2.Cells.Add(soSai2);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(sosai2);

            //電債
            TormetoColumn densai2 = new TormetoColumn("ColDensai");
            TormetoCell deSai2 = this.CreateCellText("Densai", StringAlignment.Far);
            densai2.Cells.Add(deSai2);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(densai2);

            //未収残高
            TormetoColumn misyuZandaka2 = new TormetoColumn("ColMisyuZandaka");
            TormetoCell misyuZandaka23 = this.CreateCellText("MisyuZandaka", StringAlignment.Far);
            misyuZandaka2.Cells.Add(misyuZandaka23);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(misyuZandaka2);

            //回収種別
            TormetoColumn kaisyuSyubetsu2 = new TormetoColumn("ColKaisyuSyubetsu");
            TormetoCell kaisyuSyubeTsu2 = this.CreateCellText("KaisyuSyubetsu");
            kaisyuSyubetsu2.Cells.Add(kaisyuSyubeTsu2);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(kaisyuSyubetsu2);

            //回収方法
            TormetoColumn kaisyuHoho2 = new TormetoColumn("ColKaisyuHoho");
            TormetoCell kaisyuHoHo2 = this.CreateCellText("KaisyuHoho");
            kaisyuHoho2.Cells.Add(kaisyuHoHo2);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(kaisyuHoho2);

            // Body columns use the same names and order as the head columns; SetColWidths and
            // HideColumn index head, body and foot by the same name without checking body or foot
            // for null.
            this.SetUserResize(this.PelrinixInquiryTable.ViewMain.BodyColumns);


            //
            //フッター
            //
            this.InitializeFootColumn(this.ReportController.CurrentCondition.Key1 == KomokuID.Empty ? 1 : 2);
            this.InitializeFootText();
        }

        /// <summary>
        /// フッターを初期化します。
        /// </summary>
        /// <param name="rowCount">フッター行数</param>
        private void InitializeFootColumn(int rowCount)
        {
            // Existing foot columns are removed before new ones are added, so calling this again
            // with a different rowCount leaves no stale cells. Any widths set on the old columns
            // are lost with them, which is why SetFooterRow saves and restores widths around this
            // call.
            this.PelrinixInquiryTable.ViewMain.FootColumns.Clear();

            // CreateFootColumns is a lazy iterator, so the columns are built only as this loop
            // enumerates them.
            foreach (var footColumn in this.CreateFootColumns(rowCount))
            {
                this.PelrinixInquiryTable.ViewMain.FootColumns.Add(footColumn);
            }

            this.SetUserResize(this.PelrinixInquiryTable.ViewMain.FootColumns);
        }

        /// <summary>
        /// フッターが必要とするカラム列挙を初期化します。
        /// </summary>
        /// <param name="rowCount">フッター行数</param>
        /// <returns></returns>
        private IEnumerable<TormetoColumn> CreateFootColumns(int rowCount)
        {
            //固 定 ColumnName 回収予定日~得意先
            yield return this.CreateFootTitleColumn(rowCount);

            //繰越残高
            yield return this.CreateFootColumn("ColKurikoshiZandaka", "KurikoshiZandaka", StringAlignment.Far, rowCount);

            //請求日
            yield return this.CreateFootColumn("ColSeikyubi", "Seikyubi", StringAlignment.Near, rowCount);

            //回収予定額
            yield return this.CreateFootColumn("ColKaisyuYoteigaku", "KaisyuYoteigaku", StringAlignment.Far, rowCount);

            //現金
            yield return this.CreateFootColumn("ColGenkin", "Genkin", StringAlignment.Far, rowCount);

            //小切手
            yield return this.CreateFootColumn("ColKogite", "Kogite", StringAlignment.Far, rowCount);

            //振込
            yield return this.CreateFootColumn("ColFurikomi", "Furikomi", StringAlignment.Far, rowCount);

            //手形
            yield return this.CreateFootColumn("ColTegata", "Tegata", StringAlignment.Far, rowCount);

            //相殺
            yield return this.CreateFootColumn("ColSosai", "Sosai", StringAlignment.Far, rowCount);

            //電債
            yield return this.CreateFootColumn("ColDensai", "Densai", StringAlignment.Far, rowCount);

            //未収残高
            yield return this.CreateFootColumn("ColMisyuZandaka", "MisyuZandaka", StringAlignment.Far, rowCount);

            //回収種別
            yield return this.CreateFootColumn("ColKaisyuSyubetsu", "KaisyuSyubetsu", StringAlignment.Near, rowCount);


            //回収方法
            yield return this.CreateFootColumn("ColKaisyuHoho", "KaisyuHoho", StringAlignment.Near, rowCount);
        }

        /// <summary>
        /// フッター「合計」カラム情報を初期化します。
        /// </summary>
        /// <param name="rowCount">カラムのセル個数</param>
        /// <returns></returns>
        private TormetoColumn CreateFootTitleColumn(int rowCount)
        {
            // The title column has the same name, ColKotei, as the head and body fixed column, so
            // width and resize lookups by that name reach all three sections; it uses the report
            // title colours.
            var rv = new TormetoColumn("ColKotei")
            {
                Style = new TormetoColumnStyle(DefaultLabelStyle.ReportTitleForeColor, DefaultLabelStyle.ReportTitleBackColor)
            };

            // Builds one label cell per footer line, named Kotei1 to KoteiN and stacked by line.
            // For example, rowCount 3 gives Kotei1 at y 0, Kotei2 at y 1 and Kotei3 at y 2, each
            // one line high. A rowCount of 0 gives a column with no cells.
            for (int rowNumber = 0; rowNumber < rowCount; rowNumber++)
            {
                //固 定
                var footCell = this.CreateCellFixText("Kotei" + (rowNumber + 1).ToString(), string.Empty);
                footCell.TextHeight = 1;
                footCell.TextLocation = new PointF(0, (float)rowNumber);
                rv.Cells.Add(footCell);
            }
            return rv;
        }

        /// <summary>
        /// フッターカラム情報を初期化します。
        /// </summary>
        /// <param name="columnName">カラム名</param>
        /// <param name="cellName">セル名</param>
        /// <param name="alignment">配置方法</param>
        /// <param name="rowCount">セルの数量</param>
        /// <returns></returns>
        private TormetoColumn CreateFootColumn(string columnName, string cellName, StringAlignment alignment, int rowCount)
        {
            // Uses the same layout as the title column: cell names get the suffix 1 to rowCount
            // (for two lines, Genkin1 and Genkin2), and SetFootCellValue later addresses the cells
            // by those names.
            var rv = new TormetoColumn(columnName);

            for (int rowNumber = 0; rowNumber < rowCount; rowNumber++)
            {
                var footCell = this.CreateCellText(cellName + (rowNumber + 1).ToString(), alignment);
                footCell.TextHeight = 1;
                footCell.TextLocation = new PointF(0, (float)rowNumber);
                rv.Cells.Add(footCell);
            }
            return rv;
        }

        /// <summary>
        /// フッター行の表示を初期化します。
        /// </summary>
        private void InitializeFootText()
        {
            // Uses the same test as the line-count choice in InitializeFormItemValues: one footer
            // line with the period-total label when there is no Key1 grouping or the table shows
            // two lines or fewer in total.
            if (this.ReportController.CurrentCondition.Key1 == KomokuID.Empty || this.PelrinixInquiryTable.ViewMain.ViewRowCount + this.PelrinixInquiryTable.ViewMain.FootTextHeight <= 2)
            {
                this.PelrinixInquiryTable.ViewMain.FootTextHeight = 1;
                // Only Kotei1 is touched on this path, and it exists for any footer of at least
                // one line.
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColKotei"].Cells["Kotei" + (1).ToString()].CellStyle.FixText = "期 間  合 計";
                return;
            }
            this.PelrinixInquiryTable.ViewMain.FootTextHeight = 2;
            // Two lines: Kotei1 names the Key1 grouping followed by 計, and Kotei2 carries the
            // period-total label.
            this.PelrinixInquiryTable.ViewMain.FootColumns["ColKotei"].Cells["Kotei" + (1).ToString()].CellStyle.FixText = KomokuEdit.EditBunruiId(this.ReportController.CurrentCondition.Key1, this.ReportController.SysInfo, true) + "計";
            this.PelrinixInquiryTable.ViewMain.FootColumns["ColKotei"].Cells["Kotei" + (2).ToString()].CellStyle.FixText = "期 間  合 計";
        }
        #endregion

        #region カラム幅変更
        /// <summary>
        /// カラム幅を変更します。
        /// </summary>
        /// <param name="sender">イベント発生元の View オブジェクト</param>
        /// <param name="e">カラム幅指定イベント引数</param>
        protected override void ViewMain_ColumnUserResized(object sender, ColumnUserResizedEventArgs e)
        {
            // The base handling runs first; the rest keeps the fixed column's cells and its
            // spanning body cell in step with each other.
            base.ViewMain_ColumnUserResized(sender, e);

            var view = this.PelrinixInquiryTable.ViewMain;

            //固定列の右端の横幅変更
            if (e.ResizedTarget == ResizedTarget.FixedColumnRight && e.TargetName == "ColKotei")
            {
                // Dragging the right edge of ColKotei resizes only its last cell (the customer
                // cell) in head and body; the date cell keeps its width.
                var headColumn = view.HeadColumns[e.TargetName];

                // Shrinking is clamped so the last cell never goes below MinColumnWidth. For
                // example, with a width of 60, a drag of -50 and a minimum of 20, IncreasedWidth
                // is rewritten to -40, leaving exactly 20.
                if (headColumn.Cells[headColumn.Cells.Count - 1].TextWidth + e.IncreasedWidth < MinColumnWidth)
                {
                    e.IncreasedWidth = -1f * (headColumn.Cells[headColumn.Cells.Count - 1].TextWidth - MinColumnWidth);
                }

                // The possibly rewritten IncreasedWidth is then applied to the head, body and
                // spanning cells alike, so the three stay aligned.
                var headCell = headColumn.Cells[headColumn.Cells.Count - 1];
                headCell.TextWidth = headCell.TextWidth + e.IncreasedWidth;

                var bodyColumn = view.BodyColumns[e.TargetName];

                var bodyCell = bodyColumn.Cells[bodyColumn.Cells.Count - 1];
                bodyCell.TextWidth = bodyCell.TextWidth + e.IncreasedWidth;

                // The spanning title cell grows by the same amount, which keeps it equal to the
                // sum of the date and customer cells.
                var key2MeiCellKotei = bodyColumn.Cells["Key2MeiCell_KOTEI"];
                key2MeiCellKotei.TextWidth = key2MeiCellKotei.TextWidth + e.IncreasedWidth;

                return;
            }
            // On a header resize, AdjustColumnResize handles the head and body ColKotei,
            // AdjustColumnResizeForFoot handles the foot, and the spanning body cell is widened by
            // IncreasedWidth here.
            if (e.ResizedTarget == ResizedTarget.Header)
            {
                this.AdjustColumnResize(view.HeadColumns["ColKotei"], e);
                var bodyColumn = view.BodyColumns["ColKotei"];
                var key2MeiCellKotei = bodyColumn.Cells["Key2MeiCell_KOTEI"];
                key2MeiCellKotei.TextWidth = key2MeiCellKotei.TextWidth + e.IncreasedWidth;
                this.AdjustColumnResize(bodyColumn, e);
                this.AdjustColumnResizeForFoot(view.FootColumns["ColKotei"], e);
            }
        }
        #endregion

        #region フッター行に値を設定します。

        /// <summary>
        /// フッター行に値を設定します。
        /// </summary>
        private void SetFooterRow()
        {
            // Footer records come from the selected tree node's key when Key1 grouping is on.
            // Without grouping the key is empty, and then only total records qualify.
            var displayEntity = this.FindFooterDisplayEntities(this.ReportController.CurrentCondition.Key1 == KomokuID.Empty ? string.Empty : (string)TreeViewSelectedNode.Tag).ToList();
            var rowCount = displayEntity.Count;

            // Widths are saved before the foot columns are rebuilt and reapplied after UpdateView,
            // because the new foot columns are created without any width. SetColWidths also
            // re-hides the columns the condition excludes.
            this.PutColWidths();
            this.InitializeFootColumn(rowCount);
            this.PelrinixInquiryTable.ViewMain.UpdateView();
            SetColWidths();

            // The footer height equals the number of footer records; for example, three entities
            // give three footer lines.
            this.PelrinixInquiryTable.ViewMain.FootTextHeight = rowCount;

            // Line numbers passed on are 1-based, to match the Kotei1, Genkin1 and similar cell
            // names.
            for (int rowNumber = 0; rowNumber < displayEntity.Count; rowNumber++)
            {
                this.SetFooterCellValue(displayEntity[rowNumber], rowNumber + 1);
            }
        }

        /// <summary>
        /// フッター行を表示するセル情報を探し出します。
        /// </summary>
        /// <param name="key1">ツリーで選択された分類Key1</param>
        /// <returns></returns>
        private IEnumerable<BEH5400> FindFooterDisplayEntities(string key1)
        {
            // Group footer records: only when Key1 grouping is set and key1 is not empty, the
            // records for that key with kind KeiExcZeiritRec, plus KeiExcZeiritUchiwakeRec when
            // the tax-rate breakdown is on. Otherwise the predicate is false for every record.
            var zeiritsuUchiwakeFooter = this.ViewDocument.ReportResult
                .Where(
                    target => this.ReportController.CurrentCondition.Key1 != KomokuID.Empty
                              &&
                              !string.IsNullOrEmpty(key1)
                              &&
                              !(target.Key1Code != key1)
                              ? (this.ReportController.CurrentCondition.IsZeiritsuUchiwake
                                  ? (target.DataKubun == BEH5400.DataKubunType.KeiExcZeiritRec ||
                                     target.DataKubun == BEH5400.DataKubunType.KeiExcZeiritUchiwakeRec)
                                  : (target.DataKubun == BEH5400.DataKubunType.KeiExcZeiritRec))
                              : false);

            if (zeiritsuUchiwakeFooter == null)
            {
                zeiritsuUchiwakeFooter = new List<BEH5400>();
            }

            // Total records follow: TotalRec, plus TotalUchiwakeRec under the tax-rate breakdown.
            // For example, with the breakdown on, one group total with two rate lines and one
            // grand total with two rate lines give six footer lines, group lines first.
            var totalFooter = (this.ViewDocument.ReportResult.Where(target => !this.ReportController.CurrentCondition.IsZeiritsuUchiwake
                ? (target.DataKubun == BEH5400.DataKubunType.TotalRec)
                : (target.DataKubun == BEH5400.DataKubunType.TotalRec || target.DataKubun == BEH5400.DataKubunType.TotalUchiwakeRec)) ??
                               new List<BEH5400>());
            // Where is deferred, so the sequence is re-evaluated against ReportResult and the
            // current condition every time it is enumerated, as CanDisplay's Count and
            // SetFooterRow's ToList each do.
            return zeiritsuUchiwakeFooter.Concat(totalFooter);
        }

        /// <summary>
        /// フッター行にセルに値を設定します。
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="rowNumber"></param>
        private void SetFooterCellValue(BEH5400 entity, int rowNumber)
        {
            //対象データがない時
            if (entity == null)
            {
                //繰越残高
                this.PelrinixInquiryTable.ViewMain.SetFootCellValue("KurikoshiZandaka" + rowNumber.ToString(), null);
                //回収予定合計額
                this.PelrinixInquiryTable.ViewMain.SetFootCellValue("KaisyuYoteigaku" + rowNumber.ToString(), null);
                //現金
                this.PelrinixInquiryTable.ViewMain.SetFootCellValue("Genkin" + rowNumber.ToString(), null);
                //小切手
                this.PelrinixInquiryTable.ViewMain.SetFootCellValue("Kogite" + rowNumber.ToString(), null);
                //振込
                this.PelrinixInquiryTable.ViewMain.SetFootCellValue("Furikomi" + rowNumber.ToString(), null);
                //手形
                this.PelrinixInquiryTable.ViewMain.SetFootCellValue("Tegata" + rowNumber.ToString(), null);
                //相殺
                this.PelrinixInquiryTable.ViewMain.SetFootCellValue("Sosai" + rowNumber.ToString(), null);
                //電債
                this.PelrinixInquiryTable.ViewMain.SetFootCellValue("Densai" + rowNumber.ToString(), null);
                //残高
                this.PelrinixInquiryTable.ViewMain.SetFootCellValue("MisyuZandaka" + rowNumber.ToString(), null);
                // A null entity blanks the amount and balance cells of that footer line and leaves
                // the label and the date, type and method cells alone.
                return;
            }

            // Group totals and the grand total take the labelled path. Every other kind from
            // FindFooterDisplayEntities (the two breakdown kinds) goes to
            // SetFootCellValueUchiwake.
            if (entity.DataKubun == BEH5400.DataKubunType.KeiExcZeiritRec || entity.DataKubun == BEH5400.DataKubunType.TotalRec)
            {
                this.SetFootCellValueTotal(entity, rowNumber);
                return;
            }
            this.SetFootCellValueUchiwake(entity, rowNumber);
        }

        /// <summary>
        /// 「期間計」値を設定。
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="rowNumber"></param>
        private void SetFootCellValueTotal(BEH5400 entity, int rowNumber)
        {
            var koteiCellName = "Kotei" + rowNumber.ToString();
            var kurikoshiZandakaCellName = "KurikoshiZandaka" + rowNumber.ToString();
            var misyuZandakaCellName = "MisyuZandaka" + rowNumber.ToString();

            // Group totals are labelled with the Key1 grouping name plus 計, and the grand total
            // with the period-total label, so the label follows the record and not the line
            // position.
            if (entity.DataKubun == BEH5400.DataKubunType.KeiExcZeiritRec)
            {
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColKotei"].Cells[koteiCellName].CellStyle.FixText =
                    KomokuEdit.EditBunruiId(this.ReportController.CurrentCondition.Key1, this.ReportController.SysInfo, true) + "計";
            }
            else
            {
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColKotei"].Cells[koteiCellName].CellStyle.FixText = "期 間  合 計";
            }

            //繰越残高
            var text = ClTool.GetDisplayString(entity.KurikoshiZandaka, Digit.DigitZero, NumericEditType.MinusKey, false, false);
            this.PelrinixInquiryTable.ViewMain.SetFootCellValue(kurikoshiZandakaCellName, text);

            // In Category mode the six payment cells are filled; otherwise only the single
            // scheduled-amount cell is filled. SetColWidths hides the columns the mode does not
            // use.
            if (this.ReportController.CurrentCondition.KingakuDisplayType == PaymentsDisplayType.Category)
            {
                this.SetFootCellValueCategory(entity, rowNumber);
            }
            else
            {
                this.SetFootCellValueKaisyuYoteiGaku(entity, rowNumber);
            }

            //未収残高
            text = ClTool.GetDisplayString(entity.MisyuZandaka, Digit.DigitZero, NumericEditType.MinusKey, false, false);
            // The unpaid balance is written only on total lines; the breakdown path never fills
            // it.
            this.PelrinixInquiryTable.ViewMain.SetFootCellValue(misyuZandakaCellName, text);
        }

        /// <summary>
        /// フッター行に現金、小切手、振込、手形、相殺、電債のセルを設定します。
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="rowNumber"></param>
        private void SetFootCellValueCategory(BEH5400 entity, int rowNumber)
        {
            var genkinCellName = "Genkin" + rowNumber.ToString();
            var kogiteCellName = "Kogite" + rowNumber.ToString();
            var furikomiCellName = "Furikomi" + rowNumber.ToString();
            var tegataCellName = "Tegata" + rowNumber.ToString();
            var sosaiCellName = "Sosai" + rowNumber.ToString();
            var densaiCellName = "Densai" + rowNumber.ToString();

            List<PaymentType> paymentTypes = null;

            // Which payment types to show depends on the record kind. Group and grand totals use
            // IsDisplayListGoto and IsDisplayListKikan. Breakdown lines look up a list by tax rate
            // first and then by tax kind.
            if (entity.DataKubun == BEH5400.DataKubunType.KeiExcZeiritRec)
            {
                paymentTypes = this.ReportController.IsDisplayListGoto;
            }
            else if (entity.DataKubun == BEH5400.DataKubunType.KeiExcZeiritUchiwakeRec)
            {
                paymentTypes = this.ReportController.IsDisplayListGotoUchiwake[entity.ZeiRitsu][entity.ZeiSyubetsu];
            }
            else if (entity.DataKubun == BEH5400.DataKubunType.TotalUchiwakeRec)
            {
                paymentTypes = this.ReportController.IsDisplayListKikanUchiwake[entity.ZeiRitsu][entity.ZeiSyubetsu];
            }
            else
            {
                paymentTypes = this.ReportController.IsDisplayListKikan;
            }

            // A payment cell is written only when its type is in the chosen list; cells of the
            // other types are not written by this method.
            var isDisplayGenkin = paymentTypes.Contains(PaymentType.Genkin);
            var isDisplayKogite = paymentTypes.Contains(PaymentType.Kogite);
            var isDisplayFurikomi = paymentTypes.Contains(PaymentType.Furikomi);
            var isDisplayTegata = paymentTypes.Contains(PaymentType.Tegata);
            var isDisplaySosai = paymentTypes.Contains(PaymentType.Sosai);
            var isDisplayDensai = paymentTypes.Contains(PaymentType.Densai);

            var cellValue = string.Empty;

            if (isDisplayGenkin)
            {
                //現金
                cellValue = ClTool.GetDisplayString(entity.Genkin, Digit.DigitZero, NumericEditType.MinusKey, false, false);
                this.PelrinixInquiryTable.ViewMain.SetFootCellValue(genkinCellName, cellValue);
            }

            if (isDisplayKogite)
            {
                //小切手
                cellValue = ClTool.GetDisplayString(entity.Kogite, Digit.DigitZero, NumericEditType.MinusKey, false, false);
                this.PelrinixInquiryTable.ViewMain.SetFootCellValue(kogiteCellName, cellValue);
            }

            if (isDisplayFurikomi)
            {
                //振込
                cellValue = ClTool.GetDisplayString(entity.Furikomi, Digit.DigitZero, NumericEditType.MinusKey, false, false);
                this.PelrinixInquiryTable.ViewMain.SetFootCellValue(furikomiCellName, cellValue);
            }

            if (isDisplayTegata)
            {
                //手形
                cellValue = ClTool.GetDisplayString(entity.Tegata, Digit.DigitZero, NumericEditType.MinusKey, false, false);
                this.PelrinixInquiryTable.ViewMain.SetFootCellValue(tegataCellName, cellValue);
            }

            if (isDisplaySosai)
            {
                //相殺
                cellValue = ClTool.GetDisplayString(entity.Sosai, Digit.DigitZero, NumericEditType.MinusKey, false, false);
                this.PelrinixInquiryTable.ViewMain.SetFootCellValue(sosaiCellName, cellValue);
            }

            if (isDisplayDensai)
            {
                //電債
                cellValue = ClTool.GetDisplayString(entity.Densai, Digit.DigitZero, NumericEditType.MinusKey, false, false);
                this.PelrinixInquiryTable.ViewMain.SetFootCellValue(densaiCellName, cellValue);
            }
        }

        /// <summary>
        /// フッター行に回収予定の値を表示。
        /// </summary>
        /// <remarks>
        /// 表示設定が「回収種別」の時に使用。
        /// </remarks>
        /// <param name="entity"></param>
        /// <param name="rowNumber"></param>
        private void SetFootCellValueKaisyuYoteiGaku(BEH5400 entity, int rowNumber)
        {
            // Used in the amount display mode for both total and breakdown lines; it uses the same
            // formatting call as the body cell of that column.
            var kaisyuYoteiGakuCellName = "KaisyuYoteigaku" + rowNumber.ToString();
            var cellValue = ClTool.GetDisplayString(entity.KaisyuYoteigaku, Digit.DigitZero, NumericEditType.MinusKey, false, false);
            this.PelrinixInquiryTable.ViewMain.SetFootCellValue(kaisyuYoteiGakuCellName, cellValue);
        }

        /// <summary>
        /// フッターに回収予定の内訳を表示する。
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="rowNumber"></param>
        private void SetFootCellValueUchiwake(BEH5400 entity, int rowNumber)
        {
            // Breakdown lines carry no label: the Kotei cell of this line is set to empty text.
            var koteiCellName = "Kotei" + rowNumber.ToString();
            var kurikoshiZandakaCellName = "KurikoshiZandaka" + rowNumber.ToString();

            // 合計行非表示
            this.PelrinixInquiryTable.ViewMain.FootColumns["ColKotei"].Cells[koteiCellName].CellStyle.FixText = string.Empty;

            // 税率 税種別表記
            this.PelrinixInquiryTable.ViewMain.FootColumns["ColKurikoshiZandaka"].Cells[kurikoshiZandakaCellName].CellStyle.Alignment = StringAlignment.Near;
            // The balance cell is switched to left alignment and shows the tax-rate text instead
            // of an amount. SetFooterRow recreates the foot cells with Far alignment before each
            // fill, so this does not carry over to a later total line.
            this.PelrinixInquiryTable.ViewMain.SetFootCellValue(kurikoshiZandakaCellName, this.GetZeiritsuZeisyuBetsuText(entity.ZeiRitsu, entity.ZeiSyubetsu));

            // 回収予定表示する
            if (this.ReportController.CurrentCondition.KingakuDisplayType == PaymentsDisplayType.Category)
            {
                // Payment or scheduled amounts are filled by the same helpers as total lines;
                // SetFootCellValueCategory chooses the breakdown list by tax rate and kind.
                this.SetFootCellValueCategory(entity, rowNumber);
            }
            else
            {
                this.SetFootCellValueKaisyuYoteiGaku(entity, rowNumber);
            }
            // 未収残高は合計行のみに表示するため、ここではなにもしない。
        }
        #endregion

        #region 抽出条件の表示可否の設定
        /// <summary>
        /// 抽出条件の表示可否の設定処理です。抽出条件設定画面での設定に基づきます。
        /// </summary>
        public override void ShowCondition()
        {
            // Reloads the form values from the condition first, then applies the widths and column
            // visibility that depend on that condition.
            this.InitializeFormItemValues();
            this.SetColWidths();
        }

        /// <summary>
        /// 列表示指定のcsvファイルの表示状態を変更する処理です。
        /// </summary>
        protected override void SetColWidths()
        {
            // Accumulates the widths of the date and customer items, which together size the whole
            // fixed column.
            var columnWidth = 0.0f;

            // 表示可否一覧から、表示させるべき列のみ表示させる。

            foreach (KomokuItem k_item in this.ReportController.KomokuColumnList)
            {
                // An item whose ColumnName matches a head column and whose width is positive sets
                // that width on head, body and foot. Any other item is matched by Name to a fixed
                // cell or to the tree splitter.
                if (this.PelrinixInquiryTable.ViewMain.HeadColumns[k_item.ColumnName] != null && k_item.ColumnWidth > 0)
                {
                    this.PelrinixInquiryTable.ViewMain.HeadColumns[k_item.ColumnName].TextWidth = k_item.ColumnWidth;
                    // Body and foot are indexed by the same name without a null check, so every
                    // named head column must also exist in body and foot.
                    this.PelrinixInquiryTable.ViewMain.BodyColumns[k_item.ColumnName].TextWidth = k_item.ColumnWidth;
                    this.PelrinixInquiryTable.ViewMain.FootColumns[k_item.ColumnName].TextWidth = k_item.ColumnWidth;
                }
                else
                {
                    if (k_item.Name == "KaisyuYoteibi")
                    {
                        columnWidth += k_item.ColumnWidth;
                        // HeadColumns[0] and BodyColumns[0] are ColKotei because InitializeView
                        // adds it first.
                        this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["KaisyuYoteibi"].TextWidth = k_item.ColumnWidth;
                        this.PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["KaisyuYoteibi"].TextWidth = k_item.ColumnWidth;
                    }
                    else if (k_item.Name == "TokuisakiKey")
                    {
                        columnWidth += k_item.ColumnWidth;
                        this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["TokuisakiKey"].TextWidth = k_item.ColumnWidth;
                        this.PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["TokuisakiKey"].TextWidth = k_item.ColumnWidth;
                    }
                    else if (k_item.Name == "TreeView")
                    {
                        // The TreeView item stores the splitter position, truncated to int.
                        this.PelrinixInquiryTable.SplitterDistance = (int)k_item.ColumnWidth;
                    }
                }
            }

            // For example, KaisyuYoteibi 80 and TokuisakiKey 200 make ColKotei in all three
            // sections, and the spanning title cell, 280 wide. If neither item is met, the width
            // stays 0.
            this.PelrinixInquiryTable.ViewMain.HeadColumns["ColKotei"].TextWidth = columnWidth;
            this.PelrinixInquiryTable.ViewMain.BodyColumns["ColKotei"].TextWidth = columnWidth;
            this.PelrinixInquiryTable.ViewMain.FootColumns["ColKotei"].TextWidth = columnWidth;
            this.PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["Key2MeiCell_KOTEI"].TextWidth = columnWidth;

            // The tree is shown only when a Key1 grouping is chosen.
            this.PelrinixInquiryTable.TreeViewVisible = this.ReportController.CurrentCondition.Key1 != KomokuID.Empty;

            // In Category mode, each payment column the condition leaves unchecked is hidden,
            // along with the single-amount and collection-type columns; the return skips the
            // amount-mode rules below.
            if (this.ReportController.CurrentCondition.KingakuDisplayType == PaymentsDisplayType.Category)
            {
                if (!this.ReportController.CurrentCondition.IsGenkin) { this.HideColumn("ColGenkin"); }
                if (!this.ReportController.CurrentCondition.IsKogite) { this.HideColumn("ColKogite"); }
                if (!this.ReportController.CurrentCondition.IsFurikomi) { this.HideColumn("ColFurikomi"); }
                if (!this.ReportController.CurrentCondition.IsTegata) { this.HideColumn("ColTegata"); }
                if (!this.ReportController.CurrentCondition.IsSosai) { this.HideColumn("ColSosai"); }
                if (!this.ReportController.CurrentCondition.IsDensai) { this.HideColumn("ColDensai"); }
                this.HideColumn("ColKaisyuYoteigaku");
                this.HideColumn("ColKaisyuSyubetsu");
                return;
            }
            // Amount mode hides all six payment columns instead, and any other display type hides
            // nothing here. A column hidden on an earlier call gets its stored width back in the
            // loop above before these rules run again.
            if (this.ReportController.CurrentCondition.KingakuDisplayType == PaymentsDisplayType.KaisyuYoteigaku)
            {
                this.HideColumn("ColGenkin");
                this.HideColumn("ColKogite");
                this.HideColumn("ColFurikomi");
                this.HideColumn("ColTegata");
                this.HideColumn("ColSosai");
                this.HideColumn("ColDensai");
            }
        }

        /// <summary>
        /// 指定カラムの表示を非表示にします。
        /// </summary>
        /// <param name="columnName">表示の変更を行うカラム名。</param>
        private void HideColumn(string columnName)
        {
            // Hiding sets the width to 0 in all three sections but keeps the column objects, so
            // name lookups and cell requests keep working. PutColWidths skips zero widths, so the
            // saved width survives.
            this.PelrinixInquiryTable.ViewMain.HeadColumns[columnName].TextWidth = 0;
            this.PelrinixInquiryTable.ViewMain.BodyColumns[columnName].TextWidth = 0;
            this.PelrinixInquiryTable.ViewMain.FootColumns[columnName].TextWidth = 0;
        }
        #endregion


        #region 照会画面の列情報を取得
        /// <summary>
        /// 表示サイズの取得と抽出条件CSVへの書き出しを行います。
        /// </summary>
        protected override void PutColWidths()
        {
            //抽出条件へ書き込み
            foreach (KomokuItem item in this.ReportController.KomokuColumnList)
            {
                // A head column found by name is saved only when its width is not 0, so a column
                // hidden by HideColumn keeps its last saved width; for example, a hidden Genkin
                // column keeps the value it had before it was hidden.
                if (this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName] != null)
                {
                    if (this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName].TextWidth != 0)
                    {
                        item.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName].TextWidth;
                    }
                }
                else
                {
                    // Items without a head column of that name take the fixed cells' widths or the
                    // splitter distance, the reverse of what SetColWidths applies.
                    if (item.Name == "KaisyuYoteibi")
                    {
                        item.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["KaisyuYoteibi"].TextWidth;
                    }
                    else if (item.Name == "TokuisakiKey")
                    {
                        item.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["TokuisakiKey"].TextWidth;
                    }
                    else if (item.Name == "TreeView")
                    {
                        item.ColumnWidth = (float)this.PelrinixInquiryTable.SplitterDistance;
                    }
                }
            }
        }
        #endregion

        #region エラー表示
        /// <summary>
        /// 処理結果オブジェクトからエラー、警告情報を表示します。
        /// </summary>
        /// <param name="obj"></param>
        protected override void DisplayConstraintError(object obj)
        {
            // The base display runs for every object. Business errors are also shown only when obj
            // is a result for this report's entity list; any other type ends after the base call.
            base.DisplayConstraintError(obj);

            BusinessEntityResult<List<BEH5400>> results = obj as BusinessEntityResult<List<BEH5400>>;
            if (results == null) { return; }

            this.ShowBusinessError(results);
        }
        #endregion

        #region 業務終了時の画面の更新処理
        /// <summary>
        /// 業務処理が終了時した処理です。
        /// </summary>
        /// <param name="cancel">キャンセルされたかどうか</param>
        /// <param name="viewDocument">ビュー ドキュメント</param>
        protected override void ViewCompleted(bool cancel, IViewDocument viewDocument)
        {
            // A completion for any document other than the current one changes nothing on this
            // screen, the progress bar included.
            if (viewDocument != this.ViewDocument) { return; }
            var view = viewDocument as ViewDocument;

            // The progress bar is hidden for every outcome of the current document, cancelled or
            // not.
            this.ProgressBarVisible = false;
            // On cancel the status text is cleared and the table and count are left unchanged.
            if (view.Canceled)
            {
                this.StatusMessage.Text = "";
                return;
            }

            this.StatusMessage.Text = "";

            // An empty result clears the record count, tells the user there is no data and returns
            // focus to the date range.
            if (view.ReportResult.Count == 0)
            {
                this.RecordCount.Text = string.Empty;
                TormetoMessageBox.ShowInformation(this, "対象データがありません。", this.ReportController.Caption);
                this.RangeDate.Focus();
                return;
            }

            //出力可否判定
            if (!this.CanDisplay(view.ReportResult.First().Key1Code))
            {
                // The room check uses the first record's Key1Code. If it fails without Key1
                // grouping, the table is emptied and the user is told to add rows; with Key1
                // grouping the method returns without a message or a view update.
                if (this.ReportController.CurrentCondition.Key1 == KomokuID.Empty)
                {
                    this.PelrinixInquiryTable.ViewMain.DataRowCount = 0;
                    this.PelrinixInquiryTable.ViewMain.ClearCellValues();
                    this.PelrinixInquiryTable.ViewMain.Rows.Clear();
                    this.SetMinimumSize();
                    TormetoMessageBox.ShowExclamation(this, "照会画面の行数が足りないため、税率別内訳を表示できません。" + "\r\n" + "照会画面の行数を増やしてから、実行してください。", this.ReportController.Caption);
                    this.RangeDate.Focus();
                    return;
                }
                return;
            }
            this.UpdateViewHelper(cancel, view);
        }

        /// <summary>
        /// 業務処理終了時の画面の更新処理のヘルパです。
        /// </summary>
        /// <param name="cancel">キャンセルされたかどうか</param>
        /// <param name="view">ビュー</param>
        private void UpdateViewHelper(bool cancel, ViewDocument view)
        {
            //画面表示データ抽出
            if (view.DisplayEntity.Count == 0)
            {
                // An empty display list shows the no-data message and leaves the table, footer and
                // count as they were.
                TormetoMessageBox.ShowInformation(this, "対象データがありません。", this.ReportController.Caption);
                this.RangeDate.Focus();
                return;
            }
            this.PelrinixInquiryTable.ViewMain.TabStop = true;
            this.PelrinixInquiryTable.ViewMain.ScrollVertical(false, ScrollChangeType.New);

            // The body is refreshed before the footer is rebuilt; SetFooterRow calls UpdateView
            // again after replacing the foot columns.
            this.PelrinixInquiryTable.ViewMain.UpdateView();

            this.SetFooterRow();
            // SetMinimumSize runs after SetFooterRow, once the footer line count is final.
            this.SetMinimumSize();
            this.UpdateKensu(view.DisplayEntity);
        }
        #endregion

        #region 照会画面の出力可否判定
        /// <summary>
        /// 照会画面の出力可否を判定します。
        /// </summary>
        /// <returns></returns>
        private bool CanDisplay(string key1)
        {
            // Needs one line more than the number of footer records. For example, 10 visible rows
            // plus a footer height of 2 is 12, which is enough for up to 11 footer records; 3
            // footer records need 4.
            return this.PelrinixInquiryTable.ViewMain.ViewRowCount + this.PelrinixInquiryTable.ViewMain.FootTextHeight >= this.FindFooterDisplayEntities(key1).Count() + 1;
        }
        #endregion

        #region 件数の表示更新
        /// <summary>
        /// 件数の表示を更新します。
        /// </summary>
        /// <param name="displayEntity">照会画面の表示データ</param>
        private void UpdateKensu(List<BEH5400> displayEntity)
        {
            // Counts only detail rows (UriageBunruiRec), so title, subtotal and breakdown rows are
            // not counted; a null list leaves the text unchanged.
            if (displayEntity != null)
            {
                this.RecordCount.Text = string.Format("{0}件", displayEntity.Count(entity => entity.DataKubun == BEH5400.DataKubunType.UriageBunruiRec));
                this.StatusBar.Update();
            }
        }

        /// <summary>
        /// 件数表示のテキストを設定。
        /// </summary>
        protected override void UpdateRowCount()
        {
            // Shows the document's added-record count, then builds the tree nodes and, without
            // grouping, the display list for the result.
            this.RecordCount.Text = string.Format("{0}件", this.ViewDocument.AddedRecordCount);
            this.StatusBar.Update();
            this.CreateTreeViewNodes();
        }
        #endregion

        #region ツリー表示切替時の明細の再表示処理
        /// <summary>
        /// ツリー表示切替時の対象データ表示。
        /// </summary>
        /// <param name="sender">イベント発生元のオブジェクト</param>
        /// <param name="args">イベント引数</param>
        protected override void MainForm_TreeViewAfterSelect(object sender, EventArgs args)
        {
            // The table is emptied before the new selection's rows are loaded, so no cell from the
            // previous selection remains.
            this.PelrinixInquiryTable.ViewMain.DataRowCount = 0;
            this.PelrinixInquiryTable.ViewMain.ClearCellValues();
            this.PelrinixInquiryTable.ViewMain.Rows.Clear();

            //出力可否判定
            var key1 = (string)this.TreeViewSelectedNode.Tag;
            // The display list is replaced for the selected node's key before the room check, and
            // DataRowCount is set from it.
            this.ViewDocument.DisplayEntity = this.ReportController.FindDisplayEntity(key1);
            this.PelrinixInquiryTable.ViewMain.DataRowCount = this.ViewDocument.DisplayEntity.Count;
            // Uses the same room rule as ViewCompleted; on failure the table is cleared again and
            // the user is warned to increase the row count.
            if (!this.CanDisplay(key1))
            {
                this.PelrinixInquiryTable.ViewMain.DataRowCount = 0;
                this.PelrinixInquiryTable.ViewMain.ClearCellValues();
                this.PelrinixInquiryTable.ViewMain.Rows.Clear();
                this.SetMinimumSize();
                TormetoMessageBox.ShowExclamation(this, "照会画面の行数が足りないため、税率別内訳を表示できません。" + "\r\n" + "照会画面の行数を増やしてから、実行してください。", this.ReportController.Caption);
                return;
            }
            this.UpdateViewHelper(true, this.ViewDocument);
        }

        #endregion

        #region ツリーノードの再作成
        /// <summary>
        /// ツリーノードを作成します。
        /// </summary>
        private void CreateTreeViewNodes()
        {
            // With Key1 grouping, one node is made per distinct Key1Code among non-total records,
            // in the order in which each code first appears.
            if (this.ReportController.CurrentCondition.Key1 != KomokuID.Empty)
            {
                string displayString = string.Empty;
                if (this.ViewDocument.ReportResult != null)
                {
                    foreach (var findResult in this.ViewDocument.ReportResult.Where(be => be.DataKubun != BEH5400.DataKubunType.TotalRec && be.DataKubun != BEH5400.DataKubunType.TotalUchiwakeRec).GroupBy(be => be.Key1Code))
                    {
                        // Codes that already have a node are skipped, so repeated calls add only
                        // codes not yet present.
                        if (!this.PelrinixInquiryTable.TreeView.Nodes.ContainsKeyOnBinary(findResult.Key))
                        {
                            var key1Mei1 = findResult.First().Key1Mei1;
                            // Department-group codes are formatted with the configured department
                            // digit count; other groupings use the general code formatter.
                            if (this.ReportController.CurrentCondition.Key1 == KomokuID.BmnGrpKey)
                            {
                                displayString = KomokuEdit.EditFormBumonGroupCode(this.ReportController.SysInfo.BumonKeta, findResult.Key, key1Mei1);
                            }
                            else
                            {
                                displayString = KomokuEdit.EditCode(this.ReportController.CurrentCondition.Key1, this.ReportController.SysInfo, findResult.Key, key1Mei1);
                            }

                            // The node key and Tag both hold the Key1Code; the selection handler
                            // and SetFooterRow read the Tag back as the key.
                            var node = this.PelrinixInquiryTable.TreeView.Nodes.Add(findResult.Key, displayString);
                            node.Tag = findResult.Key; //Key1Key
                        }
                    }
                    // The first node becomes the selection whenever the tree has any nodes.
                    if (this.PelrinixInquiryTable.TreeView.Nodes.Count > 0)
                    {
                        TreeViewSelectedNode = this.PelrinixInquiryTable.TreeView.Nodes[0];
                    }
                }
            }
            else // 集計単位　0:指定なし
            {
                // Without Key1 grouping, the whole result forms one display list, requested with a
                // null key.
                this.ViewDocument.DisplayEntity = this.ReportController.FindDisplayEntity(null);
                if (this.ViewDocument.DisplayEntity != null && this.ViewDocument.DisplayEntity.Count > 0)
                {
                    // DataRowCount excludes TotalRec and TotalUchiwakeRec records, which the
                    // footer shows; for example, 12 records of which 3 are totals give 9 body
                    // rows.
                    this.PelrinixInquiryTable.ViewMain.DataRowCount =
                        this.ViewDocument.DisplayEntity.Count(target => target.DataKubun != BEH5400.DataKubunType.TotalRec && target.DataKubun != BEH5400.DataKubunType.TotalUchiwakeRec);
                }
            }
            this.PelrinixInquiryTable.FocusFirst();
        }
        #endregion

        #region Protect
        /// <summary>
        /// 明細表に表示するデータを照会画面のセルに設定します。
        /// </summary>
        /// <param name="sender">イベント発生元のオブジェクト</param>
        /// <param name="args">表示用セル情報</param>
        protected override void ViewMain_DemandCellData(object sender, DemandCellEventArgs args)
        {
            // Called for each cell with a row index into DisplayEntity and the cell name; the
            // index has to be below DisplayEntity.Count, which DataRowCount keeps within range.
            var displayEntity = this.ViewDocument.DisplayEntity[args.RowIndex];

            switch (args.Name)
            {
                case "Key2MeiCell_KOTEI":
                    // The spanning cell has text only on Key2 title rows, prefixed with ■ and
                    // formatted by Key2 kind in the same way as tree nodes.
                    if (displayEntity.DataKubun == BEH5400.DataKubunType.Key2TitleRec)
                    {
                        if (this.ReportController.CurrentCondition.Key2 == KomokuID.BmnGrpKey)
                        {
                            args.NewValue = "■" + KomokuEdit.EditFormBumonGroupCode(this.ReportController.SysInfo.BumonKeta, displayEntity.Key2Code, displayEntity.Key2Mei1);
                        }
                        else
                        {
                            args.NewValue = "■" + KomokuEdit.EditCode(this.ReportController.CurrentCondition.Key2, this.ReportController.SysInfo, displayEntity.Key2Code, displayEntity.Key2Mei1);
                        }
                    }
                    break;

                case "KaisyuYoteibi":
                    // The date and customer cells get a per-row cell so borders can differ by row
                    // kind: none on title rows and full borders on other rows.
                    args.RowCell = new TormetoRowCell(args.Name);
                    switch (displayEntity.DataKubun)
                    {
                        case BEH5400.DataKubunType.Key2TitleRec:
                            args.RowCell.CellStyle.BorderSide = CellBorderSide.None;
                            break;
                        case BEH5400.DataKubunType.UriageBunruiRec:
                            args.RowCell.CellStyle.BorderSide = CellBorderSide.All;
                            //前行と同じ回収予定日なら表示しない
                            if (args.RowIndex > 0)
                            {
                                // A detail row's date is left blank when the row above is a detail
                                // or breakdown row with the same date; for example, two detail
                                // rows on the same day show the date once.
                                var previous = this.ViewDocument.DisplayEntity[args.RowIndex - 1];
                                if (previous != null
                                    && (previous.DataKubun == BEH5400.DataKubunType.UriageBunruiRec || previous.DataKubun == BEH5400.DataKubunType.UchiwakeDataRec)
                                    && previous.KaisyuYoteibi == displayEntity.KaisyuYoteibi)
                                {
                                    break;
                                }
                            }
                            // Formatted with the era setting from SysInfo.
                            args.NewValue = StringConverter.ToDateString("2M/2d|2M/2d", this.ReportController.SysInfo.Nengo, displayEntity.KaisyuYoteibi);
                            break;
                        default:
                            args.RowCell.CellStyle.BorderSide = CellBorderSide.All;
                            break;
                    }
                    break;

                case "TokuisakiKey":
                    // Breakdown kinds get the per-row cell but no value. Any kind not listed
                    // throws TormetoArgumentException, so every row reaching this cell must be one
                    // of these seven kinds.
                    args.RowCell = new TormetoRowCell(args.Name);
                    switch (displayEntity.DataKubun)
                    {
                        case BEH5400.DataKubunType.UchiwakeDataRec:
                        case BEH5400.DataKubunType.KaisyuYoteibiKeiUchiwakeRec:
                        case BEH5400.DataKubunType.Key2KeiUchiwakeRec:
                            break;
                        case BEH5400.DataKubunType.Key2TitleRec:
                            args.RowCell.CellStyle.BorderSide = CellBorderSide.None;
                            args.RowCell.CellStyle.Alignment = StringAlignment.Near;
                            break;
                        case BEH5400.DataKubunType.UriageBunruiRec:
                            args.NewValue = KomokuEdit.EditCode(KomokuID.TokuisakiKey, this.ReportController.SysInfo, displayEntity.TokuisakiCode, displayEntity.TokuisakiMei1, displayEntity.TokuisakiMei2);
                            args.RowCell.CellStyle.BorderSide = CellBorderSide.All;
                            args.RowCell.CellStyle.Alignment = StringAlignment.Near;
                            break;
                        // Subtotal rows show a centred label in the customer cell: either the date
                        // subtotal or the Key2 grouping subtotal.
                        case BEH5400.DataKubunType.KaisyuYoteibiKeiRec:
                            args.NewValue = "【回収予定日計】";
                            args.RowCell.CellStyle.BorderSide = CellBorderSide.All;
                            args.RowCell.CellStyle.Alignment = StringAlignment.Center;
                            break;
                        case BEH5400.DataKubunType.Key2KeiRec:
                            args.NewValue = "【" + KomokuEdit.EditBunruiId(this.ReportController.CurrentCondition.Key2, this.ReportController.SysInfo, true) + "計】";
                            args.RowCell.CellStyle.BorderSide = CellBorderSide.All;
                            args.RowCell.CellStyle.Alignment = StringAlignment.Center;
                            break;
                        default:
                            throw new TormetoArgumentException();
                    }
                    break;

                case "KurikoshiZandaka":
                    // Title rows stay blank. Breakdown rows show the tax-rate text, left aligned,
                    // in place of the carried-over balance.
                    if (displayEntity.DataKubun == BEH5400.DataKubunType.Key2TitleRec)
                    {
                        break;
                    }
                    if (displayEntity.DataKubun == BEH5400.DataKubunType.UchiwakeDataRec
                        || displayEntity.DataKubun == BEH5400.DataKubunType.KaisyuYoteibiKeiUchiwakeRec
                        || displayEntity.DataKubun == BEH5400.DataKubunType.Key2KeiUchiwakeRec
                        || displayEntity.DataKubun == BEH5400.DataKubunType.KeiExcZeiritUchiwakeRec)
                    {
                        // 税率 税種別表記
                        args.RowCell = new TormetoRowCell(args.Name);
                        args.RowCell.CellStyle.BorderSide = CellBorderSide.All;
                        args.RowCell.CellStyle.Alignment = StringAlignment.Near;
                        args.NewValue = this.GetZeiritsuZeisyuBetsuText(displayEntity.ZeiRitsu, displayEntity.ZeiSyubetsu);
                        break;
                    }
                    args.NewValue = ClTool.GetDisplayString(displayEntity.KurikoshiZandaka, Digit.DigitZero, NumericEditType.MinusKey, false, false);
                    break;

                case "Seikyubi":
                    // The billing-date column shows the end of the billing period, on detail rows
                    // only.
                    if (displayEntity.DataKubun != BEH5400.DataKubunType.UriageBunruiRec)
                    {
                        break;
                    }
                    args.NewValue = KomokuEdit.EditDate(this.ReportController.SysInfo.Nengo, 1, (int)displayEntity.SeikyuKikanTo);
                    break;

                case "KaisyuYoteigaku":
                    // The scheduled amount appears only in amount mode and never on title rows.
                    if (this.ReportController.CurrentCondition.KingakuDisplayType == PaymentsDisplayType.Category
                        || displayEntity.DataKubun == BEH5400.DataKubunType.Key2TitleRec)
                    {
                        break;
                    }
                    args.NewValue = ClTool.GetDisplayString(displayEntity.KaisyuYoteigaku, Digit.DigitZero, NumericEditType.MinusKey, false, false);
                    break;

                case "Genkin":
                    // Each payment column defers to CanDisplayPaymentCell, passing that column's
                    // type and amount.
                    if (this.CanDisplayPaymentCell(displayEntity, PaymentType.Genkin, displayEntity.Genkin))
                    {
                        args.NewValue = ClTool.GetDisplayString(displayEntity.Genkin, Digit.DigitZero, NumericEditType.MinusKey, false, false);
                    }
                    break;

                case "Kogite":
                    if (this.CanDisplayPaymentCell(displayEntity, PaymentType.Kogite, displayEntity.Kogite))
                    {
                        args.NewValue = ClTool.GetDisplayString(displayEntity.Kogite, Digit.DigitZero, NumericEditType.MinusKey, false, false);
                    }
                    break;

                case "Furikomi":
                    if (this.CanDisplayPaymentCell(displayEntity, PaymentType.Furikomi, displayEntity.Furikomi))
                    {
                        args.NewValue = ClTool.GetDisplayString(displayEntity.Furikomi, Digit.DigitZero, NumericEditType.MinusKey, false, false);
                    }
                    break;

                case "Tegata":
                    if (this.CanDisplayPaymentCell(displayEntity, PaymentType.Tegata, displayEntity.Tegata))
                    {
                        args.NewValue = ClTool.GetDisplayString(displayEntity.Tegata, Digit.DigitZero, NumericEditType.MinusKey, false, false);
                    }
                    break;

                case "Sosai":
                    if (this.CanDisplayPaymentCell(displayEntity, PaymentType.Sosai, displayEntity.Sosai))
                    {
                        args.NewValue = ClTool.GetDisplayString(displayEntity.Sosai, Digit.DigitZero, NumericEditType.MinusKey, false, false);
                    }
                    break;

                case "Densai":
                    if (this.CanDisplayPaymentCell(displayEntity, PaymentType.Densai, displayEntity.Densai))
                    {
                        args.NewValue = ClTool.GetDisplayString(displayEntity.Densai, Digit.DigitZero, NumericEditType.MinusKey, false, false);
                    }
                    break;

                case "MisyuZandaka":
                    // The unpaid balance is left blank on title and breakdown rows, and also when
                    // either billing-period bound differs from its New counterpart.
                    if (displayEntity.DataKubun == BEH5400.DataKubunType.Key2TitleRec
                        || displayEntity.DataKubun == BEH5400.DataKubunType.UchiwakeDataRec
                        || displayEntity.DataKubun == BEH5400.DataKubunType.KaisyuYoteibiKeiUchiwakeRec
                        || displayEntity.DataKubun == BEH5400.DataKubunType.Key2KeiUchiwakeRec)
                    {
                        break;
                    }
                    if (displayEntity.SeikyuKikanFrom != displayEntity.SeikyuKikanFromNew || displayEntity.SeikyuKikanTo != displayEntity.SeikyuKikanToNew)
                    {
                        break;
                    }
                    args.NewValue = ClTool.GetDisplayString(displayEntity.MisyuZandaka, Digit.DigitZero, NumericEditType.MinusKey, false, false);
                    break;

                case "KaisyuSyubetsu":
                    // The collection type appears only in amount mode and only on detail rows,
                    // with its text supplied by the controller.
                    if (this.ReportController.CurrentCondition.KingakuDisplayType == PaymentsDisplayType.Category
                        || displayEntity.DataKubun != BEH5400.DataKubunType.UriageBunruiRec)
                    {
                        break;
                    }
                    args.NewValue = this.ReportController.GetKaisyuSyubetsu(displayEntity);
                    break;

                case "KaisyuHoho":
                    // The collection method is shown only on detail rows, and not for 振込, 相殺 or
                    // 電子記録債権 collections.
                    if (displayEntity.DataKubun == BEH5400.DataKubunType.Key2TitleRec
                        || displayEntity.DataKubun != BEH5400.DataKubunType.UriageBunruiRec
                        || displayEntity.KaisyuSyubetsu == PaymentType.Furikomi
                        || displayEntity.KaisyuSyubetsu == PaymentType.Sosai
                        || displayEntity.KaisyuSyubetsu == PaymentType.Densai)
                    {
                        break;
                    }
                    args.NewValue = this.ReportController.GetKaisyuHoho(displayEntity, false);
                    break;

                // Every cell name built in InitializeView has a case above, so a new body cell
                // added without one throws TormetoException here.
                default:
                    throw new TormetoException();
            }
        }

        /// <summary>
        /// 入金種別ごとの金額セルを表示するかどうかを判定します。
        /// </summary>
        /// <param name="entity">表示データ</param>
        /// <param name="paymentType">セルの入金種別</param>
        /// <param name="amount">セルの金額</param>
        /// <returns>表示する場合はtrue</returns>
        private bool CanDisplayPaymentCell(BEH5400 entity, PaymentType paymentType, decimal amount)
        {
            // Amount mode shows no payment column values at all.
            if (this.ReportController.CurrentCondition.KingakuDisplayType == PaymentsDisplayType.KaisyuYoteigaku)
            {
                return false;
            }

            switch (entity.DataKubun)
            {
                case BEH5400.DataKubunType.Key2TitleRec:
                    return false;
                // Detail and detail-breakdown rows show an amount only under their own collection
                // type; for example, a transfer row fills Furikomi and leaves the other five
                // payment cells blank.
                case BEH5400.DataKubunType.UriageBunruiRec:
                case BEH5400.DataKubunType.UchiwakeDataRec:
                    return entity.KaisyuSyubetsu == paymentType;
                // Subtotal rows hide zero amounts; for example, a date subtotal with no cheques
                // leaves Kogite blank.
                case BEH5400.DataKubunType.KaisyuYoteibiKeiRec:
                case BEH5400.DataKubunType.KaisyuYoteibiKeiUchiwakeRec:
                case BEH5400.DataKubunType.Key2KeiRec:
                case BEH5400.DataKubunType.Key2KeiUchiwakeRec:
                    return amount != 0;
                // Any other kind shows the value even when it is zero.
                default:
                    return true;
            }
        }

        /// <summary>
        /// 税率と税種別のセットを取得。
        /// </summary>
        /// <param name="zeiritsu">税率</param>
        /// <param name="taxKind">税種別</param>
        /// <returns></returns>
        private string GetZeiritsuZeisyuBetsuText(decimal zeiritsu, TaxKind taxKind)
        {
            // A zero rate returns the non-taxable label whatever the tax kind is.
            if (zeiritsu == 0)
            {
                return "非課税";
            }

            //軽減税率の後ろに付ける文字を選択したものにします
            return KomokuEdit.EditZeiSyubetsu(zeiritsu, taxKind, this.ReportController.SysInfo.KeigenZeiritsuMark);
        }

        /// <summary>
        /// 指定された行の内容をクリップボードコピーするためのデータを返します。
        /// </summary>
        /// <param name="rowIndex">試行のインデックス番号</param>
        /// <param name="targetCellNames">対象セル名リスト</param>
        /// <returns>指定された行の内容</returns>
        protected override List<string> GetRowCopyData(int rowIndex, List<string> targetCellNames)
        {
            // The base supplies display strings in targetCellNames order; counter keeps the two
            // lists aligned and advances for every name, replaced or not.
            List<string> rowDatas = base.GetRowCopyData(rowIndex, targetCellNames);
            BEH5400 copyData = new BEH5400();
            copyData = this.ViewDocument.DisplayEntity[rowIndex];
            int counter = 0;

            foreach (string cellName in targetCellNames)
            {
                // Only non-blank display values are replaced with raw values, so cells left blank
                // on screen, such as a repeated date, stay blank in the copy.
                if (!string.IsNullOrEmpty(rowDatas[counter].Trim()))
                {
                    switch (cellName)
                    {
                        case "KaisyuYoteibi":
                            if (copyData.DataKubun == BEH5400.DataKubunType.Key2TitleRec) { break; }
                            // Dates are copied in yyyy/MM/dd form rather than the on-screen
                            // format; title rows keep the base text.
                            rowDatas[counter] = copyData.KaisyuYoteibi.ToString("yyyy/MM/dd");
                            break;
                        case "Seikyubi":
                            rowDatas[counter] = copyData.SeikyuKikanTo.ToString("yyyy/MM/dd");
                            break;
                        case "KurikoshiZandaka":
                            // Breakdown kinds copy the tax-rate text, as on screen; other kinds
                            // copy the balance through GetCopyValueString.
                            if (copyData.DataKubun == BEH5400.DataKubunType.KaisyuYoteibiKeiUchiwakeRec ||
                                copyData.DataKubun == BEH5400.DataKubunType.KeiExcZeiritUchiwakeRec ||
                                copyData.DataKubun == BEH5400.DataKubunType.Key2KeiUchiwakeRec ||
                                copyData.DataKubun == BEH5400.DataKubunType.TotalUchiwakeRec ||
                                copyData.DataKubun == BEH5400.DataKubunType.UchiwakeDataRec)
                            {
                                rowDatas[counter] = this.GetZeiritsuZeisyuBetsuText(copyData.ZeiRitsu, copyData.ZeiSyubetsu);
                                break;
                            }
                            rowDatas[counter] = ClTool.GetCopyValueString(copyData.KurikoshiZandaka, Digit.DigitZero);
                            break;
                        case "KaisyuYoteigaku":
                            // Amounts are copied through GetCopyValueString instead of the display
                            // formatting.
                            rowDatas[counter] = ClTool.GetCopyValueString(copyData.KaisyuYoteigaku, Digit.DigitZero);
                            break;
                        case "Genkin":
                            rowDatas[counter] = ClTool.GetCopyValueString(copyData.Genkin, Digit.DigitZero);
                            break;
                        case "Kogite":
                            rowDatas[counter] = ClTool.GetCopyValueString(copyData.Kogite, Digit.DigitZero);
                            break;
                        case "Furikomi":
                            rowDatas[counter] = ClTool.GetCopyValueString(copyData.Furikomi, Digit.DigitZero);
                            break;
                        case "Tegata":
                            rowDatas[counter] = ClTool.GetCopyValueString(copyData.Tegata, Digit.DigitZero);
                            break;
                        case "Sosai":
                            rowDatas[counter] = ClTool.GetCopyValueString(copyData.Sosai, Digit.DigitZero);
                            break;
                        case "Densai":
                            rowDatas[counter] = ClTool.GetCopyValueString(copyData.Densai, Digit.DigitZero);
                            break;
                        case "MisyuZandaka":
                            rowDatas[counter] = ClTool.GetCopyValueString(copyData.MisyuZandaka, Digit.DigitZero);
                            break;
                        // Names without a case, such as TokuisakiKey or KaisyuHoho, keep the base
                        // text.
                        default:
                            break;
                    }
                }
                counter++;
            }
            return rowDatas;
        }
        #endregion
    }
}
