/*
 * Drives the H6C00 report screen and its print, Excel and CSV output on top of
 * PelrinixReportControllerBase by filling in the hooks the base class defines. Conditions are
 * loaded and saved through CPH6C00Factory. On load, CreateConditionList copies four display-digit
 * settings from the first condition to the others; on close, Closing zeroes them on every
 * condition except program key H6C0001. For the screen, ReflectedViewDocument keeps both the raw
 * result and a display copy built by CreateDisplayData. For output, ExecuteOutputHelper has
 * OutputHelper recalculate, filters the rows into H6C00OutputEntity records and runs the engine.
 * CurrentCondition drives the layout editor and the list of columns hidden from print.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using TORMETO.Pelrinix.Common;
using TORMETO.ClientTemplates.OutputClients;

using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClientProxy;

using TORMETO.BaseFramework;
using TORMETO.OutputTools;
using TORMETO.UITools;
using TORMETO.Pelrinix.Tools;
using TORMETO.Pelrinix.ClTools;
using System.Linq;
using System.Data;

namespace TORMETO.Pelrinix.Client.Report.H6C00
{
    internal class ReportController : PelrinixReportControllerBase<BEH6C00Condition>
    {
        #region 画面遷移状態クラス

        /// <summary>
        /// 画面遷移時に使用する状態クラス
        /// </summary>
        private class OutputWorkerState : OutputWorkerStateBase
        {
            /// <summary>
            /// 伝票表示用データ取得クラス
            /// </summary>
            public ViewDocument ViewDocument
            {
                // Exposes the base view document as the H6C00 ViewDocument. The cast holds because
                // CreateViewDocument below creates that type.
                get { return (ViewDocument)base.ViewDocument; }
                set { base.ViewDocument = value; }
            }

            /// <summary>
            /// コンストラクタ
            /// </summary>
            /// <param name="condition">条件</param>
            /// <param name="outputCondition">出力条件</param>
            public OutputWorkerState(BEH6C00Condition condition, OutputConditionEx outputCondition)
                : base(condition, outputCondition)
            {
            }

            /// <summary>
            /// 伝票表示データクラスを作成します。
            /// </summary>
            /// <returns>伝票表示データクラス</returns>
            protected override IViewDocument CreateViewDocument()
            {
                return new ViewDocument();
            }
        }

        #endregion

        /// <summary>
        /// Typed view of the base state, valid because CreateDisplayViewState returns an
        /// OutputWorkerState.
        /// </summary>
        private OutputWorkerState DisplayViewState
        {
            get { return (OutputWorkerState)base.DisplayViewState; }
            set { base.DisplayViewState = value; }
        }

        /// <summary>
        /// メインフォーム取得.
        /// </summary>
        public MainForm MainForm
        {
            get { return (MainForm)base.MainForm; }
        }

        /// <summary>
        /// 色対象明細名.
        /// </summary>
        public override string ColorItemName
        {
            // Names are comma-separated in the order SetColor reads ColorSetting. Positions 0 to 8
            // map to Line, Title, Detail, DenTotal, Key2, Key1, Key3, KikanTotal and Minus, and
            // the trailing empty entries name no color.
            get
            {
                //Color:  罫線 タイトル行 明細行 伝票計 別名計 毎名計 納入先名計 期間合計 マイナス値
                return "罫線,タイトル行,明細行,伝票計,別名／別計,毎名／毎計,納入先名／納入先計,期間合計,マイナス値,,,,,,,";
            }
        }

        /// <summary>
        /// コンストラクタ.
        /// </summary>
        /// <param name="mainForm">メインフォーム</param>
        /// <param name="container">コンポーネントコンテナ</param>
        public ReportController(MainForm mainForm, IContainer container)
            : base(mainForm, container)
        {
            this.m_ItemSelectDialog = new ItemSelectDialog(this);
            this.m_ConditionDialog = new ConditionDialog(this);
        }


        /// <summary>
        /// ロード.
        /// </summary>
        public override bool Load()
        {
            // The base load runs first. Text-file output is then hidden and tabular output
            // disabled for this report, overriding whatever the base set.
            bool result = base.Load();
            this.OutputCondition.TextFileVisible = false;
            this.OutputCondition.TabularEnabled = false;
            return result;
        }

        #region AMC操作メソッド

        /// <summary>
        /// Amcテーブルからデータを取得する
        /// </summary>
        /// <returns>取得したAMCデータ</returns>
        protected override BusinessEntityResult<List<BEAMC>> GetAMC()
        {
            // Condition storage for this report goes through the H6C00 client proxy, keyed by
            // CallerId.
            return CPH6C00Factory.Create().LoadPelrinixApp(CallerId);
        }

        /// <summary>
        /// Amcテーブルにデータを保存する
        /// </summary>
        /// <param name="amcList">保存するAMCデータ</param>
        protected override void SaveAMC(List<BEAMC> amcList)
        {
            CPH6C00Factory.Create().SavePelrinixApp(CallerId, amcList);
        }

        /// <summary>
        /// 条件情報のコレクションを生成する
        /// </summary>
        /// <param name="amcCollection">Amcテーブルから取得したデータ</param>
        /// <returns>条件情報のコレクション</returns>
        protected override List<BEH6C00Condition> CreateConditionList(List<BEAMC> amcCollection)
        {
            List<BEH6C00Condition> result = base.CreateConditionList(amcCollection);

            #region バージョン移行の対応

            // Copies the four display-digit settings from the first condition to every other one.
            // First throws on an empty list, so the base is expected to return at least one
            // condition.
            BEH6C00Condition firstCondition = result.First();
            foreach (var skip in result.Skip(1))
            {
                var condition=skip as BEH6C00Condition;
                condition.SyohinMeiDisplayDigits = firstCondition.SyohinMeiDisplayDigits;
                condition.SyohinMeiWidthDigits = firstCondition.SyohinMeiWidthDigits;
                condition.SyohinMei2DisplayDigits = firstCondition.SyohinMei2DisplayDigits;
                condition.KikakuKatabanDisplayDigits = firstCondition.KikakuKatabanDisplayDigits;
            }

            #endregion

            return result;
        }

        /// <summary>
        /// 画面を閉じるタイミングのイベント.
        /// </summary>
        /// <returns>true: 画面を閉じる、false: 画面を閉じない</returns>
        public override bool Closing()
        {
            // Zeroes the same four digit settings on every condition whose ProgramKey is not
            // H6C0001, before the base closing logic runs. ToList captures the matching conditions
            // before any of them change.
            foreach (var condition in ConditionCollection.Where(condition => condition.ProgramKey != "H6C0001").ToList())
            {
                condition.SyohinMeiDisplayDigits = 0;
                condition.SyohinMeiWidthDigits = 0;
                condition.SyohinMei2DisplayDigits = 0;
                condition.KikakuKatabanDisplayDigits = 0;
            }
            return base.Closing();
        }

        #endregion

        /// <summary>
        /// 明細表示データ.
        /// </summary>
        /// <param name="beH6C00Collection">帳票明細リスト</param>
        public List<BEH6C00> CreateDisplayData(List<BEH6C00> beH6C00Collection)
        {
            // Builds a new list for display, leaving the caller's list unchanged. Each
            // JisshaTekiyo row can become zero, one or two rows.
            var cloneCollection = new List<BEH6C00>();

            beH6C00Collection.ForEach(entity =>
            {
                if (BEH6C00.DataKubunType.JisshaTekiyo == entity.DataKubun)
                {
                    // 「実車以外を印刷する」=OFF かつ 摘要がない明細行 かつ 元の設定はアリの場合 は除外，
                    if (CurrentCondition.IsGokeiKingaku || !PelrinixStringTool.IsNullOrEmpty(entity.Tekiyo))
                    {
                        cloneCollection.Add(entity.Clone());
                    }
                    // スポット名がある明細データは，直後にスポット名明細も表示
                    if (!PelrinixStringTool.IsNullOrEmpty(DataHelper.GetSpotMei(entity.SpotMei1, entity.SpotMei2)))
                    {
                        // The spot row is a clone relabelled JisshaSpot and added right after its
                        // source. For example, with IsGokeiKingaku off, an empty Tekiyo and
                        // SpotMei1 "A", only this spot row is added.
                        var spotClone = entity.Clone();
                        spotClone.DataKubun = BEH6C00.DataKubunType.JisshaSpot;
                        cloneCollection.Add(spotClone);
                    }
                }
                else
                {
                    // Every other data kind is passed through in its original order.
                    cloneCollection.Add(entity.Clone());
                }
            });

            return cloneCollection;
        }

        /// <summary>
        /// 帳票通常条件で可変になる項目
        /// </summary>
        /// <returns></returns>
        protected override List<KomokuID> GetKey1IDList()
        {
            // These are the candidates for the first grouping key. KomokuID.None means no
            // grouping, and GetInvisibleTypeList then hides all Key1 header columns.
            return new List<KomokuID>
            {
                KomokuID.None,       // なし
                KomokuID.Nonyusaki,  //納入先順
                KomokuID.Seikyusaki, //請求先
                KomokuID.Shikibetsu, //識別
                KomokuID.Tantousya,  //担当者
                KomokuID.HinmokuBunrui01_Daibunrui,//大
                KomokuID.HinmokuBunrui02_Chubunrui,//中
                KomokuID.HinmokuBunrui03_Shobunrui,//小
                KomokuID.HinmokuBunrui04,//分類4
                KomokuID.HinmokuBunrui05,//分類5
            };
        }

        /// <summary>
        /// 帳票定義2で可変になる項目
        /// </summary>
        /// <returns></returns>
        protected override List<KomokuID> GetKey2IDList()
        {
            // Only Nonyusaki is offered as the second key.
            return new List<KomokuID>
            {
                KomokuID.Nonyusaki,//納入先
            };
        }

        /// <summary>
        /// 帳票の印刷範囲で可変になる定義1，定義2区分
        /// </summary>
        /// <returns></returns>
        protected override List<KomokuID> GetOutputRangeIDList()
        {
            // These match the Key1 choices except Seikyusaki, which is not offered as an output
            // range.
            return new List<KomokuID>
            {
                KomokuID.None,
                KomokuID.Nonyusaki,//納入先順
                KomokuID.Shikibetsu,//識別.
                KomokuID.Tantousya,//担当者.
                KomokuID.HinmokuBunrui01_Daibunrui,//大
                KomokuID.HinmokuBunrui02_Chubunrui,//中
                KomokuID.HinmokuBunrui03_Shobunrui,//小
                KomokuID.HinmokuBunrui04,//分類4
                KomokuID.HinmokuBunrui05,//分類5
        };
        }

        /// <summary>
        /// Excelカラムリスト生成.
        /// </summary>
        protected override List<KomokuItem> GetKomokuColumnList()
        {

            // Column identifiers offered for Excel output.
            return new List<KomokuItem>
            {
                new KomokuItem("TreeView"),
                new KomokuItem("AllNyukinSumi"),
                new KomokuItem("Uriagebi"),
                new KomokuItem("NyukinSumi"),
                new KomokuItem("DenpyoNo"),
                new KomokuItem("SyohinMei"),
                new KomokuItem("Seikyubi"),
                new KomokuItem("BumonCode"),
                new KomokuItem("TantousyaCode"),
                new KomokuItem("Irisu"),
                new KomokuItem("Hakosu"),
                new KomokuItem("Suryo"),
                new KomokuItem("Tani"),
                new KomokuItem("Tanka"),
                new KomokuItem("Uriagedaka"),
                new KomokuItem("Biko"),
                new KomokuItem("SyohinMei2"),
                new KomokuItem("Kikaku"),
                new KomokuItem("Color"),
                new KomokuItem("Size"),
            };
        }


        #region データ出力関連処理
        /// <summary>
        /// CreateDisplayViewState
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="outputCondition"></param>
        /// <returns></returns>
        protected override OutputWorkerStateBase CreateDisplayViewState(BEH6C00Condition condition, OutputConditionEx outputCondition)
        {
            // Creates the H6C00 state so that the typed ViewDocument and DisplayViewState casts
            // succeed.
            return new OutputWorkerState(condition, outputCondition);
        }

        /// <summary>
        /// CalculateOutput
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        protected override BusinessResult CalculateOutput(BEH6C00Condition condition)
        {
            // ReflectedViewDocument casts this result to BusinessEntityResult<List<BEH6C00>>, the
            // type this proxy call returns in OutputHelper.
            return CPH6C00Factory.Create().CalculateOutput(CallerId, condition);
        }

        /// <summary>
        /// ReflectedViewDocument
        /// </summary>
        /// <param name="view"></param>
        /// <param name="resultBase"></param>
        /// <param name="state"></param>
        protected override void ReflectedViewDocument(IViewDocument view, BusinessResult resultBase, object state)
        {
            #region 各伝票種類別処理

            // Both lists are cleared before filling, so a repeated reflection replaces them
            // instead of appending. AllResult keeps the rows as returned, while ReportResult gets
            // the CreateDisplayData rows.
            var result = resultBase as BusinessEntityResult<List<BEH6C00>>;
            var document = (ViewDocument)view;

            document.AllResult.Clear();
            document.AllResult.AddRange(result.Target);

            document.ReportResult.Clear();
            document.ReportResult.AddRange(this.CreateDisplayData(result.Target));

            #endregion
        }

        /// <summary>
        /// ExecuteOutputHelper
        /// </summary>
        /// <param name="context"></param>
        /// <param name="workerState"></param>
        /// <param name="outputEngine"></param>
        protected override void ExecuteOutputHelper(WaitContext context, OutputWorkerStateBase workerState, OutputEngine outputEngine)
        {
            var condition = workerState.Condition;
            // OutputHelper calls this with the recalculated rows. It returns true only when the
            // engine reports Ok after the records are added.
            System.Func<OutputEngine, List<BEH6C00>, bool> addH6C00List = (engine, reportList) =>
            {
                var document = engine.Document as H6C00OutputDocument;
                var outputTarget = new List<H6C00OutputEntity>();

                if (
                    outputEngine.DocumentHeader.OutputType == OutputType.OutputCSV
                    )
                {
                    // CSV output drops receipt-mark and tax-comment rows, and also every
                    // JisshaTekiyo row when IsGokeiKingaku is off. RemoveAll edits the list that
                    // was passed in.
                    reportList.RemoveAll(report => report.DataKubun == BEH6C00.DataKubunType.GokeiReceiptMark || report.DataKubun == BEH6C00.DataKubunType.KeitaiZeiComment);
                    if (!condition.IsGokeiKingaku)
                    {
                        reportList.RemoveAll(report => report.DataKubun == BEH6C00.DataKubunType.JisshaTekiyo);
                    }
                }
                reportList.ForEach(report =>
                {
                    var outputEntity = new H6C00OutputEntity(report);

                    if (outputEntity.DataKubun == BEH6C00.DataKubunType.MeisaiTekiyo)
                    {
                        // Detail rows get one combined text built from KikakuKataban, Color and
                        // Size.
                        outputEntity.Kikaku_Color_Size = KomokuEdit.EditKikakuColorSize(outputEntity.KikakuKataban, outputEntity.Color, outputEntity.Size);
                    }
                    else if (outputEntity.DataKubun == BEH6C00.DataKubunType.JisshaTekiyo)
                    {
                        // For non-CSV output with IsGokeiKingaku off, JisshaTekiyo rows still
                        // reach this point and are kept only if they have a spot name.
                        outputEntity.SpotMei = DataHelper.GetSpotMei(outputEntity.SpotMei1, outputEntity.SpotMei2);

                        // 「実車以外を印刷する」=OFF かつ スポット名がない明細行 は除外
                        if (!condition.IsGokeiKingaku && PelrinixStringTool.IsNullOrEmpty(outputEntity.SpotMei))
                        {
                            return;
                        }
                    }

                    outputTarget.Add(outputEntity);
                });

                // All records are added at once, and then the current document is executed.
                document.AddRecords(outputTarget);
                return engine.ExecuteCurrentDocument().Status == BusinessStatus.Ok;
            };

            // A false result, from a cancel, an error status or a failed engine run, cancels the
            // output engine.
            if (!OutputHelper(context, (OutputWorkerState)workerState, outputEngine, addH6C00List))
            {
                outputEngine.Cancel = true;
            }
        }
        /// <summary>
        /// 情報テーブル情報収集
        /// </summary>
        /// <param name="context"></param>
        /// <param name="state"></param>
        /// <param name="document"></param>
        /// <param name="addH6C00List"></param>
        /// <returns></returns>
        private bool OutputHelper<T>(WaitContext context, OutputWorkerState state, T document, System.Func<T, List<BEH6C00>, bool> addH6C00List)
        {
            // Returns false on cancel or failure. state.ErrorInfo is set only for an Error status.
            bool result = false;
            BEH6C00Condition condition = state.Condition;

            // Cancel is checked before and after the server call and again after adding data, so a
            // cancel during the call still stops output.
            if (context.Cancel) { return result; }

            // Recalculates instead of reusing the screen's view document, and passes the raw rows
            // to the callback rather than the CreateDisplayData output.
            BusinessEntityResult<List<BEH6C00>> calculateResult = CPH6C00Factory.Create().CalculateOutput(this.CallerId, condition);

            if (context.Cancel) { return result; }
            // A status other than Ok or Error adds no data, yet the method still returns true
            // unless output was cancelled.
            if (calculateResult.Status == BusinessStatus.Ok)
            {
                // 印刷用にデータ作成
                if (addH6C00List(document, calculateResult.Target) == false) { return result; }
            }
            else if (calculateResult.Status == BusinessStatus.Error)
            {
                state.ErrorInfo = calculateResult;
                return result;
            }

            if (context.Cancel) { return result; }

            result = true;
            return result;
        }

        /// <summary>
        /// GetOutputDocument
        /// </summary>
        /// <param name="OutputCondition"></param>
        /// <returns></returns>
        protected override OutputDocument GetOutputDocument(OutputConditionEx OutputCondition)
        {
            return new H6C00OutputDocument();
        }

        /// <summary>
        /// SetColor
        /// </summary>
        /// <param name="outputEngine"></param>
        protected override void SetColor(OutputEngine outputEngine)
		{
			// ColorSetting must hold at least nine entries, and the indices follow the order of
			// ColorItemName.
			outputEngine.DesignLayout.PenTypes["Line"].Color = this.OutputCondition.ColorSetting[0];
			outputEngine.DesignLayout.ColorTypes["Title"].ForeColor = this.OutputCondition.ColorSetting[1];
			outputEngine.DesignLayout.ColorTypes["Detail"].ForeColor = this.OutputCondition.ColorSetting[2];
			outputEngine.DesignLayout.ColorTypes["DenTotal"].ForeColor = this.OutputCondition.ColorSetting[3];
			outputEngine.DesignLayout.ColorTypes["Key2"].ForeColor = this.OutputCondition.ColorSetting[4];
			outputEngine.DesignLayout.ColorTypes["Key1"].ForeColor = this.OutputCondition.ColorSetting[5];
			outputEngine.DesignLayout.ColorTypes["Key3"].ForeColor = this.OutputCondition.ColorSetting[6];
			outputEngine.DesignLayout.ColorTypes["KikanTotal"].ForeColor = this.OutputCondition.ColorSetting[7];
			outputEngine.DesignLayout.ColorTypes["Minus"].ForeColor = this.OutputCondition.ColorSetting[8];
		}

        /// <summary>
        /// GetOutputDesignLayout
        /// </summary>
        /// <returns></returns>
        protected override OutputDesignLayout GetOutputDesignLayout()
        {
            var folder = "TORMETO.Pelrinix.H6C00.OutputDesign";
            // The print layout is edited from CurrentCondition, whereas the Excel design below is
            // loaded from its folder without that step.
            var layoutEditor = new H6C00LayoutEditor(CurrentCondition);
            return layoutEditor.Edit(CallerId, folder);
        }

        /// <summary>
        /// GetOutputDesignLayoutExcel
        /// </summary>
        /// <returns></returns>
        protected override OutputDesignLayout GetOutputDesignLayoutExcel()
        {
            var folder = "TORMETO.Pelrinix.H6C00.ExcelDesign";
            return PelrinixOutputControllerBase.GetDesign(CallerId, folder);
        }
        #endregion

        /// <summary>
        /// 印刷しない項目のリスト取得.
        /// </summary>
        /// <returns>印刷しない項目のリスト</returns>
        protected override List<string> GetInvisibleTypeList()
        {
            // Collects layout item names to hide. For example, Key1 Tantousya with IsSeikyubi off
            // and all other flags on gives ColKey1Mei2 and ColSeikyubi.
            var result = new List<string>();

            #region 帳票パターンにより印刷しない項目を設定する

            // Key1 None hides all Key1 header columns, and Nonyusaki hides the Key2 columns
            // instead. Any other key hides only the second Key1 name.
            if (CurrentCondition.Key1 == KomokuID.None)
            {
                // ヘッダー「区分」
                result.Add("ColKey1Code");
                // ヘッダー「区分名１」
                result.Add("ColKey1Mei1");
                // ヘッダー「区分名2」
                result.Add("ColKey1Mei2");
            }
            else if (CurrentCondition.Key1 != KomokuID.Nonyusaki)
            {
                // ヘッダー「区分名2」
                result.Add("ColKey1Mei2");
            }
            else if (CurrentCondition.Key1 == KomokuID.Nonyusaki)
            {
                // 定義2のヘッダー「区分」「区分名１」「区分名2」
                result.Add("ColKey2Code");
                result.Add("ColKey2Mei1");
                result.Add("ColKey2Mei2");
            }

            #region パターン１

            // ヘッダー「納入先順」機能仕様書 Ver0.5 p.7
            if (!CurrentCondition.IsNonyusakiJun)
            {
                // パターン１
                result.Add("ColKey3Code");
                // Without Nonyusaki ordering, the Key3 code and second name are hidden.
                result.Add("ColKey3Mei2");
            }

            #endregion

            #region パターン２

            // ヘッダー「請求日」機能仕様書 Ver0.5 p.8
            if (!CurrentCondition.IsSeikyubi)
            {
                // パターン２
                result.Add("ColSeikyubi");
            }

            #endregion

            #region パターン３

            // ヘッダー「部門」機能仕様書 Ver0.5 p.9
            if (!CurrentCondition.IsBumon)
            {
                // パターン３
                result.Add("ColBumonCode");
            }

            #endregion

            #region パターン４

            // ヘッダー「担当者」機能仕様書 Ver0.5 p.10
            if (!CurrentCondition.IsTanto)
            {
                // パターン４
                result.Add("ColTantosyaCode");
            }

            #endregion

            #region パターン５

            // ヘッダー「コード」機能仕様書 Ver0.5 p.11
            if (!CurrentCondition.IsScd)
            {
                // パターン５
                result.Add("ColSyohinCode");
            }

            #endregion

            #region パターン６

            // ヘッダー「入数」「箱数」機能仕様書 Ver0.5 p.12
            if (!CurrentCondition.IsIrisu)
            {
                // パターン６
                result.Add("ColIrisu");
                // Irisu and Hakosu are shown or hidden together by the single IsIrisu flag.
                result.Add("ColHakosu");
            }

            #endregion

            #region パターン７

            // ヘッダー「単位」機能仕様書 Ver0.5 p.13
            if (!CurrentCondition.IsTani)
            {
                // パターン７
                result.Add("ColTani");
            }

            #endregion

            #region パターン８

            // ヘッダー「備考」機能仕様書 Ver0.5 p.14
            if (!CurrentCondition.IsBiko)
            {
                // パターン８
                result.Add("ColBiko");
            }

            #endregion

            #region パターン９

            // ヘッダー「商品名２」機能仕様書 Ver0.5 p.14
            if (!CurrentCondition.IsSyohinMei2)
            {
                // パターン９
                result.Add("ColSyohinMei2");
            }

            #endregion

            #region パターン１０

            // ヘッダー「規格型番」機能仕様書 Ver0.5 p.14
            if (!CurrentCondition.IsKikaku)
            {
                // パターン１０
                result.Add("ColKikakuKataban");
            }

            #endregion

            #region パターン１１

            // ヘッダー「色」機能仕様書 Ver0.5 p.14
            if (!CurrentCondition.IsColor)
            {
                // パターン１１
                result.Add("ColColor");
            }

            #endregion

            #region パターン１２

            // ヘッダー「サイズ」機能仕様書 Ver0.5 p.14
            if (!CurrentCondition.IsSize)
            {
                // パターン１２
                result.Add("ColSize");
            }

            #endregion

            #endregion


            // Each remaining flag hides only its own column. Names are added in a fixed order, and
            // each appears at most once.
            return result;
        }

    }
}
