/*
 * Drives the C4300 report screen on top of PelrinixReportControllerBase. It loads and saves
 * account attributes and runs the calculation through CPC4300Factory proxies, narrows the
 * selectable keys and the stored conditions to the current SetupState, and turns the returned
 * BEC4300 rows into preview lists and output records. Load adjusts every stored condition after
 * the base load, and Closing zeros digit settings on all conditions except program key "C430001".
 * For preview, ReflectedViewDocument fills two lists on a ViewDocument from one result; for
 * output, ExecuteOutputHelper recalculates, converts rows to C4300OutputEntity and runs the
 * engine, cancelling it on failure or user cancel. Layout, colors and hidden columns are chosen
 * from CurrentCondition and the tabular option.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;
using TORMETO.UITools;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.Client.Report.C4300
{
    /// <summary>
    /// 得意先別仕入別売上仕入集計表のコントローラクラスです。
    /// </summary>
    internal class ReportController : PelrinixReportControllerBase<BEC4300Condition>
    {
        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ReportController(MainForm mainForm, System.ComponentModel.IContainer container)
            : base(mainForm, container)
        {
            // Both dialogs are built once, when the controller is built, and each is handed this
            // controller instance.
            this.m_ConditionDialog = new ConditionDialog(this);
            this.m_ItemSelectDialog = new ItemSelectDialog(this);
        }

        #endregion コンストラクタ

        #region オーバーライド

        /// <summary>
        /// The base load runs first, then AdjustCondition rewrites the loaded conditions to fit
        /// SetupState. The base result is returned unchanged, and the adjustment runs even when
        /// that result is false.
        /// </summary>
        public override bool Load()
        {
            // 全てのメソッドに共通する動作やユーザコントロールの初期化などの
            // 全てのメソッドを呼び出す前に行わなければならない処置をここに記述する

            bool ret = base.Load();
            this.AdjustCondition();

            return ret;
        }

        /// <summary>
        /// 科目属性の取得を行います。
        /// </summary>
        protected override BusinessEntityResult<List<BEAMC>> GetAMC()
        {
            // A new proxy is taken from CPC4300Factory on every call, and the attribute list comes
            // back wrapped with its status in the BusinessEntityResult.
            return CPC4300Factory.Create().LoadPelrinixApp(this.CallerId);
        }

        /// <summary>
        /// 科目属性の保存を行います。
        /// </summary>
        protected override void SaveAMC(List<BEAMC> amcList)
        {
            // Writes the given attribute list back through a fresh proxy, under the same CallerId
            // that GetAMC uses.
            CPC4300Factory.Create().SavePelrinixApp(this.CallerId, amcList);
        }

        protected override List<BEC4300Condition> CreateConditionList(List<BEAMC> amcCollection)
        {
            // The base builds one condition per report. The first one is treated as the main one,
            // and its six Torihikisaki and Syohin digit settings are copied onto every later
            // condition. First() throws InvalidOperationException if the base returns an empty
            // list, and a one-item list leaves the loop with nothing to do.
            List<BEC4300Condition> condisionList = base.CreateConditionList(amcCollection);
            var mainCondition = condisionList.First();
            var skipCondition = condisionList.Skip(1);
            // 得意先、商品の桁数を設定する(主帳票条件からコピー)
            foreach (var condition in skipCondition)
            {
                condition.TorihikisakiDisplayDigits = mainCondition.TorihikisakiDisplayDigits;
                condition.TorihikisakiWidthDigits = mainCondition.TorihikisakiWidthDigits;
                condition.SyohinMeiDisplayDigits = mainCondition.SyohinMeiDisplayDigits;
                condition.SyohinInfoWidthDigits = mainCondition.SyohinInfoWidthDigits;
                condition.SyohinMei2DisplayDigits = mainCondition.SyohinMei2DisplayDigits;
                condition.KikakuKatabanDisplayDigits = mainCondition.KikakuKatabanDisplayDigits;
            }

            return condisionList;
        }

        public override bool Closing()
        {
            // Every condition whose ProgramKey is not "C430001" has its six digit settings zeroed
            // before base.Closing runs, so whatever the base does with the collection afterwards
            // sees zeros there. CreateConditionList is where these values are copied in from the
            // first condition.
            var targets = ConditionCollection
                .Where(condition => condition.ProgramKey != "C430001")
                .ToList();
            // C430001以外の帳票条件の得意先、商品の桁数をクリアしておく
            foreach (var condition in targets)
            {
                condition.TorihikisakiDisplayDigits = 0;
                condition.TorihikisakiWidthDigits = 0;
                condition.SyohinMeiDisplayDigits = 0;
                condition.SyohinInfoWidthDigits = 0;
                condition.SyohinMei2DisplayDigits = 0;
                condition.KikakuKatabanDisplayDigits = 0;
            }

            return base.Closing();
        }

        /// <summary>
        /// 表示データ生成
        /// </summary>
        public List<BEC4300> CreateDisplayData(List<BEC4300> beC4300Collection)
        {
            // The filtered list is built from Clone() results rather than from the passed
            // entities. The objects put into C4300Result by ReflectedViewDocument are therefore
            // not the same instances put into ReportResult from the same source list.
            List<BEC4300> cloneCollection = new List<BEC4300>();
            beC4300Collection.ForEach(entity =>
                {
                    cloneCollection.Add(entity.Clone());
                });

            return this.GetDisplayCollection(cloneCollection);
        }

        /// <summary>
        /// 表示リスト作成
        /// </summary>
        private List<BEC4300> GetDisplayCollection(List<BEC4300> targetCollection)
        {
            // Only Key2_Code and DetailData rows are kept, and every other DataKubun, headers
            // included, is dropped. When Key3 is SyohinKey, each detail row is followed by up to
            // two extra rows that copy HeaderId and Key1Code: OtherData1 carries SyohinMei2, and
            // OtherData2 carries KikakuKataban, Color and Size.
            List<BEC4300> resultCollection = new List<BEC4300>();
            BEC4300 beDisplay = new BEC4300();
            targetCollection.ForEach(beC4300 =>
            {
                beDisplay = beC4300;
                switch (beC4300.DataKubun)
                {
                    //キー２
                    case BEC4300.DataKubunType.Key2_Code:
                        resultCollection.Add(beDisplay);
                        break;
                    case BEC4300.DataKubunType.DetailData:
                        resultCollection.Add(beDisplay);
                        // Example: with Key3 SyohinKey, IsSyohinMei2 on, and only IsColor on among
                        // the Kikaku, Color and Size flags, one detail row yields three rows: the
                        // detail, an OtherData1 row and an OtherData2 row. With Key3 anything
                        // other than SyohinKey it yields only the detail row.
                        if (CurrentCondition.Key3 == KomokuID.SyohinKey)
                        {
                            if (CurrentCondition.IsSyohinMei2)
                            {
                                beDisplay = new BEC4300()
                                {
                                    HeaderId = beC4300.HeaderId,
                                    Key1Code = beC4300.Key1Code,
                                    SyohinMei2 = beC4300.DataKubun == BEC4300.DataKubunType.DetailData ? beC4300.SyohinMei2 : "",
                                    DataKubun = BEC4300.DataKubunType.OtherData1
                                };
                                resultCollection.Add(beDisplay);
                            }
                            if (CurrentCondition.IsKikaku || CurrentCondition.IsColor || CurrentCondition.IsSize)
                            {
                                beDisplay = new BEC4300()
                                {
                                    HeaderId = beC4300.HeaderId,
                                    Key1Code = beC4300.Key1Code,
                                    KikakuKataban = beC4300.DataKubun == BEC4300.DataKubunType.DetailData ? beC4300.KikakuKataban : "",
                                    Color = beC4300.DataKubun == BEC4300.DataKubunType.DetailData ? beC4300.Color : "",
                                    Size = beC4300.DataKubun == BEC4300.DataKubunType.DetailData ? beC4300.Size : "",
                                    DataKubun = BEC4300.DataKubunType.OtherData2
                                };
                                resultCollection.Add(beDisplay);
                            }
                        }
                        break;
                    default:
                        break;
                }
            });
            return resultCollection;
        }

        protected override List<KomokuItem> GetKomokuColumnList()
        {
            // Ten fixed column names are returned in this order, whatever the condition or
            // SetupState.
            return new List<KomokuItem>() {
                new KomokuItem("TreeView")
                , new KomokuItem("TokuisakiKey")
                , new KomokuItem("ShiresakiKey")
                , new KomokuItem("SyohinKey")
                , new KomokuItem("Hizuke")
                , new KomokuItem("TaniKubun")
                , new KomokuItem("Suryo")
                , new KomokuItem("Tani")
                , new KomokuItem("Tanka")
                , new KomokuItem("DisplayZeikomiKubun")
            };
        }

        /// <summary>
        /// キー１に指定できるIDのリストを取得する
        /// </summary>
        /// <returns></returns>
        protected override List<KomokuID> GetKey1IDList()
        {
            // The Key1 choices are chosen by SetupState, and any state other than the three
            // handled falls through to an empty list.
            switch (this.SysInfo.SetupState)
            {
                case SetupState.Both:
                    return this.GetKey1IDListBoth();

                case SetupState.KanOnly:
                    return this.GetKey1IDListKanOnly();

                case SetupState.PelrinixOnly:
                    return this.GetKey1IDListPelrinixOnly();
            }
            return new List<KomokuID>();
        }

        /// <summary>
        /// 基幹画面のみ：キー１に指定できるIDのリストを取得する
        /// </summary>
        /// <returns></returns>
        private List<KomokuID> GetKey1IDListPelrinixOnly()
        {
            // This is the Both list minus every Shiresaki entry. AdjustCondition resets a stored
            // Shiresaki-group Key1 to None under this state.
            return new List<KomokuID>(){
                    KomokuID.None,
                    KomokuID.Tokuisaki,
                    KomokuID.SyohinKey,
                    KomokuID.ExtraKey,
                    KomokuID.ExtraKey2,
                    KomokuID.Tantosya,
                    KomokuID.TokuisakiName1,
                    KomokuID.TokuisakiName2,
                    KomokuID.TokuisakiName3,
                    KomokuID.TokuisakiName4,
                    KomokuID.TokuisakiName5,
                    KomokuID.SyohinKubun1,
                    KomokuID.SyohinKubun2,
                    KomokuID.SyohinKubun3,
                    KomokuID.SyohinKubun4,
                    KomokuID.SyohinKubun5
                };
        }

        /// <summary>
        ///  管理画面のみ：キー１に指定できるIDのリストを取得する
        /// </summary>
        /// <returns></returns>
        private List<KomokuID> GetKey1IDListKanOnly()
        {
            // This is the Both list minus every Tokuisaki entry. AdjustCondition resets a stored
            // Tokuisaki-group Key1 to None under this state.
            return new List<KomokuID>(){
                    KomokuID.None,
                    KomokuID.Shiresaki,
                    KomokuID.SyohinKey,
                    KomokuID.ExtraKey,
                    KomokuID.ExtraKey2,
                    KomokuID.Tantosya,
                    KomokuID.ShiresakiName1,
                    KomokuID.ShiresakiName2,
                    KomokuID.ShiresakiName3,
                    KomokuID.ShiresakiName4,
                    KomokuID.ShiresakiName5,
                    KomokuID.SyohinKubun1,
                    KomokuID.SyohinKubun2,
                    KomokuID.SyohinKubun3,
                    KomokuID.SyohinKubun4,
                    KomokuID.SyohinKubun5
                };
        }

        /// <summary>
        /// 基幹・管理画面：キー１に指定できるIDのリストを取得する
        /// </summary>
        /// <returns></returns>
        private List<KomokuID> GetKey1IDListBoth()
        {
            // The union of the other two Key1 lists: 22 IDs, holding both the Tokuisaki and the
            // Shiresaki groups.
            return new List<KomokuID>(){
                    KomokuID.None,
                    KomokuID.Tokuisaki,
                    KomokuID.Shiresaki,
                    KomokuID.SyohinKey,
                    KomokuID.ExtraKey,
                    KomokuID.ExtraKey2,
                    KomokuID.Tantosya,
                    KomokuID.TokuisakiName1,
                    KomokuID.TokuisakiName2,
                    KomokuID.TokuisakiName3,
                    KomokuID.TokuisakiName4,
                    KomokuID.TokuisakiName5,
                    KomokuID.ShiresakiName1,
                    KomokuID.ShiresakiName2,
                    KomokuID.ShiresakiName3,
                    KomokuID.ShiresakiName4,
                    KomokuID.ShiresakiName5,
                    KomokuID.SyohinKubun1,
                    KomokuID.SyohinKubun2,
                    KomokuID.SyohinKubun3,
                    KomokuID.SyohinKubun4,
                    KomokuID.SyohinKubun5
                };
        }

        /// <summary>
        /// キー２に指定できるIDのリストを取得する
        /// </summary>
        /// <returns></returns>
        protected override List<KomokuID> GetKey2IDList()
        {
            // The same SetupState dispatch as GetKey1IDList, and unknown states also give an empty
            // list here.
            switch (this.SysInfo.SetupState)
            {
                case SetupState.Both:
                    return this.GetKey2IDListBoth();

                case SetupState.KanOnly:
                    return this.GetKey2IDListKanOnly();

                case SetupState.PelrinixOnly:
                    return this.GetKey2IDListPelrinixOnly();
            }
            return new List<KomokuID>();
        }

        /// <summary>
        /// 基幹画面のみ：キー２に指定できるIDのリストを取得
        /// </summary>
        /// <returns></returns>
        private List<KomokuID> GetKey2IDListPelrinixOnly()
        {
            // Key2 here is limited to Tokuisaki or SyohinKey. AdjustCondition maps a stored
            // Shiresaki-group Key2 to Tokuisaki so that it stays inside this list.
            return new List<KomokuID>(){
                    KomokuID.Tokuisaki,
                    KomokuID.SyohinKey
                    };
        }

        /// <summary>
        /// 管理画面のみ：キー２に指定できるIDのリストを取得
        /// </summary>
        /// <returns></returns>
        private List<KomokuID> GetKey2IDListKanOnly()
        {
            // The mirror of the PelrinixOnly list. AdjustCondition maps a stored Tokuisaki-group
            // Key2 to Shiresaki.
            return new List<KomokuID>(){
                    KomokuID.Shiresaki,
                    KomokuID.SyohinKey
                    };
        }

        /// <summary>
        /// 基幹・管理画面：キー２に指定できるIDのリストを取得
        /// </summary>
        /// <returns></returns>
        private List<KomokuID> GetKey2IDListBoth()
        {
            // GetKey3 works on these three Key2 values. Tokuisaki or Shiresaki selects SyohinKey
            // as Key3, and SyohinKey selects Tokuisaki or Shiresaki by DenpyoTarget.
            return new List<KomokuID>(){
                    KomokuID.Tokuisaki,
                    KomokuID.Shiresaki,
                    KomokuID.SyohinKey
                    };
        }

        /// <summary>
        /// 出力範囲に指定できるIDのリストを取得する
        /// </summary>
        /// <returns></returns>
        protected override List<KomokuID> GetOutputRangeIDList()
        {
            // The same SetupState dispatch, and an unknown state gives an empty list.
            switch (this.SysInfo.SetupState)
            {
                case SetupState.Both:
                    return this.GetOutputRangeIDListBoth();

                case SetupState.KanOnly:
                    return this.GetOutputRangeIDListKan();

                case SetupState.PelrinixOnly:
                    return this.GetOutputRangeIDListPelrinix();
            }
            return new List<KomokuID>();
        }

        /// <summary>
        /// 基幹画面のみ：出力範囲に指定できるIDのリストを取得する
        /// </summary>
        /// <returns></returns>
        private List<KomokuID> GetOutputRangeIDListPelrinix()
        {
            // Unlike the Key1 lists, the range choices leave out ExtraKey and keep only ExtraKey2.
            return new List<KomokuID>(){
                    KomokuID.None,
                    KomokuID.Tokuisaki,
                    KomokuID.SyohinKey,
                    KomokuID.ExtraKey2,
                    KomokuID.Tantosya,
                    KomokuID.TokuisakiName1,
                    KomokuID.TokuisakiName2,
                    KomokuID.TokuisakiName3,
                    KomokuID.TokuisakiName4,
                    KomokuID.TokuisakiName5,
                    KomokuID.SyohinKubun1,
                    KomokuID.SyohinKubun2,
                    KomokuID.SyohinKubun3,
                    KomokuID.SyohinKubun4,
                    KomokuID.SyohinKubun5
                };
        }

        /// <summary>
        /// 管理画面のみ：出力範囲に指定できるIDのリストを取得する
        /// </summary>
        /// <returns></returns>
        private List<KomokuID> GetOutputRangeIDListKan()
        {
            // The Shiresaki-side range set. Under KanOnly, AdjustCondition clears any stored Hani1
            // to Hani3 from the Tokuisaki group, together with its From and To values.
            return new List<KomokuID>(){
                    KomokuID.None,
                    KomokuID.Shiresaki,
                    KomokuID.SyohinKey,
                    KomokuID.ExtraKey2,
                    KomokuID.Tantosya,
                    KomokuID.ShiresakiName1,
                    KomokuID.ShiresakiName2,
                    KomokuID.ShiresakiName3,
                    KomokuID.ShiresakiName4,
                    KomokuID.ShiresakiName5,
                    KomokuID.SyohinKubun1,
                    KomokuID.SyohinKubun2,
                    KomokuID.SyohinKubun3,
                    KomokuID.SyohinKubun4,
                    KomokuID.SyohinKubun5
                };
        }

        /// <summary>
        /// 基幹・管理画面：出力範囲に指定できるIDのリストを取得する
        /// </summary>
        /// <returns></returns>
        private List<KomokuID> GetOutputRangeIDListBoth()
        {
            // 21 IDs: the Key1 Both list without ExtraKey.
            return new List<KomokuID>(){
                    KomokuID.None,
                    KomokuID.Tokuisaki,
                    KomokuID.Shiresaki,
                    KomokuID.SyohinKey,
                    KomokuID.ExtraKey2,
                    KomokuID.Tantosya,
                    KomokuID.TokuisakiName1,
                    KomokuID.TokuisakiName2,
                    KomokuID.TokuisakiName3,
                    KomokuID.TokuisakiName4,
                    KomokuID.TokuisakiName5,
                    KomokuID.ShiresakiName1,
                    KomokuID.ShiresakiName2,
                    KomokuID.ShiresakiName3,
                    KomokuID.ShiresakiName4,
                    KomokuID.ShiresakiName5,
                    KomokuID.SyohinKubun1,
                    KomokuID.SyohinKubun2,
                    KomokuID.SyohinKubun3,
                    KomokuID.SyohinKubun4,
                    KomokuID.SyohinKubun5
                };
        }

        protected override PelrinixReportControllerBase<BEC4300Condition>.OutputWorkerStateBase CreateDisplayViewState(BEC4300Condition condition, OutputConditionEx outputCondition)
        {
            // The nested OutputWorkerState creates a ViewDocument as its view document, which
            // ReflectedViewDocument later casts the view back to.
            return new OutputWorkerState(condition, outputCondition);
        }

        /// <summary>
        /// 出力用のデータを取得する
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        protected override BusinessResult CalculateOutput(BEC4300Condition condition)
        {
            // This is the same proxy call that OutputHelper makes, and both pass CallerId and the
            // condition unchanged.
            return CPC4300Factory.Create().CalculateOutput(this.CallerId, condition);
        }

        /// <summary>
        /// プレビュー用
        /// </summary>
        /// <param name="view"></param>
        /// <param name="resultBase"></param>
        /// <param name="state"></param>
        protected override void ReflectedViewDocument(IViewDocument view, BusinessResult resultBase, object state)
        {
            var businessReport = resultBase as BusinessEntityResult<List<BEC4300>>;
            var viewDocument = (ViewDocument)view;

            // Both lists are cleared first, so a repeated preview does not append to the previous
            // result. When Target is null they stay empty.
            viewDocument.ReportResult.Clear();
            viewDocument.C4300Result.Clear();
            if (businessReport.Target != null)
            {
                // Both lists come from the same Target. ReportResult keeps every row with the
                // SyohinKey sub-rows inserted, while C4300Result holds the filtered clone list
                // from CreateDisplayData.
                viewDocument.ReportResult.AddRange(CreateKikakuSyohinMei2Data(businessReport.Target));
                viewDocument.C4300Result.AddRange(CreateDisplayData(businessReport.Target));
            }
        }

        /// <summary>
        /// 表示リスト作成
        /// </summary>
        private List<BEC4300> CreateKikakuSyohinMei2Data(List<BEC4300> beC4300Collection)
        {
            // Unlike GetDisplayCollection, every input row is kept in its order, headers included.
            // Sub-rows are inserted after a detail row only when Key3 is SyohinKey. Example:
            // [Header, Key2_Code, Detail] with IsSyohinMei2 on and no Kikaku, Color or Size flag
            // gives [Header, Key2_Code, Detail, OtherData1].
            List<BEC4300> target = new List<BEC4300>();
            BEC4300 beDisplay = new BEC4300();

            //初期値内コピーすると1件目２件目以降で不具合あり
            var condition = this.CurrentCondition;
            beC4300Collection.ForEach(beC4300 =>
            {
                beDisplay = beC4300;
                target.Add(beDisplay);
                if (
                        (beC4300.DataKubun == BEC4300.DataKubunType.DetailData)
                        &&
                        condition.Key3 == KomokuID.SyohinKey
                    )
                {
                    if (condition.IsSyohinMei2)
                    {
                        beDisplay = new BEC4300()
                        {
                            Key1Code = beC4300.Key1Code,
                            SyohinMei2 = beC4300.DataKubun == BEC4300.DataKubunType.DetailData ? beC4300.SyohinMei2 : "",
                            DataKubun = BEC4300.DataKubunType.OtherData1
                        };
                        target.Add(beDisplay);
                    }
                    if (condition.IsKikaku || condition.IsColor || condition.IsSize)
                    {
                        beDisplay = new BEC4300()
                        {
                            Key1Code = beC4300.Key1Code,
                            KikakuKataban = beC4300.DataKubun == BEC4300.DataKubunType.DetailData ? beC4300.KikakuKataban : "",
                            Color = beC4300.DataKubun == BEC4300.DataKubunType.DetailData ? beC4300.Color : "",
                            Size = beC4300.DataKubun == BEC4300.DataKubunType.DetailData ? beC4300.Size : "",
                            DataKubun = BEC4300.DataKubunType.OtherData2
                        };
                        target.Add(beDisplay);
                    }
                }
            });

            return target;
        }

        /// <summary>
        /// 出力共通部
        /// </summary>
        protected override void ExecuteOutputHelper(WaitContext context, PelrinixReportControllerBase<BEC4300Condition>.OutputWorkerStateBase workerState, OutputEngine outputEngine)
        {
            // Whenever the helper returns false, whether from a user cancel, a non-Ok calculation
            // or a failed document run, the engine is flagged to cancel.
            if (!OutputHelper(context, (OutputWorkerState)workerState, outputEngine, this.AddEntityList))
            {
                outputEngine.Cancel = true;
            }
        }

        /// <summary>
        /// 出力共通部
        /// </summary>
        private bool OutputHelper<T>(WaitContext context,
            OutputWorkerState state,
            T engine,
            Func<T, List<BEC4300>, bool> addC4300List)
        {
            // Cancel is checked before the server call, right after it and at the end, so a cancel
            // during the call stops the run before any records are added.
            var Condition = state.Condition;
            var OutputCondition = state.OutputCondition;

            if (context.Cancel) return false;

            var calcResult = CPC4300Factory.Create().CalculateOutput(this.CallerId, Condition);
            if (context.Cancel) return false;

            // The progress maximum is set to the number of returned rows. A non-Ok result is kept
            // in state.ErrorInfo and ends the run with false.
            if (calcResult.Status == BusinessStatus.Ok)
            {
                context.MaximumProgressValue = calcResult.Target.Count;
                OutputEngine outputEngine = state.OutputEngine;
                // The delegate adds the records and runs the document; from ExecuteOutputHelper it
                // is AddEntityList. A false result from it is passed straight back.
                if (!addC4300List(engine, calcResult.Target))
                {
                    return false;
                }
            }
            else
            {
                state.ErrorInfo = calcResult;
                return false;
            }
            if (context.Cancel) return false;
            return true;
        }

        /// <summary>
        /// エンティティリストをAddしてReport実行
        /// </summary>
        private bool AddEntityList(TORMETO.OutputTools.OutputEngine engine, List<BEC4300> addList)
        {
            List<C4300OutputEntity> outputTarget = new List<C4300OutputEntity>();
            // The condition is read as element 0 of the document header, so the header must
            // already hold the BEC4300Condition list. Excel output leaves out the Key2 titles and
            // the Key3 name editing.
            var condition = ((List<BEC4300Condition>)engine.Document.Header)[0];
            var isExcel = engine.DocumentHeader.OutputType == OutputType.Excel;
            // 科目２名称
            C4300OutputEntity Key2Title = null;
            var isKey2Mei = false;
            if (addList != null)
            {
                // Non-Excel example: rows [Header, Key2_Code A, Detail 1, Detail 2, Key2_Code B,
                // Detail 3] become [title A, 1, 2, title B, 3], where each title is "■" plus the
                // edited Key2 code and names. For Excel the same rows become [1, 2, 3].
                addList.ForEach(c4300 =>
                {
                    var outputEntity = new C4300OutputEntity(c4300);

                    switch (outputEntity.DataKubun)
                    {
                        //キー２
                        case BEC4300.DataKubunType.Key2_Code:
                            // isKey2Mei marks a pending title, which is written once before the
                            // next detail row and then cleared. A Key2 row with no detail rows
                            // after it is overwritten by the title of the following Key2 row.
                            if (!isExcel)
                            {
                                Key2Title = new C4300OutputEntity(c4300);
                                Key2Title.Key2Title = "■"
                                    + KomokuEdit.EditCode(condition.Key2, this.SysInfo, outputEntity.Key2Code, outputEntity.Key2Mei1,
                                        outputEntity.Key2Mei2);
                            }
                            isKey2Mei = true;
                            break;
                        //キー3
                        case BEC4300.DataKubunType.DetailData:
                            if (!isExcel)
                            {
                                // For non-Excel output, Key3 columns are reformatted in place on
                                // the output entity before it is added.
                                EditKey3CodeMei(outputEntity, condition);
                            }
                            if (isKey2Mei && Key2Title != null && !isExcel)
                            {
                                outputTarget.Add(Key2Title);
                                isKey2Mei = false;
                            }
                            outputTarget.Add(outputEntity);
                            break;
                        //見出し行
						case BEC4300.DataKubunType.Header:
						default:
                            break;
                    }
                });
            }
            // Records are added even when the list is empty or addList is null. The method returns
            // true only when the document run reports Ok.
            engine.Document.AddRecords(outputTarget);
            return engine.ExecuteCurrentDocument().Status == BusinessStatus.Ok;
        }

        /// <summary>
        /// キー３コード名称編集
        /// </summary>
        private void EditKey3CodeMei(C4300OutputEntity outputEntity, BEC4300Condition condition)
        {
            // For Tokuisaki and Shiresaki, GetKey3CodeMei1 combines the code with the first name.
            // The second name is indented by the code digits plus 6 spaces, and both values pass
            // through GetSubString(…, 0, 55). Example: TokuisakiKeta 6 gives 12 leading spaces
            // before Key3Mei2.
            if (condition.Key3 == KomokuID.Tokuisaki)
            {
                outputEntity.Key3CodeMei1 =
                    StringTool.GetSubString(GetKey3CodeMei1(condition, outputEntity), 0, 55);
                outputEntity.Key3Mei2 =
                    StringTool.GetSubString(new String(' ', condition.SysInfo.TokuisakiKeta + 2 + 4) + outputEntity.Key3Mei2, 0, 55);
            }
            else if (condition.Key3 == KomokuID.Shiresaki)
            {
                outputEntity.Key3CodeMei1 =
                    StringTool.GetSubString(GetKey3CodeMei1(condition, outputEntity), 0, 55);
                outputEntity.Key3Mei2 =
                    StringTool.GetSubString(new String(' ', condition.SysInfo.ShireKeta + 2 + 4) + outputEntity.Key3Mei2, 0, 55);
            }
            else if (condition.IsScd)
            {
                // This branch is reached only when Key3 is neither Tokuisaki nor Shiresaki, so
                // GetKey3CodeMei1 throws unless Key3 is SyohinKey. The length passed here is 51.
                outputEntity.Key3CodeMei1 =
                    StringTool.GetSubString(GetKey3CodeMei1(condition, outputEntity), 0, 51);
            }
            else
            {
                // Without IsScd, only the first name goes into Key3CodeMei1, and the code is not
                // included.
                outputEntity.Key3CodeMei1 = outputEntity.Key3Mei1;
            }
        }

        /// <summary>
        /// EditCode formats the code and first name for Tokuisaki, Shiresaki or SyohinKey. Any
        /// other Key3 throws TormetoArgumentException, and callers do not catch it.
        /// </summary>
        private static string GetKey3CodeMei1(BEC4300Condition beCondition, BEC4300 dataRow)
        {
            // データ行のテキスト取得
            string retStr = string.Empty;
            switch (beCondition.Key3)
            {
                case KomokuID.Tokuisaki:
                case KomokuID.Shiresaki:
                case KomokuID.SyohinKey:
                    retStr = TORMETO.Pelrinix.ClTools.KomokuEdit.EditCode(beCondition.Key3, beCondition.SysInfo,
                        dataRow.Key3Code, dataRow.Key3Mei1);
                    break;
                default:
                    throw new TormetoArgumentException("別集計に得意先、仕入先、商品以外が設定されています。");
            }
            return retStr;
        }

        #endregion オーバーライド


        /// <summary>
        /// Per-run worker state carrying the condition and output condition. It creates a
        /// ViewDocument, so the typed ViewDocument property can cast the base value.
        /// </summary>
        private class OutputWorkerState : PelrinixReportControllerBase<BEC4300Condition>.OutputWorkerStateBase
        {
            public ViewDocument ViewDocument
            {
                get { return (ViewDocument)base.ViewDocument; }
                set { base.ViewDocument = value; }
            }
            public OutputWorkerState(BEC4300Condition condition, OutputConditionEx outputCondition) :
                base(condition, outputCondition)
            {
            }

            protected override IViewDocument CreateViewDocument()
            {
                return new ViewDocument();
            }
        }
        protected override OutputDocument GetOutputDocument(OutputConditionEx OutputCondition)
        {
            // The choice reads IsTabular from the controller's OutputCondition field, and the
            // tabular case gets the table document class.
            if (this.OutputCondition.OtherOutputCondition.IsTabular)
            {
                return new ReportOutputDocumentTable();
            }
            else
            {
                return new ReportOutputDocument();
            }
        }

        /// <summary>
        /// Sixteen comma-separated slots, where empty names mark unused slots. SetColor reads the
        /// named ones by position: 0 line, 1 title, 2 detail, 4 Key2, 5 Key1 and 8 minus values.
        /// </summary>
        public override string ColorItemName
        {
            get
            {
                return "罫線,タイトル行,明細行,,別名,毎名,,,マイナス値,,,,,,,";
            }
        }
        protected override void SetOutputCondition(OutputConditionEx OutputCondition)
        {
            this.OutputCondition.TextFileVisible = false;
        }
        protected override TORMETO.OutputTools.OutputDesignLayout GetOutputDesignLayout()
        {
            string designName;
            PelrinixReportLayoutEditor editor;
            // Key2 Tokuisaki or Shiresaki, which puts SyohinKey in Key3, selects the Syohin
            // designs with LayoutEditorC4300Syohin. Key2 SyohinKey selects the Tokui designs with
            // LayoutEditorC4300Torihiki.
            if (this.CurrentCondition.Key2 != KomokuID.SyohinKey)
            {
                if (this.OutputCondition.OtherOutputCondition.IsTabular)
                {
                    designName = "TORMETO.Pelrinix.C4300.SyohinTable.OutputDesign";
                    // The tabular variants take the condition at index TitleNo of
                    // ConditionCollection rather than CurrentCondition.
                    editor = new LayoutEditorC4300Syohin(this.ConditionCollection[(int)this.TitleNo], this.OutputCondition, false);
                }
                else
                {
                    designName = "TORMETO.Pelrinix.C4300.Syohin.OutputDesign";
                    editor = new LayoutEditorC4300Syohin(this.CurrentCondition, this.OutputCondition, false);
                }
            }
            else
            {
                if (this.OutputCondition.OtherOutputCondition.IsTabular)
                {
                    designName = "TORMETO.Pelrinix.C4300.TokuiTable.OutputDesign";
                    editor = new LayoutEditorC4300Torihiki(this.ConditionCollection[(int)this.TitleNo]);
                }
                else
                {
                    designName = "TORMETO.Pelrinix.C4300.Tokui.OutputDesign";
                    editor = new LayoutEditorC4300Torihiki(this.CurrentCondition);
                }
            }
            return editor.Edit(this.CallerId, designName);
        }

        protected override void SetColor(TORMETO.OutputTools.OutputEngine outputEngine)
        {
            // Each ColorSetting index matches a named slot in ColorItemName. The empty slots 3, 6,
            // 7 and 9 to 15 are not read.
            outputEngine.DesignLayout.PenTypes["Line"].Color = this.OutputCondition.ColorSetting[0];
            outputEngine.DesignLayout.ColorTypes["Title"].ForeColor = this.OutputCondition.ColorSetting[1];
            outputEngine.DesignLayout.ColorTypes["Detail"].ForeColor = this.OutputCondition.ColorSetting[2];
            outputEngine.DesignLayout.ColorTypes["Key2"].ForeColor = this.OutputCondition.ColorSetting[4];
            outputEngine.DesignLayout.ColorTypes["Key1"].ForeColor = this.OutputCondition.ColorSetting[5];
            outputEngine.DesignLayout.ColorTypes["Minus"].ForeColor = this.OutputCondition.ColorSetting[8];
        }

        protected override TORMETO.OutputTools.OutputDesignLayout GetOutputDesignLayoutExcel()
        {
            // Excel output uses one fixed design for every key combination.
            return PelrinixOutputControllerBase.GetDesign(CallerId, "TORMETO.Pelrinix.C4300.ExcelDesign");
        }

        protected override List<string> GetInvisibleTypeList()
        {
            // Collects the names of columns to hide. Example: Key1 None, Key2 Tokuisaki, Key3
            // SyohinKey, IsScd off, and only IsSyohinMei2 and IsTaniKubun on gives ColKey1Code,
            // ColKey1Mei1, ColKey1Mei2, ColKey3Mei2, ColKey3Code, ColKikakuKataban, ColColor and
            // ColSize.
            List<string> invisibleList = new List<string>();

            // キー１
            if (CurrentCondition.Key1 == KomokuID.Tokuisaki 
                || CurrentCondition.Key1 == KomokuID.Shiresaki
                || CurrentCondition.Key1 == KomokuID.SyohinKey)
            {
                // When Key1 is Tokuisaki, Shiresaki or SyohinKey, the Key2 code and name columns
                // are hidden. For any other Key1 the Key1 second name is hidden, and None also
                // hides the Key1 code and first name.
                invisibleList.AddRange(new string[] {"ColKey2Code", "ColKey2Mei1", "ColKey2Mei2" });
            }
            else
            {
                if (CurrentCondition.Key1 == KomokuID.None)
                {
                    invisibleList.AddRange(new string[] { "ColKey1Code", "ColKey1Mei1" });
                }
                invisibleList.Add("ColKey1Mei2");
            }

            // キー３
            if (CurrentCondition.Key2 != KomokuID.SyohinKey)
            {
                invisibleList.Add("ColKey3Mei2");
            }
            else
            {
                invisibleList.AddRange(new string[] { "ColKey1Mei2", "ColKey2Mei2" });
            }

            // The Key3 code column shows for SyohinKey only with IsScd on. The four product detail
            // columns each need Key3 SyohinKey and their own flag.
            if (CurrentCondition.Key3 == KomokuID.SyohinKey && CurrentCondition.IsScd == false)
            {
                invisibleList.Add("ColKey3Code");
            }

            if (CurrentCondition.Key3 != KomokuID.SyohinKey
                || CurrentCondition.IsSyohinMei2 == false)
            {
                invisibleList.Add("ColSyohinMei2");
            }

            if (CurrentCondition.Key3 != KomokuID.SyohinKey
                || CurrentCondition.IsKikaku == false)
            {
                invisibleList.Add("ColKikakuKataban");
            }

            if (CurrentCondition.Key3 != KomokuID.SyohinKey
                || CurrentCondition.IsColor == false)
            {
                invisibleList.Add("ColColor");
            }

            if (CurrentCondition.Key3 != KomokuID.SyohinKey
                || CurrentCondition.IsSize == false)
            {
                invisibleList.Add("ColSize");
            }

            if (CurrentCondition.IsTaniKubun == false)
            {
                invisibleList.Add("ColTaniKubun");
            }

            return invisibleList;
        }

        /// <summary>
        /// 科目３取得処理
        /// </summary>
        internal KomokuID GetKey3(KomokuID key2, DenpyoTarget denpyo)
        {

            // 科目２属性判定
            if (key2 == KomokuID.Tokuisaki || key2 == KomokuID.Shiresaki)
            {
                // Key2 Tokuisaki or Shiresaki gives SyohinKey as Key3. Otherwise the result
                // follows DenpyoTarget: UriageOnly gives Tokuisaki, and any other value gives
                // Shiresaki.
                return KomokuID.SyohinKey;
            }
            else if (denpyo == DenpyoTarget.UriageOnly)
            {
                return KomokuID.Tokuisaki;
            }
            else
            {
                return KomokuID.Shiresaki;
            }

        }

        private void AdjustCondition()
        {
            // Rewrites every stored condition so that no Key1, Key2 or range uses the group left
            // out of the current SetupState. KanOnly removes the Tokuisaki group and PelrinixOnly
            // removes the Shiresaki group, while Both and any other state leave conditions
            // untouched.
            var tokuiList = new List<KomokuID>()
            { 
                KomokuID.Tokuisaki, KomokuID.TokuisakiName1, KomokuID.TokuisakiName2,
                KomokuID.TokuisakiName3, KomokuID.TokuisakiName4, KomokuID.TokuisakiName5
            };
            var shireList = new List<KomokuID>()
            { 
                KomokuID.Shiresaki, KomokuID.ShiresakiName1, KomokuID.ShiresakiName2,
                KomokuID.ShiresakiName3, KomokuID.ShiresakiName4, KomokuID.ShiresakiName5
            };

            this.ConditionCollection.ForEach(condition =>
            {
                switch (this.SysInfo.SetupState)
                {
                    // 管理画面のみ
                    case SetupState.KanOnly:
                        if (tokuiList.Contains(condition.Key1))
                        {
                            // Key1 falls back to None and Key2 to Shiresaki, keeping it inside
                            // GetKey2IDListKanOnly. A cleared range also loses its From and To
                            // text.
                            condition.Key1 = KomokuID.None;
                        }
                        if (tokuiList.Contains(condition.Key2))
                        {
                            condition.Key2 = KomokuID.Shiresaki;
                        }
                        if (tokuiList.Contains(condition.Hani1))
                        {
                            condition.Hani1 = KomokuID.None;
                            condition.Hani1From = string.Empty;
                            condition.Hani1To = string.Empty;
                        }
                        if (tokuiList.Contains(condition.Hani2))
                        {
                            condition.Hani2 = KomokuID.None;
                            condition.Hani2From = string.Empty;
                            condition.Hani2To = string.Empty;
                        }
                        if (tokuiList.Contains(condition.Hani3))
                        {
                            condition.Hani3 = KomokuID.None;
                            condition.Hani3From = string.Empty;
                            condition.Hani3To = string.Empty;
                        }
                        // Set for every condition under KanOnly, whatever it held before. With
                        // Key2 SyohinKey, GetKey3 then yields Shiresaki.
                        condition.DenpyoTarget = DenpyoTarget.ShireOnly;
                        break;
                    // 基幹画面のみ
                    case SetupState.PelrinixOnly:
                        if (shireList.Contains(condition.Key1))
                        {
                            condition.Key1 = KomokuID.None;
                        }
                        if (shireList.Contains(condition.Key2))
                        {
                            // Key2 is moved to Tokuisaki, keeping it inside
                            // GetKey2IDListPelrinixOnly.
                            condition.Key2 = KomokuID.Tokuisaki;
                        }
                        if (shireList.Contains(condition.Hani1))
                        {
                            condition.Hani1 = KomokuID.None;
                            condition.Hani1From = string.Empty;
                            condition.Hani1To = string.Empty;
                        }
                        if (shireList.Contains(condition.Hani2))
                        {
                            condition.Hani2 = KomokuID.None;
                            condition.Hani2From = string.Empty;
                            condition.Hani2To = string.Empty;
                        }
                        if (shireList.Contains(condition.Hani3))
                        {
                            condition.Hani3 = KomokuID.None;
                            condition.Hani3From = string.Empty;
                            condition.Hani3To = string.Empty;
                        }
                        // Under PelrinixOnly this makes GetKey3 yield Tokuisaki when Key2 is
                        // SyohinKey.
                        condition.DenpyoTarget = DenpyoTarget.UriageOnly;
                        break;
                    default:
                        break;
                }
            });
        }
    }
}
