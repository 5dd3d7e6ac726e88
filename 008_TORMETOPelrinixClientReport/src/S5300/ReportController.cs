/*
 * Drives an address-label report built from BES5300 records. Conditions are gathered through
 * ConditionDialog, and master checks write codes, names and settlement periods into
 * ConditionCollection[0]. ExecuteOutput or printDialog_TestPrint then configures an OutputEngine
 * and runs ExecuteOutputAsync inside a WaitDialog. That callback calls ExecuteOutputHelper, then
 * OutputHelper, then AddEntityList, which packs labels into rows of two or four S5300LabelEntity
 * cells before FinalizeDocument. The field m_IsTestPrint is shared state: it is set before the
 * document is created, read by GetOutputDocument, OutputHelper and AddEntityList, and cleared once
 * the run ends. SetCondition has to run before the output condition dialog so that both dialogs
 * share one loaded PrintCondition.
 */
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Tools;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.UITools;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using TORMETO.OutputTools;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.S5300
{
    /// <summary>
    /// 帳票のコントローラクラスです。
    /// </summary>
    class ReportController : PelrinixReportControllerBase<BES5300Condition>
    {
        #region メンバ定義

        /// <summary>
        /// テスト印刷かどうか
        /// </summary>
        private bool m_IsTestPrint;

        /// <summary>
        /// 表示ビューの状態を取得または設定します。
        /// </summary>
        private new OutputWorkerState DisplayViewState
        {
            // The new modifier hides the base property with a typed view. The getter's cast throws
            // InvalidCastException if the base holds any state other than the nested
            // OutputWorkerState.
            get { return (OutputWorkerState)base.DisplayViewState; }
            set { base.DisplayViewState = value; }
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// Returns a fixed comma-separated list of color item names to the base class. The list has
        /// empty entries between consecutive commas, so commas cannot be removed without changing
        /// how later entries line up.
        /// </summary>
        public override string ColorItemName
        {
            get { return "罫線,タイトル行,明細行,,別名／別計,毎名／毎計,,期間合計,マイナス値,,,,,,,,"; }
        }

        /// <summary>
        /// 帳票メインフォーム
        /// </summary>
        public new MainForm MainForm
        {
            // Typed view of the base MainForm. The cast throws if the base was built with a
            // different form type.
            get { return (MainForm)base.MainForm; }
        }

        /// <summary>
        /// メインフォームを再利用します。
        /// </summary>
        public bool UseMainForm { get; set; }

        /// <summary>
        /// ビューデータを取得または設定します。
        /// </summary>
        public List<BES5300> ViewDataList { get; set; } = new List<BES5300>();

        #endregion

        #region コンストラクタ

        /// <summary>
        /// 帳票コントローラクラスの新しいインスタンスを構築します。
        /// </summary>
        /// <param name="mainForm">帳票メインフォーム</param>
        /// <param name="container">コンテナ</param>
        public ReportController(MainForm mainForm, IContainer container)
            : base(mainForm, container)
        {
            // Creates the condition dialog bound to this controller. GetSmb, GetSmbr and GetSbumon
            // use m_ConditionDialog as the owner of their message boxes, so it must exist before
            // they are called.
            m_ConditionDialog = new ConditionDialog(this);
        }

        #endregion

        #region Loadメソッド
        /// <summary>
        /// この処理は、業務トランザクション開始時に業務単位で呼び出されます。
        /// この処理では必要な処理をロードを行います。処理が正常に行われた場合はTrueを返し、
        /// 異常が発生した場合はFalseを返します。
        /// </summary>
        /// <returns>戻り値 処理成功:true / 処理失敗:false</returns>
        public override bool Load()
        {
            // The base result is returned unchanged, even though the header and event setup below
            // run whether or not the base load succeeded.
            bool asRetValue = base.Load();

            
            //会社名・西暦和暦区分を設定する
            this.DocumentHeader.CompanyName = this.SysInfo.CompanyName;
            // Copies the company name and era display mode from SysInfo into the header that the
            // output dialogs later hand to the OutputEngine.
            this.DocumentHeader.KoyomiMode = this.SysInfo.Nengo;
            // Wires the print settings dialog's test-print action to printDialog_TestPrint. That
            // handler builds its own engine and prints sample labels instead of real data.
            PrintSettingsDialog.TestPrint += printDialog_TestPrint;
            
            // With UseMainForm false, cancelling the condition dialog also closes the main form
            // (see ShowConditionDialog).
            UseMainForm = false;
            return asRetValue;
        }
        #endregion

        #region 抽象メソッドの実装

        /// <summary>
        /// AMCを取得します。
        /// </summary>
        /// <returns>AMCリスト</returns>
        protected override BusinessEntityResult<List<BEAMC>> GetAMC()
        {
            // Loads the saved AMC list through the S5300 client proxy for the current caller.
            return CPS5300Factory.Create().LoadPelrinixApp(this.CallerId);
        }

        /// <summary>
        /// AMCを保存します。
        /// </summary>
        /// <param name="amcList">AMCリスト</param>
        protected override void SaveAMC(List<BEAMC> amcList)
        {
            // Persists the AMC list through the same proxy that GetAMC reads from.
            CPS5300Factory.Create().SavePelrinixApp(this.CallerId, amcList);
        }

        /// <summary>
        /// This report has no sort keys. Each of the three key-list overrides returns a new empty
        /// list, never null.
        /// </summary>
        protected override List<KomokuID> GetKey1IDList()
        {
            List<KomokuID> keySortList = new List<KomokuID>();
            return keySortList;
        }

        protected override List<KomokuID> GetKey2IDList()
        {
            List<KomokuID> keySortList = new List<KomokuID>();
            return keySortList;
        }

        protected override List<KomokuID> GetKey3IDList()
        {
            List<KomokuID> keySortList = new List<KomokuID>();
            return keySortList;
        }

        /// <summary>
        /// No output-range items are offered, so an empty list is returned.
        /// </summary>
        protected override List<KomokuID> GetOutputRangeIDList()
        {
            List<KomokuID> outputRangeList = new List<KomokuID>();
            return outputRangeList;
        }

        /// <summary>
        /// Declares the eleven view columns in display order, naming each by the string passed to
        /// KomokuItem.
        /// </summary>
        protected override List<KomokuItem> GetKomokuColumnList()
        {
            List<KomokuItem> KomokuList = new List<KomokuItem>();
            KomokuList.Add(new KomokuItem("IsOutput"));
            KomokuList.Add(new KomokuItem("OutputCount"));
            KomokuList.Add(new KomokuItem("ShiresakiCode"));
            KomokuList.Add(new KomokuItem("ShiresakiMei1"));
            KomokuList.Add(new KomokuItem("ShiresakiMei2"));
            KomokuList.Add(new KomokuItem("SenpoTantousyaMei"));
            KomokuList.Add(new KomokuItem("Keisyo"));
            KomokuList.Add(new KomokuItem("Tel"));
            KomokuList.Add(new KomokuItem("YubinBango"));
            KomokuList.Add(new KomokuItem("Jyusyo1"));
            KomokuList.Add(new KomokuItem("Jyusyo2"));
            return KomokuList;
        }

        #region 条件ダイアログの表示
        /// <summary>
        /// 条件ダイアログの表示
        /// </summary>
        public override void ShowConditionDialog(Form parent)
        {
            // Only OK and Cancel are handled. Any other dialog result leaves both the view and the
            // main form as they are.
            DialogResult ret = ConditionDialog.ShowDialog(parent);
            
            if (ret == DialogResult.OK)
            {
                // 条件表示
                MainForm.ShowCondition();
                
                // Hands off to the base class to build and show the view for the conditions just
                // accepted.
                DisplayView(parent);
            }
            else if (ret == DialogResult.Cancel)
            {
                // When UseMainForm is false, cancelling ends the report by closing the main form,
                // not just the dialog.
                if (!UseMainForm)
                {
                    MainForm.Close();
                }
            }
        }
        #endregion

        /// <summary>
        /// 出力用条件ダイアログの表示を行います。
        /// </summary>
        /// <param name="parent">親ウィンドウ</param>
        /// <param name="type">出力方法</param>
        public override void ShowOutputConditionDialog(Form parent, OutputMethodType type)
        {
            // Runs first so that OutputCondition and PrintCondition are reloaded from the profile
            // before the base dialog reads them.
            SetCondition();
            // Auto category clears UseMainForm, so a later cancel of the condition dialog closes
            // the main form.
            if (ConditionCollection[0].OutputCategoryType == OutputCategoryType.Auto)
            {
                UseMainForm = false;
            }
            // The base opens the output condition dialog using the OutputCondition that
            // SetCondition just assigned to it.
            base.ShowOutputConditionDialog(parent, type);
        }

        /// <summary>
        /// 条件ダイアログクローズ時の処理
        /// </summary>
        protected override void SaveConditionOnClosing()
        { }

        /// <summary>
        /// 発行条件（締日ごと・支払先単位）ごとの印刷条件を作ります。条件画面はどちらの欄を書くかを ProgramKey（S530001・S530002）で決めます。
        /// </summary>
        protected override List<BES5300Condition> CreateConditionList(List<BEAMC> amcCollection)
        {
            // Post-processes the base-built condition list with ArrangeTitleConditions, passing 2
            // and the report id "S5300".
            return this.ArrangeTitleConditions(base.CreateConditionList(amcCollection), 2, "S5300");
        }
        /// <summary>
        /// 出力設定ダイアログ呼び出し時に前もって行う処理。
        /// </summary>
        public void SetCondition()
        {
            //1件のみ対象のため、出力条件取得方法を単票用に変更する2014/05/20
            OutputCondition = ConditionDataFile.GetOutputCondition(CreateProfileName(CurrentCondition.PrintType));

            // The section name is the profile name plus a suffix. For PrintType Ren this gives
            // "S5300_Ren_PrintCondition", so each print type keeps its own printer settings.
            PrintCondition.ProfileSection = CreateProfileName(CurrentCondition.PrintType) + "_PrintCondition";
            // Reloads settings from that section. The same PrintCondition instance is then given
            // to both the print settings dialog and the PDF settings dialog, so a change made in
            // either one is seen by the other.
            PrintCondition.LoadPrintCondition(true);
            PrintCondition.UseFormalPrinterSettings = true;
            PrintSettingsDialog.PrintCondition = PrintCondition;
            // Only form settings are offered as formal print items here. ExecuteOutput widens this
            // to PrintFormat plus FormSettings when it actually prints.
            PrintSettingsDialog.FormalPrintItemFlags = PrintSettingItemFlags.FormSettings;

            PdfSettingsDialog.PrintCondition = PrintCondition;

            // Only preview and PDF are offered. Text and Excel are hidden, which matches
            // GetOutputDesignLayoutExcel and GetInvisibleTypeList both returning null.
            OutputCondition.PreviewVisible = true;
            OutputCondition.PdfVisible = true;
            OutputCondition.TextFileVisible = false;
            OutputCondition.ExcelVisible = false;

            //ヘッダ・フッタは固定
            OutputCondition.CompanyNameEnabled = false;
            // Output date, tabular, user and page number are disabled along with company name, so
            // the user cannot toggle header or footer items for labels.
            OutputCondition.OutputDateEnabled = false;
            OutputCondition.TabularEnabled = false;
            OutputCondition.OutputUserEnabled = false;
            OutputCondition.PageNumEnabled = false;

            //色印刷には対応しない
            OutputCondition.ColorMode = false;

            ((PelrinixSimpleOutputConditionDialog)OutputConditionDialog).OutputCondition = OutputCondition;
        }

        /// <summary>
        /// 設定ファイルのセクション名を作成します。
        /// </summary>
        /// <param name="printType">印刷タイプ</param>
        /// <returns></returns>
        private string CreateProfileName(BES5300.PrintType printType)
        {
            // Concatenates the enum name, so PrintType Tan yields "S5300_Tan". SetCondition and
            // ExecuteOutput both use this as the key for loading and saving the output condition.
            return "S5300_" + printType;
        }

        /// <summary>
        /// ワーカーが使用するデータを作成します。
        /// </summary>
        /// <param name="condition">出力条件</param>
        /// <param name="outputCondition">出力形式を含む出力条件</param>
        /// <returns>構築された状態</returns>
        protected override OutputWorkerStateBase CreateDisplayViewState(BES5300Condition condition, OutputConditionEx outputCondition)
        {
            // Builds the worker snapshot. Each ViewDataList entry is cloned into a new list, so
            // adding or removing entries in ViewDataList while output runs does not change what
            // the worker reads. An empty ViewDataList gives an empty list, not null.
            return new OutputWorkerState(
                condition,
                outputCondition,
                // 以前の ViewDataList が取得できなかったときに、Consition を new してフォールバックしていたのを修正 2014/04/28
                this.ViewDataList.Select(viewData => viewData.Clone()).ToList()
            );
        }

        /// <summary>
        /// 計算処理を行います。
        /// </summary>
        /// <param name="condition">出力条件</param>
        /// <returns>演算結果</returns>
        protected override BusinessResult CalculateOutput(BES5300Condition condition)
        {
            // Server-side calculation for the view. OutputHelper calls the same proxy method again
            // for Auto output.
            return CPS5300Factory.Create().CalculateOutput(this.CallerId, condition);
        }

        /// <summary>
        /// 表示ビューを作成し、再印字可能な状態にします。
        /// </summary>
        /// <param name="view">ビュー</param>
        /// <param name="resultBase">演算結果</param>
        /// <param name="state">ワーカーが使用したデータ</param>
        protected override void ReflectedViewDocument(IViewDocument view, BusinessResult resultBase, Object state)
        {
            // Expects the list result produced by CalculateOutput. With any other result type, the
            // as-cast gives null and reading Target throws NullReferenceException.
            BusinessEntityResult<List<BES5300>> result = resultBase as BusinessEntityResult<List<BES5300>>;
            ViewDocument document = (ViewDocument)view;
            // Clearing first makes a redisplay replace the previous rows instead of appending
            // duplicates.
            document.S5300Result.Clear();
            document.S5300Result.AddRange(result.Target);
        }

        protected override void DisplayViewWorker(Object state)
        {
            // Adds nothing to the base worker. It is kept as an override point.
            base.DisplayViewWorker(state);
        }

        /// <summary>
        /// 出力用のドキュメントを取得します。
        /// </summary>
        /// <param name="OutputCondition">各帳票にて成形された出力条件</param>
        protected override OutputDocument GetOutputDocument(OutputConditionEx OutputCondition)
        {
            // The document reads m_IsTestPrint when it is constructed, so the flag must already be
            // settled by this point. ExecuteOutput sets it from the formal print dialog before
            // calling this.
            return new ReportOutputDocument(m_IsTestPrint);
        }

        /// <summary>
        /// 出力処理(実際の出力処理部分)
        /// 他からは呼ばれず、内部専用
        /// </summary>
        /// <param name="context">待機ダイアログに処理結果を渡すオブジェクト</param>
        /// <param name="state">帳票の各データ</param>
        /// <param name="document">帳票エンジンに渡す出力用の情報が格納されたオブジェクト</param>
        /// <param name="addS5300List">「出力物」に対してS5300リストを追加する処理(帳票固有のもので固定)</param>
        /// <returns>正常に処理が行われた場合はTrue/中断した場合はFalse</returns>
        private bool OutputHelper<T>(WaitContext context, OutputWorkerState state, T document, Func<T, List<BES5300>, bool> addS5300List)
        {
            // Stays false on every early return. It becomes true only after data has been added
            // and no cancel was requested.
            bool asRetValue = false;

            // The condition and view list come from the cloned snapshot in the worker state, not
            // from the controller's live fields.
            BES5300Condition condition = state.Condition;
            List<BES5300> viewDataList = state.ViewDataList;

            // Stops before any data is built if the wait dialog was already cancelled.
            if (context.Cancel)
            {
                return asRetValue;
            }

            // The data source is chosen in priority order: sample records for a test print, a
            // fresh server calculation for Auto category, and otherwise the view list snapshot.
            if (m_IsTestPrint)
            {
                // ビジネスエンティティを作成し、データを設定する
                List<BES5300> S5300List = new List<BES5300>();
                // Creates exactly one row of sample labels: four records when PrintType is Ren,
                // two for any other type.
                for (int i = 0; i < (condition.PrintType == BES5300.PrintType.Ren ? 4 : 2); i++)
                {
                    BES5300 outputData = new BES5300();
                    // Each sample record is filled from the condition's SysInfo through
                    // SetTestPrintData.
                    outputData.SetTestPrintData(condition.SysInfo);
                    S5300List.Add(outputData);
                }
                if (!addS5300List(document, S5300List))
                {
                    return asRetValue;
                }
            }
            else if (condition.OutputCategoryType == OutputCategoryType.Auto)
            {
                // Auto output ignores the view snapshot and recalculates from the server with the
                // cloned condition.
                BusinessEntityResult<List<BES5300>> ret = CPS5300Factory.Create().CalculateOutput(CallerId, condition);
                if (ret.Status == BusinessStatus.Ok)
                {
                    if (!addS5300List(document, ret.Target))
                    {
                        return asRetValue;
                    }
                }
                else
                {
                    // Storing the failed result in ErrorInfo stops ExecuteOutputAsync from also
                    // showing its "no data" message for this run.
                    state.ErrorInfo = ret;
                    context.SetErrorOnFinish(ret.ErrorMessage, Caption);
                    return asRetValue;
                }
            }
            else if (!addS5300List(document, viewDataList))  
            {
                return asRetValue;
            }


            // Checked a second time so that a cancel made while records were being added still
            // reports failure.
            if (context.Cancel)
            {
                return asRetValue;
            }

            asRetValue = true;
            return asRetValue;
        }

        /// <summary>
        /// 「出力物」に対してS5300リストを追加する処理(帳票固有)。
        /// OutputEngine (固定値)
        /// </summary>
        /// <param name="engine">帳票エンジンに渡す出力用の情報が格納されたオブジェクト</param>
        /// <param name="addList">出力データリスト</param>
        /// <returns>正常に出力物データ作成が行われた場合はTrue/中断した場合はFalse</returns>
        private bool AddEntityList(OutputEngine engine, List<BES5300> addList)
        {
            // Holds the label built once per record. The same instance is added to the row buffer
            // once for each copy requested.
            S5300LabelEntity bufLabel;

            // Assumes the document header is a list of BES5300Condition, as SetOutputHeader
            // supplies before output. Only the first entry is used, for the print type, start
            // position and base count.
            BES5300Condition condition = ((List<BES5300Condition>)engine.Document.Header)[0];

            //印刷範囲調整用ダミーデータ作成用
            List<S5300OutputEntity> newList = new List<S5300OutputEntity>();

            //印刷ラベル行数
            int rowLabels = condition.PrintType == BES5300.PrintType.Ren ? 4 : 2;
            //行バッファ
            List<S5300LabelEntity> bufList = new List<S5300LabelEntity>();

            // Executes the current document before any records are added. This call's status is
            // what the method returns, whatever happens afterwards.
            BusinessEntityResult<BEOutput> ret = engine.ExecuteCurrentDocument();

            // With no input records, no rows (not even padding) are added to the document.
            if (addList.Count == 0)
            {
                //対象データがない場合は終了
                return ret.Status == BusinessStatus.Ok;
            }

            // The start position is treated as 1-based. For example, with PrintStartRow 3 and
            // PrintStartColumn 2, the loops below add two empty rows and one blank label cell, so
            // the first real label lands in the second slot of row 3.
            short drow = condition.PrintStartRow;
            short dcol = condition.PrintStartColumn;
            //テスト印刷の場合はダミーデータ作る必要なし
            if (!m_IsTestPrint)
            {
                //印刷範囲を調整するためのダミーデータを追加
                //ダミー作成が逆だったので修正
                //開始行
                for (int rowIdx = drow; rowIdx > 1; rowIdx--)
                {
                    // One empty row entity for each row above the start row.
                    newList.Add(new S5300OutputEntity());
                }
                //開始列
                for (int colIdx = dcol; colIdx > 1; colIdx--)
                {
                    // Blank cells are placed in the row buffer so they occupy the leading slots of
                    // the first filled row.
                    bufList.Add(new S5300LabelEntity());
                }
            }

            // Records with IsOutput false add nothing. For each other record, OutputCount gives
            // the number of copies, and zero falls back to the condition's BasePrintCount.
            addList.ForEach(delegate(BES5300 record)
            {
                //出力する場合の処理(必要部数で回す)
                if (record.IsOutput)
                {
                    //作成数が指定されている場合は、それ以外の場合は基本作成数
                    short loopCount = record.OutputCount == 0 ? condition.BasePrintCount : record.OutputCount;

                    // S5300LabelEntity を一度作成し制作した Label を loopCount 回 bufList に Add する
                    bufLabel = this.CreateLabelNames(record, condition);

                    // Counts down from loopCount, so the label is added exactly loopCount times.
                    // For example, with OutputCount 3 and two labels per row, one row is filled
                    // and the third copy waits in the buffer for the next record.
                    for (int loopIdx = loopCount; loopIdx != 0; loopIdx--)
                    {
                        //行バッファに1行データ追加
                        bufList.Add(bufLabel);

                        //1行格納
                        if (bufList.Count == rowLabels)
                        {
                            //ハードコードを廃止
                            if (rowLabels == 4)
                            {
                                // Four-label rows fill Label1 to Label4 in buffer order.
                                newList.Add(new S5300OutputEntity()
                                {
                                    Label1 = bufList[0],
                                    Label2 = bufList[1],
                                    Label3 = bufList[2],
                                    Label4 = bufList[3]
                                });
                            }
                            else
                            {
                                // Two-label rows fill only Label1 and Label2.
                                newList.Add(new S5300OutputEntity()
                                {
                                    Label1 = bufList[0],
                                    Label2 = bufList[1]
                                });
                            }

                            // A fresh list is used instead of Clear, so the row just emitted is
                            // not affected by later additions.
                            bufList = new List<S5300LabelEntity>();
                        }
                    }
                }
            });

            //残りのデータを加える
            if (bufList.Count == 3)
            {
                // Emits any partial last row, leaving unused slots null. For example, ten labels
                // in four-label rows give two full rows and a last row with only Label1 and
                // Label2. With two-label rows, only a single leftover label is possible.
                newList.Add(new S5300OutputEntity()
                {
                    Label1 = bufList[0],
                    Label2 = bufList[1],
                    Label3 = bufList[2]
                });

            }
            else if (bufList.Count == 2)
            {
                newList.Add(new S5300OutputEntity()
                {
                    Label1 = bufList[0],
                    Label2 = bufList[1],
                });
            }
            else if (bufList.Count == 1)
            {
                newList.Add(new S5300OutputEntity()
                {
                    Label1 = bufList[0],
                });
            }

            //作成したデータをOutputEngineに渡す
            engine.Document.AddRecords(newList);

            // Reports the status of the earlier ExecuteCurrentDocument call. Adding records does
            // not change the returned value.
            return ret.Status == BusinessStatus.Ok;
        }

        /// <summary>
        /// 宛名ラベル項目を作成します。
        /// </summary>
        /// <param name="record">仕入先リスト</param>
        /// <param name="condition">条件</param>
        /// <returns></returns>
        private S5300LabelEntity CreateLabelNames(BES5300 record, BES5300Condition condition)
        {
            // Three presence flags select among all eight name layouts. The contact flag also
            // requires condition.IsSenpoTantosya, so contact names are ignored when that option is
            // off.
            bool masterMeiExistFlg = !PelrinixStringTool.IsNullOrEmpty(record.ShiresakiMei1);
            bool masterMeiFuriExistFlg = !PelrinixStringTool.IsNullOrEmpty(record.ShiresakiMei2);
            bool taiouSenpoTanousyaExistFlg = !PelrinixStringTool.IsNullOrEmpty(record.SenpoTantosyaMei) && condition.IsSenpoTantosya;

            // The label starts from the record. The branches below only assign the Mei1 to Mei3
            // lines that their layout uses.
            S5300LabelEntity retLabel = new S5300LabelEntity(record);

            if (masterMeiExistFlg && masterMeiFuriExistFlg && taiouSenpoTanousyaExistFlg)
            {
                //様項目 = 名称1 担当者有り
                retLabel.Mei1 = record.ShiresakiMei1;
                // Name 2 and the contact line are indented by two spaces under Name 1. Contact
                // lines use Keisyo2, while lines built from the company name use Keisyo.
                retLabel.Mei2 = new string(' ', 2) + record.ShiresakiMei2;
                // TrimEnd(null) removes trailing white space, so exactly one space separates the
                // name from the honorific.
                retLabel.Mei3 = new string(' ', 2) + record.SenpoTantosyaMei.TrimEnd(null) + " " + record.Keisyo2;
            }
            else if (masterMeiExistFlg && masterMeiFuriExistFlg && (taiouSenpoTanousyaExistFlg == false))
            {
                //様項目 = 名称1 担当者無し

                retLabel.Mei1 = record.ShiresakiMei1;
                //30は様項目の印刷可能幅

                //印刷可能幅を30文字とし、そこに敬称をつけて印字。文字数を越える場合は2行に渡って印字。
                if (StringTool.GetStringLength(record.ShiresakiMei2.TrimEnd(null)) > 30)
                {
                    // A Name 2 longer than 30 is printed untrimmed on its own line. Keisyo then
                    // goes on the next line after 30 spaces of padding.
                    retLabel.Mei2 = new string(' ', 2) + record.ShiresakiMei2;
                    retLabel.Mei3 = new string(' ', 30) + record.Keisyo;
                }
                else
                {
                    // A Name 2 of 30 or less, for example 20, gets the honorific on the same line:
                    // two spaces, the trimmed name, one space, then Keisyo.
                    retLabel.Mei2 = new string(' ', 2) + record.ShiresakiMei2.TrimEnd(null) + " " + record.Keisyo;

                }
            }
            else if ((masterMeiExistFlg && (masterMeiFuriExistFlg == false)) && taiouSenpoTanousyaExistFlg)
            {
                //様項目 = 名称1 フリガナ無し、担当者有り

                retLabel.Mei1 = record.ShiresakiMei1;
                // With no Name 2, the contact line moves up to Mei2, directly under Name 1.
                retLabel.Mei2 = new string(' ', 2) + record.SenpoTantosyaMei.TrimEnd(null) + " " + record.Keisyo2;

            }
            else if ((masterMeiExistFlg == false) && masterMeiFuriExistFlg && taiouSenpoTanousyaExistFlg)
            {
                //様項目 = 名称2 担当者有り

                retLabel.Mei1 = record.ShiresakiMei2;
                // Name 2 takes the top line in place of the missing Name 1, and the contact line
                // follows in Mei2.
                retLabel.Mei2 = new string(' ', 2) + record.SenpoTantosyaMei.TrimEnd(null) + " " + record.Keisyo2;
            }
            else if (masterMeiExistFlg && (masterMeiFuriExistFlg == false) && (taiouSenpoTanousyaExistFlg == false))
            {
                //様項目 = 名称1 フリガナ無し、担当者無し

                //印刷可能幅を32文字とし、そこに敬称をつけて印字。文字数を越える場合は2行に渡って印字。(敬称は行が変わっても必ず左端に来る)
                if (StringTool.GetStringLength(record.ShiresakiMei1.TrimEnd(null)) > 32)
                {
                    // The limit here is 32, but the honorific is still pushed to column 30 of the
                    // next line. Mei1 holds the untrimmed name.
                    retLabel.Mei1 = record.ShiresakiMei1;
                    // Keisyo is placed after 30 spaces on Mei2 because the name filled the first
                    // line.
                    retLabel.Mei2 = new string(' ', 30) + record.Keisyo;  //30文字目で敬称を強制改行
                }
                else
                {
                    // A short Name 1 and its honorific share the first line, separated by one
                    // space.
                    retLabel.Mei1 = record.ShiresakiMei1.TrimEnd(null) + " " + record.Keisyo;
                }
            }
            else if ((masterMeiExistFlg == false) && masterMeiFuriExistFlg && (taiouSenpoTanousyaExistFlg == false))
            {
                //様項目 = 名称2 フリガナ無し、担当者無し

                //印刷可能幅を32文字とし、そこに敬称をつけて印字。文字数を越える場合は2行に渡って印字。敬称は行が変わっても必ず左端に来る
                if (StringTool.GetStringLength(record.ShiresakiMei2.TrimEnd(null)) > 32)
                {
                    // Only Name 2 exists. It is written to Mei2 and Mei1 is left unset, so the
                    // first line is blank.
                    retLabel.Mei2 = record.ShiresakiMei2;
                    retLabel.Mei3 = new string(' ', 30) + record.Keisyo;  //30文字目で敬称を強制改行
                }
                else
                {
                    // A Name 2 of 32 or less carries its honorific on Mei2 after one space.
                    retLabel.Mei2 = record.ShiresakiMei2.TrimEnd(null) + " " + record.Keisyo;
                }
            }
            else if ((masterMeiExistFlg == false) && (masterMeiFuriExistFlg == false) && taiouSenpoTanousyaExistFlg)
            {
                //様項目 = 担当者

                //需要はないが一応実装
                retLabel.Mei2 = record.SenpoTantosyaMei.TrimEnd(null) + " " + record.Keisyo2;
            }
            else
            {
                //名前が無いので敬称から始める
                retLabel.Mei2 = new string(' ', 30) + record.Keisyo;
            }

            // Every combination of the three flags reaches exactly one branch before this return.
            return retLabel;
        }

        /// <summary>
        /// レイアウトエディタ情報を取得します。
        /// </summary>
        /// <returns>ArrayList:0 帳票判別情報 / ArrayList:1 デリゲート</returns>
        protected override OutputDesignLayout GetOutputDesignLayout()
        {
            // The editor is built for the current print type. Every type other than Tan selects
            // the Ren design resource.
            LayoutEditorS5300 layoutEditor = new LayoutEditorS5300(base.ConditionCollection[0].PrintType);
            string layoutIndex;

            if (base.ConditionCollection[0].PrintType != BES5300.PrintType.Tan)
            {
                layoutIndex = "TORMETO.Pelrinix.HS5300.Ren.OutputDesign";
            }
            else
            {
                layoutIndex = "TORMETO.Pelrinix.HS5300.Tan.OutputDesign";
            }

            // Returns the layout produced by the editor for this caller and design resource.
            return layoutEditor.Edit(this.CallerId, layoutIndex);
        }

        protected override void ExecuteOutput(Form parent, OutputMethodType methodType)
        {
            // The worker receives clones, so edits to the live conditions during output do not
            // reach the background run.
            BES5300Condition condition = CurrentCondition.Clone();
            OutputConditionEx outputCondition = OutputCondition.CloneEx();

            // Saves the live output condition under the print type's profile section before
            // printing, so the next SetCondition reloads these values.
            ConditionDataFile.SetOutputCondition(OutputCondition, CreateProfileName(CurrentCondition.PrintType));

            OutputEngine outputEngine = new OutputEngine(Caption);
            //OutputEngineの各プロパティを設定
            outputEngine.DocumentHeader = OutputConditionDialog.DocumentHeader;
            // After the layout is loaded, its Monochrome flag is forced on, so saved toner-save or
            // color choices never reach the engine.
            outputEngine.DesignLayout = GetOutputDesignLayout();
            //保存してあるトナーセーブの設定を無視して，常に「モノクロ」で印刷されるように設定
            outputEngine.DesignLayout.Monochrome = true;
            outputEngine.PrintSettingsDialog = PrintSettingsDialog;
            // Widens the formal print items to print format plus form settings for this run.
            outputEngine.PrintSettingsDialog.FormalPrintItemFlags = PrintSettingItemFlags.PrintFormat | PrintSettingItemFlags.FormSettings;
            outputEngine.PrintSettingsDialog.FontGradationDisable = true; //トナーセーブ設定無視
            outputEngine.PrintSettings = PrintCondition;
            // PrintCondition is the same instance SetCondition handed to the dialogs. It is
            // reloaded here, and font gradations are then zeroed to ignore toner save.
            outputEngine.PrintSettings.LoadPrintCondition(true);
            outputEngine.PrintSettings.PrintFontGradations = 0;  //トナーセーブ設定無視
            outputEngine.PrintSettings.UseFormalPrinterSettings = true;

            OutputWorkerState workerState;
            WaitDialog dialog;

            #region プレビュー出力/印刷出力
            // The formal print dialog appears only for Print, and only when StartUpFormalSetting
            // is on or a test print is already pending.
            if (methodType == OutputMethodType.Print)
            {
                if (outputEngine.PrintSettings.StartUpFormalSetting || m_IsTestPrint == true)
                {
                    FormalPrintDialogResult dialogResult = outputEngine.ShowFormalPrintDialog(parent, PrintSettingItemFlags.FormSettings);
                    // A Test result clears the flag and continues as a normal print. FormalTest
                    // sets the flag so sample labels are printed. Any other result returns without
                    // printing.
                    if (dialogResult == FormalPrintDialogResult.Test)
                    {
                        m_IsTestPrint = false;
                    }
                    else if (dialogResult == FormalPrintDialogResult.FormalTest)
                    {
                        //テストプリント
                        m_IsTestPrint = true;
                    }
                    else
                    {
                        return;
                    }
                }
            }
            #endregion

            #region OutputDocument インスタンスを生成
            // Created only after the flag is settled, because GetOutputDocument reads
            // m_IsTestPrint.
            outputEngine.Document = GetOutputDocument(OutputCondition);
            // The header is built from the cloned condition. AddEntityList later reads that same
            // header list back as its first condition.
            outputEngine.Document.Header = SetOutputHeader(condition);
            if (m_IsTestPrint)
            {
                ((PelrinixOutputDocumentBase)outputEngine.Document).PrintFromPreview += this.PrintFromPreview;
            }
            #endregion

            if (CurrentCondition.PrintType == BES5300.PrintType.Tan)
            {
                // Tan layouts need a minimum page height. Every early return below clears
                // m_IsTestPrint so a later normal print is not treated as a test.
                if (!IsEnoughPrintArea(outputEngine.PrintSettings.GetOutputAreaSize(outputEngine.DocumentHeader.OutputType).Height, parent))
                {
                    m_IsTestPrint = false;
                    return;
                }
            }

            // If preparation is refused, the flag is cleared and nothing is queued.
            if (!outputEngine.PrepareDocument(parent, null))
            {
                m_IsTestPrint = false;
                return;
            }

            // The cast holds because CreateDisplayViewState always builds the nested
            // OutputWorkerState.
            workerState = (OutputWorkerState)CreateDisplayViewState(condition, outputCondition);
            workerState.OutputEngine = outputEngine;
            workerState.Owner = parent;

            // The wait dialog runs ExecuteOutputAsync with workerState as its argument. Its Tag
            // carries the output method.
            dialog = new WaitDialog();
            dialog.Tag = methodType;
            dialog.ProgressBarVisible = true;
            dialog.ProgressBarStyle = ProgressBarStyle.Marquee;
            dialog.ExecuteState = workerState;
            dialog.Callback = this.ExecuteOutputAsync;

            //テスト出力
            if (m_IsTestPrint)
            {
                // A test print is queued and shown modally on MainForm, then the base output runs
                // before the flag is cleared.
                AddOutputTask(dialog);
                dialog.ShowDialog(MainForm);
                base.ExecuteOutput(parent, methodType);
                m_IsTestPrint = false;
                return;
            }

            //アプリ統合PDF
            if (methodType == OutputMethodType.PdfIntegration)
            {
                // The e-document tag is attached only when PdfEDocIntegration is enabled. Logging
                // and integration run either way.
                if (PdfEDocIntegration)
                {
                    workerState.EDocItemTag = CreateEDocItemTag(workerState.Condition);
                }
                WriteOpelationLog(methodType);
                OutputPdfIntegration(dialog);

            }
            else if (methodType == OutputMethodType.Preview)
            {
                // Preview runs the worker modally and disposes the dialog. The preview window
                // opens only if the worker found data.
                dialog.ShowDialog(parent);
                dialog.Dispose();
                if (workerState.IsExistData)
                {
                    // The printer check is attached only while the preview is open. Because
                    // delegates compare equal by target and method, the new instance passed to -=
                    // removes the handler added just before.
                    outputEngine.PrintSettingsDialog.ValidatePrinter += new EventHandler<ValidatePrinterEventArgs>(PrintSettingsDialog_ValidatePrinter);
                    outputEngine.ShowPreviewDailog();
                    outputEngine.PrintSettingsDialog.ValidatePrinter -= new EventHandler<ValidatePrinterEventArgs>(PrintSettingsDialog_ValidatePrinter);
                }
            }
            else
            {
                // Print and any other remaining method are logged and then queued like a normal
                // output.
                WriteOpelationLog(methodType);
                AddOutputTask(dialog);
                dialog.ShowDialog(parent);
            }
        }

        /// <summary>
        /// 印刷設定ダイアログのテスト印刷が実行された時(GUI スレッド)
        /// <para>
        /// 帳票固有の処理があった場合,base.~ (戻り値は true)
        /// </para>
        /// <para>
        /// 帳票固有の処理がない場合は base.(戻り値は void)
        /// </para>
        /// </summary>
        private void printDialog_TestPrint()
        {
            // Sets the flag so the document and OutputHelper use sample data. The finally block
            // clears it on every exit, including the early returns.
            m_IsTestPrint = true;

            try
            {
                //出力エンジン作成
                OutputEngine engine = new OutputEngine(Caption);

                //出力エンジンのヘッダ情報を設定
                engine.DocumentHeader = OutputConditionDialog.DocumentHeader;
                // Unlike ExecuteOutput, this path uses the live CurrentCondition and the dialog's
                // own PrintCondition, and forces the output type to printer.
                engine.DesignLayout = GetOutputDesignLayout();
                engine.DocumentHeader.OutputType = OutputType.Printer;
                // Shares the PrintCondition held by the print settings dialog, so any edits made
                // in that open dialog are used.
                engine.PrintSettings = base.PrintSettingsDialog.PrintCondition;
                engine.PrintSettings.PrintFontGradations = 0;  //トナーセーブ設定無視
                engine.PrintSettings.UseFormalPrinterSettings = true;

                //出力物作成
                engine.Document = GetOutputDocument(OutputCondition);
                // The document is created after the flag is set, so GetOutputDocument builds a
                // test document.
                engine.Document.Header = SetOutputHeader(CurrentCondition);

                if (CurrentCondition.PrintType == BES5300.PrintType.Tan)
                {
                    // Same minimum-height check as ExecuteOutput for Tan layouts. Here the message
                    // is owned by MainForm.
                    if (!IsEnoughPrintArea(engine.PrintSettings.GetOutputAreaSize(engine.DocumentHeader.OutputType).Height, MainForm))
                    {
                        return;
                    }
                }

                if (!engine.PrepareDocument(MainForm, null))
                {
                    return;
                }
                // The snapshot still clones ViewDataList, but OutputHelper ignores it while the
                // test flag is set.
                OutputWorkerStateBase workerState = CreateDisplayViewState(CurrentCondition, OutputCondition);
                workerState.OutputEngine = engine;

                //待機フォーム
                WaitDialog dialog = new WaitDialog();
                dialog.Tag = OutputMethodType.Print;
                dialog.ProgressBarVisible = true;
                dialog.ProgressBarStyle = ProgressBarStyle.Marquee;
                dialog.ExecuteState = workerState;
                dialog.Callback = ExecuteOutputAsync;

                AddOutputTask(dialog);
                // The wait dialog is owned by the print settings dialog that raised the event.
                dialog.ShowDialog(PrintSettingsDialog);
            }
            finally
            {
                m_IsTestPrint = false;
            }
        }

        /// <summary>
        /// 指定された状態を使用して出力メインの部分を非同期に実行します。
        /// </summary>
        /// <param name="context">処理コンテキスト</param>
        /// <param name="executeState">出力時の状態</param>
        private void ExecuteOutputAsync(WaitContext context, Object executeState)
        {
            // Runs as the WaitDialog callback. The state object is whatever ExecuteOutput or
            // printDialog_TestPrint assigned to ExecuteState.
            OutputWorkerStateBase state = (OutputWorkerStateBase)executeState;
            OutputEngine engine = state.OutputEngine;

            //出力物のセット
            ExecuteOutputHelper(context, state, engine);

            //帳票の出力終了処理
            BusinessEntityResult<BEOutput> ret = engine.FinalizeDocument();

            // Reset first so that a finalize error leaves IsExistData false, and the preview in
            // ExecuteOutput is skipped.
            state.IsExistData = false;
            if (ret.Status == BusinessStatus.Error)
            {
                context.SetErrorOnFinish(ret.ErrorMessage, Caption);
            }
            else
            {
                state.IsExistData = ret.Target.ExistData;
                // The "no data" message is shown only when no earlier error was stored in
                // ErrorInfo, so a failed Auto calculation reports a single error.
                if (!state.IsExistData && state.ErrorInfo == null)
                {
                    context.SetErrorOnFinish("対象データがありません。", Caption, MessageBoxIcon.Asterisk);
                }
            }
        }

        /// <summary>
        /// 各帳票別にて決められた出力データ取得ルートによって取得された情報を渡し、
        /// OutputEngineに帳票データを渡す処理を呼び出す。
        /// </summary>
        /// <param name="context">待機ダイアログに処理結果を渡すオブジェクト</param>
        /// <param name="workerState">帳票の各データ(各出力先処理で取得可能な値)</param>
        /// <param name="outputEngine">帳票エンジンに渡す出力用の情報が格納されたオブジェクト</param>
        protected override void ExecuteOutputHelper(WaitContext context, OutputWorkerStateBase workerState, OutputEngine outputEngine)
        {
            // The lambda binds OutputHelper's generic document to the OutputEngine and adds rows
            // through AddEntityList.
            if (!OutputHelper(context, (OutputWorkerState)workerState, outputEngine,
                (o, list) => AddEntityList(o, list)))
            {
                // A false result from OutputHelper, whether from cancel, add failure or
                // calculation error, marks the engine as cancelled.
                outputEngine.Cancel = true;
            }
        }

        /// <summary>
        /// 印刷実行時検証処理。
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">ValidatePrinterEventArgs</param>
        void PrintSettingsDialog_ValidatePrinter(object sender, ValidatePrinterEventArgs e)
        {
            // The sender is expected to be the dialog form. If it is not, the owner is null.
            Form Owner = sender as Form;

            if (CurrentCondition.PrintType == BES5300.PrintType.Tan)
            {
                // Only Tan layouts are checked. Setting Cancel stops the print started from the
                // preview.
                if (!IsEnoughPrintArea(e.OutputAreaSize.Height, Owner))
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// 印刷可能な縦ｻｲｽﾞかどうかを判定します。
        /// </summary>
        /// <param name="height">印刷範囲高さ</param>
        /// <param name="owner">オーナー</param>
        /// <returns></returns>
        private bool IsEnoughPrintArea(float height, Form owner)
        {
            // The required height comes from SetRowValue for 63 rows at normal pitch. A shorter
            // printable area shows the message and returns false.
            if (height < AdjustDesignValues.SetRowValue(63, RowPitch.Normal))
            {
                TormetoMessageBox.ShowExclamation(owner, "用紙の縦ｻｲｽﾞが小さいのでこの帳票はﾌﾟﾘﾝﾄできません。「印刷設定」で用紙ｻｲｽﾞを変更してください。", Title);
                return false;
            }

            return true;
        }

        /// <summary>
        /// 出力処理(Excel出力配置やりたい場合は基底にも定義⇒overrideすること)
        /// </summary>
        /// <returns>帳票判別情報/レイアウト設計Form情報用のデリゲート/Excel出力用の設定 p10視認性配慮により追加</returns>
        protected override OutputDesignLayout GetOutputDesignLayoutExcel()
        {
            // No Excel layout is provided, which matches Excel being hidden in SetCondition.
            return null;
        }

        /// <summary>
        /// Excel出力時押さないボタンリスト
        /// </summary>
        /// <returns></returns>
        protected override List<string> GetInvisibleTypeList()
        {
            // No list of hidden buttons is supplied for Excel output.
            return null;
        }

        /// <summary>
        /// アプリ統合 : 概要(帳票毎実装)
        /// とりあえず「帳票名称のみ(選択条件なし)」
        /// </summary>
        /// <returns></returns>
        protected override string MakeEDocSummary(BES5300Condition condition)
        {
            // The e-document summary is the fixed report title and does not depend on the
            // condition.
            return "宛名ラベル";
        }
        #endregion

        #region マスタ存在チェック

        /// <summary>
        /// 締日マスタにデータが存在するかチェックします。
        /// </summary>
        /// <param name="shimebi">締日</param>
        /// <param name="showMsg">メッセージ表示 True:表示する/False:表示しない</param>
        /// <returns>True:存在する/False:存在しない</returns>
        public bool GetSmb(short shimebi, bool showMsg)
        {
            // Looks up the closing-day master for the payment system and the given day. An empty
            // or null result shows a message if requested and returns false.
            BESMBCondition smbCond = new BESMBCondition();
            smbCond.smb_sys = PelrinixKanApplicationType.Siharai;
            smbCond.smb_smb = shimebi;

            BusinessEntityResult<List<BESMB>> result = new CPSMB().Find(this.CallerId, smbCond);

            if (result.Target == null || result.Target.Count <= 0)
            {
                if (showMsg)
                {
                    TormetoMessageBox.ShowExclamation(m_ConditionDialog, "支払締日が未登録です。", Title);
                }
                return false;
            }

            // 所属部門の制限を考慮した検索結果、取得できるものがなければ存在しない
            BusinessEntityResult<List<BESMB>> sakuinCheckResult =
                 new CPSakuin().FindSmb(this.CallerId, new BESakuinCondition()
                 {
                     SystemKubun = PelrinixKanApplicationType.Siharai,
                     Shimebi = shimebi,
                     BumonOutputType = BumonOutputType.Output
                 });

            // A day that exists can still fail here when the department-restricted lookup returns
            // nothing.
            if (sakuinCheckResult.Target == null || sakuinCheckResult.Target.Count == 0)
            {
                if (showMsg)
                {
                    TormetoMessageBox.ShowExclamation(m_ConditionDialog, "指定した締日には参照権限のない部門が設定された仕入先しか存在しません。", Title);
                }
                return false;
            }
             
            // コンディションクラスをセット
            if (ConditionCollection[0].ShimebiCode != result.Target[0].smb_smb)
            {
                // Runs only when the day changes. The settlement period is refreshed first, and
                // the new code and name are stored only if that succeeds, so a failure keeps the
                // previous ShimebiCode.
                if(!GetSmbr(result.Target[0].smb_smb, showMsg, false))
                {
                    return false;
                }

                // The code and name come from the first master row, not from the shimebi argument.
                ConditionCollection[0].ShimebiCode = result.Target[0].smb_smb;
                ConditionCollection[0].ShimebiName = result.Target[0].smb_mei;

            }
            // Also returns true when the day is unchanged, without touching the settlement period.
            return true;
        }
         /// <summary> 
        /// 若い締日から検索するバージョン
        /// </summary>
        /// <param name="shimebi"></param>
        /// <param name="showMsg"></param>
        /// <param name="isNextKikan"></param>
        /// <returns></returns>
        public bool GetSmbr(short shimebi, bool showMsg, bool isNextKikan)
        {
            IntDate[] calcDate = new IntDate[2];

            BESakuinCondition cond = new BESakuinCondition();
            // Requests one history row. Its start and end dates become the settlement period of
            // the first condition.
            cond.HyojiKensu = 1;
            cond.SystemKubun = PelrinixKanApplicationType.Siharai;
            cond.Shimebi = shimebi;

            //精算月履歴マスタから最新からの精算終了日を取得
            BusinessEntityResult<List<BESMBR>> result = new CPSakuin().FindSmbr(this.CallerId, cond);

            // With no history row, a message is shown if requested and the stored period is left
            // unchanged.
            if (result.Target == null || result.Target.Count <= 0)
            {
                if (showMsg)
                {
                    TormetoMessageBox.ShowExclamation(m_ConditionDialog, "指定した締日の精算履歴が存在しません。", Title);
                }
                return false;
            }

            ConditionCollection[0].SeisanKikanFrom = result.Target[0].smbr_sseiymd;
            ConditionCollection[0].SeisanKikanTo = result.Target[0].smbr_eseiymd;

            if (isNextKikan)
            {
                // CalcNextKikan returns a two-element array, from and to, which replaces the
                // period just loaded.
                calcDate = PelrinixCalcDateTool.CalcNextKikan(ConditionCollection[0].SeisanKikanFrom, ConditionCollection[0].SeisanKikanTo);
                ConditionCollection[0].SeisanKikanFrom = calcDate[0];
                ConditionCollection[0].SeisanKikanTo = calcDate[1];
            }
            return true;
        }

        /// <summary>
        /// 「部門」のマスタチェックを行います。
        /// </summary>
        /// <param name="sbumon">部門コード</param>
        /// <param name="showMsg">メッセージ表示有無 True:表示する/False:表示しない(戻り値だけ返す)</param>
        public bool GetSbumon(string sbumon, bool showMsg)
        {
            BEEMSBCondition bumonCond = new BEEMSBCondition();
            // Searches the department master by the given code, without an explicit operator.
            bumonCond.emsb_kbn = sbumon;

            BusinessEntityResult<List<BEEMSB>> result =
                new CPEMSB().Find(this.CallerId, bumonCond);

            if (result.Target == null || result.Target.Count <= 0)
            {
                if (showMsg)
                {
                    TormetoMessageBox.ShowExclamation(m_ConditionDialog, "部門が未登録です。", Title);
                }
                return false;
            }

            //コンディションクラスにセット
            ConditionCollection[0].Syubumon = result.Target[0].emsb_kbn;
            ConditionCollection[0].SyubumonName = result.Target[0].emsb_str;

            return true;
        }

        /// <summary>
        /// 部門マスタの存在チェックを行います。
        /// </summary>
        /// <param name="code">部門コード</param>
        /// <param name="showMessage">エラーメッセージを表示するかどうか</param>
        /// <returns>部門マスター</returns>
        public BEMasterBumon GetBumon(string code, bool showMessage)
        {
            // An exact-match search through the C1600 proxy, using ClientInfo.CallerId.
            BusinessEntityResult<List<BEMasterBumon>> result =
                CPC1600Factory.Create().Find(this.ClientInfo.CallerId, new BEMasterBumonCondition()
                {
                    BumonCode = code,
                    BumonCodeOperator = WhereQueryOperator.Equal
                });
            // An error status, a null result and an empty result all give null, with a message if
            // requested.
            if (result.Status == BusinessStatus.Error || result.Target == null || result.Target.Count == 0)
            {
                if (showMessage)
                {
                    TormetoMessageBox.ShowExclamation(this.ConditionDialog, "部門が未登録です。", Title);
                }
                return null;
            }

            // A department that exists but is locked as Invalid also returns null. Unlike
            // GetSbumon, nothing is written to the condition.
            if (result.Target[0].BumonLockType == BumonLockType.Invalid)
            {
                if (showMessage)
                {
                    TormetoMessageBox.ShowExclamation(this.ConditionDialog, "この部門の参照権限がありません。", Title);
                }
                return null;
            }

            return result.Target[0];
        }

        /// <summary>
        /// 仕入先マスタの情報を取得します。
        /// </summary>
        /// <param name="shiresakiCode">仕入先コード</param>
        /// <returns>仕入先マスター</returns>
        public BusinessEntityResult<List<BEMasterRms>> GetRms(string shiresakiCode)
        {
            // Exact supplier code match with no department restriction and every optional join
            // switched off.
            BEMasterRmsCondition condition = new BEMasterRmsCondition();
            condition.TorihikisakiCode = shiresakiCode;
            condition.TorihikisakiCodeOperator = WhereQueryOperator.Equal;
            condition.BumonOutputType = BumonOutputType.None;
            condition.IsWithHistory = OnOffType.Off;
            condition.IsWithKinyuKikan = OnOffType.Off;
            condition.IsWithKyujitsu = OnOffType.Off;
            condition.IsWithSeikyusakiMei = OnOffType.Off;
            condition.IsWithSenpoTantosya = OnOffType.Off;
            condition.IsWithShimebiMei = OnOffType.Off;
            condition.IsWithShiresakiZandaka = OnOffType.Off;
            condition.IsWithSyuTantosyaMei = OnOffType.Off;
            condition.IsWithTorihikisakiKubunMei = OnOffType.Off;
            condition.IsWithUpdateUserName = OnOffType.Off;
            condition.IsWithYobiKomoku = OnOffType.Off;
            // Returns the raw proxy result without messages, so the caller must check its status
            // and target.
            return new CPS1500().Find(this.CallerId, condition);
        }

        /// <summary>
        /// 仕入先区分マスタの情報を取得します。
        /// </summary>
        /// <param name="shiresakiKubunCode">仕入先区分コード</param>
        /// <param name="emsId">仕入先区分で使用している EMS の ID</param>
        /// <param name="showMessage">エラーメッセージを表示するかどうか</param>
        /// <returns>仕入先区分マスター</returns>
        public BEEMS GetShiresakiKubun(string shiresakiKubunCode, EmsId emsId, bool showMessage)
        {
            // A null or empty code returns null without a message.
            if (string.IsNullOrEmpty(shiresakiKubunCode))
            {
                return null;
            }

            // A code made entirely of zeros at ShireKubunKeta length means "all". For example,
            // with a length of 3, "000" returns an in-memory entry with an empty name and skips
            // the server query.
            if (shiresakiKubunCode == new string('0', SysInfo.ShireKubunKeta))
            {
                // 全指定として空マスタを生成して返却
                return new BEEMS()
                {
                    ems_id = emsId,
                    ems_kbn = shiresakiKubunCode,
                    ems_str = string.Empty,
                };
            }

            BusinessEntityResult<List<BEEMS>> result =
                CPEMSFactory.Create().Find(this.ClientInfo.CallerId, new BEEMSCondition()
                {
                    ems_id = emsId,
                    ems_idOperator = WhereQueryOperator.Equal,
                    ems_kbn = shiresakiKubunCode,
                    ems_kbnOperator = WhereQueryOperator.Equal
                });
            // An error status or an empty result gives null, with a message if requested.
            if (result.Status == BusinessStatus.Error || result.Target.Count == 0)
            {
                if (showMessage)
                {
                    TormetoMessageBox.ShowExclamation(this.ConditionDialog, string.Format("{0}が未登録です。", "仕入先区分"), Title);
                }
                return null;
            }

            return result.Target[0];
        }
        #endregion

        #region 出力System.UIタスクで使用するクラス

        /// <summary>
        /// ワーカーが使用する定数を表します。
        /// </summary>
        private class OutputWorkerState : OutputWorkerStateBase
        {
            /// <summary>
            /// ビュードキュメントを取得または設定します。
            /// </summary>
            public new ViewDocument ViewDocument
            {
                // The nested worker state carries the cloned condition and view list. This
                // getter's cast relies on CreateViewDocument returning the report's ViewDocument.
                get { return (ViewDocument)base.ViewDocument; }
                set { base.ViewDocument = value; }
            }
            /// <summary>
            /// ビューデータを取得または設定します。
            /// </summary>
            public List<BES5300> ViewDataList { get; private set; }
            /// <summary>
            /// 出力条件、出力条件、ビューデータを指定して、OutputWorkerState の新し
            /// いインスタンスを初期化します。
            /// </summary>
            /// <param name="condition">出力条件</param>
            /// <param name="outputCondition">出力方法情報</param>
            /// <param name="viewDataList">ビュー用ビューリスト</param>
            public OutputWorkerState(BES5300Condition condition, OutputConditionEx outputCondition, List<BES5300> viewDataList)
                : base(condition, outputCondition)
            {
                // The list is assigned only here, because the setter is private.
                ViewDataList = viewDataList;
            }
            /// <summary>
            /// ビュードキュメントを作成します。
            /// </summary>
            /// <returns>ビュードキュメント</returns>
            protected override IViewDocument CreateViewDocument()
            {
                // Supplies the report-specific ViewDocument that ReflectedViewDocument casts to
                // and fills.
                return new ViewDocument();
            }
        }
        #endregion
    }
}
