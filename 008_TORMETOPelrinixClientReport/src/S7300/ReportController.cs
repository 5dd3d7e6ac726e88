/*
 * Builds the S7300 ledger report. It turns saved menu records into one condition per ledger and
 * loads output and print settings from profile sections chosen by paper type. Rows come from the
 * S7300 server calculation and go into an OutputEngine for preview, print, PDF or Excel.
 * ExecuteOutput prepares the engine and layout, then hands a worker state to a WaitDialog; its
 * callback ExecuteOutputAsync runs OutputHelper and AddEntityList, and AddEntityList reshapes each
 * row by period and division type. m_IsTestPrint, shared by these steps, switches in sample rows
 * and a test document, and m_CalculateDateTime carries the last calculation time to payment
 * clearing.
 */
using TORMETO.BaseFramework;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.EBTool;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.OutputTools;
using TORMETO.UITools;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TORMETO.Pelrinix.Client.Report.S7300
{
    /// <summary>
    /// S7300： 仕入先元帳（金額付）ｺﾝﾄﾛｰﾗｽ
    /// </summary>
    internal class ReportController : PelrinixReportControllerBase<BES7300Condition>
    {
        // 試し刷り実行フラグ
        private bool m_IsTestPrint;
        // 支払消し込みﾏｰｸ時の計算日付
        private DateTime m_CalculateDateTime;

        #region プロパティ

        /// <summary>
        /// 出力管理セッションのプロパティです。
        /// </summary>
        private new OutputWorkerState DisplayViewState
        {
            // The base keeps the state as OutputWorkerStateBase; this cast holds because
            // CreateDisplayViewState only ever builds the nested OutputWorkerState, whose typed
            // ViewDocument the payee navigation methods read.
            get { return (OutputWorkerState)base.DisplayViewState; }
            set { base.DisplayViewState = value; }
        }

        /// <summary>
        /// 印刷色設定ﾌﾟﾛﾊﾟﾃｨ
        /// </summary>
        public override string ColorItemName
        {
            get
            {
                // Counted by commas the entries fill positions 0 to 15, and SetColor reads
                // ColorSetting 0 to 4 and 7 to 9, which line up with the named entries; the empty
                // entries keep positions 5, 6 and 10 to 15 in place, so dropping one would move
                // colors onto the wrong layout parts.
                return
                    "罫線," +
                    "タイトル行," +
                    "仕入明細," +
                    "仕入伝票計," +
                    "入荷先名／入荷先計," +
                    "," +
                    "," +
                    "繰越残高／期間合計," +
                    "マイナス値," +
                    "支払明細," +
                    "," +
                    "," +
                    "," +
                    "," +
                    "," +
                    "";
            }
        }

        /// <summary>
        /// フィードペーパーの設定値を取得します。
        /// </summary>
        private bool UseFeedPaper
        {
            get
            {
                // 試し刷りなら常にfalse
                if (m_IsTestPrint)
                {
                    // The flag is true only while a test print runs, so ExecuteOutput's assignment
                    // to outputEngine.UseFeedPaper turns feed paper off for test output whatever
                    // the condition holds.
                    return false;
                }

                return this.CurrentCondition.FeedPaper;
            }
        }

        #endregion プロパティ

        #region コンストラクタ

        /// <summary>
        /// 仕入先元帳（金額付）ｺﾝﾄﾛｰﾗｽの新しいｲﾝｽﾀﾝｽを初期化します。
        /// </summary>
        /// <param name="mainForm">呼び出し元ﾌｫｰﾑ</param>
        /// <param name="container">ｺﾝﾎﾟｰﾈﾝﾄとﾌｫｰﾑを含むｺﾝﾃﾅ</param>
        public ReportController(MainForm mainForm, IContainer container)
            : base(mainForm, container)
        {
            // The condition dialog is created with this controller passed in and kept in the base
            // field m_ConditionDialog.
            m_ConditionDialog = new ConditionDialog(this);
        }

        #endregion コンストラクタ

        #region パブリックメソッド

        /// <summary>
        /// 起動時の初期化処理を行います
        /// </summary>
        /// <returns>処理結果</returns>
        public override bool Load()
        {
            // Base loading runs first; the date repair below works on whatever ConditionCollection
            // holds once it returns.
            bool ret = base.Load();

            base.ConditionCollection.ForEach(condition =>
            {
                // A missing start date, or one on or before SysInfo.DelYMD, becomes
                // SysInfo.YMDFrom, and the end date gets today by the same test; each bound is
                // checked on its own, so a valid start can stay next to a reset end.
                if (condition.CalcDateFrom.IsEmpty() || condition.CalcDateFrom <= SysInfo.DelYMD)
                {
                    condition.CalcDateFrom = SysInfo.YMDFrom;
                }
                if (condition.CalcDateTo.IsEmpty() || condition.CalcDateTo <= SysInfo.DelYMD)
                {
                    condition.CalcDateTo = IntDate.Today;
                }
            });

            // 試し刷り
            PrintSettingsDialog.TestPrint += new Action(PrintSettingsDialog_TestPrint);
            // 片面・両面設定サポートフラグ
            PrintSettingsDialog.OneSideSettingSupport = true;

            return ret;
        }

        /// <summary>
        /// 終了時に成功した場合の条件ﾃﾞｰﾀを保存します。
        /// </summary>
        protected override void SaveConditionOnClosing()
        {
            // ﾌﾟﾛｸﾞﾗﾑ側で保存
        }

        /// <summary>
        /// 出力条件入力ﾀﾞｲｱﾛｸﾞを表示処理を行います。
        /// </summary>
        /// <param name="parent">親ﾌｫｰﾑ</param>
        /// <param name="type">出力方法</param>
        public override void ShowOutputConditionDialog(Form parent, OutputMethodType type)
        {
            // 出力条件取得
            this.GetOutputCondition();
            // 印刷設定取得
            this.GetPrintCondition();

            // Both reads must come before the base shows the dialog, because their profile
            // sections depend on CurrentCondition.Paper and the dialogs are handed the objects
            // just loaded.
            base.ShowOutputConditionDialog(parent, type);
        }

        /// <summary>
        /// 出力条件情報を取得します。
        /// </summary>
        internal void GetOutputCondition()
        {
            // 出力設定の種類名でプロファイル取得
            this.OutputCondition = this.ConditionDataFile.GetOutputCondition(this.CreateProfileName(this.CurrentCondition.Paper) + "_OutputCondition");

            // Senyo and Tanpyo share one branch that turns off output user and color mode; every
            // other paper type turns both on, and all remaining flags are set the same in both
            // branches.
            if (CurrentCondition.Paper == YoshiType.Senyo || CurrentCondition.Paper == YoshiType.Tanpyo)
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

            // ﾀﾞｲｱﾛｸﾞに出力条件ﾌﾟﾛﾊﾟﾃｨを設定
            (this.OutputConditionDialog as PelrinixSimpleOutputConditionDialog).OutputCondition = this.OutputCondition;
        }

        /// <summary>
        /// 出力条件情報を保存します。
        /// </summary>
        internal void SaveOutputCondition()
        {
            // 出力設定の種類名で保存する
            this.ConditionDataFile.SetOutputCondition(this.OutputCondition, this.CreateProfileName(this.CurrentCondition.Paper) + "_OutputCondition");
        }

        /// <summary>
        /// 印刷条件情報を取得します。
        /// </summary>
        internal void GetPrintCondition()
        {
            // The section is the program id plus _SenyoRenzoku, _SenyoTanpyo or _Ouyo, then
            // _PrintCondition, so the three Ouyo paper types share one set of print settings while
            // each Senyo type keeps its own.
            this.PrintCondition.ProfileSection = this.CreateProfileName(this.CurrentCondition.Paper) + "_PrintCondition";

            // 印刷詳細設定の記録INIﾌｧｲﾙから設定情報を読み込む
            this.PrintCondition.LoadPrintCondition(true);
            // These gradation values are forced after loading, so whatever the profile stores for
            // them is overridden on every read.
            this.PrintCondition.PrintFontGradations = 0;    //フォント ：0=自動選択
            this.PrintCondition.UseRowHeightGradation = false;
            this.PrintCondition.UseColoumnWidthGradation = false;
            this.PrintCondition.UseFontGradation = false;

            // Senyo and Tanpyo use formal printer settings with no formal-print items in the
            // settings dialog; ExecuteOutput shows the formal print dialog for these papers.
            if (CurrentCondition.Paper == YoshiType.Senyo || CurrentCondition.Paper == YoshiType.Tanpyo)
            {
                this.PrintCondition.UseFormalPrinterSettings = true;
                this.PrintSettingsDialog.FormalPrintItemFlags = PrintSettingItemFlags.None;
            }
            else
            {
                this.PrintCondition.UseFormalPrinterSettings = false;
            }
            // 印刷設定ﾀﾞｲｱﾛｸﾞに印刷設定ﾌﾟﾛﾊﾟﾃｨを設定
            this.PrintSettingsDialog.PrintCondition = this.PrintCondition;
            // Both the print settings dialog and the PDF settings dialog are given the
            // PrintCondition just loaded.
            this.PdfSettingsDialog.PrintCondition = this.PrintCondition;
        }

        /// <summary>
        /// ﾌﾟﾛﾌｧｲﾙのｾｸｼｮﾝ名を作成します。
        /// </summary>
        /// <param name="yoshi">用紙区分</param>
        /// <returns>ｾｸｼｮﾝ名</returns>
        private string CreateProfileName(YoshiType yoshi)
        {
            string computerName = string.Empty;

            string prefName = this.ProgramId;
            // Only the paper type picks the suffix: Senyo gives SenyoRenzoku, Tanpyo gives
            // SenyoTanpyo and every other value gives Ouyo. With program id P and Tanpyo paper the
            // result is P_SenyoTanpyo, to which callers append _OutputCondition or
            // _PrintCondition.
            if (yoshi == YoshiType.Senyo)
            {
                // 専用（連続）
                computerName = "SenyoRenzoku";
            }
            else if (yoshi == YoshiType.Tanpyo)
            {
                // 専用（単票）
                computerName = "SenyoTanpyo";
            }
            else
            {
                // 汎用系
                computerName = "Ouyo";
            }

            return prefName + "_" + computerName;
        }

        #endregion パブリックメソッド

        #region プライベートメソッド

        #region PelrinixReportControllerBase抽象メソッド実装

        /// <summary>
        /// ﾒﾆｭｰAMC情報を取得します。
        /// </summary>
        /// <returns>ﾌﾟﾛｸﾞﾗﾑのﾒﾆｭｰAMC情報</returns>
        protected override BusinessEntityResult<List<BEAMC>> GetAMC()
        {
            // Menu AMC records come from a new S7300 proxy for the current caller and are returned
            // with their status unchanged.
            BusinessEntityResult<List<BEAMC>> ret = CPS7300Factory.Create().LoadPelrinixApp(this.CallerId);
            return ret;
        }

        /// <summary>
        /// ﾒﾆｭｰAMC情報を保存します。
        /// </summary>
        /// <param name="amcList">ﾌﾟﾛｸﾞﾗﾑのﾒﾆｭｰAMC情報</param>
        protected override void SaveAMC(List<BEAMC> amcList)
        {
            // Nothing is saved unless ClTool.IsGenerallyLaunched reports true for this client.
            if (!ClTool.IsGenerallyLaunched(this.ClientInfo))
            {
                return;
            }
            CPS7300Factory.Create().SavePelrinixApp(this.CallerId, amcList);
        }

        /// <summary>
        /// ﾒﾆｭｰAMC情報から条件情報のﾘｽﾄを作成して返します。
        /// </summary>
        /// <param name="amcCollection">amc情報</param>
        /// <returns>条件情報リスト</returns>
        protected override List<BES7300Condition> CreateConditionList(List<BEAMC> amcCollection)
        {
            List<BES7300Condition> conditionList = new List<BES7300Condition>();

            // One condition is created per AMC record in list order; an empty list yields an empty
            // condition list.
            for (int i = 0; i < amcCollection.Count; i++)
            {
                // 条件情報生成
                BES7300Condition condition = new BES7300Condition();

                condition.Initialize(amcCollection[i]);

                // Only the first condition gets a SelectedIndex: 0 when its Kamoku is Kaikake,
                // otherwise 1.
                if (i == 0)
                {
                    condition.SelectedIndex = condition.Kamoku == FlId.Kaikake ? 0 : 1;
                }
                // 順番に応じてタイトルを決定する
                if (i == 0)
                {
                    // 買掛金
                    condition.Title = "買掛金元帳";
                }
                else if (i == 1)
                {
                    // 未払金
                    condition.Title = "未払金元帳";
                }

                // Titles follow position, not Kamoku: record 0 gets 買掛金元帳 and record 1 gets 未払金元帳,
                // while any later records keep the title Initialize gave them.
                conditionList.Add(condition);
            }

            return conditionList;
        }

        /// <summary>
        /// 指定画面のKey1ﾘｽｽﾄを返します。
        /// </summary>
        /// <returns>Key1ﾘｽｽﾄ</returns>
        protected override List<KomokuID> GetKey1IDList()
        {
            // ﾃﾞｰﾀﾊﾞｲﾝﾄﾞしない。
            return new List<KomokuID>();
        }

        /// <summary>
        /// 指定画面のKey2ﾘｽｽﾄを返します。
        /// </summary>
        /// <returns>Key2ﾘｽｽﾄ</returns>
        protected override List<KomokuID> GetKey2IDList()
        {
            // ﾃﾞｰﾀﾊﾞｲﾝﾄﾞしない。
            return new List<KomokuID>();
        }

        /// <summary>
        /// 指定画面の出力範囲ﾘｽｽﾄを返します。
        /// </summary>
        /// <returns>OutputRangeﾘｽｽﾄ</returns>
        protected override List<KomokuID> GetOutputRangeIDList()
        {
            // ﾃﾞｰﾀﾊﾞｲﾝﾄﾞしない。
            return new List<KomokuID>();
        }

        /// <summary>
        /// 表示する列の一覧を取得します。
        /// </summary>
        /// <returns>表示行一覧</returns>
        protected override List<KomokuItem> GetKomokuColumnList()
        {
            // The columns are returned in this order; RestoreDefaultWidth and
            // InitializeConditionData look up Tekiyomei by this name, so renaming that entry
            // affects both.
            List<KomokuItem> tmpList = new List<KomokuItem>(){
                new KomokuItem("HizukeRaikan"),
                new KomokuItem("DenpyoNo"),
                new KomokuItem("SyohinMei"),
                new KomokuItem("Suryo"),
                new KomokuItem("Tanka"),
                new KomokuItem("Kingaku"),
                new KomokuItem("ZeiRitsuZeiSyubetsu"),
                new KomokuItem("HinmeiTransitionalMeasures"),
                new KomokuItem("ShiharaiSumi"),
                // 未払金仕入先元帳にはない列------
                new KomokuItem("Irisu"),
                new KomokuItem("Hakosu"),
                new KomokuItem("Tani"),
                // --------
                new KomokuItem("SyohinMei2"),
                new KomokuItem("Kikaku"),
                new KomokuItem("Color"),
                new KomokuItem("Size"),
                new KomokuItem("Biko"),
                new KomokuItem("Tekiyomei"),
                new KomokuItem("Shiredaka"),
                new KomokuItem("Syohizei"),
                // 明細書式が伝票単位の場合
                new KomokuItem("DenpyoTransitionalMeasures"),
                new KomokuItem("ShiharaiGaku"),
                new KomokuItem("Zandaka")
            };

            return tmpList;
        }

        /// <summary>
        /// 列幅をもとに戻す
        /// </summary>
        /// <remarks>システム別の列幅へ戻すための処理</remarks>
        public override void RestoreDefaultWidth()
        {
            // The base restores its widths first, then Tekiyomei is set to 38, so this value wins
            // for that one column.
            base.RestoreDefaultWidth();

            // Without a column list there is nothing to adjust.
            if (this.KomokuColumnList == null) return;
            this.KomokuColumnList.Find(item => item.Name == "Tekiyomei").ColumnWidth = 38;
        }

        /// <summary>
        /// 条件ﾃﾞｰﾀを初期ﾛｰﾄﾞします。
        /// </summary>
        /// <returns>true:成功 false:失敗</returns>
        protected override bool InitializeConditionData()
        {
            bool ret = base.InitializeConditionData();

            // A failed base load, or a missing or empty column list, is reported as false.
            if (!ret || this.KomokuColumnList == null || this.KomokuColumnList.Count == 0)
            {
                return false;
            }

            // 指定された列のみを取得
            KomokuItem tekiyomeiItem = this.KomokuColumnList.Find(item => item.Name == "Tekiyomei");

            // A column list without Tekiyomei still counts as success; only the width default is
            // skipped.
            if (tekiyomeiItem == null)
            {
                return true;
            }

            // 保存された列幅をINIから取得する
            using (ProfileSettings settings = ProfileSettings.CreateRoamingUserProfile(this.ClientInfo))
            {
                // Saved widths live in the roaming user profile, in section
                // ProgramId_KomokouWidth, keyed by the column's KeyName.
                string sectionName = string.Format("{0}_KomokouWidth", this.ProgramId);
                float width = 0;
                // When the stored text does not parse, float.TryParse sets width to 0, so it falls
                // into the default below.
                float.TryParse(settings.Sections[sectionName].Entries[tekiyomeiItem.KeyName].GetString(), out width);

                // Only a non-positive or unparsable saved width gets the default 38; a saved width
                // such as 52 is not touched here.
                if (width <= 0)
                {
                    // 摘要の場合
                    tekiyomeiItem.ColumnWidth = 38;
                }
            }
            return true;
        }

        /// <summary>
        /// 出力に使う管理ｾｯｼｮﾝを作成して返します。
        /// </summary>
        /// <param name="condition">条件情報</param>
        /// <param name="outputCondition">出力情報</param>
        /// <returns>出力管理ｾｯｼｮﾝ</returns>
        protected override OutputWorkerStateBase CreateDisplayViewState(BES7300Condition condition, OutputConditionEx outputCondition)
        {
            // Each call creates a new state from the given condition and output condition; the
            // DisplayViewState cast relies on this type.
            return new OutputWorkerState(condition, outputCondition);
        }

        /// <summary>
        /// ﾚﾎﾟｰﾄﾃﾞｰﾀの集計処理を行います。
        /// </summary>
        /// <param name="condition">画面の入力条件</param>
        /// <returns>処理結果</returns>
        protected override BusinessResult CalculateOutput(BES7300Condition condition)
        {
            // 消し込み時の計算日時をメモリ保持する
            m_CalculateDateTime = DateTime.Now;
            // m_CalculateDateTime is taken just before this server call, so ShiharaiKeshikomi
            // later sends the time this calculation started.
            BusinessResult result = CPS7300Factory.Create().CalculateOutput(this.CallerId, condition);
            return result;
        }

        /// <summary>
        /// 画面にドキュメントを反映します。
        /// </summary>
        protected override void ReflectedViewDocument(IViewDocument view, BusinessResult resultBase, object state)
        {
            // The result is cast to the BES7300 list result; S7300Result is cleared before being
            // refilled so rows from an earlier calculation do not remain.
            BusinessEntityResult<List<BES7300>> result = resultBase as BusinessEntityResult<List<BES7300>>;
            ViewDocument doc = (ViewDocument)view;
            doc.S7300Result.Clear();
            doc.S7300Result.AddRange(result.Target);
        }
        #endregion PelrinixReportControllerBase抽象メソッド実装

        /// <summary>
        /// コントロールから転送指定された仕入先コードの検索を行い表示します。
        /// </summary>
        /// <param name="ShiharaisakiCode">仕入先コード</param>
        /// <returns></returns>
        public string FindNextShiharaisaki(string ShiharaisakiCode)
        {
            // Navigation works over the rows of the current view document in their stored order.
            List<BES7300> list = DisplayViewState.ViewDocument.S7300Result;
            int index = 0;
            // FindLastIndex lands on this payee's last row, so the next row belongs to the
            // following payee when a payee's rows are contiguous; at the last row the code comes
            // back unchanged, and for an absent code the index is -1, so a non-empty list yields
            // its first row's code.
            index = list.FindLastIndex(be => be.ShiharaisakiCode == ShiharaisakiCode);
            if (list.Count > index + 1)
            {
                ShiharaisakiCode = list[index + 1].ShiharaisakiCode;
            }
            return ShiharaisakiCode;
        }

        /// <summary>
        /// コントロールから転送指定された仕入先コードの検索を行い表示します。
        /// </summary>
        /// <param name="ShiharaisakiCode">仕入先コード</param>
        /// <returns></returns>
        public string FindPrevShiharaisaki(string ShiharaisakiCode)
        {
            List<BES7300> list = DisplayViewState.ViewDocument.S7300Result;
            int index = 0;
            // FindIndex lands on this payee's first row and the row before it gives the previous
            // payee; at index 0, or -1 for an absent code, the input code is returned unchanged.
            index = list.FindIndex(be => be.ShiharaisakiCode == ShiharaisakiCode);
            if (index > 0)
            {
                ShiharaisakiCode = list[index - 1].ShiharaisakiCode;
            }
            return ShiharaisakiCode;
        }

        /// <summary>
        /// 出力に使うﾄﾞｷｭﾒﾝﾄを作成して返します。
        /// </summary>
        /// <param name="OutputCondition">出力情報</param>
        /// <returns>出力ﾄﾞｷｭﾒﾝﾄ</returns> 
        protected override OutputDocument GetOutputDocument(OutputConditionEx OutputCondition)
        {
            // The three Ouyo paper types share one document built from OtherOutputCondition; Senyo
            // and Tanpyo take the else branch.
            if (CurrentCondition.Paper == YoshiType.Ouyo ||
                CurrentCondition.Paper == YoshiType.OuyoLine ||
                CurrentCondition.Paper == YoshiType.OuyoLine2)
            {
                // 条件情報
                BEPelrinixOutputCondition condition = (BEPelrinixOutputCondition)OutputCondition;

                return new ReportOutputDocumentOuyo(condition.OtherOutputCondition);
            }
            else
            {
                // The test document is chosen only while m_IsTestPrint is set, which happens in
                // the test-print handler or after a TestPrint answer in ExecuteOutput.
                if (m_IsTestPrint)
                {
                    return new ReportOutputDocumentTest();
                }

                return new ReportOutputDocumentSenyo();
            }
        }

        #region 試し刷り処理

        /// <summary>
        /// 試し刷りのイベントです
        /// </summary>
        private void PrintSettingsDialog_TestPrint()
        {
            // The flag must be set before GetOutputDocument and the worker callback run, since
            // both branch on it; the finally block clears it on every exit, including early
            // returns and exceptions.
            m_IsTestPrint = true;

            try
            {
                // This path neither saves the output condition nor clones the conditions; it
                // prints from the current objects.
                OutputEngine outputEngine = new OutputEngine(this.Caption);

                // ﾃﾞｻﾞｲﾝ設定
                outputEngine.DocumentHeader = this.OutputConditionDialog.DocumentHeader;
                // 配置情報
                outputEngine.DocumentHeader.OutputType = OutputType.Printer;
                // The output type is forced to Printer before the layout and printable-area
                // checks, whatever the output dialog holds.
                outputEngine.DesignLayout = this.GetOutputDesignLayout();

                // Page number items go when PageVisible is off and the print date when
                // PrintDateVisible is off; the pattern match skips trimming when the page
                // collection is not a List<OutputItem>.
                if (outputEngine.DesignLayout.GetItemCollection(OutputClass.Page) is List<OutputItem> pageItem)
                {
                    if (!outputEngine.DocumentHeader.PageVisible)
                    {
                        pageItem.RemoveAll(item => (item.Name == "Page" || item.Name == "PageManually"));
                    }

                    if (!outputEngine.DocumentHeader.PrintDateVisible)
                    {
                        pageItem.RemoveAll(item => (item.Name == "PrintDate"));
                    }
                }

                // 色設定
                outputEngine.DesignLayout.Monochrome = true;
                // 印刷設定
                outputEngine.PrintSettings = this.PrintCondition;
                // どのｵﾌﾞｼﾞｪｸﾄにﾃﾞｰﾀ(ﾕｰｻﾞ指定の条件を含む)を詰めないといけないかによって
                // ｺﾝﾄﾛｰﾗﾝで用意しているﾄﾞｷｭﾒﾝﾄを使い分けるために作られた処理
                outputEngine.Document = this.GetOutputDocument(this.OutputCondition);
                // The header is built directly from CurrentCondition, and the test output is
                // always monochrome.
                outputEngine.Document.Header = this.SetOutputHeader(this.CurrentCondition);

                // 印字可能エリアチェック

                // 印字可能エリアのサイズをpx単位で取得
                SizeF outputAreaSize = outputEngine.PrintSettings.GetOutputAreaSize(outputEngine.DocumentHeader.OutputType);

                // The area check runs before PrepareDocument; for Tanpyo paper with too little
                // printable height it warns over the print settings dialog and stops.
                if (!this.IsEnoughPrintArea(outputAreaSize.Height, this.PrintSettingsDialog))
                {
                    return;
                }

                // ドキュメントの印刷準備
                bool ret = outputEngine.PrepareDocument(this.PrintSettingsDialog);
                if (ret == false)
                {
                    return;
                }

                // 出力スレッド処理に渡す条件
                OutputWorkerStateBase workerState = CreateDisplayViewState(
                    this.CurrentCondition,
                    this.OutputCondition);

                // ExecuteOutputAsync takes the engine from the worker state, so it must be
                // attached before ShowDialog.
                workerState.OutputEngine = outputEngine;
                // ｳｪｲﾄﾀﾞｲｱﾛｸﾞのOwner設定
                workerState.Owner = this.PrintSettingsDialog;

                // ｱｸﾝｽｷｰﾝｸﾞﾎﾞｯｸｽ表示
                new WaitDialog
                {
                    // A test print is always tagged Print and shown modally over the print
                    // settings dialog with a marquee progress bar.
                    Tag = OutputMethodType.Print,
                    ProgressBarVisible = true,
                    ProgressBarStyle = ProgressBarStyle.Marquee,
                    ExecuteState = workerState,
                    Callback = this.ExecuteOutputAsync
                }.ShowDialog(this.PrintSettingsDialog);
            }
            finally
            {
                m_IsTestPrint = false;
            }
        }

        #endregion 試し刷り処理

        /// <summary>
        /// 出力を実行します。
        /// </summary>
        /// <param name="parent">親ウインドウ</param>
        /// <param name="methodType">出力方法</param>
        protected override void ExecuteOutput(Form parent, OutputMethodType methodType)
        {
            // 出力に使う条件の複製
            BES7300Condition condition = this.CurrentCondition.Clone();
            // The worker state, output document and header receive these clones, while layout,
            // colors and print settings below read the live CurrentCondition and OutputCondition.
            OutputConditionEx outputCondition = this.OutputCondition.CloneEx();

            // 出力ダイアログの入力値を保存
            this.SaveOutputCondition();

            OutputEngine outputEngine = new OutputEngine(this.Caption);

            // ﾃﾞｻﾞｲﾝ設定
            outputEngine.DocumentHeader = this.OutputConditionDialog.DocumentHeader;

            // 配置情報
            outputEngine.DesignLayout = this.GetOutputDesignLayout();
            // Unlike the test-print path, the engine is given the print settings dialog here; the
            // preview step later hooks ValidatePrinter on it.
            outputEngine.PrintSettingsDialog = this.PrintSettingsDialog;

            // Same trimming as the test print: page and manual page items go when PageVisible is
            // off, the print date when PrintDateVisible is off.
            if (outputEngine.DesignLayout.GetItemCollection(OutputClass.Page) is List<OutputItem> pageItem)
            {
                if (!outputEngine.DocumentHeader.PageVisible)
                {
                    pageItem.RemoveAll(item => (item.Name == "Page" || item.Name == "PageManually"));
                }

                if (!outputEngine.DocumentHeader.PrintDateVisible)
                {
                    pageItem.RemoveAll(item => (item.Name == "PrintDate"));
                }
            }

            // The footer line is shown only when the other output condition asks for the output
            // user.
            outputEngine.DesignLayout.FooterLineVisible = ((BEPelrinixOutputCondition)this.OutputCondition).OtherOutputCondition.IsOutputUser;

            // Monochrome is option 0 of the output method that matches the output type; Excel and
            // any other type keep false, so SetColor runs for them.
            bool isMonochrome = false;
            if (outputEngine.DocumentHeader.OutputType == OutputType.Printer)
            {
                isMonochrome = this.OutputCondition.GetOutputMethodCondition(OutputMethodType.Print).OptionSelectedIndex == 0;
            }
            else if (outputEngine.DocumentHeader.OutputType == OutputType.Screen)
            {
                isMonochrome = this.OutputCondition.GetOutputMethodCondition(OutputMethodType.Preview).OptionSelectedIndex == 0;
            }
            else if (outputEngine.DocumentHeader.OutputType == OutputType.Pdf)
            {
                isMonochrome = this.OutputCondition.GetOutputMethodCondition(OutputMethodType.Pdf).OptionSelectedIndex == 0;
            }
            // 色設定
            outputEngine.DesignLayout.Monochrome = isMonochrome;

            if (outputEngine.DesignLayout.Monochrome == false)
            {
                // Colors are applied only for color output, mapping ColorSetting slots onto named
                // pens and color types.
                this.SetColor(outputEngine);
            }

            // 印刷設定
            outputEngine.PrintSettings = this.PrintCondition;

            // 正式印刷初回処理（プリンタ設定）
            if (this.CurrentCondition.Paper == YoshiType.Senyo || this.CurrentCondition.Paper == YoshiType.Tanpyo)
            {
                // The formal print dialog appears only for Senyo or Tanpyo printing, either when
                // StartUpFormalSetting asks for it or on the repeat call that follows a test
                // print.
                if ((methodType == OutputMethodType.Print))
                {
                    if (outputEngine.PrintSettings.StartUpFormalSetting || m_IsTestPrint)
                    {
                        // OK makes this a real print, TestPrint turns it into a test run, and any
                        // other result cancels before the document is built.
                        FormalPrintDialogResult result = outputEngine.ShowFormalPrintDialog(parent, PrintSettingItemFlags.None);

                        if (result == FormalPrintDialogResult.OK)
                        {
                            m_IsTestPrint = false;
                        }
                        else if (result == FormalPrintDialogResult.TestPrint)
                        {
                            m_IsTestPrint = true;
                        }
                        else
                        {
                            return;
                        }
                    }
                }
            }

            // どのｵﾌﾞｼﾞｪｸﾄにﾃﾞｰﾀ(ﾕｰｻﾞ指定の条件を含む)を詰めないといけないかによって
            // ｺﾝﾄﾛｰﾗﾝで用意しているﾄﾞｷｭﾒﾝﾄを使い分けるために作られた処理
            outputEngine.Document = this.GetOutputDocument(outputCondition);
            // The document is chosen after the test flag is settled, so a TestPrint answer above
            // selects the test document for Senyo and Tanpyo.
            outputEngine.Document.Header = this.SetOutputHeader(condition);

            // 印字可能エリアチェック

            // 印字可能エリアのサイズをpx単位で取得
            SizeF outputAreaSize = outputEngine.PrintSettings.GetOutputAreaSize(outputEngine.DocumentHeader.OutputType);

            // Leaving on a failed check clears the test flag so the next output is not treated as
            // a test.
            if (!this.IsEnoughPrintArea(outputAreaSize.Height, parent))
            {
                m_IsTestPrint = false;
                return;
            }

            // Only real output gets the print-from-preview handler.
            if (!m_IsTestPrint)
            {
                ((PelrinixOutputDocumentBase)outputEngine.Document).PrintFromPreview += new Action(this.PrintFromPreview);
            }

            // UseFeedPaper is false during a test print and otherwise the condition's FeedPaper
            // value.
            outputEngine.UseFeedPaper = this.UseFeedPaper;
            // ﾄﾞｷｭﾒﾝﾄの印刷準備
            if (outputEngine.PrepareDocument(parent) == false)
            {
                m_IsTestPrint = false;
                return;
            }

            // 出力スレッド処理に自身を判断してもらうための変数
            OutputWorkerStateBase workerState = CreateDisplayViewState(
                condition,
                outputCondition);

            // The worker state carries the engine and owner into ExecuteOutputAsync, which sets
            // IsExistData for the checks after ShowDialog.
            workerState.OutputEngine = outputEngine;
            // ｳｪｲﾄﾀﾞｲｱﾛｸﾞのOwner設定
            workerState.Owner = parent;

            if (!m_IsTestPrint)
            {
                // Test prints are not written to the operation log.
                this.WriteOpelationLog(methodType);
            }

            // ｱｸﾝｽｷｰﾝｸﾞﾎﾞｯｸｽ表示
            WaitDialog frm = new WaitDialog()
            {
                Tag = methodType,
                ProgressBarVisible = true,
                ProgressBarStyle = ProgressBarStyle.Marquee,
                ExecuteState = workerState,
                Callback = this.ExecuteOutputAsync
            };

            // PDF output with e-DOC integration uploads the file only when an upload setting
            // exists and the run produced data; without a setting the user is first asked whether
            // to output anyway.
            if (methodType == OutputMethodType.Pdf && this.PdfEDocIntegration)
            {
                // e-DOC連動を行う場合
                // e-DOCアップロード機能設定
                if (this.EDocUploadSetting != null)
                {
                    // The e-DOC tag is built from the worker state's condition before output and
                    // then passed to the upload.
                    workerState.EDocItemTag = this.CreateEDocItemTag(workerState.Condition);

                    frm.ShowDialog(parent);

                    // 出力データあり
                    if (workerState.IsExistData)
                    {
                        // ファイルアップロード処理
                        PdfUpload(
                            outputEngine.DocumentHeader.FilePath,
                            workerState.EDocItemTag);
                    }
                }
                else
                {
                    // e-DOC連動設定なし
                    // アップロードできない旨のメッセージ
                    if (this.PdfEDocIntegration && this.EDocUploadSetting == null)
                    {
                        // Here integration is on and no upload setting exists; answering no stops
                        // before the WaitDialog runs.
                        string message = "e-DOC連動設定が行われていないため、ファイルのアップロードは実行されません。" + "\r\n" + "出力を実行しますか？";
                        if (!TormetoMessageBox.ShowQuestion(this.MainForm, message, this.Caption, true))
                        {
                            // 「いいえ」＝出力を中断する
                            return;
                        }
                    }

                    // e-DOC連動を行わない場合
                    frm.ShowDialog(parent);
                }
            }
            else
            {
                // e-DOC連動を行わない場合
                frm.ShowDialog(parent);
            }

            // 試し刷りだったら終了
            if (m_IsTestPrint)
            {
                // After a test run the method calls itself while the flag is still true, so the
                // formal print dialog appears again: OK clears the flag and prints for real,
                // TestPrint repeats the cycle, anything else cancels, and this outer call clears
                // the flag afterwards in every case.
                this.ExecuteOutput(parent, methodType);
                // フラグをもとに戻す
                m_IsTestPrint = false;
                return;
            }

            // 正常に終了し、データが存在する場合
            if (workerState.IsExistData)
            {
                // プレビューの場合、ﾌﾟﾚﾋﾞｭｰﾀﾞｲｱﾛｸﾞを表示する
                if (methodType == OutputMethodType.Preview)
                {
                    // 明細印刷テストのときは行えない
                    outputEngine.PrintSettingsDialog.ValidatePrinter += PrintSettingsDialog_ValidatePrinter;
                    outputEngine.PrintSettingsDialog.FormalPrintItemFlags = PrintSettingItemFlags.FormalPrintButton;
                    // While the preview is open, printing from it passes through ValidatePrinter
                    // so a too-short page is refused, and the formal print button is shown only
                    // for this preview; both changes are undone once ShowPreviewDailog returns.
                    outputEngine.ShowPreviewDailog();
                    outputEngine.PrintSettingsDialog.ValidatePrinter -= PrintSettingsDialog_ValidatePrinter;
                    outputEngine.PrintSettingsDialog.FormalPrintItemFlags = PrintSettingItemFlags.None;
                }

                // Host仕様の出力実行時、
                // 最後の印刷枚数とバージョンを判定してﾃﾞﾌｫﾙﾄ印刷開始ﾍﾟｰｼﾞ(最終ﾍﾟｰｼﾞ+1)を更新する
                S7300OutputDocumentBase document = outputEngine.Document as S7300OutputDocumentBase;

                // The live CurrentCondition's start page advances only when the document reports a
                // set page number: a last page of 41 stores 42, and a page of 999999 or more wraps
                // to 1.
                if (document.IsSetPageNo)
                {
                    this.CurrentCondition.StartPage = document.Page >= 999999 ? 1 : document.Page + 1;
                }
            }

        }

        /// <summary>
        /// プレビュー出力時のﾀｲﾐﾝｸﾞで印刷設定が見られた際のﾊﾝﾄﾞﾗ
        /// </summary>
        /// <param name="sender">印刷設定ﾀﾞｲｱﾛｸﾞ</param>
        /// <param name="e">e</param>
        private void PrintSettingsDialog_ValidatePrinter(object sender, ValidatePrinterEventArgs e)
        {
            // The sender is cast with as, so a sender that is not a Form gives a null owner for
            // the warning box.
            Form senderFrm = sender as Form;

            // 印字可能エリアがGrid領域と比較して狭い場合に、警告メッセージが表示され印刷が中止される
            if (!this.IsEnoughPrintArea(e.OutputAreaSize.Height, senderFrm))
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// 印字可能エリアがGrid領域と比較して狭い場合に、警告メッセージが表示され印刷が中止されます。
        /// </summary>
        /// <param name="areaHeight">印字可能エリアの高さ</param>
        /// <param name="owner">親ウインドウ</param>
        /// <returns>true:表示領域あり/false:領域なし</returns>
        private bool IsEnoughPrintArea(float areaHeight, Form owner)
        {
            // Only Tanpyo paper is checked and every other paper passes; the limit is
            // AdjustDesignValues.SetRowValue(68, RowPitch.Normal), 68 being the 39 plus 28.5 noted
            // below rounded up, and a shorter height warns and returns false.
            if (!(this.CurrentCondition.Paper == YoshiType.Tanpyo))
            {
                return true;
            }
            // Grid固定部の高さ：39 + Grid明細部の高さ:28.5 
            if (areaHeight < AdjustDesignValues.SetRowValue(68, RowPitch.Normal))
            {
                TormetoMessageBox.ShowExclamation(owner, "用紙の縦ｻｲｽﾞが小さいのでこの帳票はﾌﾟﾘﾝﾄできません。「印刷設定」で用紙ｻｲｽﾞを変更してください。", this.Title);
                return false;
            }

            return true;
        }


        /// <summary>
        /// バックグラウンドで出力処理を行います。
        /// </summary>
        /// <param name="context">出力先文脈情報</param>
        /// <param name="executeState">引数</param>
        private void ExecuteOutputAsync(WaitContext context, object executeState)
        {
            // This runs as the WaitDialog callback; the cast holds because the worker state always
            // comes from CreateDisplayViewState.
            OutputWorkerState workerState = (OutputWorkerState)executeState;
            OutputEngine outputEngine = workerState.OutputEngine;

            // The helper either fills the engine or sets its Cancel flag; FinalizeDocument runs in
            // both cases and its result decides the message.
            this.ExecuteOutputHelper(context, workerState, outputEngine);

            // ドキュメントの確定を行います
            BusinessEntityResult<BEOutput> entityResult = outputEngine.FinalizeDocument();

            // IsExistData is cleared first, so after an error it stays false and ExecuteOutput
            // skips preview and page updates.
            workerState.IsExistData = false;
            // エラーメッセージ
            if (entityResult.Status == BusinessStatus.Error || workerState.ErrorInfo != null)
            {
                // A server error that OutputHelper stored in ErrorInfo takes priority over the
                // finalize result for the message text.
                context.SetErrorOnFinish((workerState.ErrorInfo ?? entityResult).ErrorMessage, this.Caption);
                return;
            }

            // With no error, an empty result is reported with an information icon rather than as
            // an error.
            workerState.IsExistData = entityResult.Target.ExistData;
            if (!workerState.IsExistData)
            {
                context.SetErrorOnFinish("対象データがありません。", this.Caption, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// バックグラウンドで出力処理を行います。
        /// </summary>
        /// <param name="context">出力先文脈情報</param>
        /// <param name="workerState">出力管理セッション</param>
        /// <param name="outputEngine">出力アシストクラス</param>
        protected override void ExecuteOutputHelper(WaitContext context, OutputWorkerStateBase workerState, OutputEngine outputEngine)
        {

            // AddEntityList is passed as the filler; a false return from OutputHelper marks the
            // engine cancelled.
            if (!this.OutputHelper(
                context,
                (OutputWorkerState)workerState,
                outputEngine,
                AddEntityList))
            {
                outputEngine.Cancel = true;
            }
        }

        /// <summary>
        /// OutputEngineに出力データを詰めます
        /// </summary>
        /// <typeparam name="T">データ格納クラスの型</typeparam>
        /// <param name="context">WaitContext</param>
        /// <param name="state">OutputWorkerState</param>
        /// <param name="document">データ格納クラス</param>
        /// <param name="addS7300List">データ詰めﾒｿｯﾄﾞ(OutputEngine用ﾃﾞﾘｹﾞｰﾄ)</param>
        /// <returns>処理結果</returns>
        private bool OutputHelper<T>(WaitContext context, OutputWorkerState state, T document, Func<T, List<BES7300>, bool> addS7300List)
        {
            bool ret = false;
            BES7300Condition condition = state.Condition;

            // 中断チェック
            if (context.Cancel)
            {
                return ret;
            }

            // A test print never calls the server: it builds sample rows for Senyo continuous or
            // Tanpyo paper, and any other paper gives an empty list that still goes through the
            // filler.
            if (m_IsTestPrint)
            {
                List<BES7300> list = new List<BES7300>();
                if (condition.Paper == YoshiType.Senyo)
                {
                    list.AddRange(new BES7300().CreateTestPrintDataRenzoku(this.SysInfo));
                }
                else if (condition.Paper == YoshiType.Tanpyo)
                {
                    list.AddRange(new BES7300().CreateTestPrintDataTanpyo(this.SysInfo));
                }

                // A filler failure returns false without setting error info.
                if (!addS7300List(document, list))
                {
                    return ret;
                }


            }
            else
            {
                // 明細ﾃﾞｰﾀ作成
                BusinessEntityResult<List<BES7300>> best7300 = CPS7300Factory.Create().CalculateOutput(this.CallerId, condition);

                // 中断チェック
                if (context.Cancel)
                {
                    return ret;
                }
                // The server calculation is repeated here with the worker state's condition; the
                // progress maximum is taken from the row count before the status is checked.
                context.MaximumProgressValue = best7300.Target.Count;
                // A non-Ok status (a print condition the calculation refuses) adds no rows; its message is reported.
                if (best7300.Status != BusinessStatus.Ok)
                {
                    // Keeping the whole result in ErrorInfo lets ExecuteOutputAsync show its
                    // message after finalizing.
                    state.ErrorInfo = best7300;
                    return ret;
                }
                if (!addS7300List(document, best7300.Target))
                {
                    return ret;
                }
            }

            // A cancel requested while filling still yields false, even though rows were already
            // added.
            if (context.Cancel)
            {
                return ret;
            }

            ret = true;

            return ret;
        }

        /// <summary>
        /// OutputEngineに出力データを詰めます
        /// </summary>
        /// <param name="engine">OutputEngine</param>
        /// <param name="addList">出力データ（配列のため使用毎に空になるように必要あり）</param>
        /// <returns>処理結果</returns>
        private bool AddEntityList(IOutputEngine engine, List<BES7300> addList)
        {
            // Kept rows are gathered in outputTarget and added to the document in one call at the
            // end, after which the current document is executed; true is returned only for an Ok
            // status.
            List<S7300OutputEntity> outputTarget = new List<S7300OutputEntity>();
            // 出力条件
            BES7300Condition condition = ((List<BES7300Condition>)engine.Document.Header)[0];
            // Excel changes several rules below: receiving-place rows are dropped, payment text
            // loses its date, and ZeiUchiwake rows get no breakdown text.
            bool isExcel = engine.DocumentHeader.OutputType == OutputType.Excel;
            // These locals are captured by the lambda and carry the current receiving-place group
            // from one row to the next.
            bool isNyukasaki = false;

            string keyNyukasakiCode = string.Empty;
            string keyNyukasakiMei1 = string.Empty;
            string keyNyukasakiMei2 = string.Empty;

            // recNo rises for every row, kept or dropped, so it always equals the current row's
            // index in addList, which SetHeaderHizuke relies on.
            int recNo = 0;
            // The breakdown index is shared across rows: a ZeiUchiwake row resets it, and a
            // following ZeiUchiwake2 row continues from where that row stopped.
            int zeiritsuUchiwakeIndex = 0;  // 税率内訳すべて出力する場合に使うインデックス番号
            // ﾃﾞｰﾀの出力指示
            if (addList != null)
            {
                // Each row is wrapped in an S7300OutputEntity, and the switch on its period type
                // decides whether and how it is added.
                addList.ForEach(S7300 =>
                {
                    // 出力対象のｺﾚｸｼｮﾝにﾃﾞｰﾀを追加
                    S7300OutputEntity outputEntity = new S7300OutputEntity(S7300);
                    if (condition.Paper == YoshiType.Senyo)
                    {
                        // Only Senyo continuous paper gets a header date, taken from neighbouring
                        // rows of the same payee.
                        outputEntity.HeadHizuke = SetHeaderHizuke(outputEntity, addList, recNo, condition);
                    }
                    // Goukei rows, and any other period type, are never output (Kurikoshi is Zenzan).
                    switch (outputEntity.Kikan)
                    {
                        case BES7300.KikanType.Zenzan:
                            outputTarget.Add(outputEntity);
                            break;
                        case BES7300.KikanType.KikanNai:
                            // 入荷先の行か、入荷先が変わったら
                            if (outputEntity.Kubun == BES7300.KubunType.Meisai ||
                                outputEntity.NyukasakiCode != keyNyukasakiCode)
                            {
                                // A Meisai row, or any row whose receiving code differs from the
                                // remembered one, starts a new group with no names yet.
                                isNyukasaki = false;
                                keyNyukasakiCode = outputEntity.NyukasakiCode;
                                keyNyukasakiMei1 = string.Empty;
                                keyNyukasakiMei2 = string.Empty;
                            }

                            if (outputEntity.Kubun == BES7300.KubunType.Meisai)
                            {
                                // A Meisai row marks the group as having a receiving-place row and
                                // keeps its two names for the group's later rows.
                                isNyukasaki = true;
                                keyNyukasakiMei1 = outputEntity.NyukasakiMei1;
                                keyNyukasakiMei2 = outputEntity.NyukasakiMei2;
                            }

                            // EditKikannaiDenpyoEntity returns false only for Meisai rows in
                            // Excel, so those rows are dropped and their names are copied onto the
                            // group's other rows instead.
                            if (this.EditKikannaiDenpyoEntity(outputEntity, isExcel, condition))
                            {
                                if (isExcel)
                                {
                                    // Example: a Meisai row for N01 with names A and B, then a
                                    // detail row for N01, gives an Excel row with code N01 and
                                    // names A and B; a detail row for N02 with no Meisai row
                                    // before it gets an empty code and empty names.
                                    if (!isNyukasaki)
                                    {
                                        // 入荷先の行が無い場合はコードを空にする
                                        outputEntity.NyukasakiCode = string.Empty;
                                    }
                                    // 入荷先の名称を復元する
                                    outputEntity.NyukasakiMei1 = keyNyukasakiMei1;
                                    outputEntity.NyukasakiMei2 = keyNyukasakiMei2;
                                }
                                outputTarget.Add(outputEntity);
                            }
                            break;
                        // Kojin rows, like Zenzan rows, are added unchanged.
                        case BES7300.KikanType.Kojin:
                            outputTarget.Add(outputEntity);
                            break;
                        case BES7300.KikanType.Zandaka:
                            if (condition.MeisaiSyoshiki == MeisaiSyoshikiType.Meisai)
                            {
                                // In item format, balance rows fold the first consumption tax
                                // amount into the purchase amount.
                                outputEntity.Shire += outputEntity.SyohiZei1;
                            }
                            outputTarget.Add(outputEntity);
                            break;
                        case BES7300.KikanType.ZeiUchiwake:
                            // The caption follows the system notation: Betsuzeigaku uses the
                            // separate-tax caption, anything else the tax-included one.
                            outputEntity.ZeiUchiwakeCaption = SysInfo.ZeiritsuUchiwakeHyoki == ZeiritsuUchiwakeHyokiType.Betsuzeigaku ?
                                KomokuEdit.ZeiUchiwakeCaption :
                                KomokuEdit.ZeiUchiwakeKomiCaption;

                            zeiritsuUchiwakeIndex = 0;

                            // Excel以外の場合
                            if (!isExcel)
                            {
                                // Two-entry layouts (OuyoLine item format with both kikaku and
                                // biko, or OuyoLine2 with both second name and kikaku) put entries
                                // 0 and 1 on this row; the other listed layouts put only entry 0,
                                // and Excel or any unlisted layout leaves the text unset.
                                if (condition.Paper == YoshiType.OuyoLine &&
                                 condition.MeisaiSyoshiki == MeisaiSyoshikiType.Meisai &&
                                 condition.IsKikakuColorSize &&
                                 condition.IsBiko ||
                                 condition.Paper == YoshiType.OuyoLine2 &&
                                 condition.IsSyohinMei2 &&
                                 condition.IsKikakuColorSize)
                                {
                                    outputEntity.ZeiUchiwake = EditZeiUchiwakeText(outputEntity, zeiritsuUchiwakeIndex++);
                                    outputEntity.ZeiUchiwake2 = EditZeiUchiwakeText(outputEntity, zeiritsuUchiwakeIndex++);
                                }
                                else if (condition.Paper == YoshiType.Senyo ||
                                     condition.Paper == YoshiType.Tanpyo ||
                                     condition.Paper == YoshiType.OuyoLine &&
                                     condition.MeisaiSyoshiki == MeisaiSyoshikiType.Denpyo ||
                                     condition.Paper == YoshiType.OuyoLine &&
                                     condition.MeisaiSyoshiki == MeisaiSyoshikiType.Meisai &&
                                     (condition.IsKikakuColorSize || condition.IsBiko || condition.IsShiharaiTekiyo) ||
                                     condition.Paper == YoshiType.OuyoLine2 &&
                                     (condition.IsSyohinMei2 || condition.IsKikakuColorSize))
                                {
                                    outputEntity.ZeiUchiwake = EditZeiUchiwakeText(outputEntity, zeiritsuUchiwakeIndex++);
                                }
                            }

                            // ZeiUchiwake rows are always kept, even when their text is empty.
                            outputTarget.Add(outputEntity);
                            break;
                        case BES7300.KikanType.ZeiUchiwake2:
                            // Continuation rows take the next three entries in the two-entry
                            // layouts, the next two in the other listed layouts, and one
                            // otherwise, Excel included; for example, after a two-entry
                            // ZeiUchiwake row used entries 0 and 1, this row shows entries 2, 3
                            // and 4.
                            if (!isExcel &&
                                (condition.Paper == YoshiType.OuyoLine &&
                                 condition.MeisaiSyoshiki == MeisaiSyoshikiType.Meisai &&
                                 condition.IsKikakuColorSize &&
                                 condition.IsBiko ||
                                 condition.Paper == YoshiType.OuyoLine2 &&
                                 condition.IsSyohinMei2 &&
                                 condition.IsKikakuColorSize))
                            {
                                outputEntity.ZeiUchiwake = EditZeiUchiwakeText(outputEntity, zeiritsuUchiwakeIndex++);
                                outputEntity.ZeiUchiwake2 = EditZeiUchiwakeText(outputEntity, zeiritsuUchiwakeIndex++);
                                outputEntity.ZeiUchiwake3 = EditZeiUchiwakeText(outputEntity, zeiritsuUchiwakeIndex++);
                            }
                            else if (!isExcel &&
                                (condition.Paper == YoshiType.Senyo ||
                                 condition.Paper == YoshiType.Tanpyo ||
                                 condition.Paper == YoshiType.OuyoLine &&
                                 condition.MeisaiSyoshiki == MeisaiSyoshikiType.Denpyo ||
                                 condition.Paper == YoshiType.OuyoLine &&
                                 condition.MeisaiSyoshiki == MeisaiSyoshikiType.Meisai &&
                                 (condition.IsKikakuColorSize || condition.IsBiko || condition.IsShiharaiTekiyo) ||
                                 condition.Paper == YoshiType.OuyoLine2 &&
                                 (condition.IsSyohinMei2 || condition.IsKikakuColorSize)))
                            {

                                outputEntity.ZeiUchiwake = EditZeiUchiwakeText(outputEntity, zeiritsuUchiwakeIndex++);

                                outputEntity.ZeiUchiwake2 = EditZeiUchiwakeText(outputEntity, zeiritsuUchiwakeIndex++);

                            }
                            else
                            {
                                outputEntity.ZeiUchiwake = EditZeiUchiwakeText(outputEntity, zeiritsuUchiwakeIndex++);
                            }

                            // A continuation row is kept only when its first text is non-empty,
                            // and EditZeiUchiwakeText returns empty once the index passes the end
                            // of the list.
                            if (!string.IsNullOrEmpty(outputEntity.ZeiUchiwake))
                            {
                                outputTarget.Add(outputEntity);
                            }
                            break;
                        case BES7300.KikanType.Goukei:
                        default:
                            break;
                    }
                    recNo++;
                });
            }

            // 出力
            engine.Document.AddRecords(outputTarget);

            return (engine.ExecuteCurrentDocument().Status == BusinessStatus.Ok);
        }

        /// <summary>
        /// 期間内の行について、出力条件を考慮し、出力内容を変更します。
        /// </summary>
        /// <param name="target"></param>
        /// <param name="isExcel">出力先がExcelかどうか</param>
        /// <param name="condition"></param>
        /// <returns></returns>
        private bool EditKikannaiDenpyoEntity(S7300OutputEntity target, bool isExcel, BES7300Condition condition)
        {
            bool resultFlg = true;

            switch (target.Kubun)
            {
                // 入荷先
                case BES7300.KubunType.Meisai:

                    // Receiving-place rows are dropped for Excel; other outputs merge code and
                    // names into one label that starts with a square mark.
                    if (isExcel)
                    {
                        // 入荷先の行はExcelで出力しないようにする。
                        resultFlg = false;
                    }
                    else
                    {
                        // PDFなど

                        String bar = "■";

                        // 出力する入荷先名の状態により入荷先コード、名称を纏める処理
                        switch (condition.OutputNyukasakiMeiType)
                        {
                            // 出力名称１と出力名称２の両方を出力
                            case OutputTorihikisakiMeiType.Mei1Mei2:
                                // The label holds both names, only the first or only the second,
                                // following OutputNyukasakiMeiType.
                                target.NyukasakiCodeMei = bar + KomokuEdit.EditCode
                                    (KomokuID.Nyukasaki,
                                    SysInfo,
                                    target.NyukasakiCode,
                                    target.NyukasakiMei1,
                                    target.NyukasakiMei2);
                                break;
                            // 出力名称１のみ出力
                            case OutputTorihikisakiMeiType.Mei1Only:
                                target.NyukasakiCodeMei = bar + KomokuEdit.EditCode
                                    (KomokuID.Nyukasaki,
                                    SysInfo,
                                    target.NyukasakiCode,
                                    target.NyukasakiMei1);
                                break;
                            // 出力名称２のみ出力
                            case OutputTorihikisakiMeiType.Mei2Only:
                                target.NyukasakiCodeMei = bar + KomokuEdit.EditCode
                                    (KomokuID.Nyukasaki,
                                    SysInfo,
                                    target.NyukasakiCode,
                                    target.NyukasakiMei2);
                                break;
                            default:
                                // Any other name type throws instead of printing the row without a
                                // label.
                                throw new ArgumentOutOfRangeException();
                        }
                    }

                    break;
                case BES7300.KubunType.Zandaka:
                    // Balance-division rows add the first consumption tax to the purchase amount
                    // only in item format with tax-included output.
                    if (condition.MeisaiSyoshiki == MeisaiSyoshikiType.Meisai && condition.OutputSyohizei == ZeiOutputType.Komu)
                    {
                        target.Shire += target.SyohiZei1;
                    }
                break;
                // 支払い
                case BES7300.KubunType.Shiharai:

                    // EditSknSyubetsu turns Edaban 1 to 8 into a padded, bracketed payment-type
                    // name and gives an empty string for any other value.
                    string sknSyubetsuKanji = EditSknSyubetsu(target.Edaban);

                    // 券面期日
                    string hyojiKijitsu = string.Empty;

                    // Edaban 4 shows the bill due date and 8 the payment due date; other types
                    // show no date, and a zero date also shows nothing.
                    if (target.Edaban == 4)
                    {
                        hyojiKijitsu = this.EditDisplayDate(target.TegataKijitsu);
                    }
                    else if (target.Edaban == 8)
                    {
                        hyojiKijitsu = this.EditDisplayDate(target.ShiharaiKijitsu);
                    }

                    string tekiyoMei = target.TekiyoMei;
                    // Excel joins type and summary with a space and no date; other outputs join
                    // type, date and summary directly.
                    if (isExcel)
                    {
                        target.ShiharaiMei = sknSyubetsuKanji + " " + tekiyoMei;
                    }
                    else
                    {
                        target.ShiharaiMei = sknSyubetsuKanji + hyojiKijitsu + tekiyoMei;
                    }

                    // 汎用罫線２の場合は摘要も表示する
                    if (condition.Paper == YoshiType.OuyoLine2)
                    {
                        target.ShiharaiSyubetsu = sknSyubetsuKanji + hyojiKijitsu + tekiyoMei;
                    }
                    else
                    {
                        target.ShiharaiSyubetsu = sknSyubetsuKanji + hyojiKijitsu;
                    }

                    // Every payment row stores its bill or record number, but only OuyoLine item
                    // format with the number option appends it to the type text.
                    target.TegataNo = GetTegataNoKirokuNo(target);

                    if (condition.Paper == YoshiType.OuyoLine && condition.MeisaiSyoshiki == MeisaiSyoshikiType.Meisai &&
                        condition.IsTegataNoKirokuNo)
                    {
                        target.ShiharaiSyubetsu = target.ShiharaiSyubetsu + " " + target.TegataNo;
                    }

                    break;
                case BES7300.KubunType.SyohiZeiChoseigaku:
                    // In slip format only Edaban 200 is renamed, in the summary column; other
                    // slip-format rows keep their text.
                    if (condition.MeisaiSyoshiki == MeisaiSyoshikiType.Denpyo)
                    {
                        // 「消費税調整額」と表示する
                        if (target.Edaban == 200)
                        {
                            target.TekiyoMei = "消費税調整額";
                        }
                    }
                    else if (target.MasterKubun == 5 /*消費税分*/)
                    {
                        // MasterKubun 5 rows take their tax label from Edaban: 200 gives the
                        // adjustment label, anything else the indented tax label.
                        if (target.Edaban == 200)
                        {
                            target.SyohizeiMei = "消費税調整額";
                        }
                        else
                        {
                            target.SyohizeiMei = "  消費税等";
                        }
                    }
                    else if (target.MasterKubun == 6 /*内書出力分*/)
                    {
                        // MasterKubun 6 rows get an indented mark before any non-empty summary,
                        // and include tax in the purchase amount only for tax-included output.
                        if (!PelrinixStringTool.IsNullOrEmpty(target.TekiyoMei))
                        {
                            target.TekiyoMei = "  ■" + target.TekiyoMei;
                        }

                        if (condition.OutputSyohizei == ZeiOutputType.Komu)
                        {
                            // 税込出力の場合のみ
                            target.Shire += target.SyohiZei1;
                        }
                    }
                    else
                    {
                        // Remaining rows of this division fill ShireMei2 and ShireMei3 from the
                        // second product name, kikaku and biko according to paper type and
                        // options.
                        if (condition.Paper == YoshiType.OuyoLine2)
                        {
                            // On OuyoLine2 the second name comes first and kikaku follows; either
                            // option alone goes into ShireMei2, and with neither both fields are
                            // empty.
                            if (condition.IsSyohinMei2 && condition.IsKikakuColorSize)
                            {
                                // 商品名２入力・規格／色／サイズの入力
                                target.ShireMei2 = KomokuEdit.GetDisplayDigitText(target.SyohinMei2, condition.SyohinMei2DisplayDigits);
                                target.ShireMei3 = target.KikakuKataban;
                            }
                            else if (condition.IsSyohinMei2 && !condition.IsKikakuColorSize)
                            {
                                // 商品名２入力・規格／色／サイズの入力しない
                                target.ShireMei2 = KomokuEdit.GetDisplayDigitText(target.SyohinMei2, condition.SyohinMei2DisplayDigits);
                                target.ShireMei3 = string.Empty;
                            }
                            else if (!condition.IsSyohinMei2 && condition.IsKikakuColorSize)
                            {
                                // 商品名２入力しない・規格／色／サイズの入力
                                target.ShireMei2 = target.KikakuKataban;
                                target.ShireMei3 = string.Empty;
                            }
                            else
                            {
                                // 商品名２入力しない・規格／色／サイズの入力しない
                                target.ShireMei2 = string.Empty;
                                target.ShireMei3 = string.Empty;
                            }
                        }
                        else
                        {
                            // OuyoLine shows only KikakuKataban while other papers combine kikaku,
                            // color and size; biko goes to the third line when kikaku is also on,
                            // or to the second line when it is the only option.
                            if (condition.IsKikakuColorSize && condition.IsBiko)
                            {
                                if (condition.Paper == YoshiType.OuyoLine)
                                {
                                    // 規格品番から出力
                                    target.ShireMei2 = target.KikakuKataban;
                                }
                                else
                                {
                                    // 規格品番＋色＋サイズから出力
                                    target.ShireMei2 = KomokuEdit.EditKikakuColorSize(target.KikakuKataban, target.Color, target.Size);
                                }
                                target.ShireMei3 = target.Biko;
                            }
                            else if (condition.IsKikakuColorSize && !condition.IsBiko)
                            {
                                if (condition.Paper == YoshiType.OuyoLine)
                                {
                                    // 規格品番から出力
                                    target.ShireMei2 = target.KikakuKataban;
                                }
                                else
                                {
                                    // 規格品番＋色＋サイズから出力
                                    target.ShireMei2 = KomokuEdit.EditKikakuColorSize(target.KikakuKataban, target.Color, target.Size);
                                }
                                target.ShireMei3 = string.Empty;
                            }
                            else if (!condition.IsKikakuColorSize && condition.IsBiko)
                            {
                                target.ShireMei2 = target.Biko;
                                target.ShireMei3 = string.Empty;
                            }
                            else
                            {
                                target.ShireMei2 = string.Empty;
                                target.ShireMei3 = string.Empty;
                            }

                            // Plain Ouyo paper also gets the second product name in its own field,
                            // cut to the configured digits.
                            if (condition.Paper == YoshiType.Ouyo && condition.IsSyohinMei2)
                            {
                                target.ShireSyohinMei2 = KomokuEdit.GetDisplayDigitText(target.SyohinMei2, condition.SyohinMei2DisplayDigits);
                            }
                        }
                    }
                    break;
            }

            // Every case other than a Meisai row in Excel returns true, including divisions no
            // case handles, which pass through unchanged.
            return resultFlg;
        }
        /// <summary>
        /// 手形記録の名称を作成します。
        /// </summary>
        /// <param name="target"></param>
        /// <returns></returns>
        private string GetTegataNoKirokuNo(S7300OutputEntity target)
        {
            string tegataNo = string.Empty;

            // 手形
            if (target.Edaban == 4)
            {
                // Edaban 4 uses TegataBango and 8 uses KirokuBango, the same split as the due
                // dates; any other payment type gives an empty string.
                tegataNo = target.TegataBango;
            }
            // 記録
            else if (target.Edaban == 8)
            {
                tegataNo = target.KirokuBango;
            }
            return tegataNo;
        }

        /// <summary>
        /// ヘッダ日付を、同じ支払先の行の伝票日付から求めます。
        /// </summary>
        /// <param name="target"></param>
        /// <param name="S7300List"></param>
        /// <param name="recNo"></param>
        /// <param name="condition"></param>
        /// <returns></returns>
        private IntDate SetHeaderHizuke(S7300OutputEntity target, List<BES7300> S7300List, int recNo, BES7300Condition condition)
        {
            int i;
            string keyShiharaisakiCode = target.ShiharaisakiCode;
            // The search starts at the current row and stays inside this payee, taking the first
            // row with a non-zero date whose division is not Zandaka; if none is found the
            // condition's start date is returned.
            IntDate Hizuke = condition.CalcDateFrom;

            // 対象行から下へ
            for (i = recNo; i < S7300List.Count; i++)
            {
                // 支払い先が違っていれば終了
                if (keyShiharaisakiCode != S7300List[i].ShiharaisakiCode)
                {
                    break;
                }

                // 伝票日付が出力されていて、区分が残高でなければ
                if (S7300List[i].Hizuke != (IntDate)0 && S7300List[i].Kubun != BES7300.KubunType.Zandaka)
                {
                    Hizuke = S7300List[i].Hizuke;
                    break;
                }
            }

            // 最終行まで出力されていない場合
            if (i == S7300List.Count || keyShiharaisakiCode != S7300List[i].ShiharaisakiCode)
            {
                // 対象行から上へ
                for (i--; i >= 0; i--)
                {
                    // 支払い先が違う、または前残であれば
                    if (keyShiharaisakiCode != S7300List[i].ShiharaisakiCode || S7300List[i].Kikan == BES7300.KikanType.Zenzan)
                    {
                        break;
                    }

                    // 伝票日付が出力されていて、区分が残高でなければ
                    if (S7300List[i].Hizuke != (IntDate)0 && S7300List[i].Kubun != BES7300.KubunType.Zandaka)
                    {
                        // The upward scan starts just above where the downward scan stopped, so at
                        // the end of this payee's block, and stops at another payee or a Zenzan
                        // row; for example, with rows 3 and 4 undated and row 5 another payee, it
                        // checks 4, 3, then 2, and takes row 2's date if row 2 is dated.
                        Hizuke = S7300List[i].Hizuke;
                        break;
                    }
                }
            }

            return Hizuke;
        }

        /// <summary>
        /// OutputEngineに渡す設計情報を返す
        /// </summary>
        /// <returns></returns>
        protected override OutputDesignLayout GetOutputDesignLayout()
        {
            string key = string.Empty;
            LayoutEditor layoutEditor;

            // The key picks a design by paper type and detail format, and the matching
            // LayoutEditor edits it for the current condition; any paper type not named before the
            // last branch is treated as OuyoLine2.
            if (this.CurrentCondition.Paper == YoshiType.Senyo)
            {
                if (this.CurrentCondition.MeisaiSyoshiki == MeisaiSyoshikiType.Denpyo)
                {
                    key = "TORMETO.Pelrinix.S7300.SenyoRenzoku.Denpyo.OutputDesign";
                }
                else
                {
                    key = "TORMETO.Pelrinix.S7300.SenyoRenzoku.Hinmei.OutputDesign";
                }
                layoutEditor = new LayoutEditorS7300SenyoRenzoku(this.CurrentCondition);
            }
            else if (this.CurrentCondition.Paper == YoshiType.Tanpyo)
            {
                if (this.CurrentCondition.MeisaiSyoshiki == MeisaiSyoshikiType.Denpyo)
                {
                    key = "TORMETO.Pelrinix.S7300.SenyoTanpyo.Denpyo.OutputDesign";
                }
                else
                {
                    key = "TORMETO.Pelrinix.S7300.SenyoTanpyo.Hinmei.OutputDesign";

                }
                layoutEditor = new LayoutEditorS7300SenyoTanpyo(this.CurrentCondition);
            }
            else if (this.CurrentCondition.Paper == YoshiType.Ouyo)
            {
                if (this.CurrentCondition.MeisaiSyoshiki == MeisaiSyoshikiType.Denpyo)
                {
                    key = "TORMETO.Pelrinix.S7300.Ouyo.Denpyo.OutputDesign";
                }
                else
                {
                    key = "TORMETO.Pelrinix.S7300.Ouyo.Hinmei.OutputDesign";
                }
                layoutEditor = new LayoutEditorS7300OuyoNotLine(this.CurrentCondition);
            }
            else if (this.CurrentCondition.Paper == YoshiType.OuyoLine)
            {
                // In OuyoLine item format the Hinmei3 design matches the rows where AddEntityList
                // puts two breakdown entries, Hinmei2 those with one, and Hinmei1 those with none.
                if (this.CurrentCondition.MeisaiSyoshiki == MeisaiSyoshikiType.Denpyo)
                {
                    key = "TORMETO.Pelrinix.S7300.Ouyo.Table.Denpyo.OutputDesign";
                }
                else if (this.CurrentCondition.IsKikakuColorSize && this.CurrentCondition.IsBiko)
                {
                    key = "TORMETO.Pelrinix.S7300.Ouyo.Table.Hinmei3.OutputDesign";
                }
                else if (this.CurrentCondition.IsKikakuColorSize || this.CurrentCondition.IsBiko || this.CurrentCondition.IsShiharaiTekiyo)
                {
                    key = "TORMETO.Pelrinix.S7300.Ouyo.Table.Hinmei2.OutputDesign";
                }
                else
                {
                    key = "TORMETO.Pelrinix.S7300.Ouyo.Table.Hinmei1.OutputDesign";
                }
                layoutEditor = new LayoutEditorS7300OuyoLine(this.CurrentCondition);
            }
            else
            {
                // 規格・色・サイズと商品名２
                if (this.CurrentCondition.IsSyohinMei2 && this.CurrentCondition.IsKikakuColorSize)
                {
                    // The same split holds for OuyoLine2: both options give Hinmei3 and two
                    // breakdown entries, one option gives Hinmei2 and one entry, neither gives
                    // Hinmei1 and none.
                    key = "TORMETO.Pelrinix.S7300.Ouyo.Table2.Hinmei3.OutputDesign";
                }
                // 規格・色・サイズ or 商品名２
                else if (this.CurrentCondition.IsSyohinMei2 || this.CurrentCondition.IsKikakuColorSize)
                {
                    key = "TORMETO.Pelrinix.S7300.Ouyo.Table2.Hinmei2.OutputDesign";
                }
                // 以外
                else
                {
                    key = "TORMETO.Pelrinix.S7300.Ouyo.Table2.Hinmei1.OutputDesign";
                }
                layoutEditor = new LayoutEditorS7300OuyoLine2(this.CurrentCondition);
            }
            return layoutEditor.Edit(this.CallerId, key);
        }

        /// <summary>
        /// 帳票の色めかしを行う
        /// </summary>
        /// <param name="outputEngine">outputengineオブジェクトを引き渡してください。</param>
        protected override void SetColor(OutputEngine outputEngine)
        {
            // Slots match the positions in ColorItemName; slots 5 and 6 are not read.
            outputEngine.DesignLayout.PenTypes["Line"].Color = this.OutputCondition.ColorSetting[0];
            outputEngine.DesignLayout.ColorTypes["Title"].ForeColor = this.OutputCondition.ColorSetting[1];
            outputEngine.DesignLayout.ColorTypes["DetailShire"].ForeColor = this.OutputCondition.ColorSetting[2];
            outputEngine.DesignLayout.ColorTypes["ShireDenpyoKei"].ForeColor = this.OutputCondition.ColorSetting[3];
            outputEngine.DesignLayout.ColorTypes["Nyukasaki"].ForeColor = this.OutputCondition.ColorSetting[4];
            // 期間内繰越と期間外繰越は色設定はない
            outputEngine.DesignLayout.ColorTypes["Gokei"].ForeColor = this.OutputCondition.ColorSetting[7];
            outputEngine.DesignLayout.ColorTypes["Minus"].ForeColor = this.OutputCondition.ColorSetting[8];
            outputEngine.DesignLayout.ColorTypes["DetailShiharai"].ForeColor = this.OutputCondition.ColorSetting[9];
        }

        /// <summary>電子帳票システムへ環境情報を引き渡すタグの見出しを作成して返します。</summary>
        /// <returns>環境情報を引き渡すタグの見出し</returns>
        protected override String MakeEDocSummary(BES7300Condition condition)
        {
            String returnValue;

            // The e-DOC summary depends only on the program key, and any other key throws
            // ArgumentException naming ProgramKey.
            if (condition.ProgramKey == "S730001")
            {
                returnValue = "買掛金元帳";
            }
            else if (condition.ProgramKey == "S730002")
            {
                returnValue = "未払金元帳";
            }
            else
            {
                throw new ArgumentException("想定外のプログラムキーです。", "ProgramKey");
            }

            return returnValue;
        }

        /// <summary>
        /// OutputEngineに渡す設計情報を返す
        /// </summary>
        /// <returns></returns>
        protected override OutputDesignLayout GetOutputDesignLayoutExcel()
        {
            // Excel uses one design for every paper type and detail format.
            return PelrinixOutputControllerBase.GetDesign(this.CallerId, "TORMETO.Pelrinix.S7300.ExcelDesign");
        }

        /// <summary>
        /// グリッドに表示しない列名を返す
        /// </summary>
        /// <returns></returns>
        protected override List<string> GetInvisibleTypeList()
        {
            List<string> Typelist = new List<string>();

            // Period classification hides every receiving-place column; otherwise only the name
            // that the name type leaves out is hidden.
            if (this.CurrentCondition.MeisaiBunrui == MeisaiBunruiType.Kikan)
            {
                Typelist.Add("ColNyukasakiCode");
                Typelist.Add("ColNyukasakiMei1");
                Typelist.Add("ColNyukasakiMei2");
            }
            else
            {
                // 出力する入荷先名称
                switch (this.CurrentCondition.OutputNyukasakiMeiType)
                {
                    // 出力名称１と出力名称２の両方を出力
                    case OutputTorihikisakiMeiType.Mei1Mei2:
                        break;

                    // 出力名称１のみ出力
                    case OutputTorihikisakiMeiType.Mei1Only:
                        Typelist.Add("ColNyukasakiMei2");
                        break;

                    // 出力名称２のみ出力
                    case OutputTorihikisakiMeiType.Mei2Only:
                        Typelist.Add("ColNyukasakiMei1");
                        break;
                }
            }

            // 明細書式が明細単位の場合
            if (this.CurrentCondition.MeisaiSyoshiki == MeisaiSyoshikiType.Meisai)
            {
                // Item format hides the slip summary and tax columns plus each optional column
                // whose option is off; slip format hides every item-level column.
                Typelist.Add("ColTekiyoMei");
                Typelist.Add("ColSyohizei");
                // 消費税登録者番号出力が「しない」の場合
                if (!this.CurrentCondition.IsZeiShikibetsu)
                {
                    Typelist.Add("ColShikibetsu");
                }
                // 商品名２出力が「しない」の場合
                if (!this.CurrentCondition.IsSyohinMei2)
                {
                    Typelist.Add("ColSyohinMei2");
                }
                // 規格色型番出力が「しない」の場合
                if (!this.CurrentCondition.IsKikakuColorSize)
                {
                    Typelist.Add("ColKikakuKataban");
                    Typelist.Add("ColColor");
                    Typelist.Add("ColSize");
                }
                // 備考出力が「しない」の場合
                if (!this.CurrentCondition.IsBiko)
                {
                    Typelist.Add("ColBiko");
                }
                // 税率出力が「しない」の場合
                if (!this.CurrentCondition.IsZeiritsu)
                {
                    Typelist.Add("ColZeiritsu");
                }
                if (!this.CurrentCondition.IsKeigenZeiritsuMark)
                {
                    Typelist.Add("ColKeigenZeiritsuMark");
                }
            }
            else
            {
                Typelist.Add("ColSyohinMei");
                Typelist.Add("ColIrisu");
                Typelist.Add("ColHakosu");
                Typelist.Add("ColSuryo");
                Typelist.Add("ColTani");
                Typelist.Add("ColTanka");
                Typelist.Add("ColZeiritsu");
                Typelist.Add("ColKeigenZeiritsuMark");
                Typelist.Add("ColShikibetsu");
                Typelist.Add("ColSyohinMei2");
                Typelist.Add("ColKikakuKataban");
                Typelist.Add("ColColor");
                Typelist.Add("ColSize");
                Typelist.Add("ColBiko");
            }

            // 手形記録番号出力が「しない」の場合
            if (!this.CurrentCondition.IsTegataNoKirokuNo)
            {
                Typelist.Add("ColTegataNo");
            }

            // 経過措置出力が「しない」の場合
            if (!this.CurrentCondition.IsTransitionalMeasures)
            {
                Typelist.Add("ColTransitionalMeasures");
            }

            return Typelist;
        }


        /// <summary>
        /// Excel出力実行
        /// </summary>
        /// <param name="parent"></param>
        public override void ExportExcel(Form parent)
        {
            // The output settings are saved under the current paper's section before the base
            // export runs, as ExecuteOutput does.
            SaveOutputCondition();
            base.ExportExcel(parent);
        }
        /// <summary>
        /// 送金種別から漢字に変換する
        /// </summary>
        /// <param name="syubetsu">送金種別を表す数値</param>
        /// <returns>送金種別名を括弧に含んだ漢字の文字列</returns>
        public string EditSknSyubetsu(Int16 syubetsu)
        {

            string tmpString = string.Empty;

            // Each system name is padded to 6 by StringTool.PadRightSpace before being bracketed.
            const int length = 6;

            // Types 1 to 8 each use their own SysInfo.ShiharaiSyubetsu name; any other value
            // returns an empty string.
            switch (syubetsu)
            {
                case 1:
                    tmpString = "［支払（" + StringTool.PadRightSpace(SysInfo.ShiharaiSyubetsuGenkinMei, length) + "）］";
                    break;

                case 2:
                    tmpString = "［支払（" + StringTool.PadRightSpace(SysInfo.ShiharaiSyubetsuKogiteMei, length) + "）］";
                    break;

                case 3:
                    tmpString = "［支払（" + StringTool.PadRightSpace(SysInfo.ShiharaiSyubetsuFurikomiMei, length) + "）］";
                    break;

                case 4:
                    tmpString = "［支払（" + StringTool.PadRightSpace(SysInfo.ShiharaiSyubetsuTegataMei, length) + "）］";
                    break;

                case 5:
                    tmpString = "［支払（" + StringTool.PadRightSpace(SysInfo.ShiharaiSyubetsuSosaiMei, length) + "）］";
                    break;

                case 6:
                    tmpString = "［支払（" + StringTool.PadRightSpace(SysInfo.ShiharaiSyubetsuNebikiMei, length) + "）］";
                    break;

                case 7:
                    tmpString = "［支払（" + StringTool.PadRightSpace(SysInfo.ShiharaiSyubetsuSonotaMei, length) + "）］";
                    break;

                case 8:
                    tmpString = "［支払（" + StringTool.PadRightSpace(SysInfo.ShiharaiSyubetsuDensaiMei, length) + "）］";
                    break;
            }
            return tmpString;
        }

        /// <summary>手形・記録番号摘要欄出力用編集を行います</summary>
        /// <param name="report">仕入先元帳(金額付)</param>
        /// <returns>編集文字列</returns>
        internal string EditTegataNoKirokuNo(BES7300 report)
        {
            string tegatakiroku = string.Empty;

            // Edaban 4 gives TegataBango and 8 gives KirokuBango, others an empty string; a
            // non-empty summary adds a leading space, so Edaban 4 with number 123 and a summary
            // gives " 123".
            switch (report.Edaban)
            {
                // 手形
                case 4:
                    tegatakiroku = report.TegataBango;
                    break;
                // 記録
                case 8:
                    tegatakiroku = report.KirokuBango;
                    break;
            }

            // 摘要が設定されている場合、スペースを空ける
            if (!string.IsNullOrEmpty(report.TekiyoMei))
            {
                tegatakiroku = " " + tegatakiroku;
            }

            return tegatakiroku;
        }

        /// <summary>
        /// 入力された日付を表示用の日付形式に変換します。
        /// </summary>
        /// <param name="date">変換対象日付</param>
        /// <returns>元帳日付（手形・支払期日・記録日）</returns>
        internal string EditDisplayDate(IntDate date)
        {
            string wkDate = string.Empty;

            // Zero means no date and yields an empty string; any other value is formatted with the
            // system era setting.
            if ((Int32)date != 0)
            {
                wkDate = KomokuEdit.EditDate(SysInfo.Nengo, 1, (Int32)date);
            }

            return wkDate;
        }

        /// <summary>
        /// 文字列を指定された出力設定に準拠して加工します。
        /// </summary>
        /// <param name="outputEntity"></param>
        /// <param name="Index"></param>
        /// <returns></returns>
        private string EditZeiUchiwakeText(S7300OutputEntity outputEntity, int Index)
        {
            // A null or empty list, or an index past the end, yields an empty string, which
            // AddEntityList uses to drop continuation rows.
            if (outputEntity.ZeiritsuUchiwakeList == null ||
                outputEntity.ZeiritsuUchiwakeList.Count == 0 ||
                outputEntity.ZeiritsuUchiwakeList.Count <= Index)
            {
                return string.Empty;
            }

            List<BEZeiritsuUchiwake> zeiritsuUchiwakeList = outputEntity.ZeiritsuUchiwakeList;

            // Any notation other than Betsuzeigaku uses the tax-included text; both forms take the
            // same breakdown fields and the reduced-rate mark.
            if (SysInfo.ZeiritsuUchiwakeHyoki != ZeiritsuUchiwakeHyokiType.Betsuzeigaku)
            {
                // 税込金額表記
                return KomokuEdit.EditZeiUchiwakeKomiText(
                    zeiritsuUchiwakeList[Index].ZeiRitsu,
                    zeiritsuUchiwakeList[Index].Shire,
                    zeiritsuUchiwakeList[Index].SotoZei,
                    zeiritsuUchiwakeList[Index].UchiZei,
                    zeiritsuUchiwakeList[Index].Hosei,
                    zeiritsuUchiwakeList[Index].UchiHosei,
                    zeiritsuUchiwakeList[Index].ZeiSyubetsu,
                    SysInfo.KeigenZeiritsuMark);
            }

            // 別記金額表記
            return KomokuEdit.EditZeiUchiwakeText(
                zeiritsuUchiwakeList[Index].ZeiRitsu,
                zeiritsuUchiwakeList[Index].Shire,
                zeiritsuUchiwakeList[Index].SotoZei,
                zeiritsuUchiwakeList[Index].UchiZei,
                zeiritsuUchiwakeList[Index].Hosei,
                zeiritsuUchiwakeList[Index].UchiHosei,
                zeiritsuUchiwakeList[Index].ZeiSyubetsu,
                SysInfo.KeigenZeiritsuMark);
        }
        /// <summary>
        /// 支払先検索
        /// </summary>
        /// <param name="rcd">支払先コード</param>
        /// <param name="showMessage">指定したコードが支払先でない場合にメッセージを表示するか</param>
        /// <returns>指定したコードが支払先である場合被支払先情報。そうでない場合はnull</returns>
        public BES7300RMSInfo GetShiharaisaki(string rcd, bool showMessage)
        {
            BES7300RMSInfoCondition cond = new BES7300RMSInfoCondition();
            cond.ShiresakiCode = rcd;

            // The lookup is by supplier code through a new S7300 proxy for this caller.
            BusinessEntityResult<List<BES7300RMSInfo>> ret = CPS7300Factory.Create().FindRms(this.CallerId, cond);

            // An error or empty result fails first, then a supplier whose ShiharaisakiCode differs
            // from its own code, then a department lock that hides it; each failure shows its
            // message only when showMessage is true and returns null, and only the first match is
            // examined.
            if (ret.Status == BusinessStatus.Error || ret.Target.Count == 0)
            {
                if (showMessage)
                {
                    TormetoMessageBox.ShowExclamation(this.MainForm, "支払先が見つかりません。", this.Title);
                }
                return null;
            }

            //支払先でないもをチェック
            if (ret.Target[0].ShiresakiCode != ret.Target[0].ShiharaisakiCode)
            {
                if (showMessage)
                {
                    TormetoMessageBox.ShowExclamation(this.MainForm, "支払先を持つ仕入先は入力できません。", this.Title);
                }
                return null;
            }

            // This lock check runs only after the record has passed both earlier checks.
            if (ret.Target[0].BumonLockType == BumonLockType.暗黙アクセス参照不可)
            {
                if (showMessage)
                {
                    TormetoMessageBox.ShowExclamation(this.MainForm, string.Format("この{0}は参照権限のない部門が設定されています。", "支払先"), this.Title);
                }
                return null;
            }

            return ret.Target[0];
        }

        /// <summary>
        /// 締日の取得
        /// </summary>
        /// <param name="code">締日コード</param>
        /// <returns>件数が０件の場合null。そうでない場合は見つかった情報の１件目</returns>
        public BESMB GetShimebi(Int16 code)
        {
            // The search filters on the closing-day code and the HALLY system type, and returns
            // the first match, or null on error or no match.
            BusinessEntityResult<List<BESMB>> ret = CPSMBFactory.Create().Find(this.CallerId, new BESMBCondition()
            {
                smb_smb = code,
                smb_smbOperator = WhereQueryOperator.Equal,
                smb_sys = PelrinixKanApplicationType.HALLY,
                smb_sysOperator = WhereQueryOperator.Equal
            });

            if (ret.Status == BusinessStatus.Error || ret.Target.Count == 0)
            {
                return null;
            }

            return ret.Target[0];
        }

        /// <summary>
        /// 部門情報の取得
        /// </summary>
        /// <param name="code">部門コード</param>
        /// <returns>件数が０件の場合null。そうでない場合は見つかった情報の１件目</returns>
        public BEEMSB GetBumon(String code)
        {
            BusinessEntityResult<List<BEEMSB>> ret = CPEMSBFactory.Create().Find(this.CallerId, new BEEMSBCondition()
            {
                emsb_kbn = code,
                emsb_kbnOperator = WhereQueryOperator.Equal
            });

            if (ret.Status == BusinessStatus.Error || ret.Target.Count == 0)
            {
                return null;
            }
            return ret.Target[0];
        }

        /// <summary>
        /// 担当者マスタの取得
        /// </summary>
        /// <param name="code">担当者コード</param>
        /// <returns>見つからなかった場合はnull。そうでない場合は見つかった情報の１件目</returns>
        public BEEMST GetTantousya(String code)
        {
            BusinessEntityResult<List<BEEMST>> ret = CPEMSTFactory.Create().Find(this.CallerId, new BEEMSTCondition()
            {
                emst_kbn = code,
                emst_kbnOperator = WhereQueryOperator.Equal
            });

            if (ret.Status == BusinessStatus.Error || ret.Target.Count == 0)
            {
                return null;
            }

            return ret.Target[0];
        }
        /// <summary>
        /// 支払消し込みﾏｰｸ
        /// </summary>
        /// <param name="entityList">表示されているEntityリスト</param>
        /// <returns></returns>
        public bool ShiharaiKeshikomi(List<BES7300> entityList)
        {
            // 支払消し込みﾏｰｸ
            BusinessResult ret = CPS7300Factory.Create().ShiharaiKeshikomi(this.CallerId, entityList, m_CalculateDateTime);
            // Clearing sends the time stored by the last CalculateOutput, which is
            // default(DateTime) if no calculation has run; an error is shown in the business error
            // box and returns false.
            if (ret.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(this.MainForm, ret, this.Caption);
                return false;
            }
            return true;
        }
        #endregion プライベートメソッド


        #region 入れ子クラス

        /// <summary>
        /// 別ウインドウへの出力に使うクラスです。
        /// </summary>
        private class OutputWorkerState : OutputWorkerStateBase
        {
            public new ViewDocument ViewDocument
            {
                // The cast holds because CreateViewDocument always creates a ViewDocument.
                get { return (ViewDocument)base.ViewDocument; }
                set { base.ViewDocument = value; }
            }

            #region コンストラクタ

            /// <summary>
            /// OutputWorkerStateの新しいインスタンスを初期化します。
            /// </summary>
            /// <param name="condition">条件情報</param>
            /// <param name="outputCondition">出力情報</param>
            public OutputWorkerState(BES7300Condition condition, OutputConditionEx outputCondition)
                : base(condition, outputCondition)
            {
            }

            #endregion コンストラクタ

            #region 実装

            /// <summary>
            /// 出力に使うデータ集合クラスを作成して返します。
            /// </summary>
            /// <returns>出力用データ集合クラスのインスタンス</returns>
            protected override IViewDocument CreateViewDocument()
            {
                // Returning ViewDocument here keeps the casts in the ViewDocument property and in
                // ReflectedViewDocument valid.
                return new ViewDocument();
            }

            #endregion 実装
        }

        #endregion 入れ子クラス
    }
}
