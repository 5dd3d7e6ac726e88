/*
 * Runs a payment-matching report: it loads saved condition sets, gets rows from the service proxy
 * made by CPH6500Factory, and sends them both to an on-screen view document and to an output
 * engine. CreateConditionList copies the first condition's Torihikisaki digit settings to every
 * later condition. Closing sets those settings back to zero on every condition whose ProgramKey is
 * not "H650001" before calling base.Closing. ReflectedViewDocument puts the service rows in
 * AllResult and cloned rows in ReportResult. ExecuteOutputHelper calculates the rows again through
 * OutputHelper, wraps them as H6500OutputEntity records and runs the engine. Layout keys and
 * hidden columns follow CurrentCondition.Key1–Key3, Syubetsu and the IsTabular flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.UITools;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.H6500
{
	/// <summary>
	/// 入金消込表のコントローラーです。
	/// </summary>
	class ReportController : PelrinixReportControllerBase<BEH6500Condition>
	{
		#region Properties
		/// <summary>
		/// 表示状態の作業状態を取得または設定します。
		/// </summary>
		private OutputWorkerState DisplayViewState
		{
			// The cast depends on CreateDisplayViewState, which returns an OutputWorkerState; a
			// base state of any other type would make this getter throw InvalidCastException.
			get { return (OutputWorkerState)base.DisplayViewState; }
			set { base.DisplayViewState = value; }
		}
		/// <summary>
		/// メインフォームを取得します。
		/// </summary>
		public MainForm MainForm
		{
			get { return (MainForm)base.MainForm; }
		}

		/// <summary>
		/// 色付けアイテム名を取得します。
		/// </summary>
		public override string ColorItemName
		{
			// The positions in this comma-separated list match the ColorSetting indexes that
			// SetColor reads: 罫線 is 0, マイナス値 is 8 and 期間合計 is 7. Position 6 and positions 9 to 15
			// are empty, and SetColor reads none of them.
			get { return "罫線,タイトル行,明細行,期日／得意先計,別名／別計,毎名／毎計,,期間合計,マイナス値,,,,,,,"; }
		}
		#endregion

		#region Constructor
		/// <summary>
		/// コンストラクタです。
		/// </summary>
		public ReportController(MainForm mainForm, IContainer container)
			: base(mainForm, container)
		{
			// The dialog receives this controller, so it exists for as long as the controller
			// does.
			m_ConditionDialog = new ConditionDialog(this);
		}
		#endregion

		/// <summary>
		/// メインフォームのロードの際の処理
		/// </summary>
		/// <returns>
		/// falseが返された場合は、ロードを中止します。
		/// </returns>
		public override bool Load()
		{
			var result = base.Load();

			// 帳票出力を使っているので、出力タイプにテキストを指定されても困る
			base.OutputCondition.TextFileVisible = false;

			// Whatever base.Load returns is passed on unchanged; the text-file option is hidden
			// either way.
			return result;
		}

		/// <summary>
		/// 条件AMC情報を取得します。
		/// </summary>
		/// <returns>AMC情報</returns>
		protected override BusinessEntityResult<List<BEAMC>> GetAMC()
		{
			// Each call builds a new proxy from the factory; the only thing GetAMC and SaveAMC
			// have in common here is CallerId.
			return CPH6500Factory.Create().LoadPelrinixApp(CallerId);
		}

		/// <summary>
		/// 条件AMC情報を保存します。
		/// </summary>
		/// <param name="amcList">AMC情報</param>
		protected override void SaveAMC(List<BEAMC> amcList)
		{
			CPH6500Factory.Create().SavePelrinixApp(CallerId, amcList);
		}

		/// <summary>
		/// 条件一覧を作成します。
		/// </summary>
		/// <param name="amcCollection">AMC情報</param>
		/// <returns>条件一覧</returns>
		protected override List<BEH6500Condition> CreateConditionList(List<BEAMC> amcCollection)
		{
			var conditionList = base.CreateConditionList(amcCollection);

			// If the base returns an empty list, First throws InvalidOperationException.
			var conditon = conditionList.First();
			// 取引先の桁数情報は１件目のみ存在するので、そのほかの条件に反映してやる必要がある。
			foreach (var item in conditionList.Skip(1))
			{
				// Example: if the first condition has 10 display digits and 8 width digits, every
				// later condition is set to 10 and 8, and its own values are overwritten.
				item.TorihikisakiDisplayDigits = conditon.TorihikisakiDisplayDigits;
				item.TorihikisakiWidthDigits = conditon.TorihikisakiWidthDigits;
			}

			return conditionList;
		}

		/// <summary>
		/// 終了時の処理
		/// </summary>
		/// <returns>
		/// falseが返された場合は、終了処理を中止します。
		/// </returns>
		public override bool Closing()
		{
			// １件目以外の条件に取引先の桁数を保存しないように、０をセットしておく。
			foreach (var condition in ConditionCollection
				.Where(condition => condition.ProgramKey != "H650001")
				.ToList())
			{
				// This undoes the copying done in CreateConditionList. Conditions whose key is
				// "H650001" keep their digits. ToList takes a snapshot of the matches before they
				// are changed.
				condition.TorihikisakiDisplayDigits = 0;
				condition.TorihikisakiWidthDigits = 0;
			}

			return base.Closing();
		}

		/// <summary>
		/// 表示するためのデータを作成します。
		/// </summary>
		/// <param name="beH6500Collection">元のデータ</param>
		/// <returns>表示するためのデータ</returns>
		public List<BEH6500> CreateDisplayData(List<BEH6500> beH6500Collection)
		{
			var cloneCollection = new List<BEH6500>();

			// The result is a new list of entity.Clone() results in the same order as the input;
			// the input list itself is not changed.
			beH6500Collection.ForEach(entity => cloneCollection.Add(entity.Clone()));

			return cloneCollection;
		}

		/// <summary>
		/// 部分集計キー１を作成します。
		/// </summary>
		/// <returns>部分集計キー１</returns>
		protected override List<KomokuID> GetKey1IDList()
		{
			// Key1 and Key2 offer the same choices. Putting None first allows a key to be left
			// unset, and GetInvisibleTypeList checks for that to hide the key columns.
			return new List<KomokuID>() {
				KomokuID.None
				, KomokuID.SeikyusakiCode
				, KomokuID.TantoshaCode
				, KomokuID.BumonCode
				, KomokuID.TokuisakiKubun1
				, KomokuID.TokuisakiKubun2
				, KomokuID.TokuisakiKubun3
				, KomokuID.TokuisakiKubun4
				, KomokuID.TokuisakiKubun5
			};
		}

		/// <summary>
		/// 部分集計キー２を作成します。
		/// </summary>
		/// <returns>部分集計キー２</returns>
		protected override List<KomokuID> GetKey2IDList()
		{
			return new List<KomokuID>() {
				KomokuID.None
				, KomokuID.SeikyusakiCode
				, KomokuID.TantoshaCode
				, KomokuID.BumonCode
				, KomokuID.TokuisakiKubun1
				, KomokuID.TokuisakiKubun2
				, KomokuID.TokuisakiKubun3
				, KomokuID.TokuisakiKubun4
				, KomokuID.TokuisakiKubun5
			};
		}

		/// <summary>
		/// 部分集計キー３を作成します。
		/// </summary>
		/// <returns>部分集計キー３</returns>
		protected override List<KomokuID> GetKey3IDList()
		{
			// 【期日】か【得意先】
			return new List<KomokuID>() {
				KomokuID.H6500_Kijitsu
				, KomokuID.H6500_Tokuisaki_Code
			};
		}

		/// <summary>
		/// 出力範囲にて出力する項目のIDを作成します。
		/// </summary>
		/// <returns>出力範囲にて出力する項目のIDのコレクション</returns>
		protected override List<KomokuID> GetOutputRangeIDList()
		{
			// Unlike the key lists, the output range offers H6500_Tokuisaki_Code where those lists
			// offer SeikyusakiCode.
			return new List<KomokuID>() {
				KomokuID.None
				, KomokuID.H6500_Tokuisaki_Code
				, KomokuID.TantoshaCode
				, KomokuID.BumonCode
				, KomokuID.TokuisakiKubun1
				, KomokuID.TokuisakiKubun2
				, KomokuID.TokuisakiKubun3
				, KomokuID.TokuisakiKubun4
				, KomokuID.TokuisakiKubun5
			};
		}

        protected override List<KomokuItem> GetKomokuColumnList()
        {
            return new List<KomokuItem>
            {
                new KomokuItem("TreeView")
                , new KomokuItem("Syubetsu")
                , new KomokuItem("Kijitsu")//期日
                , new KomokuItem("Nyukinbi")//入金日
                , new KomokuItem("DenpyoNo")//伝票番号・請求書番号
                , new KomokuItem("TokuisakiKey")//得意先／キー
                , new KomokuItem("NyukinGaku")//入金額
                , new KomokuItem("Number")
                , new KomokuItem("NyukinDenpyoTekiyo")//入金伝票摘要
            };
        }

		/// <summary>
		/// 表示状態のインスタンスを作成します。
		/// </summary>
		/// <param name="condition">条件情報</param>
		/// <param name="outputCondition">出力条件情報</param>
		/// <returns>表示状態情報</returns>
		protected override OutputWorkerStateBase CreateDisplayViewState(
			BEH6500Condition condition, OutputConditionEx outputCondition)
		{
			return new OutputWorkerState(condition, outputCondition);
		}

		/// <summary>
		///  出力帳票の計算を行います。
		/// </summary>
		/// <param name="condition">条件情報</param>
		/// <returns></returns>
		protected override BusinessResult CalculateOutput(BEH6500Condition condition)
		{
			return CPH6500Factory.Create().CalculateOutput(CallerId, condition);
		}

		/// <summary>
		/// ビュードキュメントの値を変更します。
		/// </summary>
		/// <param name="view">ビュードキュメント</param>
		/// <param name="resultBase">結果情報</param>
		/// <param name="state">状態情報</param>
		protected override void ReflectedViewDocument(
			IViewDocument view, BusinessResult resultBase, object state)
		{
			// If resultBase is not a BusinessEntityResult<List<BEH6500>>, result is null and
			// reading result.Target throws, after AllResult has already been cleared.
			var result = resultBase as BusinessEntityResult<List<BEH6500>>;
			var viewDocument = (ViewDocument)view;

			// 全データ
			viewDocument.AllResult.Clear();
			viewDocument.AllResult.AddRange(result.Target);

			// 帳票表示用データ
			viewDocument.ReportResult.Clear();
			// ReportResult gets the objects produced by CreateDisplayData, not the ones added to
			// AllResult just above.
			viewDocument.ReportResult.AddRange(CreateDisplayData(result.Target));
		}

		/// <summary>
		/// 実際に出力する処理を記述します。
		/// </summary>
		/// <param name="context">ウェイトコンテキストを取得します。</param>
		/// <param name="workerState">作業状態情報</param>
		/// <param name="outputEngine">出力エンジン</param>
		protected override void ExecuteOutputHelper(
			WaitContext context, OutputWorkerStateBase workerState,OutputEngine outputEngine)
		{
			// The engine passed in is always outputEngine, because OutputHelper hands the same
			// object on as its document. For CSV output, the SeikyushoGokei rows are removed in
			// place from the list the service returned. The remaining rows are wrapped and added
			// to the document, and the engine then runs; the lambda returns true only when the run
			// reports BusinessStatus.Ok.
			Func<OutputEngine, List<BEH6500>, bool> addH6500List
				= (engine, reportList) =>
				{
					var document = engine.Document as ReportOutputDocument;
					List<H6500OutputEntity> outputTarget = new List<H6500OutputEntity>();

					// CSV出力対象外の請求合計行データを除去する
					if (outputEngine.DocumentHeader.OutputType == OutputType.CsvFile)
					{
						reportList.RemoveAll(report => report.DataKubun == BEH6500.DataKubunType.SeikyushoGokei);
					}

					// 必要なデータだけを追加する
					reportList.ForEach(report => outputTarget.Add(new H6500OutputEntity(report)));

					document.AddRecords(outputTarget);
					return engine.ExecuteCurrentDocument().Status == BusinessStatus.Ok;
				};

			// OutputHelper returns false when the wait is cancelled, when the service reports an
			// error or when the lambda fails; any of these marks the engine as cancelled.
			if (!OutputHelper(context, (OutputWorkerState)workerState, outputEngine, addH6500List))
			{
				outputEngine.Cancel = true;
			}
		}

		/// <summary>
		/// 出力データを計算し、帳票に追加する処理を行います。
		/// </summary>
		/// <typeparam name="T">帳票ドキュメント</typeparam>
		/// <param name="context">ウェイトコンテキストを取得します。</param>
		/// <param name="state">状態</param>
		/// <param name="document">帳票ドキュメント</param>
		/// <param name="addH6500List">
		/// 帳票にデータを追加する処理。失敗した場合はfalseを返します。
		/// </param>
		/// <returns>キャンセルの場合はfalse、そうでない場合はtrueを返します。</returns>
		private bool OutputHelper<T>
			(WaitContext context, OutputWorkerState state, T document
				, Func<T, List<BEH6500>, bool> addH6500List)
		{
			// Cancellation is checked three times: before the calculation, after it, and at the
			// end, so a cancel that arrives while rows are being added still gives false. A status
			// of Error stores the result in ErrorInfo and gives false. Any status other than Ok or
			// Error skips adding rows and still gives true if nothing was cancelled.
			var result = false;
			var condition = state.Condition;

			if (context.Cancel)
			{
				return result;
			}

			// Output calculates the rows again from state.Condition and does not use the rows
			// already held by the view document.
			var calculateResult = CPH6500Factory.Create().CalculateOutput(CallerId, condition);

			if (context.Cancel)
			{
				return result;
			}

			if (calculateResult.Status == BusinessStatus.Ok)
			{
				if (!addH6500List(document, calculateResult.Target))
				{
					return result;
				}
			}
			else if (calculateResult.Status == BusinessStatus.Error)
			{
				state.ErrorInfo = calculateResult;
				return result;
			}

			if (context.Cancel)
			{
				return result;
			}
			result = true;

			return result;
		}

		/// <summary>
		/// 帳票デザインを取得します。
		/// </summary>
		/// <returns>帳票デザイン</returns>
		protected override OutputDesignLayout GetOutputDesignLayout()
		{
			// Four layouts are possible: tabular or not, combined with Key3. Any Key3 other than
			// H6500_Tokuisaki_Code, including H6500_Kijitsu, selects the KijitsuBetsu design.
			var key = string.Empty;

			if (OutputCondition.OtherOutputCondition.IsTabular)
			{
				if (CurrentCondition.Key3 == KomokuID.H6500_Tokuisaki_Code)
				{
					key = "TORMETO.Pelrinix.H6500.TokuisakiBetsuTable.OutputDesign";
				}
				else
				{
					key = "TORMETO.Pelrinix.H6500.KijitsuBetsuTable.OutputDesign";
				}
			}
			else
			{
				if (CurrentCondition.Key3 == KomokuID.H6500_Tokuisaki_Code)
				{
					key = "TORMETO.Pelrinix.H6500.TokuisakiBetsu.OutputDesign";
				}
				else
				{
					key = "TORMETO.Pelrinix.H6500.KijitsuBetsu.OutputDesign";
				}
			}

			// The editor takes CurrentCondition and produces the layout from the design key chosen
			// above.
			var paperEditor = new H6500LayoutEditor(CurrentCondition);
			return paperEditor.Edit(CallerId, key);
		}

		/// <summary>
		/// 出力帳票のドキュメントを取得します。
		/// </summary>
		/// <param name="OutputCondition">出力条件</param>
		/// <returns>出力帳票のドキュメント</returns>
		protected override OutputDocument GetOutputDocument(OutputConditionEx OutputCondition)
		{
			// The document receives the same IsTabular flag that chooses between the Table and
			// non-Table designs in GetOutputDesignLayout.
			return new ReportOutputDocument((OutputCondition.OtherOutputCondition.IsTabular));
		}

        /// <summary>
        /// Excelファイル用のデザインを提供するKeyを返却します
        /// </summary>
        /// <returns>Excelファイル用のデザインKey</returns>
        protected override OutputDesignLayout GetOutputDesignLayoutExcel()
        {
            var key = string.Empty;

            // The Excel design looks only at Key3; IsTabular plays no part here.
            if (this.CurrentCondition.Key3 == KomokuID.H6500_Tokuisaki_Code)
            {
                key = "TORMETO.Pelrinix.H6500.TokuisakiBetsu.ExcelDesign";
            }
            else
            {
                key = "TORMETO.Pelrinix.H6500.KijitsuBetsu.ExcelDesign";
            }

            return GetDesign(CallerId, key);
        }

        /// <summary>
        /// 不可視にする項目のリストを取得します。
        /// </summary>
        /// <returns>不可視リスト</returns>
        protected override List<string> GetInvisibleTypeList()
		{
			// Example: with Key1 = None, Key2 = BumonCode and Syubetsu not Ryoho, the columns
			// ColKey1Code, ColKey1Mei1 and ColSyubetsu are hidden. Only Ryoho shows the Syubetsu
			// column.
			var invisibleList = new List<string>();

			if (CurrentCondition.Key1 == KomokuID.None)
			{
				invisibleList.Add("ColKey1Code");
				invisibleList.Add("ColKey1Mei1");
			}

			if (CurrentCondition.Key2 == KomokuID.None)
			{
				invisibleList.Add("ColKey2Code");
				invisibleList.Add("ColKey2Mei1");
			}

			if (CurrentCondition.Syubetsu != OutputSaikenSaimuType.Ryoho)
			{
				invisibleList.Add("ColSyubetsu");
			}

			return invisibleList;
		}

		/// <summary>
		/// 出力帳票の色付け情報をデザインレイアウトに設定します。
		/// </summary>
		/// <param name="outputEngine">出力エンジン</param>
		protected override void SetColor(OutputEngine outputEngine)
		{
			// ColorSetting index 6, the blank entry in ColorItemName, is never read; each other
			// index sets the element named after it.
			outputEngine.DesignLayout.PenTypes["Line"].Color = base.OutputCondition.ColorSetting[0];
			outputEngine.DesignLayout.ColorTypes["Title"].ForeColor = base.OutputCondition.ColorSetting[1];
			outputEngine.DesignLayout.ColorTypes["Detail"].ForeColor = base.OutputCondition.ColorSetting[2];
			outputEngine.DesignLayout.ColorTypes["Key3Total"].ForeColor = base.OutputCondition.ColorSetting[3];
			outputEngine.DesignLayout.ColorTypes["Key2"].ForeColor = base.OutputCondition.ColorSetting[4];
			outputEngine.DesignLayout.ColorTypes["Key1"].ForeColor = base.OutputCondition.ColorSetting[5];
			outputEngine.DesignLayout.ColorTypes["KikanTotal"].ForeColor = base.OutputCondition.ColorSetting[7];
			outputEngine.DesignLayout.ColorTypes["Minus"].ForeColor = base.OutputCondition.ColorSetting[8];
		}

		/// <summary>
		/// 表示状態情報のクラスです。
		/// このクラスは、ほかのクラスからのアクセスを許可しません。
		/// </summary>
		private class OutputWorkerState : OutputWorkerStateBase
		{
			public ViewDocument ViewDocument
			{
				// This cast holds because CreateViewDocument below always returns a ViewDocument.
				get { return (ViewDocument)base.ViewDocument; }
				set { base.ViewDocument = value; }
			}

			public OutputWorkerState(BEH6500Condition condition, OutputConditionEx outputCondition)
				: base(condition, outputCondition)
			{
			}

			protected override IViewDocument CreateViewDocument()
			{
				return new ViewDocument();
			}
		}
	}
}
