/*
 * Runs the spot / customer checklist report on top of PelrinixReportControllerBase. It loads and
 * saves the stored settings and fetches rows through the proxy from CPS6C00Factory, and it builds
 * the condition list. For screen display, ReflectedViewDocument puts the raw rows in AllResult and
 * a reshaped copy from CreateDisplayData in ReportResult. For output, ExecuteOutputHelper passes a
 * delegate to OutputHelper. OutputHelper fetches the rows again, and the delegate filters them,
 * converts them to S6C00OutputEntity and runs the engine. Hidden columns depend on
 * CurrentCondition, and colors on OutputCondition.ColorSetting.
 */
namespace TORMETO.Pelrinix.Client.Report.S6C00
{
    using System;
    using TORMETO.BaseFramework;
    using TORMETO.ClientTemplates.OutputClients;
    using TORMETO.Pelrinix.BusinessEntity;
    using TORMETO.Pelrinix.ClientProxy;
    using TORMETO.Pelrinix.Common;
    using TORMETO.Pelrinix.ClTools;
    using TORMETO.Pelrinix.Tools;
    using TORMETO.OutputTools;
    using TORMETO.UITools;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;

    /// <summary>
    /// スポット／得意先別チェックリストのコントローラです。
    /// </summary>
    internal class ReportController : PelrinixReportControllerBase<BES6C00Condition>
    {
        /// <summary>
        /// 表示用の状態を設定／取得します。
        /// </summary>
        private ReportController.OutputWorkerState DisplayViewState
        {
            // The cast matches CreateDisplayViewState, which creates the nested OutputWorkerState.
            get { return (ReportController.OutputWorkerState)base.DisplayViewState; }
            set { base.DisplayViewState = value; }
        }

        /// <summary>
        /// メイン画面を取得します。
        /// </summary>
        public MainForm MainForm
        {
            // The cast matches the MainForm passed to the constructor.
            get { return (MainForm)base.MainForm; }
        }

        /// <summary>
        /// 色指定項目名を取得します。
        /// </summary>
        public override string ColorItemName
        {
            get
            {
                // These names are comma separated, and their order matches the ColorSetting
                // indexes used in SetColor: index 0 is ruled lines and index 8 is negative values.
                // Reordering the names here would move colors to the wrong parts.
                return "罫線,タイトル行,明細行,伝票計,別名／別計,毎名／毎計,入荷先名／入荷先計,期間合計,マイナス値,,,,,,,";
            }
        }

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="mainForm">メイン画面</param>
        /// <param name="container">コンテナ</param>
        public ReportController(MainForm mainForm, IContainer container)
            : base(mainForm, container)
        {
            // Both dialogs are created with a reference back to this controller.
            this.m_ItemSelectDialog = new ItemSelectDialog(this);
            this.m_ConditionDialog = new ConditionDialog(this);
        }

        /// <summary>
        /// 出力用のコントローラを取得します。
        /// </summary>
        /// <returns>基本的情報の設定が完了したコントローラ</returns>
        public override bool Load()
        {
            // The base Load runs first, so OutputCondition exists before it is adjusted. The base
            // result is returned unchanged.
            bool initialized = base.Load();

            // 出力条件を設定
            this.OutputCondition.TextFileVisible = false;

            // 表形式が使用できない
            this.OutputCondition.TabularEnabled = false;

            return initialized;
        }

        /// <summary>
        /// システム情報管理マスタ（BB）を取得／保存する
        /// </summary>
        /// <returns>システム情報管理マスタ（BB）</returns>
        protected override BusinessEntityResult<List<BEAMC>> GetAMC( )
        {
            // Stored settings are read for this CallerId, and SaveAMC writes them back the same
            // way. Each call uses a new proxy from the factory.
            return CPS6C00Factory.Create().LoadPelrinixApp( this.CallerId );
        }

        /// <summary>
        /// システム情報管理マスタ（BB）を取得／保存する
        /// </summary>
        /// <param name="amcList">システム情報管理マスタ（BB）</param>
        protected override void SaveAMC( List<BEAMC> amcList )
        {
            CPS6C00Factory.Create().SavePelrinixApp( this.CallerId, amcList );
        }

        /// <summary>
        /// 条件情報を作成する。
        /// </summary>
        /// <param name="amcCollection">サーバから取得した条件情報</param>
        /// <returns>条件情報</returns>
        protected override List<BES6C00Condition> CreateConditionList( List<BEAMC> amcCollection )
        {
            // 条件情報生成
            List<BES6C00Condition> list = base.CreateConditionList( amcCollection );

            // 先頭の条件情報を取得
            BES6C00Condition allCondition = list.First();

            // 全てのインスタンスに初期設定した出力桁数を登録
            foreach ( var condition in list.Skip( 1 ) )
            {
                // The base list must not be empty, because First throws on an empty list. Every
                // later condition copies the first condition's four digit settings. For example,
                // SyohinMeiDisplayDigits 30 on the first becomes 30 on all. Closing does the
                // reverse step.
                condition.SyohinMeiDisplayDigits = allCondition.SyohinMeiDisplayDigits;
                condition.SyohinMeiWidthDigits = allCondition.SyohinMeiWidthDigits;
                condition.SyohinMei2DisplayDigits = allCondition.SyohinMei2DisplayDigits;
                condition.KikakuKatabanDisplayDigits = allCondition.KikakuKatabanDisplayDigits;
            }

            return list;
        }

        /// <summary>
        /// 終了時に行う処理です。
        /// </summary>
        /// <returns>
        /// 処理結果です。
        /// <para>true / 終了</para>
        /// <para>false / 終了しない</para>
        /// </returns>
        public override bool Closing( )
        {
            // 先頭以外の条件情報の出力桁数は登録しない
            foreach ( var condition in this.ConditionCollection.Where( condition => condition.ProgramKey != "S6C0001" ).ToList() )
            {
                // 出力桁数をクリア
                condition.SyohinMeiDisplayDigits = 0;
                // Before base.Closing runs, every condition whose ProgramKey is not "S6C0001" has
                // these four values set to 0. Only that condition keeps nonzero digits, and
                // CreateConditionList copies them out again on the next load. ToList takes a
                // snapshot before the loop.
                condition.SyohinMeiWidthDigits = 0;
                condition.SyohinMei2DisplayDigits = 0;
                condition.KikakuKatabanDisplayDigits = 0;
            }

            // The base decides whether closing goes ahead.
            return base.Closing();
        }

        /// <summary>
        /// 表示用データを作成します。
        /// </summary>
        /// <returns>表示用データ</returns>
        public List<BES6C00> CreateDisplayData( List<BES6C00> beS6C00Collection )
        {
            // Returns new clones, so changing DataKubun below never touches the source rows, which
            // ReflectedViewDocument also keeps in AllResult.
            List<BES6C00> cloneCollection = new List<BES6C00>();

            beS6C00Collection.ForEach( entity =>
            {
                // A spot row can give zero, one or two rows. The row itself is kept when
                // IsGokeiKingaku is set or Tekiyo has text. A SpotMei copy follows when GetSpotMei
                // gives text. For example, IsGokeiKingaku false, Tekiyo empty and SpotMei1 "X"
                // give only the SpotMei row.
                if ( entity.DataKubun == BES6C00.DataKubunType.Spot )
                {
                    // 合計金額を出力しない、且つ摘要が空の場合は出力しない。
                    if ( this.CurrentCondition.IsGokeiKingaku || !PelrinixStringTool.IsNullOrEmpty( entity.Tekiyo ) )
                    {
                        cloneCollection.Add( entity.Clone() );
                    }

                    // スポット名があればスポット明細を出力
                    if ( !PelrinixStringTool.IsNullOrEmpty( DataHelper.GetSpotMei( entity.SpotMei1, entity.SpotMei2 ) ) )
                    {
                        BES6C00 spotMei = entity.Clone();
                        // The copy keeps every field and differs only in DataKubun, so it stays
                        // right after its spot row.
                        spotMei.DataKubun = BES6C00.DataKubunType.SpotMei;
                        cloneCollection.Add( spotMei );
                    }
                }
                else
                {
                    // Every other row is cloned as is, in its original order.
                    cloneCollection.Add( entity.Clone() );
                }
            } );

            return cloneCollection;
        }

        #region 虫眼鏡処理

        /// <summary>
        /// キー１のキーIDを返します。
        /// </summary>
        /// <returns>キー１のキーID</returns>
        protected override List<KomokuID> GetKey1IDList()
        {
            // Nashi and NyukasakiShukei are the two Key1 values that GetInvisibleTypeList treats
            // specially.
            return new List<KomokuID>
            {
                KomokuID.Nashi,
                KomokuID.NyukasakiShukei,
                KomokuID.PrimaryPartner,
                KomokuID.TekiyoHanbai,
                KomokuID.Bumon,
                KomokuID.Tantou,
                KomokuID.Scd1,
                KomokuID.Scd2,
                KomokuID.Scd3,
                KomokuID.Scd4
            };
        }

        /// <summary>
        /// キー２のキーIDを返します。
        /// </summary>
        /// <returns>キー２のキーID</returns>
        protected override List<KomokuID> GetKey2IDList()
        {
            // Key2 offers only NyukasakiShukei.
            return new List<KomokuID>
            {
                KomokuID.NyukasakiShukei
            };
        }

        /// <summary>
        /// 出力範囲指定のキーIDを返します。
        /// </summary>
        /// <returns>出力範囲指定のキーID</returns>
        protected override List<KomokuID> GetOutputRangeIDList()
        {
            // Has the same choices as Key1 except PrimaryPartner.
            return new List<KomokuID>
            {
                KomokuID.Nashi,
                KomokuID.NyukasakiShukei,
                KomokuID.TekiyoHanbai,
                KomokuID.Bumon,
                KomokuID.Tantou,
                KomokuID.Scd1,
                KomokuID.Scd2,
                KomokuID.Scd3,
                KomokuID.Scd4
            };
        }

        /// <summary>
        /// 表示用選択項目を返します。
        /// </summary>
        /// <returns>表示用選択項目</returns>
        protected override List<KomokuItem> GetKomokuColumnList()
        {
            // Each item is identified by its string key. TreeView is the tree display entry and
            // not a data column.
            return new List<KomokuItem>
            {
                // 階層表示
                new KomokuItem( "TreeView" ),
                new KomokuItem( "AllShiharaiSumi" ),
                new KomokuItem( "Shirebi" ),
                new KomokuItem( "ShiharaiSumi" ),
                new KomokuItem( "DenpyoNo" ),
                new KomokuItem( "SyohinMei" ),
                new KomokuItem( "Seisanbi" ),
                new KomokuItem( "BumonCode" ),
                new KomokuItem( "TantousyaCode" ),
                new KomokuItem( "Irisu" ),
                new KomokuItem( "Hakosu" ),
                new KomokuItem( "Suryo" ),
                new KomokuItem( "Tani" ),
                new KomokuItem( "Tanka" ),
                new KomokuItem( "Kingaku" ),
                new KomokuItem( "Biko" ),
                new KomokuItem( "SyohinMei2" ),
                new KomokuItem( "Kikaku" ),
                new KomokuItem( "Color" ),
                new KomokuItem( "Size" )
            };
        }

        #endregion

        #region 虫眼鏡処理の中核

        /// <summary>
        /// 出力用の状態を生成する抽象メソッドです。
        /// </summary>
        /// <param name="condition">条件情報</param>
        /// <param name="outputCondition">出力条件</param>
        /// <returns>出力用の状態</returns>
        protected override OutputWorkerStateBase CreateDisplayViewState(BES6C00Condition condition, OutputConditionEx outputCondition)
        {
            // This concrete type is what the DisplayViewState property casts back to.
            return new OutputWorkerState(condition, outputCondition);
        }

        /// <summary>
        /// データの取得を行います。
        /// </summary>
        /// <param name="condition">サーバへ渡すデータ</param>
        /// <returns>BusinessResult配列</returns>
        protected override BusinessResult CalculateOutput(BES6C00Condition condition)
        {
            // Fetches the rows on the server through the proxy, for this CallerId and the given
            // condition.
            return CPS6C00Factory.Create().CalculateOutput(this.CallerId, condition);
        }

        /// <summary>
        /// 取得したデータをViewDocumentに設定します。
        /// </summary>
        /// <param name="view">画面表示用文書</param>
        /// <param name="resultBase">呼出し結果</param>
        /// <param name="state">状態</param>
        protected override void ReflectedViewDocument(IViewDocument view, BusinessResult resultBase, object state)
        {
            // 取得結果を取得
            BusinessEntityResult<List<BES6C00>> result
                = resultBase as BusinessEntityResult<List<BES6C00>>;

            // resultBase is expected to be a BusinessEntityResult of BES6C00 rows. Both lists are
            // cleared first, so repeated calls replace the data instead of appending. AllResult
            // gets the raw rows and ReportResult gets the output of CreateDisplayData.
            ViewDocument documentEx = (ViewDocument)view;
            // 全取得データ
            documentEx.AllResult.Clear();
            documentEx.AllResult.AddRange(result.Target);

            // 帳票作成用データ
            documentEx.ReportResult.Clear();
            documentEx.ReportResult.AddRange(this.CreateDisplayData( result.Target ));
        }

        #endregion

        /// <summary>
        /// 出力の共通処理部分です。
        /// </summary>
        /// <param name="context">待機画面</param>
        /// <param name="workerState">出力用状態</param>
        /// <param name="outputEngine">出力エンジン</param>
        protected override void ExecuteOutputHelper(WaitContext context,
                                                    OutputWorkerStateBase workerState,
                                                    OutputEngine outputEngine)
        {
            // 条件情報を取得
            BES6C00Condition condition = workerState.Condition;

            // OutputHelper runs this after a successful fetch. It returns true only when the
            // engine reports Success for the current document.
            Func<OutputEngine, List<BES6C00>, bool> addS6C00List = (engine, reportList) =>
            {
                // The cast matches GetOutputDocument, which creates an S6C00OutputDocument.
                S6C00OutputDocument document = engine.Document as S6C00OutputDocument;
                List<S6C00OutputEntity> outputTarget = new List<S6C00OutputEntity>();

                // 納品書
                if ( outputEngine.DocumentHeader.OutputType == OutputType.Nohinsyo )
                {
                    // 帳票から消費税、差引残高データを削除
                    reportList.RemoveAll( report => report.DataKubun == BES6C00.DataKubunType.ShohizeiMinaoshiJigetsuShuGokeii
                                                 || report.DataKubun == BES6C00.DataKubunType.Zantaima );

                    // 合計金額を出力しない場合、スポットデータを帳票から削除
                    if ( !condition.IsGokeiKingaku )
                    {
                        // For delivery-slip output, tax-review and balance rows are removed. Spot
                        // rows are also removed when IsGokeiKingaku is false. The fetched list is
                        // changed in place.
                        reportList.RemoveAll( report => report.DataKubun == BES6C00.DataKubunType.Spot );
                    }
                }

                // 出力項目の編集
                reportList.ForEach( report =>
                {
                    // Each row is wrapped in an output entity. Product rows get a combined
                    // spec/color/size text and spot rows get their joined name.
                    S6C00OutputEntity entity = new S6C00OutputEntity( report );

                    if ( entity.DataKubun == BES6C00.DataKubunType.Syohin )
                    {
                        // 規格・色・サイズ
                        entity.Kikaku_Color_Size = KomokuEdit.EditKikakuColorSize( entity.KikakuKataban, entity.Color, entity.Size );
                    }
                    else if ( entity.DataKubun == BES6C00.DataKubunType.Spot )
                    {
                        // スポット名を連結して生成
                        entity.SpotMei = DataHelper.GetSpotMei( entity.SpotMei1, entity.SpotMei2 );

                        // Returning from the lambda skips only this row. Delivery slips have
                        // already dropped spot rows when IsGokeiKingaku is false, so this check
                        // matters for other output types.
                        if ( !condition.IsGokeiKingaku && PelrinixStringTool.IsNullOrEmpty( entity.SpotMei ) )
                        {
                            // 合計金額出力OFFの場合、スポット名がなければ出力しない
                            return;
                        }
                    }

                    outputTarget.Add( entity );
                } );

                // All kept entities are added in one call, and then the document is executed.
                document.AddRecords( outputTarget );
                return ( engine.ExecuteCurrentDocument().Status == BusinessStatus.Success );
            };

            // 共通処理
            if ( !this.OutputHelper( context, (OutputWorkerState)workerState, outputEngine, addS6C00List ) )
            {
                // A false result from OutputHelper stops the engine.
                outputEngine.Cancel = true;
            }
        }

        /// <summary>
        /// 出力の共通処理部分の実装です。
        /// </summary>
        /// <typeparam name="T">帳票文書クラスの種類</typeparam>
        /// <param name="context">待機画面</param>
        /// <param name="state">出力用状態</param>
        /// <param name="document">帳票制御クラス</param>
        /// <param name="addS6C00List">帳票文書クラスにデータを追加するメソッド</param>
        /// <returns>出力の成否</returns>
        private bool OutputHelper<T>(WaitContext context,
                                     OutputWorkerState state,
                                     T document,
                                     Func<T, List<BES6C00>, bool> addS6C00List)
        {
            // Stays false at every early exit. The cancel flag is checked before the fetch, after
            // the fetch and after printing.
            bool isSuccess = false;

            // 条件情報を取得
            BES6C00Condition condition = state.Condition;

            if (context.Cancel)
            {
                return isSuccess;
            }

            // データ取得
            BusinessEntityResult<List<BES6C00>> result;
            result = CPS6C00Factory.Create().CalculateOutput(this.CallerId, condition);

            if (context.Cancel)
            {
                return isSuccess;
            }

            // Success prints and Failure stores the result in ErrorInfo. Any other status skips
            // printing but can still return true if not cancelled.
            if (result.Status == BusinessStatus.Success)
            {
                // 印字処理
                if (!addS6C00List(document, result.Target))
                {
                    return isSuccess;
                }
            }
            else if (result.Status == BusinessStatus.Failure)
            {
                // エラーメッセージ処理
                state.ErrorInfo = result;
                return isSuccess;
            }

            if (context.Cancel)
            {
                return isSuccess;
            }
            isSuccess = true;
            return isSuccess;
        }

        /// <summary>
        /// 出力用文書の準備を行います。
        /// </summary>
        /// <param name="OutputCondition">出力条件</param>
        /// <returns>出力用文書オブジェクト</returns>
        protected override OutputDocument GetOutputDocument(OutputConditionEx OutputCondition)
        {
            // A new document is created for each output. The condition argument is not used.
            S6C00OutputDocument document = new S6C00OutputDocument();
            return document;
        }

        /// <summary>
        /// 出力用のレイアウト情報を設定します。
        /// </summary>
        /// <param name="outputEngine">出力エンジン</param>
        protected override void SetColor(OutputEngine outputEngine)
        {
            // The indexes follow the order of the ColorItemName list.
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
        /// 出力デザインLayoutの情報を取得して返します。
        /// </summary>
        /// <returns>出力デザインLayout</returns>
        protected override OutputDesignLayout GetOutputDesignLayout()
        {
            string designName = "TORMETO.Pelrinix.S6C00.OutputDesign";

            // The editor gets CurrentCondition, so the layout follows the current settings.
            S6C00LayoutEditor designEditor = new S6C00LayoutEditor(this.CurrentCondition);

            return designEditor.Edit(this.CallerId, designName);
        }

        /// <summary>
        /// Excel出力デザインLayoutの情報を取得して返します。
        /// </summary>
        /// <returns>出力デザインLayout</returns>
        protected override OutputDesignLayout GetOutputDesignLayoutExcel()
        {
            string designName = "TORMETO.Pelrinix.S6C00.ExcelDesign";

            // The Excel design is loaded by name without being edited.
            return PelrinixOutputControllerBase.GetDesign(this.CallerId, designName);
        }

        /// <summary>
        /// 非表示タイプリストを取得します。
        /// </summary>
        /// <returns>非表示タイプリスト</returns>
        protected override List<string> GetInvisibleTypeList()
        {
            List<string> typeList = new List<string>();

            // Nashi hides all Key1 columns. Any other Key1 except NyukasakiShukei hides only
            // Key1Mei2. NyukasakiShukei hides the three Key2 columns.
            if (base.CurrentCondition.Key1 == KomokuID.Nashi)
            {
                // キー１が「なし」の場合
                typeList.Add("ColKey1Code");
                typeList.Add("ColKey1Mei1");
                typeList.Add("ColKey1Mei2");
            }
            else if (base.CurrentCondition.Key1 != KomokuID.NyukasakiShukei)
            {
                // キー１が「なし」、「入荷先集計」でない場合
                typeList.Add("ColKey1Mei2");
            }
            else if (base.CurrentCondition.Key1 == KomokuID.NyukasakiShukei)
            {
                // キー１が「入荷先集計」の場合
                typeList.Add("ColKey2Code");
                typeList.Add("ColKey2Mei1");
                typeList.Add("ColKey2Mei2");
            }

            // Each flag that is off adds its columns to the hidden list. For example,
            // IsNyukasakiJun false hides Key3Code and Key3Mei2.
            if (!base.CurrentCondition.IsNyukasakiJun)
            {
                // 虫眼鏡：入荷先・準
                typeList.Add("ColKey3Code");
                typeList.Add("ColKey3Mei2");
            }

            if (!base.CurrentCondition.IsSeisanbi)
            {
                // 虫眼鏡：販売日
                typeList.Add("ColSeisanbi");
            }

            if (!base.CurrentCondition.IsBumon)
            {
                // 虫眼鏡：部門
                typeList.Add("ColBumonCode");
            }

            if (!base.CurrentCondition.IsTanto)
            {
                // 虫眼鏡：担当者
                typeList.Add("ColTantosyaCode");
            }

            if (!base.CurrentCondition.IsScd)
            {
                // 虫眼鏡：商品コード
                typeList.Add("ColSyohinCode");
            }

            if (!base.CurrentCondition.IsIrisu)
            {
                // 虫眼鏡：入数
                typeList.Add("ColIrisu");
                // One flag, IsIrisu, hides both the Irisu column and the Hakosu column.
                typeList.Add("ColHakosu");
            }

            if (!base.CurrentCondition.IsTani)
            {
                // 虫眼鏡：単位
                typeList.Add("ColTani");
            }

            if (!base.CurrentCondition.IsBiko)
            {
                // 虫眼鏡：備考
                typeList.Add("ColBiko");
            }

            if (!base.CurrentCondition.IsSyohinMei2)
            {
                // 虫眼鏡：商品名2
                typeList.Add("ColSyohinMei2");
            }

            if (!base.CurrentCondition.IsKikaku)
            {
                // 虫眼鏡：規格型番
                typeList.Add("ColKikakuKataban");
            }

            if (!base.CurrentCondition.IsColor)
            {
                // 虫眼鏡：色
                typeList.Add("ColColor");
            }

            if (!base.CurrentCondition.IsSize)
            {
                // 虫眼鏡：サイズ
                typeList.Add("ColSize");
            }

            return typeList;
        }

        #region OutputWorkerState

        /// <summary>
        /// 出力スレッドに与える状態です。
        /// </summary>
        private class OutputWorkerState : OutputWorkerStateBase
        {
            /// <summary>
            /// 問合条件と出力条件を設定して、新しいインスタンスを生成します。
            /// </summary>
            /// <param name="condition">問合条件</param>
            /// <param name="outputCondition">出力条件</param>
            public OutputWorkerState(BES6C00Condition condition, OutputConditionEx outputCondition)
                : base(condition, outputCondition)
            {
            }

            /// <summary>
            /// 画面文書を取得／設定します。
            /// </summary>
            public new ViewDocument ViewDocument
            {
                get { return (ViewDocument)base.ViewDocument; }
                set { base.ViewDocument = value; }
            }

            /// <summary>
            /// 画面文書を生成します。
            /// </summary>
            protected override IViewDocument CreateViewDocument()
            {
                return new ViewDocument();
            }
        }
        #endregion
    }
}
