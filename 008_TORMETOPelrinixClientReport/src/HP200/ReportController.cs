/*
 * Controls the rank list report, which is grouped either by customer or by product according to
 * the condition's ABCType. Load builds the rank and period combo lists. CalculateOutput asks the
 * HP200 proxy for rows. ReflectedViewDocument stores those rows in a ViewDocument together with
 * display rows from CreateDisplayData. For products, each display row can expand into extra lines
 * for the second name and the spec, colour or size. Printing recalculates through OutputHelper and
 * turns each row into an output entity with up/down rank marks. The design layout, the document
 * class and the hidden columns follow the Excel, tabular and field flags.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using TORMETO.UITools;
using TORMETO.EDocIntegration;
using TORMETO.OutputTools;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.BusinessEntity;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.HP200
{
    #region ReportController
    /// <summary>
    /// 一覧表出力
    /// </summary>
    /// <remarks>
    /// 一覧表出力の制御を行うための基本クラスを実装します。
    /// </remarks>
    internal class ReportController : PelrinixReportControllerBase<BEHP200Condition>
    {
		#region フィールド&プロパティ
		/// <summary>
		/// 画面表示用状態マネージャを取得または設定します。
		/// </summary>
		private OutputWorkerState DisplayViewState
		{
			// The cast holds because CreateDisplayViewState creates an OutputWorkerState.
			get { return (OutputWorkerState)base.DisplayViewState; }
			set { base.DisplayViewState = value; }
		}

		/// <summary>
		/// ランクリスト
		/// </summary>
		public List<ABCRankItem> RankItems { get; private set; }

		/// <summary>
		/// 比較対象期間リスト
		/// </summary>
		public List<ABCKikanItem> TargetKikanItems { get; private set; }

		/// <summary>
		/// 比較対象期間リスト
		/// </summary>
		public List<ABCKikanItem> CompareKikanItems { get; private set; }

		/// <summary>
		/// メインフォームを取得します。
		/// </summary>
		public new MainForm MainForm
		{
			// Hides the base property with a typed cast, so the base must hold a MainForm.
			get { return (MainForm)base.MainForm; }
		}

		/// <summary>
		/// Read by ShowItemSelectDialog when that dialog is opened from the main form.
		/// </summary>
		public ABCType TempABCType { get; set; }

        /// <summary>
        /// カラーセットの設定項目名を取得します。
        /// </summary>
        /// <remarks>
        /// 見出し情報,明細行情報,サインで使用する文字列を連結して設定します。<br />
        /// 文字列はカンマ区切りで指定し、対応する色はプロパティから参照します。
        /// </remarks>
        public override string ColorItemName
        {
            // Comma-separated names, one per colour slot, sixteen slots in all. Only positions 0,
            // 1, 2 and 8 are named, and SetColor reads exactly those indices from ColorSetting.
            get { return "罫線,タイトル行,明細行,,,,,,マイナス値,,,,,,,"; }
        }     
        #endregion


        #region コンストラクタ
        /// <summary>
        /// 一覧表出力コントローラの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="mainForm">メインフォーム</param>
        /// <param name="container">子要素が格納されている IContainer</param>
        public ReportController(MainForm mainForm, IContainer container)
          : base(mainForm, container)
        {
            // Both dialogs are created here, which lets ShowItemSelectDialog cast
            // m_ItemSelectDialog to ItemSelectDialog.
            this.m_ConditionDialog = new ConditionDialog(this);
            this.m_ItemSelectDialog = new ItemSelectDialog(this);
        }	
        #endregion


        #region メソッド
        /// <summary>
        /// <see cref="PelrinixReportControllerBase" />の初期化処理を行います。
        /// </summary>
        /// <returns>
        /// 初期化処理が成功したか否かを返します。
        /// </returns>
        public override bool Load()
        {
            // The base load runs first. The combo lists below are built whatever its result, and
            // that result is returned at the end.
            var result = base.Load();

            // Hides the text-file output option for this report.
            base.OutputCondition.TextFileVisible = false;

            RankItems = GetRankComboItemList();

            TargetKikanItems  = GetTargetKikanItemList();

            CompareKikanItems = GetCompareKikanItemList();

            return result;
        }

        /// <summary>
        /// アプリケーション制御マスタを取得します。
        /// </summary>
        /// <returns>取得したアプリケーション制御マスタを BusinessEntityResult.Target プロパティに設定した結果。</returns>
        protected override BusinessEntityResult<List<BEAMC>> GetAMC()
        {
            // Each call creates a new proxy from CPHP200Factory; SaveAMC does the same.
            return CPHP200Factory.Create().LoadPelrinixApp(CallerId);
        }

        /// <summary>
        /// アプリケーション制御マスタを更新します。
        /// </summary>
        /// <param name="amcList">更新するアプリケーション制御マスタのコレクション</param>
        protected override void SaveAMC(List<BEAMC> amcList)
        {
            CPHP200Factory.Create().SavePelrinixApp(CallerId, amcList);
        }

        /// <summary>
        /// 項目詳細設定ダイアログを表示します。
        /// </summary>
        /// <param name="parent">親 <see cref="Form"/></param>
        /// <returns>表示したダイアログインスタンスの ShowDialog の戻り値。</returns>
        public override DialogResult ShowItemSelectDialog(Form parent)
        {
            // Opened from the main form, the dialog gets TempABCType. From anywhere else it gets
            // the ABCType of the current condition.
            if (parent is MainForm)
            {
                ((ItemSelectDialog)m_ItemSelectDialog).TempABCType = TempABCType;
            }
            else
            {
                ((ItemSelectDialog)m_ItemSelectDialog).TempABCType = CurrentCondition.ABCType;
            }

            return base.ShowItemSelectDialog(parent);
        }

        /// <summary>
        /// 画面表示用データ（一覧形式データ）を作成します。
        /// </summary>
        /// <param name="beHP200Collection">変換元の集計結果データコレクション</param>
        public List<BEHP200> CreateDisplayData(List<BEHP200> beHP200Collection)
        {
            // Each row is cloned, so the DataKubun changes made in GetDisplayCollection do not
            // touch the list passed in. ReflectedViewDocument also stores that list in BaseEntity.
            List<BEHP200> cloneCollection = new List<BEHP200>();

            beHP200Collection.ForEach(delegate(BEHP200 entity) 
            {
                cloneCollection.Add(entity.Clone());
            });

            return GetDisplayCollection(cloneCollection);
        }

        /// <summary>
        /// 画面表示用データを作成します。
        /// </summary>
        /// <param name="targetCollection">変換元の集計結果データコレクション</param>
        private List<BEHP200> GetDisplayCollection(List<BEHP200> targetCollection)
        {
            var resultCollection = new List<BEHP200>();
            // This initial instance is always replaced before it is used.
            var beDisplay = new BEHP200();

            // For the customer type, every row is marked Normal and the list is returned without
            // expansion.
            if (CurrentCondition.ABCType == ABCType.TokuisakiCode) 
            {
                targetCollection.ForEach(delegate(BEHP200 beHP200)
                { 
                    beHP200.DataKubun = BEHP200.DataKubunType.Normal; 
                });

                return targetCollection;
            }
            
            #region 商品別
           
            // Rows already marked Kikaku or SyohinMei2 are dropped. Every other row is kept as the
            // same instance and set to Normal.
            targetCollection.ForEach(delegate(BEHP200 beHP200)
            {
                if (beHP200.DataKubun != BEHP200.DataKubunType.Kikaku
                    && beHP200.DataKubun != BEHP200.DataKubunType.SyohinMei2)
                {
                    // beDisplay and beHP200 point to the same object here, so once DataKubun is
                    // set to Normal the conditional expressions below copy the row's own values.
                    beDisplay = beHP200;
                    beDisplay.DataKubun = BEHP200.DataKubunType.Normal;
                    resultCollection.Add(beDisplay);

                    #region 商品別は商品名2、規格・型番、色、サイズを別の行に出力する
                    // Example for the product type, with IsSyohinMei2 and IsColor true: each kept
                    // row is followed by a SyohinMei2 line and a Kikaku line, so three input rows
                    // give nine display rows.
                    if (CurrentCondition.ABCType == ABCType.SyohinCode)
                    {
                        if (CurrentCondition.IsSyohinMei2)
                        {
                            beDisplay = new BEHP200()
                                { SyohinMei2 = beHP200.DataKubun == BEHP200.DataKubunType.Normal ? 
                                            beHP200.SyohinMei2 : ""
                                , DataKubun = BEHP200.DataKubunType.SyohinMei2
                                };

                            resultCollection.Add(beDisplay);
                        }

                        // One Kikaku line carries spec, colour and size together whenever any of
                        // the three flags is on.
                        if (CurrentCondition.IsKikaku || CurrentCondition.IsColor || CurrentCondition.IsSize)
                        {
                            beDisplay = new BEHP200()
                            {
                                KikakuKataban = beHP200.DataKubun == BEHP200.DataKubunType.Normal ?
                                            beHP200.KikakuKataban : "",
                                Color = beHP200.DataKubun == BEHP200.DataKubunType.Normal ?
                                            beHP200.Color : "",
                                Size = beHP200.DataKubun == BEHP200.DataKubunType.Normal ?
                                            beHP200.Size : "",
                                DataKubun = BEHP200.DataKubunType.Kikaku
                            };

                            resultCollection.Add(beDisplay);
                        }
                    }
                    #endregion
                }
            });

            #endregion

            return resultCollection;
        }
        #endregion


        #region ヘルパーメソッド
        /// <summary>
        /// 比較列のランク上下マークを取得する
        /// </summary>
        /// <param name="hP200">対象データ</param>
        /// <param name="hikaku1">比較欄1の場合は true、比較欄2の場合は false</param>
        /// <returns>上下マーク文字列</returns>
        public string GetRankUpDown(BEHP200 hP200,bool hikaku1)
        {
            string result = string.Empty;

            // A null row gets an empty mark.
            if (hP200 == null)
            {
                return result;
            }

            // The chosen comparison rank, either Hikaku1Rank or Hikaku2Rank, is compared with
            // TaisyoRank. Only the sign of the result matters: zero gives two spaces, a negative
            // value gives ↓ and a positive value gives ↑.
            int upDownrank = ABCTool.CalcUpDownRank(hikaku1 ? hP200.Hikaku1Rank : hP200.Hikaku2Rank, hP200.TaisyoRank);

            if (upDownrank == 0)
            {
                result = "  ";
            }
            else if (upDownrank < 0)
            {
                result = "↓";
            }
            else
            {
                result = "↑";
            }

            return result;
        }

		/// <summary>
		/// ランクの選択肢リストを返す
		/// </summary>
		protected virtual List<ABCRankItem> GetRankComboItemList()
		{
			// The first choice is the mixed rank, whose text comes from SysInfo. It is followed by
			// eleven fixed choices, A1 to C3.
			return new List<ABCRankItem>()
			{
				 new ABCRankItem() { Rank = ABCRank.MixRank, Text =  base.SysInfo.GetName(KomokuID.MixRank, false)}
				,new ABCRankItem() { Rank = ABCRank.ARank1, Text = "A1"}
				,new ABCRankItem() { Rank = ABCRank.ARank2, Text = "A2"}
				,new ABCRankItem() { Rank = ABCRank.ARank3, Text = "A3"}
				,new ABCRankItem() { Rank = ABCRank.ARank4, Text = "A4"}
				,new ABCRankItem() { Rank = ABCRank.ARank5, Text = "A5"}
				,new ABCRankItem() { Rank = ABCRank.BRank1, Text = "B1"}
				,new ABCRankItem() { Rank = ABCRank.BRank2, Text = "B2"}
				,new ABCRankItem() { Rank = ABCRank.BRank3, Text = "B3"}
				,new ABCRankItem() { Rank = ABCRank.CRank1, Text = "C1"}
				,new ABCRankItem() { Rank = ABCRank.CRank2, Text = "C2"}
				,new ABCRankItem() { Rank = ABCRank.CRank3, Text = "C3"}
			};
		}

		/// <summary>
		/// 比較対象期間のコンボ選択肢リストを返す
		/// </summary>
		protected virtual List<ABCKikanItem> GetTargetKikanItemList()
		{
			// The three self periods are returned in the order ABCTool.Sort gives them.
			return ABCTool.Sort(new List<ABCKikanItem>()
			{
				ABCTool.CreateABCItem(ABCKikan.SelfMonth, SysInfo),
				ABCTool.CreateABCItem(ABCKikan.SelfTerm, SysInfo),
				ABCTool.CreateABCItem(ABCKikan.SelfYear, SysInfo),
			});
		}

		/// <summary>
		/// 比較期間のコンボ選択肢リストを返す
		/// </summary>
		protected virtual List<ABCKikanItem> GetCompareKikanItemList()
		{
			// Std is always the first choice and is not sorted. The three sorted self periods
			// follow, making four choices in all.
			var result = new List<ABCKikanItem>()
			{
				ABCTool.CreateABCItem(ABCKikan.Std, SysInfo),
			};

			var srcList = new List<ABCKikanItem>()
			{
				ABCTool.CreateABCItem(ABCKikan.SelfMonth, SysInfo),
				ABCTool.CreateABCItem(ABCKikan.SelfTerm, SysInfo),
				ABCTool.CreateABCItem(ABCKikan.SelfYear, SysInfo),
			};

			result.AddRange(ABCTool.Sort(srcList));

			return result;
		}
		#endregion


		#region PelrinixReportControllerBaseのオーバーライド
		/// <summary>
		/// DBから取得したデータのソート順に含まれている項目リストを取得します。
		/// </summary>
		/// <returns>項目名リスト</returns>
		protected override List<KomokuID> GetKey1IDList()
		{
			//ソート指定項目がないため一覧印刷もしない
			return new List<KomokuID>() { };
		}

		/// <summary>
		/// 集計のブレークに使われる項目リストを取得します。
		/// </summary>
		/// <returns>項目名リスト</returns>
		protected override List<KomokuID> GetKey2IDList()
		{
			//集計ブレークがないため一覧印刷もしない
			return new List<KomokuID>() { };
		}

		/// <summary>
		/// DBから取得したデータのソートに含まれていない項目リストを取得します。
		/// </summary>
		/// <returns>項目名リスト</returns>
		protected override List<KomokuID> GetOutputRangeIDList()
		{
			//空欄項目
			return new List<KomokuID>() { };
		}

		/// <summary>
		/// 帳票に出力する列項目のリストを取得します。
		/// </summary>
		/// <returns>項目名リスト</returns>
		protected override List<KomokuItem> GetKomokuColumnList()
		{
			// These nine columns are the list of report columns returned to the base controller.
			return new List<KomokuItem>() {
				new KomokuItem("Rank")
				, new KomokuItem("Juni")
				, new KomokuItem("TokuisakiKey")
				, new KomokuItem("SyohinKey")
				, new KomokuItem("Uriage")
				, new KomokuItem("KoseiRitsuUriage")//売上金額の売上欄の構成比％
				, new KomokuItem("KoseiRitsuUriageRuikei")//売上金額の売上欄の累計構成比％
				, new KomokuItem("KikanA")//期間A
				, new KomokuItem("KikanB")//期間B
			};
		}

		/// <summary>
		/// 画面表示用状態マネージャを作成します。
		/// </summary>
		/// <param name="condition">条件情報</param>
		/// <param name="outputCondition">出力条件情報</param>
		/// <returns>作成した状態管理オブジェクト</returns>
		protected override OutputWorkerStateBase CreateDisplayViewState(BEHP200Condition condition
			, OutputConditionEx outputCondition)
		{
			// Creates the private state type that DisplayViewState and ExecuteOutputHelper cast
			// back to.
			return new OutputWorkerState(condition, outputCondition);
		}

		/// <summary>
		/// 実際の計算処理を実行します。
		/// </summary>
		/// <param name="condition">条件情報</param>
		/// <returns>処理結果情報</returns>
		protected override BusinessResult CalculateOutput(BEHP200Condition condition)
		{
			// The typed result is returned as a BusinessResult; ReflectedViewDocument casts it
			// back to BusinessEntityResult<List<BEHP200>>.
			BusinessEntityResult<List<BEHP200>> result = CPHP200Factory.Create().CalculateOutput(CallerId, condition);

			return result;
		}

		/// <summary>
		/// 実際の計算処理を行った結果から表示データを作成します。
		/// </summary>
		/// <param name="view">計算結果を反映する画面用ドキュメント</param>
		/// <param name="resultBase">反映する処理実行結果</param>
		/// <param name="state">設定する状態</param>
		protected override void ReflectedViewDocument(IViewDocument view, BusinessResult resultBase
			, object state)
		{
			// The conversion uses as, so resultBase must be a BusinessEntityResult<List<BEHP200>>;
			// otherwise result is null and the access to Target below fails.
			BusinessEntityResult<List<BEHP200>> result = resultBase as BusinessEntityResult<List<BEHP200>>;
			ViewDocument viewDocument = (ViewDocument)view;
			// Clearing first means each reflection replaces the stored rows instead of adding to
			// them. The display list is then built from clones of the same rows.
			viewDocument.BaseEntity.Clear();
			viewDocument.BaseEntity.AddRange(result.Target);
			viewDocument.DisplayEntity = CreateDisplayData(result.Target);
		}

		/// <summary>
		/// 実際の印刷処理を実行します。
		/// </summary>
		/// <param name="context">中止状態管理コンテキスト</param>
		/// <param name="workerState">計算時の状態</param>
		/// <param name="outputEngine">印刷実行オブジェクト</param>
		protected override void ExecuteOutputHelper(WaitContext context, OutputWorkerStateBase workerState
			, OutputEngine outputEngine)
		{
			// Captured here so the delegate below can test both comparison periods for every row.
			var condition = workerState.Condition;

			// The delegate converts every row, adds all of them to the document at once and then
			// runs the document. It returns false when that run does not end with Normal status.
			var addHP200List = new Func<OutputEngine, List<BEHP200>, bool>(delegate(OutputEngine engine, List<BEHP200> reportList)
			{
				var doc = engine.Document as HP200OutputDocument;

				var outputTarget = new List<HP200OutputEntity>();

				reportList.ForEach(delegate(BEHP200 report)
				{
					HP200OutputEntity report_clone = new HP200OutputEntity(report);

					// Every printed row is Normal, whatever its kind in the source data.
					report_clone.DataKubun = BEHP200.DataKubunType.Normal;
					// The row gets "*" when JisekiKanri is ON and a single space otherwise.
					report_clone.JisekiKanriMark = (report.JisekiKanri == RevOnOffType.ON ? "*" : " ");

					// 比較欄1
					report_clone.Hikaku1Mark = condition.ABCKikanHikaku1 == ABCKikan.Std
						? string.Empty : report.Hikaku1Juni == 0 ? string.Empty : GetRankUpDown(report, true);

					// 比較欄2
					report_clone.Hikaku2Mark = condition.ABCKikanHikaku2 == ABCKikan.Std
						? string.Empty : report.Hikaku2Juni == 0 ? string.Empty : GetRankUpDown(report, false);

					// Each comparison mark is empty when that comparison period is Std or when the
					// row's comparison Juni is 0. Otherwise it comes from GetRankUpDown.
					outputTarget.Add(report_clone);
				});

				doc.AddRecords(outputTarget);

				// The document runs only after every row has been added.
				if (engine.ExecuteCurrentDocument().Status != BusinessStatus.Normal)
				{
					return false;
				}

				return true;
			});

			// A false result, from a cancellation or a failed document run, marks the output
			// engine as cancelled.
			if (!OutputHelper(context, (OutputWorkerState)workerState, outputEngine, addHP200List))
			{
				outputEngine.Cancel = true;
			}

			return;
		}

		/// <summary>
		/// 実際の計算及び印刷処理を実行します。
		/// </summary>
		/// <remarks>
		/// 得意先別集計印刷と商品別集計印刷が実行できる場合のみ実行されます。
		/// </remarks>
		/// <typeparam name="T">OutputEngine のジェネリック型</typeparam>
		/// <param name="context">中止状態管理コンテキスト</param>
		/// <param name="state">計算時の状態</param>
		/// <param name="document">出力ドキュメント</param>
		/// <param name="addHP200List">OutputEngine に対して印字フィールドを追加し、印刷を行うデリゲート。</param>
		/// <returns>実行した場合は true。中止された場合は false。</returns>
		private bool OutputHelper<T>(WaitContext context, OutputWorkerState state, T document
			, Func<T, List<BEHP200>, bool> addHP200List)
		{
			// Stays false until every step, including the last cancellation check, has passed.
			bool result = false;

			//条件取得
			BEHP200Condition condition = state.Condition;

			#region 中止チェック
			// Cancellation is checked before the calculation, after it, and after printing.
			if (context.Cancel)
			{
				return result;
			}
			#endregion

			#region 得意先集計
			// This instance is replaced immediately by the calculation result.
			BusinessEntityResult<List<BEHP200>> result_hP200 = new BusinessEntityResult<List<BEHP200>>();

			// The data is recalculated from the condition rather than taken from the view
			// document.
			result_hP200 = CPHP200Factory.Create().CalculateOutput(CallerId, condition);
			#endregion

			#region 中止チェック
			if (context.Cancel)
			{
				return result;
			}
			#endregion

			// When the calculation status is not Normal, the delegate is skipped, and the method
			// still returns true unless cancellation is requested afterwards.
			if (result_hP200.Status == BusinessStatus.Normal)
			{
				if (!addHP200List(document, result_hP200.Target))
				{
					return result;
				}
			}

			#region 中止チェック
			if (context.Cancel)
			{
				return result;
			}
			#endregion

			result = true;
			return result;
		}

		/// <summary>
		/// 出力するドキュメントを作成します。
		/// </summary>
		/// <param name="condition">出力条件情報</param>
		/// <returns>作成したドキュメント</returns>
		protected override OutputDocument GetOutputDocument(OutputConditionEx OutputCondition)
		{
			// Excel output takes priority; it is read from the dialog's header. The tabular flag
			// is checked next, and the standard document is the fallback.
			if (OutputConditionDialog.DocumentHeader.OutputType == OutputType.Excel)
			{
				return new HP200OutputDocumentExcel();
			}

			if (OutputCondition.OtherOutputCondition.IsTabular)
			{
				return new HP200OutputDocumentTable();
			}

			return new HP200OutputDocument();
		}

		/// <summary>
		/// 印刷、画面表示に使用する（明細の）属性を反映します。
		/// </summary>
		/// <param name="outputEngine">印刷エンジンオブジェクト</param>
		protected override void SetColor(OutputEngine outputEngine)
		{
			// The indices 0, 1, 2 and 8 match the named slots in ColorItemName.
			outputEngine.DesignLayout.PenTypes["Line"].Color = OutputCondition.ColorSetting[0];
			outputEngine.DesignLayout.ColorTypes["Title"].ForeColor = OutputCondition.ColorSetting[1];
			outputEngine.DesignLayout.ColorTypes["Detail"].ForeColor = OutputCondition.ColorSetting[2];
			outputEngine.DesignLayout.ColorTypes["Minus"].ForeColor = OutputCondition.ColorSetting[8];
		}

		/// <summary>
		/// 設計ファイルを読み込んで、印刷・画面プレビュー共通の設定情報を作成します。
		/// </summary>
		/// <returns>共通の設定情報オブジェクト</returns>
		protected override OutputDesignLayout GetOutputDesignLayout()
		{
			var baseName = string.Empty;

			// The tabular flag selects the design resource and is also passed to
			// HP200LayoutEditor, so the two stay in step.
			if (OutputCondition.OtherOutputCondition.IsTabular)
			{
				baseName = "TORMETO.Pelrinix.HP200.Table.OutputDesign";
			}
			else
			{
				baseName = "TORMETO.Pelrinix.HP200.OutputDesign";
			}

			return new HP200LayoutEditor(CurrentCondition, OutputCondition.OtherOutputCondition.IsTabular).Edit(CallerId, baseName);
		}

        /// <summary>
        /// 設計ファイルを読み込んで、印刷・画面プレビュー共通の設定情報を作成します。(Excel出力用取得)
        /// </summary>
        /// <returns>共通の設定情報オブジェクト</returns>
        protected override OutputDesignLayout GetOutputDesignLayoutExcel()
        {
            var baseName = string.Empty;

			// Excel output uses a single fixed design name and loads it through GetDesign, without
			// HP200LayoutEditor.
			baseName = "TORMETO.Pelrinix.HP200.ExcelDesign";

			return GetDesign(CallerId, baseName);
        }

		/// <summary>
		/// 非表示にするタイプのリストを返す
		/// </summary>
		protected override List<string> GetInvisibleTypeList()
		{
			var result = new List<string>();

			// For the customer type, the four product-detail columns are hidden and the method
			// returns at once.
			if (CurrentCondition.ABCType == ABCType.TokuisakiCode)
			{
				result.Add("ColSyohinMei2");
				result.Add("ColKikakuKataban");
				result.Add("ColColor");
				result.Add("ColSize");
				return result;
			}

			// For the product type, ColKey3Mei2 is always hidden. Each other column is hidden when
			// its condition flag is false.
			result.Add("ColKey3Mei2");

			if (CurrentCondition.IsScd == false)
			{
				result.Add("ColKey3Code");
			}

			if (CurrentCondition.IsSyohinMei2 == false)
			{
				result.Add("ColSyohinMei2");
			}

			if (CurrentCondition.IsKikaku == false)
			{
				result.Add("ColKikakuKataban");
			}

			if (CurrentCondition.IsColor == false)
			{
				result.Add("ColColor");
			}

			if (CurrentCondition.IsSize == false)
			{
				result.Add("ColSize");
			}

			return result;
		}

		/// <summary>
		/// PI連携の印刷結果の概要を作成します。
		/// </summary>
		/// <param name="condition">条件情報</param>
		/// <returns>概要欄に表示する値。最大長は150。</returns>
		protected override string MakeEDocSummary(BEHP200Condition condition)
		{
			// PI連携の印刷結果を概要を作成
			string strPartnorDivision = null;
			// Only the customer and product types are handled; any other value throws
			// InvalidEnumArgumentException. For the product type the result is "商品別・ランク一覧表".
			switch (condition.ABCType)
			{
				case ABCType.TokuisakiCode:
					// 得意先別ランク一覧表
					strPartnorDivision = "得意先";
					break;
				case ABCType.SyohinCode:
					// 商品別ランク一覧表
					strPartnorDivision = "商品";
					break;
				default:
					throw new InvalidEnumArgumentException("ABCType", (int)condition.ABCType, typeof(ABCType));
			}

			return strPartnorDivision + "別・ランク一覧表";
		}
        #endregion


		#region OutputWorkerState
		/// <summary>
		/// 計算・印刷処理の状態を管理します。
		/// </summary>
		private class OutputWorkerState : OutputWorkerStateBase
		{
			/// <summary>
			/// 画面表示用のドキュメントを取得または設定します。
			/// </summary>
			public ViewDocument ViewDocument
			{
				// The cast holds because CreateViewDocument below returns a ViewDocument.
				get { return (ViewDocument)base.ViewDocument; }
				set { base.ViewDocument = value; }
			}

			/// <summary>
			/// 状態管理オブジェクトの新しいインスタンスを初期化します。
			/// </summary>
			/// <param name="condition">条件情報</param>
			/// <param name="outputCondition">出力条件情報</param>
			public OutputWorkerState(BEHP200Condition condition, OutputConditionEx outputCondition)
				: base(condition, outputCondition)
			{
			}

			/// <summary>
			/// 画面表示用のドキュメントを作成します。
			/// </summary>
			/// <returns>作成したドキュメント</returns>
			protected override IViewDocument CreateViewDocument()
			{
				return new ViewDocument();
			}
		}
		#endregion
	}
    #endregion
}
