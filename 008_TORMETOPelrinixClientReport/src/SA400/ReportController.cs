/*
 * Drives the SA400 report screen: it sets up the condition and item-selection dialogs, loads and
 * saves application settings through the SA400 client proxy, and turns calculated BESA400 rows
 * into screen, print, Excel and text output. When the screen refreshes, ReflectedViewDocument
 * stores the raw rows together with a display list from CreateDisplayData, which inserts extra
 * detail rows under product rows. Printing and text export both go through OutputHelper. It
 * recalculates through the proxy, checks the wait context for cancellation between steps, and
 * passes the rows to AddEntityList, which captions each row by DataKubun and executes the
 * document. The Excel-text hidden columns come from GetInvisibleTypeList and the text column
 * layout from CreateTextFormat. Both branch on SysInfo.ZaikoKanri and on the current condition's
 * Order and Key settings.
 */
using System;
using System.ComponentModel;
using System.Linq;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;
using TORMETO.UITools;
using System.Collections.Generic;
using TORMETO.ClientTemplates.OutputClients;

namespace TORMETO.Pelrinix.Client.Report.SA400
{
    #region コントローラクラス
    /// <summary>
    /// Supplies the SA400-specific overrides of the generic report controller, typed on
    /// BESA400Condition.
    /// </summary>
    internal class ReportController : PelrinixReportControllerBase<BESA400Condition>
    {
        #region プロパティ
        /// <summary>
        /// Hides the base property with one typed as the nested OutputWorkerState, so the cast
        /// lives in one place. A value of any other type stored in the base property would make the
        /// getter throw InvalidCastException.
        /// </summary>
        private new OutputWorkerState DisplayViewState
        {
            get { return (OutputWorkerState)base.DisplayViewState; }
            set { base.DisplayViewState = value; }
        }

        /// <summary>
        /// Sixteen comma-separated entries, several of them empty. The non-empty positions 0, 1, 2,
        /// 4, 6 and 8 are exactly the ColorSetting indexes that SetColor reads, so moving an entry
        /// here shifts which colour applies to which layout element.
        /// </summary>
        public override string ColorItemName
        {
            get { return "罫線,タイトル行,明細行,,別名／別計,,倉庫名／倉庫計,,マイナス値,,,,,,,"; }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// Both dialogs receive this controller, so they work against the same condition collection
        /// the controller holds.
        /// </summary>
        public ReportController(MainForm mainForm, IContainer container) : base(mainForm, container)
        {
            //条件ダイアログの設定
            m_ConditionDialog = new ConditionDialog(this);

            //出力項目選択ダイアログの設定
            m_ItemSelectDialog = new ItemSelectDialog(this);
        }
        #endregion

        #region 固有処理（OverRide）

        /// <summary>
        /// 画面を開いた時の処理
        /// </summary>
        /// <returns></returns>
        public override bool Load()
        {
            // Base loading runs first so that ConditionCollection is filled before the default
            // order is overridden below.
            var result = base.Load();

            //在庫管理がオンの場合は初期並び順を変更
            ConditionCollection.ForEach(condition =>
            {
                // The test does not depend on the condition, so either every condition gets
                // StockNo as its initial Order or none does.
                if (SysInfo.ZaikoKanri == RevOnOffType.On)
                {
                    condition.Order = KomokuID.StockNo;
                }
            });

            return result;
        }

        /// <summary>
        /// 出力条件の設定
        /// </summary>
        /// <param name="OutputCondition"></param>
        protected override void SetOutputCondition(OutputConditionEx OutputCondition)
        {

        }

        /// <summary>
        /// 条件リストの作成
        /// </summary>
        /// <param name="amcCollection"></param>
        /// <returns></returns>
        protected override List<BESA400Condition> CreateConditionList(List<BEAMC> amcCollection)
        {
            // Digit settings are unified after the base builds the list. First throws
            // InvalidOperationException if the list is empty, so the base must return at least one
            // condition.
            var conditionCollection = base.CreateConditionList(amcCollection);

            //先頭の条件項目を取得
            var firstCondition = conditionCollection.First();
            //全印字桁数を取得（先頭以外）
            var otherConditionCollection = conditionCollection.Skip(1);

            // Only the eight display and width digit fields are copied from the first condition;
            // other settings of the remaining conditions keep their own values. Example: if the
            // first condition has SokoWidthDigits 12 and the second has 0, the second ends up with
            // 12.
            foreach (var condition in otherConditionCollection)
            {
                //先頭の条件項目の印字桁数をコピーする
                condition.SyohinMeiDisplayDigits = firstCondition.SyohinMeiDisplayDigits;
                condition.SyohinMei2DisplayDigits = firstCondition.SyohinMei2DisplayDigits;
                condition.KikakuKatabanDisplayDigits = firstCondition.KikakuKatabanDisplayDigits;
                condition.SyohinKubunDisplayDigits = firstCondition.SyohinKubunDisplayDigits;
                condition.SokoDisplayDigits = firstCondition.SokoDisplayDigits;
                condition.SyohinInfoWidthDigits = firstCondition.SyohinInfoWidthDigits;
                condition.SyohinKubunWidthDigits = firstCondition.SyohinKubunWidthDigits;
                condition.SokoWidthDigits = firstCondition.SokoWidthDigits;
            }

            // The same list instance is returned after modification, not a copy.
            return conditionCollection;
        }

        /// <summary>
        /// 画面を閉じるときの処理
        /// </summary>
        /// <returns></returns>
        public override bool Closing()
        {

            // ToList takes a snapshot before the loop writes to the conditions. Every condition
            // whose ProgramKey is not "SA40001" has its digit settings reset to zero, so only that
            // one keeps them past closing.
            foreach (var condition in ConditionCollection.Where(condition => condition.ProgramKey != "SA40001")
                                                       .ToList())
            {
                condition.SyohinMeiDisplayDigits = 0;
                condition.SyohinMei2DisplayDigits = 0;
                condition.KikakuKatabanDisplayDigits = 0;
                condition.SyohinKubunDisplayDigits = 0;
                condition.SokoDisplayDigits = 0;
                condition.SyohinInfoWidthDigits = 0;
                condition.SyohinKubunWidthDigits = 0;
                condition.SokoWidthDigits = 0;
            }

            // The reset happens before base.Closing, so anything the base does on closing already
            // sees the zeroed values.
            return base.Closing();
        }

        /// <summary>
        /// AMCの取得
        /// </summary>
        /// <returns></returns>
        protected override BusinessEntityResult<List<BEAMC>> GetAMC()
        {
            //SA400のアプリケーション情報を読み込む
            return CPSA400Factory.Create().LoadPelrinixApp(CallerId);
        }

        /// <summary>
        /// AMCの保存
        /// </summary>
        /// <param name="amcList"></param>
        protected override void SaveAMC(List<BEAMC> amcList)
        {
            //SA400のアプリケーション情報を保存する
            CPSA400Factory.Create().SavePelrinixApp(CallerId, amcList);
        }

        /// <summary>
        /// Key1として選択可能なBunruiIDの一覧を取得する
        /// </summary>
        /// <returns></returns>
        protected override List<KomokuID> GetKey1IDList()
        {
            // Key1 and Key3 offer the same six choices. Key2 differs: it adds Nashi and
            // SyohinMeiKana and has no plain Syohin entry.
            return new List<KomokuID>()
            {
                KomokuID.Syohin, KomokuID.Syohin1, KomokuID.Syohin2, KomokuID.Syohin3, KomokuID.Syohin4, KomokuID.Syohin5
            };
        }

        /// <summary>
        /// Key2として選択可能なBunruiIDの一覧を取得する
        /// </summary>
        /// <returns></returns>
        protected override List<KomokuID> GetKey2IDList()
        {
            // Nashi is the value that CreateTextFormat and GetInvisibleTypeList test to drop the
            // Key2 code and name columns; SyohinMeiKana is the one that adds the Key2Mei2 column.
            return new List<KomokuID>()
            {
                KomokuID.Nashi, KomokuID.Syohin1, KomokuID.Syohin2, KomokuID.Syohin3, KomokuID.Syohin4, KomokuID.Syohin5,KomokuID.SyohinMeiKana
            };
        }

        /// <summary>
        /// Key3として選択可能なBunruiIDの一覧を取得する
        /// </summary>
        /// <returns></returns>
        protected override List<KomokuID> GetKey3IDList()
        {
            // The order of this list is the order of the choices offered for Key3.
            return new List<KomokuID>()
            {
                KomokuID.Syohin, KomokuID.Syohin1, KomokuID.Syohin2, KomokuID.Syohin3, KomokuID.Syohin4, KomokuID.Syohin5
            };
        }

        /// <summary>
        /// 出力範囲に関するKomokuIDの一覧
        /// </summary>
        /// <returns></returns>
        protected override List<KomokuID> GetOutputRangeIDList()
        {
            // The only list that includes Soko, alongside Nashi and SyohinMeiKana.
            return new List<KomokuID>()
            {
                KomokuID.Nashi, KomokuID.Syohin, KomokuID.Soko, KomokuID.Syohin1, KomokuID.Syohin2, KomokuID.Syohin3, KomokuID.Syohin4, KomokuID.Syohin5,KomokuID.SyohinMeiKana
            };
        }

        /// <summary>
        /// Komokuに設定されているBOM一覧を返す
        /// </summary>
        /// <returns></returns>
        protected override List<KomokuItem> GetKomokuColumnList()
        {
            // Twenty column names. The names are plain strings, so a typo is not caught at compile
            // time.
            return new List<KomokuItem>
            {
                new KomokuItem("TreeView"),
                new KomokuItem("SyohinKey"),
                new KomokuItem("SyohinKubun1Key"),
                new KomokuItem("SyohinKubun2Key"),
                new KomokuItem("SyohinKubun3Key"),
                new KomokuItem("SyohinKubun4Key"),
                new KomokuItem("SyohinKubun5Key"),
                new KomokuItem("SokoKey"),
                new KomokuItem("KurikoshiZaiko"),
                new KomokuItem("Nyukasu"),
                new KomokuItem("Syukasu"),
                new KomokuItem("Genpinsu"),
                new KomokuItem("KariSyukaZansu"),
                new KomokuItem("Zaikosu"),
                new KomokuItem("HyokaTanka"),
                new KomokuItem("ZaikoKingaku"),
                new KomokuItem("HachuZansu"),
                new KomokuItem("JuchuZansu"),
                new KomokuItem("ZaikoTsukisu"),
                new KomokuItem("LocationNo")
            };
        }

        #region 出力

        /// <summary>
        /// アプリケーション毎のOutputWorkerStateクラスを作成
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="outputCondition"></param>
        /// <returns></returns>
        protected override OutputWorkerStateBase CreateDisplayViewState(BESA400Condition condition, OutputConditionEx outputCondition)
        {
            // Pairs the condition with the output settings in the nested worker state that the
            // output helpers later read.
            return new OutputWorkerState(condition, outputCondition);
        }

        /// <summary>
        /// 計算を実行
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        protected override BusinessResult CalculateOutput(BESA400Condition condition)
        {
            // Each call creates a fresh proxy from the factory, and the calculation runs under
            // this screen's CallerId.
            return CPSA400Factory.Create().CalculateOutput(CallerId, condition);
        }

        /// <summary>
        /// 画面描画の直前処理
        /// </summary>
        /// <param name="view"></param>
        /// <param name="resultBase"></param>
        /// <param name="state"></param>
        protected override void ReflectedViewDocument(IViewDocument view, TORMETO.BaseFramework.BusinessResult resultBase, object state)
        {
            // An "as" cast, so a result of any other type leaves result null and the next access
            // to Target throws.
            var result = resultBase as BusinessEntityResult<List<BESA400>>;
            var doc = (ViewDocument)view;

            // Clearing before AddRange means each refresh replaces the previous rows instead of
            // appending to them.
            doc.Result.Clear();
            doc.Result.AddRange(result.Target);

            // ReportResult receives the expanded list from CreateDisplayData, while Result above
            // keeps the unexpanded calculation rows.
            doc.ReportResult.Clear();
            doc.ReportResult.AddRange(CreateDisplayData(result.Target));
        }

        /// <summary>
        /// 画面描画用の情報を作成する
        /// </summary>
        /// <param name="beSA400Collection"></param>
        internal List<BESA400> CreateDisplayData(List<BESA400> beSA400Collection)
        {
            // Builds a new list, so the input list is never modified. Only the non-inserted rows
            // are the same object references as the input.
            var Collection = new List<BESA400>();
            var beDisplay = new BESA400();

            //「集計」「商品区分＞倉庫」「倉庫」以外、合計が見えない設定
            if ((SysInfo.ZaikoKanri == RevOnOffType.Off && CurrentCondition.Order == KomokuID.SokoNo)
                || CurrentCondition.Key3 != KomokuID.Syohin)
            {
                // This early exit applies when ZaikoKanri is Off and Order is SokoNo, or when Key3
                // is anything but Syohin. Those rows pass through unchanged, with no name-2 or
                // spec rows inserted.
                Collection.AddRange(beSA400Collection);
                return Collection;
            }

            // Every input row is kept in its original order, and the inserted rows follow directly
            // after their product row.
            beSA400Collection.ForEach(beSA400 =>
            {
                beDisplay = beSA400;
                Collection.Add(beDisplay);

                // Only Syohin rows get follow-up rows. Example: one Syohin row with IsSyohinMei2
                // and IsColor set becomes three rows, namely the original, a SyohinMei2 row and a
                // Kikaku row.
                if (beSA400.DataKubun == BESA400.DataKubunType.Syohin)
                {
                    //商品名２の表示
                    if (CurrentCondition.IsSyohinMei2)
                    {
                        // The inserted row copies only Key1Code and SyohinMei2; every other field
                        // keeps the BESA400 default.
                        var beSyohin2 = new BESA400()
                        {
                            Key1Code = beSA400.Key1Code,
                            SyohinMei2 = beSA400.SyohinMei2,
                            DataKubun = BESA400.DataKubunType.SyohinMei2
                        };
                        Collection.Add(beSyohin2);
                    }

                    //規格型番／色／サイズの表示
                    if (CurrentCondition.IsKikaku || CurrentCondition.IsColor || CurrentCondition.IsSize)
                    {
                        // One Kikaku row carries spec, colour and size together and is added if
                        // any one of the three flags is set. Which of its fields are shown is left
                        // to the layout.
                        var beKCS = new BESA400()
                        {
                            Key1Code = beSA400.Key1Code,
                            KikakuKataban = beSA400.KikakuKataban,
                            Color = beSA400.Color,
                            Size = beSA400.Size,
                            DataKubun = BESA400.DataKubunType.Kikaku
                        };
                        Collection.Add(beKCS);
                    }
                }
            });
            // With N input rows, the result holds between N and 3N rows.
            return Collection;
        }

        /// <summary>
        /// OutputDocument(印刷)
        /// </summary>
        /// <param name="OutputCondition"></param>
        /// <returns></returns>
        protected override OutputDocument GetOutputDocument(OutputConditionEx OutputCondition)
        {
            //OutputConditionにあるOtherOutputConditionのIsTabularがTrueならOutputDocumentTable()を返す
            if ((((BEPelrinixOutputCondition)base.OutputCondition).OtherOutputCondition).IsTabular)
            {
                // Reads the controller's OutputCondition property rather than the OutputCondition
                // parameter.
                return new ReportOutputDocumentTable();
            }
            //表形式以外の場合
            return new ReportOutputDocument();
        }
        /// <summary>
        /// 出力位置指定（印刷）
        /// </summary>
        /// <param name="context"></param>
        /// <param name="workerState"></param>
        /// <param name="outputEngine"></param>
        protected override void ExecuteOutputHelper(WaitContext context, OutputWorkerStateBase workerState, OutputEngine outputEngine)
        {
            // The shared helper is given this AddEntityList; a false result, from cancellation or
            // a failed execution, cancels the engine.
            if (!OutputHelper<OutputEngine>(context, (OutputWorkerState)workerState, outputEngine, AddEntityList))
            {
                outputEngine.Cancel = true;
            }
        }

        /// <summary>
        /// Shared by print and text export. AddEntityList converts to this delegate only because
        /// its IOutputEngine parameter accepts both OutputEngine and TextFileCreator as T. Returns
        /// false only on cancellation or when addSA400List reports failure.
        /// </summary>
        private bool OutputHelper<T>(
            WaitContext context,
            OutputWorkerState state,
            T document,
            Func<T, List<BESA400>, OutputConditionEx, bool> addSA400List)
        {
            bool ret = false;

            var condition = state.Condition;
            var outputCondition = state.OutputCondition;

            // Checked before the server call so that a cancellation already requested skips the
            // calculation entirely.
            if (context.Cancel) { return ret; }

            // The calculation is run again here with the worker state's condition, separately from
            // CalculateOutput, which serves the screen view.
            var result = CPSA400Factory.Create().CalculateOutput(CallerId, condition);

            // A cancellation requested while the calculation was running is honoured before any
            // rows are written.
            if (context.Cancel) { return ret; }

            // The progress maximum is set to the number of calculated rows.
            context.MaximumProgressValue = result.Target.Count;

            // When the status is not Ok, no records are added and the calculation's refusal is kept
            // for the caller to show; the method still returns true unless cancelled afterwards.
            if (result.Status == BusinessStatus.Ok)
            {
                var outputEngine = state.OutputEngine;
                // A failure inside the row writer ends the helper with false at once, skipping the
                // final cancel check.
                if (!addSA400List(document, result.Target, outputCondition)) { return ret; }
            }
            else
            {
                // The whole result is stored as error information, so the caller can read both its
                // status and its contents.
                state.ErrorInfo = result;
            }

            // The last cancel check means a cancellation during writing still reports false even
            // though the rows were written.
            if (context.Cancel) { return ret; }

            ret = true;

            return ret;
        }

        /// <summary>
        /// Converts each row into an SA400OutputEntity and fills its caption fields according to
        /// DataKubun. Rows whose DataKubun is not one of the four handled cases are dropped, which
        /// includes the SyohinMei2 and Kikaku rows that CreateDisplayData inserts.
        /// </summary>
        private bool AddEntityList(IOutputEngine engine, List<BESA400> addList, OutputConditionEx outputCondition)
        {
            //OutputConditionにあるOtherOutputConditionのIsTabularがTrueならTableクラスが実行されます。
            //そうでない場合UTClassが実行されます。

            var outputTarget = new List<SA400OutputEntity>();
            // The document header is expected to be a list of BESA400Condition, and only its first
            // element drives the captions.
            var condition = ((List<BESA400Condition>)engine.Document.Header)[0];
            // For Excel and Text output, Midashi rows are dropped and Syohin rows skip their
            // caption fields.
            var isExcelOrText = engine.DocumentHeader.OutputType == OutputType.Excel || engine.DocumentHeader.OutputType == OutputType.Text;

            // A null list writes nothing, but the document is still executed below and its status
            // is returned.
            if (addList != null)
            {
                addList.ForEach(SA400 =>
                {
                    // Each row is wrapped in a new output entity, and the caption fields below are
                    // set on that entity.
                    var entity = new SA400OutputEntity(SA400);
                    //Entityにデータ区分(DataKubun)分岐
                    switch (entity.DataKubun)
                    {
                        //DataKubun:倉庫計
                        case BESA400.DataKubunType.Soko:

                            // The caption depends on ZaikoKanri, Order and CalcType. With
                            // ZaikoKanri On, it is always the fixed total caption.
                            if (SysInfo.ZaikoKanri == RevOnOffType.Off)
                            {
                                // With ZaikoKanri Off and Order StockNo, CalcType Each gets the
                                // warehouse literal and any other CalcType gets the total literal.
                                // The trailing spaces are part of both literals.
                                if (condition.Order == KomokuID.StockNo)
                                {
                                    //倉庫別
                                    if (condition.CalcType == SokoCalcType.Each)
                                    {
                                        entity.Key1KeiCaption = "倉  庫    ";
                                    }
                                    //合計
                                    else
                                    {
                                        entity.Key1KeiCaption = "合        ";
                                    }
                                }
                                else
                                {
                                    // With any other Order, the caption is the Key1 category name,
                                    // produced by EditBunruiId with its flag set to true.
                                    entity.Key1KeiCaption = KomokuEdit.EditBunruiId(condition.Key1, SysInfo, true);
                                }
                            }
                            else
                            {
                                // ZaikoKanri On ignores Order and CalcType.
                                entity.Key1KeiCaption = "合        ";
                            }
                            //レポート追加
                            outputTarget.Add(entity);
                            break;

                        //DataKubun:見出し
                        case BESA400.DataKubunType.Midashi:
                            //Excel,Text対象外
                            //Excelテキストの場合、Key2Title,Key2KeiCaption,Key3CodeMei,KikakuColorSize列がない
                            if (!isExcelOrText)
                            {
                                //商品のキー２タイトルのスタイルを決定
                                entity.Key2Title = "■" + KomokuEdit.EditCode(condition.Key2, SysInfo, entity.Key2Code, entity.Key2Mei1, entity.Key2Mei2);
                                //エンティティ追加
                                outputTarget.Add(entity);
                            }
                            // Midashi rows that are skipped for Excel or Text never reach
                            // outputTarget.
                            break;

                        //データ区分が別名・別計
                        case BESA400.DataKubunType.Tokucho1:
                            // Tokucho1 rows get the Key2 category name as their caption and are
                            // added for every output type.
                            entity.Key2KeiCaption = KomokuEdit.EditBunruiId(condition.Key2, SysInfo, true);
                            //レポート追加
                            outputTarget.Add(entity);
                            break;
                        //データ区分が商品
                        case BESA400.DataKubunType.Syohin:
                            //Excel,Text対象外
                            //Excelテキストの場合、Key2Title,Key2KeiCaption,Key3CodeMei,KikakuColorSize列がない
                            if (!isExcelOrText)
                            {
                                //Key3Codeの列は名前に'Mei'が書かれているが中身はコード＋Mei。
                                if (((BEPelrinixOutputCondition)outputCondition).OtherOutputCondition.IsTabular)
                                {
                                    // In tabular output the second Key3 field is filled. With
                                    // ZaikoKanri On or Order StockNo it follows Key3; otherwise
                                    // the code is edited as a Soko code.
                                    if (SysInfo.ZaikoKanri == RevOnOffType.On || condition.Order == KomokuID.StockNo)
                                    {
                                        if (condition.Key3 == KomokuID.Syohin)
                                        {
                                            // When Key3 is Syohin, IsScd decides between the
                                            // combined code-and-name text from EditCode and the
                                            // bare Key3Mei.
                                            entity.Key3CodeMei2 = condition.IsScd
                                            ? KomokuEdit.EditCode(condition.Key3, SysInfo, entity.Key3Code, entity.Key3Mei)
                                            : entity.Key3Mei;
                                        }
                                        else
                                        {
                                            //Key3の名称がKey3Mei2へ変更となった為、一時的にKey3Mei1をブランクを格納する。
                                            //これにより、商品以外で出力した場合、Key3Meiが設定されなくなる。
                                            entity.Key3CodeMei1 = string.Empty;
                                            // When Key3 is not Syohin, Key3CodeMei1 is blanked, so
                                            // only Key3CodeMei2 carries the value.
                                            entity.Key3CodeMei2 = KomokuEdit.EditCode(condition.Key3, SysInfo, entity.Key3Code, entity.Key3Mei);
                                        }
                                    }
                                    else
                                    {
                                        //Key3の名称がKey3Mei2へ変更となった為、一時的にKey3Mei1をブランクを格納する。
                                        //これにより、商品以外で出力した場合、Key3Meiが設定されなくなる。
                                        entity.Key3CodeMei1 = string.Empty;
                                        // Edits the code as Soko regardless of Key3, because this
                                        // branch covers ZaikoKanri Off with an Order other than
                                        // StockNo.
                                        entity.Key3CodeMei2 = KomokuEdit.EditCode(KomokuID.Soko, SysInfo, entity.Key3Code, entity.Key3Mei);
                                    }
                                }
                                else
                                {
                                    //********************************************************
                                    //クロス印刷
                                    //********************************************************
                                    if (SysInfo.ZaikoKanri == RevOnOffType.Off)
                                    {
                                        // Cross printing fills Key3CodeMei. The SokoNo order edits
                                        // the code as Soko; otherwise Key3 and IsScd decide, as in
                                        // the ZaikoKanri On branch below.
                                        if (condition.Order == KomokuID.SokoNo)
                                        {
                                            entity.Key3CodeMei = KomokuEdit.EditCode(KomokuID.Soko, SysInfo, entity.Key3Code, entity.Key3Mei);
                                        }
                                        else
                                        {
                                            // The bare name without the code is used only when
                                            // Key3 is Syohin and IsScd is false.
                                            if (condition.Key3 == KomokuID.Syohin && !condition.IsScd)
                                            {
                                                entity.Key3CodeMei = entity.Key3Mei;
                                            }
                                            else
                                            {
                                                entity.Key3CodeMei = KomokuEdit.EditCode(condition.Key3, SysInfo, entity.Key3Code, entity.Key3Mei);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Same rule as the ZaikoKanri Off non-SokoNo case, without
                                        // the Order test.
                                        if (condition.Key3 == KomokuID.Syohin && !condition.IsScd)
                                        {
                                            entity.Key3CodeMei = entity.Key3Mei;
                                        }
                                        else
                                        {
                                            entity.Key3CodeMei = KomokuEdit.EditCode(condition.Key3, SysInfo, entity.Key3Code, entity.Key3Mei);
                                        }
                                    }

                                    //Excelテキストでない場合、値を設定
                                    entity.KikakuColorSize = new string(' ', SysInfo.SyohinKeta + 2) + KomokuEdit.EditKikakuColorSize(entity.KikakuKataban, entity.Color, entity.Size);
                                }
                            }

                            //レポート追加
                            outputTarget.Add(entity);
                            break;
                    }
                });
            }
            // Every collected entity is added in a single call before the document is executed, so
            // an empty list still triggers execution.
            engine.Document.AddRecords(outputTarget);
            // Only an Ok status counts as success; any other status makes OutputHelper return
            // false.
            return engine.ExecuteCurrentDocument().Status == BusinessStatus.Ok;
        }
        #endregion

        /// <summary>
        /// 印刷のデザイン情報。
        /// </summary>
        /// <returns></returns>
        protected override OutputDesignLayout GetOutputDesignLayout()
        {
            //OutputConditionにあるOtherOutputConditionのIsTabularがTrueならTableクラスが実行されます。
            //そうでない場合UTClassが実行されます。
            string instanceName;
            // IsTabular selects the table design name or the standard design name, and the same
            // flag is passed to the layout editor.
            if (((BEPelrinixOutputCondition)OutputCondition).OtherOutputCondition.IsTabular)
            {
                instanceName = "TORMETO.Pelrinix.SA400.Table.OutputDesign";
            }
            else
            {
                instanceName = "TORMETO.Pelrinix.SA400.OutputDesign";
            }

            // The editor gets the current condition, the tabular flag and a constant false, and
            // edits the named design under this CallerId.
            var layoutEditor = new LayoutEditorSA400(CurrentCondition,
                                                     ((BEPelrinixOutputCondition)OutputCondition).OtherOutputCondition.IsTabular,
                                                     false);
            return layoutEditor.Edit(CallerId, instanceName);
        }

        /// <summary>
        /// Applies six of the sixteen ColorSetting entries, at indexes 0, 1, 2, 4, 6 and 8,
        /// matching the non-empty positions in ColorItemName. ColorSetting must therefore hold at
        /// least nine entries, or the last lookup throws.
        /// </summary>
        protected override void SetColor(OutputEngine outputEngine)
        {
            //レポート描写項目、色
            //①罫線
            outputEngine.DesignLayout.PenTypes["Line"].Color = OutputCondition.ColorSetting[0];
            //②タイトル行
            outputEngine.DesignLayout.ColorTypes["Title"].ForeColor = OutputCondition.ColorSetting[1];
            //③明細行
            outputEngine.DesignLayout.ColorTypes["Detail"].ForeColor = OutputCondition.ColorSetting[2];
            //⑤別名
            outputEngine.DesignLayout.ColorTypes["Key2"].ForeColor = OutputCondition.ColorSetting[4];
            //⑦倉庫名
            outputEngine.DesignLayout.ColorTypes["Key1"].ForeColor = OutputCondition.ColorSetting[6];
            //⑨マイナス値
            outputEngine.DesignLayout.ColorTypes["Minus"].ForeColor = OutputCondition.ColorSetting[8];
        }

        /// <summary>
        /// Excel output loads its design by a fixed name and does not take the tabular flag.
        /// </summary>
        protected override OutputDesignLayout GetOutputDesignLayoutExcel()
        {
            return GetDesign(CallerId, "TORMETO.Pelrinix.SA400.ExcelDesign");
        }

        /// <summary>
        /// Builds the names of Excel-text columns to hide. The Key1 and Key2 rules branch on
        /// ZaikoKanri and Order, and the Key3 detail and amount columns follow the condition flags.
        /// The flag tests mirror the ones in CreateTextFormat, so the two methods need to change
        /// together.
        /// </summary>
        protected override List<string> GetInvisibleTypeList()
        {
            //Excelテキストに追加する非表示リスト
            //エクセルレイアウトにあるがExcelテキストには正式に必要ないものを非表示
            var invisibleTargetList = new List<string>();

            // With ZaikoKanri Off, Order StockNo hides the Key1 spec columns and applies the Key2
            // and Key3 rules. Any other Order hides Key2 completely and shows Key1 spec columns
            // only for Syohin.
            if (SysInfo.ZaikoKanri == RevOnOffType.Off)
            {
                if (CurrentCondition.Order == KomokuID.StockNo)
                {
                    invisibleTargetList.Add("ColKey1KikakuKataban");
                    invisibleTargetList.Add("ColKey1Color");
                    invisibleTargetList.Add("ColKey1Size");

                    // SyohinMeiKana keeps all three Key2 columns. Nashi hides all three. Any other
                    // Key2 hides only Mei2.
                    if (CurrentCondition.Key2 != KomokuID.SyohinMeiKana)
                    {
                        if (CurrentCondition.Key2 == KomokuID.Nashi)
                        {
                            invisibleTargetList.Add("ColKey2Code");
                            invisibleTargetList.Add("ColKey2Mei1");
                        }
                        invisibleTargetList.Add("ColKey2Mei2");
                    }

                    // Without IsScd, a Syohin Key3 shows only the name, matching the Key3Mei-only
                    // text column.
                    if (CurrentCondition.Key3 == KomokuID.Syohin && !CurrentCondition.IsScd)
                    {
                        invisibleTargetList.Add("ColKey3Code");
                    }
                }
                else
                {
                    //規格/色/サイズ
                    if (CurrentCondition.Key1 != KomokuID.Syohin)
                    {
                        // Spec, colour and size columns are shown only when Key1 is Syohin.
                        invisibleTargetList.Add("ColKey1KikakuKataban");
                        invisibleTargetList.Add("ColKey1Color");
                        invisibleTargetList.Add("ColKey1Size");
                    }
                    else
                    {
                        // For a Syohin Key1, each spec column is hidden separately by its own
                        // flag.
                        if (!CurrentCondition.IsKikaku)
                        {
                            invisibleTargetList.Add("ColKey1KikakuKataban");
                        }
                        if (!CurrentCondition.IsColor)
                        {
                            invisibleTargetList.Add("ColKey1Color");
                        }
                        if (!CurrentCondition.IsSize)
                        {
                            invisibleTargetList.Add("ColKey1Size");
                        }
                    }
                    // 別名
                    invisibleTargetList.Add("ColKey2Code");
                    // Any Order other than StockNo hides all three Key2 columns.
                    invisibleTargetList.Add("ColKey2Mei1");
                    invisibleTargetList.Add("ColKey2Mei2");
                }
            }
            else
            {
                //---- Key1
                invisibleTargetList.Add("ColKey1Code");
                // With ZaikoKanri On, all Key1 columns are hidden, including the spec, colour and
                // size columns.
                invisibleTargetList.Add("ColKey1Mei");
                //規格/色/サイズ
                invisibleTargetList.Add("ColKey1KikakuKataban");
                invisibleTargetList.Add("ColKey1Color");
                invisibleTargetList.Add("ColKey1Size");
                //---- Key2
                if (CurrentCondition.Key2 != KomokuID.SyohinMeiKana)
                {
                    if (CurrentCondition.Key2 == KomokuID.Nashi)
                    {
                        invisibleTargetList.Add("ColKey2Code");
                        invisibleTargetList.Add("ColKey2Mei1");
                    }
                    invisibleTargetList.Add("ColKey2Mei2");
                }
            }

            // hideFlg hides the four Key3 detail columns for the SokoNo order or when product
            // items are not printed, whatever their own flags say. Example: Order SokoNo with
            // IsColor true still hides ColKey3Color.
            bool hideFlg = CurrentCondition.Order == KomokuID.SokoNo || !CurrentCondition.InjiSyohinKomoku;
            //---- Key3
            //商品名２
            if (hideFlg || !CurrentCondition.IsSyohinMei2)
            {
                invisibleTargetList.Add("ColSyohinMei2");
            }
            //規格
            if (hideFlg || !CurrentCondition.IsKikaku)
            {
                invisibleTargetList.Add("ColKey3KikakuKataban");
            }
            //色
            if (hideFlg || !CurrentCondition.IsColor)
            {
                invisibleTargetList.Add("ColKey3Color");
            }
            //サイズ
            if (hideFlg || !CurrentCondition.IsSize)
            {
                invisibleTargetList.Add("ColKey3Size"
                                    );
            }
            //標示条件が仮出庫残返印刷しない場合、「仮出庫残」カラムを非表示
            if (!CurrentCondition.IsKariSyukaZansu)
            {
                // The column name here is ColKariSyukasu, while the text item in CreateTextFormat
                // is named KariSyukasu.
                invisibleTargetList.Add("ColKariSyukasu");
            }
            //商品項目を印字しない、または評価単価を印刷しない場合、評価単価列を非表示
            if (!CurrentCondition.InjiSyohinKomoku || !CurrentCondition.IsHyokaTanka)
            {
                // Two conditions, both required to show the column, which is the same test
                // CreateTextFormat uses.
                invisibleTargetList.Add("ColHyokaTanka");
            }
            //標示条件が発注残数印刷しない場合、「発注残数」カラムを非表示
            if (!CurrentCondition.IsHachuZansu)
            {
                invisibleTargetList.Add("ColHachuZansu");
            }
            //標示条件が受注残数印刷しない場合、「受注残数」カラムを非表示
            if (!CurrentCondition.IsJuchuZansu)
            {
                invisibleTargetList.Add("ColJuchuZansu");
            }
            //標示条件が在庫金額月数印刷しない場合、「月数」カラムを非表示
            if (!CurrentCondition.IsZaikoTsukisu)
            {
                invisibleTargetList.Add("ColZaikoTsukisu");
            }
            //ロケーションNo.を印字しない、または印刷しない場合、ロケーションNoカラムを非表示
            if (!CurrentCondition.InjiLocationNo || !CurrentCondition.IsLocationNo)
            {
                invisibleTargetList.Add("ColLocationNo");
            }
            // May hold duplicate-free names only; each name is added at most once per path through
            // the method.
            return invisibleTargetList;
        }

        /// <summary>
        /// Text output always uses the text document, regardless of IsTabular.
        /// </summary>
        protected override OutputDocument GetOutputDocumentText()
        {
            return new ReportOutputDocumentText();
        }

        /// <summary>
        /// Same flow as ExecuteOutputHelper with the text file creator as the target; failure is
        /// flagged on the worker state instead of the engine.
        /// </summary>
        protected override void ExecuteOutputHelperTextFile(WaitContext context, OutputWorkerStateBase workerState, OutputEngine outputEngine, TextFileCreator textFileCreator)
        {
            // T is TextFileCreator here, so AddEntityList receives the creator as its
            // IOutputEngine.
            if (!OutputHelper<TextFileCreator>(context, (OutputWorkerState)workerState, textFileCreator, AddEntityList))
            {
                workerState.Cancel = true;
            }
        }

        /// <summary>
        /// Text columns are appended in order, so the order of the Add calls is the column order of
        /// the file. Key columns depend on ZaikoKanri, Order and the keys; the amount columns after
        /// isCheckedKomoku are shared by all cases.
        /// </summary>
        protected override void CreateTextFormat(OutputTextFormat textFormat)
        {
            // テキストの項目を作成する

            if (SysInfo.ZaikoKanri == RevOnOffType.Off)
            {
                // With ZaikoKanri Off and Order StockNo, Key1 is the warehouse, Key2 is optional,
                // and Key3 follows its key setting.
                if (CurrentCondition.Order == KomokuID.StockNo)
                {
                    // 倉庫
                    textFormat.Items.Add(new TextItem("Key1Code",
                                                       SetTextKeyCodeCaption(KomokuID.Soko, SysInfo), 6, TextItemType.String));
                    // Warehouse keys use widths 6 and 30, the same widths that non-Syohin keys get
                    // elsewhere in this method.
                    textFormat.Items.Add(new TextItem("Key1Mei",
                                                       SetTextKeyMei1Caption(KomokuID.Soko, SysInfo), 30, TextItemType.String));

                    // ｶﾞｲﾄﾞ/別名
                    if (CurrentCondition.Key2 != KomokuID.Nashi)
                    {
                        // Key2 columns are added only when Key2 is not Nashi, and Key2Mei2 only
                        // for SyohinMeiKana, matching the hidden-column rules.
                        textFormat.Items.Add(new TextItem("Key2Code",
                                                       SetTextKeyCodeCaption(CurrentCondition.Key2, SysInfo), 13, TextItemType.String));
                        textFormat.Items.Add(new TextItem("Key2Mei1",
                                                           SetTextKeyMei1Caption(CurrentCondition.Key2, SysInfo), 40, TextItemType.String));
                        // ガイド（商品名２）の場合
                        if (CurrentCondition.Key2 == KomokuID.SyohinMeiKana)
                        {
                            textFormat.Items.Add(new TextItem("Key2Mei2",
                                                           SetTextKeyMei2Caption(CurrentCondition.Key2, SysInfo), 36, TextItemType.String));
                        }
                    }


                    // DataKubun is written as a number column between the key columns and the Key3
                    // columns.
                    textFormat.Items.Add(new TextItem("DataKubun", "データ区分", 2, TextItemType.Number));

                    // 商品（商品名）
                    if (CurrentCondition.Key3 == KomokuID.Syohin)
                    {
                        // For a Syohin Key3, the code column exists only with IsScd, while the
                        // name column is always written.
                        if (CurrentCondition.IsScd)
                        {
                            textFormat.Items.Add(new TextItem("Key3Code",
                                                               SetTextKeyCodeCaption(CurrentCondition.Key3, SysInfo), 13, TextItemType.String));
                        }
                        textFormat.Items.Add(new TextItem("Key3Mei",
                                                           SetTextKeyMei1Caption(CurrentCondition.Key3, SysInfo), 36, TextItemType.String));
                    }
                    else
                    {
                        // Non-Syohin Key3 always gets both code and name.
                        textFormat.Items.Add(new TextItem("Key3Code",
                                                           SetTextKeyCodeCaption(CurrentCondition.Key3, SysInfo), 6, TextItemType.String));
                        textFormat.Items.Add(new TextItem("Key3Mei",
                                                           SetTextKeyMei1Caption(CurrentCondition.Key3, SysInfo), 30, TextItemType.String));
                    }
                }
                else
                {
                    // 商品（商品名）
                    if (CurrentCondition.Key1 == KomokuID.Syohin)
                    {
                        // Syohin keys use widths 13 and 36; other keys use 6 and 30.
                        textFormat.Items.Add(new TextItem("Key1Code",
                                                           SetTextKeyCodeCaption(CurrentCondition.Key1, SysInfo), 13, TextItemType.String));
                        textFormat.Items.Add(new TextItem("Key1Mei",
                                                           SetTextKeyMei1Caption(CurrentCondition.Key1, SysInfo), 36, TextItemType.String));
                    }
                    else
                    {
                        textFormat.Items.Add(new TextItem("Key1Code",
                                                           SetTextKeyCodeCaption(CurrentCondition.Key1, SysInfo), 6, TextItemType.String));
                        textFormat.Items.Add(new TextItem("Key1Mei",
                                                           SetTextKeyMei1Caption(CurrentCondition.Key1, SysInfo), 30, TextItemType.String));
                    }
                    // 規格型番
                    if (CurrentCondition.Key1 == KomokuID.Syohin && CurrentCondition.IsKikaku)
                    {
                        // The three spec columns follow Key1 here only when Key1 is Syohin. In
                        // this branch isCheckedKomoku below is false, so they are not added twice.
                        textFormat.Items.Add(new TextItem("KikakuKataban", SysInfo.KikakuMei, 36, TextItemType.String));
                    }
                    // 色名
                    if (CurrentCondition.Key1 == KomokuID.Syohin && CurrentCondition.IsColor)
                    {
                        textFormat.Items.Add(new TextItem("Color", SysInfo.ColorMei, 7, TextItemType.String));
                    }
                    // サイズ名
                    if (CurrentCondition.Key1 == KomokuID.Syohin && CurrentCondition.IsSize)
                    {
                        textFormat.Items.Add(new TextItem("Size", SysInfo.SizeMei, 5, TextItemType.String));
                    }
                    // In this Order the warehouse becomes Key3, so the Key3 columns take their
                    // Soko captions whatever Key3 holds.
                    textFormat.Items.Add(new TextItem("DataKubun", "データ区分", 2, TextItemType.Number));
                    textFormat.Items.Add(new TextItem("Key3Code", SetTextKeyCodeCaption(KomokuID.Soko, SysInfo), 6, TextItemType.String));
                    textFormat.Items.Add(new TextItem("Key3Mei", SetTextKeyMei1Caption(KomokuID.Soko, SysInfo), 30, TextItemType.String));
                }
            }
            // 在庫管理がオンの場合
            else
            {
                // ｶﾞｲﾄﾞ/別名
                if (CurrentCondition.Key2 != KomokuID.Nashi)
                {
                    // With ZaikoKanri On, no Key1 columns are written, which matches
                    // GetInvisibleTypeList hiding ColKey1Code and ColKey1Mei.
                    textFormat.Items.Add(new TextItem("Key2Code",
                                                   SetTextKeyCodeCaption(CurrentCondition.Key2, SysInfo), 13, TextItemType.String));
                    textFormat.Items.Add(new TextItem("Key2Mei1",
                                                       SetTextKeyMei1Caption(CurrentCondition.Key2, SysInfo), 40, TextItemType.String));
                    // ガイド（商品名２）の場合
                    if (CurrentCondition.Key2 == KomokuID.SyohinMeiKana)
                    {
                        textFormat.Items.Add(new TextItem("Key2Mei2",
                                                       SetTextKeyMei2Caption(CurrentCondition.Key2, SysInfo), 36, TextItemType.String));
                    }
                }

                // DataKubun again separates the Key2 columns from the Key3 columns.
                textFormat.Items.Add(new TextItem("DataKubun", "データ区分", 2, TextItemType.Number));

                // 商品（商品名）
                if (CurrentCondition.Key3 == KomokuID.Syohin)
                {
                    // Unlike the ZaikoKanri Off branch, the Syohin code column is written even
                    // without IsScd.
                    textFormat.Items.Add(new TextItem("Key3Code",
                                                       SetTextKeyCodeCaption(CurrentCondition.Key3, SysInfo), 13, TextItemType.String));
                    textFormat.Items.Add(new TextItem("Key3Mei",
                                                       SetTextKeyMei1Caption(CurrentCondition.Key3, SysInfo), 36, TextItemType.String));
                }
                else
                {
                    textFormat.Items.Add(new TextItem("Key3Code",
                                                       SetTextKeyCodeCaption(CurrentCondition.Key3, SysInfo), 6, TextItemType.String));
                    textFormat.Items.Add(new TextItem("Key3Mei",
                                                       SetTextKeyMei1Caption(CurrentCondition.Key3, SysInfo), 30, TextItemType.String));
                }
            }

            // 共通のキー名称
            bool isCheckedKomoku = (SysInfo.ZaikoKanri == RevOnOffType.On || CurrentCondition.Order == KomokuID.StockNo)
                                   && CurrentCondition.Key3 == KomokuID.Syohin;
            // 商品名２
            if (isCheckedKomoku && CurrentCondition.IsSyohinMei2)
            {
                // isCheckedKomoku limits name-2 and the spec columns to a Syohin Key3 under
                // ZaikoKanri On or Order StockNo. Example: ZaikoKanri Off, Order StockNo, Key3
                // Syohin and IsColor set adds Color here.
                textFormat.Items.Add(new TextItem("SyohinMei2", SysInfo.SyohinMei2Mei, 256, TextItemType.String));
            }
            // 規格型番
            if (isCheckedKomoku && CurrentCondition.IsKikaku)
            {
                textFormat.Items.Add(new TextItem("KikakuKataban", SysInfo.KikakuMei, 36, TextItemType.String));
            }
            // 色名
            if (isCheckedKomoku && CurrentCondition.IsColor)
            {
                textFormat.Items.Add(new TextItem("Color", SysInfo.ColorMei, 7, TextItemType.String));
            }
            // サイズ名
            if (isCheckedKomoku && CurrentCondition.IsSize)
            {
                textFormat.Items.Add(new TextItem("Size", SysInfo.SizeMei, 5, TextItemType.String));
            }
            // 繰越在庫
            textFormat.Items.Add(new TextItem("KurikoshiZaiko", "繰越在庫", 18, TextItemType.Number));
            // 入荷数
            textFormat.Items.Add(new TextItem("Nyukasu", "入荷数", 18, TextItemType.Number));
            // 出荷数
            textFormat.Items.Add(new TextItem("Syukasu", "出荷数", 18, TextItemType.Number));
            // 現品数
            textFormat.Items.Add(new TextItem("Genpinsu", "現品数", 18, TextItemType.Number));
            // 仮出荷残
            if (CurrentCondition.IsKariSyukaZansu)
            {
                // Named KariSyukasu here, while the hidden-column name in GetInvisibleTypeList is
                // ColKariSyukasu.
                textFormat.Items.Add(new TextItem("KariSyukasu", "仮出荷残", 18, TextItemType.Number));
            }
            // 在庫数
            textFormat.Items.Add(new TextItem("Zaikosu", "在庫数", 18, TextItemType.Number));
            // 評価単価
            if (CurrentCondition.InjiSyohinKomoku && CurrentCondition.IsHyokaTanka)
            {
                // Requires both InjiSyohinKomoku and IsHyokaTanka, the same pair that hides
                // ColHyokaTanka.
                textFormat.Items.Add(new TextItem("HyokaTanka", "評価単価", 10, TextItemType.Number));
            }
            // 在庫金額
            textFormat.Items.Add(new TextItem("ZaikoKingaku", "在庫金額", 14, TextItemType.Number));
            // 発注残数
            if (CurrentCondition.IsHachuZansu)
            {
                textFormat.Items.Add(new TextItem("HachuZansu", "発注残数", 18, TextItemType.Number));
            }
            // 受注残数
            if (CurrentCondition.IsJuchuZansu)
            {
                textFormat.Items.Add(new TextItem("JuchuZansu", "受注残数", 18, TextItemType.Number));
            }
            // 在庫月数
            if (CurrentCondition.IsZaikoTsukisu)
            {
                textFormat.Items.Add(new TextItem("ZaikoTsukisu", "月数", 6, TextItemType.Number));
            }
            // ロケーションNo
            if (CurrentCondition.InjiLocationNo && CurrentCondition.IsLocationNo)
            {
                textFormat.Items.Add(new TextItem("LocationNo", "ロケーションNo", 8, TextItemType.String));
            }
        }

        #region 条件名

        /// <summary>
        /// Caption for a code column: the key's name from GetName(key, false) with the code suffix
        /// appended.
        /// </summary>
        private string SetTextKeyCodeCaption(KomokuID key, BESysInfo sysInfo)
        {
            return sysInfo.GetName(key, false) + "コード";
        }

        private string SetTextKeyMei1Caption(KomokuID key, BESysInfo sysInfo)
        {
            // The same GetName(key, false) lookup as the code caption, so the code and name
            // headers of one key share their stem.
            var name = sysInfo.GetName(key, false);
            var result = string.Empty;

            // SyohinMeiKana gets the numbered name-1 suffix because it is the only key that also
            // gets a Key2Mei2 column, captioned by SetTextKeyMei2Caption.
            if (key == KomokuID.SyohinMeiKana)
            {
                result = name + "名１";
            }
            else
            {
                result = name + "名";
            }

            return result;
        }

        /// <summary>
        /// Used only for SyohinMeiKana's second name column.
        /// </summary>
        private string SetTextKeyMei2Caption(KomokuID key, BESysInfo sysInfo)
        {
            return sysInfo.GetName(key, false) + "名２";
        }

        #endregion
        #endregion

        #region OutputWorkerState クラス
        /// <summary>
        /// 複数スレッド間で受け渡しするクラス
        /// </summary>
        private class OutputWorkerState : OutputWorkerStateBase
        {
            #region プロパティ
            /// <summary>
            /// Hides the base ViewDocument with the typed ViewDocument; the getter throws
            /// InvalidCastException if the base holds any other IViewDocument type.
            /// </summary>
            public new ViewDocument ViewDocument
            {
                get { return (ViewDocument)base.ViewDocument; }
                set { base.ViewDocument = value; }
            }
            #endregion

            #region コンストラクタ
            /// <summary>
            /// Adds no state of its own; the condition and output condition are kept by the base.
            /// </summary>
            public OutputWorkerState(BESA400Condition condition, OutputConditionEx outputCondition) : base(condition, outputCondition)
            {
            }
            #endregion

            #region PublicMethod
            /// <summary>
            /// IViewDocument派生クラスのインスタンスを作成
            /// </summary>
            /// <returns></returns>
            protected override IViewDocument CreateViewDocument()
            {
                // Returns a new ViewDocument on each call, and this is the type the typed property
                // casts to.
                return new ViewDocument();
            }
            #endregion
        }
        #endregion
    }
    #endregion
}
