/*
 * Runs the H6400 report screen: it supplies the key, range and column choices, gets results
 * through the client proxy factory, fills the view document, and drives print and Excel output. A
 * result from CalculateOutput goes to ReflectedViewDocument, which puts the raw list in AllResult
 * and a cloned list in ReportResult. For output, ExecuteOutputHelper gives OutputHelper a callback
 * that fetches the data again, turns each entity into an output record and runs the engine. A
 * cancellation, a non-Normal status or a failed engine run sets the engine's Cancel flag. The
 * output condition chooses the layout, colors and hidden columns.
 */
using ClipCore = TORMETO.Pelrinix.ClientProxy.CPH6400Factory;
using TORMETO.BaseFramework;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;
using TORMETO.UITools;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using BEH6400DataKubunType = TORMETO.Pelrinix.BusinessEntity.BEH6400.DataKubunType;

namespace TORMETO.Pelrinix.Client.Report.H6400
{
	internal class ReportController : PelrinixReportControllerBase<BEH6400Condition>
	{
		/// <summary>
		/// Hides the base property to return the form as MainForm; the cast throws
		/// InvalidCastException if the base holds another form type.
		/// </summary>
		public new MainForm MainForm
		{
			get { return (MainForm)base.MainForm; }
		}

		/// <summary>
		/// The positions of these labels match the ColorSetting indexes read in SetColor (0 to 5, 7
		/// and 8), so position 6 and those after 8 are empty.
		/// </summary>
		public override string ColorItemName
		{
			get { return "罫線,タイトル行,明細行,回収予定日計,別名／別計,毎名／毎計,,期間合計,マイナス値,,,,,,,"; }
		}

		/// <summary>
		/// Worker state for one output run. CreateViewDocument makes the H6400 ViewDocument, so the
		/// typed ViewDocument cast succeeds for states built here.
		/// </summary>
		class OutputWorkerState : OutputWorkerStateBase
		{
			public new ViewDocument ViewDocument
			{
				get { return (ViewDocument)base.ViewDocument; }
				set { base.ViewDocument = value; }
			}

			public OutputWorkerState(BEH6400Condition condition, OutputConditionEx outputCondition) : base(condition, outputCondition) { }

			protected override IViewDocument CreateViewDocument()
			{
				return new ViewDocument();
			}
		}

		/// <summary>
		/// Typed view of the base display state; CreateDisplayViewState returns OutputWorkerState,
		/// so the cast holds for states made there.
		/// </summary>
		private new OutputWorkerState DisplayViewState
		{
			get { return (OutputWorkerState)base.DisplayViewState; }
			set { base.DisplayViewState = value; }
		}



		public ReportController(MainForm mainForm, IContainer container) : base(mainForm, container)
		{
			m_ConditionDialog = new ConditionDialog(this);
		}
		public override bool Load()
		{
			// The base load runs first and the text-file option is then forced off, which
			// overrides any loaded value; the base result is returned unchanged.
			var base_ret = base.Load();
			// 印刷一覧表部分は常にOFF
			OutputCondition.TextFileVisible = false;

			return base_ret;
		}

		/// <summary>
		/// 業務アプリケーションマスタデータの取得をします。 
		/// </summary>
		protected override BusinessEntityResult<List<BEAMC>> GetAMC()
		{
			return ClipCore.Create().LoadPelrinixApp(CallerId);
		}
		/// <summary>
		/// 業務アプリケーションマスタデータの登録(更新)をします。 
		/// </summary>
		protected override void SaveAMC(List<BEAMC> amcList)
		{
			ClipCore.Create().SavePelrinixApp(CallerId, amcList);
		}

		/// <summary>
		/// Each entity is passed through Clone into a new list, so adding to or removing from the
		/// returned list leaves the input list as it was; a null argument throws.
		/// </summary>
		public List<BEH6400> CreateDisplayData(List<BEH6400> beH6400Collection)
		{
			var cloneCollection = new List<BEH6400>();
			beH6400Collection.ForEach(entity => cloneCollection.Add(entity.Clone()));

			return cloneCollection;
		}

		/// <overloads>KeyIDListを取得します。</overloads>
		/// <summary>
		/// Key1ID列挙を取得します。
		/// </summary>
		protected override List<KomokuID> GetKey1IDList()
		{
			// Key1 and Key2 offer the same nine choices, including None; GetInvisibleTypeList
			// hides a key's code and name columns when it is None.
			return new List<KomokuID>()
			{
				KomokuID.None,
				KomokuID.BumonConsolidationGroups,
				KomokuID.Tantosha,
				KomokuID.DataKubun,
				KomokuID.TorihikisakiGroup1,
				KomokuID.TorihikisakiGroup2,
				KomokuID.TorihikisakiGroup3,
				KomokuID.TorihikisakiGroup4,
				KomokuID.TorihikisakiGroup5
			};
		}
		/// <summary>
		/// Key2ID列挙を取得します。
		/// </summary>
		protected override List<KomokuID> GetKey2IDList()
		{
			return new List<KomokuID>()
			{
				KomokuID.None,
				KomokuID.BumonConsolidationGroups,
				KomokuID.Tantosha,
				KomokuID.DataKubun,
				KomokuID.TorihikisakiGroup1,
				KomokuID.TorihikisakiGroup2,
				KomokuID.TorihikisakiGroup3,
				KomokuID.TorihikisakiGroup4,
				KomokuID.TorihikisakiGroup5

			};
		}
		/// <summary>
		/// 出力範囲ID列挙を取得します。
		/// </summary>
		protected override List<KomokuID> GetOutputRangeIDList()
		{
			// The output range list differs from the key lists: it offers Torihikisaki in place of
			// BumonConsolidationGroups.
			return new List<KomokuID>()
			{
				KomokuID.None,
				KomokuID.Torihikisaki,
				KomokuID.Tantosha,
				KomokuID.DataKubun,
				KomokuID.TorihikisakiGroup1,
				KomokuID.TorihikisakiGroup2,
				KomokuID.TorihikisakiGroup3,
				KomokuID.TorihikisakiGroup4,
				KomokuID.TorihikisakiGroup5
			};
		}

		protected override List<KomokuItem> GetKomokuColumnList()
		{
			return new List<KomokuItem>()
			{
				new KomokuItem("TreeView"),
				new KomokuItem("KaisyuYoteibi"),
				new KomokuItem("TokuisakiMei1"),
				new KomokuItem("KurikoshiZandaka"),
				new KomokuItem("Seikyubi"),
				new KomokuItem("Uriage"),
				new KomokuItem("KaisyuKingaku"),
				new KomokuItem("MisyuZandaka"),
				new KomokuItem("Kaisyuritsu")
			};
		}

		/// <summary>
		/// ワーカー設定クラス生成
		/// </summary>
		protected override OutputWorkerStateBase CreateDisplayViewState(BEH6400Condition condition, OutputConditionEx outputCondition)
		{
			return new OutputWorkerState(condition, outputCondition);
		}

		/// <summary>
		/// 計算を行います。
		/// </summary>
		protected override BusinessResult CalculateOutput(BEH6400Condition condition)
		{
			return ClipCore.Create().CalculateOutput(CallerId, condition);
		}

		/// <overloads>結果のビューへ反映します。</overloads>
		/// <summary>
		/// 表示ビューに値をセットします。
		/// </summary>
		protected override void ReflectedViewDocument(IViewDocument view, BusinessResult resultBase, object state)
		{
			// The result is read as a list of H6400 entities; with any other result type the
			// as-cast gives null, and the Target access below throws.
			var results = resultBase as BusinessEntityResult<List<BEH6400>>;

			var document = (ViewDocument)view;
			// Both lists are cleared first, so a new result replaces the old one. AllResult gets
			// the result's own entity objects, and ReportResult gets clones made by
			// CreateDisplayData.
			document.AllResult.Clear();
			document.AllResult.AddRange(results.Target);

			document.ReportResult.Clear();
			document.ReportResult.AddRange(CreateDisplayData(results.Target));
		}

		/// <summary>
		/// 印刷データを作成します。
		/// </summary>
		protected override void ExecuteOutputHelper(WaitContext context, OutputWorkerStateBase workerState, OutputEngine outputEngine)
		{
			// Callback that OutputHelper runs with the engine and the newly fetched entities; it
			// returns true only when the engine finishes with Normal status.
			Func<OutputEngine, List<BEH6400>, bool> addH6400List = (engine, reportList) =>
			{
				var output = engine.Document as ReportOutputDocument;
				var outputTarget = new List<H6400OutputEntity>();

				// Excel出力では得意先別出力は除外する
				if (outputEngine.DocumentHeader.OutputType == OutputType.Excel)
				{
					// For Excel, TorihikisakiNo rows are removed from the fetched list itself
					// before conversion, so those rows appear only in print output.
					reportList.RemoveAll(report => report.DataKubun == BEH6400DataKubunType.TorihikisakiNo);
				}
				reportList.ForEach(report => outputTarget.Add(new H6400OutputEntity(report)));
				output.AddRecords(outputTarget);
				return engine.ExecuteCurrentDocument().Status == BusinessStatus.Normal;
			};

			// A false from OutputHelper, caused by cancellation, a non-Normal calculation status
			// or a failed engine run, cancels the engine.
			if (!OutputHelper<OutputEngine>(context, (OutputWorkerState)workerState, outputEngine, addH6400List))
			{
				outputEngine.Cancel = true;
			}
		}
		/// <summary>
		/// 印刷データを作成します。
		/// </summary>
		private bool OutputHelper<T>(WaitContext context, OutputWorkerState state, T document, Func<T, List<BEH6400>, bool> addH6400List)
		{

			// ret stays false on every early return and is set to true only after the records were
			// added and no cancel was requested.
			var ret = false;

			var condition = state.Condition;
			// 帳票出力条件の抽出条件は、「比較条項あり」は扱わないので、
			// 使用するプロパティだけを取得
			var outputCondition = state.OutputCondition;

			// Cancellation is checked before the fetch, after the fetch and after the records are
			// added. The fetch runs the calculation again with the condition stored on the worker
			// state; the view document's results are not used.
			if (context.Cancel) { return ret; }

			// 印刷データ取得
			var result = ClipCore.Create().CalculateOutput(CallerId, condition);
			if (context.Cancel) { return ret; }

			// A status other than Normal adds no records and returns false.
			if (result.Status == BusinessStatus.Normal)
			{
				// A false from the callback returns false and leaves ErrorInfo unset.
				if (!addH6400List(document, result.Target)) { return ret; }
			}
			else
			{
				// A Warning or error is stored on the state for later reporting and is treated as failure.
				state.ErrorInfo = result;
				return ret;
			}

			if (context.Cancel) { return ret; }


			ret = true;
			return ret;
		}

		/// <summary>
		/// レイアウトファイル生成
		/// </summary>
		protected override OutputDesignLayout GetOutputDesignLayout()
		{
			// IsTabular chooses the tabular or the standard layout name, and H6400LayoutEditor
			// then edits that layout with the current condition.
			string layoutFile = string.Empty;

			// 一覧表の場合
			if (OutputCondition.OtherOutputCondition.IsTabular)
			{
				layoutFile = "TORMETO.Pelrinix.H6400.Table.OutputDesign";
			}
			else
			{
				layoutFile = "TORMETO.Pelrinix.H6400.OutputDesign";
			}
			return (new H6400LayoutEditor(base.CurrentCondition)).Edit(CallerId, layoutFile);
		}

		protected override OutputDocument GetOutputDocument(OutputConditionEx OutputCondition)
		{
			// The same IsTabular flag goes to the document, where true stops OnAfterRecordOutput
			// from inserting blank rows.
			return new ReportOutputDocument(OutputCondition.OtherOutputCondition.IsTabular);
		}

		protected override OutputDesignLayout GetOutputDesignLayoutExcel()
		{
			// Excel output uses a fixed design and does not go through H6400LayoutEditor.
			return PelrinixOutputControllerBase.GetDesign(CallerId, "TORMETO.Pelrinix.H6400.ExcelDesign");
		}


		/// <summary>
		/// 非表示タイプリスト作成
		/// </summary>
		protected override List<string> GetInvisibleTypeList()
		{
			// Each key set to None hides its code and name columns; for example, Key1 None with
			// Key2 set gives only ColKey1Code and ColKey1Mei1.
			var InvisibleTypeList = new List<string>();
			if (CurrentCondition.Key1 == KomokuID.None)
			{
				InvisibleTypeList.Add("ColKey1Code");
				InvisibleTypeList.Add("ColKey1Mei1");
			}
			if (CurrentCondition.Key2 == KomokuID.None)
			{
				InvisibleTypeList.Add("ColKey2Code");
				InvisibleTypeList.Add("ColKey2Mei1");
			}
			return InvisibleTypeList;
		}

		/// <summary>
		/// 印刷に色を設定します
		/// </summary>
		protected override void SetColor(OutputEngine outputEngine)
		{
			// 0:罫線
			outputEngine.DesignLayout.PenTypes["Line"].Color = OutputCondition.ColorSetting[0];
			// 1:タイトル行
			outputEngine.DesignLayout.ColorTypes["Title"].ForeColor = OutputCondition.ColorSetting[1];
			// 2:明細行
			outputEngine.DesignLayout.ColorTypes["Detail"].ForeColor = OutputCondition.ColorSetting[2];
			// 3:回収予定日計
			outputEngine.DesignLayout.ColorTypes["YoteibiTotal"].ForeColor = OutputCondition.ColorSetting[3];
			// 4:別名／別計
			outputEngine.DesignLayout.ColorTypes["Key2"].ForeColor = OutputCondition.ColorSetting[4];
			// 5:毎名／毎計
			outputEngine.DesignLayout.ColorTypes["Key1"].ForeColor = OutputCondition.ColorSetting[5];
			// 7:期間合計
			outputEngine.DesignLayout.ColorTypes["KikanTotal"].ForeColor = OutputCondition.ColorSetting[7];
			// 8:マイナス値
			outputEngine.DesignLayout.ColorTypes["Minus"].ForeColor = OutputCondition.ColorSetting[8];
		}

		/// <summary>
		/// 証憑管理システム・ドキュメント検索の概要に設定する文字列
		/// </summary>
		/// <returns>概要文字列</returns>
		protected override string MakeEDocSummary(BEH6400Condition condition)
		{
			return "回収実績表";
		}

	}
}
