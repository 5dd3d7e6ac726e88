/*
 * Drives the H3300 report: it builds condition and item-select dialogs, loads tax data, lists
 * which item codes may serve as the three extraction keys and as output ranges, and turns
 * calculated BEH3300 rows into screen lists, print layouts and Excel output. The screen path runs
 * CalculateOutput, ReflectedViewDocument and GetDisplayCollection, which inserts product sub-rows.
 * The print path runs ExecuteOutputHelper, OutputHelper and AddEntityList, which recalculate the
 * data, format key captions by row kind and feed records to the engine. Digit settings are copied
 * from the first condition to the rest on build, and zeroed outside H330001 before closing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.ClTools;
using TORMETO.BaseFramework;
using TORMETO.OutputTools;
using TORMETO.UITools;
using TORMETO.Controls;

namespace TORMETO.Pelrinix.Client.Report.H3300
{
    /// <summary>
    /// 印刷コントロールクラス
    /// </summary>
    internal class ReportController : PelrinixReportControllerBase<BEH3300Condition>
    {
        #region プロパティ

        /// <summary>
        /// 作業用出力状態を取得/設定します。
        /// </summary>
        private OutputWorkerState DisplayViewState
        {
            // The base keeps the state untyped. This cast relies on CreateDisplayViewState, which
            // in this class only ever creates OutputWorkerState instances.
            get { return (OutputWorkerState)base.DisplayViewState; }
            set { base.DisplayViewState = value; }
        }

        /// <summary>
        /// 項目色名を取得します。
        /// </summary>
        public override string ColorItemName
        {
            // Empty entries between the commas keep every later name at a fixed position in the
            // list. SetColor reads ColorSetting entries 0 to 5, 7 and 8.
            get { return "罫線,タイトル行,明細行,,別名／別計,毎名／毎計,,期間合計,マイナス値,,,,,,,"; }
        }

        /// <summary>
        /// メインフォームを取得します。
        /// </summary>
        public new MainForm MainForm
        {
            // Hides the base property with a typed view, so callers here can use MainForm members
            // without casting.
            get { return (MainForm)base.MainForm; }
        }
        #endregion

        /// <summary>
        /// 印刷コントロールクラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="mainForm">メインフォーム。</param>
        /// <param name="container">IContainer。</param>
        public ReportController(MainForm mainForm, System.ComponentModel.IContainer container)
            : base(mainForm, container)
        {
            // Both dialogs receive this controller. Load later casts m_ConditionDialog back to
            // ConditionDialog to hand it the tax list, so this field must keep holding a
            // ConditionDialog for that cast to succeed.
            m_ConditionDialog = new ConditionDialog(this);
            m_ItemSelectDialog = new ItemSelectDialog(this);
        }

        /// <summary>
        /// 初期化を実行します。
        /// </summary>
        /// <returns></returns>
        public override bool Load()
        {
            // The base load runs first. Its result is returned at the end only if the tax lookup
            // succeeds; if the lookup fails, false is returned whatever the base returned.
            bool ret = base.Load();

            // 消費税取得
            BusinessEntityResult<List<BETAX>> taxter = CPTAXFactory.Create().Find(this.CallerId, new BETAXCondition());
            // On an error the form is closed and loading stops before Initialize runs.
            if (taxter.Status == TORMETO.BaseFramework.BusinessStatus.Error)
            {
                // The service's error text is shown with the screen caption as the box title,
                // before the form is closed.
                TormetoMessageBox.ShowExclamation(this.MainForm, taxter.ErrorMessage, this.Caption);
                this.MainForm.Close();
                return false;
            }
            ((ConditionDialog)m_ConditionDialog).Initialize(taxter.Target);

            // 出力情報設定
            this.OutputCondition.PreviewVisible = true; // プレビュー
            // Preview and PDF output are offered and text-file output is hidden. Company name,
            // creation date, table form and user name remain selectable on the output settings.
            this.OutputCondition.PdfVisible = true; // PDF化
            this.OutputCondition.TextFileVisible = false; // テキスト
            this.OutputCondition.CompanyNameEnabled = true;  // 会社名
            this.OutputCondition.OutputDateEnabled = true;   // 作成日
            this.OutputCondition.TabularEnabled = true;      // 表形式
            this.OutputCondition.OutputUserEnabled = true;   // 担当者名

            return ret;
        }

        /// <summary>
        /// 初期条件を初期化します。
        /// </summary>
        protected override bool InitializeConditionData()
        {
            // If the base initialization fails, no condition is corrected and false is returned at
            // once.
            if (!base.InitializeConditionData())
            {
                return false;
            }

            // CorrectForClient acts on the current condition only, while the lot clean-up below
            // walks every condition stored in ConditionCollection.
            this.CurrentCondition.CorrectForClient();

            // With the lot option off, lot number and lot expiry may not remain selected. Every
            // stored condition is therefore rewritten so that no key or range item points at them.
            if (SysInfo.LotOption == OnOffType.Off)
            {
                ConditionCollection.ForEach((condition) =>
                {
                    // 抽出順序１
                    if (condition.Key1 == KomokuID.LOT_NO ||
                        condition.Key1 == KomokuID.LOT_YUKOKIGEN)
                    {
                        // A lot item in the first or second key simply falls back to NONE. The
                        // other keys are left untouched in that case.
                        condition.Key1 = KomokuID.NONE;
                    }
                    // 抽出順序２
                    if (condition.Key2 == KomokuID.LOT_NO ||
                        condition.Key2 == KomokuID.LOT_YUKOKIGEN)
                    {
                        condition.Key2 = KomokuID.NONE;
                    }
                    // 抽出順序３
                    if (condition.Key3 == KomokuID.LOT_NO ||
                        condition.Key3 == KomokuID.LOT_YUKOKIGEN)
                    {
                        // GetKey3IDList has no NONE entry, so a lot item in Key3 is replaced by
                        // TOKUISAKI, and Key1 and Key2 are cleared as well. Example: Key1 SYOHIN,
                        // Key2 TANTOSYA, Key3 LOT_NO becomes NONE, NONE, TOKUISAKI.
                        condition.Key1 = KomokuID.NONE;
                        condition.Key2 = KomokuID.NONE;
                        condition.Key3 = KomokuID.TOKUISAKI;
                    }
                    // 単一選択区分１
                    if (condition.Hani1 == KomokuID.LOT_NO)
                    {
                        // Only LOT_NO is checked for the single-selection items, matching
                        // GetOutputRangeIDList, which offers LOT_NO but not LOT_YUKOKIGEN.
                        condition.Hani1 = KomokuID.NONE;
                    }
                    // 単一選択区分２
                    if (condition.Hani2 == KomokuID.LOT_NO)
                    {
                        condition.Hani2 = KomokuID.NONE;
                    }
                    // 単一選択区分３
                    if (condition.Hani3 == KomokuID.LOT_NO)
                    {
                        condition.Hani3 = KomokuID.NONE;
                    }
                });
            }

            return true;
        }

        /// <summary>
        /// ＡＭＣを取得します
        /// </summary>
        protected override BusinessEntityResult<List<BEAMC>> GetAMC()
        {
            // GetAMC and SaveAMC each create a fresh CPH3300 proxy from the factory and pass the
            // caller id to identify this client.
            return CPH3300Factory.Create().LoadPelrinixApp(this.CallerId);
        }

        /// <summary>
        /// ＡＭＣの保存
        /// </summary>
        protected override void SaveAMC(List<BEAMC> amcList)
        {
            CPH3300Factory.Create().SavePelrinixApp(this.CallerId, amcList);
        }

        /// <summary>
        /// 抽出順１の項目コードリストを取得する。
        /// 対となるメソッドは、GetKomokuColumnList()メソッド。
        /// </summary>
        protected override List<KomokuID> GetKey1IDList()
        {
            // Offers NONE plus 29 items, ending with the two lot items that
            // InitializeConditionData clears when the lot option is off. The order matches the
            // first 30 entries of GetKomokuColumnList, with NONE in the TreeView position.
            return new List<KomokuID>()
            {   KomokuID.NONE, 
                KomokuID.TOKUISAKI,
                KomokuID.SYOHIN,
                KomokuID.TOKUISAKI_BUMON_GROUP,
                KomokuID.TOKUISAKI_TAISYOGAI_BUMON,
                KomokuID.TANTOSYA,
                KomokuID.TOKUISAKI_BUMON,
                KomokuID.TOKUISAKI_BUMON_TANTOSHA,
                
                KomokuID.TOKUISAKI_KUBUN1,
                KomokuID.TOKUISAKI_KUBUN2,
                KomokuID.TOKUISAKI_KUBUN3,
                KomokuID.TOKUISAKI_KUBUN4,
                KomokuID.TOKUISAKI_KUBUN5,
                KomokuID.SYOHIN_KUBUN1,
                KomokuID.SYOHIN_KUBUN2,
                KomokuID.SYOHIN_KUBUN3,
                KomokuID.SYOHIN_KUBUN4,
                KomokuID.SYOHIN_KUBUN5,

                KomokuID.TEKIYO, 
                KomokuID.BIKO, 
                KomokuID.KIKAKU_KATABAN,
                KomokuID.COLOR,
                KomokuID.SIZE,
                KomokuID.TYOKUSOUSAKI,
                KomokuID.PROJECT,
                KomokuID.TEKIYOME,
                KomokuID.JUCHU_NO2,
                KomokuID.ZEIRITSU_BETSU,
                KomokuID.LOT_NO,
                KomokuID.LOT_YUKOKIGEN
            };
        }

        /// <summary>
        /// 抽出順２の項目コードリストを取得する。
        /// </summary>
        protected override List<KomokuID> GetKey2IDList()
        {
            // Same 30 entries in the same order as GetKey1IDList, so the first and second keys
            // offer identical choices.
            return new List<KomokuID>()
            {   KomokuID.NONE, 
                KomokuID.TOKUISAKI,
                KomokuID.SYOHIN,
                KomokuID.TOKUISAKI_BUMON_GROUP,
                KomokuID.TOKUISAKI_TAISYOGAI_BUMON,
                KomokuID.TANTOSYA,
                KomokuID.TOKUISAKI_BUMON,
                KomokuID.TOKUISAKI_BUMON_TANTOSHA,
                
                KomokuID.TOKUISAKI_KUBUN1,
                KomokuID.TOKUISAKI_KUBUN2,
                KomokuID.TOKUISAKI_KUBUN3,
                KomokuID.TOKUISAKI_KUBUN4,
                KomokuID.TOKUISAKI_KUBUN5,
                KomokuID.SYOHIN_KUBUN1,
                KomokuID.SYOHIN_KUBUN2,
                KomokuID.SYOHIN_KUBUN3,
                KomokuID.SYOHIN_KUBUN4,
                KomokuID.SYOHIN_KUBUN5,

                KomokuID.TEKIYO, 
                KomokuID.BIKO, 
                KomokuID.KIKAKU_KATABAN,
                KomokuID.COLOR,
                KomokuID.SIZE,
                KomokuID.TYOKUSOUSAKI,
                KomokuID.PROJECT,
                KomokuID.TEKIYOME,
                KomokuID.JUCHU_NO2,
                KomokuID.ZEIRITSU_BETSU,
                KomokuID.LOT_NO,
                KomokuID.LOT_YUKOKIGEN
            };
        }

        /// <summary>
        /// 抽出順３の項目コードリストを取得する。
        /// </summary>
        protected override List<KomokuID> GetKey3IDList()
        {
            // Unlike the first two keys, this list has no NONE entry. That is why the lot clean-up
            // in InitializeConditionData puts TOKUISAKI here instead of clearing Key3.
            return new List<KomokuID>()
            {   KomokuID.TOKUISAKI,
                KomokuID.SYOHIN,
                KomokuID.TOKUISAKI_BUMON_GROUP,
                KomokuID.TOKUISAKI_TAISYOGAI_BUMON,
                KomokuID.TANTOSYA,
                KomokuID.TOKUISAKI_BUMON,
                KomokuID.TOKUISAKI_BUMON_TANTOSHA,

                KomokuID.TOKUISAKI_KUBUN1,
                KomokuID.TOKUISAKI_KUBUN2,
                KomokuID.TOKUISAKI_KUBUN3,
                KomokuID.TOKUISAKI_KUBUN4,
                KomokuID.TOKUISAKI_KUBUN5,
                KomokuID.SYOHIN_KUBUN1,
                KomokuID.SYOHIN_KUBUN2,
                KomokuID.SYOHIN_KUBUN3,
                KomokuID.SYOHIN_KUBUN4,
                KomokuID.SYOHIN_KUBUN5,

                KomokuID.TEKIYO, 
                KomokuID.BIKO, 
                KomokuID.KIKAKU_KATABAN,
                KomokuID.COLOR,
                KomokuID.SIZE,
                KomokuID.TYOKUSOUSAKI,
                KomokuID.PROJECT,
                KomokuID.TEKIYOME,
                KomokuID.JUCHU_NO2,
                KomokuID.ZEIRITSU_BETSU,
                KomokuID.LOT_NO,
                KomokuID.LOT_YUKOKIGEN
            };
        }

        /// <summary>
        /// 出力対象項目コードリストを取得する。
        /// </summary>
        protected override List<KomokuID> GetOutputRangeIDList()
        {
            // Range items are NONE plus the key items, except TOKUISAKI_BUMON_GROUP and
            // LOT_YUKOKIGEN, which cannot be chosen as an output range.
            return new List<KomokuID>()
            {   KomokuID.NONE, 
                KomokuID.TOKUISAKI,
                KomokuID.SYOHIN,
                KomokuID.TOKUISAKI_TAISYOGAI_BUMON,
                KomokuID.TANTOSYA,
                KomokuID.TOKUISAKI_BUMON,
                KomokuID.TOKUISAKI_BUMON_TANTOSHA,
                
                KomokuID.TOKUISAKI_KUBUN1,
                KomokuID.TOKUISAKI_KUBUN2,
                KomokuID.TOKUISAKI_KUBUN3,
                KomokuID.TOKUISAKI_KUBUN4,
                KomokuID.TOKUISAKI_KUBUN5,
                KomokuID.SYOHIN_KUBUN1,
                KomokuID.SYOHIN_KUBUN2,
                KomokuID.SYOHIN_KUBUN3,
                KomokuID.SYOHIN_KUBUN4,
                KomokuID.SYOHIN_KUBUN5,

                KomokuID.TEKIYO, 
                KomokuID.BIKO, 
                KomokuID.KIKAKU_KATABAN,
                KomokuID.COLOR,
                KomokuID.SIZE,
                KomokuID.TYOKUSOUSAKI,
                KomokuID.PROJECT,
                KomokuID.TEKIYOME,
                KomokuID.JUCHU_NO2,
                KomokuID.ZEIRITSU_BETSU,
                KomokuID.LOT_NO
            };
        }

        /// <summary>
        /// 項目の一覧リストを取得する。対となるメソッドは、GetKey1IDList()メソッド、
        /// GetKey2IDList()メソッド。
        /// </summary>
        protected override List<KomokuItem> GetKomokuColumnList()
        {
            // The first 30 entries are key columns, in the same order as GetKey1IDList, with
            // TreeView in the place of NONE. The remaining 15 are quantity, amount, tax, cost,
            // profit, rate, balance and extra product or sales item columns.
            return new List<KomokuItem>
            {
               new KomokuItem("TreeView"),
               new KomokuItem("TokuisakiKey"),
               new KomokuItem("SyohinKey"),
               new KomokuItem("BumonGroupKey"),
               new KomokuItem("BumonKey"),
               new KomokuItem("TantousyaKey"),
               new KomokuItem("SyuBumonKey"),
               new KomokuItem("SyuTantousyaKey"),

               new KomokuItem("TokuisakiKubun1Key"),
               new KomokuItem("TokuisakiKubun2Key"),
               new KomokuItem("TokuisakiKubun3Key"),
               new KomokuItem("TokuisakiKubun4Key"),
               new KomokuItem("TokuisakiKubun5Key"),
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
               new KomokuItem("ChokusousakiKey"),
               new KomokuItem("ProjectKey"),
               new KomokuItem("TekiyomeiKey"),
               new KomokuItem("JuchuNo2Key"),
               new KomokuItem("ZeiritsuBetsu"),
               new KomokuItem("LotNoKey"),
               new KomokuItem("LotYukoKigenKey"),

               new KomokuItem("Juchusu"),
               new KomokuItem("JuchuKingaku"),
               new KomokuItem("Syohizei"),
               new KomokuItem("Genka"),
               new KomokuItem("Ararieki"),
               new KomokuItem("Riekiritsu"),
               new KomokuItem("Syukasu"),
               new KomokuItem("JuchuZansu"),
               new KomokuItem("JuchuZandaka"),
               new KomokuItem("SyohinKomoku1"),
               new KomokuItem("SyohinKomoku2"),
               new KomokuItem("SyohinKomoku3"),
               new KomokuItem("UriageKomoku1"),
               new KomokuItem("UriageKomoku2"),
               new KomokuItem("UriageKomoku3"),
            };
        }

        /// <summary>
        /// 出力項目一覧群リスト作成
        /// 項目の選択状態変更に伴いに数値出力桁数・画面出力幅桁数の取得の仕方が変わる
        /// </summary>
        protected override List<BEH3300Condition> CreateConditionList(List<BEAMC> amcCollection)
        {
            // The base builds one condition per stored AMC entry. First() throws
            // InvalidOperationException if that list comes back empty.
            List<BEH3300Condition> resultList = base.CreateConditionList(amcCollection);
            BEH3300Condition beFirst = resultList.First();
            // Every later condition takes the first condition's display and width digits, so all
            // conditions share one set of column sizes. Digit values saved on the other entries
            // are overwritten here.
            foreach (BEH3300Condition beConditionDetail in resultList.Skip(1))
            {
                beConditionDetail.TorihikisakiDisplayDigits = beFirst.TorihikisakiDisplayDigits;
                beConditionDetail.TorihikisakiWidthDigits = beFirst.TorihikisakiWidthDigits;
                beConditionDetail.SyohinMeiDisplayDigits = beFirst.SyohinMeiDisplayDigits;
                beConditionDetail.SyohinMei2DisplayDigits = beFirst.SyohinMei2DisplayDigits;
                beConditionDetail.KikakuKatabanDisplayDigits = beFirst.KikakuKatabanDisplayDigits;
                beConditionDetail.SyohinInfoWidthDigits = beFirst.SyohinInfoWidthDigits;
                beConditionDetail.BumonDisplayDigits = beFirst.BumonDisplayDigits;
                beConditionDetail.BumonWidthDigits = beFirst.BumonWidthDigits;
                beConditionDetail.TantosyaDisplayDigits = beFirst.TantosyaDisplayDigits;
                beConditionDetail.TantosyaWidthDigits = beFirst.TantosyaWidthDigits;
                beConditionDetail.TorihikisakiKubunDisplayDigits = beFirst.TorihikisakiKubunDisplayDigits;
                beConditionDetail.TorihikisakiKubunWidthDigits = beFirst.TorihikisakiKubunWidthDigits;
                beConditionDetail.SyohinKubunDisplayDigits = beFirst.SyohinKubunDisplayDigits;
                beConditionDetail.SyohinKubunWidthDigits = beFirst.SyohinKubunWidthDigits;
                beConditionDetail.TekiyoDisplayDigits = beFirst.TekiyoDisplayDigits;
                beConditionDetail.TekiyoWidthDigits = beFirst.TekiyoWidthDigits;
                beConditionDetail.Key3KikakuKatabanDisplayDigits = beFirst.Key3KikakuKatabanDisplayDigits;
                beConditionDetail.Key3KikakuKatabanWidthDigits = beFirst.Key3KikakuKatabanWidthDigits;
                beConditionDetail.ChokusosakiDisplayDigits = beFirst.ChokusosakiDisplayDigits;
                beConditionDetail.ChokusosakiWidthDigits = beFirst.ChokusosakiWidthDigits;
                beConditionDetail.ProjectDisplayDigits = beFirst.ProjectDisplayDigits;
                beConditionDetail.ProjectWidthDigits = beFirst.ProjectWidthDigits;
                beConditionDetail.SonotaWidthDigits = beFirst.SonotaWidthDigits;
            }

            return resultList;
        }

        /// <summary>
        /// フォームを閉じる前の処理
        /// </summary>
        public override bool Closing()
        {
            // 設定の保存
            foreach (BEH3300Condition condition in ConditionCollection.Where(condition => condition.ProgramKey != "H330001").ToList())
            {
                // Every condition whose ProgramKey is not H330001 has all its digit and width
                // settings set to zero before base.Closing runs. ToList takes a snapshot of the
                // filtered conditions first, and CreateConditionList refills them from the first
                // condition on the next build.
                condition.TorihikisakiDisplayDigits = 0;
                condition.TorihikisakiWidthDigits = 0;
                condition.SyohinMeiDisplayDigits = 0;
                condition.SyohinMei2DisplayDigits = 0;
                condition.KikakuKatabanDisplayDigits = 0;
                condition.SyohinInfoWidthDigits = 0;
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
                condition.ChokusosakiDisplayDigits = 0;
                condition.ChokusosakiWidthDigits = 0;
                condition.ProjectDisplayDigits = 0;
                condition.ProjectWidthDigits = 0;
                condition.SonotaWidthDigits = 0;
            }
            // Base closing runs only after the zeroing, so it sees the cleared values.
            return base.Closing();
        }

        /// <summary>
        /// 出力状態を作成します。
        /// </summary>
        /// <param name="condition">条件クラスを設定します。</param>
        /// <param name="outputCondition">出力条件を指定。</param>
        /// <returns></returns>
        protected override PelrinixReportControllerBase<BEH3300Condition>.OutputWorkerStateBase CreateDisplayViewState(
            BEH3300Condition condition, OutputConditionEx outputCondition)
        {
            // Creates the typed state that the DisplayViewState property and ExecuteOutputHelper
            // later cast back to OutputWorkerState.
            return new OutputWorkerState(condition, outputCondition);
        }

        /// <summary>
        /// 出力対象データを計算します。
        /// </summary>
        /// <returns></returns>
        protected override BusinessResult CalculateOutput(BEH3300Condition condition)
        {
            // Used on the screen path; ReflectedViewDocument receives this result. The print path
            // calls the same server calculation again inside OutputHelper.
            return CPH3300Factory.Create().CalculateOutput(this.CallerId, condition);
        }

        /// <summary>
        /// 計算した出力対象をビューに反映させます。
        /// </summary>
        /// <param name="view">反映させるビュー。</param>
        /// <param name="resultBase">計算した出力結果。</param>
        /// <param name="state">出力状態情報。</param>
        protected override void ReflectedViewDocument(IViewDocument view, BusinessResult resultBase, object state)
        {
            // The generic result is read back as a list of BEH3300 rows, which is the shape
            // CalculateOutput's service produces for this report.
            BusinessEntityResult<List<BEH3300>> results =
                resultBase as BusinessEntityResult<List<BEH3300>>;
            ViewDocument viewDocument = (ViewDocument)view;
            // Both lists are cleared before filling, so a null Target leaves the view empty
            // instead of showing rows from a previous calculation.
            viewDocument.AllResult.Clear();
            viewDocument.ReportResult.Clear();
            if (results.Target != null)
            {
                // The on-screen list works on the original row objects returned by the service.
                viewDocument.AllResult.AddRange(GetDisplayCollection(results.Target));

                // 報告書 ： 表示すると結果が重複するためコピーしたものを表示
                viewDocument.ReportResult.AddRange(CreateDisplayData(results.Target));
            }
        }

        /// <summary>
        /// 報告書 表示結果の作成
        /// </summary>
        public List<BEH3300> CreateDisplayData(List<BEH3300> beH3300Collection)
        {
            // GetDisplayCollection places the given row objects themselves into its result.
            // Cloning here keeps ReportResult from sharing instances with AllResult, so changes to
            // one list's rows do not show up in the other.
            List<BEH3300> cloneCollection = new List<BEH3300>();
            beH3300Collection.ForEach(be =>
            {
                cloneCollection.Add(be.Clone());
            });

            return GetDisplayCollection(cloneCollection);
        }

        /// <summary>
        /// 一覧画面用データ作成
        /// </summary>
        private List<BEH3300> GetDisplayCollection(List<BEH3300> targetCollection)
        {
            List<BEH3300> resultCollection = new List<BEH3300>();

            // beDisplay starts as an empty row but is reassigned before each use inside the loop.
            BEH3300 beDisplay = new BEH3300();
            BEH3300Condition condition = this.CurrentCondition;

            // 抽出順目の選択が商品以外はデータ内で値が入っていないためそのまま返却
            if (condition.Key3 != KomokuID.SYOHIN)
            {
                // For any Key3 other than SYOHIN, the rows come back in a new list holding the
                // same objects, with no sub-rows added and none removed.
                resultCollection.AddRange(targetCollection);
                return resultCollection;
            }

            // 抽出項目が商品時はリミット到達時管理外で表示されない商品は非表示にする
            targetCollection.ForEach(be =>
            {
                // Incoming Data2 and Data3 rows are dropped, because this method builds its own
                // sub-rows of those kinds below.
                if (be.DataKubun == BEH3300.DataKubunType.Data2
                    || be.DataKubun == BEH3300.DataKubunType.Data3)
                {
                    return;
                }

                // 表示用
                beDisplay = be;
                // Every other row is kept in its original order, including heading, subtotal and
                // period total rows.
                resultCollection.Add(beDisplay);

                // 表示分のみ
                if (be.DataKubun == BEH3300.DataKubunType.Data1
                    || be.DataKubun == BEH3300.DataKubunType.Key3Kanrigai)
                {
                    // 商品名2
                    if (condition.IsSyohinMei2)
                    {
                        // After a Data1 or Key3Kanrigai row comes a Data2 row with the same
                        // Key1Code carrying the second product name, blank for Kanrigai. Example:
                        // with IsSyohinMei2 and IsColor on, [Data1 A, KikanGoukei] becomes [A,
                        // Data2 of A, Data3 of A, KikanGoukei].
                        beDisplay = new BEH3300()
                        {
                            Key1Code = be.Key1Code,
                            SyohinMei2 = be.DataKubun == BEH3300.DataKubunType.Data1 ? be.SyohinMei2 : "",
                            DataKubun = BEH3300.DataKubunType.Data2
                        };
                        resultCollection.Add(beDisplay);
                    }

                    // 規格型番、カラー、サイズいずれか
                    if (condition.IsKikaku
                        || condition.IsColor
                        || condition.IsSize)
                    {
                        // One Data3 row carries model number, colour and size together whenever
                        // any of the three is selected. All three values come from the Data1 row,
                        // or are blank for a Kanrigai row.
                        beDisplay = new BEH3300()
                        {
                            Key1Code = be.Key1Code,
                            KikakuKataban = be.DataKubun == BEH3300.DataKubunType.Data1 ? be.KikakuKataban : "",
                            Color = be.DataKubun == BEH3300.DataKubunType.Data1 ? be.Color : "",
                            Size = be.DataKubun == BEH3300.DataKubunType.Data1 ? be.Size : "",
                            DataKubun = BEH3300.DataKubunType.Data3
                        };
                        resultCollection.Add(beDisplay);
                    }
                }
            });

            return resultCollection;
        }

        /// <summary>
        /// 出力ドキュメントを取得します。
        /// </summary>
        /// <param name="OutputCondition"></param>
        /// <returns></returns>
        protected override OutputDocument GetOutputDocument(OutputConditionEx OutputCondition)
        {
            // Tabular output uses the table document class and other output uses the standard
            // report document. GetOutputDesignLayout branches on the same flag, so the document
            // and the layout stay paired.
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
        /// エンジンを実行するときの補助処理をします。
        /// </summary>
        /// <param name="context">ウェイトコンテキスト。</param>
        /// <param name="workerState">出力状態情報。</param>
        /// <param name="outputEngine">出力エンジン。</param>
        protected override void ExecuteOutputHelper(WaitContext context, OutputWorkerStateBase workerState, OutputEngine outputEngine)
        {
            // AddEntityList is passed as the callback, with the engine itself as the document. A
            // false result, whether from cancellation, a calculation error or a failed execution,
            // cancels the engine.
            if (!this.OutputHelper(context, (OutputWorkerState)workerState, outputEngine, AddEntityList))
            {
                outputEngine.Cancel = true;
            }
        }

        /// <summary>
        /// エンジンを実行するときの補助処理をします。
        /// </summary>
        /// <typeparam name="T">任意のドキュメントクラス。</typeparam>
        /// <param name="context">ウェイトコンテキスト。</param>
        /// <param name="state">出力状態情報。</param>
        /// <param name="document">ドキュメント情報。</param>
        /// <param name="addH3300List">条件に基づいて、エンティティリストを
        /// スクリプト用に追加する処理を実施するメソッド。</param>
        private bool OutputHelper<T>(
            WaitContext context,
            OutputWorkerState state,
            T document,
            Func<T, List<BEH3300>, OutputConditionEx, bool> addH3300List)
        {
            // ret stays false on every early return, so only the path that reaches the end reports
            // success.
            bool ret = false;

            // 入力条件
            BEH3300Condition condition = state.Condition;
            // 印刷条件
            OutputConditionEx outputCondition = state.OutputCondition;

            // 中断？
            if (context.Cancel)
            {
                // Cancellation is checked before the server call, after it, and after the records
                // are added. A cancel request raised during the calculation is therefore seen
                // before any rows are added.
                return ret;
            }

            // 出力対象データ計算
            BusinessEntityResult<List<BEH3300>> calcResult =
                CPH3300Factory.Create().CalculateOutput(this.CallerId, condition);

            // 中断？
            if (context.Cancel)
            {
                return ret;
            }

            // The data is recalculated here with the condition held in the worker state. Only an
            // Ok result adds records, and the progress maximum is set to the number of returned
            // rows.
            if (calcResult.Status == TORMETO.BaseFramework.BusinessStatus.Ok)
            {
                // 進捗設定
                context.MaximumProgressValue = calcResult.Target.Count;
                OutputEngine engine = state.OutputEngine;

                // エンティティを追加
                if (!addH3300List(document, calcResult.Target, outputCondition))
                {
                    return ret;
                }
            }
            else if (calcResult.Status == TORMETO.BaseFramework.BusinessStatus.Error)
            {
                // The failing result is kept on the state so the caller can show it.
                // ExecuteOutputHelper then cancels the engine because false is returned.
                state.ErrorInfo = calcResult;
                return ret;
            }

            // 中断？
            if (context.Cancel)
            {
                // A status that is neither Ok nor Error adds no records, yet still counts as
                // success unless a cancel arrives here.
                return ret;
            }

            // 以下、正常終了
            ret = true;
            return ret;
        }

        /// <summary>
        /// 出力デザインを取得します。
        /// </summary>
        /// <returns></returns>
        protected override OutputDesignLayout GetOutputDesignLayout()
        {
            string path;
            PelrinixReportLayoutEditor layout;

            // Four designs exist: tabular or standard, each in a product form or a customer form
            // chosen by InjiTypeSyohin.
            if (OutputCondition.OtherOutputCondition.IsTabular)
            {
                if (this.CurrentCondition.InjiTypeSyohin)
                {
                    path = "TORMETO.Pelrinix.H3300.SyohinTable.OutputDesign";
                    // Tabular layouts are built from the condition at TitleNo in
                    // ConditionCollection, while standard layouts use CurrentCondition.
                    layout = new LayoutEditorH3300Syohin(this.ConditionCollection[(int)TitleNo], OutputCondition, false);
                }
                else
                {
                    path = "TORMETO.Pelrinix.H3300.TokuiTable.OutputDesign";
                    layout = new LayoutEditorH3300Tokui(this.ConditionCollection[(int)TitleNo]);
                }
            }
            else
            {
                if (this.CurrentCondition.InjiTypeSyohin)
                {
                    path = "TORMETO.Pelrinix.H3300.Syohin.OutputDesign";
                    layout = new LayoutEditorH3300Syohin(this.CurrentCondition, OutputCondition, false);
                }
                else
                {
                    path = "TORMETO.Pelrinix.H3300.Tokui.OutputDesign";
                    layout = new LayoutEditorH3300Tokui(this.CurrentCondition);
                }
            }

            // The chosen editor loads the design stored under path for this caller and adjusts it
            // to the condition it was given.
            OutputDesignLayout designLayout = layout.Edit(this.CallerId, path);
            // グレー表示する？
            designLayout.FooterLineVisible =
                (this.OutputCondition.OtherOutputCondition.IsOutputUser
                || this.OutputCondition.OtherOutputCondition.IsOutputDate)
                && !this.OutputCondition.OtherOutputCondition.IsTabular;
            // The footer line shows only when user or date output is on and the output is not
            // tabular. For example, date output with table form yields no footer line.
            return designLayout;
        }

        /// <summary>
        /// 色を設定します。
        /// </summary>
        /// <param name="outputEngine"></param>
        protected override void SetColor(OutputEngine outputEngine)
        {
            // ColorSetting entry 6 is not read. Entry 3 goes to DenpyoTotal, 4 to the Key2 rows
            // and 5 to the Key1 rows.
            outputEngine.DesignLayout.PenTypes["Line"].Color = OutputCondition.ColorSetting[0];
            outputEngine.DesignLayout.ColorTypes["Title"].ForeColor = OutputCondition.ColorSetting[1];
            outputEngine.DesignLayout.ColorTypes["Detail"].ForeColor = OutputCondition.ColorSetting[2];
            outputEngine.DesignLayout.ColorTypes["DenpyoTotal"].ForeColor = OutputCondition.ColorSetting[3];
            outputEngine.DesignLayout.ColorTypes["Key2"].ForeColor = OutputCondition.ColorSetting[4];
            outputEngine.DesignLayout.ColorTypes["Key1"].ForeColor = OutputCondition.ColorSetting[5];
            outputEngine.DesignLayout.ColorTypes["KikanTotal"].ForeColor = OutputCondition.ColorSetting[7];
            outputEngine.DesignLayout.ColorTypes["Minus"].ForeColor = OutputCondition.ColorSetting[8];
        }

        /// <summary>
        /// 指定した条件に従ってエンティティのリストを追加する。
        /// </summary>
        /// <param name="engine">エンジン。</param>
        /// <param name="addList">追加するリスト。</param>
        /// <param name="outputCondition">出力条件情報。</param>
        /// <returns></returns>
        private bool AddEntityList(OutputEngine engine, List<BEH3300> addList, OutputConditionEx outputCondition)
        {
            List<H3300OutputEntity> outputTarget = new List<H3300OutputEntity>();
            // The condition comes from the first entry of the engine's document header, not from
            // CurrentCondition, so that header must hold a List<BEH3300Condition>.
            BEH3300Condition condition = ((List<BEH3300Condition>)engine.Document.Header)[0];

            // Excel出力かどうか
            bool isExcel = engine.DocumentHeader.OutputType == OutputType.Excel;

            // A null list adds no records, but the document is still executed below.
            if (addList != null)
            {
                addList.ForEach(H3300 =>
                {
                    // Each input row is wrapped in an output entity. Whether it reaches
                    // outputTarget, and in what form, depends on its DataKubun.
                    H3300OutputEntity outputEntity = new H3300OutputEntity(H3300);

                    switch (outputEntity.DataKubun)
                    {
                        case BEH3300.DataKubunType.Key2Midashi:
                            // Excelで出力した場合は見出し行を出力しない
                            if (isExcel)
                            {
                                break;
                            }
                            // Heading rows get a title prefixed with ■. The department-group form
                            // is used for TOKUISAKI_BUMON_GROUP, and the lot caption when Key2 is
                            // a lot item while Key1 is neither a lot item nor SYOHIN. Otherwise
                            // the standard code and names are used.
                            if (condition.Key2 == KomokuID.TOKUISAKI_BUMON_GROUP)
                            {
                                outputEntity.Key2Title = "■" + KomokuEdit.EditFormBumonGroupCode(SysInfo.BumonKeta, outputEntity.Key2Code, outputEntity.Key2Mei1);
                            }
                            else if (!condition.Key1ContainsLotKey &&
                                condition.Key1 != KomokuID.SYOHIN &&
                                condition.Key2ContainsLotKey)
                            {
                                outputEntity.Key2Title = "■" + KomokuEdit.EditLotCaption(condition.Key2, SysInfo, outputEntity.Key2Code, outputEntity.Key2Mei1);

                            }
                            else
                            {
                                outputEntity.Key2Title = "■" + KomokuEdit.EditCode(condition.Key2, SysInfo, outputEntity.Key2Code, outputEntity.Key2Mei1, outputEntity.Key2Mei2);
                            }
                            outputTarget.Add(outputEntity);
                            break;

                        case BEH3300.DataKubunType.Data1:
                            if (!isExcel)
                            {
                                // 抽出順目が取引先の場合は名称２を別行で表示する
                                if (condition.Key3 == KomokuID.TOKUISAKI)
                                {
                                    // With Key3 TOKUISAKI, the code and first name fill one field,
                                    // and the second name goes on its own line. That line is
                                    // indented by TokuisakiKeta+2+4 spaces and limited to
                                    // TokuisakiKeta+2+TorihikisakiDisplayDigits. Example:
                                    // TokuisakiKeta 6 with 20 display digits gives 12 spaces and a
                                    // limit of 28.
                                    outputEntity.Key3CodeMei1 = GetKey3CodeMei1(condition, outputEntity);
                                    outputEntity.Key3Mei2Item = KomokuEdit.GetDisplayDigitText(
                                        new string(' ', condition.SysInfo.TokuisakiKeta + 2 + 4) + outputEntity.Key3Mei2,
                                        condition.SysInfo.TokuisakiKeta + 2 + condition.TorihikisakiDisplayDigits);
                                }
                                // 抽出順目が直送先の場合は名称２を別行で表示する
                                else if (condition.Key3 == KomokuID.TYOKUSOUSAKI)
                                {
                                    // The same two-line form for direct-delivery keys, sized with
                                    // ChokusosakiKeta and ChokusosakiDisplayDigits instead of the
                                    // customer settings.
                                    outputEntity.Key3CodeMei1 = GetKey3CodeMei1(condition, outputEntity);
                                    outputEntity.Key3Mei2Item = KomokuEdit.GetDisplayDigitText(
                                        new string(' ', condition.SysInfo.ChokusosakiKeta + 2 + 4) + outputEntity.Key3Mei2,
                                        condition.SysInfo.ChokusosakiKeta + 2 + condition.ChokusosakiDisplayDigits);
                                }
                                else
                                {
                                    // For all other keys the single caption goes into Key3Mei2Item
                                    // in tabular layouts and into Key3CodeMei1 in standard ones.
                                    if (outputCondition.OtherOutputCondition.IsTabular)
                                    {
                                        outputEntity.Key3Mei2Item = GetKey3CodeMei1(condition, outputEntity);
                                    }
                                    else
                                    {
                                        outputEntity.Key3CodeMei1 = GetKey3CodeMei1(condition, outputEntity);
                                    }
                                }
                            }
                            // Excel rows skip all caption formatting and keep the raw code and
                            // name fields. Every Data1 row passes through SetEntities for the tax
                            // choice.
                            outputTarget.Add(SetEntities(outputEntity, condition));
                            break;

                        case BEH3300.DataKubunType.Key3Kanrigai:
                            // Excel gets a blank code and the 管 理 外 label in the name column.
                            // Printed output builds a padded label through GetKey3CodeMei1Kanrigai
                            // instead.
                            if (isExcel)
                            {
                                outputEntity.Key3Code = "";
                                outputEntity.Key3Mei1 = "管 理 外";
                            }
                            else
                            {
                                if (outputCondition.OtherOutputCondition.IsTabular)
                                {
                                    outputEntity.Key3Mei2Item = GetKey3CodeMei1Kanrigai(condition, outputEntity);
                                }
                                else
                                {
                                    outputEntity.Key3CodeMei1 = GetKey3CodeMei1Kanrigai(condition, outputEntity);
                                }
                            }
                            outputTarget.Add(SetEntities(outputEntity, condition));
                            break;

                        case BEH3300.DataKubunType.Key2Keikai:
                            // Subtotal rows get a caption for their key item from EditBunruiId.
                            // Key2 totals use Key2 and Key1 totals use Key1.
                            outputEntity.Key2TotalCaption = KomokuEdit.EditBunruiId(condition.Key2, SysInfo, true);
                            outputTarget.Add(SetEntities(outputEntity, condition));
                            break;

                        case BEH3300.DataKubunType.Key1Keikai:
                            outputEntity.Key1TotalCaption = KomokuEdit.EditBunruiId(condition.Key1, SysInfo, true);
                            outputTarget.Add(SetEntities(outputEntity, condition));
                            break;

                        case BEH3300.DataKubunType.KikanGoukei:
                            // Period total rows need no caption, only the tax-included or
                            // tax-excluded choice.
                            outputTarget.Add(SetEntities(outputEntity, condition));
                            break;

                        // Any other kind, including Data2 and Data3 sub-rows, is left out of both
                        // print and Excel output.
                        default:
                            break;
                    }
                });
            }

            // All collected records are added in one call and then the document is executed. Only
            // an Ok status counts as success.
            engine.Document.AddRecords(outputTarget);

            return engine.ExecuteCurrentDocument().Status == TORMETO.BaseFramework.BusinessStatus.Ok;
        }

        /// <summary>
        /// Entityに消費税の設定
        /// </summary>
        /// <param name="target"></param>
        /// <param name="condition"></param>
        private H3300OutputEntity SetEntities(H3300OutputEntity target, BEH3300Condition condition)
        {
            // Works on a copy made by the entity constructor. JuchuKingaku and JuchuZandaka take
            // the tax-included figures when InKomiFlg is Komi, and the tax-excluded ones
            // otherwise.
            H3300OutputEntity result = new H3300OutputEntity(target);
            result.JuchuKingaku = condition.InKomiFlg == InKomiFlg.Komi ? result.JuchuKingakuZeikomi : result.JuchuKingakuZeinuki;
            result.JuchuZandaka = condition.InKomiFlg == InKomiFlg.Komi ? result.JuchuZandakaZeikomi : result.JuchuZandakaZeinuki;

            return result;
        }
        #region 帳票制作補助メソッド
        /// <summary>
        /// コード、名前が、出力される部分を取得する。
        /// </summary>
        /// <param name="beCondition">条件情報。</param>
        /// <param name="dataRow">行間情報。</param>
        /// <returns></returns>
        private static string GetKey3CodeMei1(BEH3300Condition beCondition, BEH3300 dataRow)
        {
            // Builds the Key3 caption by item kind. Most kinds combine the code with a name cut to
            // that item's display digits, while TOKUISAKI and TYOKUSOUSAKI limit the whole
            // code-and-name text.
            string key3Code_Mei1 = string.Empty;

            switch (beCondition.Key3)
            {
                case KomokuID.KIKAKU_KATABAN:
                    // Only the Key3Code value is formatted, limited by its own display digits.
                    key3Code_Mei1 = KomokuEdit.EditKakkoMei(dataRow.Key3Code, beCondition.Key3KikakuKatabanDisplayDigits);
                    break;

                case KomokuID.TEKIYOME:
                    key3Code_Mei1 = KomokuEdit.EditKakkoMei(dataRow.Key3Code, beCondition.TekiyoDisplayDigits);
                    break;

                case KomokuID.JUCHU_NO2:
                case KomokuID.BIKO:
                case KomokuID.COLOR:
                case KomokuID.SIZE:
                case KomokuID.ZEIRITSU_BETSU:
                    // code != ""のようなチェックは不要
                    key3Code_Mei1 = KomokuEdit.EditCode(beCondition.Key3, beCondition.SysInfo, dataRow.Key3Code, dataRow.Key3Mei1, dataRow.Key3Mei2);
                    break;

                case KomokuID.SYOHIN:
                    // 商品コードにはCDが付かないのでDigitで表示数調整
                    if (beCondition.IsScd)
                    {
                        // With IsScd on, the code precedes the product name. Otherwise only the
                        // name appears; either way the name is cut to SyohinMeiDisplayDigits.
                        key3Code_Mei1 = KomokuEdit.EditCode(beCondition.Key3, beCondition.SysInfo, dataRow.Key3Code,
                            KomokuEdit.GetDisplayDigitText(dataRow.Key3Mei1, beCondition.SyohinMeiDisplayDigits));
                    }
                    else
                    {
                        key3Code_Mei1 = KomokuEdit.GetDisplayDigitText(dataRow.Key3Mei1, beCondition.SyohinMeiDisplayDigits);
                    }
                    break;

                case KomokuID.TOKUISAKI:
                    // Here the combined code-and-name string is limited. For example,
                    // TokuisakiKeta 6 and TorihikisakiDisplayDigits 20 allow 28.
                    key3Code_Mei1 = KomokuEdit.GetDisplayDigitText(
                        KomokuEdit.EditCode(beCondition.Key3, beCondition.SysInfo, dataRow.Key3Code, dataRow.Key3Mei1),
                        beCondition.SysInfo.TokuisakiKeta + 2 + beCondition.TorihikisakiDisplayDigits);
                    break;

                case KomokuID.TOKUISAKI_BUMON_GROUP:
                    // The department-group format takes the department digit count from SysInfo,
                    // with the name already cut to BumonDisplayDigits.
                    key3Code_Mei1 = KomokuEdit.EditFormBumonGroupCode(beCondition.SysInfo.BumonKeta, dataRow.Key3Code,
                        KomokuEdit.GetDisplayDigitText(dataRow.Key3Mei1, beCondition.BumonDisplayDigits));
                    break;

                case KomokuID.TOKUISAKI_BUMON:
                case KomokuID.TOKUISAKI_TAISYOGAI_BUMON:
                    key3Code_Mei1 = KomokuEdit.EditCode(beCondition.Key3, beCondition.SysInfo, dataRow.Key3Code,
                        KomokuEdit.GetDisplayDigitText(dataRow.Key3Mei1, beCondition.BumonDisplayDigits));
                    break;

                case KomokuID.TANTOSYA:
                case KomokuID.TOKUISAKI_BUMON_TANTOSHA:
                    key3Code_Mei1 = KomokuEdit.EditCode(beCondition.Key3, beCondition.SysInfo, dataRow.Key3Code,
                        KomokuEdit.GetDisplayDigitText(dataRow.Key3Mei1, beCondition.TantosyaDisplayDigits));
                    break;

                case KomokuID.TOKUISAKI_KUBUN1:
                case KomokuID.TOKUISAKI_KUBUN2:
                case KomokuID.TOKUISAKI_KUBUN3:
                case KomokuID.TOKUISAKI_KUBUN4:
                case KomokuID.TOKUISAKI_KUBUN5:
                    key3Code_Mei1 = KomokuEdit.EditCode(beCondition.Key3, beCondition.SysInfo, dataRow.Key3Code,
                        KomokuEdit.GetDisplayDigitText(dataRow.Key3Mei1, beCondition.TorihikisakiKubunDisplayDigits));
                    break;

                case KomokuID.SYOHIN_KUBUN1:
                case KomokuID.SYOHIN_KUBUN2:
                case KomokuID.SYOHIN_KUBUN3:
                case KomokuID.SYOHIN_KUBUN4:
                case KomokuID.SYOHIN_KUBUN5:
                    key3Code_Mei1 = KomokuEdit.EditCode(beCondition.Key3, beCondition.SysInfo, dataRow.Key3Code,
                        KomokuEdit.GetDisplayDigitText(dataRow.Key3Mei1, beCondition.SyohinKubunDisplayDigits));
                    break;

                case KomokuID.TEKIYO:
                    key3Code_Mei1 = KomokuEdit.EditCode(beCondition.Key3, beCondition.SysInfo, dataRow.Key3Code,
                        KomokuEdit.GetDisplayDigitText(dataRow.Key3Mei1, beCondition.TekiyoDisplayDigits));
                    break;

                case KomokuID.TYOKUSOUSAKI:
                    key3Code_Mei1 = KomokuEdit.GetDisplayDigitText(
                        KomokuEdit.EditCode(beCondition.Key3, beCondition.SysInfo, dataRow.Key3Code, dataRow.Key3Mei1),
                        beCondition.SysInfo.ChokusosakiKeta + 2 + beCondition.ChokusosakiDisplayDigits);
                    break;

                case KomokuID.PROJECT:
                    key3Code_Mei1 = KomokuEdit.EditCode(beCondition.Key3, beCondition.SysInfo, dataRow.Key3Code,
                        KomokuEdit.GetDisplayDigitText(dataRow.Key3Mei1, beCondition.ProjectDisplayDigits));
                    break;

                case KomokuID.LOT_NO:
                case KomokuID.LOT_YUKOKIGEN:
                    if (!beCondition.Key1ContainsLotKey &&
                        beCondition.Key1 != KomokuID.SYOHIN &&
                        !beCondition.Key2ContainsLotKey &&
                        beCondition.Key2 != KomokuID.SYOHIN)
                    {
                        // The lot caption form is used only when neither Key1 nor Key2 is a lot
                        // item or SYOHIN. Otherwise the plain code form is used, and both forms
                        // cut the name to SyohinMeiDisplayDigits.
                        key3Code_Mei1 = KomokuEdit.EditLotCaption(beCondition.Key3, beCondition.SysInfo, dataRow.Key3Code,
                            KomokuEdit.GetDisplayDigitText(dataRow.Key3Mei1, beCondition.SyohinMeiDisplayDigits));
                    }
                    else
                    {
                        key3Code_Mei1 = KomokuEdit.EditCode(beCondition.Key3, beCondition.SysInfo, dataRow.Key3Code,
                            KomokuEdit.GetDisplayDigitText(dataRow.Key3Mei1, beCondition.SyohinMeiDisplayDigits));
                    }
                    break;

                default:
                    // Key3 values without a case here, such as NONE, raise
                    // TormetoArgumentException.
                    throw new TormetoArgumentException();
            }
            return key3Code_Mei1;
        }

        /// <summary>
        /// 管理外のコード、名前が、出力される部分を取得する。
        /// </summary>
        /// <param name="beCondition">条件情報</param>
        /// <param name="dataRow">行間情報</param>
        private static string GetKey3CodeMei1Kanrigai(BEH3300Condition beCondition, BEH3300 dataRow)
        {
            // codeKirikaead is the number of leading spaces placed where a code would stand.
            // mei1Kirikaead is the total length limit, where 0 means no limit is applied.
            int codeKirikaead = 0;
            int mei1Kirikaead = 0;

            switch (beCondition.Key3)
            {
                case KomokuID.JUCHU_NO2:
                case KomokuID.BIKO:     // この時は表示されない
                case KomokuID.COLOR:        // この時は表示されない
                case KomokuID.SIZE:         // この時は表示されない
                case KomokuID.ZEIRITSU_BETSU:   // この時は表示されない
                    // For these items no padding and no limit apply, so the bare label is
                    // returned.
                    codeKirikaead = 0;
                    break;

                case KomokuID.KIKAKU_KATABAN:
                    codeKirikaead = 0;
                    // Model number has no code padding; the limit is its display digits plus 2.
                    mei1Kirikaead = beCondition.Key3KikakuKatabanDisplayDigits + 2;
                    break;

                case KomokuID.SYOHIN:
                    if (beCondition.IsScd)
                    {
                        // Example: SyohinKeta 8 with 30 name digits gives 10 spaces and a limit of
                        // 40.
                        codeKirikaead = beCondition.SysInfo.SyohinKeta + 2;
                        mei1Kirikaead = codeKirikaead + beCondition.SyohinMeiDisplayDigits;
                    }
                    else
                    {
                        codeKirikaead = 0;
                        mei1Kirikaead = beCondition.SyohinMeiDisplayDigits;
                    }
                    break;

                case KomokuID.TOKUISAKI:
                    // Customer rows pad by the customer code digits plus 2, then allow the name
                    // digits on top.
                    codeKirikaead = beCondition.SysInfo.TokuisakiKeta + 2;
                    mei1Kirikaead = codeKirikaead + beCondition.TorihikisakiDisplayDigits;
                    break;

                case KomokuID.TOKUISAKI_BUMON_GROUP:
                case KomokuID.TOKUISAKI_BUMON:
                case KomokuID.TOKUISAKI_TAISYOGAI_BUMON:
                    codeKirikaead = beCondition.SysInfo.BumonKeta + 2;
                    mei1Kirikaead = codeKirikaead + beCondition.BumonDisplayDigits;
                    break;

                case KomokuID.TANTOSYA:
                case KomokuID.TOKUISAKI_BUMON_TANTOSHA:
                    codeKirikaead = beCondition.SysInfo.TantosyaKeta + 2;
                    mei1Kirikaead = codeKirikaead + beCondition.TantosyaDisplayDigits;
                    break;

                case KomokuID.TOKUISAKI_KUBUN1:
                case KomokuID.TOKUISAKI_KUBUN2:
                case KomokuID.TOKUISAKI_KUBUN3:
                case KomokuID.TOKUISAKI_KUBUN4:
                case KomokuID.TOKUISAKI_KUBUN5:
                    codeKirikaead = beCondition.SysInfo.TokuisakiKubunKeta + 2;
                    mei1Kirikaead = codeKirikaead + beCondition.TorihikisakiKubunDisplayDigits;
                    break;

                case KomokuID.SYOHIN_KUBUN1:
                case KomokuID.SYOHIN_KUBUN2:
                case KomokuID.SYOHIN_KUBUN3:
                case KomokuID.SYOHIN_KUBUN4:
                case KomokuID.SYOHIN_KUBUN5:
                    codeKirikaead = beCondition.SysInfo.SyohinKubunKeta + 2;
                    mei1Kirikaead = codeKirikaead + beCondition.SyohinKubunDisplayDigits;
                    break;

                case KomokuID.TEKIYO:
                    codeKirikaead = beCondition.SysInfo.TekiyoKeta + 2;
                    mei1Kirikaead = codeKirikaead + beCondition.TekiyoDisplayDigits;
                    break;

                case KomokuID.TYOKUSOUSAKI:
                    codeKirikaead = beCondition.SysInfo.ChokusosakiKeta + 2;
                    mei1Kirikaead = codeKirikaead + beCondition.ChokusosakiDisplayDigits;
                    break;

                case KomokuID.PROJECT:
                    // Project rows use a fixed padding of 18 instead of a digit count from
                    // SysInfo.
                    codeKirikaead = 18;
                    mei1Kirikaead = codeKirikaead + beCondition.ProjectDisplayDigits;
                    break;

                case KomokuID.TEKIYOME:
                    codeKirikaead = 0;
                    mei1Kirikaead = beCondition.TekiyoDisplayDigits + 2;
                    break;

                default:
                    // Lot items and NONE have no case here and raise TormetoArgumentException.
                    throw new TormetoArgumentException();
            }

            // マメ文字が部分的に表示されないため分類コードの先頭には半角スペースを挿入する
            string key3Code_Mei1 = new string(' ', codeKirikaead) + "管  理  外";
            // Example: TOKUISAKI with TokuisakiKeta 6 and 20 display digits gives 8 spaces before
            // the label and a limit of 28. With a limit of 0 the padded label is returned uncut.
            return mei1Kirikaead > 0 ? KomokuEdit.GetDisplayDigitText(key3Code_Mei1, mei1Kirikaead) : key3Code_Mei1;

        }

        #endregion
        /// <summary>
        /// エクセル用の出力デザインを取得する。
        /// </summary>
        protected override OutputDesignLayout GetOutputDesignLayoutExcel()
        {
            // Excel designs differ only between the product and customer forms; the tabular flag
            // plays no part here.
            if (this.CurrentCondition.InjiTypeSyohin)
            {
                return PelrinixOutputControllerBase.GetDesign(this.CallerId, "TORMETO.Pelrinix.H3300.Syohin.ExcelDesign");
            }
            else
            {
                return PelrinixOutputControllerBase.GetDesign(this.CallerId, "TORMETO.Pelrinix.H3300.Tokui.ExcelDesign");
            }
        }

        /// <summary>
        /// display:noneにする列リストを取得する
        /// </summary>
        /// <returns>列名リスト</returns>
        protected override List<string> GetInvisibleTypeList()
        {
            // Collects Col* column names to hide. Each check below reads CurrentCondition, and
            // some also read SysInfo.
            List<string> invisibleTypeList = new List<string>();

            // Second-name columns stay only for customer, direct-delivery and lot keys. Example:
            // Key1 NONE hides ColKey1Mei2, ColKey1Code and ColKey1Mei1; Key1 COLOR hides
            // ColKey1Mei2 and ColKey1Mei1.
            if (this.CurrentCondition.Key1 != KomokuID.TOKUISAKI &&
                this.CurrentCondition.Key1 != KomokuID.TYOKUSOUSAKI &&
                !this.CurrentCondition.Key1ContainsLotKey)
            {
                invisibleTypeList.Add("ColKey1Mei2");
                if (this.CurrentCondition.Key1 == KomokuID.NONE)
                {
                    invisibleTypeList.Add("ColKey1Code");
                    invisibleTypeList.Add("ColKey1Mei1");
                }
                else if (this.CurrentCondition.Key1 == KomokuID.BIKO ||
                    this.CurrentCondition.Key1 == KomokuID.KIKAKU_KATABAN ||
                    this.CurrentCondition.Key1 == KomokuID.COLOR ||
                    this.CurrentCondition.Key1 == KomokuID.SIZE ||
                    this.CurrentCondition.Key1 == KomokuID.TEKIYOME ||
                    this.CurrentCondition.Key1 == KomokuID.JUCHU_NO2
                    )
                {
                    invisibleTypeList.Add("ColKey1Mei1");
                }
            }

            // Key2 follows the same rules as Key1, with the same NONE and single-text cases.
            if (this.CurrentCondition.Key2 != KomokuID.TOKUISAKI &&
                this.CurrentCondition.Key2 != KomokuID.TYOKUSOUSAKI &&
                !this.CurrentCondition.Key2ContainsLotKey)
            {
                invisibleTypeList.Add("ColKey2Mei2");
                if (this.CurrentCondition.Key2 == KomokuID.NONE)
                {
                    invisibleTypeList.Add("ColKey2Code");
                    invisibleTypeList.Add("ColKey2Mei1");
                }
                else if (this.CurrentCondition.Key2 == KomokuID.BIKO ||
                    this.CurrentCondition.Key2 == KomokuID.KIKAKU_KATABAN ||
                    this.CurrentCondition.Key2 == KomokuID.COLOR ||
                    this.CurrentCondition.Key2 == KomokuID.SIZE ||
                    this.CurrentCondition.Key2 == KomokuID.TEKIYOME ||
                    this.CurrentCondition.Key2 == KomokuID.JUCHU_NO2
                    )
                {
                    invisibleTypeList.Add("ColKey2Mei1");
                }
            }

            // Key3 cannot be NONE in GetKey3IDList, so only its second-name column is checked
            // here.
            if (this.CurrentCondition.Key3 != KomokuID.TOKUISAKI &&
                this.CurrentCondition.Key3 != KomokuID.TYOKUSOUSAKI &&
                !this.CurrentCondition.Key3ContainsLotKey)
            {
                invisibleTypeList.Add("ColKey3Mei2");
            }

            // Matches GetKey3CodeMei1, which prints only the product name when IsScd is off.
            if (this.CurrentCondition.Key3 == KomokuID.SYOHIN &&
                !this.CurrentCondition.IsScd)
            {
                invisibleTypeList.Add("ColKey3Code");
            }
            if (!this.CurrentCondition.IsJucSu)
            {
                invisibleTypeList.Add("ColJuchusu");
            }
            if (!this.CurrentCondition.IsJucKingaku)
            {
                invisibleTypeList.Add("ColJuchuKingaku");
            }
            if (!this.CurrentCondition.IsZei)
            {
                invisibleTypeList.Add("ColSyohizeiTo");
            }
            // Cost, gross profit and profit rate require both the system's gross-profit setting
            // and the condition's own flag; either one being off hides the column.
            if (!SysInfo.IsArariekiUser || !this.CurrentCondition.IsGenka)
            {
                invisibleTypeList.Add("ColGenka");
            }
            if (!SysInfo.IsArariekiUser || !this.CurrentCondition.IsArari)
            {
                invisibleTypeList.Add("ColArarieki");
            }
            if (!SysInfo.IsArariekiUser || !this.CurrentCondition.IsRitu)
            {
                invisibleTypeList.Add("ColRiekiRitsu");
            }
            if (!this.CurrentCondition.IsSyukkaSu)
            {
                invisibleTypeList.Add("ColSyukasu");
            }
            if (!this.CurrentCondition.IsJucZansu)
            {
                invisibleTypeList.Add("ColJuchuZansu");
            }
            if (!this.CurrentCondition.IsJucZandaka)
            {
                invisibleTypeList.Add("ColJuchuZandaka");
            }
            // Each extra product or sales item shows only when the system totals that item and the
            // condition selects it.
            if (SysInfo.SyohinKomoku1Gokei == OnOffType.Off ||
                !this.CurrentCondition.IsSKomoku1)
            {
                invisibleTypeList.Add("ColSyohinKomoku1");
            }
            if (SysInfo.SyohinKomoku2Gokei == OnOffType.Off ||
                !this.CurrentCondition.IsSKomoku2)
            {
                invisibleTypeList.Add("ColSyohinKomoku2");
            }
            if (SysInfo.SyohinKomoku3Gokei == OnOffType.Off ||
                !this.CurrentCondition.IsSKomoku3)
            {
                invisibleTypeList.Add("ColSyohinKomoku3");
            }
            if (SysInfo.UriageKomoku1Gokei == OnOffType.Off ||
                !this.CurrentCondition.IsUKomoku1)
            {
                invisibleTypeList.Add("ColUriageKomoku1");
            }
            if (SysInfo.UriageKomoku2Gokei == OnOffType.Off ||
                !this.CurrentCondition.IsUKomoku2)
            {
                invisibleTypeList.Add("ColUriageKomoku2");
            }
            if (SysInfo.UriageKomoku3Gokei == OnOffType.Off ||
                !this.CurrentCondition.IsUKomoku3)
            {
                invisibleTypeList.Add("ColUriageKomoku3");
            }
            // These sub-row columns use the same flags that GetDisplayCollection uses to insert
            // Data2 and Data3 rows.
            if (!this.CurrentCondition.IsSyohinMei2)
            {
                invisibleTypeList.Add("ColSyohinMei2");
            }
            if (!this.CurrentCondition.IsKikaku)
            {
                invisibleTypeList.Add("ColKikakuKataban");
            }
            if (!this.CurrentCondition.IsColor)
            {
                invisibleTypeList.Add("ColColor");
            }
            if (!this.CurrentCondition.IsSize)
            {
                invisibleTypeList.Add("ColSize");
            }
            return invisibleTypeList;
        }
        #region 出力状態
        /// <summary>
        /// 作業用出力状態のクラスです。
        /// </summary>
        private class OutputWorkerState : PelrinixReportControllerBase<BEH3300Condition>.OutputWorkerStateBase
        {
            /// <summary>
            /// ビュードキュメントを取得/設定します。
            /// </summary>
            public new ViewDocument ViewDocument
            {
                // Casts the base's view document to the H3300 ViewDocument that CreateViewDocument
                // supplies.
                get { return (ViewDocument)base.ViewDocument; }
                set { base.ViewDocument = value; }
            }
            /// <summary>
            /// 出力ワーカの新しいインスタンスを初期化します。
            /// </summary>
            public OutputWorkerState(BEH3300Condition condition, OutputConditionEx outputCondition)
                : base(condition, outputCondition)
            { }
            /// <summary>
            /// 専用ビュードキュメントを作成するメソッドです。
            /// </summary>
            /// <returns>専用ビュードキュメント。</returns>
            protected override IViewDocument CreateViewDocument()
            {
                // Supplies the ViewDocument that ReflectedViewDocument casts to and fills with
                // AllResult and ReportResult.
                return new ViewDocument();
            }
        }
        #endregion


    }
}
