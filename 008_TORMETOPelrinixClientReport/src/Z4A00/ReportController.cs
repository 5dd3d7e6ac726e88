/*
 * Builds a report from rows that a client proxy calculates for a condition, by overriding the
 * hooks of a generic report controller base. CalculateOutput fetches the rows for screen display,
 * ReflectedViewDocument stores them in the view document, and CreateDisplayData filters and clones
 * them. For output, OutputHelper fetches the rows again, checks for cancellation before and after,
 * and hands them to AddEntityList, which filters them and runs the engine. CurrentCondition from
 * the base drives the display filter, the layout edit and GetInvisibleTypeList, while the output
 * path reads its condition from the engine document header instead. SetColor reads ColorSetting at
 * indices 0, 1, 2 and 8, which are the positions of the four non-empty names in ColorItemName (the
 * empty entries fill indices 3 to 7).
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.ClTools;
using TORMETO.UITools;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.Z4A00
{
	/// <summary> 帳票印刷のコントローラクラス </summary>
	internal class ReportController:PelrinixReportControllerBase<BEZ4A00Condition>
	{
		/// <summary> 帳票表示情報 </summary>
		private new OutputWorkerState DisplayViewState
		{
			// The cast assumes the base holds the OutputWorkerState built by
			// CreateDisplayViewState; any other state type would throw InvalidCastException here.
			get { return (OutputWorkerState)base.DisplayViewState; }
			// Writes straight through to the base, so both views of the property always refer to
			// the same object.
			set { base.DisplayViewState = value; }
		}

		/// <summary> メインフォーム参照 </summary>
		public new MainForm MainForm{get{return (MainForm)base.MainForm;}}

		/// <summary> 印刷設定色名リスト</summary>
		public override string ColorItemName{ get{ return "罫線,タイトル行,明細行,,,,,,マイナス値,,,,,,,,"; } }

		#region コンストラクタ

		/// <summary> コンストラクタ </summary>
		/// <param name="mainForm">メインフォーム</param>
		/// <param name="container">コンテナ</param>
		public ReportController(MainForm mainForm, IContainer container)
			: base(mainForm, container)
		{
			// Each controller instance builds its own pair of dialogs and passes itself to both.
			this.m_ConditionDialog = new ConditionDialog(this);
			this.m_ItemSelectDialog = new ItemSelectDialog(this);
		}
		#endregion
		#region メインフォーム処理関連

		/// <summary> 初期起動処理を行います </summary>
		/// <returns>初期起動処理の成否</returns>
		public override bool Load()
		{
			// The base load runs first, so the two output options set below override whatever it
			// set up.
			bool result = base.Load();

			// Text file output is hidden even when the base load fails, because result is not
			// checked before these lines.
			this.OutputCondition.TextFileVisible = false;
			this.OutputCondition.TabularEnabled = false;

			// Returns the base load result unchanged. The option changes above never affect it.
			return result;
		}

		#endregion
		#region 帳票印刷イベントの処理(ビジネス処理を伴う非同期処理)

		/// <summary>AMC取得</summary>
		/// <returns>AMCの取得結果</returns>
		protected override BusinessEntityResult<List<BEAMC>> GetAMC()
		{
			// Each call gets a new proxy from the factory and identifies itself with CallerId.
			// SaveAMC does the same for the save.
			return CPZ4A00Factory.Create().LoadPelrinixApp(CallerId);
		}
		/// <summary>AMC保存</summary>
		/// <param name="amcList">AMCリスト</param>
		protected override void SaveAMC(List<BEAMC> amcList)
		{
			// No result is read back here, so a failed save is not reported by this method.
			CPZ4A00Factory.Create().SavePelrinixApp(CallerId, amcList);
		}
		/// <summary>キー１項目リストの生成</summary>
		protected override List<KomokuID> GetKey1IDList()
		{
			// An empty list rather than null means the report has no key 1 items. Key 2 and key 3
			// below work the same way.
			return new List<KomokuID>();
		}
		/// <summary>キー２項目リストの生成</summary>
		protected override List<KomokuID> GetKey2IDList()
		{
			return new List<KomokuID>();
		}
		/// <summary>キー３項目リストの生成</summary>
		protected override List<KomokuID> GetKey3IDList()
		{
			return new List<KomokuID>();
		}
		/// <summary>出力範囲項目リストの生成</summary>
		protected override List<KomokuID> GetOutputRangeIDList()
		{
			// The IDs are cast from integers and kept in the listed order, which is not numeric. A
			// new list is built on every call, so callers never share an instance.
			return new List<KomokuID> {
					(KomokuID)0
					,(KomokuID)10
					,(KomokuID)30
					,(KomokuID)81
					,(KomokuID)20
					,(KomokuID)169
					,(KomokuID)170
					,(KomokuID)171
					,(KomokuID)172
					,(KomokuID)173
					,(KomokuID)174
					,(KomokuID)176
					,(KomokuID)177
					,(KomokuID)178
					,(KomokuID)179
					,(KomokuID)180
					,(KomokuID)181
					,(KomokuID)78
					,(KomokuID)79
					,(KomokuID)80
					,(KomokuID)175
					,(KomokuID)182
				};
		}

		/// <summary>出力項目リストの生成</summary>
		protected override List<KomokuItem> GetKomokuColumnList()
		{
			// Each column item is named by a string. These names do not match the hidden column
			// names in GetInvisibleTypeList by a simple prefix (DisplayTokuisakiCode here,
			// ColTokuisakiCode there), so a change to one list must be mirrored in the other by
			// hand.
			return new List<KomokuItem>{
					//売上仕入区分
					new KomokuItem("UriageShireKubun")
					//売上日
					,new KomokuItem("Uriagebi")
					//仕入日
					,new KomokuItem("Shirebi")
					//処理名
					,new KomokuItem("SyoriMei")
					//伝票№
					,new KomokuItem("DenpyoNo")
					//売上枚数
					,new KomokuItem("UriageMaisu")
					//仕入枚数
					,new KomokuItem("ShireMaisu")
					//売上No.
					,new KomokuItem("UriageNo")
					//仕入No.
					,new KomokuItem("ShireNo")
					//得意先コード
					,new KomokuItem("DisplayTokuisakiCode")
					//得意先名
					,new KomokuItem("TokuisakiMei1")
					//仕入先コード
					,new KomokuItem("DisplayShiresakiCode")
					//仕入先名
					,new KomokuItem("ShiresakiMei1")
					//売上金額（税込）合計
					,new KomokuItem("UriageZeikomiGokei")
					//仕入金額（税込）合計
					,new KomokuItem("ShireZeikomiGokei")
					//請求先コード
					,new KomokuItem("DisplaySeikyusakiCode")
					//請求先名
					,new KomokuItem("SeikyusakiMei1")	
					//分類コード
					,new KomokuItem("BunruiCode")		
					//伝票区分
					,new KomokuItem("DenpyoKubun")		
					//直送先コード
					,new KomokuItem("DisplayChokusousakiCode")		
					//売上No.２
					,new KomokuItem("UriageNo2")		
					//売上担当者コード
					,new KomokuItem("UriageTantousyaCode")		
					//売上部門コード
					,new KomokuItem("UriageBumonCode")		
					//売上摘要
					,new KomokuItem("UriageTekiyomei")		
					//売上PJコード
					,new KomokuItem("UriageProjectCode")		
					//仕入No.２
					,new KomokuItem("ShireNo2")		
					//仕入担当者コード
					,new KomokuItem("ShireTantousyaCode")		
					//仕入部門コード
					,new KomokuItem("ShireBumonCode")		
					//仕入摘要
					,new KomokuItem("ShireTekiyomei")		
					//仕入PJコード
					,new KomokuItem("ShireProjectCode")		
					//付箋
					,new KomokuItem("FusenText")		
					//商品コード
					,new KomokuItem("DisplaySyohinCode")
					//商品名
					,new KomokuItem("SyohinMei")
					//商品名２
					,new KomokuItem("SyohinMei2")
					//規格・型番
					,new KomokuItem("Kikaku")
					//カラー
					,new KomokuItem("Color")
					//サイズ
					,new KomokuItem("Size")
					//倉庫コード
					,new KomokuItem("SokoCode")
					//売上単位区分
					,new KomokuItem("UriageTaniKubun")
					//売上ロットNo
					,new KomokuItem("UriageLotNo")
					//売上ロット有効期限
					,new KomokuItem("UriageLotYukoKigen")
					//売上入数
					,new KomokuItem("UriageIrisu")
					//売上ケース数
					,new KomokuItem("UriageHakosu")
					//売上数量
					,new KomokuItem("UriageSuryo")
					//売上単位
					,new KomokuItem("UriageTani")
					//売上単位１数量
					,new KomokuItem("UriageTaniKubun1Suryo")
					//売上単位１単位
					,new KomokuItem("UriageTaniKubun1Tani")
					//売上単価
					,new KomokuItem("UriageTanka")
					//売上金額
					,new KomokuItem("UriageKingaku")
					//原単価
					,new KomokuItem("GenTanka")
					//原価
					,new KomokuItem("Genka")
					//粗利益
					,new KomokuItem("Ararieki")
					//利益率
					,new KomokuItem("Riekiritsu")
					//売単価
					,new KomokuItem("BaiTanka")
					//売上（税込）金額
					,new KomokuItem("BaikaKingaku")
					//仕入単位区分
					,new KomokuItem("ShireTaniKubun")
					//仕入ロットNo
					,new KomokuItem("ShireLotNo")
					//仕入ロット有効期限
					,new KomokuItem("ShireLotYukoKigen")
					//仕入入数
					,new KomokuItem("ShireIrisu")
					//仕入ケース数
					,new KomokuItem("ShireHakosu")
					//仕入数量
					,new KomokuItem("ShireSuryo")
					//仕入単位
					,new KomokuItem("ShireTani")
					//仕入単位１数量
					,new KomokuItem("ShireTaniKubun1Suryo")
					//仕入単位１単位
					,new KomokuItem("ShireTaniKubun1Tani")
					//仕入単価
					,new KomokuItem("DojiShireTanka")
					//仕入（税込）金額
					,new KomokuItem("ShireKingaku")
					//商品項目１
					,new KomokuItem("SyohinKomoku1")
					//商品項目２
					,new KomokuItem("SyohinKomoku2")
					//商品項目３
					,new KomokuItem("SyohinKomoku3")
					//売上項目１
					,new KomokuItem("UriageKomoku1")
					//売上項目２
					,new KomokuItem("UriageKomoku2")
					//売上項目３
					,new KomokuItem("UriageKomoku3")
					//仕入項目１
					,new KomokuItem("ShireKomoku1")
					//仕入項目２
					,new KomokuItem("ShireKomoku2")
					//仕入項目３
					,new KomokuItem("ShireKomoku3")
					//売上備考
					,new KomokuItem("UriageBiko")		
					//仕入備考
					,new KomokuItem("ShireBiko")		
				};
		}

		/// <summary> 表示状態用のオブジェクトの作成 </summary>
		/// <param name="condition">抽出条件</param>
		/// <param name="outputCondition">出力条件</param>
		/// <returns>作成した表示状態クラス</returns>
		protected override OutputWorkerStateBase CreateDisplayViewState(BEZ4A00Condition condition, OutputConditionEx outputCondition)
		{
			// Every call returns a fresh state built from the given condition and output
			// condition. The DisplayViewState property casts it back to this type.
			return new OutputWorkerState(condition, outputCondition);
		}

		/// <summary> 帳票の計算 </summary>
		/// <param name="condition">抽出条件</param>
		/// <returns>計算結果</returns>
		protected override BusinessResult CalculateOutput(BEZ4A00Condition condition)
		{
			// The returned BusinessResult is expected to be a BusinessEntityResult<List<BEZ4A00>>,
			// because ReflectedViewDocument casts it to that type.
			return CPZ4A00Factory.Create().CalculateOutput(CallerId,condition);
		}

		#endregion

		#region 画面反映処理

		/// <summary>画面にデータを反映します</summary>
		/// <param name="view">画面にデータを反映するIViewDocument</param>
		/// <param name="resultBase">出力結果</param>
		/// <param name="state">利用状態</param>
		protected override void ReflectedViewDocument(IViewDocument view, BusinessResult resultBase, object state)
		{
			// resultBase must be a BusinessEntityResult<List<BEZ4A00>>. With any other type,
			// result is null and the reads of result.Target below throw.
			BusinessEntityResult<List<BEZ4A00>> result = resultBase as BusinessEntityResult<List<BEZ4A00>>;

			// The view is the ViewDocument created by OutputWorkerState.CreateViewDocument, so
			// this cast holds for views made by that state.
			ViewDocument viewDocument = (ViewDocument)view;
			{
				// Both lists are cleared before refilling, so reflecting a second result replaces
				// the first instead of appending to it.
				viewDocument.AllResult.Clear();
				// AllResult keeps the same entity objects as the result, unfiltered.
				viewDocument.AllResult.AddRange(result.Target);
				viewDocument.ReportResult.Clear();
				// ReportResult receives filtered clones, so changes made to displayed rows do not
				// touch the entities in AllResult.
				viewDocument.ReportResult.AddRange(CreateDisplayData(result.Target));
			}
		}

		/// <summary>表示用データを生成する</summary>
		/// <param name="beZ4A00Collection">Z4A00エンティティコレクション</param>
		/// <returns>表示用に生成されたZ4A00エンティティコレクション</returns>
		internal List<BEZ4A00> CreateDisplayData(List<BEZ4A00> beZ4A00Collection)
		{
			// The screen path filters with base.CurrentCondition. AddEntityList calls the private
			// overload with the condition from the document header instead.
			return this.CreateDisplayData(beZ4A00Collection, base.CurrentCondition);
		}

		/// <summary>表示用データを生成する</summary>
		/// <param name="beZ4A00Collection">Z4A00エンティティコレクション</param>
		/// <param name="condition">抽出条件</param>
		/// <returns>表示用に生成されたZ4A00エンティティコレクション</returns>
		private List<BEZ4A00> CreateDisplayData(List<BEZ4A00> beZ4A00Collection, BEZ4A00Condition condition)
		{
			// 明細のみ、または明細あり
			List<BEZ4A00> cloneCollection = new List<BEZ4A00>();

			// Walks the input in order, so the clones keep the original row order. A null input
			// list throws here.
			beZ4A00Collection.ForEach(entity =>
			{
				// When detail output is on, every row is kept. When it is off, only rows flagged
				// IsFirstMeisai are kept. For example, three rows flagged true, false and false
				// with detail off give one clone.
				if (condition.IsOutputDetail || entity.IsFirstMeisai)
				{
					//クローンを追加
					cloneCollection.Add(entity.Clone());
				}
			});
			// Always a new list. An empty input gives an empty list.
			return cloneCollection;
		}

		#endregion

		#region 帳票出力

		/// <summary>帳票出力用OutputDocumentを作成します</summary>
		/// <param name="OutputCondition">帳票出力条件</param>
		/// <returns>帳票出力用OutputDocument</returns>
		protected override OutputDocument GetOutputDocument(OutputConditionEx OutputCondition)
		{
			// The output condition argument is ignored, so every run uses the same document type.
			return new Z4A00OutputDocument();
		}
	
		/// <summary>帳票の出力処理を行います</summary>
		/// <param name="context">出力処理で利用するコンテキスト</param>
		/// <param name="workerState">出力処理を行う状態</param>
		/// <param name="outputEngine">出力処理で利用するOutputEngine</param>
		protected override void ExecuteOutputHelper(WaitContext context, OutputWorkerStateBase workerState, OutputEngine outputEngine)
		{
			// The engine itself is passed as the generic document, and AddEntityList is the
			// callback that fills it. Any false result from OutputHelper cancels the engine run.
			if (!OutputHelper(context, (OutputWorkerState)workerState, outputEngine, this.AddEntityList))
			{
				// Cancel is set only on failure and is never cleared here.
				outputEngine.Cancel = true;
			}
		}

		/// <summary>出力処理を行います</summary>
		/// <param name="context">出力処理で利用するコンテキスト</param>
		/// <param name="state">出力処理を行う状態</param>
		/// <param name="document">ドキュメント</param>
		/// <param name="addZ4A00List">データをドキュメントに追加する処理</param>
		private bool OutputHelper<T>(WaitContext context, OutputWorkerState state, T document, Func<T, List<BEZ4A00>, bool> addZ4A00List)
		{
			// The condition comes from the worker state captured when output started, not from the
			// current screen condition.
			BEZ4A00Condition condition = state.Condition;
			OutputConditionEx outputCondition = state.OutputCondition;

			// Cancellation is checked three times: before the server call, after it, and after the
			// rows are added. A cancel at any of these points returns false.
			if (context.Cancel)
			{
				// Stops before the server call, so a cancelled run makes no request.
				return false;
			}

			//更新後の表示データ
			BusinessEntityResult<List<BEZ4A00>> resultZ4A00List = CPZ4A00Factory.Create().CalculateOutput(CallerId,condition);
					
			// The server call can take time, so the cancel flag is checked again before any rows
			// are added.
			if (context.Cancel)
			{
				return false;
			}

			// Only Ok adds data. Error records the failure and stops. Any other status adds
			// nothing and still returns true if the run is not cancelled.
			if (resultZ4A00List.Status == BusinessStatus.Ok)
			{
				//ドキュメントにデータを追加
				if (!addZ4A00List(document, resultZ4A00List.Target))
				{
					// A false result from the callback, such as an engine run that is not Ok,
					// stops the output here.
					return false;
				}
			}
			else if (resultZ4A00List.Status == BusinessStatus.Error)
			{
				//エラー情報の設定
				state.ErrorInfo = resultZ4A00List;
				// The failed result is stored on the state as ErrorInfo, where it stays available
				// after this method returns false.
				return false;
			}

			// A cancel that arrives while the rows are being added still fails the run, even
			// though the data was already given to the engine.
			if (context.Cancel)
			{
				return false;
			}
						
			// Reached only when the status was not Error, any add succeeded and no cancel was
			// seen.
			return true;
		}

		/// <summary>出力エンジンにデータを追加します</summary>
		/// <param name="engine">出力エンジン</param>
		/// <param name="addList">追加者リスト</param>
		private bool AddEntityList(OutputEngine engine, List<BEZ4A00> addList)
		{	
			// Collects one output entity per filtered row. It stays empty if addList is null.
			List<Z4A00OutputEntity> outputTarget = new List<Z4A00OutputEntity>();
			// The document header must be a List<BEZ4A00Condition> with at least one element. An
			// empty list throws ArgumentOutOfRangeException, and only the first condition is used.
			BEZ4A00Condition condition = ((List<BEZ4A00Condition>)engine.Document.Header)[0];
			// With a null list no records are built, but the empty record list is still added and
			// the document is still executed.
			if(addList != null)
			{
				this.CreateDisplayData(addList, condition)
					.ForEach(z4a00 =>
							 {
								 // Each clone from CreateDisplayData is wrapped, so the engine
								 // never holds the fetched entities themselves.
								 outputTarget.Add(new Z4A00OutputEntity(z4a00));
							 });
			}
			// Records are added before execution, so the document runs with the rows from this
			// call included.
			engine.Document.AddRecords(outputTarget);
			// Returns true only when the execution status is Ok. Any other status makes
			// OutputHelper return false, which cancels the engine.
			return (engine.ExecuteCurrentDocument().Status == BusinessStatus.Ok);
		}

		#endregion

		#region レイアウトファイル関連

		/// <summary>印刷レイアウトファイルについて、カスタマイズ機能のもとにする、MS-DOS機能用のファイル名(phyファイル)を返します</summary>
		/// <returns>ファイル名</returns>
		protected override OutputDesignLayout GetOutputDesignLayout()
		{
			// The layout editor is built from the current screen condition and edits the print
			// design named by this resource key for CallerId.
			return new LayoutEditorZ4A00(CurrentCondition).Edit(CallerId, "TORMETO.Pelrinix.Z4A00.OutputDesign");
		}

		/// <summary>設定色を適用する</summary>
		/// <param name="outputEngine">出力エンジン</param>
		protected override void SetColor(OutputEngine outputEngine)
		{
			//罫線の色
			outputEngine.DesignLayout.PenTypes["Line"].Color = OutputCondition.ColorSetting[0];
			//タイトル行の文字色
			outputEngine.DesignLayout.ColorTypes["Title"].ForeColor = OutputCondition.ColorSetting[1];
			//明細行の文字色
			outputEngine.DesignLayout.ColorTypes["Detail"].ForeColor = OutputCondition.ColorSetting[2];
			//マイナス値の文字色
			outputEngine.DesignLayout.ColorTypes["Minus"].ForeColor = OutputCondition.ColorSetting[8];
		}

		/// <summary> Excelレイアウトファイルを返します </summary>
		/// <returns>ファイル名</returns>
		protected override OutputDesignLayout GetOutputDesignLayoutExcel()
		{
			// The Excel design is loaded by its resource key through the base GetDesign, with no
			// condition-based editing, unlike the print layout.
			return GetDesign(CallerId, "TORMETO.Pelrinix.Z4A00.ExcelDesign");
		}

		#endregion

		#region 開始処理
	 
		/// <summary> 設定可能な項目だけ出力するための出力不可項目リストを作成します </summary>
		/// <returns>出力不可項目リスト</returns>
		protected override List<string> GetInvisibleTypeList()
		{
			// Collects the names of columns to hide. Each name is added at most once, under its
			// own condition. When IsOutputDetail is false, every detail column is hidden whatever
			// its own flag says. For example, with detail off and IsUriagebi true, ColUriagebi
			// stays visible but ColSyohinCode is hidden. Some columns also depend on system
			// settings: ZaikoKanri OFF in CurrentCondition.SysInfo hides ColSokoCode, LotOption
			// OFF hides the four lot columns, and IsArariekiUser false in this.SysInfo hides the
			// four cost and profit columns.
			List<string> lstReturn = new List<string>(); 
						
			// 売上仕入区分
			if (!CurrentCondition.IsOutputDetail || !CurrentCondition.IsUriageShireKubun) lstReturn.Add("ColUriageShireKubun");
			// 売上日
			if (!CurrentCondition.IsUriagebi) lstReturn.Add("ColUriagebi");
			// 仕入日
			if (!CurrentCondition.IsShirebi) lstReturn.Add("ColShirebi");
			// 処理名
			if (!CurrentCondition.IsSyoriMei) lstReturn.Add("ColSyoriMei");
			// 伝票番号
			if (!CurrentCondition.IsDenpyoNo) lstReturn.Add("ColDenpyoNo");
			// 売上枚数
			if (!CurrentCondition.IsUriageMaisu) lstReturn.Add("ColUriageMaisu");
			// 仕入枚数
			if (!CurrentCondition.IsShireMaisu) lstReturn.Add("ColShireMaisu");
			// 売上番号
			if (!CurrentCondition.IsUriageNo) lstReturn.Add("ColUriageNo");
			// 仕入番号
			if (!CurrentCondition.IsShireNo) lstReturn.Add("ColShireNo");
			// 得意先コード
			if (!CurrentCondition.IsTokuisakiCode) lstReturn.Add("ColTokuisakiCode");
			// 得意先名
			if (!CurrentCondition.IsTokuisakiMei) lstReturn.Add("ColTokuisakiMei");
			// 仕入先コード
			if (!CurrentCondition.IsShiresakiCode) lstReturn.Add("ColShiresakiCode");
			// 仕入先名
			if (!CurrentCondition.IsShiresakiMei) lstReturn.Add("ColShiresakiMei");
			// 売上金額（税込）合計
			if (!CurrentCondition.IsUriageKingakuZeikomi) lstReturn.Add("ColUriageKingakuZeikomi");
			// 仕入金額（税込）合計
			if (!CurrentCondition.IsShireKingakuZeikomi) lstReturn.Add("ColShireKingakuZeikomi");
			// 請求先コード
			if (!CurrentCondition.IsSeikyusakiCode) lstReturn.Add("ColSeikyusakiCode");
			// 請求先名
			if (!CurrentCondition.IsSeikyusakiMei) lstReturn.Add("ColSeikyusakiMei");
			// 分類コード
			if (!CurrentCondition.IsBunruiCode) lstReturn.Add("ColBunruiCode");
			// 伝票区分
			if (!CurrentCondition.IsDenpyoKubun) lstReturn.Add("ColDenpyoKubun");
			// 直送先コード
			if (!CurrentCondition.IsChokusosakiCode) lstReturn.Add("ColChokusosakiCode");
			// 売上番号２
			if (!CurrentCondition.IsUriageNo2) lstReturn.Add("ColUriageNo2");
			// 売上担当者コード
			if (!CurrentCondition.IsUriageTantosyaCode) lstReturn.Add("ColUriageTantosyaCode");
			// 売上部門コード
			if (!CurrentCondition.IsUriageBumonCode) lstReturn.Add("ColUriageBumonCode");
			// 売上摘要
			if (!CurrentCondition.IsUriageTekiyoMei) lstReturn.Add("ColUriageTekiyoMei");
			// 売上プロジェクトコード
			if (!CurrentCondition.IsUriageProCode) lstReturn.Add("ColUriageProCode");
			// 仕入番号２
			if (!CurrentCondition.IsShireNo2) lstReturn.Add("ColShireNo2");
			// 仕入担当者
			if (!CurrentCondition.IsShireTantosyaCode) lstReturn.Add("ColShireTantosyaCode");
			// 仕入部門コード
			if (!CurrentCondition.IsShireBumonCode) lstReturn.Add("ColShireBumonCode");
			// 仕入摘要
			if (!CurrentCondition.IsShireTekiyoMei) lstReturn.Add("ColShireTekiyoMei");
			// 仕入プロジェクト
			if (!CurrentCondition.IsShireProCode) lstReturn.Add("ColShireProCode");
			// 付箋
			if (!CurrentCondition.IsFusen) lstReturn.Add("ColFusen");
			// 商品コード
			if (!CurrentCondition.IsOutputDetail || !CurrentCondition.IsSyohinCode) lstReturn.Add("ColSyohinCode");
			// 商品名
			if (!CurrentCondition.IsOutputDetail || !CurrentCondition.IsSyohinMei) lstReturn.Add("ColSyohinMei");
			// 商品名２
			if (!CurrentCondition.IsOutputDetail || !CurrentCondition.IsSyohinMei2) lstReturn.Add("ColSyohinMei2");
			// 規格型番
			if (!CurrentCondition.IsOutputDetail || !CurrentCondition.IsKikakuKataban) lstReturn.Add("ColKikakuKataban");
			// カラー
			if (!CurrentCondition.IsOutputDetail || !CurrentCondition.IsColor) lstReturn.Add("ColColor");
			// サイズ
			if (!CurrentCondition.IsOutputDetail || !CurrentCondition.IsSize) lstReturn.Add("ColSize");
			// 倉庫
			if (!CurrentCondition.IsOutputDetail || !CurrentCondition.IsSokoCode || CurrentCondition.SysInfo.ZaikoKanri == RevOnOffType.OFF) lstReturn.Add("ColSokoCode");
			// 売上単位区分
			if (!CurrentCondition.IsOutputDetail || !CurrentCondition.IsUriageTaniKubun) lstReturn.Add("ColUriageTaniKubun");
			// 売上ロットNo
			if (!CurrentCondition.IsOutputDetail || !CurrentCondition.IsUriageLotNo || CurrentCondition.SysInfo.LotOption == OnOffType.OFF) lstReturn.Add("ColUriageLotNo");
			// 売上ロット有効期限
			if (!CurrentCondition.IsOutputDetail || !CurrentCondition.IsUriageLotYukoKigen || CurrentCondition.SysInfo.LotOption == OnOffType.OFF) lstReturn.Add("ColUriageLotLimit");
			// 売上入数
			if (!CurrentCondition.IsOutputDetail || !CurrentCondition.IsUriageIrisu) lstReturn.Add("ColUriageIrisu");
			// 売上ケース数
			if (!CurrentCondition.IsOutputDetail || !CurrentCondition.IsUriageHakosu) lstReturn.Add("ColUriageHakosu");
			// 売上数量
			if (!CurrentCondition.IsOutputDetail || !CurrentCondition.IsUriageSuryo) lstReturn.Add("ColUriageSuryo");
			// 売上単位
			if (!CurrentCondition.IsOutputDetail || !CurrentCondition.IsUriageTani) lstReturn.Add("ColUriageTani");
			// 売上単位１
			if (!CurrentCondition.IsOutputDetail || !CurrentCondition.IsUriageTaniKubun1SuryoTani)
			{
				// One flag controls both the quantity column and the unit column, so they are
				// always shown or hidden together.
				lstReturn.Add("ColUriageTaniKubun1Suryo");
				// The second column of the pair, hidden under the same condition as the line
				// above.
				lstReturn.Add("ColUriageTaniKubun1Tani");
			}
			// 売上単価
			if (!CurrentCondition.IsOutputDetail || !CurrentCondition.IsUriageTanka) lstReturn.Add("ColUriageTanka");
			// 売上金額
			if (!CurrentCondition.IsOutputDetail || !CurrentCondition.IsUriageKingaku) lstReturn.Add("ColUriageKingaku");
			// 原単価
			if (!CurrentCondition.IsOutputDetail || !this.SysInfo.IsArariekiUser || !CurrentCondition.IsGenTanka) lstReturn.Add("ColGenTanka");
			// 原価
			if (!CurrentCondition.IsOutputDetail || !this.SysInfo.IsArariekiUser || !CurrentCondition.IsGenka) lstReturn.Add("ColGenka");
			// 粗利益
			if (!CurrentCondition.IsOutputDetail || !this.SysInfo.IsArariekiUser || !CurrentCondition.IsArarieki) lstReturn.Add("ColArarieki");
			// 利益率
			if (!CurrentCondition.IsOutputDetail || !this.SysInfo.IsArariekiUser || !CurrentCondition.IsRiekiritsu) lstReturn.Add("ColRiekiRitsu");
			// 売単価
			if (!CurrentCondition.IsOutputDetail || !CurrentCondition.IsBaiTanka) lstReturn.Add("ColBaiTanka");
			// 売上（税込）金額
			if (!CurrentCondition.IsOutputDetail || !CurrentCondition.IsBaikaKingaku) lstReturn.Add("ColBaikaKingaku");
			// 仕入単位区分
			if (!CurrentCondition.IsOutputDetail || !CurrentCondition.IsShireTaniKubun) lstReturn.Add("ColShireTaniKubun");
			// 仕入ロットNo
			if (!CurrentCondition.IsOutputDetail || !CurrentCondition.IsShireLotNo || CurrentCondition.SysInfo.LotOption == OnOffType.OFF) lstReturn.Add("ColShireLotNo");
			// 仕入ロット有効期限
			if (!CurrentCondition.IsOutputDetail || !CurrentCondition.IsShireLotYukoKigen || CurrentCondition.SysInfo.LotOption == OnOffType.OFF) lstReturn.Add("ColShireLotLimit");
			// 仕入入数
			if (!CurrentCondition.IsOutputDetail || !CurrentCondition.IsShireIrisu) lstReturn.Add("ColShireIrisu");
			// 仕入ケース数
			if (!CurrentCondition.IsOutputDetail || !CurrentCondition.IsShireHakosu) lstReturn.Add("ColShireHakosu");
			// 仕入数量
			if (!CurrentCondition.IsOutputDetail || !CurrentCondition.IsShireSuryo) lstReturn.Add("ColShireSuryo");
			// 仕入単位
			if (!CurrentCondition.IsOutputDetail || !CurrentCondition.IsShireTani) lstReturn.Add("ColShireTani");
			// 仕入単位１
			if (!CurrentCondition.IsOutputDetail || !CurrentCondition.IsShireTaniKubun1SuryoTani)
			{
				// The purchase side mirrors the sales pair: one flag controls both the quantity
				// column and the unit column.
				lstReturn.Add("ColShireTaniKubun1Suryo");
				// The second column of the purchase pair, hidden under the same condition as the
				// line above.
				lstReturn.Add("ColShireTaniKubun1Tani");
			}
			// 仕入単価
			if (!CurrentCondition.IsOutputDetail || !CurrentCondition.IsShireTanka) lstReturn.Add("ColShireTanka");
			// 仕入金額
			if (!CurrentCondition.IsOutputDetail || !CurrentCondition.IsShireKingaku) lstReturn.Add("ColShireKingaku");
			// 商品項目１
			if (!CurrentCondition.IsOutputDetail || !CurrentCondition.IsSyohinKomoku1) lstReturn.Add("ColSyohinKomoku1");
			// 商品項目２
			if (!CurrentCondition.IsOutputDetail || !CurrentCondition.IsSyohinKomoku2) lstReturn.Add("ColSyohinKomoku2");
			// 商品項目３
			if (!CurrentCondition.IsOutputDetail || !CurrentCondition.IsSyohinKomoku3) lstReturn.Add("ColSyohinKomoku3");
			// 売上項目１
			if (!CurrentCondition.IsOutputDetail || !CurrentCondition.IsUriageKomoku1) lstReturn.Add("ColUriageKomoku1");
			// 売上項目２
			if (!CurrentCondition.IsOutputDetail || !CurrentCondition.IsUriageKomoku2) lstReturn.Add("ColUriageKomoku2");
			// 売上項目３
			if (!CurrentCondition.IsOutputDetail || !CurrentCondition.IsUriageKomoku3) lstReturn.Add("ColUriageKomoku3");
			// 仕入項目１
			if (!CurrentCondition.IsOutputDetail || !CurrentCondition.IsShireKomoku1) lstReturn.Add("ColShireKomoku1");
			// 仕入項目２
			if (!CurrentCondition.IsOutputDetail || !CurrentCondition.IsShireKomoku2) lstReturn.Add("ColShireKomoku2");
			// 仕入項目３
			if (!CurrentCondition.IsOutputDetail || !CurrentCondition.IsShireKomoku3) lstReturn.Add("ColShireKomoku3");
			// 売上備考
			if (!CurrentCondition.IsOutputDetail || !CurrentCondition.IsUriageBiko) lstReturn.Add("ColUriageBiko");
			// 仕入備考
			if (!CurrentCondition.IsOutputDetail || !CurrentCondition.IsShireBiko) lstReturn.Add("ColShireBiko");
									   		
			// An empty list means every column is shown, which needs detail output on, every flag
			// set and the system options on.
			return lstReturn;
		}

		#endregion

		/// <summary> 帳票印刷の表示状態管理クラス </summary>
		private class OutputWorkerState:OutputWorkerStateBase
		{
			/// <summary> 表示領域 </summary>
			public new ViewDocument ViewDocument
			{
				// The cast holds because CreateViewDocument below creates a ViewDocument.
				get { return (ViewDocument)base.ViewDocument; }
				// Writes straight through to the base, so both properties always refer to the same
				// view.
				set { base.ViewDocument = value; }
			}

			/// <summary> コンストラクタ </summary>
			/// <param name="condition">抽出条件</param>
			/// <param name="outputCondition">出力条件</param>
			public OutputWorkerState(BEZ4A00Condition condition, OutputConditionEx outputCondition)
			:base(condition, outputCondition)
			{
			}

			/// <summary> IViewDocumentのインスタンス化 </summary>
			/// <returns>自身のタイプにあった IViewDocument のインスタンス</returns>
			protected override IViewDocument CreateViewDocument()
			{
				// Creates the concrete view type that ReflectedViewDocument casts its view
				// argument to.
				return new ViewDocument();
			}
		}
	}
}
