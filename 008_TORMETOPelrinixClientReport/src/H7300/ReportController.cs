/*
 * Drives the sales ledger report. It normalises stored conditions, keeps separate output and print
 * profiles per paper group, picks a layout resource and a document class, and runs print, preview,
 * PDF and Excel output through an OutputEngine inside a WaitDialog. ExecuteOutput or the
 * test-print handler configures the engine. The WaitDialog callback ExecuteOutputAsync then goes
 * through ExecuteOutputHelper and OutputHelper to fetch rows from the H7300 proxy, or to build
 * dummy rows, and AddEntityList reshapes them into H7300OutputEntity records for the document.
 * m_IsTestPrint is shared by UseFeedPaper, GetOutputDocument and OutputHelper, so it must be set
 * before the engine is built and held until the wait dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.UITools;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.H7300
{
    /// <summary>売上台帳コントローラ</summary>
    internal class ReportController : PelrinixReportControllerBase<BEH7300Condition>
    {

        #region - フィールド -
        /// <summary>テスト印刷かどうかを示す値を表します。</summary>
        bool m_IsTestPrint;

        /// <summary>売上台帳データを計算した日時を表します。</summary>
        DateTime m_CalculateDateTime;
        #endregion

        #region - プロパティ -

        /// <summary>
        /// Narrows the base view state to the nested OutputWorkerState so that its typed
        /// ViewDocument can be reached. The cast holds because CreateDisplayViewState creates that
        /// type. FindNextSeikyusaki and FindPrevSeikyusaki read the result rows through this
        /// property.
        /// </summary>
        private OutputWorkerState DisplayViewState
        {
            get { return (OutputWorkerState)base.DisplayViewState; }
            set { base.DisplayViewState = value; }
        }

        /// <summary>色分け設定の項目名の一覧をカンマ区切り形式で取得します。</summary>
        public override string ColorItemName
        {
            get
            {
                // The sixteen comma-separated names are positional: 0 rule lines, 1 title row, 2
                // sales detail, 3 slip total, 4 delivery name/total, 7 carried balance/period
                // total, 8 negative values, 9 payment detail. Slots 5, 6 and 10–15 are empty.
                // SetColor reads ColorSetting at exactly these indices, so inserting or removing
                // an entry here shifts the colours that SetColor applies.
                return "罫線,タイトル行,売上明細,売上伝票計,納入先名／納入先計,," +
                    ",繰越残高／期間合計,マイナス値,入金明細,,,,,,";
            }
        }

        private bool UseFeedPaper
        {
            get
            {
                // A test print never uses feed-paper continuation; otherwise the stored
                // condition's FeedPaper flag decides. ExecuteOutput copies this value into
                // engine.UseFeedPaper before PrepareDocument.
                if (m_IsTestPrint == true)
                {
                    return false;
                }

                return base.CurrentCondition.FeedPaper;
            }
        }

        #endregion

        //--------------------------------------------------------------
        #region - コンストラクタ -

        /// <summary>コントローラ クラスの新しいインスタンスを初期化します。</summary>
        /// <param name="mainForm">メイン フォーム オブジェクトを表します。</param>
        /// <param name="container">System.ComponentModel.IContainer の実装を表します。</param>
        public ReportController(MainForm mainForm, System.ComponentModel.IContainer container)
            : base(mainForm, container)
        {
            this.m_ConditionDialog = new ConditionDialog(this);
        }

        #endregion

        //--------------------------------------------------------------
        //
        #region - 読み込み関連処理 -

        /// <summary>画面展開時の処理を行います。</summary>
        /// <returns>
        /// 読込が成功した場合は true。失敗した場合は false。
        /// </returns>
        public override bool Load()
        {
            // Base Load runs first so that ConditionCollection and SysInfo are populated before
            // the date range is normalised. Its result is returned unchanged whatever the
            // adjustments below do.
            bool result = base.Load();

            // 2008.05.29 印刷条件設定修正
            base.ConditionCollection.ForEach(condition =>
            {
                // An empty start date, or one on or before SysInfo.DelYMD, is replaced by
                // SysInfo.YMDFrom; an empty or equally old end date becomes today. For example, a
                // stored range whose start is not after DelYMD is widened to begin at YMDFrom,
                // while a later start is kept as it is.
                if (condition.CalcDateFrom.IsEmpty() || condition.CalcDateFrom <= base.SysInfo.DelYMD)
                {
                    condition.CalcDateFrom = base.SysInfo.YMDFrom;
                }
                if (condition.CalcDateTo.IsEmpty() || condition.CalcDateTo <= base.SysInfo.DelYMD)
                {
                    condition.CalcDateTo = IntDate.Today;
                }
            });

            // The test-print button of the print settings dialog is routed to
            // PrintSettingsDialog_TestPrint, which raises m_IsTestPrint for its own run only.
            this.PrintSettingsDialog.TestPrint += new Action(PrintSettingsDialog_TestPrint);
            this.PrintSettingsDialog.OneSideSettingSupport = true;

            return result;
        }

        #endregion

        //--------------------------------------------------------------
        #region プロファイルファイルの保存

        /// <summary>終了時の条件保存は行いません。</summary>
        /// <remarks>
        /// 売上台帳は用紙ごとに条件を切り替えるので、
        /// 出力条件は独自の方法で保存する。
        /// </remarks>
        protected override void SaveConditionOnClosing()
        {
        }
        #endregion
        //
        //--------------------------------------------------------------
        #region - 印刷関連処理 -

        /// <summary>出力条件の設定ダイアログを表示します。</summary>
        /// <param name="parent">親ウインドウ</param>
        /// <param name="type">出力メソッドの種類</param>
        //--------------------------------------------------------------
        public override void ShowOutputConditionDialog(Form parent, OutputMethodType type)
        {
            // 出力条件ファイル、印刷条件ファイルを用紙ごとに切り替える必要があるので
            // 共通の処理を呼び出し先で入れる事にした
            this.GetOutputCondition();
            // Both profiles are reloaded before the base dialog opens, because their section names
            // depend on CurrentCondition.Paper. A paper change therefore swaps in that paper
            // group's stored output and print settings.
            this.GetPrintCondition();

            base.ShowOutputConditionDialog(parent, type);
        }

        /// <summary>
        /// Suffix appended to the name from CreateProfileName to form the output-condition section,
        /// for example ProgramId + "_SenyoRenzoku_OutputCondition". SaveOutputCondition builds the
        /// same name, so loading and saving stay paired per paper group.
        /// </summary>
        private const string PROFILE = "_OutputCondition";
        internal void GetOutputCondition()
        {
            // Ouyo, OuyoTabular and OuyoTabular2 all map to the "Ouyo" suffix, so these three
            // share one stored output condition. Each Senyo paper has its own.
            string profilename = this.CreateProfileName(base.CurrentCondition.Paper) + PROFILE;
            this.OutputCondition = this.ConditionDataFile.GetOutputCondition(profilename);

            // Across the two branches, only OutputUserEnabled and ColorMode differ. Both Senyo
            // papers disable the output-user option and colour mode; every other paper enables
            // both. Excel, preview and PDF stay visible and text-file output stays hidden in
            // either case.
            if (this.CurrentCondition.Paper == YoshiType.SenyoRenzoku || this.CurrentCondition.Paper == YoshiType.SenyoTanpyo)
            {
                this.OutputCondition.ExcelVisible = true;
                this.OutputCondition.PreviewVisible = true;
                this.OutputCondition.PdfVisible = true;
                this.OutputCondition.TextFileVisible = false;

                this.OutputCondition.CompanyNameEnabled = true;
                this.OutputCondition.OutputDateEnabled = true;
                this.OutputCondition.OutputUserEnabled = false;

                this.OutputCondition.TabularEnabled = false;
                this.OutputCondition.PageNumEnabled = true;
                this.OutputCondition.ColorMode = false;
            }
            else
            {
                this.OutputCondition.ExcelVisible = true;
                this.OutputCondition.PreviewVisible = true;
                this.OutputCondition.PdfVisible = true;
                this.OutputCondition.TextFileVisible = false;

                this.OutputCondition.CompanyNameEnabled = true;
                this.OutputCondition.OutputDateEnabled = true;
                this.OutputCondition.OutputUserEnabled = true;

                this.OutputCondition.TabularEnabled = false;
                this.OutputCondition.PageNumEnabled = true;
                this.OutputCondition.ColorMode = true;
            }

            // プロファイルから呼び出した出力情報を出力ダイアログに設定する
            (this.OutputConditionDialog as PelrinixSimpleOutputConditionDialog).OutputCondition = this.OutputCondition;
        }

        /// <summary>
        /// Writes the current OutputCondition back under the same paper-specific section that
        /// GetOutputCondition reads. ExecuteOutput and ExportExcel call it before producing output,
        /// so the choices persist for the paper in use.
        /// </summary>
        internal void SaveOutputCondition()
        {
            string profilename = this.CreateProfileName(base.CurrentCondition.Paper) + PROFILE;
            this.ConditionDataFile.SetOutputCondition(this.OutputCondition, profilename);
        }
        internal void GetPrintCondition()
        {
            // The section is ProgramId plus the paper suffix plus "_PrintCondition", for example
            // ProgramId + "_Ouyo_PrintCondition" for any Ouyo variant. LoadPrintCondition(true)
            // then fills PrintCondition from that section.
            this.PrintCondition.ProfileSection = CreateProfileName(this.CurrentCondition.Paper) + "_PrintCondition";
            this.PrintCondition.LoadPrintCondition(true);

            // The gradation settings are reset after loading, so any stored font, row-height or
            // column-width gradation is overridden for this report whatever the profile holds.
            this.PrintCondition.PrintFontGradations = 0;
            this.PrintCondition.UseRowHeightGradation = false;
            this.PrintCondition.UseColoumnWidthGradation = false;
            this.PrintCondition.UseFontGradation = false;
            if (this.CurrentCondition.Paper == YoshiType.SenyoRenzoku || this.CurrentCondition.Paper == YoshiType.SenyoTanpyo)
            {
                // Senyo papers switch to the formal printer settings with FormalPrintItemFlags
                // cleared. ExecuteOutput later shows the formal print dialog for these papers when
                // StartUpFormalSetting is on or a test print runs.
                this.PrintCondition.UseFormalPrinterSettings = true;
                // 「連続用紙固定」するための設定
                this.PrintSettingsDialog.FormalPrintItemFlags = PrintSettingItemFlags.None;
            }
            else
            {
                this.PrintCondition.UseFormalPrinterSettings = false;
            }
            // Both the print and PDF settings dialogs receive the same PrintCondition object, and
            // ExecuteOutput later assigns that object to engine.PrintSettings.
            this.PrintSettingsDialog.PrintCondition = this.PrintCondition;
            this.PdfSettingsDialog.PrintCondition = this.PrintCondition;
        }

        /// <summary>
        /// Maps the paper to one of three suffixes and prefixes it with ProgramId and an
        /// underscore. Any paper other than the two Senyo types falls into "Ouyo", so a further
        /// paper type would share that profile.
        /// </summary>
        private string CreateProfileName(YoshiType yoshi)
        {
            string suffix = string.Empty;
            string basename = this.ProgramId;
            if (yoshi == YoshiType.SenyoRenzoku)
            {
                suffix = "SenyoRenzoku";
            }
            else if (yoshi == YoshiType.SenyoTanpyo)
            {
                suffix = "SenyoTanpyo";
            }
            else
            {
                suffix = "Ouyo";
            }
            return basename + @"_" + suffix;
        }
        #endregion

        //--------------------------------------------------------------
        #region - 初期化・保存関連処理 -

        protected override TORMETO.BaseFramework.BusinessEntityResult<List<BEAMC>> GetAMC()
        {
            // Loads the stored AMC entries for this caller through the H7300 proxy;
            // CreateConditionList turns them into conditions.
            return CPH7300Factory.Create().LoadPelrinixApp(this.CallerId);
        }

        protected override void SaveAMC(List<BEAMC> amcList)
        {
            // Saving is skipped unless ClTool.IsGenerallyLaunched reports a general launch for
            // this client, so other launch modes leave the stored AMC untouched.
            if (!ClTool.IsGenerallyLaunched(this.ClientInfo))
            {
                return;
            }
            CPH7300Factory.Create().SavePelrinixApp(this.CallerId, amcList);
        }

        /// <summary>
        /// 画面を展開時に実行する、抽象化された処理の本体を記述するメソッド。
        /// コントロール状態の初期化に必要な条件のオブジェクトのリストを作成。
        /// AMCから条件情報を展開するのが基本的な流れになる。
        /// </summary>
        /// <param name="amcCollection">AMCの内容</param>
        /// <returns></returns>
        protected override List<BEH7300Condition> CreateConditionList(List<BEAMC> amcCollection)
        {
            // Builds one condition per AMC entry, in order, and gives only the first one
            // SelectedIndex 0. An empty AMC list yields an empty condition list.
            List<BEH7300Condition> list = new List<BEH7300Condition>();
            for (int i = 0; i < amcCollection.Count; i++)
            {
                BEH7300Condition condition = new BEH7300Condition();
                condition.Initialize(amcCollection[i]);
                if (i == 0)
                {
                    condition.SelectedIndex = 0;
                }
                list.Add(condition);
            }
            return list;
        }

        /// <summary>キー項目1の一覧リストを取得します。</summary>
        /// <returns>キー項目1の一覧リスト</returns>
        protected override List<KomokuID> GetKey1IDList()
        {
            // This report offers no key or output-range items, so this list and the next two are
            // returned empty.
            return new List<KomokuID>();
        }

        /// <summary>キー項目2の一覧リストを取得します。</summary>
        /// <returns>キー項目2の一覧リスト</returns>
        protected override List<KomokuID> GetKey2IDList()
        {
            return new List<KomokuID>();
        }

        /// <summary>出力範囲項目の一覧リストを取得します。</summary>
        /// <returns>出力範囲項目の一覧リスト</returns>
        protected override List<KomokuID> GetOutputRangeIDList()
        {
            return new List<KomokuID>();
        }

        /// <summary>
        /// 項目列の項目名の一覧リストを取得します。
        /// </summary>
        /// <remarks>
        /// DataGridViewのコンボボックスの一覧に表示する内容を定義する
        /// </remarks>
        /// <returns>項目列の項目名の一覧リスト</returns>
        protected override List<KomokuItem> GetKomokuColumnList()
        {
            // These names fill the item-column combo box. RestoreDefaultWidth and
            // InitializeConditionData look up an item named "Tekiyomei" in KomokuColumnList.
            return new List<KomokuItem>()
            {
                new KomokuItem("HizukeRaikan"),
                new KomokuItem("DenpyoNo"),
                new KomokuItem("SyohinMei"),
                new KomokuItem("Suryo"),
                new KomokuItem("Tanka"),
                new KomokuItem("Kingaku"),
                new KomokuItem("ZeiRitsuZeiSyubetsu"),
                new KomokuItem("NyukinSumi"),
                new KomokuItem("Irisu"),
                new KomokuItem("Hakosu"),
                new KomokuItem("Tani"),
                new KomokuItem("SyohinMei2"),
                new KomokuItem("Kikaku"),
                new KomokuItem("Color"),
                new KomokuItem("Size"),
                new KomokuItem("Biko"),
                new KomokuItem("Tekiyomei"),
                new KomokuItem("Uriagedaka"),
                new KomokuItem("Syohizei"),
                new KomokuItem("NyukinGaku"),
                new KomokuItem("Zandaka"),
            };
        }

        /// <summary>
        /// 項目列の項目名の列幅を初期状態に戻します。
        /// </summary>
        public override void RestoreDefaultWidth()
        {
            // After the base resets widths, the "Tekiyomei" column is set to 38.
            // InitializeConditionData applies the same 38 when no stored width exists, so the two
            // defaults have to be changed together.
            base.RestoreDefaultWidth();

            if (this.KomokuColumnList == null)
            {
                return;
            }

            // 2008.04.01 項目列幅のデフォルト値表示修正
            this.KomokuColumnList.Find(item => item.Name == "Tekiyomei").ColumnWidth = 38;
        }

        /// <summary>
        /// 項目列の情報を保持しているオブジェクトを初期化する
        /// </summary>
        /// <returns>処理の成功/失敗を表す値</returns>
        /// <remarks>
        /// "Tekiyomei"の列幅をプロファイルに保存してある場合はプロファイルの値を適用する
        /// </remarks>
        protected override bool InitializeConditionData()
        {
            // Fails when the base fails or leaves KomokuColumnList null or empty. A missing
            // "Tekiyomei" item is not treated as a failure and returns true.
            bool boolResult = base.InitializeConditionData();

            if (!boolResult || this.KomokuColumnList == null || this.KomokuColumnList.Count == 0)
            {
                return false;
            }

            // 項目名の実体を取得
            KomokuItem item = this.KomokuColumnList.Find(i => i.Name == "Tekiyomei");

            // 該当する項目がない場合、処理を終了
            if (item == null)
            {
                return true;
            }

            // プロファイル設定を取得
            using (ProfileSettings profSetting = ProfileSettings.CreateRoamingUserProfile(this.ClientInfo))
            {
                // Reads the stored width from section ProgramId + "_KomokouWidth", under the
                // item's KeyName. TryParse leaves width at 0 for a missing or non-numeric entry. A
                // positive value such as 52 leaves the column as it is, while 0 or a negative
                // number falls through to the default of 38.
                string sectionName = string.Format("{0}_KomokouWidth", this.ProgramId);
                float width = 0;
                float.TryParse(profSetting.Sections[sectionName].Entries[item.KeyName].GetString(), out width);

                // プロファイル設定が存在する場合は処理を終了
                if (width > 0)
                {
                    return true;
                }

                // プロファイル設定が存在しない場合はデフォルト設定の内容をセットする
                item.ColumnWidth = 38;
            }
            return true;
        }
        #endregion

        #region 印刷出力　処理
        /// <summary>帳票の印刷出力結果を保持するオブジェクトを作成します。</summary>
        /// <param name="condition">印刷条件</param>
        /// <param name="outputCondition">出力条件</param>
        /// <returns>作成したオブジェクト</returns>
        //--------------------------------------------------------------
        protected override OutputWorkerStateBase CreateDisplayViewState(BEH7300Condition condition, OutputConditionEx outputCondition)
        {
            // Every output run gets the nested OutputWorkerState, which is the type the
            // DisplayViewState property and ExecuteOutputHelper cast to.
            return new OutputWorkerState(condition, outputCondition);
        }
        #endregion

        #region 帳票印刷用データ 作成処理
        /// <summary>
        /// 帳票の印刷用暫定マスタの作成結果を業務処理から呼び出し元に返す抽象メソッドを実装する。
        /// 作成条件は、印刷条件に依存するので、条件パラメータだけを引数に持つ。
        /// </summary>
        /// <param name="condition">印刷条件</param>
        /// <returns>暫定マスタ作成結果</returns>
        protected override BusinessResult CalculateOutput(BEH7300Condition condition)
        {
            // Records when the ledger was calculated; NyukinKeshikomi sends this timestamp with
            // the reconciliation request.
            m_CalculateDateTime = DateTime.Now;
            return CPH7300Factory.Create().CalculateOutput(this.CallerId, condition);
        }

        /// <summary>帳票印刷データを帳票出力文書の閲覧用データに変換して設定する。ハンドルするのはトランザクション部分だけ。</summary>
        /// <param name="view">帳票出力文書の閲覧用データ</param>
        /// <param name="resultBase">結果を返すオブジェクト</param>
        /// <param name="state">状態情報(未使用)</param>
        //--------------------------------------------------------------
        protected override void ReflectedViewDocument(IViewDocument view, BusinessResult resultBase, object state)
        {
            // The result is expected to carry a List<BEH7300>. Its rows replace the contents of
            // the view document's H7300Result, which FindNextSeikyusaki and FindPrevSeikyusaki
            // then search.
            BusinessEntityResult<List<BEH7300>> result = resultBase as BusinessEntityResult<List<BEH7300>>;
            ViewDocument viewH6550 = (ViewDocument)view;
            viewH6550.H7300Result.Clear();
            viewH6550.H7300Result.AddRange(result.Target);
        }

        /// <summary>
        /// 対象さきの次コードを取得する
        /// </summary>
        /// <param name="SeikyusakiCode"></param>
        /// <returns></returns>
        public string FindNextSeikyusaki(string SeikyusakiCode)
        {
            List<BEH7300> viewlist = this.DisplayViewState.ViewDocument.H7300Result;

            int index = 0;
            // Takes the last row with the given code, so the row after it necessarily has a
            // different code. If the match is the final row, the input is returned. If the code is
            // absent, FindLastIndex gives -1 and index + 1 is 0, so a non-empty list returns the
            // first row's code.
            index = viewlist.FindLastIndex(be => be.SeikyusakiCode == SeikyusakiCode);
            if (viewlist.Count > (index + 1))
                SeikyusakiCode = viewlist[index + 1].SeikyusakiCode;

            return SeikyusakiCode;

        }

        /// <summary>
        /// 対象さきの前コードを取得する
        /// </summary>
        /// <param name="SeikyusakiCode"></param>
        /// <returns></returns>
        public string FindPrevSeikyusaki(string SeikyusakiCode)
        {
            List<BEH7300> viewlist = this.DisplayViewState.ViewDocument.H7300Result;

            int index = 0;
            // Takes the first row with the code, so the row before it necessarily has a different
            // code. An absent code (-1) or a match at row 0 returns the input unchanged.
            index = viewlist.FindIndex(be => be.SeikyusakiCode == SeikyusakiCode);
            if (index > 0)
                SeikyusakiCode = viewlist[index - 1].SeikyusakiCode;

            return SeikyusakiCode;
        }
        #endregion

        #region 帳票出力文書の作成関連の処理
        /// <summary>帳票出力文書のインスタンスを作成して取得します。</summary>
        /// <param name="OutputCondition">出力条件</param>
        /// <returns>作成された帳票出力文書オブジェクト</returns>
        protected override OutputDocument GetOutputDocument(OutputConditionEx OutputCondition)
        {
            // 用紙の種類で使い分ける
            if (this.CurrentCondition.Paper == YoshiType.Ouyo || this.CurrentCondition.Paper == YoshiType.OuyoTabular || this.CurrentCondition.Paper == YoshiType.OuyoTabular2)
            {
                // The Ouyo check comes first, so a test print on an Ouyo paper still gets the Ouyo
                // document. The test document is used only for Senyo papers while m_IsTestPrint is
                // set. The Ouyo document takes OtherOutputCondition, which relies on the output
                // condition being a BEPelrinixOutputCondition.
                return new ReportOutputDocumentOuyo(((BEPelrinixOutputCondition)OutputCondition).OtherOutputCondition);
            }
            if (m_IsTestPrint)
            {
                return new ReportOutputDocumentTest();
            }
            return new ReportOutputDocumentSenyo();
        }
        #endregion

        #region テスト印刷処理
        /// <summary>印刷設定のテスト印刷を実行する処理</summary>
        //--------------------------------------------------------------
        private void PrintSettingsDialog_TestPrint()
        {
            // The flag is raised before the document is chosen and the wait dialog runs, because
            // GetOutputDocument and OutputHelper both read it. The finally block lowers it again
            // on every exit path, including early returns and exceptions.
            m_IsTestPrint = true;
            try
            {
                OutputEngine engine = new OutputEngine(this.Caption);
                engine.DocumentHeader = this.OutputConditionDialog.DocumentHeader;
                // The test print goes to the printer and, further down, is set to monochrome,
                // regardless of the saved output type and colour settings.
                engine.DocumentHeader.OutputType = OutputType.Print;
                engine.DesignLayout = this.GetOutputDesignLayout();

                // ページ番号・印刷日付を出力しない場合は項目を削除する
                OutputItemCollection items = engine.DesignLayout.GetItemCollection(OutputClass.Header);
                // Header items named "Page" and "PageManually" are removed when page numbers are
                // hidden, and "PrintDate" is removed when the print date is hidden. A layout
                // without a header collection is left as it is.
                if (items != null)
                {
                    if (engine.DocumentHeader.PageVisible == false)
                    {
                        items.RemoveAll(item => item.Name == "Page" || item.Name == "PageManually");
                    }
                    if (engine.DocumentHeader.PrintDateVisible == false)
                    {
                        items.RemoveAll(item => item.Name == "PrintDate");
                    }
                }
                engine.DesignLayout.Monochrome = true;

                engine.PrintSettings = this.PrintCondition;
                engine.Document = this.GetOutputDocument(this.OutputCondition);

                // AddEntityList later reads this Header as a List<BEH7300Condition> and formats
                // every row from its element 0.
                engine.Document.Header = SetOutputHeader(this.CurrentCondition);

                SizeF areaSize = engine.PrintSettings.GetOutputAreaSize(engine.DocumentHeader.OutputType);
                bool fgEnlargeError = false;
                // Single-sheet Senyo paper needs a printable height of at least 68 rows at the
                // X1_13 row pitch, as converted by AdjustDesignValues.SetRowValue. A shorter area
                // shows a warning and stops before any output. ExecuteOutput and IsEnoughPrintArea
                // repeat the same check.
                if (this.CurrentCondition.Paper == YoshiType.SenyoTanpyo)
                {
                    if (areaSize.Height < AdjustDesignValues.SetRowValue(68, RowPitch.X1_13))
                    {
                        TormetoMessageBox.ShowExclamation(this.PrintSettingsDialog,
                                "用紙の縦ｻｲｽﾞが小さいのでこの帳票はﾌﾟﾘﾝﾄできません。「印刷設定」で用紙ｻｲｽﾞを変更してください。", base.Title);
                        fgEnlargeError = true;
                    }
                }
                if (fgEnlargeError)
                {
                    return;
                }

                // If PrepareDocument returns false, the test print ends here without any further
                // message.
                if (engine.PrepareDocument(this.PrintSettingsDialog, null) == false)
                {
                    return;
                }

                // The state carries the engine and the owner form. ExecuteOutputAsync is
                // registered as the wait dialog's callback and receives this state as its
                // executeState.
                OutputWorkerStateBase state = this.CreateDisplayViewState(this.CurrentCondition, this.OutputCondition);
                state.OutputEngine = engine;
                state.Owner = this.PrintSettingsDialog;

                WaitDialog waitDialog = new WaitDialog();
                waitDialog.Tag = OutputMethodType.Print;        // 印刷
                waitDialog.ProgressBarVisible = true;
                waitDialog.ProgressBarStyle = ProgressBarStyle.Marquee;
                waitDialog.ExecuteState = state;
                waitDialog.Callback = this.ExecuteOutputAsync;
                waitDialog.ShowDialog(this.PrintSettingsDialog);
            }
            finally
            {
                // 処理完了で必ずフラグを下げる
                m_IsTestPrint = false;
            }
        }
        #endregion

        #region 出力実行処理
        /// <summary>出力機能を実行する処理</summary>
        /// <param name="parent">親となるウインドウ</param>
        /// <param name="methodType">出力方法</param>
        //--------------------------------------------------------------
        protected override void ExecuteOutput(Form parent, OutputMethodType methodType)
        {
            // The clones go into the document header and the worker state. Layout choice, paper
            // checks and the final StartPage update still read or write CurrentCondition directly.
            BEH7300Condition condition = this.CurrentCondition.Clone();
            OutputConditionEx outputCondition = this.OutputCondition.CloneEx();

            // 出力条件を保存
            this.SaveOutputCondition();

            // The output condition has already been saved at this point, so a run abandoned at any
            // later step still keeps the user's output choices.
            OutputEngine engine = new OutputEngine(this.Caption);
            engine.DocumentHeader = this.OutputConditionDialog.DocumentHeader;
            engine.DesignLayout = this.GetOutputDesignLayout();
            engine.PrintSettingsDialog = this.PrintSettingsDialog;

            // ページ番号・印刷日付を出力しない場合は項目を削除する
            OutputItemCollection items = engine.DesignLayout.GetItemCollection(OutputClass.Header);
            if (items != null)
            {
                if (engine.DocumentHeader.PageVisible == false)
                {
                    items.RemoveAll(item => item.Name == "Page" || item.Name == "PageManually");
                }
                if (engine.DocumentHeader.PrintDateVisible == false)
                {
                    items.RemoveAll(item => item.Name == "PrintDate");
                }
            }


            // 追加印刷項目に差がある場合出力する際にバーが描かれて表示されることがあるので判定を訂正
            engine.DesignLayout.FooterLineVisible = ((BEPelrinixOutputCondition)this.OutputCondition).OtherOutputCondition.IsOutputUser;

            //モノクロ値を取得
            bool isMonochrome = false;
            // Monochrome is on when option index 0 is selected for the method matching the
            // header's output type: Print, PreviewDialog or PDF. Any other output type, such as
            // Excel, keeps false and so receives the colours from SetColor.
            if (engine.DocumentHeader.OutputType == OutputType.Print)
                isMonochrome = OutputCondition.GetOutputMethodCondition(OutputMethodType.Print).OptionSelectedIndex == 0;
            else if (engine.DocumentHeader.OutputType == OutputType.Preview)
                isMonochrome = OutputCondition.GetOutputMethodCondition(OutputMethodType.PreviewDialog).OptionSelectedIndex == 0;
            else if (engine.DocumentHeader.OutputType == OutputType.PDF)
                isMonochrome = OutputCondition.GetOutputMethodCondition(OutputMethodType.PDF).OptionSelectedIndex == 0;

            engine.DesignLayout.Monochrome = isMonochrome;

            // モノクロ印刷でない場合は色を設定する
            if (engine.DesignLayout.Monochrome == false)
            {
                // Pens and text colours are filled from ColorSetting only for colour output.
                this.SetColor(engine);
            }

            engine.PrintSettings = this.PrintCondition;
            SizeF areaSize;
            OutputWorkerStateBase state;
            WaitDialog waitDialog;
            bool fgEnlargeError;

            // 連続用紙固定メッセージを表示できるのは連続用紙 固定印刷の場合のみで、
            // ファイル出力やプレビューの場合表示する必要はない
            if (this.CurrentCondition.Paper == YoshiType.SenyoRenzoku || this.CurrentCondition.Paper == YoshiType.SenyoTanpyo)
            {
                // For Senyo papers sent to the printer, the formal print dialog appears when
                // StartUpFormalSetting is on or a test print is already flagged. OK continues as a
                // normal run, TestPrint turns this run into a test print, and any other answer
                // returns without output.
                if (methodType == OutputMethodType.Print && (engine.PrintSettings.StartUpFormalSetting || m_IsTestPrint == true))
                {
                    PrintSettingItemFlags formalItem = PrintSettingItemFlags.None;
                    FormalPrintDialogResult dialogResult = engine.ShowFormalPrintDialog(parent, formalItem);
                    if (dialogResult == FormalPrintDialogResult.OK)
                    {
                        m_IsTestPrint = false;
                    }
                    else if (dialogResult == FormalPrintDialogResult.TestPrint)
                    {
                        m_IsTestPrint = true;
                    }
                    else
                    {
                        return;
                    }
                }
            }
            // The document is chosen after the formal dialog, because that dialog's answer changes
            // m_IsTestPrint and therefore which class GetOutputDocument returns.
            engine.Document = this.GetOutputDocument(outputCondition);

            engine.Document.Header = SetOutputHeader(condition);

            areaSize = engine.PrintSettings.GetOutputAreaSize(engine.DocumentHeader.OutputType);
            fgEnlargeError = false;
            // This is the same single-sheet height check as in the test print. Here the flag is
            // lowered on failure, so a later run is not treated as a test print.
            if (this.CurrentCondition.Paper == YoshiType.SenyoTanpyo)
            {
                if (areaSize.Height < AdjustDesignValues.SetRowValue(68, RowPitch.X1_13))
                {
                    TormetoMessageBox.ShowExclamation(parent,
                            "用紙の縦ｻｲｽﾞが小さいのでこの帳票はﾌﾟﾘﾝﾄできません。「印刷設定」で用紙ｻｲｽﾞを変更してください。", base.Title);
                    fgEnlargeError = true;
                }
            }
            if (fgEnlargeError)
            {
                m_IsTestPrint = false;
                return;
            }

            // テスト印刷ではプレビューからの印刷を処理しない
            if (m_IsTestPrint == false)
            {
                ((PelrinixOutputDocumentBase)engine.Document).PrintFromPreview += new Action(base.PrintFromPreview);
            }

            // 2011.06.17 	連続ページ数指定修正 ↓処理の指定がかなり遅れて影響がでていた
            engine.UseFeedPaper = this.UseFeedPaper;
            // A failed PrepareDocument ends the run with the test flag lowered, in the same way as
            // the height check above.
            if (engine.PrepareDocument(parent, null) == false)
            {
                m_IsTestPrint = false;
                return;
            }

            //------------------------------------------------------------------

            state = this.CreateDisplayViewState(condition, outputCondition);
            // The state is built from the cloned condition and output condition, together with the
            // prepared engine and the parent form as owner.
            state.OutputEngine = engine;
            state.Owner = parent;

            // Only non-test runs write an operation log entry.
            if (m_IsTestPrint == false)
            {
                // テスト印刷のときは、ログを残さない
                this.WriteOpelationLog(methodType);
            }

            // The Tag records the output method, and ExecuteOutputAsync is the callback that
            // performs the run with this state.
            waitDialog = new WaitDialog();
            waitDialog.Tag = methodType;
            waitDialog.ProgressBarVisible = true;
            waitDialog.ProgressBarStyle = ProgressBarStyle.Marquee;
            waitDialog.ExecuteState = state;
            waitDialog.Callback = this.ExecuteOutputAsync;

            // e-DOCにPDFファイルを出力する場合のみの処理
            if (methodType == OutputMethodType.PDF && this.PdfEDocIntegration == true)
            {
                // When e-DOC integration is configured, an item tag is built from the run's
                // condition, the output runs, and the PDF at the header's FilePath is uploaded
                // only if ExecuteOutputAsync found data. Without an upload setting, the user is
                // asked whether to output anyway, and declining returns without output.
                if (this.EDocUploadSetting != null)
                {
                    state.EDocItemTag = this.CreateEDocItemTag(state.Condition);
                    waitDialog.ShowDialog(parent);

                    // 対象データなしメッセージはすでに表示
                    if (state.IsExistData == true)
                    {
                        base.PdfUpload(engine.DocumentHeader.FilePath, state.EDocItemTag);
                    }
                }
                else
                {
                    if (this.PdfEDocIntegration == true && this.EDocUploadSetting == null)
                    {
                        string msg = "e-DOC連動設定が行われていないため、" +
                            "ファイルのアップロードは実行されません。" +
                            "\r\n出力を実行しますか？";
                        if (TormetoMessageBox.ShowQuestion(this.MainForm, msg, this.Caption, true) == false)
                        {
                            return;
                        }
                    }
                    waitDialog.ShowDialog(parent);
                }
            }
            else
            {
                waitDialog.ShowDialog(parent);
            }

            // After a test print, the base ExecuteOutput also runs and the flag is lowered. The
            // preview and page carry-over below apply only to real runs that produced data.
            if (m_IsTestPrint == true)
            {
                // テスト印刷時の例外処理
                base.ExecuteOutput(parent, methodType);
                m_IsTestPrint = false;
            }
            else
            {
                if (state.IsExistData == true)
                {
                    if (methodType == OutputMethodType.PreviewDialog)
                    {
                        // During a preview, printer changes are checked by
                        // PrintSettingsDialog_ValidatePrinter, which rejects a printable area too
                        // short for single-sheet paper. After ShowPreviewDailog returns, the
                        // handler and the form-work flag are removed, so other uses of the dialog
                        // are unaffected.
                        engine.PrintSettingsDialog.ValidatePrinter += new EventHandler<ValidatePrinterEventArgs>(this.PrintSettingsDialog_ValidatePrinter);
                        engine.PrintSettingsDialog.FormalPrintItemFlags = PrintSettingItemFlags.UseFormWorkPrinterSettings;
                        engine.ShowPreviewDailog(null);
                        engine.PrintSettingsDialog.ValidatePrinter -= new EventHandler<ValidatePrinterEventArgs>(this.PrintSettingsDialog_ValidatePrinter);
                        engine.PrintSettingsDialog.FormalPrintItemFlags = PrintSettingItemFlags.None;
                    }
                    H7300OutputDocumentBase outdoc = engine.Document as H7300OutputDocumentBase;
                    // Only a document that tracks page numbers carries the page over. The next run
                    // then continues from the last page: a last page of 12 gives StartPage 13,
                    // while 999999 or more wraps back to 1.
                    if (outdoc.IsSetPageNo == false)
                    {
                        return;
                    }
                    // 売上台帳固有処理
                    this.CurrentCondition.StartPage = (outdoc.Page >= 999999) ? 1 : outdoc.Page + 1;
                }
            }
        }

        /// <summary>印刷設定ダイアログのバリデート</summary>
        /// <remarks>印刷範囲を超えた場合はNGにする(プレビュー出力がエラーとなるので）</remarks>
        private void PrintSettingsDialog_ValidatePrinter(object sender, ValidatePrinterEventArgs e)
        {
            // The sender becomes the owner of any warning, and setting Cancel rejects the chosen
            // printer setup.
            Form owner = sender as Form;
            if (!IsEnoughPrintArea(e.OutputAreaSize.Height, owner))
            {
                e.Cancel = true;
            }
        }

        /// <summary>印刷範囲の取得</summary>
        private bool IsEnoughPrintArea(float areaHeight, Form owner)
        {
            // Only single-sheet Senyo paper has a minimum height; every other paper passes.
            if (base.CurrentCondition.Paper != YoshiType.SenyoTanpyo)
            {
                return true;
            }

            // 用紙条件や指定位置で印刷範囲が不足している場合は処理を行わない
            if (areaHeight < AdjustDesignValues.SetRowValue(68, RowPitch.X1_13))
            {
                TormetoMessageBox.ShowExclamation(owner,
                        "用紙の縦ｻｲｽﾞが小さいのでこの帳票はﾌﾟﾘﾝﾄできません。「印刷設定」で用紙ｻｲｽﾞを変更してください。", base.Title);
                return false;
            }
            return true;
        }

        private void ExecuteOutputAsync(WaitContext context, object executeState)
        {
            OutputWorkerStateBase state = (OutputWorkerStateBase)executeState;
            OutputEngine engine = state.OutputEngine;

            // Rows are written first, then FinalizeDocument closes the document and reports
            // whether any data existed.
            this.ExecuteOutputHelper(context, state, engine);

            BusinessEntityResult<BEOutput> result = engine.FinalizeDocument();
            // IsExistData is reset before the checks, so an error leaves it false, and
            // ExecuteOutput then skips the e-DOC upload and the StartPage update. An error stored
            // in state.ErrorInfo by OutputHelper takes precedence over the finalize result's
            // message.
            state.IsExistData = false;
            if (result.Status == BusinessStatus.Error || state.ErrorInfo != null)
            {
                context.SetErrorOnFinish((state.ErrorInfo ?? result).ErrorMessage, this.Caption);
                return;
            }
            state.IsExistData = result.Target.ExistData;
            if (state.IsExistData == false)
            {
                // With no data, the run finishes with an information-icon message rather than an
                // error.
                context.SetErrorOnFinish("対象データがありません。", this.Caption, MessageBoxIcon.Information);
            }
        }

        /// <summary>出力を実行する処理</summary>
        /// <param name="context">非同期実行状態</param>
        /// <param name="workerState">状態を保持するオブジェクト</param>
        /// <param name="outputEngine">帳票出力文書を管理するオブジェクト</param>
        //--------------------------------------------------------------
        protected override void ExecuteOutputHelper(WaitContext context, OutputWorkerStateBase workerState, OutputEngine outputEngine)
        {
            // OutputHelper returns false on a cancel, a non-Normal proxy status or a failed
            // document step, and any of these marks the engine as cancelled.
            if (this.OutputHelper<OutputEngine>(context, (OutputWorkerState)workerState, outputEngine, AddEntityList) == false)
            {
                outputEngine.Cancel = true;
                return;
            }
        }

        /// <summary>
        /// Generic over the document type so that the row-adding step can be injected; here T is
        /// OutputEngine and addH7300List is AddEntityList. Returns true only when rows were added
        /// and no cancel was seen before or after.
        /// </summary>
        private bool OutputHelper<T>(WaitContext context, OutputWorkerState state, T document, Func<T, List<BEH7300>, bool> addH7300List)
        {
            bool ret = false;
            BEH7300Condition condition = state.Condition;

            if (context.Cancel == true)
            {
                return ret;
            }

            // A test print does not call the server. Dummy rows come from BEH7300 for the two
            // Senyo papers; for any other paper the list stays empty but is still passed on.
            if (m_IsTestPrint == true)
            {
                // テスト印刷用のダミーデータを作成
                List<BEH7300> list = new List<BEH7300>();

                if (condition.Paper == YoshiType.SenyoRenzoku)
                {
                    list.AddRange(new BEH7300().CreateTestPrintDataRenzoku(this.SysInfo));
                }
                else if (condition.Paper == YoshiType.SenyoTanpyo)
                {
                    list.AddRange(new BEH7300().CreateTestPrintDataTanpyo(this.SysInfo));
                }
                bool flag = addH7300List(document, list);
                if (flag == false)
                {
                    return ret;
                }
            }
            else
            {
                // Rows come from the proxy's CalculateOutput with the run's condition. The
                // progress maximum is set from the row count before the status is checked. A
                // non-Normal status is stored in state.ErrorInfo so that ExecuteOutputAsync
                // reports its message.
                BusinessEntityResult<List<BEH7300>> result = CPH7300Factory.Create().CalculateOutput(this.CallerId, condition);

                if (context.Cancel == true)
                {
                    return ret;
                }
                context.MaximumProgressValue = result.Target.Count;
                // 正常に取得できた場合のみ出力する（計算が断った印刷条件は、そのメッセージを出します）
                if (result.Status != BusinessStatus.Normal)
                {
                    state.ErrorInfo = result;
                    return ret;
                }
                bool flag2 = addH7300List(document, result.Target);
                if (flag2 == false)
                {
                    return ret;
                }
            }
            // A cancel that arrives while rows are being added still makes the whole run fail.
            if (context.Cancel == true)
            {
                return ret;
            }
            ret = true;
            return ret;
        }

        /// <summary>
        /// Converts each ledger row into an H7300OutputEntity and adjusts captions, names and
        /// amounts by row kind, then passes the list to the document and executes it. Rows are
        /// processed in list order, because delivery names and the tax-breakdown index carry over
        /// from earlier rows.
        /// </summary>
        private bool AddEntityList(IOutputEngine engine, List<BEH7300> addList)
        {
            List<H7300OutputEntity> outputTarget = new List<H7300OutputEntity>();

            // The first condition in the header list drives the formatting of every row.
            BEH7300Condition condition = (engine.Document.Header as List<BEH7300Condition>)[0];

            bool isExcel = (engine.DocumentHeader.OutputType == OutputType.Excel);
            // Delivery-name state for Excel output. The key code follows the latest slip row whose
            // code changed or whose Kubun is Uriage. Names come only from an Uriage row, and
            // isNonyusaki marks that such a row started the current group.
            bool isNonyusaki = false;
            string keyNonyusakiCode = string.Empty;
            string keyNonyusakiMei1 = string.Empty;
            string keyNonyusakiMei2 = string.Empty;
            // recNo is incremented for every row, whether dropped or kept, so it stays equal to
            // the row's index in addList for SetHeaderHizuke.
            int recNo = 0;
            // Reset on each ZeiritsuUchiwake row and continued by a following ZeiritsuUchiwake2
            // row.
            int zeiritsuUchiwakeIndex = 0;
            if (addList != null)
            {
                addList.ForEach(H7300 =>
                {
                    H7300OutputEntity target = new H7300OutputEntity(H7300);

                    #region 出力エンティティの編集
                    // 見出し代わりに指定されている伝票日付 
                    if (condition.Paper == YoshiType.SenyoRenzoku)
                    {
                        // Continuous Senyo paper takes a heading date per row, which
                        // SetHeaderHizuke looks up around recNo in addList.
                        target.HeadHizuke = SetHeaderHizuke(target, addList, recNo, condition);
                    }

                    switch (target.Kikan)
                    {
                        case BEH7300.KikanType.KeizokuNonyusakiMei:
                            outputTarget.Add(target);
                            break;
                        case (BEH7300.KikanType.Denpyo):
                            // Example: an Uriage row for code A sets the key to A, sets
                            // isNonyusaki, and copies its two names. A following payment row for A
                            // keeps all of that. A row for code B resets the key to B, clears the
                            // names and isNonyusaki, so in Excel that row gets an empty code and
                            // empty names.
                            if (target.Kubun == BEH7300.KubunType.Uriage || target.NonyusakiCode != keyNonyusakiCode)
                            {
                                isNonyusaki = false;
                                keyNonyusakiCode = target.NonyusakiCode;
                                keyNonyusakiMei1 = string.Empty;
                                keyNonyusakiMei2 = string.Empty;
                            }
                            if (target.Kubun == BEH7300.KubunType.Uriage)
                            {
                                isNonyusaki = true;
                                keyNonyusakiMei1 = target.NonyusakiMei1;
                                keyNonyusakiMei2 = target.NonyusakiMei2;
                            }

                            // EditKikannaiDenpyoEntity may reject the row, as it does for
                            // Uriage-kind rows in Excel. Only accepted rows receive the Excel
                            // delivery fields and join the output.
                            if (EditKikannaiDenpyoEntity(target, isExcel, condition))
                            {
                                // EXCELデータ作成時用納入先編集
                                if (isExcel)
                                {
                                    if (isNonyusaki == false)
                                    {
                                        target.NonyusakiCode = string.Empty;
                                    }

                                    target.NonyusakiMei1 = keyNonyusakiMei1;
                                    target.NonyusakiMei2 = keyNonyusakiMei2;
                                }
                                outputTarget.Add(target);
                            }

                            break;
                        case (BEH7300.KikanType.NonyusakiSyukei):
                            outputTarget.Add(target);
                            break;
                        case (BEH7300.KikanType.Uriage):
                            if (condition.MeisaiSyoshiki == MeisaiSyoshikiType.Hinmei)
                            {
                                // In Hinmei format, the consumption tax SyohiZei1 is added into
                                // the sales amount of Uriage rows.
                                target.Uriage += target.SyohiZei1;
                            }
                            outputTarget.Add(target);
                            break;
                        case (BEH7300.KikanType.Kessai):

                            // EXCELデータ作成時用納入先編集
                            if (isExcel)
                            {
                                if (isNonyusaki == false)
                                {
                                    target.NonyusakiCode = string.Empty;
                                }
                                target.NonyusakiMei1 = keyNonyusakiMei1;
                                target.NonyusakiMei2 = keyNonyusakiMei2;
                            }

                            // 決済手数料の転嫁の場合はキャプションを「税込決済手数料」に変換する
                            target.KessaiFeeCaption = (target.KessaiFeeTaxRate != decimal.Zero)
                                && (target.KessaiFeeZeikomiKubun == TaxType.TenkaZeinuki)
                                ? "［税込決済手数料］" : "［決済手数料\u3000\u3000］";

                            // The company name joins its second part after a space when that part
                            // is non-empty. Excel output also puts a space between the caption and
                            // the name, while printed output joins them directly.
                            target.KessaikaisyaMei = target.KessaikaisyaMei1;
                            if (0 < target.KessaikaisyaMei2.Length)
                            {
                                target.KessaikaisyaMei += " ";
                                target.KessaikaisyaMei += target.KessaikaisyaMei2;
                            }

                            if (isExcel)
                            {
                                target.KessaiFeeCaptionAndKaisyaMei = target.KessaiFeeCaption + " " + target.KessaikaisyaMei;
                            }
                            else
                            {
                                target.KessaiFeeCaptionAndKaisyaMei = target.KessaiFeeCaption + target.KessaikaisyaMei;
                            }
                            outputTarget.Add(target);
                            break;
                        case (BEH7300.KikanType.SashihikiNyukingaku):
                            // EXCELデータ作成時用納入先編集
                            if (isExcel)
                            {
                                if (isNonyusaki == false)
                                {
                                    target.NonyusakiCode = string.Empty;
                                }
                                target.NonyusakiMei1 = keyNonyusakiMei1;
                                target.NonyusakiMei2 = keyNonyusakiMei2;
                            }

                            // OuyoTabular puts only the formatted date after the caption, and an
                            // empty date leaves just the caption. Other papers append the date
                            // when it is present, followed by KessaiTekiyo. KessaiTekiyoMei
                            // combines the caption and the tekiyo with a space for every paper.
                            if (condition.Paper == YoshiType.OuyoTabular)
                            {
                                target.SashihikiNyukingakuCaptionAndKessaibi = "［差引入金予定\u3000］" + EditDisplayDate(target.Kessaibi);
                            }
                            else
                            {
                                target.SashihikiNyukingakuCaptionAndKessaibi = "［差引入金予定\u3000］" + ((target.Kessaibi != IntDate.Empty) ? EditDisplayDate(target.Kessaibi) : "") + target.KessaiTekiyo;
                            }

                            target.KessaiTekiyoMei = "［差引入金予定\u3000］" + " " + target.KessaiTekiyo;
                            outputTarget.Add(target);
                            break;
                        case (BEH7300.KikanType.ZeiritsuUchiwake):

                            // The caption follows SysInfo.ZeiritsuUchiwakeHyoki, matching the text
                            // style that EditZeiUchiwakeText chooses.
                            target.ZeiUchiwakeCaption = this.SysInfo.ZeiritsuUchiwakeHyoki == ZeiritsuUchiwakeHyokiType.Hyojitoru ?
                                KomokuEdit.ZeiUchiwakeCaption : KomokuEdit.ZeiUchiwakeKomiCaption;

                            zeiritsuUchiwakeIndex = 0;
                            if (isExcel == false)
                            {
                                // Because && binds tighter than ||, the two-line test reads
                                // (OuyoTabular, Hinmei, spec/colour/size and remark) or
                                // (OuyoTabular2, second name and spec). These are the settings
                                // that select the Hinmei3 layouts in GetOutputDesignLayout. The
                                // one-line list covers the Senyo papers, OuyoTabular in Denpyo
                                // format, and the Hinmei2 choices. Excel output and any other
                                // setting leave ZeiUchiwake unset, and the row is still added.
                                if ((condition.Paper == YoshiType.OuyoTabular &&
                                     condition.MeisaiSyoshiki == MeisaiSyoshikiType.Hinmei &&
                                     condition.IsKikakuColorSize == true &&
                                     condition.IsBiko == true ||
                                     condition.Paper == YoshiType.OuyoTabular2 &&
                                     condition.IsSyohinMei2 == true &&
                                     condition.IsKikakuColorSize == true))
                                {
                                    // 2行出力する
                                    target.ZeiUchiwake = this.EditZeiUchiwakeText(target, zeiritsuUchiwakeIndex++);
                                    target.ZeiUchiwake2 = this.EditZeiUchiwakeText(target, zeiritsuUchiwakeIndex++);
                                }
                                else if (condition.Paper == YoshiType.SenyoRenzoku ||
                                         condition.Paper == YoshiType.SenyoTanpyo ||
                                         (condition.Paper == YoshiType.OuyoTabular && condition.MeisaiSyoshiki == MeisaiSyoshikiType.Denpyo) ||
                                         (condition.Paper == YoshiType.OuyoTabular && condition.MeisaiSyoshiki == MeisaiSyoshikiType.Hinmei &&
                                          (condition.IsKikakuColorSize || condition.IsBiko || condition.IsNyukinTekiyo)) ||
                                         (condition.Paper == YoshiType.OuyoTabular2 &&
                                          (condition.IsSyohinMei2 || condition.IsKikakuColorSize)))
                                {
                                    // 1行出力する
                                    target.ZeiUchiwake = this.EditZeiUchiwakeText(target, zeiritsuUchiwakeIndex++);
                                }
                            }

                            outputTarget.Add(target);
                            break;
                        case (BEH7300.KikanType.ZeiritsuUchiwake2):
                            // Continuation row. The index continues from the preceding
                            // ZeiritsuUchiwake row, so after entries 0 and 1 it starts at entry 2
                            // of this row's list. An index past the end of the list gives an empty
                            // string. In Excel output the previous row left the index at 0, so
                            // this row starts at entry 0.
                            if (isExcel == false &&
                                ((condition.Paper == YoshiType.OuyoTabular &&
                                  condition.MeisaiSyoshiki == MeisaiSyoshikiType.Hinmei &&
                                  condition.IsKikakuColorSize == true &&
                                  condition.IsBiko == true) ||
                                 (condition.Paper == YoshiType.OuyoTabular2 &&
                                  condition.IsSyohinMei2 == true &&
                                  condition.IsKikakuColorSize == true)))
                            {
                                target.ZeiUchiwake = this.EditZeiUchiwakeText(target, zeiritsuUchiwakeIndex++);
                                target.ZeiUchiwake2 = this.EditZeiUchiwakeText(target, zeiritsuUchiwakeIndex++);
                                target.ZeiUchiwake3 = this.EditZeiUchiwakeText(target, zeiritsuUchiwakeIndex++);
                            }
                            else if (isExcel == false &&
                                     (condition.Paper == YoshiType.SenyoRenzoku ||
                                      condition.Paper == YoshiType.SenyoTanpyo ||
                                      (condition.Paper == YoshiType.OuyoTabular && condition.MeisaiSyoshiki == MeisaiSyoshikiType.Denpyo) ||
                                      (condition.Paper == YoshiType.OuyoTabular && condition.MeisaiSyoshiki == MeisaiSyoshikiType.Hinmei &&
                                       (condition.IsKikakuColorSize || condition.IsBiko || condition.IsNyukinTekiyo)) ||
                                      (condition.Paper == YoshiType.OuyoTabular2 &&
                                       (condition.IsSyohinMei2 || condition.IsKikakuColorSize))))
                            {
                                target.ZeiUchiwake = this.EditZeiUchiwakeText(target, zeiritsuUchiwakeIndex++);
                                target.ZeiUchiwake2 = this.EditZeiUchiwakeText(target, zeiritsuUchiwakeIndex++);
                            }
                            else
                            {
                                target.ZeiUchiwake = this.EditZeiUchiwakeText(target, zeiritsuUchiwakeIndex++);
                            }

                            // 内訳がある場合のみ出力する
                            if (!string.IsNullOrEmpty(target.ZeiUchiwake))
                            {
                                outputTarget.Add(target);
                            }
                            break;
                        case (BEH7300.KikanType.UriageNonyusakiMei):
                        // These two row kinds, and any kind not named in the switch, produce no
                        // output entity.
                        case (BEH7300.KikanType.UriageTekiyoMei):
                            break;
                    }
                    recNo++;
                    #endregion

                });

            }
            #region エンティティの出力
            //ファイルに出力のみ
            engine.Document.AddRecords(outputTarget);
            // All collected entities are added at once and the document is executed; only a Normal
            // status counts as success.
            BusinessResult result = engine.ExecuteCurrentDocument();
            #endregion

            if (result.Status == BusinessStatus.Normal)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion

        #region - ヘルパー -

        /// <summary>売上台帳データを会期内伝票、会期外伝票ごとに編集する</summary>
        /// <param name="target">売上台帳</param>
        /// <param name="isExcel">Excel出力判定</param>
        /// <param name="condition">条件</param>
        /// <returns>
        /// true---出力する場合
        /// false---出力しない場合
        /// </returns>
        private bool EditKikannaiDenpyoEntity(H7300OutputEntity target, bool isExcel, BEH7300Condition condition)
        {
            // Edits a slip-level row in place according to its Kubun. It returns false only for an
            // Uriage-kind row in Excel output, which the caller then drops.
            bool ret = true;

            switch (target.Kubun)
            {
                case BEH7300.KubunType.Uriage:
                    if (isExcel)
                    {
                        //「■」区分用のExcel出力フィールドを設けていないので、
                        //「■」区分を持つ場合、出力明細を生成しない。
                        ret = false;
                        break;
                    }

                    String mark = "■";
                    // The ■ mark is followed by the code and names chosen by
                    // OutputNonyusakiMeiType. Any other name type leaves NonyusakiCodeMei as it
                    // was.
                    switch (condition.OutputNonyusakiMeiType)
                    {
                        case OutputTorihikisakiMeiType.CodePlusMei:
                            target.NonyusakiCodeMei = mark + KomokuEdit.EditCode(KomokuID.Nonyusaki, this.SysInfo,
                                target.NonyusakiCode, target.NonyusakiMei1, target.NonyusakiMei2);
                            break;
                        case OutputTorihikisakiMeiType.CodePlusMei1:
                            target.NonyusakiCodeMei = mark + KomokuEdit.EditCode(KomokuID.Nonyusaki, this.SysInfo,
                                target.NonyusakiCode, target.NonyusakiMei1);
                            break;
                        case OutputTorihikisakiMeiType.CodePlusMei2:
                            target.NonyusakiCodeMei = mark + KomokuEdit.EditCode(KomokuID.Nonyusaki, this.SysInfo,
                                target.NonyusakiCode, target.NonyusakiMei2);
                            break;
                    }
                    break;
                case BEH7300.KubunType.Zeishi:
                    // Tax rows add SyohiZei1 into Uriage only in Hinmei format with ShohiZei tax
                    // output.
                    if ((condition.MeisaiSyoshiki == MeisaiSyoshikiType.Hinmei) && (condition.OutputSyohizei == ZeiOutputType.ShohiZei))
                    {
                        target.Uriage += target.SyohiZei1;
                    }
                    break;
                case BEH7300.KubunType.Nyukin:
                    // Edaban holds the payment type for EditNknSyubetsu. A due date appears only
                    // for Tegata (TegataKijitsu) and Densai (ShiharaiKijitsu). In Excel, NyukinMei
                    // is the label, a space and the tekiyo, without the date. In print it is the
                    // label, the date and the tekiyo back to back. NyukinSyubetsu includes the
                    // tekiyo only on OuyoTabular2.
                    String strSyubetsu = this.EditNknSyubetsu(target.Edaban);

                    String strDate = String.Empty;
                    if (target.Edaban == (short)BEH7300.NyukinType.Tegata)
                    {
                        strDate = this.EditDisplayDate(target.TegataKijitsu);
                    }
                    else if (target.Edaban == (short)BEH7300.NyukinType.Densai)
                    {
                        strDate = this.EditDisplayDate(target.ShiharaiKijitsu);
                    }

                    String tekiyo = target.TekiyoMei;

                    if (isExcel)
                    {
                        target.NyukinMei = strSyubetsu + " " + tekiyo;
                    }
                    else
                    {
                        target.NyukinMei = strSyubetsu + strDate + tekiyo;
                    }

                    if (condition.Paper == YoshiType.OuyoTabular2)
                    {
                        target.NyukinSyubetsu = strSyubetsu + strDate + target.TekiyoMei;
                    }
                    else
                    {
                        target.NyukinSyubetsu = strSyubetsu + strDate;
                    }

                    target.TegataNo = GetTegataNoKirokuNo(target);

                    // On OuyoTabular in Hinmei format with the number option on, the bill or
                    // record number follows after a space. For other payment types
                    // GetTegataNoKirokuNo returns an empty string, so only the space is added.
                    if (condition.Paper == YoshiType.OuyoTabular &&
                        condition.MeisaiSyoshiki == MeisaiSyoshikiType.Hinmei &&
                        condition.IsTegataNoKirokuNo == true)
                    {
                        target.NyukinSyubetsu += " " + target.TegataNo;
                    }
                    break;
                case BEH7300.KubunType.MeisaiRow:
                    // In Denpyo format only detail rows with Edaban 200 are relabelled; other
                    // detail rows pass through unchanged.
                    if (condition.MeisaiSyoshiki == MeisaiSyoshikiType.Denpyo)
                    {
                        if (target.Edaban == 200)
                        {
                            target.TekiyoMei = "消費税調整額";
                        }
                    }
                    else if (condition.Paper == YoshiType.OuyoTabular2)
                    {
                        // 売上明細を出力する場合
                        if (target.MasterKubun == 5)
                        {
                            // 5 消費税
                            if (target.Edaban == 200)
                            {
                                target.SyohizeiMei = "消費税調整額";
                            }
                            else
                            {
                                target.SyohizeiMei = "  消費税等";
                            }
                        }
                        else if (target.MasterKubun == 6)
                        {
                            // 6 伝票
                            if ((!PelrinixStringTool.IsNullOrEmpty(target.TekiyoMei)))
                            {
                                target.TekiyoMei = "  ■" + target.TekiyoMei;
                            }
                            if (condition.OutputSyohizei == ZeiOutputType.ShohiZei)
                            {
                                target.Uriage += target.SyohiZei1;
                            }
                        }
                        else
                        {
                            if ((condition.IsSyohinMei2 == true)
                                && (condition.IsKikakuColorSize == true))
                            {
                                target.UriageMei2 = KomokuEdit.GetDisplayDigitText(target.SyohinMei2, condition.SyohinMei2DisplayDigits);
                                target.UriageMei3 = target.KikakuKataban;
                            }
                            else if ((condition.IsSyohinMei2 == true)
                                     && (condition.IsKikakuColorSize == false))
                            {
                                target.UriageMei2 = KomokuEdit.GetDisplayDigitText(target.SyohinMei2, condition.SyohinMei2DisplayDigits);
                                target.UriageMei3 = String.Empty;
                            }
                            else if ((condition.IsSyohinMei2 == false)
                                     && (condition.IsKikakuColorSize == true))
                            {
                                target.UriageMei2 = target.KikakuKataban;
                                target.UriageMei3 = String.Empty;
                            }
                            else
                            {
                                target.UriageMei2 = String.Empty;
                                target.UriageMei3 = String.Empty;
                            }
                        }
                    }
                    else
                    {
                        // 売上明細を出力する場合
                        if (target.MasterKubun == 5)
                        {
                            // 5 消費税
                            if (target.Edaban == 200)
                            {
                                target.SyohizeiMei = "消費税調整額";
                            }
                            else
                            {
                                target.SyohizeiMei = "  消費税等";
                            }
                        }
                        else if (target.MasterKubun == 6)
                        {
                            // 6 伝票
                            if ((!PelrinixStringTool.IsNullOrEmpty(target.TekiyoMei)))
                            {
                                target.TekiyoMei = "  ■" + target.TekiyoMei;
                            }
                            if (condition.OutputSyohizei == ZeiOutputType.ShohiZei)
                            {
                                target.Uriage += target.SyohiZei1;
                            }
                        }
                        else
                        {
                            if ((condition.IsKikakuColorSize == true)
                                && (condition.IsBiko == true))
                            {
                                if (condition.Paper == YoshiType.OuyoTabular)
                                {
                                    target.UriageMei2 = target.KikakuKataban;
                                }
                                else
                                {
                                    target.UriageMei2 = KomokuEdit.EditKikakuColorSize(target.KikakuKataban, target.Color, target.Size);
                                }
                                target.UriageMei3 = target.Biko;
                            }
                            else if ((condition.IsKikakuColorSize == true)
                                     && (condition.IsBiko == false))
                            {
                                if (condition.Paper == YoshiType.OuyoTabular)
                                {
                                    target.UriageMei2 = target.KikakuKataban;
                                }
                                else
                                {
                                    target.UriageMei2 = KomokuEdit.EditKikakuColorSize(target.KikakuKataban, target.Color, target.Size);
                                }
                                target.UriageMei3 = String.Empty;
                            }
                            else if ((condition.IsKikakuColorSize == false)
                                     && (condition.IsBiko == true))
                            {
                                target.UriageMei2 = target.Biko;
                                target.UriageMei3 = String.Empty;
                            }
                            else
                            {
                                target.UriageMei2 = String.Empty;
                                target.UriageMei3 = String.Empty;
                            }

                            // 明細品名２は応用帳票の場合のみ表示する
                            if ((condition.IsSyohinMei2) && (condition.Paper == YoshiType.Ouyo))
                            {
                                target.UriageSyohinMei2 = KomokuEdit.GetDisplayDigitText(target.SyohinMei2, condition.SyohinMei2DisplayDigits);

                            }

                        }
                    }
                    break;
            }
            return ret;
        }

        /// <summary>手形番号／記録番号を編集して返す。</summary>
        /// <param name="target">対象データ</param>
        /// <returns>手形の場合は手形番号、電子記録債権の場合は記録番号を取得します。それ以外は空文字を取得します。</returns>
        private static string GetTegataNoKirokuNo(H7300OutputEntity target)
        {

            // Edaban is compared with the payment type values; Tegata and Densai are the only two
            // that produce a number.
            String retTegataNoKirokuNo = String.Empty;
            if (target.Edaban == Convert.ToInt16(BEH7300.NyukinType.Tegata))
            {
                retTegataNoKirokuNo = target.TegataBango;
            }
            else if (target.Edaban == Convert.ToInt16(BEH7300.NyukinType.Densai))
            {
                retTegataNoKirokuNo = target.KirokuBango;
            }
            return retTegataNoKirokuNo;
        }

        /// <summary>見出しに指定する伝票日付を取得する</summary>
        /// <param name="target">対象データ</param>
        /// <param name="recNo">レコードNo</param>
        /// <param name="condition">条件</param>
        private IntDate SetHeaderHizuke(H7300OutputEntity target, List<BEH7300> H7300List, int recNo, BEH7300Condition condition)
        {
            int i;
            IntDate headHizuke;
            string seikyusaki = target.SeikyusakiCode;
            // Falls back to the period start, CalcDateFrom, when no usable date is found. The
            // forward scan from recNo stays within the current Seikyusaki and takes the first
            // non-zero date on a non-Zeishi row.
            headHizuke = condition.CalcDateFrom;
            for (i = recNo; i < H7300List.Count; i++)
            {
                //請求先毎に判定する
                if (seikyusaki != H7300List[i].SeikyusakiCode)
                {
                    break;
                }

                if (H7300List[i].Hizuke != 0)
                {
                    if (H7300List[i].Kubun != BEH7300.KubunType.Zeishi)
                    {
                        //請求先毎の最初の伝票日付を取得する
                        headHizuke = H7300List[i].Hizuke;
                        break;
                    }
                }
            }
            //後の請求先の場合
            if ((i == H7300List.Count) || (seikyusaki != H7300List[i].SeikyusakiCode))
            {
                //最終の請求先の場合
                i--;
                // If the forward scan reached the end of the list or the next Seikyusaki, i is
                // stepped back to the group's last row and the scan runs backward. It stops at a
                // KeizokuNonyusakiMei row or at another Seikyusaki. Example: rows 0–3 for one
                // Seikyusaki, target at 2, rows 2 and 3 without a date, row 1 dated D. The forward
                // scan ends at 4, and the backward scan checks 3, then 2, then returns D from row
                // 1.
                for (; i >= 0; i--)
                {
                    //請求先毎に判定する
                    if (seikyusaki != H7300List[i].SeikyusakiCode)
                    {
                        break;
                    }

                    if (H7300List[i].Kikan == BEH7300.KikanType.KeizokuNonyusakiMei)
                    {
                        break;
                    }

                    if (H7300List[i].Hizuke != 0)
                    {
                        if (H7300List[i].Kubun != BEH7300.KubunType.Zeishi)
                        {
                            //前の請求先の伝票日付の最終日を取得する
                            headHizuke = H7300List[i].Hizuke;
                            break;
                        }
                    }
                }
            }
            return headHizuke;
        }

        /// <summary>出力レイアウトの編集(共通部分)</summary>
        /// <returns>レイアウト</returns>
        //--------------------------------------------------------------
        protected override OutputDesignLayout GetOutputDesignLayout()
        {
            string resource = string.Empty;
            LayoutEditor editor;

            // The resource and layout editor are chosen by paper and detail format. OuyoTabular2,
            // and any paper not named above, fall into the final branch, which ignores
            // MeisaiSyoshiki. Example: OuyoTabular in Hinmei format with only IsNyukinTekiyo on
            // selects Hinmei2.
            if (this.CurrentCondition.Paper == YoshiType.SenyoRenzoku)
            {
                if (this.CurrentCondition.MeisaiSyoshiki == MeisaiSyoshikiType.Denpyo)
                {
                    resource = "TORMETO.Pelrinix.H7300.SenyoRenzoku.Denpyo.OutputDesign";
                }
                else
                {
                    resource = "TORMETO.Pelrinix.H7300.SenyoRenzoku.Hinmei.OutputDesign";
                }
                editor = new LayoutEditorH7300SenyoRenzoku(this.CurrentCondition);
            }
            else if (this.CurrentCondition.Paper == YoshiType.SenyoTanpyo)
            {
                if (this.CurrentCondition.MeisaiSyoshiki == MeisaiSyoshikiType.Denpyo)
                {
                    resource = "TORMETO.Pelrinix.H7300.SenyoTanpyo.Denpyo.OutputDesign";
                }
                else
                {
                    resource = "TORMETO.Pelrinix.H7300.SenyoTanpyo.Hinmei.OutputDesign";
                }
                editor = new LayoutEditorH7300SenyoTanpyo(this.CurrentCondition);
            }
            else if (this.CurrentCondition.Paper == YoshiType.Ouyo)
            {
                if (this.CurrentCondition.MeisaiSyoshiki == MeisaiSyoshikiType.Denpyo)
                {
                    resource = "TORMETO.Pelrinix.H7300.Ouyo.Denpyo.OutputDesign";
                }
                else
                {
                    resource = "TORMETO.Pelrinix.H7300.Ouyo.Hinmei.OutputDesign";
                }
                editor = new LayoutEditorH7300OuyoNotLine(this.CurrentCondition);

            }
            else if (this.CurrentCondition.Paper == YoshiType.OuyoTabular)
            {
                if (this.CurrentCondition.MeisaiSyoshiki == MeisaiSyoshikiType.Denpyo)
                {
                    resource = "TORMETO.Pelrinix.H7300.Ouyo.Table.Denpyo.OutputDesign";
                }
                else
                {
                    if (this.CurrentCondition.IsKikakuColorSize && this.CurrentCondition.IsBiko)
                    {
                        resource = "TORMETO.Pelrinix.H7300.Ouyo.Table.Hinmei3.OutputDesign";
                    }
                    else if (this.CurrentCondition.IsKikakuColorSize || this.CurrentCondition.IsBiko || this.CurrentCondition.IsNyukinTekiyo)
                    {
                        resource = "TORMETO.Pelrinix.H7300.Ouyo.Table.Hinmei2.OutputDesign";
                    }
                    else
                    {
                        resource = "TORMETO.Pelrinix.H7300.Ouyo.Table.Hinmei1.OutputDesign";
                    }
                }
                editor = new LayoutEditorH7300OuyoLine(this.CurrentCondition);
            }
            else
            {
                if (this.CurrentCondition.IsSyohinMei2 && this.CurrentCondition.IsKikakuColorSize)
                {
                    resource = "TORMETO.Pelrinix.H7300.Ouyo.Table2.Hinmei3.OutputDesign";
                }
                else if (this.CurrentCondition.IsSyohinMei2 || this.CurrentCondition.IsKikakuColorSize)
                {
                    resource = "TORMETO.Pelrinix.H7300.Ouyo.Table2.Hinmei2.OutputDesign";
                }
                else
                {
                    resource = "TORMETO.Pelrinix.H7300.Ouyo.Table2.Hinmei1.OutputDesign";
                }

                editor = new LayoutEditorH7300OuyoLine2(this.CurrentCondition);
            }

            // The chosen editor receives the caller id and the resource name and returns the
            // layout that the engine uses.
            return editor.Edit(this.CallerId, resource);
        }


        /// <summary>出力レイアウトの編集(色分け訂正)</summary>
        /// <returns>レイアウト</returns>
        //--------------------------------------------------------------
        protected override void SetColor(OutputEngine outputEngine)
        {
            // The ColorSetting indices follow the entry positions in ColorItemName (0–4, 7, 8, 9),
            // and empty slots 5, 6 and 10–15 are not applied.
            outputEngine.DesignLayout.PenTypes["Line"].Color = base.OutputCondition.ColorSetting[0];            // 罫線
            outputEngine.DesignLayout.ColorTypes["Title"].ForeColor = base.OutputCondition.ColorSetting[1];     // タイトル行
            outputEngine.DesignLayout.ColorTypes["DetailUriage"].ForeColor = base.OutputCondition.ColorSetting[2];// 売上明細
            outputEngine.DesignLayout.ColorTypes["UriageDenpyoKei"].ForeColor = base.OutputCondition.ColorSetting[3];// 売上伝票計
            outputEngine.DesignLayout.ColorTypes["Nonyusaki"].ForeColor = base.OutputCondition.ColorSetting[4];// 納入先名／納入先計
            outputEngine.DesignLayout.ColorTypes["Gokei"].ForeColor = base.OutputCondition.ColorSetting[7];      // 繰越残高／期間合計
            outputEngine.DesignLayout.ColorTypes["Minus"].ForeColor = base.OutputCondition.ColorSetting[8];      // マイナス値
            outputEngine.DesignLayout.ColorTypes["DetailNyukin"].ForeColor = base.OutputCondition.ColorSetting[9];// 入金明細

        }

        /// <summary>EDOCアップロード時のファイル摘要文字列作成</summary>
        /// <param name="condition">出力対象条件</param>
        /// <returns></returns>
        protected override string MakeEDocSummary(BEH7300Condition condition)
        {
            // The e-DOC summary is a fixed label, independent of the condition.
            return "得意先元帳";
        }

        /// <summary>エクセル用出力デザインレイアウトを取得します。 </summary>
        /// <returns>Excel出力デザインレイアウト</returns>
        //--------------------------------------------------------------
        protected override OutputDesignLayout GetOutputDesignLayoutExcel()
        {
            // Excel output uses one fixed design resource for every paper; which columns show is
            // decided by GetInvisibleTypeList.
            return GetDesign(this.CallerId, "TORMETO.Pelrinix.H7300.ExcelDesign");
        }
        #endregion

        #region - プロテクト -

        /// <summary>
        /// Excel出力する際に非表示にする項目を表す文字列のリストを取得します。
        /// </summary>
        /// <returns>非表示にする項目を表す文字列のリスト</returns>
        protected override List<string> GetInvisibleTypeList()
        {
            List<string> list = new List<string>();

            // 納入先欄の編集と印刷項目
            if (this.CurrentCondition.MeisaiBunrui == MeisaiBunruiType.Kikan)
            {
                // In Kikan classification all three delivery columns are hidden. Otherwise only
                // the name part not chosen by OutputNonyusakiMeiType is hidden, and CodePlusMei
                // hides none.
                list.Add("ColNonyusakiCode");
                list.Add("ColNonyusakiMei1");
                list.Add("ColNonyusakiMei2");
            }
            else
            {
                switch (this.CurrentCondition.OutputNonyusakiMeiType)
                {
                    case OutputTorihikisakiMeiType.CodePlusMei:
                        break;
                    case OutputTorihikisakiMeiType.CodePlusMei1:
                        list.Add("ColNonyusakiMei2");
                        break;
                    case OutputTorihikisakiMeiType.CodePlusMei2:
                        list.Add("ColNonyusakiMei1");
                        break;
                    default:
                        break;
                }
            }

            // 伝票と品名の出力
            if (this.CurrentCondition.MeisaiSyoshiki == MeisaiSyoshikiType.Hinmei)
            {
                // Hinmei format hides the slip tekiyo and tax columns, plus each optional product
                // column whose option is off. Denpyo format hides every product-level column,
                // whatever the options say.
                list.Add("ColTekiyoMei");
                
                // 消費税不印刷
                list.Add("ColSyohizei");

                if (this.CurrentCondition.IsZeiShikibetsu == false)
                {
                    list.Add("ColShikibetsu");
                }
                if (this.CurrentCondition.IsSyohinMei2 == false)
                {
                    list.Add("ColSyohinMei2");
                }
                if (this.CurrentCondition.IsKikakuColorSize == false)
                {
                    list.Add("ColKikakuKataban");
                    list.Add("ColColor");
                    list.Add("ColSize");
                }
                if (this.CurrentCondition.IsBiko == false)
                {
                    list.Add("ColBiko");
                }
                if (this.CurrentCondition.IsZeiritsu == false)
                {
                    list.Add("ColZeiritsu");
                }
                if (this.CurrentCondition.IsKeigenZeiritsuMark == false)
                {
                    list.Add("ColKeigenZeiritsuMark");
                }
            }
            else
            {
                list.Add("ColSyohinMei");
                list.Add("ColIrisu");
                list.Add("ColHakosu");
                list.Add("ColSuryo");
                list.Add("ColTani");
                list.Add("ColTanka");
                
                list.Add("ColZeiritsu");
                list.Add("ColKeigenZeiritsuMark");
                list.Add("ColShikibetsu");
                list.Add("ColSyohinMei2");
                list.Add("ColKikakuKataban");
                list.Add("ColColor");
                list.Add("ColSize");
                list.Add("ColBiko");
            }
            if (this.CurrentCondition.IsTegataNoKirokuNo == false)
            {
                // The bill/record number column follows its own option, independent of the detail
                // format.
                list.Add("ColTegataNo");
            }

            // 決済情報表示条件
            if (this.CurrentCondition.IsKessai == false || this.CurrentCondition.IsKessaiInfo == false)
            {
                // Settlement date and amount show only when both IsKessai and IsKessaiInfo are on.
                list.Add("ColKessaibi");
                list.Add("ColKessaiKingaku");
            }
            return list;
        }
        #endregion

        #region - 売上台帳独自の処理 -

        /// <summary>出力条件を保存してExcel出力を実行します。</summary>
        /// <param name="parent">親となるウインドウ</param>
        public override void ExportExcel(System.Windows.Forms.Form parent)
        {
            // Saved first so the Excel choices stay in the current paper profile even if the
            // export itself fails.
            SaveOutputCondition();
            base.ExportExcel(parent);
        }

        /// <summary>入金種別名称</summary>
        /// <param name="syubetsu">種別</param>
        /// <returns>種別名称</returns>
        public String EditNknSyubetsu(Int16 syubetsu)
        {
            String retString = string.Empty;
            // Types 1–8 take the matching SysInfo name, passed through StringTool.PadRightSpace
            // with length 6 and wrapped in ［入金（ and ）］. Any other value returns an empty string.
            int iLen = 6;

            switch (syubetsu)
            {
                case 1:
                    retString = "［入金（" + StringTool.PadRightSpace(this.SysInfo.NyukinSyubetsuGenkinMei, iLen) + "）］";
                    break;
                case 2:
                    retString = "［入金（" + StringTool.PadRightSpace(this.SysInfo.NyukinSyubetsuKogiteMei, iLen) + "）］";
                    break;
                case 3:
                    retString = "［入金（" + StringTool.PadRightSpace(this.SysInfo.NyukinSyubetsuFurikomiMei, iLen) + "）］";
                    break;
                case 4:
                    retString = "［入金（" + StringTool.PadRightSpace(this.SysInfo.NyukinSyubetsuTegataMei, iLen) + "）］";
                    break;
                case 5:
                    retString = "［入金（" + StringTool.PadRightSpace(this.SysInfo.NyukinSyubetsuSosaiMei, iLen) + "）］";
                    break;
                case 6:
                    retString = "［入金（" + StringTool.PadRightSpace(this.SysInfo.NyukinSyubetsuNebikiMei, iLen) + "）］";
                    break;
                case 7:
                    retString = "［入金（" + StringTool.PadRightSpace(this.SysInfo.NyukinSyubetsuSonotaMei, iLen) + "）］";
                    break;
                case 8:
                    retString = "［入金（" + StringTool.PadRightSpace(this.SysInfo.NyukinSyubetsuDensaiMei, iLen) + "）］";
                    break;
            }
            return retString;
        }

        /// <summary>出力文字列を取得する(帳票中では使っていないが、必要なのでそのままにした)</summary>
        /// <param name="report">売上台帳</param>
        /// <returns>文字列</returns>
        /// <remarks>
        /// 手形の場合は手形番号、電子記録債権の場合は記録番号を返す。
        /// 摘要がある場合は先頭に空白を付ける。
        /// </remarks>
        internal string EditTegataNoKirokuNo(BEH7300 report)
        {
            String retString = string.Empty;

            switch (report.Edaban)
            {
                // Tegata
                case (short)BEH7300.NyukinType.Tegata:
                    // 手形の場合
                    retString = report.TegataBango;
                    break;
                // Densai
                case (short)BEH7300.NyukinType.Densai:
                    // 電子記録債権の場合
                    retString = report.KirokuBango;
                    break;
            }

            // For other Edaban values the number stays empty, yet a non-empty TekiyoMei still
            // yields a single space.
            if (!string.IsNullOrEmpty(report.TekiyoMei))
            {
                retString = " " + retString;
            }

            return retString;
        }

        /// <summary>日付文字列を編集する</summary>
        /// <param name="date">日付</param>
        /// <returns>日付文字列</returns>
        internal String EditDisplayDate(IntDate date)
        {
            String retDateString = String.Empty;

            // IntDate.Empty yields an empty string so callers can concatenate without checking.
            // Other dates are formatted with SysInfo.Nengo.
            if (date != IntDate.Empty)
            {
                retDateString = KomokuEdit.EditDate(this.SysInfo.Nengo, (short)PelrinixFormatEdit.Edit_Flag.On, date);
            }
            return retDateString;
        }

        /// <summary>税率内訳の出力文字列を編集する</summary>
        /// <param name="outputEntity">出力エンティティ</param>
        /// <param name="Index">税率内訳IndexNo</param>
        /// <returns></returns>
        private String EditZeiUchiwakeText(H7300OutputEntity outputEntity, int Index)
        {
            // Returns empty for a null or empty list, or for an index at or past its end;
            // AddEntityList relies on this to skip continuation rows with nothing left. Hyojitoru
            // selects the per-item text and any other setting selects the Komi text; both receive
            // the same fields and KeigenZeiritsuMark.
            if (outputEntity.ZeiritsuUchiwakeList == null ||
                outputEntity.ZeiritsuUchiwakeList.Count == 0 ||
                outputEntity.ZeiritsuUchiwakeList.Count <= Index)
            {
                return String.Empty;
            }

            List<BEZeiritsuUchiwake> list = outputEntity.ZeiritsuUchiwakeList;
            if (this.SysInfo.ZeiritsuUchiwakeHyoki == ZeiritsuUchiwakeHyokiType.Hyojitoru)
            {
                return KomokuEdit.EditZeiUchiwakeText(
                                        list[Index].ZeiRitsu,
                                        list[Index].Uriage,
                                        list[Index].SotoZei,
                                        list[Index].UchiZei,
                                        list[Index].Hosei,
                                        list[Index].UchiHosei,
                                        list[Index].ZeiSyubetsu,
                                        this.SysInfo.KeigenZeiritsuMark);
            }
            else
            {
                return KomokuEdit.EditZeiUchiwakeKomiText(
                                        list[Index].ZeiRitsu,
                                        list[Index].Uriage,
                                        list[Index].SotoZei,
                                        list[Index].UchiZei,
                                        list[Index].Hosei,
                                        list[Index].UchiHosei,
                                        list[Index].ZeiSyubetsu,
                                        this.SysInfo.KeigenZeiritsuMark);
            }
        }

        /// <summary>得意先の取得</summary>
        /// <param name="tcd">取得対象の得意先コード</param>
        /// <param name="showMessage">メッセージ表示のON/OFF</param>
        /// <returns>得意先情報テーブル</returns>
        public BEH7300TMSInfo GetTokuisaki(string tcd, bool showMessage)
        {
            BEH7300TMSInfoCondition condition = new BEH7300TMSInfoCondition();
            condition.TokuisakiCode = tcd;
            BusinessEntityResult<List<BEH7300TMSInfo>> tmsinfolist = CPH7300Factory.Create().FindTms(this.CallerId, condition);
            // Each of three rejections returns null and shows a message only when showMessage is
            // true: an error or no match, a customer whose billing code differs from its own code,
            // and a Kinshi department lock. Only the first match is checked and returned.
            if (tmsinfolist.Status == BusinessStatus.Error ||
                tmsinfolist.Target.Count == 0)
            {
                if (showMessage)
                {
                    TormetoMessageBox.ShowExclamation(this.MainForm, "得意先が見つかりません。", this.Title);
                }
                return null;
            }

            // 得意先と請求先が違う場合
            if (tmsinfolist.Target[0].TokuisakiCode != tmsinfolist.Target[0].SeikyusakiCode)
            {
                if (showMessage)
                {
                    TormetoMessageBox.ShowExclamation(this.MainForm, "請求先をもつ得意先は入力できません。", this.Title);
                }
                return null;
            }

            if (BumonLockType.Kinshi == tmsinfolist.Target[0].BumonLockType)
            {
                if (showMessage)
                {
                    TormetoMessageBox.ShowExclamation(this.MainForm, string.Format("この{0}は参照権限のない部門が設定されています。", "得意先"), this.Title);
                }
                return null;
            }
            return tmsinfolist.Target[0];
        }
        /// <summary>締日の取得</summary>
        /// <param name="code">取得対象の締日コード</param>
        /// <returns>締日情報テーブル情報</returns>
        public BESMB GetShimebi(Int16 code)
        {
            // Looks up the closing day by code, restricted to the KeiQUASAVEXSeikan system. It
            // returns null on an error or no match, leaving the message to the caller.
            BusinessEntityResult<List<BESMB>> shimebiList = CPSMBFactory.Create().Find(this.CallerId, new BESMBCondition()
            {
                smb_smb = code,
                smb_smbOperator = WhereQueryOperator.Equal,
                smb_sys = PelrinixKanApplicationType.KeiQUASAVEXSeikan,
                smb_sysOperator = WhereQueryOperator.Equal
            });
            if (shimebiList.Status == BusinessStatus.Error ||
                shimebiList.Target.Count == 0)
            {
                // 取得できなかった旨のメッセージはここでは出さない
                // 呼び出し元で出す
                return null;
            }
            else
            {
                return shimebiList.Target[0];
            }
        }

        /// <summary>部門情報の取得</summary>
        /// <param name="code">取得対象の部門コード</param>
        /// <returns>部門情報テーブル情報</returns>
        public BEEMSB GetBumon(string code)
        {
            // Looks up by exact code; on an error or no match it returns null and leaves the
            // message to the caller.
            BusinessEntityResult<List<BEEMSB>> bumonList = CPEMSBFactory.Create().Find(this.CallerId, new BEEMSBCondition()
            {
                emsb_kbn = code,
                emsb_kbnOperator = WhereQueryOperator.Equal
            });
            if (bumonList.Status == BusinessStatus.Error ||
                bumonList.Target.Count == 0)
            {
                // 取得できなかった旨のメッセージはここでは出さない
                // 呼び出し元で出す
                return null;
            }
            else
            {
                return bumonList.Target[0];
            }
        }

        /// <summary>担当者の取得</summary>
        /// <param name="code">取得対象の担当者コード</param>
        /// <returns>担当者情報テーブル情報</returns>
        public BEEMST GetTantousya(string code)
        {
            // Looks up by exact code; on an error or no match it returns null and leaves the
            // message to the caller.
            BusinessEntityResult<List<BEEMST>> tantousyaList = CPEMSTFactory.Create().Find(this.CallerId, new BEEMSTCondition()
            {
                emst_kbn = code,
                emst_kbnOperator = WhereQueryOperator.Equal
            });
            if (tantousyaList.Status == BusinessStatus.Error ||
                tantousyaList.Target.Count == 0)
            {
                // 取得できなかった旨のメッセージはここでは出さない
                // 呼び出し元で出す
                return null;
            }
            else
            {
                return tantousyaList.Target[0];
            }
        }

        /// <summary>入金消込登録処理を実行します。 </summary>
        /// <param name="entityList">得意先元帳データリスト</param>
        /// <returns>処理の成功/失敗を表す値</returns>
        //--------------------------------------------------------------
        public bool NyukinKeshikomi(List<BEH7300> entityList)
        {
            // Sends the rows together with m_CalculateDateTime, the time CalculateOutput last ran.
            // An error status is shown in a business error box and returns false.
            BusinessResult result = CPH7300Factory.Create().NyukinKeshikomi(this.CallerId, entityList, m_CalculateDateTime);

            if (result.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(this.MainForm, result, this.Caption);
                return false;
            }

            return true;
        }
        #endregion

        #region - ヘルパー -

        /// <summary>
        /// Worker state for this report. It creates the report's ViewDocument and exposes it with
        /// its own type, so ReflectedViewDocument and the Find methods can reach H7300Result.
        /// </summary>
        class OutputWorkerState : OutputWorkerStateBase
        {
            public new ViewDocument ViewDocument
            {
                get { return (ViewDocument)base.ViewDocument; }
                set { base.ViewDocument = value; }
            }

            public OutputWorkerState(BEH7300Condition condition, OutputConditionEx outputCondition)
                : base(condition, outputCondition)
            {
            }

            /// <summary>
            /// Supplies this report's ViewDocument to the base state, which the typed ViewDocument
            /// property above casts back.
            /// </summary>
            protected override IViewDocument CreateViewDocument()
            {
                return new ViewDocument();
            }
        }
        #endregion
    }
}
