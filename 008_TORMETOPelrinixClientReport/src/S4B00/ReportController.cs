/*
 * Drives one report screen: it loads stored conditions and a tax list, supplies the key and range
 * choices, runs the aggregation through the S4B00 client proxy, and turns the returned rows into
 * preview, print, tabular, Excel or text output. For engine and text output, ExecuteOutputHelper
 * and ExecuteOutputHelperTextFile both go through OutputHelper. OutputHelper aggregates and hands
 * the rows to AddEntityList, which maps each row by DataKubun, builds Key3 captions with
 * GetKey3CodeMei1 or GetKey3CodeMei1Kanrigai, picks tax-in or tax-out amounts in SetEntities and
 * runs the engine. Digit settings are copied from the first condition to the others when
 * conditions are built, and zeroed at closing on every condition except ProgramKey S4B0001.
 * GetInvisibleTypeList and CreateTextFormat read the same CurrentCondition flags to decide which
 * columns are hidden or written.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.OutputTools;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Client.Report.S4B00
{
    /// <summary>
    /// アドバンスコントローラの実装クラスです。 
    /// </summary>
    internal class ReportController : PelrinixReportControllerBase<BES4B00Condition>
    {
        /// <summary>
        /// 別スレッドでプレビュー表示を行うためのステートを取得／設定します。
        /// </summary>
        private new OutputWorkerState DisplayViewState
        {
            get
            {
                // The cast throws InvalidCastException if the base holds a state of another type;
                // CreateDisplayViewState in this class creates only OutputWorkerState instances.
                return (ReportController.OutputWorkerState)base.DisplayViewState;
            }
            set
            {
                // The value is stored through the base property unchanged, so this property and
                // the base one share a single slot.
                base.DisplayViewState = value;
            }
        }

        /// <summary>
        /// Seventeen comma-separated captions, with empty entries as placeholders. The non-empty
        /// ones sit at positions 0, 1, 2, 4, 5, 7 and 8, which are exactly the ColorSetting indices
        /// read in SetColor. Adding or removing an entry therefore shifts that mapping.
        /// </summary>
        public override string ColorItemName => "罫線,タイトル行,明細行,,別名／別計,毎名／毎計,,期間合計,マイナス値,,,,,,,,";


        /// <summary>
        /// 基底クラスの MainForm プロパティをキャストして取得するプロパティを定義
        /// </summary>
        public new MainForm MainForm => (MainForm)base.MainForm;
        /// <summary>
        /// 初期化処理を行います。
        /// </summary>
        /// <param name="mainForm"></param>
        /// <param name="container">IContainer のインスタンス</param>
        public ReportController(MainForm mainForm, IContainer container) : base(mainForm, container)
        {
            // Both dialogs receive this controller. Load later casts m_ConditionDialog back to
            // ConditionDialog, so that field must keep holding this type.
            m_ConditionDialog = new ConditionDialog(this);
            m_ItemSelectDialog = new ItemSelectDialog(this);
        }

        public override bool Load()
        {
            // base.Load runs first and its result is only returned at the end. A false here does
            // not stop the tax lookup or the header setup below.
            bool endLoad = base.Load();
            // The tax list is requested with an empty BETAXCondition for this CallerId. On
            // success, its Target list seeds the condition dialog before the header fields are
            // set.
            BusinessEntityResult<List<BETAX>> resultBase = CPTAXFactory.Create().Find(this.CallerId, new BETAXCondition());
            // On a tax lookup error the form is closed and load reports failure.
            if (resultBase.Status == BusinessStatus.Error)
            {
                TormetoMessageBox.ShowExclamation(MainForm, resultBase.ErrorMessage, this.Caption);
                MainForm.Close();
                return false;
            }
            ((ConditionDialog)m_ConditionDialog).Initialize(resultBase.Target);

            // The company name comes from the current condition's SysInfo, while KoyomiMode comes
            // from the controller's own SysInfo.Nengo.
            DocumentHeader.CompanyName = CurrentCondition.SysInfo.CompanyName;
            DocumentHeader.KoyomiMode = SysInfo.Nengo;

            return endLoad;
        }

        protected override BusinessEntityResult<List<BEAMC>> GetAMC()
        {
            // A new proxy is created for each load; SaveAMC below also creates its own proxy to
            // write the list back for the same CallerId.
            return CPS4B00Factory.Create().LoadPelrinixApp(this.CallerId);
        }

        protected override void SaveAMC(List<BEAMC> amcList)
        {
            CPS4B00Factory.Create().SavePelrinixApp(this.CallerId, amcList);
        }

        protected override List<BES4B00Condition> CreateConditionList(List<BEAMC> amcCollection)
        {
            // The base builds the list first. First() throws InvalidOperationException if that
            // list is empty, and with a single element the loop below never runs.
            var conditionList = base.CreateConditionList(amcCollection);
            var first = conditionList.First();

            foreach (var condition in conditionList.Skip(1))
            {
                // All twenty-one display and width digit settings of every later condition are
                // overwritten with the first condition's values, so all conditions share the first
                // one's column widths after loading.
                condition.TorihikisakiDisplayDigits = first.TorihikisakiDisplayDigits;
                condition.TorihikisakiWidthDigits = first.TorihikisakiWidthDigits;
                condition.SyohinMeiDisplayDigits = first.SyohinMeiDisplayDigits;
                condition.SyohinInfoWidthDigits = first.SyohinInfoWidthDigits;
                condition.SyohinMei2DisplayDigits = first.SyohinMei2DisplayDigits;
                condition.KikakuKatabanDisplayDigits = first.KikakuKatabanDisplayDigits;
                condition.BumonDisplayDigits = first.BumonDisplayDigits;
                condition.BumonWidthDigits = first.BumonWidthDigits;
                condition.TantosyaDisplayDigits = first.TantosyaDisplayDigits;
                condition.TantosyaWidthDigits = first.TantosyaWidthDigits;
                condition.TorihikisakiKubunDisplayDigits = first.TorihikisakiKubunDisplayDigits;
                condition.TorihikisakiKubunWidthDigits = first.TorihikisakiKubunWidthDigits;
                condition.SyohinKubunDisplayDigits = first.SyohinKubunDisplayDigits;
                condition.SyohinKubunWidthDigits = first.SyohinKubunWidthDigits;
                condition.TekiyoDisplayDigits = first.TekiyoDisplayDigits;
                condition.TekiyoWidthDigits = first.TekiyoWidthDigits;
                condition.Key3KikakuKatabanDisplayDigits = first.Key3KikakuKatabanDisplayDigits;
                condition.Key3KikakuKatabanWidthDigits = first.Key3KikakuKatabanWidthDigits;
                condition.ProjectDisplayDigits = first.ProjectDisplayDigits;
                condition.ProjectWidthDigits = first.ProjectWidthDigits;
                condition.SonotaWidthDigits = first.SonotaWidthDigits;
            }
            
            return conditionList;
        }

        public override bool Closing()
        {
            // Selects every condition whose ProgramKey is not S4B0001, using an ordinal,
            // case-sensitive string comparison; a collection holding only that condition gives an
            // empty list and no reset.
            var withoutInitialCondition = ConditionCollection.Where(condition => condition.ProgramKey != "S4B0001").ToList();

            foreach (var condition in withoutInitialCondition)
            {
                // After this reset, only the S4B0001 condition can still hold non-zero digit
                // settings. The reset happens before base.Closing and stays in place even if that
                // call returns false.
                condition.TorihikisakiDisplayDigits = 0;
                condition.TorihikisakiWidthDigits = 0;
                condition.SyohinMeiDisplayDigits = 0;
                condition.SyohinInfoWidthDigits = 0;
                condition.SyohinMei2DisplayDigits = 0;
                condition.KikakuKatabanDisplayDigits = 0;
                condition.BumonDisplayDigits = 0;
                condition.BumonWidthDigits = 0;
                condition.TantosyaDisplayDigits = 0;
                condition.TantosyaWidthDigits = 0;
                condition.TorihikisakiKubunDisplayDigits = 0;
                condition.TorihikisakiKubunWidthDigits = 0;
                condition.SyohinKubunDisplayDigits = 0;
                condition.SyohinKubunWidthDigits = 0;
                condition.TekiyoDisplayDigits = 0;
                condition.TekiyoWidthDigits = 0;
                condition.Key3KikakuKatabanDisplayDigits = 0;
                condition.Key3KikakuKatabanWidthDigits = 0;
                condition.ProjectDisplayDigits = 0;
                condition.ProjectWidthDigits = 0;
                condition.SonotaWidthDigits = 0;
            }

            return base.Closing();
        }

        protected override bool InitializeConditionData()
        {
            if (base.InitializeConditionData() == false)
            {
                // Stopping here means the lot cleanup below runs only after a successful base
                // initialization.
                return false;
            }

            // ロット簿オプションがOFFの時はロットに関係するキーを解除する
            if (this.SysInfo.LotOption == OnOffType.Off)
            {
                // Each key and range slot is checked on its own. For example, with LotOption Off,
                // a Hani2 of Lot becomes None while Hani1 and Hani3 keep their values unless they
                // are Lot too. The Key3 branch runs after the Key1 and Key2 branches, so its
                // assignments are the ones that remain.
                ConditionCollection.ForEach(condition =>
                {
                    if (condition.Key1ContainsLotKey)
                    {
                        condition.Key1 = KomokuID.None;
                    }
                    if (condition.Key2ContainsLotKey)
                    {
                        condition.Key2 = KomokuID.None;
                    }
                    if (condition.Key3ContainsLotKey)
                    {
                        condition.Key1 = KomokuID.None;
                        condition.Key2 = KomokuID.None;
                        // Key3 falls back to Day rather than None: GetKey3IDList has no None
                        // entry, while Day is its first entry.
                        condition.Key3 = KomokuID.Day;
                    }
                    if (condition.Hani1 == KomokuID.Lot)
                    {
                        condition.Hani1 = KomokuID.None;
                    }
                    if (condition.Hani2 == KomokuID.Lot)
                    {
                        condition.Hani2 = KomokuID.None;
                    }
                    if (condition.Hani3 == KomokuID.Lot)
                    {
                        condition.Hani3 = KomokuID.None;
                    }
                });
            }
            return true;
        }

        protected override List<KomokuID> GetKey1IDList()
        {
            // Key1 choices, in this order: 32 entries starting with None, so the first key can be
            // left empty. GetKey2IDList returns the same 32 entries as a separate literal, so a
            // change to one list does not reach the other.
            return new List<KomokuID>()
            {KomokuID.None,
                KomokuID.Day,
                KomokuID.Shiresaki,
                KomokuID.Syohin,
                KomokuID.BumonGroup,
                KomokuID.SyoBumon,
                KomokuID.SyoTantosya,
                KomokuID.Bumon,
                KomokuID.Tantosya,
                KomokuID.SyoKeteiKenZei,
                KomokuID.KeteiKenZei,
                KomokuID.ShireKubun1,
                KomokuID.ShireKubun2,
                KomokuID.ShireKubun3,
                KomokuID.ShireKubun4,
                KomokuID.ShireKubun5,
                KomokuID.SyohinKubun1,
                KomokuID.SyohinKubun2,
                KomokuID.SyohinKubun3,
                KomokuID.SyohinKubun4,
                KomokuID.SyohinKubun5,
                KomokuID.Tekiyo,
                KomokuID.Biko,
                KomokuID.Kikaku,
                KomokuID.Color,
                KomokuID.Size,
                KomokuID.Project,
                KomokuID.TekiyoMei,
                KomokuID.ShireNo2,
                KomokuID.ZeiritsuBetsu,
                KomokuID.Lot,
                KomokuID.Key3SyohinMei};
        }

        protected override List<KomokuID> GetKey2IDList()
        {
            // Same 32 entries as the Key1 list, None included, so the second key can also be left
            // empty.
            return new List<KomokuID>()
            {KomokuID.None,
                KomokuID.Day,
                KomokuID.Shiresaki,
                KomokuID.Syohin,
                KomokuID.BumonGroup,
                KomokuID.SyoBumon,
                KomokuID.SyoTantosya,
                KomokuID.Bumon,
                KomokuID.Tantosya,
                KomokuID.SyoKeteiKenZei,
                KomokuID.KeteiKenZei,
                KomokuID.ShireKubun1,
                KomokuID.ShireKubun2,
                KomokuID.ShireKubun3,
                KomokuID.ShireKubun4,
                KomokuID.ShireKubun5,
                KomokuID.SyohinKubun1,
                KomokuID.SyohinKubun2,
                KomokuID.SyohinKubun3,
                KomokuID.SyohinKubun4,
                KomokuID.SyohinKubun5,
                KomokuID.Tekiyo,
                KomokuID.Biko,
                KomokuID.Kikaku,
                KomokuID.Color,
                KomokuID.Size,
                KomokuID.Project,
                KomokuID.TekiyoMei,
                KomokuID.ShireNo2,
                KomokuID.ZeiritsuBetsu,
                KomokuID.Lot,
                KomokuID.Key3SyohinMei};
        }

        protected override List<KomokuID> GetKey3IDList()
        {
            // Key3 choices: the Key1 list without None, 31 entries, so the third key always names
            // an item. Every entry has a case in both GetKey3CodeMei1 and GetKey3CodeMei1Kanrigai,
            // which throw TormetoArgumentException for kinds missing from their switches. A kind
            // added here needs a case there as well.
            return new List<KomokuID>()
            {KomokuID.Day,
                KomokuID.Shiresaki,
                KomokuID.Syohin,
                KomokuID.BumonGroup,
                KomokuID.SyoBumon,
                KomokuID.SyoTantosya,
                KomokuID.Bumon,
                KomokuID.Tantosya,
                KomokuID.SyoKeteiKenZei,
                KomokuID.KeteiKenZei,
                KomokuID.ShireKubun1,
                KomokuID.ShireKubun2,
                KomokuID.ShireKubun3,
                KomokuID.ShireKubun4,
                KomokuID.ShireKubun5,
                KomokuID.SyohinKubun1,
                KomokuID.SyohinKubun2,
                KomokuID.SyohinKubun3,
                KomokuID.SyohinKubun4,
                KomokuID.SyohinKubun5,
                KomokuID.Tekiyo,
                KomokuID.Biko,
                KomokuID.Kikaku,
                KomokuID.Color,
                KomokuID.Size,
                KomokuID.Project,
                KomokuID.TekiyoMei,
                KomokuID.ShireNo2,
                KomokuID.ZeiritsuBetsu,
                KomokuID.Lot,
                KomokuID.Key3SyohinMei};
        }

        protected override List<KomokuID> GetOutputRangeIDList()
        {
            // Choices for the range slots Hani1 to Hani3: 29 entries, None first, without Day,
            // BumonGroup and Key3SyohinMei. Lot is present, and InitializeConditionData resets any
            // range slot holding Lot when the lot option is Off.
            return new List<KomokuID>()
            {KomokuID.None,
                KomokuID.Shiresaki,
                KomokuID.Syohin,
                KomokuID.SyoBumon,
                KomokuID.SyoTantosya,
                KomokuID.Bumon,
                KomokuID.Tantosya,
                KomokuID.SyoKeteiKenZei,
                KomokuID.KeteiKenZei,
                KomokuID.ShireKubun1,
                KomokuID.ShireKubun2,
                KomokuID.ShireKubun3,
                KomokuID.ShireKubun4,
                KomokuID.ShireKubun5,
                KomokuID.SyohinKubun1,
                KomokuID.SyohinKubun2,
                KomokuID.SyohinKubun3,
                KomokuID.SyohinKubun4,
                KomokuID.SyohinKubun5,
                KomokuID.Tekiyo,
                KomokuID.Biko,
                KomokuID.Kikaku,
                KomokuID.Color,
                KomokuID.Size,
                KomokuID.Project,
                KomokuID.TekiyoMei,
                KomokuID.ShireNo2,
                KomokuID.ZeiritsuBetsu,
                KomokuID.Lot};
        }

        protected override List<KomokuItem> GetKomokuColumnList()
        {
            // Fifty column items named by plain strings, in this order: the TreeView item, the key
            // columns, the quantity and amount columns, then three SyohinKomoku and three
            // ShireKomoku columns. The names are string literals with no compile-time check.
            return new List<KomokuItem>()
                {new KomokuItem("TreeView"),
 new KomokuItem("ShirebiKey"),
 new KomokuItem("ShiresakiKey"),
 new KomokuItem("SyohinKey"),
 new KomokuItem("BumonGroupKey"),
 new KomokuItem("BumonKey"),
 new KomokuItem("TantousyaKey"),
                new KomokuItem("SyuBumonKey"),
 new KomokuItem("SyuTantousyaKey"),
 new KomokuItem("SyuJigyosyaKubunKey"),
 new KomokuItem("JigyosyaKubunKey"),
 new KomokuItem("ShireKubun1Key"),
 new KomokuItem("ShireKubun2Key"),
 new KomokuItem("ShireKubun3Key"),
 new KomokuItem("ShireKubun4Key"),
 new KomokuItem("ShireKubun5Key"),
 new KomokuItem("SyohinKubun1Key"),
 new KomokuItem("SyohinKubun2Key"),
 new KomokuItem("SyohinKubun3Key"),
 new KomokuItem("SyohinKubun4Key"),
 new KomokuItem("SyohinKubun5Key"),
 new KomokuItem("TekiyocodeKey"),
 new KomokuItem("BikoKey"),
 new KomokuItem("KikakuKey"),
 new KomokuItem("ColorKey"),
                new KomokuItem("SizeKey"),
 new KomokuItem("ProjectKey"),
 new KomokuItem("TekiyomeiKey"),
 new KomokuItem("ShireNo2Key"),
 new KomokuItem("ZeiritsuBetsu"),
 new KomokuItem("LotNoKey"),
 new KomokuItem("LotYukoKigenKey"),
 new KomokuItem("Nyukasu"),
 new KomokuItem("Henpinsu"),
 new KomokuItem("JunShiresu"),
 new KomokuItem("Shiredaka"),
 new KomokuItem("Henpindaka"),
 new KomokuItem("Nebikidaka"),
 new KomokuItem("ZatsuShiredaka"),
                new KomokuItem("JunShiredaka"),
 new KomokuItem("Syozapi"),
 new KomokuItem("TorihikiGokei"),
 new KomokuItem("Syohizei"),
 new KomokuItem("HeikinTanka"),
                        new KomokuItem("SyohinKomoku1"),
                        new KomokuItem("SyohinKomoku2"),
                        new KomokuItem("SyohinKomoku3"),
                        new KomokuItem("ShireKomoku1"),
                        new KomokuItem("ShireKomoku2"),
                        new KomokuItem("ShireKomoku3")};
        }

        /// <summary>
        /// プレビューウィンドウクラスの作成
        /// </summary>
        /// <param name="condition">出力条件</param>
        /// <param name="outputCondition"></param>
        /// <returns>プレビューウィンドウクラス</returns>
        protected override OutputWorkerStateBase CreateDisplayViewState(BES4B00Condition condition, OutputConditionEx outputCondition)
        {
            // The DisplayViewState getter relies on the state being of this nested type.
            return new OutputWorkerState(condition, outputCondition);
        }

        /// <summary>
        /// ビジネスロジックに出力処理と出力データの集計処理を呼ぶ
        /// </summary>
        /// <param name="condition">出力条件</param>
        protected override BusinessResult CalculateOutput(BES4B00Condition condition)
        {
            // A fresh proxy serves each call. OutputHelper calls the same proxy method directly
            // instead of going through this override.
            return CPS4B00Factory.Create().CalculateOutput(CallerId, condition);
        }

        /// <summary>
        /// ビジネスロジックに集計処理を呼んでビジネス層から受け取った集計済みデータをビューに反映させる
        /// </summary>
        /// <param name="view">ビュー層から受け取ったビュー集計クラス</param>
        /// <param name="resultBase">出力条件</param>
        /// <param name="state">ワーカークラスの情報</param>
        protected override void ReflectedViewDocument(IViewDocument view, BusinessResult resultBase, object state)
        {
            // The as-cast yields null when resultBase is not a
            // BusinessEntityResult<List<BES4B00>>, and the AddRange below then throws
            // NullReferenceException. The view is cast to ViewDocument, the type
            // OutputWorkerState.CreateViewDocument returns.
            BusinessEntityResult<List<BES4B00>> result = resultBase as BusinessEntityResult<List<BES4B00>>;
            ViewDocument document = (ViewDocument)view;
            // Clearing first means each reflection replaces the earlier rows instead of appending
            // to them.
            document.S4B00Result.Clear();
            document.S4B00Result.AddRange(result.Target);
        }

        /// <summary>
        /// 引数に指定された集計データから商品名２／規格表示データを作成し新しいリストを作成する
        /// </summary>
        /// <param name="beS4B00Collection">元となる集計データ</param>
        /// <returns>商品名２／規格リスト</returns>
        public List<BES4B00> CreateSyohinMei2Kikaku(List<BES4B00> beS4B00Collection)
        {
            // Every source row goes into the result in order, as the same object. When
            // CurrentCondition.Key3 is Syohin, a row with DataKubun Value10 or Value15 can be
            // followed by a Value11 row holding its SyohinMei2 and a Value12 row holding
            // KikakuKataban, Color and Size. Both added rows carry the source Key1Code. For
            // example, two Value10 rows with IsSyohinMei2 and IsColor on give six rows: source,
            // Value11, Value12, source, Value11, Value12.
            List<BES4B00> target = new List<BES4B00>();
            BES4B00 beDisplay = new BES4B00();
            beS4B00Collection.ForEach(delegate(BES4B00 beS4B00)
            {
                beDisplay = beS4B00;
                target.Add(beDisplay);

                // The condition is read from CurrentCondition, not passed in, so the result
                // depends on which condition is current when this runs.
                if (this.CurrentCondition.Key3 == KomokuID.Syohin && (beS4B00.DataKubun == BES4B00.DataKubunType.Value10 || beS4B00.DataKubun == BES4B00.DataKubunType.Value15))
                {

                    if (this.CurrentCondition.IsSyohinMei2)
                    {
                        beDisplay = new BES4B00()
                        {
                            Key1Code = beS4B00.Key1Code,
                            SyohinMei2 = beS4B00.SyohinMei2,
                            DataKubun = BES4B00.DataKubunType.Value11,
                        };
                        target.Add(beDisplay);
                    }

                    // One Value12 row covers all three flags. It is added when any of IsKikaku,
                    // IsColor or IsSize is on, and it carries all three values whichever flag is
                    // set.
                    if (this.CurrentCondition.IsKikaku ||
                        this.CurrentCondition.IsColor ||
                        this.CurrentCondition.IsSize)
                    {
                        beDisplay = new BES4B00()
                        {
                            Key1Code = beS4B00.Key1Code,
                            KikakuKataban = beS4B00.KikakuKataban,
                            Color = beS4B00.Color,
                            Size = beS4B00.Size,
                            DataKubun = BES4B00.DataKubunType.Value12,
                        };
                        target.Add(beDisplay);
                    }
                }
            });

            return target;
        }

        protected override OutputDocument GetOutputDocument(OutputConditionEx OutputCondition)
        {
            // IsTabular picks the table document and every other case gets ReportOutputDocument;
            // text output uses GetOutputDocumentText instead.
            if (OutputCondition.OtherOutputCondition.IsTabular)
            {
                return new ReportOutputDocumentTable();
            }
            else
            {
                return new ReportOutputDocument();
            }
        }

        /// <summary>
        /// 印刷領域の帳表に集計結果リストを出力するイベント
        /// </summary>
        private bool OutputHelper<T>(WaitContext context, OutputWorkerState state, T document, Func<T,List<BES4B00>,OutputConditionEx,bool>addS4B00List)
        {
            // The method is generic over the target so the engine path and the text file path
            // share one flow: check cancel, aggregate through a new proxy, check cancel, hand the
            // rows to addS4B00List, check cancel. It returns true only when none of the three
            // checks sees a cancel and addS4B00List does not report failure. A status that is
            // neither Ok nor Error skips addS4B00List and can still return true.
            bool end = false;
            // Condition and output settings are taken from the worker state, not from
            // CurrentCondition, so the worker sees the values the state was created with.
            BES4B00Condition condition = state.Condition;
            OutputConditionEx outputCondition = state.OutputCondition;

            // キャンセルされたかどうか判定
            if (context.Cancel)
            {
                return end;
            }
            // データ集計
            BusinessEntityResult<List<BES4B00>> result = CPS4B00Factory.Create().CalculateOutput(CallerId, condition);
            // キャンセルされたかどうか判定
            if (context.Cancel)
            {
                // Reached when a cancel came in while the aggregation ran; the rows are dropped
                // without being written.
                return end;
            }

            // ガイドラインに存在するエラー処理を行う
            if (result.Status == BusinessStatus.Ok)
            {
                // 帳表のデータ領域に対して集計項目すべてを出力する
                if (!addS4B00List(document, result.Target, outputCondition))
                {
                    return end;
                }
            }
            else if (result.Status == BusinessStatus.Error)
            {
                // The error result is kept on the worker state and false is returned. Both execute
                // helpers then set their Cancel flag.
                state.ErrorInfo = result;
                return end;
            }

            // キャンセルされたかどうか判定
            if (context.Cancel)
            {
                return end;
            }

            // This point is reached only after the final cancel check, so a cancel that arrives
            // after the rows were written still makes the helper return false.
            end = true;

            return end;
        }

        /// <summary>
        /// Maps each aggregated row to an S4B00OutputEntity by its DataKubun, adds the mapped list
        /// to the engine document, runs the engine on it and reports whether it returned Ok. The
        /// condition comes from the document header, which must be a List&lt;BES4B00Condition&gt;
        /// with at least one element. Otherwise the cast throws InvalidCastException or the index
        /// throws ArgumentOutOfRangeException. A null addList still adds an empty record list and
        /// runs the engine.
        /// </summary>
        private bool AddEntityList(IOutputEngine engine, List<BES4B00> addList, OutputConditionEx outputCondition)
        {
            List<S4B00OutputEntity> outputTarget = new List<S4B00OutputEntity>();
            BES4B00Condition condition = ((List<BES4B00Condition>)engine.Document.Header)[0];
            // Excel and text output keep the plain key values, while other output types get
            // composed code-and-name captions and also receive the Value01 rows.
            bool isExcelorText = engine.DocumentHeader.OutputType == OutputType.Excel || engine.DocumentHeader.OutputType == OutputType.TextFile;

            if (addList != null)
            {
                addList.ForEach(delegate(BES4B00 S4B00)
                {
                    S4B00OutputEntity outputEntity = new S4B00OutputEntity(S4B00);
                    // Rows whose DataKubun has no case below, such as the Value11 and Value12 rows
                    // built by CreateSyohinMei2Kikaku, are dropped here.
                    switch (outputEntity.DataKubun)
                    {
                        // 明細行
                        case BES4B00.DataKubunType.Value01:
                            // Value01 rows are left out of Excel and text output and kept for
                            // every other output type.
                            if (isExcelorText)
                            {
                                break;
                            }
                            outputTarget.Add(SetEntities(outputEntity, condition));
                            break;

                        // 合計行
                        case BES4B00.DataKubunType.Value10:
                            if (!isExcelorText)
                            {
                                // A Shiresaki Key3 fills both caption fields for tabular and
                                // non-tabular layouts alike. The second line is indented by
                                // ShireKeta + 2 + 4 spaces and the name gets four fewer digits.
                                // For example, ShireKeta 6 and TorihikisakiDisplayDigits 30 give
                                // 12 spaces followed by Key3Mei2 passed to GetDisplayDigitText
                                // with 26.
                                if (condition.Key3 == KomokuID.Shiresaki)
                                {
                                    outputEntity.Key3CodeMei1 = GetKey3CodeMei1(condition, outputEntity);
                                    outputEntity.Key3CodeMei2 = new String(' ', condition.SysInfo.ShireKeta + 2 + 4) + KomokuEdit.GetDisplayDigitText(outputEntity.Key3Mei2, condition.TorihikisakiDisplayDigits - 4);
                                }
                                else if (outputCondition.OtherOutputCondition.IsTabular)
                                {
                                    // For other Key3 kinds, tabular layouts take the caption in
                                    // Key3CodeMei2 and other layouts in Key3CodeMei1, so the field
                                    // used depends on the chosen design.
                                    outputEntity.Key3CodeMei2 = GetKey3CodeMei1(condition, outputEntity);
                                }
                                else
                                {
                                    outputEntity.Key3CodeMei1 = GetKey3CodeMei1(condition, outputEntity);
                                }
                            }

                            outputTarget.Add(SetEntities(outputEntity, condition));
                            break;

                        // 管理外行
                        case BES4B00.DataKubunType.Value15:
                            if (isExcelorText)
                            {
                                // Excel and text output get an empty code and the bare label in
                                // Key3Mei1. Other outputs get the padded label from
                                // GetKey3CodeMei1Kanrigai, in Key3CodeMei2 for tabular layouts and
                                // Key3CodeMei1 otherwise.
                                outputEntity.Key3Code = "";
                                outputEntity.Key3Mei1 = "管  理  外";
                            }
                            else if (outputCondition.OtherOutputCondition.IsTabular)
                            {
                                outputEntity.Key3CodeMei2 = GetKey3CodeMei1Kanrigai(condition, outputEntity);
                            }
                            else
                            {
                                outputEntity.Key3CodeMei1 = GetKey3CodeMei1Kanrigai(condition, outputEntity);
                            }

                            outputTarget.Add(SetEntities(outputEntity, condition));
                            break;

                        // 集計行（データ個別行）
                        case BES4B00.DataKubunType.Value20:
                            // Value20 rows get a caption built from Key2, and Value30 rows get one
                            // built from Key1. Both use the controller's SysInfo and have trailing
                            // spaces trimmed.
                            outputEntity.Key2TotalCaption = KomokuEdit.EditBunruiId(condition.Key2, SysInfo, true).TrimEnd();
                            outputTarget.Add(SetEntities(outputEntity, condition));
                            break;

                        // 集計行（中計）
                        case BES4B00.DataKubunType.Value30:
                            outputEntity.Key1TotalCaption = KomokuEdit.EditBunruiId(condition.Key1, SysInfo, true).TrimEnd();
                            outputTarget.Add(SetEntities(outputEntity, condition));
                            break;

                        // 集計行（総計）
                        case BES4B00.DataKubunType.Value40:
                            // Value40 rows receive no caption and only go through the amount
                            // selection in SetEntities.
                            outputTarget.Add(SetEntities(outputEntity, condition));
                            break;
                    }
                });
            }

            // 抽出結果を帳表ドキュメントに格納する
            engine.Document.AddRecords(outputTarget);

            // All rows are added before a single ExecuteCurrentDocument call, so the engine runs
            // once per aggregation. Any status other than Ok counts as failure and makes
            // OutputHelper return false.
            return engine.ExecuteCurrentDocument().Status == BusinessStatus.Ok;
        }

        private S4B00OutputEntity SetEntities(S4B00OutputEntity target, BES4B00Condition condition)
        {
            // Builds a new entity from target through the S4B00OutputEntity constructor and sets
            // nine displayed amounts on it.
            S4B00OutputEntity outputEntity = new S4B00OutputEntity(target);
            // InKomiFlg.Komi selects each Zeikomi variant, and any other InKomiFlg value selects
            // Zeinuki. JunShire is filled from the JunShiredaka pair.
            outputEntity.ShireSyohin = condition.InKomiFlg == InKomiFlg.Komi ? outputEntity.ShireSyohinZeikomi : outputEntity.ShireSyohinZeinuki;
            outputEntity.ShireShiresaki = condition.InKomiFlg == InKomiFlg.Komi ? outputEntity.ShireShiresakiZeikomi : outputEntity.ShireShiresakiZeinuki;
            outputEntity.Henpin = condition.InKomiFlg == InKomiFlg.Komi ? outputEntity.HenpinZeikomi : outputEntity.HenpinZeinuki;
            outputEntity.TeiseiNebiki = condition.InKomiFlg == InKomiFlg.Komi ? outputEntity.TeiseiNebikiZeikomi : outputEntity.TeiseiNebikiZeinuki;
            outputEntity.ZatsuShire = condition.InKomiFlg == InKomiFlg.Komi ? outputEntity.ZatsuShireZeikomi : outputEntity.ZatsuShireZeinuki;
            outputEntity.JunShire = condition.InKomiFlg == InKomiFlg.Komi ? outputEntity.JunShiredakaZeikomi : outputEntity.JunShiredakaZeinuki;
            outputEntity.Syozapi = condition.InKomiFlg == InKomiFlg.Komi ? outputEntity.SyozapiZeikomi : outputEntity.SyozapiZeinuki;
            outputEntity.TorihikiGokei = condition.InKomiFlg == InKomiFlg.Komi ? outputEntity.TorihikiGokeiZeikomi : outputEntity.TorihikiGokeiZeinuki;
            outputEntity.HeikinTanka = condition.InKomiFlg == InKomiFlg.Komi ? outputEntity.HeikinTankaZeikomi : outputEntity.HeikinTankaZeinuki;
            return outputEntity;
        }

        /// <summary>
        /// 罫線印刷用レイアウトエディタを使用してデザインファイルのパスを返します。
        /// </summary>
        /// <returns>デザインファイルのパス</returns>
        protected override TORMETO.OutputTools.OutputDesignLayout GetOutputDesignLayout()
        {
            // Chooses one of four design resources from InjiTypeSyohin and IsTabular and returns
            // the result of the matching layout editor's Edit. The tabular and non-tabular
            // branches build the editor with the same arguments and differ only in the resource
            // name. The Syohin editor also receives OutputCondition and false, while the Shire
            // editor receives only CurrentCondition.
            string resourceName;
            PelrinixReportLayoutEditor layoutEditor;

            if (CurrentCondition.InjiTypeSyohin)
            {
                if (OutputCondition.OtherOutputCondition.IsTabular)
                {
                    resourceName = "TORMETO.Pelrinix.S4B00.SyohinTable.OutputDesign";
                    layoutEditor = new LayoutEditorS4B00Syohin(CurrentCondition, OutputCondition, false);
                }
                else
                {
                    resourceName = "TORMETO.Pelrinix.S4B00.Syohin.OutputDesign";
                    layoutEditor = new LayoutEditorS4B00Syohin(CurrentCondition, OutputCondition, false);
                }
            }
            else
            {
                if (OutputCondition.OtherOutputCondition.IsTabular)
                {
                    resourceName = "TORMETO.Pelrinix.S4B00.ShireTable.OutputDesign";
                    layoutEditor = new LayoutEditorS4B00Shire(CurrentCondition);
                }
                else
                {
                    resourceName = "TORMETO.Pelrinix.S4B00.Shire.OutputDesign";
                    layoutEditor = new LayoutEditorS4B00Shire(CurrentCondition);
                }
            }
            return layoutEditor.Edit(CallerId, resourceName);
        }

        protected override void SetColor(OutputEngine outputEngine)
        {
            // デザインレイアウトの中にある各ペン・色に対して値がセットされる
            // タイトルと罫線、明細行については、常に固定
            outputEngine.DesignLayout.PenTypes["Line"].Color = OutputCondition.ColorSetting[0];
            outputEngine.DesignLayout.ColorTypes["Title"].ForeColor = OutputCondition.ColorSetting[1];
            outputEngine.DesignLayout.ColorTypes["Detail"].ForeColor = OutputCondition.ColorSetting[2];

            // 条件に従ってキーの色を設定する
            outputEngine.DesignLayout.ColorTypes["Key2"].ForeColor = OutputCondition.ColorSetting[4];
            outputEngine.DesignLayout.ColorTypes["Key1"].ForeColor = OutputCondition.ColorSetting[5];

            // 期間合計、マイナス色
            outputEngine.DesignLayout.ColorTypes["KikanTotal"].ForeColor = OutputCondition.ColorSetting[7];
            outputEngine.DesignLayout.ColorTypes["Minus"].ForeColor = OutputCondition.ColorSetting[8];
        }

        /// <summary>
        /// 集計を行い出力エンジンに出力データを追加します。
        /// </summary>
        /// <param name="context">キャンセル可能な状態を通知する</param>
        /// <param name="workerState">集計条件</param>
        /// <param name="outputEngine">出力エンジン</param>
        protected override void ExecuteOutputHelper(WaitContext context, OutputWorkerStateBase workerState, OutputEngine outputEngine)
        {
            // A false result from OutputHelper, whether from a cancel, an error status or a failed
            // engine run, sets Cancel on the engine itself. The text file path sets it on the
            // worker state instead.
            if (!this.OutputHelper<OutputEngine>(context, (OutputWorkerState)workerState, outputEngine, AddEntityList))
            {
                outputEngine.Cancel = true;
            }
        }

        private static string GetKey3CodeMei1(BES4B00Condition beCondition, BES4B00 dataRow)
        {
            // Builds the combined code and name text for a Key3 total row, cutting names to the
            // display digits set for that key kind. Keys not listed throw
            // TormetoArgumentException.
            string target = string.Empty;
            switch (beCondition.Key3)
            {
                // 規格
                case KomokuID.Kikaku:
                    // Kikaku and TekiyoMei pass only Key3Code to EditKakkoMei, limited by their
                    // own digit settings; Key3Mei1 is not used for them.
                    target = KomokuEdit.EditKakkoMei(dataRow.Key3Code, beCondition.Key3KikakuKatabanDisplayDigits);
                    break;

                // 摘要名
                case KomokuID.TekiyoMei:
                    target = KomokuEdit.EditKakkoMei(dataRow.Key3Code, beCondition.TekiyoDisplayDigits);
                    break;

                // コード・名１型
                case KomokuID.ShireNo2:
                case KomokuID.Color:
                case KomokuID.Size:
                case KomokuID.Biko:
                case KomokuID.ZeiritsuBetsu:
                case KomokuID.SyoKeteiKenZei:
                case KomokuID.KeteiKenZei:
                    // These kinds pass Key3Mei1 and Key3Mei2 with no digit limit applied here.
                    target = KomokuEdit.EditCode(beCondition.Key3, beCondition.SysInfo, dataRow.Key3Code, dataRow.Key3Mei1, dataRow.Key3Mei2);
                    break;

                // コード型
                case KomokuID.Day:
                    target = KomokuEdit.EditCode(beCondition.Key3, beCondition.SysInfo, dataRow.Key3Code);
                    break;

                // 商品
                case KomokuID.Syohin:
                    // 商コードを出力
                    if (beCondition.IsScd)
                    {
                        // With IsScd, the code is joined to the name limited to
                        // SyohinMeiDisplayDigits; without it, only that limited name is returned.
                        target = KomokuEdit.EditCode(beCondition.Key3, beCondition.SysInfo, dataRow.Key3Code, KomokuEdit.GetDisplayDigitText(dataRow.Key3Mei1, beCondition.SyohinMeiDisplayDigits));
                    }
                    else
                    {
                        target = KomokuEdit.GetDisplayDigitText(dataRow.Key3Mei1, beCondition.SyohinMeiDisplayDigits);
                    }
                    break;

                // 仕入先
                case KomokuID.Shiresaki:
                    // Unlike the other kinds, the limit applies to the joined code and name rather
                    // than to the name alone: TorihikisakiDisplayDigits plus ShireKeta plus 2. For
                    // example, 30 + 6 + 2 gives 38.
                    target = KomokuEdit.GetDisplayDigitText(KomokuEdit.EditCode(beCondition.Key3, beCondition.SysInfo, dataRow.Key3Code, dataRow.Key3Mei1), (beCondition.TorihikisakiDisplayDigits + beCondition.SysInfo.ShireKeta + 2));
                    break;

                // 部門・部門コード付部門
                case KomokuID.SyoBumon:
                case KomokuID.Bumon:
                    target = KomokuEdit.EditCode(beCondition.Key3, beCondition.SysInfo, dataRow.Key3Code, KomokuEdit.GetDisplayDigitText(dataRow.Key3Mei1, beCondition.BumonDisplayDigits));
                    break;
                // 部門グループ
                case KomokuID.BumonGroup:
                    // BumonGroup uses its own formatter, which takes the BumonKeta code length
                    // directly instead of the key kind.
                    target = KomokuEdit.EditFormBumonGroupCode(beCondition.SysInfo.BumonKeta, dataRow.Key3Code, KomokuEdit.GetDisplayDigitText(dataRow.Key3Mei1, beCondition.BumonDisplayDigits));
                    break;

                // 担当者・担当者コード付担当者
                case KomokuID.SyoTantosya:
                case KomokuID.Tantosya:
                    target = KomokuEdit.EditCode(beCondition.Key3, beCondition.SysInfo, dataRow.Key3Code, KomokuEdit.GetDisplayDigitText(dataRow.Key3Mei1, beCondition.TantosyaDisplayDigits));
                    break;
                // 仕入区分
                case KomokuID.ShireKubun1:
                case KomokuID.ShireKubun2:
                case KomokuID.ShireKubun3:
                case KomokuID.ShireKubun4:
                case KomokuID.ShireKubun5:
                    target = KomokuEdit.EditCode(beCondition.Key3, beCondition.SysInfo, dataRow.Key3Code, KomokuEdit.GetDisplayDigitText(dataRow.Key3Mei1, beCondition.TorihikisakiKubunDisplayDigits));
                    break;

                // 商品区分
                case KomokuID.SyohinKubun1:
                case KomokuID.SyohinKubun2:
                case KomokuID.SyohinKubun3:
                case KomokuID.SyohinKubun4:
                case KomokuID.SyohinKubun5:
                    target = KomokuEdit.EditCode(beCondition.Key3, beCondition.SysInfo, dataRow.Key3Code, KomokuEdit.GetDisplayDigitText(dataRow.Key3Mei1, beCondition.SyohinKubunDisplayDigits));
                    break;

                case KomokuID.Tekiyo:
                    target = KomokuEdit.EditCode(beCondition.Key3, beCondition.SysInfo, dataRow.Key3Code, KomokuEdit.GetDisplayDigitText(dataRow.Key3Mei1, beCondition.TekiyoDisplayDigits));
                    break;

                // 工事
                case KomokuID.Project:
                    target = KomokuEdit.EditCode(beCondition.Key3, beCondition.SysInfo, dataRow.Key3Code, KomokuEdit.GetDisplayDigitText(dataRow.Key3Mei1, beCondition.ProjectDisplayDigits));
                    break;
                case KomokuID.Key3SyohinMei:
                case KomokuID.Lot:
                    // EditLotCaption is used only when neither Key1 nor Key2 is Syohin and neither
                    // Key1ContainsLotKey nor Key2ContainsLotKey is set; otherwise EditCode is
                    // used. Both paths pass the name limited to SyohinMeiDisplayDigits.
                    if (beCondition.Key1 != KomokuID.Syohin
                        && beCondition.Key2 != KomokuID.Syohin
                        && !beCondition.Key1ContainsLotKey
                        && !beCondition.Key2ContainsLotKey)
                    {
                        target = KomokuEdit.EditLotCaption(beCondition.Key3, beCondition.SysInfo, dataRow.Key3Code, KomokuEdit.GetDisplayDigitText(dataRow.Key3Mei1, beCondition.SyohinMeiDisplayDigits));
                    }
                    else
                    {
                        target = KomokuEdit.EditCode(beCondition.Key3, beCondition.SysInfo, dataRow.Key3Code, KomokuEdit.GetDisplayDigitText(dataRow.Key3Mei1, beCondition.SyohinMeiDisplayDigits));
                    }
                    break;

                default:
                    throw new TormetoArgumentException();
            }

            return target;
        }

        private static string GetKey3CodeMei1Kanrigai(BES4B00Condition beCondition, BES4B00 dataRow)
        {
            // Builds the label for a Value15 row. maeKeta spaces take the place of the code area,
            // and the padded label goes to GetDisplayDigitText with maeKeta plus displayKeta. For
            // example, Shiresaki with ShireKeta 6 and TorihikisakiDisplayDigits 30 gives 8 leading
            // spaces and a limit of 38. Kinds without a case throw TormetoArgumentException.
            string target = string.Empty;
            int maeKeta = 0;
            int displayKeta = 0;
            bool isExcelQuery = false;

            switch (beCondition.Key3)
            {
                // 規格
                case KomokuID.Kikaku:
                    // Kikaku and TekiyoMei have no code part, so the label starts at column 0 and
                    // only the name digits limit it.
                    maeKeta = 0;
                    displayKeta = beCondition.Key3KikakuKatabanDisplayDigits;
                    break;

                // 摘要名
                case KomokuID.TekiyoMei:
                    maeKeta = 0;
                    displayKeta = beCondition.TekiyoDisplayDigits;
                    break;
                // コード＋名型
                case KomokuID.KeteiKenZei:
                case KomokuID.SyoKeteiKenZei:
                case KomokuID.ShireNo2:
                case KomokuID.Color:
                case KomokuID.Size:
                case KomokuID.Biko:
                case KomokuID.ZeiritsuBetsu:
                case KomokuID.Day:
                case KomokuID.Key3SyohinMei:
                case KomokuID.Lot:
                    // Code-and-name kinds, Day and the lot (lines without one) have no separate name column, so the bare label
                    // is used without padding.
                    isExcelQuery = true;
                    break;

                // 商品
                case KomokuID.Syohin:
                    // 商品コードを出力
                    if (beCondition.IsScd)
                    {
                        // With IsScd, the offset is the Syohin code length plus 2, so a code
                        // length of 13 gives 15; without IsScd, the label starts at column 0.
                        maeKeta = beCondition.SysInfo.GetCodeLength(beCondition.Key3) + 2;
                    }
                    else
                    {
                        maeKeta = 0;
                    }

                    displayKeta = beCondition.SyohinMeiDisplayDigits;
                    break;

                // 仕入先
                case KomokuID.Shiresaki:
                    maeKeta = (beCondition.SysInfo.ShireKeta + 2);
                    displayKeta = beCondition.TorihikisakiDisplayDigits;
                    break;

                // 部門・部門コード付部門
                case KomokuID.SyoBumon:
                case KomokuID.Bumon:
                case KomokuID.BumonGroup:
                    // BumonGroup shares the offset and name digits of the two Bumon kinds.
                    maeKeta = (beCondition.SysInfo.BumonKeta + 2);
                    displayKeta = beCondition.BumonDisplayDigits;
                    break;

                // 担当者・担当者コード付担当者
                case KomokuID.SyoTantosya:
                case KomokuID.Tantosya:
                    maeKeta = (beCondition.SysInfo.TantosyaKeta + 2);
                    displayKeta = beCondition.TantosyaDisplayDigits;
                    break;

                // 仕入区分
                case KomokuID.ShireKubun1:
                case KomokuID.ShireKubun2:
                case KomokuID.ShireKubun3:
                case KomokuID.ShireKubun4:
                case KomokuID.ShireKubun5:
                    maeKeta = (beCondition.SysInfo.ShireKubunKeta + 2);
                    displayKeta = beCondition.TorihikisakiKubunDisplayDigits;
                    break;
                // 商品区分
                case KomokuID.SyohinKubun1:
                case KomokuID.SyohinKubun2:
                case KomokuID.SyohinKubun3:
                case KomokuID.SyohinKubun4:
                case KomokuID.SyohinKubun5:
                    maeKeta = (beCondition.SysInfo.SyohinKubunKeta + 2);
                    displayKeta = beCondition.SyohinKubunDisplayDigits;
                    break;

                // 摘要
                case KomokuID.Tekiyo:
                    maeKeta = (beCondition.SysInfo.TekiyoKeta + 2);
                    displayKeta = beCondition.TekiyoDisplayDigits;
                    break;

                // 工事
                case KomokuID.Project:
                    // Project uses a fixed offset of 18 instead of a code length from SysInfo.
                    maeKeta = 18;
                    displayKeta = beCondition.ProjectDisplayDigits;
                    break;

                default:
                    throw new TormetoArgumentException();
            }

            if (isExcelQuery)
            {
                // The unpadded branch ignores maeKeta and displayKeta, which both stay 0 for these
                // kinds.
                target = "管  理  外";
            }
            else
            {
                // コードの桁数
                target = KomokuEdit.GetDisplayDigitText(new String(' ', maeKeta) + "管  理  外", displayKeta + maeKeta);

            }
            return target;
        }

        protected override OutputDesignLayout GetOutputDesignLayoutExcel()
        {
            // Excel output picks one of two design resources by InjiTypeSyohin alone. IsTabular
            // plays no part, and no layout editor is applied.
            if (CurrentCondition.InjiTypeSyohin)
            {
                return PelrinixOutputControllerBase.GetDesign(CallerId, "TORMETO.Pelrinix.S4B00.Syohin.ExcelDesign");
            }
            else
            {
                return PelrinixOutputControllerBase.GetDesign(CallerId, "TORMETO.Pelrinix.S4B00.Shire.ExcelDesign");
            }
        }

        protected override List<String> GetInvisibleTypeList()
        {
            // Returns the names of the columns to hide; a column not named here stays visible. The
            // key tests read two objects: the Shiresaki and None checks use
            // ConditionCollection[(int)TitleNo], while the Lot, Key3SyohinMei and name-only checks
            // use CurrentCondition.
            var target = new List<string>();
            if (!CurrentCondition.IsDenkuGoto)
            {
                target.Add("ColKey0Denku");
            }

            // キーごとに対象列を非表示にする
            if (this.ConditionCollection[(int)TitleNo].Key1 != KomokuID.Shiresaki && this.CurrentCondition.Key1 != KomokuID.Lot && this.CurrentCondition.Key1 != KomokuID.Key3SyohinMei)
            {
                // For example, Key1 Bumon hides only ColKey1Mei2; Key1 Day hides ColKey1Mei2 and
                // ColKey1Mei1; Key1 None hides all three Key1 columns; Key1 Shiresaki, Lot or
                // Key3SyohinMei hides none of them. Key2 follows the same rules below.
                target.Add("ColKey1Mei2");
                // 1行目のキー
                if (this.ConditionCollection[(int)TitleNo].Key1 == KomokuID.None)
                {
                    target.Add("ColKey1Code");
                    target.Add("ColKey1Mei1");
                }
                else if (this.CurrentCondition.Key1 == KomokuID.Day || this.CurrentCondition.Key1 == KomokuID.Biko || this.CurrentCondition.Key1 == KomokuID.Kikaku || this.CurrentCondition.Key1 == KomokuID.Color || this.CurrentCondition.Key1 == KomokuID.Size || this.CurrentCondition.Key1 == KomokuID.TekiyoMei || this.CurrentCondition.Key1 == KomokuID.ShireNo2 || this.CurrentCondition.Key1 == KomokuID.SyoKeteiKenZei || this.CurrentCondition.Key1 == KomokuID.KeteiKenZei)
                {
                    target.Add("ColKey1Mei1");
                }
            }

            if (this.ConditionCollection[(int)TitleNo].Key2 != KomokuID.Shiresaki && this.CurrentCondition.Key2 != KomokuID.Lot && this.CurrentCondition.Key2 != KomokuID.Key3SyohinMei)
            {
                target.Add("ColKey2Mei2");
                // 2行目のキー
                if (this.ConditionCollection[(int)TitleNo].Key2 == KomokuID.None)
                {
                    target.Add("ColKey2Code");
                    target.Add("ColKey2Mei1");
                }
                else if (this.CurrentCondition.Key2 == KomokuID.Day || this.CurrentCondition.Key2 == KomokuID.Biko || this.CurrentCondition.Key2 == KomokuID.Kikaku || this.CurrentCondition.Key2 == KomokuID.Color || this.CurrentCondition.Key2 == KomokuID.Size || this.CurrentCondition.Key2 == KomokuID.TekiyoMei || this.CurrentCondition.Key2 == KomokuID.ShireNo2 || this.CurrentCondition.Key2 == KomokuID.SyoKeteiKenZei || this.CurrentCondition.Key2 == KomokuID.KeteiKenZei)
                {
                    target.Add("ColKey2Mei1");
                }
            }

            // 3行目のキー
            if (this.ConditionCollection[(int)TitleNo].Key3 != KomokuID.Shiresaki && this.CurrentCondition.Key3 != KomokuID.Lot && this.CurrentCondition.Key3 != KomokuID.Key3SyohinMei)
            {
                // Key3 never hides its Mei1 column. Mei2 is kept only for Shiresaki, Lot and
                // Key3SyohinMei, the kinds CreateTextFormat gives a Key3Mei2 field.
                target.Add("ColKey3Mei2");
            }
            if (this.CurrentCondition.Key3 == KomokuID.Syohin && !this.CurrentCondition.IsScd)
            {
                // This matches CreateTextFormat, which also leaves out Key3Code for Syohin without
                // IsScd.
                target.Add("ColKey3Code");
            }

            // 印刷対象：商品の時は仕入先・仕入金関連項目はいらない
            if (this.CurrentCondition.InjiTypeSyohin)
            {
                // 入荷数
                if (!this.CurrentCondition.IsNyukaSu)
                {
                    // These four columns are tested only under InjiTypeSyohin; outside it, none of
                    // them is ever added to the hide list here.
                    target.Add("ColNyukasu");
                }

                // 返品数
                if (!this.CurrentCondition.IsHenpinSu)
                {
                    target.Add("ColHenpinsu");
                }

                // 純仕入数
                if (!this.CurrentCondition.IsJunShireSu)
                {
                    target.Add("ColJunShiresu");
                }

                // 平均単価
                if (!this.CurrentCondition.IsHeikinTanka)
                {
                    target.Add("ColHeikinTanka");
                }
            }

            // 印刷対象：商品／仕入先の時は共通項目のはず
            // 仕入
            if (!this.CurrentCondition.IsShire)
            {
                // IsShire hides ColShireShiresaki and ColShireSyohin together, whatever
                // InjiTypeSyohin is.
                target.Add("ColShireShiresaki");
                target.Add("ColShireSyohin");
            }

            // 返品
            if (!this.CurrentCondition.IsHenpin)
            {
                target.Add("ColHenpin");
            }

            // 訂正値引
            if (!this.CurrentCondition.IsTeiseiNebiki)
            {
                target.Add("ColTeiseiNebiki");
            }

            // 印刷対象と出力項目による印刷指示
            // 雑仕入
            if (!this.CurrentCondition.IsZatsuShire)
            {
                // CreateTextFormat writes ZatsuShire, JunShire and Syozapi only when
                // InjiTypeSyohin is off, but here these three columns depend on their flags alone.
                target.Add("ColZatsuShire");
            }

            // 純仕入高
            if (!this.CurrentCondition.IsJunShire)
            {
                target.Add("ColJunShire");
            }

            // 諸雑費
            if (!this.CurrentCondition.IsSyozapi)
            {
                target.Add("ColSyozapi");
            }

            // 取引合計
            if (!this.CurrentCondition.IsTorihikiGokei)
            {
                target.Add("ColTorihikiGokei");
            }

            // 消費税
            if (!this.CurrentCondition.IsSyohizei)
            {
                target.Add("ColSyohizeiTo");
            }

            // 商品項目１,２,３,仕入先項目１,２,３の集計がされていないか指示が無い場合非表示にする
            if ((this.CurrentCondition.SysInfo.SyohinKomoku1Gokei == OnOffType.Off) || !this.CurrentCondition.IsSyohinKomoku1)
            {
                // A Komoku column stays visible only when SysInfo has its Gokei setting On and the
                // condition flag is set; either one being off hides it.
                target.Add("ColSyohinKomoku1");
            }
            if ((this.CurrentCondition.SysInfo.SyohinKomoku2Gokei == OnOffType.Off) || !this.CurrentCondition.IsSyohinKomoku2)
            {
                target.Add("ColSyohinKomoku2");
            }
            if ((this.CurrentCondition.SysInfo.SyohinKomoku3Gokei == OnOffType.Off) || !this.CurrentCondition.IsSyohinKomoku3)
            {
                target.Add("ColSyohinKomoku3");
            }
            if ((this.CurrentCondition.SysInfo.ShireKomoku1Gokei == OnOffType.Off) || !this.CurrentCondition.IsShireKomoku1)
            {
                target.Add("ColShireKomoku1");
            }
            if ((this.CurrentCondition.SysInfo.ShireKomoku2Gokei == OnOffType.Off) || !this.CurrentCondition.IsShireKomoku2)
            {
                target.Add("ColShireKomoku2");
            }
            if ((this.CurrentCondition.SysInfo.ShireKomoku3Gokei == OnOffType.Off) || !this.CurrentCondition.IsShireKomoku3)
            {
                target.Add("ColShireKomoku3");
            }

            // 印刷対象が商品の時にチェックされていない場合非表示にする
            if (!this.CurrentCondition.IsSyohinMei2 || this.CurrentCondition.Key3 != KomokuID.Syohin)
            {
                // Each of these four columns needs both its own flag and Key3 Syohin, the same
                // condition CreateTextFormat uses to write the field.
                target.Add("ColSyohinMei2");
            }
            if (!this.CurrentCondition.IsKikaku || this.CurrentCondition.Key3 != KomokuID.Syohin)
            {
                target.Add("ColKikakuKataban");
            }
            if (!this.CurrentCondition.IsColor || this.CurrentCondition.Key3 != KomokuID.Syohin)
            {
                target.Add("ColColor");
            }
            if (!this.CurrentCondition.IsSize || this.CurrentCondition.Key3 != KomokuID.Syohin)
            {
                target.Add("ColSize");
            }

            return target;
        }

        protected override OutputDocument GetOutputDocumentText()
        {
            return new ReportOutputDocumentText();
        }

        protected override void ExecuteOutputHelperTextFile(WaitContext context, OutputWorkerStateBase workerState, OutputEngine outputEngine, TextFileCreator textFileCreator)
        {
            // Passing AddEntityList here requires TextFileCreator to convert to IOutputEngine. On
            // failure, Cancel is set on the worker state rather than on the engine.
            if (!this.OutputHelper<TextFileCreator>(context, (OutputWorkerState)workerState, textFileCreator, AddEntityList))
            {
                workerState.Cancel = true;
            }
        }

        protected override void CreateTextFormat(OutputTextFormat textFormat)
        {
            // Items are added in the order written, and the Items list keeps that order. Key
            // columns take the same three shapes as in GetInvisibleTypeList: Shiresaki, Lot and
            // Key3SyohinMei get code, name 1 and name 2; Day and the other name-only kinds get
            // only the code; all remaining kinds get code and name 1. Codes are 36 wide and names
            // 40.
            textFormat.Items.Add(new TextItem("ShireKamoku", "仕入科目", 1, TextItemType.Numeric));

            if (this.CurrentCondition.IsDenkuGoto)
            {
                // 伝区ID
                textFormat.Items.Add(new TextItem("Key0Denku", "伝区", 1, TextItemType.Numeric));
            }

            // 合計軸１
            if (this.CurrentCondition.Key1 != KomokuID.None)
            {
                if (this.CurrentCondition.Key1 == KomokuID.Shiresaki || this.CurrentCondition.Key1 == KomokuID.Lot || this.CurrentCondition.Key1 == KomokuID.Key3SyohinMei)
                {
                    // Captions for the key columns come from the three SetTextKey helpers below,
                    // so a key kind added here also needs to fit their switches.
                    textFormat.Items.Add(new TextItem("Key1Code", SetTextKeyCodeCaption(this.CurrentCondition.Key1, this.SysInfo), 36, TextItemType.Text));
                    textFormat.Items.Add(new TextItem("Key1Mei1", SetTextKeyMei1Caption(this.CurrentCondition.Key1, this.SysInfo), 40, TextItemType.Text));
                    textFormat.Items.Add(new TextItem("Key1Mei2", SetTextKeyMei2Caption(this.CurrentCondition.Key1, this.SysInfo), 40, TextItemType.Text));
                }
                else if (this.CurrentCondition.Key1 == KomokuID.Day || this.CurrentCondition.Key1 == KomokuID.Biko || this.CurrentCondition.Key1 == KomokuID.Kikaku || this.CurrentCondition.Key1 == KomokuID.Color || this.CurrentCondition.Key1 == KomokuID.Size || this.CurrentCondition.Key1 == KomokuID.TekiyoMei || this.CurrentCondition.Key1 == KomokuID.ShireNo2 || this.CurrentCondition.Key1 == KomokuID.SyoKeteiKenZei || this.CurrentCondition.Key1 == KomokuID.KeteiKenZei)
                {
                    textFormat.Items.Add(new TextItem("Key1Code", SetTextKeyCodeCaption(this.CurrentCondition.Key1, this.SysInfo), 36, TextItemType.Text));
                }
                else
                {
                    textFormat.Items.Add(new TextItem("Key1Code", SetTextKeyCodeCaption(this.CurrentCondition.Key1, this.SysInfo), 36, TextItemType.Text));
                    textFormat.Items.Add(new TextItem("Key1Mei1", SetTextKeyMei1Caption(this.CurrentCondition.Key1, this.SysInfo), 40, TextItemType.Text));
                }
            }

            // 合計軸２
            if (this.CurrentCondition.Key2 != KomokuID.None)
            {
                if (this.CurrentCondition.Key2 == KomokuID.Shiresaki || this.CurrentCondition.Key2 == KomokuID.Lot || this.CurrentCondition.Key2 == KomokuID.Key3SyohinMei)
                {
                    textFormat.Items.Add(new TextItem("Key2Code", SetTextKeyCodeCaption(this.CurrentCondition.Key2, this.SysInfo), 36, TextItemType.Text));
                    textFormat.Items.Add(new TextItem("Key2Mei1", SetTextKeyMei1Caption(this.CurrentCondition.Key2, this.SysInfo), 40, TextItemType.Text));
                    textFormat.Items.Add(new TextItem("Key2Mei2", SetTextKeyMei2Caption(this.CurrentCondition.Key2, this.SysInfo), 40, TextItemType.Text));
                }
                else if (this.CurrentCondition.Key2 == KomokuID.Day || this.CurrentCondition.Key2 == KomokuID.Biko || this.CurrentCondition.Key2 == KomokuID.Kikaku || this.CurrentCondition.Key2 == KomokuID.Color || this.CurrentCondition.Key2 == KomokuID.Size || this.CurrentCondition.Key2 == KomokuID.TekiyoMei || this.CurrentCondition.Key2 == KomokuID.ShireNo2 || this.CurrentCondition.Key2 == KomokuID.SyoKeteiKenZei || this.CurrentCondition.Key2 == KomokuID.KeteiKenZei)
                {
                    textFormat.Items.Add(new TextItem("Key2Code", SetTextKeyCodeCaption(this.CurrentCondition.Key2, this.SysInfo), 36, TextItemType.Text));
                }
                else
                {
                    textFormat.Items.Add(new TextItem("Key2Code", SetTextKeyCodeCaption(this.CurrentCondition.Key2, this.SysInfo), 36, TextItemType.Text));
                    textFormat.Items.Add(new TextItem("Key2Mei1", SetTextKeyMei1Caption(this.CurrentCondition.Key2, this.SysInfo), 40, TextItemType.Text));
                }
            }

            // データ区分
            textFormat.Items.Add(new TextItem("DataKubun", "データ区分", 2, TextItemType.Text));

            // 3行目項目
            if (this.CurrentCondition.Key3 != KomokuID.Syohin || this.CurrentCondition.IsScd)
            {
                // Key3Mei1 is always written, Key3Code is left out for Syohin without IsScd, and
                // Key3Mei2 is added only for the three kinds that carry a second name.
                textFormat.Items.Add(new TextItem("Key3Code", SetTextKeyCodeCaption(this.CurrentCondition.Key3, this.SysInfo), 36, TextItemType.Text));
            }
            textFormat.Items.Add(new TextItem("Key3Mei1", SetTextKeyMei1Caption(this.CurrentCondition.Key3, this.SysInfo), 40, TextItemType.Text));
            if (this.CurrentCondition.Key3 == KomokuID.Shiresaki || this.CurrentCondition.Key3 == KomokuID.Lot || this.CurrentCondition.Key3 == KomokuID.Key3SyohinMei)
            {
                textFormat.Items.Add(new TextItem("Key3Mei2", SetTextKeyMei2Caption(this.CurrentCondition.Key3, this.SysInfo), 40, TextItemType.Text));
            }

            if (this.CurrentCondition.Key3 == KomokuID.Syohin)
            {
                if (this.CurrentCondition.IsSyohinMei2)
                {
                    // These four fields take their captions from SysInfo and use widths of 256,
                    // 36, 7 and 5.
                    textFormat.Items.Add(new TextItem("SyohinMei2", this.SysInfo.SyohinMei2Mei, 256, TextItemType.Text));
                }
                if (this.CurrentCondition.IsKikaku)
                {
                    textFormat.Items.Add(new TextItem("KikakuKataban", this.SysInfo.KikakuMei, 36, TextItemType.Text));
                }
                if (this.CurrentCondition.IsColor)
                {
                    textFormat.Items.Add(new TextItem("Color", this.SysInfo.ColorMei, 7, TextItemType.Text));
                }
                if (this.CurrentCondition.IsSize)
                {
                    textFormat.Items.Add(new TextItem("Size", this.SysInfo.SizeMei, 5, TextItemType.Text));
                }
            }

            // 印刷対象：商品の時は仕入先・仕入金関連項目はいらない
            if (this.CurrentCondition.InjiTypeSyohin)
            {
                // 入荷数
                if (this.CurrentCondition.IsNyukaSu)
                {
                    // Quantity columns exist only under InjiTypeSyohin, matching the hide rules in
                    // GetInvisibleTypeList.
                    textFormat.Items.Add(new TextItem("Nyukasu", "入荷数", 18, TextItemType.Numeric));
                }

                // 返品数
                if (this.CurrentCondition.IsHenpinSu)
                {
                    textFormat.Items.Add(new TextItem("Henpinsu", "返品数", 18, TextItemType.Numeric));
                }

                // 純仕入数
                if (this.CurrentCondition.IsJunShireSu)
                {
                    textFormat.Items.Add(new TextItem("JunShiresu", "純仕入数", 18, TextItemType.Numeric));
                }
            }

            // 仕入
            if (this.CurrentCondition.IsShire)
            {
                // The item id follows InjiTypeSyohin, choosing ShireSyohin or ShireShiresaki, both
                // of which SetEntities fills from the tax-in or tax-out pair. Amount items use the
                // format {0:f0} and are written with no decimal places.
                textFormat.Items.Add(new TextItem(this.CurrentCondition.InjiTypeSyohin ? "ShireSyohin" : "ShireShiresaki", "仕入", 14, TextItemType.Numeric) { Format = "{0:f0}" });
            }

            // 返品
            if (this.CurrentCondition.IsHenpin)
            {
                textFormat.Items.Add(new TextItem("Henpin", "返品", 14, TextItemType.Numeric) { Format = "{0:f0}" });
            }

            // 訂正値引
            if (this.CurrentCondition.IsTeiseiNebiki)
            {
                textFormat.Items.Add(new TextItem("TeiseiNebiki", "訂正・値引", 14, TextItemType.Numeric) { Format = "{0:f0}" });
            }

            // 印刷対象と出力項目による印刷指示
            // 条件印刷対象が商品以外で出力項目が雑仕入なら項目を追加する
            if (!this.CurrentCondition.InjiTypeSyohin)
            {
                // 雑仕入
                if (this.CurrentCondition.IsZatsuShire)
                {
                    // These three amounts are written only when InjiTypeSyohin is off and their
                    // own flag is set.
                    textFormat.Items.Add(new TextItem("ZatsuShire", "雑仕入", 14, TextItemType.Numeric) { Format = "{0:f0}" });
                }

                // 純仕入高
                if (this.CurrentCondition.IsJunShire)
                {
                    textFormat.Items.Add(new TextItem("JunShire", "純仕入高", 14, TextItemType.Numeric) { Format = "{0:f0}" });
                }

                // 諸雑費
                if (this.CurrentCondition.IsSyozapi)
                {
                    textFormat.Items.Add(new TextItem("Syozapi", "諸雑費", 14, TextItemType.Numeric) { Format = "{0:f0}" });
                }
            }

            // 取引合計
            if (this.CurrentCondition.IsTorihikiGokei)
            {
                textFormat.Items.Add(new TextItem("TorihikiGokei", "取引合計", 14, TextItemType.Numeric) { Format = "{0:f0}" });
            }

            // 消費税
            if (this.CurrentCondition.IsSyohizei)
            {
                textFormat.Items.Add(new TextItem("SyohizeiTo", "消費税", 14, TextItemType.Numeric) { Format = "{0:f0}" });
            }

            // 平均単価
            if (this.CurrentCondition.InjiTypeSyohin && this.CurrentCondition.IsHeikinTanka)
            {
                // HeikinTanka is written only under InjiTypeSyohin and is 10 wide, narrower than
                // the other amounts.
                textFormat.Items.Add(new TextItem("HeikinTanka", "平均単価", 10, TextItemType.Numeric) { Format = "{0:f0}" });
            }

            // 商品項目１
            if (this.SysInfo.SyohinKomoku1Gokei == OnOffType.On && this.CurrentCondition.IsSyohinKomoku1)
            {
                // Each Komoku field needs its SysInfo Gokei setting On and its condition flag, the
                // inverse of the hide rule in GetInvisibleTypeList, and it takes its caption from
                // SysInfo.
                textFormat.Items.Add(new TextItem("SyohinKomoku1", this.SysInfo.SyohinKomoku1Mei, 18, TextItemType.Numeric) { Format = "{0:f0}" });
            }
            // 商品項目２
            if (this.SysInfo.SyohinKomoku2Gokei == OnOffType.On && this.CurrentCondition.IsSyohinKomoku2)
            {
                textFormat.Items.Add(new TextItem("SyohinKomoku2", this.SysInfo.SyohinKomoku2Mei, 18, TextItemType.Numeric) { Format = "{0:f0}" });
            }
            // 商品項目３
            if (this.SysInfo.SyohinKomoku3Gokei == OnOffType.On && this.CurrentCondition.IsSyohinKomoku3)
            {
                textFormat.Items.Add(new TextItem("SyohinKomoku3", this.SysInfo.SyohinKomoku3Mei, 18, TextItemType.Numeric) { Format = "{0:f0}" });
            }
            // 仕入先項目１
            if (this.SysInfo.ShireKomoku1Gokei == OnOffType.On && this.CurrentCondition.IsShireKomoku1)
            {
                textFormat.Items.Add(new TextItem("ShireKomoku1", this.SysInfo.ShireKomoku1Mei, 18, TextItemType.Numeric) { Format = "{0:f0}" });
            }
            // 仕入先項目２
            if (this.SysInfo.ShireKomoku2Gokei == OnOffType.On && this.CurrentCondition.IsShireKomoku2)
            {
                textFormat.Items.Add(new TextItem("ShireKomoku2", this.SysInfo.ShireKomoku2Mei, 18, TextItemType.Numeric) { Format = "{0:f0}" });
            }
            // 仕入先項目３
            if (this.SysInfo.ShireKomoku3Gokei == OnOffType.On && this.CurrentCondition.IsShireKomoku3)
            {
                textFormat.Items.Add(new TextItem("ShireKomoku3", this.SysInfo.ShireKomoku3Mei, 18, TextItemType.Numeric) { Format = "{0:f0}" });
            }
        }

        private string SetTextKeyCodeCaption(KomokuID key, TORMETO.Pelrinix.BusinessEntity.BESysInfo sysInfo)
        {
            // Builds the code column caption from the trimmed EditBunruiId title. Day, Lot,
            // Key3SyohinMei and BumonGroup get fixed captions, the listed name-only kinds get the
            // title alone, and every other kind gets the title followed by コード.
            string title = KomokuEdit.EditBunruiId(key, sysInfo, false).TrimEnd();
            string keyCodeCaption = String.Empty;
            switch (key)
            {
                case KomokuID.Day:
                    keyCodeCaption = "仕入日";
                    break;
                case KomokuID.ShireNo2:
                case KomokuID.Tekiyo:
                case KomokuID.Kikaku:
                case KomokuID.Color:
                case KomokuID.Size:
                case KomokuID.Biko:
                case KomokuID.TekiyoMei:
                case KomokuID.ZeiritsuBetsu:
                case KomokuID.SyoKeteiKenZei:
                case KomokuID.KeteiKenZei:
                    keyCodeCaption = title;
                    break;
                case KomokuID.Lot:
                case KomokuID.Key3SyohinMei:
                    keyCodeCaption = "商品コード";
                    break;
                case KomokuID.BumonGroup:
                    keyCodeCaption = "部門グループコード";
                    break;
                default:
                    keyCodeCaption = title + "コード";
                    break;
            }
            return keyCodeCaption;
        }

        private string SetTextKeyMei1Caption(KomokuID key, TORMETO.Pelrinix.BusinessEntity.BESysInfo sysInfo)
        {
            // Builds the first name caption in two steps. A base caption comes from
            // SysInfo.GetName, replaced by fixed text for Tekiyo and for Lot and Key3SyohinMei. A
            // suffix is then chosen by kind. For example, Tekiyo yields 摘要 plus 名, and Lot yields
            // 商品 plus 名. Shiresaki appends 名１, while ZeiritsuBetsu and BumonGroup get fixed
            // captions that ignore the base.
            string mei1Caption;
            String colKeyMei1 = String.Empty;
            if (key == KomokuID.Tekiyo)
            {
                mei1Caption = "摘要";
            }
            else if (key == KomokuID.Lot || key == KomokuID.Key3SyohinMei)
            {
                mei1Caption = "商品";
            }
            else
            {
                mei1Caption = sysInfo.GetName(key, false);
            }

            switch (key)
            {
                case KomokuID.ShireNo2:
                case KomokuID.Kikaku:
                case KomokuID.Color:
                case KomokuID.Size:
                case KomokuID.Biko:
                case KomokuID.Day:
                case KomokuID.TekiyoMei:
                case KomokuID.SyoKeteiKenZei:
                case KomokuID.KeteiKenZei:
                    // As Key1 or Key2, these kinds get no name field in CreateTextFormat. As Key3,
                    // Key3Mei1 is always written, so it gets this empty caption.
                    colKeyMei1 = "";
                    break;
                case KomokuID.Shiresaki:
                    colKeyMei1 = mei1Caption + "名１";
                    break;

                case KomokuID.ZeiritsuBetsu:
                    colKeyMei1 = "軽減税率マーク";
                    break;
                case KomokuID.BumonGroup:
                    colKeyMei1 = "部門グループ名";
                    break;
                default:
                    colKeyMei1 = mei1Caption + "名";
                    break;
            }

            return colKeyMei1;
        }

        private string SetTextKeyMei2Caption(KomokuID key, TORMETO.Pelrinix.BusinessEntity.BESysInfo sysInfo)
        {
            // Lot and Key3SyohinMei use the trimmed title as is. The only other kind
            // CreateTextFormat passes here is Shiresaki, which gets 名２ appended.
            string title = KomokuEdit.EditBunruiId(key, sysInfo, false).TrimEnd();
            if (key == KomokuID.Lot || key == KomokuID.Key3SyohinMei)
            {
                return title;
            }
            else
            {
                return title + "名２";
            }
        }

        /// <summary>
        /// 帳表ドキュメント処理時のワーカクラス
        /// </summary>
        private class OutputWorkerState : OutputWorkerStateBase
        {
            /// <summary>
            /// 基底クラスの ViewDocument プロパティをキャストして取得するプロパティを定義
            /// </summary>
            public new ViewDocument ViewDocument
            {
                get
                {
                    // The cast holds for the document made by CreateViewDocument below;
                    // ReflectedViewDocument casts the view to the same type.
                    return (ViewDocument)base.ViewDocument;
                }
                set
                {
                    base.ViewDocument = value;
                }
            }
            /// <summary>
            /// ワーカ処理時のデータ設定
            /// </summary>
            public OutputWorkerState(BES4B00Condition condition, OutputConditionEx outputCondition)
                : base(condition, outputCondition)
            {
            }

            /// <summary>
            /// ドキュメント処理時に集計結果を格納する領域を作成します。
            /// </summary>
            protected override IViewDocument CreateViewDocument()
            {
                // Each call returns a new ViewDocument, whose S4B00Result ReflectedViewDocument
                // clears and refills with the aggregated rows.
                return new ViewDocument();
            }
        }
    }
}
