/*
 * Runs the SA500 stock ranking report on top of the shared report controller base. It supplies the
 * key and range choices, item columns, layout names, colours, hidden columns and the server calls.
 * For the screen, CalculateOutput's result is stored by ReflectedViewDocument in the ViewDocument
 * held by OutputWorkerState. FindDisplayEntity later expands that list with CreateDisplayData and
 * filters it by warehouse and key 1. For print or Excel, ExecuteOutputHelper calculates again on
 * the server, and AddEntityList turns each entity into an SA500OutputEntity with captions that
 * depend on DataKubun and output type, then runs the engine. Many branches depend on
 * SysInfo.ZaikoKanri and the current condition.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.BaseFramework;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.EBTool;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Client.Report.SA500
{
    /// <summary>
    /// SA500 在庫順位表のコントロールクラスです。
    /// </summary>
    internal class ReportController : PelrinixReportControllerBase<BESA500Condition>
    {
        //--------------------
        //internal プロパティ
        //--------------------

        /// <summary>
        /// 表示状態オブジェクトです。
        /// </summary>
        private new OutputWorkerState DisplayViewState
        {
            // The cast holds because CreateDisplayViewState is the factory for this state and
            // returns an OutputWorkerState.
            get { return (OutputWorkerState)base.DisplayViewState; }
            set { base.DisplayViewState = value; }
        }

        /// <summary>
        /// 色指定のアイテム行情報を返却します。
        /// </summary>
        public override string ColorItemName
        {
            get
            {
                // Each position in this comma list is the ColorSetting index that SetColor reads,
                // so the order must not shift. Empty entries are slots that SetColor does not use.
                return "罫線,タイトル行,明細行,,別名／別計,毎名／毎計,倉庫名／倉庫計,,マイナス値,,,,,,,";
            }
        }

        /// <summary>
        /// 倉庫在庫品目開始の20品目集計チェックが入っているかを返却。
        /// </summary>
        internal bool IsSokoGotoSyukei
        {
            // The same two values, ZaikoKanri Off and IsSokoGoto, also decide in AddEntityList
            // whether a warehouse total row gets the warehouse caption or the fixed total caption.
            get { return base.SysInfo.ZaikoKanri == RevOnOffType.Off && base.CurrentCondition.IsSokoGoto; }
        }

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="mainForm">このクラスを使用しているForm</param>
        /// <param name="container">コンポーネントコンテナ</param>
        public ReportController(MainForm mainForm, System.ComponentModel.IContainer container)
            : base(mainForm, container)
        {
            // Both dialogs are created once per controller and receive this controller as their
            // owner.
            m_ConditionDialog = new ConditionDialog(this);
            m_ItemSelectDialog = new ItemSelectDialog(this);
        }

        /// <summary>
        /// [アプリケーション依存実装]出力条件を設定します。初期化時に呼ばれます。
        /// </summary>
        /// <param name="OutputCondition">出力条件</param>
        protected override void SetOutputCondition(OutputConditionEx OutputCondition)
        {
            //テキストファイル出力は無し
            base.OutputCondition.TextFileVisible = false;
        }

        /// <summary>
        /// [アプリケーション依存実装]区分マスタコレクションを取得します。
        /// </summary>
        /// <returns>区分マスタコレクション</returns>
        protected override BusinessEntityResult<List<BEAMC>> GetAMC()
        {
            // Loading here and saving in SaveAMC both go through the SA500 proxy with the same
            // CallerId.
            return CPSA500Factory.Create().LoadPelrinixApp(CallerId);
        }

        /// <summary>
        /// [アプリケーション依存実装]区分マスタコレクションを保存します。
        /// </summary>
        /// <param name="amcList"></param>
        protected override void SaveAMC(List<BEAMC> amcList)
        {
            CPSA500Factory.Create().SavePelrinixApp(CallerId, amcList);
        }

        /// <summary>
        /// [アプリケーション依存実装]キー１リストを取得します。
        /// </summary>
        /// <returns></returns>
        protected override List<KomokuID> GetKey1IDList()
        {
            // None comes first so key 1 can be left unset; GetInvisibleTypeList then hides all
            // three key 1 columns.
            return new List<KomokuID>(){ KomokuID.None
				,KomokuID.KyotenCD,KomokuID.TokuisakiCD,KomokuID.TokuisakiHojoCD
				,KomokuID.TokuisakiDoryokusei,KomokuID.ChikuCD,KomokuID.TantoshaCD };
        }

        /// <summary>
        /// [アプリケーション依存実装]キー２リストを取得します。
        /// </summary>
        /// <returns>キー２リスト</returns>
        protected override List<KomokuID> GetKey2IDList()
        {
            // Key 2 offers the same choices as key 1, and None likewise hides every key 2 column.
            return new List<KomokuID>(){ KomokuID.None
				,KomokuID.KyotenCD,KomokuID.TokuisakiCD,KomokuID.TokuisakiHojoCD
				,KomokuID.TokuisakiDoryokusei,KomokuID.ChikuCD,KomokuID.TantoshaCD };
        }

        /// <summary>
        /// [アプリケーション依存実装]集計範囲リストを取得します。
        /// </summary>
        /// <returns>集計範囲リスト</returns>
        protected override List<KomokuID> GetOutputRangeIDList()
        {
            // SokoTanpo is offered as a range only when ZaikoKanri is Off; when it is On,
            // GetInvisibleTypeList also hides the warehouse code and name columns.
            if (base.SysInfo.ZaikoKanri == RevOnOffType.Off) 
            {
                return new List<KomokuID>(){ KomokuID.None, KomokuID.SyohinCD, KomokuID.SokoTanpo
                    ,KomokuID.KyotenCD,KomokuID.TokuisakiCD,KomokuID.TokuisakiHojoCD
				    ,KomokuID.TokuisakiDoryokusei,KomokuID.ChikuCD,KomokuID.TantoshaCD };
            }
            else
            {
                return new List<KomokuID>(){ KomokuID.None, KomokuID.SyohinCD
                    ,KomokuID.KyotenCD,KomokuID.TokuisakiCD,KomokuID.TokuisakiHojoCD
				    ,KomokuID.TokuisakiDoryokusei,KomokuID.ChikuCD,KomokuID.TantoshaCD };      
            }
        }

        /// <summary>
        /// [アプリケーション依存実装]品目行の列リストを取得します。
        /// </summary>
        /// <returns>品目行の列リスト</returns>
        protected override List<KomokuItem> GetKomokuColumnList()
        {
            // The item row columns run from tree and rank through name, quantity, unit price and
            // amount, then composition ratio, running total and its ratio, and location number.
            return new List<KomokuItem>() {
                new KomokuItem("TreeView")
                , new KomokuItem("Juni")
                , new KomokuItem("SyohinMei")
                , new KomokuItem("Zaikosu")
                , new KomokuItem("HyokaTanka")
                , new KomokuItem("ZaikoKingaku")
                , new KomokuItem("KoseiRitsuZaikoKingaku")
                , new KomokuItem("RuikeiKingaku" )
                , new KomokuItem("KoseiRitsuRuikeiKingaku" )
                , new KomokuItem("LocationNo") };
        }

        /// <summary>
        /// [アプリケーション依存実装]表示ビューの状態を生成します。
        /// </summary>
        /// <param name="condition">出力条件</param>
        /// <param name="outputCondition">帳票共通条件</param>
        /// <returns>表示ビューの状態</returns>
        protected override PelrinixReportControllerBase<BESA500Condition>.OutputWorkerStateBase CreateDisplayViewState(BESA500Condition condition, OutputConditionEx outputCondition)
        {
            // Returning OutputWorkerState here is what keeps the cast in the DisplayViewState
            // property valid.
            return new OutputWorkerState(condition, outputCondition);
        }

        /// <summary>
        ///　[アプリケーション依存実装]サーバに出力データの集計を依頼します。
        /// </summary>
        /// <param name="condition">出力条件</param>
        /// <returns>集計処理の実行結果</returns>
        protected override BusinessResult CalculateOutput(BESA500Condition condition)
        {
            // This is the screen path; ReflectedViewDocument later reads the result as a
            // BusinessEntityResult holding a list of BESA500.
            return CPSA500Factory.Create().CalculateOutput(CallerId, condition);
        }

        /// <summary>
        /// [アプリケーション依存実装]表示用のデータをビューに反映させます。
        /// </summary>
        /// <param name="view">反映させるビューです。</param>
        /// <param name="resultBase">表示結果情報</param>
        /// <param name="state">表示結果状態オブジェクト です。</param>
        protected override void ReflectedViewDocument(IViewDocument view, BusinessResult resultBase, Object state)
        {
            ViewDocument viewDocument = (ViewDocument)view;
            // The result is expected to be the list-typed result from CalculateOutput; the stored
            // list is the raw data that FindDisplayEntity expands on every call.
            BusinessEntityResult<List<BESA500>> res = resultBase as BusinessEntityResult<List<BESA500>>;
            viewDocument.Result = res.Target;
        }

        /// <summary>
        /// [アプリケーション依存実装]データ表示用集計結果の取得
        /// </summary>
        /// <param name="soko">選択倉庫（選択なしの場合はnull）</param>
        /// <param name="key1">倉庫の行固定入力キー１の内容(選択なしの場合はnull）</param>
        /// <returns>条件に一致する集計データ</returns>
        public List<BESA500> FindDisplayEntity(string soko, string key1)
        {
            // The stored result is left as it is; each call builds a fresh expanded copy and
            // filters that copy.
            List<BESA500> displayAll = this.CreateDisplayData(this.DisplayViewState.ViewDocument.Result);
            List<BESA500> target = new List<BESA500>();

            // There are four cases. With no warehouse and no key 1, every row except
            // KosetuRisritsuShokei is kept. With a warehouse, a key 1, or both, KomokuGokei1 rows
            // are dropped as well. Soko treats an empty string as no selection, but key1 is tested
            // only against null, so an empty key1 matches rows whose Key1Code is empty.
            if (String.IsNullOrEmpty(soko) && key1 == null)
            {
                //品目毎の場合はDataKubunは40だけ除く
                target = displayAll.Where(be => be.DataKubun != BESA500.DataKubunType.KosetuRisritsuShokei).ToList();
            }
            else
            {   //倉庫毎／倉庫毎のキー１毎
                if(!String.IsNullOrEmpty(soko))
                {
                    // Example: soko "A" with key1 null keeps every row whose SokoCode is "A",
                    // except key 1 totals and KosetuRisritsuShokei rows.
                    if (key1 == null)
                    {
                        //倉庫毎
                        target = displayAll.Where(be => be.SokoCode == soko & 
                            be.DataKubun != BESA500.DataKubunType.KomokuGokei1 &&
                            be.DataKubun != BESA500.DataKubunType.KosetuRisritsuShokei).ToList();
                    }
                    else
                    {
                        //倉庫毎のキー１
                        target = displayAll.Where(be => be.SokoCode == soko && be.Key1Code == key1 &&
                            be.DataKubun != BESA500.DataKubunType.KomokuGokei1 &&
                            be.DataKubun != BESA500.DataKubunType.KosetuRisritsuShokei).ToList();
                    }
                }
                else
                {   //キー１毎
                    // This case is reached with no warehouse and a non-null key1, so rows of every
                    // warehouse with that Key1Code are kept.
                    target = displayAll.Where(be => be.Key1Code == key1 &&
                                be.DataKubun != BESA500.DataKubunType.KomokuGokei1 &&
                            be.DataKubun != BESA500.DataKubunType.KosetuRisritsuShokei).ToList();
                }
            }
            return target;

        }
        /// <summary>
        /// [アプリケーション依存実装]表示用リストの作成
        /// </summary>
        /// <param name="beSA500Collection">出力対象エンティティ</param>
        /// <returns>表示用リスト</returns>
        private List<BESA500> CreateDisplayData(List<BESA500> beSA500Collection)
        {
            List<BESA500> displayData = new List<BESA500>();
            // Source order is kept. Each DetailOfSokoAndKey1Code or ItemCD row is followed right
            // away by up to two extra rows: first a second-name row if IsSyohinMei2, then a spec
            // row if any of spec, colour or size is on. Example: 3 detail rows with both options
            // give 9 rows.
            beSA500Collection.ForEach(be =>
                {
                    displayData.Add(be);

                    //別名エンティティを表示用コレクションに追加
                    if ((be.DataKubun == BESA500.DataKubunType.DetailOfSokoAndKey1Code
                        || be.DataKubun == BESA500.DataKubunType.ItemCD)
                        && base.CurrentCondition.IsSyohinMei2)
                    {
                        // The extra row copies only the three grouping keys and the second name,
                        // so it stays in its parent's warehouse and key filters.
                        var oe = new BESA500()
                        {
                            DataKubun = BESA500.DataKubunType.WhileRecordForSyohinMei2,
                            SokoCode = be.SokoCode,
                            Key1Code = be.Key1Code,
                            Key2Code = be.Key2Code,
                            SyohinMei2 = be.SyohinMei2
                        };
                        displayData.Add(oe);
                    }
                    //規格・色・サイズエンティティを表示用コレクションに追加
                    if ((be.DataKubun == BESA500.DataKubunType.DetailOfSokoAndKey1Code
                        || be.DataKubun == BESA500.DataKubunType.ItemCD)
                        && (base.CurrentCondition.IsKikaku || base.CurrentCondition.IsColor || base.CurrentCondition.IsSize))
                    {
                        // Only the keys and the spec, colour and size values are copied; amounts
                        // are not, so the extra row shows just those texts.
                        var oe = new BESA500()
                        {
                            DataKubun = BESA500.DataKubunType.WhileRecordForKey1Code,
                            SokoCode = be.SokoCode,
                            Key1Code = be.Key1Code,
                            Key2Code = be.Key2Code,
                            KikakuKataban = be.KikakuKataban,
                            Color = be.Color,
                            Size = be.Size
                        };
                        displayData.Add(oe);
                    }
                }
            );
            return displayData;
        }

        /// <summary>
        /// [アプリケーション依存実装]データ出力処理の出力物の取得
        /// </summary>
        /// <param name="OutputCondition">出力条件</param>
        /// <returns>出力物のインスタンス</returns>
        protected override OutputDocument GetOutputDocument(OutputConditionEx OutputCondition)
        {
            // The tabular flag selects the document class here and the layout name in
            // GetOutputDesignLayout, so the two always match.
            if (OutputCondition.OtherOutputCondition.IsTabular)
            {
                return new SA500OutputDocumentTable(OutputCondition);
            }
            else
            {
                return new SA500OutputDocumentNormal(OutputCondition);
            }
        }

        /// <summary>
        /// [アプリケーション依存実装]出力を行います。実際のデータの集計処理を行い、帳票作成に必要なデータの集計と、出力エンジンへのデータ登録まで行います。
        /// </summary>
        /// <param name="context">集計進捗、中止状況を報告するインスタンス</param>
        /// <param name="workerState">集計条件、および集計結果データ</param>
        /// <param name="outputEngine">出力エンジン</param>
        protected override void ExecuteOutputHelper(WaitContext context, PelrinixReportControllerBase<BESA500Condition>.OutputWorkerStateBase workerState, TORMETO.OutputTools.OutputEngine outputEngine)
        {
            var condition = workerState.Condition;

            //コンテキスト状態（Kill中かどうか）を確認
            if (context.Cancel)
            {         
                // A cancel before the server call skips the calculation and marks the engine as
                // cancelled.
                outputEngine.Cancel = true;
                return;
            }

            //サーバのライブラリを使って集計する
            BusinessEntityResult<List<BESA500>> ret = CPSA500Factory.Create().CalculateOutput(CallerId, condition);

            //コンテキスト状態（Kill中かどうか）を確認
            if (context.Cancel)
            {   
                // Checked again after the server call, so a cancel made during calculation stops
                // before any record is registered.
                outputEngine.Cancel = true;
                return;
            }
            //集計結果から帳票出力への変換とリストへの登録
            if (ret.Status == BusinessStatus.Ok && ret.Target != null)
            {
                // This runs only for an Ok result with a non-null list; an Ok result with a null
                // list adds nothing and records no error. A false return means the engine's
                // execution did not report Ok, and the output is cancelled. A non-Ok result is
                // instead stored in ErrorInfo for the caller to show.
                if (!this.AddEntityList(outputEngine, ret.Target))
                {
                    outputEngine.Cancel = true;
                    return;
                }
            }
            else if (ret.Status != BusinessStatus.Ok)
            {
                // 集計の断り（キー・出力範囲の項目）は呼び出し側が表示します
                workerState.ErrorInfo = ret;
            }

            //コンテキスト状態（Kill中かどうか）を確認
            if (context.Cancel)
            {          
                // A final check, so a cancel made during registration still marks the engine as
                // cancelled.
                outputEngine.Cancel = true;
                return;
            }
        }

        /// <summary>
        /// 出力対象データを出力エンジンに追加します。
        /// </summary>
        /// <param name="engine">出力条件情報</param>
        /// <param name="addList">出力対象データ</param>
        private bool AddEntityList(OutputEngine engine, List<BESA500> addList)
        {
            // The condition read just below comes from the engine document header, not from
            // CurrentCondition, so captions follow the condition the document was built with.
            var outputTarget = new List<SA500OutputEntity>();

            //出力条件
            var condition = ((List<BESA500Condition>)engine.Document.Header)[0];

            // Excel and print differ in which rows are emitted and how names are captioned.
            bool isExcel = engine.DocumentHeader.OutputType == OutputType.Excel ? true : false;


            // A null list still reaches AddRecords with an empty list, so the document is executed
            // with no records.
            if (addList != null)
            {
                // Only the DataKubun kinds listed in this switch are added; any other kind falls
                // to default and is dropped from the output.
                addList.ForEach(SA500 =>
                {
                    SA500OutputEntity outputEntity = new SA500OutputEntity(SA500);

                    switch (SA500.DataKubun)
                    {
                        case BESA500.DataKubunType.WhileRecordForKey2Code2:

                            // Key 2 header rows exist only in print output, as a "■" caption built
                            // from the key 2 code and names; Excel output omits them.
                            if (!isExcel)
                            {
                                //印刷プレビューでは表示させる
                                outputEntity.Key2Title = "■" + KomokuEdit.EditCode(condition.Key2, base.SysInfo, SA500.Key2Code, SA500.Key2Mei1, SA500.Key2Mei2); ;
                                outputTarget.Add(outputEntity);
                            }
                            break;

                        case BESA500.DataKubunType.DetailOfSokoAndKey1Code:

                            // In print, the item cell shows the edited code plus name when IsScd
                            // is set, else the name alone; in Excel the row goes out unchanged.
                            if (!isExcel)
                            {
                                outputEntity.SyohinCodeMei = condition.IsScd ?
                                    KomokuEdit.EditCode(KomokuID.SyohinCD, base.SysInfo, outputEntity.SyohinCode, outputEntity.SyohinMei)
                                    : outputEntity.SyohinMei;
                            }

                            outputTarget.Add(outputEntity);
                            break;

                        case BESA500.DataKubunType.ItemCD:

                            // ItemCD rows are labelled as out of ranking. Excel overwrites the
                            // item name, while print fills the combined cell, using EditJunigai
                            // sized by SyohinKeta when codes are shown.
                            if (isExcel)
                            {
                                outputEntity.SyohinMei = "順  位  外";
                            }
                            else
                            {
                                outputEntity.SyohinCodeMei = condition.IsScd ? KomokuEdit.EditJunigai(SysInfo.SyohinKeta) : "順  位  外";
                            }
                            outputTarget.Add(outputEntity);
                            break;

                        case BESA500.DataKubunType.KomokuGokei2:
                            // The key 2 total caption is derived from the Key2 item id by
                            // EditBunruiId.
                            outputEntity.Key2TotalCaption = KomokuEdit.EditBunruiId(condition.Key2, SysInfo, true);
                            outputTarget.Add(outputEntity);
                            break;

                        case BESA500.DataKubunType.KomokuGokei1:
                            // The key 1 total caption is derived from the Key1 item id in the same
                            // way.
                            outputEntity.Key1TotalCaption = KomokuEdit.EditBunruiId(condition.Key1, SysInfo, true);
                            outputTarget.Add(outputEntity);
                            break;

                        case BESA500.DataKubunType.KosetuRisritsuShokei:
                            // The fixed total caption is used when ZaikoKanri is On or warehouse
                            // grouping is off; otherwise the caption is built for SokoTanpo.
                            if (SysInfo.ZaikoKanri == RevOnOffType.On || !condition.IsSokoGoto)
                            {
                                outputEntity.SokoTotalCaption = "合        ";
                            }
                            else
                            {
                                outputEntity.SokoTotalCaption = KomokuEdit.EditBunruiId(KomokuID.SokoTanpo, SysInfo, true);
                            }
                            outputTarget.Add(outputEntity);
                            break;
                        default:
                            break;
                    }

                });
            }

            // All converted records are added in one call before the document is executed once;
            // the return is true only for an Ok status.
            engine.Document.AddRecords(outputTarget);
            return engine.ExecuteCurrentDocument().Status == BusinessStatus.Ok;
        }

        /// <summary>
        /// [アプリケーション依存実装]レイアウト定義情報を返却します。
        /// </summary>
        /// <returns>レイアウト定義情報</returns>
        protected override OutputDesignLayout GetOutputDesignLayout()
        {
            string layoutName;
            // These two layout names pair with the Table and Normal document classes through the
            // same tabular flag.
            if (base.OutputCondition.OtherOutputCondition.IsTabular)
            {
                layoutName = "TORMETO.Pelrinix.SA500.Table.OutputDesign";
            }
            else
            {
                layoutName = "TORMETO.Pelrinix.SA500.OutputDesign";
            }
            return new SA500LayoutEditor(base.CurrentCondition, base.OutputCondition.OtherOutputCondition.IsTabular, false).Edit(CallerId, layoutName);
        }

        /// <summary>
        /// [アプリケーション依存実装]レイアウト定義に色情報を適用します
        /// </summary>
        /// <param name="outputEngine">出力エンジン</param>
        protected override void SetColor(OutputEngine outputEngine)
        {
            // The ColorSetting indices follow the ColorItemName positions: 0 is ruled lines, 1
            // title, 2 detail, 4 alias and alias total, 5 per-key name and total, 6 warehouse name
            // and total, 8 negative values. Slots 3 and 7 are not read.
            outputEngine.DesignLayout.PenTypes["Line"].Color =
                base.OutputCondition.ColorSetting[0];
            //タイトル
            outputEngine.DesignLayout.ColorTypes["Title"].ForeColor =
                base.OutputCondition.ColorSetting[1];
            //明細
            outputEngine.DesignLayout.ColorTypes["Detail"].ForeColor =
                base.OutputCondition.ColorSetting[2];
            //別名/別計
            outputEngine.DesignLayout.ColorTypes["Betsu"].ForeColor =
                base.OutputCondition.ColorSetting[4];
            //毎名／毎計
            outputEngine.DesignLayout.ColorTypes["Goto"].ForeColor =
                base.OutputCondition.ColorSetting[5];
            //倉庫名／倉庫計
            outputEngine.DesignLayout.ColorTypes["Soko"].ForeColor =
                base.OutputCondition.ColorSetting[6];
            //マイナス値
            outputEngine.DesignLayout.ColorTypes["Minus"].ForeColor =
                base.OutputCondition.ColorSetting[8];
        }

        /// <summary>
        /// [アプリケーション依存実装]Excel用レイアウト定義情報を返却します。
        /// </summary>
        /// <returns>レイアウト定義情報</returns>
        protected override OutputDesignLayout GetOutputDesignLayoutExcel()
        {
            // Excel uses one fixed design whatever the tabular setting.
            return PelrinixOutputControllerBase.GetDesign(CallerId, "TORMETO.Pelrinix.SA500.ExcelDesign");
        }

        /// <summary>
        /// [アプリケーション依存実装]非表示対象の列名リストを返却します。
        /// </summary>
        /// <returns>非表示対象の列名リスト</returns>
        protected override List<string> GetInvisibleTypeList()
        {
            // Column names are collected in the order of the checks below. Example: Key1
            // TokuisakiCD, Key2 None and ZaikoKanri On start with ColKey1Mei2, the three key 2
            // columns and ColSokoCode and ColSokoMei, before the option checks add more.
            var invTypes = new List<string>();
            // Key 1 set to None hides code and both names. TantoshaCD hides nothing. Every other
            // key hides only its second name.
            switch (base.CurrentCondition.Key1)
            {
                case KomokuID.None:
                    invTypes.Add("ColKey1Code");
                    invTypes.Add("ColKey1Mei1");
                    invTypes.Add("ColKey1Mei2");
                    break;
                case KomokuID.TantoshaCD:
                    //担当者名はマスタから読み込まずに明細データを参照するのでMei2の項目なし
                    break;
                case KomokuID.KyotenCD:
                case KomokuID.TokuisakiCD:
                case KomokuID.TokuisakiHojoCD:
                default://支所CD/得意先CD
                    invTypes.Add("ColKey1Mei2");
                    break;

            }

            switch (base.CurrentCondition.Key2)
            {
                case KomokuID.None:
                    invTypes.Add("ColKey2Code");
                    invTypes.Add("ColKey2Mei1");
                    invTypes.Add("ColKey2Mei2");
                    break;
                case KomokuID.TantoshaCD:
                    //担当者名はマスタから読み込まずに明細データを参照するのでMei2の項目なし
                    break;
                default://支所CD/得意先CD
                    invTypes.Add("ColKey2Mei2");
                    break;
            }

            // With ZaikoKanri On, both warehouse columns are hidden whatever the condition says.
            if (base.SysInfo.ZaikoKanri == RevOnOffType.On)
            {
                invTypes.Add("ColSokoCode");
                invTypes.Add("ColSokoMei");
            }

            if (!base.CurrentCondition.IsScd)
            {
                invTypes.Add("ColSyohinCode");
            }


            if (!base.CurrentCondition.IsSyohinMei2)
            {
                invTypes.Add("ColSyohinMei2");
            }
            
            // 規格
            if (!base.CurrentCondition.IsKikaku)
            {
                invTypes.Add("ColKikakuKataban");
            }

            // 色
            if (!base.CurrentCondition.IsColor)
            {
                invTypes.Add("ColColor");
            }

            // 長さ
            if (!base.CurrentCondition.IsSize)
            {
                invTypes.Add("ColSize");
            }

            // The running total and its composition ratio are always hidden together.
            if (!base.CurrentCondition.IsRuikeiKingaku)
            {
                invTypes.Add("ColRuikeiKingaku");
                invTypes.Add("ColKoseiRitsuRuikeiKingaku");
            }

            // With ZaikoKanri On, only IsLocationNo decides. With it Off, location also needs
            // warehouse grouping, so IsSokoGoto false hides the column even when the location is
            // requested.
            if ((base.SysInfo.ZaikoKanri == RevOnOffType.Off && !base.CurrentCondition.IsSokoGoto)|| (!base.CurrentCondition.IsLocationNo))
            {
                invTypes.Add("ColLocationNo");
            }

            return invTypes;
        }

        /// <summary>
        /// [アプリケーション依存実装]電子帳簿保存のサマリ情報を作成します。
        /// </summary>
        protected override string MakeEDocSummary(BESA500Condition condition)
        {
            // The summary text is fixed and does not depend on the condition.
            return "在庫順位表";
        }

        /// <summary>
        /// SA500 在庫順位表特有の表示状態オブジェクトです。
        /// </summary>
        private class OutputWorkerState : PelrinixReportControllerBase<BESA500Condition>.OutputWorkerStateBase
        {
            /// <summary>
            /// 表示用ビュー
            /// </summary>
            public new ViewDocument ViewDocument
            {
                // The cast holds because the constructor always stores a ViewDocument.
                get { return (ViewDocument)base.ViewDocument; }
                set { base.ViewDocument = value; }
            }

            /// <summary>
            /// コンストラクタです。
            /// </summary>
            /// <param name="condition">出力対象条件クラス</param>
            /// <param name="outputCondition">出力条件定義体</param>
            public OutputWorkerState(BESA500Condition condition, OutputConditionEx outputCondition)
                : base(condition, outputCondition)
            {
                // Each new state starts with its own empty ViewDocument, whose Result
                // FindDisplayEntity reads after ReflectedViewDocument fills it.
                this.ViewDocument = new ViewDocument();
            }
        }




    }
}
