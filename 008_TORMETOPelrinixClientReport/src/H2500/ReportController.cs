/*
 * Builds the estimate report in its estimate-format layout from estimate rows fetched through the
 * H2500 client proxy, for both the on-screen list and report-engine output. For the screen,
 * ReflectedViewDocument clones the rows and GetDisplayCollection filters them by row kind and
 * condition flags. For output, ExecuteOutputHelper runs OutputHelper, which fetches the same rows
 * and hands them to AddEntityList to convert, filter and execute on the engine. Both paths share
 * the DenkeiCondition queue: SetDenkeiCondition fills it and GetDenkeiText drains it one note per
 * total row. CurrentCondition's product print-type flag picks the product or customer variant of
 * the document and both layouts, and GetInvisibleTypeList hides the columns the condition switches
 * off.
 */
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.OutputTools;
using TORMETO.UITools;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace TORMETO.Pelrinix.Client.Report.H2500
{
	/// <summary>御見積書（見積形式書式）帳票コントローラです。</summary>
	internal class ReportController : PelrinixReportControllerBase<BEH2500Condition>
	{
		/// <summary>値引行の単位</summary>
		private const string DISCOUNT_TANI = "％ﾚｽ";

		/// <summary>非課税の表示文字列</summary>
		private const string NO_TAX = "非課税";

		#region コンストラクタ

		/// <summary>コンストラクタです。</summary>
		/// <param name="mainForm">メインフォーム</param>
		/// <param name="container">コンテナ</param>
		public ReportController(MainForm mainForm, IContainer container)
			: base(mainForm, container)
		{
			// Both dialogs receive this controller. Load later casts m_ConditionDialog back to
			// ConditionDialog to hand it the tax rows, so putting any other dialog type in this
			// field would make that cast throw InvalidCastException.
			this.m_ConditionDialog = new ConditionDialog(this);
			this.m_ItemSelectDialog = new ItemSelectDialog(this);
		}
		#endregion コンストラクタ

		/// <summary>御見積書（見積形式書式）出力状態クラスです</summary>
		private class OutputWorkerState : OutputWorkerStateBase
		{
			/// <summary>見積見積書（見積書様式）出力用データを取得、設定します。</summary>
			public ViewDocument ViewDocument
			{
				get
				{
					// This is a direct cast, so it throws InvalidCastException if the base holds
					// some other IViewDocument type. CreateViewDocument and the setter below only
					// ever supply this report's ViewDocument.
					return (ViewDocument)base.ViewDocument;
				}
				set
				{
					// Storage lives in the base, so this typed setter and the base property always
					// see the same object.
					base.ViewDocument = value;
				}
			}

			/// <summary>
			/// コンストラクタです。
			/// </summary>
			/// <param name="condition">抽出条件クラス</param>
			/// <param name="outputCondition">出力条件クラス</param>
			public OutputWorkerState(BEH2500Condition condition, OutputConditionEx outputCondition) : base(condition, outputCondition)
			{
			}

			/// <summary>
			/// 呼出画面個別の初期化用オブジェクトを作成します。
			/// </summary>
			/// <returns>呼出画面表示用のデータクラス</returns>
			protected override IViewDocument CreateViewDocument()
			{
				// Supplies the ViewDocument whose AllResult and ReportResult lists
				// ReflectedViewDocument fills. The typed ViewDocument property above casts back to
				// this type.
				return new ViewDocument();
			}
		}

		/// <summary>
		/// 伝票系出力用の状態クラスです。
		/// </summary>
		private class DenkeiCondition
		{
			/// <summary>
			/// 行数を取得します
			/// </summary>
			public int RowCount
			{
				get
				{
					// Counts only the types still queued. Each GetNextDenkeiDataType call lowers
					// it by one, which is what ends the while loops that emit
					// Key2UchiMitsumoriGokeiOnWhiteSpace rows.
					return m_DenkeiOutputTypes.Count;
				}
			}

			/// <summary>
			/// Defaultかどうか
			/// </summary>
			public bool IsDefault
			{
				// A new instance reports false here (the bool default) until Clear first runs.
				// Clear sets it true and any AddDenkeiDataType sets it false, so true means the
				// queue was reset and nothing has been queued since.
				get;
				private set;
			}

			/// <summary>
			/// 出力対象データ区分を追加します。
			/// </summary>
			/// <param name="target">対象データ区分</param>
			public void AddDenkeiDataType(DenkeiDataType target)
			{
				// Types are kept in insertion order. SetDenkeiCondition's order of checks
				// (requirement, spot, second estimate number, project) is therefore the order the
				// notes land on successive total rows.
				m_DenkeiOutputTypes.Add(target);
				IsDefault = false;
			}

			/// <summary>
			/// 次に出力する行を取得
			/// </summary>
			/// <returns>次の対象データ区分</returns>
			public DenkeiDataType GetNextDenkeiDataType()
			{
				// An empty queue yields None, which GetDenkeiText turns into an empty string.
				// Callers can therefore pull on every total row without first checking RowCount.
				if (!m_DenkeiOutputTypes.Any()) return DenkeiDataType.None;

				var nextDenkeiDataType = m_DenkeiOutputTypes.First();
				// Taking and removing the front item makes the list behave as a first-in,
				// first-out queue. One SetDenkeiCondition call adds at most four items.
				m_DenkeiOutputTypes.RemoveAt(0);

				return nextDenkeiDataType;
			}
			/// <summary>
			/// クリア
			/// </summary>
			public void Clear()
			{
				m_DenkeiOutputTypes.Clear();
				// Callers clear at each title and detail row and at the start of
				// SetDenkeiCondition, so notes queued for one set of totals are not carried into
				// the next.
				IsDefault = true;
			}
			/// <summary>
			/// The backing list for the queue. It is created with the instance and never replaced,
			/// so Clear and RemoveAt always act on the same list.
			/// </summary>
			private List<DenkeiDataType> m_DenkeiOutputTypes = new List<DenkeiDataType>();
		}

		/// <summary>伝票系出力対象のデータ区分</summary>
		private enum DenkeiDataType
		{
			/// <summary>出力しない</summary>
			None,
			/// <summary>見積要件</summary>
			MitsumoriYoken,
			/// <summary>スポット先</summary>
			Spot,
			/// <summary>見積№２</summary>
			MitsumoriNo2,
			/// <summary>ﾌﾟﾛｼﾞｪｸﾄ</summary>
			Project,
		}

		#region プロパティ

		/// <summary> 内部出力状態を取得、設定します。 </summary>
		private new OutputWorkerState DisplayViewState
		{
			// The as cast yields null rather than throwing when the base state is some other
			// OutputWorkerStateBase type.
			get { return base.DisplayViewState as OutputWorkerState; }
			set { base.DisplayViewState = value; }
		}

		#endregion プロパティ

		#region PublicMethod

		/// <summary>各分類のデフォルトの色を設定する為の情報を設定します。</summary>
		/// <returns>分類の色情報を表したテキスト</returns>
		public override string ColorItemName
		{
			// 0.罫線, 1.タイトル, 2.明細行, 3.伝票計, 4.大分類別／計, 5.中分類別／計, 6.小分類別／計, 7.期間合計, 8.マイナス値
			get { return "罫線,タイトル行,明細行,伝票計,別名／別計,毎名／毎計,,期間合計,マイナス値,,,,,,,"; }
		}

		/// <summary>
		/// メインフォームのDesignerバインド型プロパティ
		/// </summary>
		public MainForm MainForm
		{
			// Typed access to the base main form. Load uses it as the owner of the error message
			// box and then closes it.
			get { return (MainForm)base.MainForm; }
		}

		/// <summary>抽出条件画面を閉じる際の処理を行います。</summary>
		/// <returns>処理を続ける場合はTrue、中止する場合はFalse</returns>
		public override bool Closing()
		{
			// 見積見積書ではコード桁数を使用していないので、値だけ戻す
			foreach (var condition in ConditionCollection.Where(condition => condition.ProgramKey != "H250001").ToList())
			{
				// Every condition except the one keyed H250001 has its digit settings zeroed,
				// undoing what CreateConditionList copied from the first condition. ToList
				// snapshots the filtered conditions before the loop writes to them.
				condition.TorihikisakiDisplayDigits = 0;
				condition.TorihikisakiWidthDigits = 0;
				condition.SyohinMeiDisplayDigits = 0;
				condition.SyohinMeiWidthDigits = 0;
				condition.SyohinMei2DisplayDigits = 0;
				condition.KikakuKatabanDisplayDigits = 0;
			}

			// The zeroing runs before base.Closing, so whatever the base does with
			// ConditionCollection sees the reset values. The base result alone decides whether
			// closing continues.
			return base.Closing();
		}

		/// <summary>
		/// 管理モジュール固有のシステム情報を取得して、システム情報クラスに設定を行います。
		/// </summary>
		/// <returns>システム情報取得結果</returns>
		/// <remarks>（管理モジュールで処理を実装しています）</remarks>
		public override bool Load()
		{
			// The base result is kept and returned at the end, so a base failure still runs the
			// tax lookup below. Only a failed tax lookup forces false.
			bool result = base.Load();
			// Text-file output and tabular output are switched off for this report after the base
			// has loaded.
			OutputCondition.TextFileVisible = false;
			OutputCondition.TabularEnabled = false;

			// 消費税情報
			var tax = CPTAXFactory.Create();
			// An empty BETAXCondition is passed, so this code sets no filter fields on the query.
			// The resulting rows are handed to the condition dialog.
			BusinessEntityResult<List<BETAX>> taxResult = tax.Find(CallerId, new BETAXCondition());
			// On failure the form closes and Load returns false.
			if (taxResult.Status != BusinessStatus.Normal)
			{
				// Any status other than Normal is treated as failure: the error is shown over the
				// main form, the form is closed and Load returns false without initializing the
				// dialog.
				TormetoMessageBox.ShowExclamation(MainForm, taxResult.ErrorMessage, Caption);
				MainForm.Close();
				return false;
			}

			// ダイアログに消費税情報を設定
			((ConditionDialog)m_ConditionDialog).Initialize(taxResult.Target);

			// Reached only after a successful tax lookup. It returns the base's own result, which
			// may still be false.
			return result;
		}

		#endregion PublicMethod

		#region ProtectedMethod

		/// <summary>
		/// 仕様書様式ごとの抽出条件情報取得します
		/// </summary>
		/// <returns>仕様書様式ごとの抽出条件情報</returns>
		protected override BusinessEntityResult<List<BEAMC>> GetAMC()
		{
			// A new proxy is created for each call rather than kept on the controller.
			var cp = CPH2500Factory.Create();

			return cp.LoadPelrinixApp(CallerId);
		}

		/// <summary>
		/// 仕様書様式ごとのアプリケーション情報を登録する。
		/// </summary>
		/// <param name="amcList">仕様書様式ごとのアプリケーション情報</param>
		protected override void SaveAMC(List<BEAMC> amcList)
		{
			var cp = CPH2500Factory.Create();
			// The save goes through a fresh proxy, and no status from this call is examined here.
			cp.SavePelrinixApp(CallerId, amcList);
		}

		/// <summary>
		/// 仕様書様式ごとの抽出条件情報を作成します
		/// </summary>
		/// <param name="amcCollection">仕様書様式ごとのアプリケーション情報</param>
		/// <returns>仕様書様式ごとの抽出条件情報</returns>
		protected override List<BEH2500Condition> CreateConditionList(List<BEAMC> amcCollection)
		{
			// The base builds one condition per application row before this method aligns their
			// digit settings.
			List<BEH2500Condition> conditions = base.CreateConditionList(amcCollection);

			// First() throws InvalidOperationException on an empty list, so the base must return
			// at least one condition. That first condition is the source of digit settings for all
			// the others.
			BEH2500Condition mainCondition = conditions.First();
			foreach (var condition in conditions.Skip(1))
			{
				// コード桁数を他の仕様書様式と同じにする
				condition.TorihikisakiDisplayDigits = mainCondition.TorihikisakiDisplayDigits;
				// For example, if the first condition has TorihikisakiDisplayDigits 8, every later
				// condition gets 8 whatever it stored. Closing zeroes these settings again for all
				// but key H250001.
				condition.TorihikisakiWidthDigits = mainCondition.TorihikisakiWidthDigits;
				condition.SyohinMeiDisplayDigits = mainCondition.SyohinMeiDisplayDigits;
				condition.SyohinMeiWidthDigits = mainCondition.SyohinMeiWidthDigits;
				condition.SyohinMei2DisplayDigits = mainCondition.SyohinMei2DisplayDigits;
				condition.KikakuKatabanDisplayDigits = mainCondition.KikakuKatabanDisplayDigits;
			}

			return conditions;
		}

		/// <summary>
		/// 実態表示イベントを実行します
		/// 実態表示イベント内では帳票出力ボタン押下時の処理ロジックが呼ばれます
		/// </summary>
		/// <param name="context">進捗ダイアログのコンテキスト</param>
		/// <param name="workerState">出力作業の状態クラス</param>
		/// <param name="outputEngine">帳票エンジンクラス</param>
		protected override void ExecuteOutputHelper(WaitContext context, OutputWorkerStateBase workerState, OutputEngine outputEngine)
		{
			// OutputHelper is given AddEntityList as its callback, so the engine itself is the
			// document the rows go to. Any false result (a cancel, a service error or a failed
			// engine run) marks the engine cancelled.
			if (!OutputHelper(context, (OutputWorkerState)workerState, outputEngine, AddEntityList))
			{
				outputEngine.Cancel = true;
			}
		}

		/// <summary> システム情報に設定する色情報を作成します。 </summary>
		/// <returns>色情報を設定する際のキー区分コード</returns>
		/// <remarks>管理モジュール固有のシステム情報を呼び出します。（システム情報で処理を実装しています）</remarks>
		protected override List<KomokuID> GetKey1IDList()
		{
			// Choices for the first grouping key, read back elsewhere as condition.Key1. Non means
			// no grouping, and GetInvisibleTypeList then hides all three Key1 columns.
			return new List<KomokuID>()
			{
				KomokuID.Non,
				KomokuID.Zei,
				KomokuID.Tokuisaki,
				KomokuID.Syohin,
				KomokuID.SokoCd,
				KomokuID.BmnBunrui,
				KomokuID.TantosyaBunrui,
				KomokuID.BmnCd,
				KomokuID.TantosyaCd,
				KomokuID.TokuisakiBunrui1,
				KomokuID.TokuisakiBunrui2,
				KomokuID.TokuisakiBunrui3,
				KomokuID.TokuisakiBunrui4,
				KomokuID.TokuisakiBunrui5,
				KomokuID.SyohinBunrui1,
				KomokuID.SyohinBunrui2,
				KomokuID.SyohinBunrui3,
				KomokuID.SyohinBunrui4,
				KomokuID.SyohinBunrui5,
				KomokuID.NaiyoBetuYouken,
				KomokuID.Ymd,
				KomokuID.Project,
				KomokuID.Spot,
				KomokuID.Ki,
				KomokuID.UriageKubun,
			};
		}
		/// <summary> システム情報に設定できる色情報を作成します。 </summary>
		/// <returns>キー項目区分コード</returns>
		/// <remarks>管理モジュール固有のシステム情報を呼び出します。（システム情報で処理を実装しています）</remarks>
		protected override List<KomokuID> GetKey2IDList()
		{
			// Only customer and product are offered as the second key. AddEntityList and
			// GetInvisibleTypeList both branch on these two values.
			return new List<KomokuID>()
			{
				KomokuID.Tokuisaki,
				KomokuID.Syohin,
			};
		}

		/// <summary> 足きり順の設定画面に表示するコード区分を作成します。 </summary>
		/// <returns>区分id情報</returns>
		/// <remarks>管理モジュール固有のシステム情報を呼び出します。（システム情報で処理を実装しています）</remarks>
		protected override List<KomokuID> GetOutputRangeIDList()
		{
			// The same set as the Key1 choices, minus Zei and SokoCd.
			return new List<KomokuID>()
			{
				KomokuID.Non,
				KomokuID.Tokuisaki,
				KomokuID.Syohin,
				KomokuID.BmnBunrui,
				KomokuID.TantosyaBunrui,
				KomokuID.BmnCd,
				KomokuID.TantosyaCd,
				KomokuID.TokuisakiBunrui1,
				KomokuID.TokuisakiBunrui2,
				KomokuID.TokuisakiBunrui3,
				KomokuID.TokuisakiBunrui4,
				KomokuID.TokuisakiBunrui5,
				KomokuID.SyohinBunrui1,
				KomokuID.SyohinBunrui2,
				KomokuID.SyohinBunrui3,
				KomokuID.SyohinBunrui4,
				KomokuID.SyohinBunrui5,
				KomokuID.NaiyoBetuYouken,
				KomokuID.Ymd,
				KomokuID.Project,
				KomokuID.Spot,
				KomokuID.Ki,
				KomokuID.UriageKubun,
			};
		}

		/// <summary>
		/// カラム名と出力できる科目の情報を対応づけて一覧を返します。
		/// </summary>
		/// <returns>カラム名と科目の情報を対応づけた一覧</returns>
		protected override List<KomokuItem> GetKomokuColumnList()
		{
			// Column keys offered for output, one KomokuItem per column, in this fixed order. The
			// Col-prefixed names in GetInvisibleTypeList form a separate list.
			return new List<KomokuItem>()
			{
				new KomokuItem("TreeView"),
				new KomokuItem("TokuisakiKey"),
				new KomokuItem("SyohinKey"),
				new KomokuItem("Mitsumoribi"),
				new KomokuItem("MitsumoriNo"),
				new KomokuItem("Keteibi"),
				new KomokuItem("MitsumoriNo2"),
				new KomokuItem("BumonCode"),
				new KomokuItem("TantousyaCode"),
				new KomokuItem("TaniKubun"),
				new KomokuItem("SokoCode"),
				new KomokuItem("Irisu"),
				new KomokuItem("Hakosu"),
				new KomokuItem("Suryo"),
				new KomokuItem("Tani"),
				new KomokuItem("TaniKubun1Suryo"),
				new KomokuItem("TaniKubun1Tani"),
				new KomokuItem("Tanka"),
				new KomokuItem("MitsumoriKingaku_ZeikomiMark"),
				new KomokuItem("ZeiRitsu_KeigenZeiRitsuMark"),
				new KomokuItem("Syohizei"),
				new KomokuItem("HyojunKakaku"),
				new KomokuItem("Genka_ZeikomiMark"),
				new KomokuItem("GenkaZeiRitsu_KeigenZeiRitsuMark"),
				new KomokuItem("Ararieki"),
				new KomokuItem("Riekiritsu"),
				new KomokuItem("BaiTanka"),
				new KomokuItem("BaikaKingaku"),
				new KomokuItem("SyohinKomoku1"),
				new KomokuItem("SyohinKomoku2"),
				new KomokuItem("SyohinKomoku3"),
				new KomokuItem("UriageKomoku1"),
				new KomokuItem("UriageKomoku2"),
				new KomokuItem("UriageKomoku3"),
				new KomokuItem("Biko"),
				new KomokuItem("SyohinMei2"),
				new KomokuItem("Kikaku"),
				new KomokuItem("Color"),
				new KomokuItem("Size"),
			};
		}

		/// <summary>
		/// プレビュー時にThreadの受け皿になるクラスで基本的なメソッドを実装したクラスを作成の年度クラスを作成する。
		/// </summary>
		/// <param name="condition"> </param>
		/// <param name="outputCondition"> </param>
		/// <returns> </returns>
		protected override OutputWorkerStateBase CreateDisplayViewState(BEH2500Condition condition, OutputConditionEx outputCondition)
		{
			// Each run gets its own OutputWorkerState. ExecuteOutputHelper casts workerState back
			// to this type, so any other state type would throw there.
			return new OutputWorkerState(condition, outputCondition);
		}

		/// <summary> 抽出件数を調べて抽出件数を表示します。</summary>
		/// <returns>処理結果が設定されたBusinessResult派生クラス</returns>
		/// <remarks>抽出日付ロジッククラスのメソッドを呼び出します。</remarks>
		protected override BusinessResult CalculateOutput(BEH2500Condition condition)
		{
			var cp = CPH2500Factory.Create();
			// This is the same service call OutputHelper makes, returned here as a plain
			// BusinessResult.
			return cp.CalculateOutput(CallerId, condition);
		}

		/// <summary>
		/// 見積書の画面表示用データを設定する
		/// </summary>
		/// <param name="view">画面表示用のデータ</param>
		/// <param name="resultBase">出力用のデータ</param>
		/// <param name="state">値が受け渡されるThreadのパラメタ化</param>
		protected override void ReflectedViewDocument(IViewDocument view, BusinessResult resultBase, object state)
		{
			// The as cast gives null for any other result type, and result.Target would then throw
			// NullReferenceException. The caller must therefore pass the BusinessEntityResult from
			// CalculateOutput.
			var result = resultBase as BusinessEntityResult<List<BEH2500>>;
			var viewDoc = (ViewDocument)view;
			// Both lists are cleared first, so a repeated preview replaces the rows instead of
			// appending to them.
			viewDoc.AllResult.Clear();
			// AllResult keeps the rows exactly as the service returned them, while ReportResult
			// receives the filtered rows built from clones.
			viewDoc.AllResult.AddRange(result.Target);
			viewDoc.ReportResult.Clear();
			viewDoc.ReportResult.AddRange(CreateDisplayData(result.Target));
		}

		/// <summary>見積見積書（見積形式書式）出力用データを作成します。</summary>
		/// <param name="beH2500Collection">元データリスト</param>
		/// <returns>見積見積書（見積形式書式）データリスト</returns>
		public List<BEH2500> CreateDisplayData(List<BEH2500> beH2500Collection)
		{
			var cloneCollection = new List<BEH2500>();
			// GetDisplayCollection rewrites the unit, product name and Key1 name. Those edits are
			// made on the objects Clone returns rather than on the list passed in, which
			// ReflectedViewDocument also stores in AllResult.
			beH2500Collection.ForEach(entity => cloneCollection.Add(entity.Clone()));
			return GetDisplayCollection(cloneCollection);
		}

		#endregion ProtectedMethod

		#region PrivateMethod

		/// <summary>
		/// 伝票系出力対象を設定する
		/// </summary>
		/// <param name="beH2500">対象データ</param>
		/// <param name="denkeiCondition">伝票系出力条件</param>
		/// <param name="isPrint">印刷かどうか</param>
		private void SetDenkeiCondition(BEH2500 beH2500, DenkeiCondition denkeiCondition, bool isPrint)
		{
			// A null queue is tolerated and simply leaves nothing to do.
			if (denkeiCondition == null)
			{
				return;
			}

			// Clearing sets IsDefault to true. If no check below adds a type, it stays true, and
			// the next total row calls this method again with that row's data.
			denkeiCondition.Clear();

			// Under the product print type no notes are queued. Every GetNextDenkeiDataType then
			// returns None and the note fields come out empty.
			if (CurrentCondition.InjiTypeSyohin)
			{
				return;
			}

			// Example: IsYoken true, AitesakiId 5 with TokuisakiMei1 set, IsMitNo2 false, and
			// IsProject true with a non-empty ProCode. The queue becomes requirement, spot,
			// project, so three successive total rows receive those three notes in that order.
			if (CurrentCondition.IsYoken)
			{
				denkeiCondition.AddDenkeiDataType(DenkeiDataType.MitsumoriYoken);
			}
			// A spot note needs both a nonzero AitesakiId and at least one non-empty customer
			// name. A zero id skips the note whatever the names hold.
			if (beH2500.AitesakiId != 0)
			{
				if (!PelrinixStringTool.IsNullOrEmpty(beH2500.TokuisakiMei1) || !PelrinixStringTool.IsNullOrEmpty(beH2500.TokuisakiMei2))
				{
					denkeiCondition.AddDenkeiDataType(DenkeiDataType.Spot);
				}
			}
			// The second estimate number is queued only when isPrint is true. GetDisplayCollection
			// always passes false, so this note appears in printed output but never in the
			// on-screen list.
			if (CurrentCondition.IsMitNo2 && beH2500.DenpyoNo2 != "" && isPrint)
			{
				denkeiCondition.AddDenkeiDataType(DenkeiDataType.MitsumoriNo2);
			}
			// The project note is queued when the condition asks for projects and ProCode differs
			// from string.Empty.
			if (CurrentCondition.IsProject && beH2500.ProCode != string.Empty)
			{
				denkeiCondition.AddDenkeiDataType(DenkeiDataType.Project);
			}
		}

		/// <summary>
		/// データ区分ごとに判断を行い出力データリストを作成します。
		/// </summary>
		/// <param name="targetCollection">元となるデータリスト</param>
		/// <returns>対象となるデータリスト</returns>
		private List<BEH2500> GetDisplayCollection(List<BEH2500> targetCollection)
		{
			// 中分類計行の名称を明細行の名称に設定する
			var key1Mei1Collection = targetCollection
				.Where(entity => entity.DataKubun == BEH2500.DataKubunType.Key1UchiMitsumoriGokeiTotal)
				.ToDictionary(entity => entity.Key1Code, entity => entity.Key1Mei1);
			// Building the name lookup before the loop lets a detail row pick up its Key1 total's
			// name wherever that total row sits in the list. ToDictionary throws ArgumentException
			// if two such total rows share a Key1Code.
			List<BEH2500> resultCollection = new List<BEH2500>();
			// One queue serves the whole list. Title and detail rows reset it, and the first
			// eligible total row after them refills it from that row's own data.
			var denkeiCondition = new DenkeiCondition();
			targetCollection.ForEach(beH2500 =>
			{
				switch (beH2500.DataKubun)
				{
					case BEH2500.DataKubunType.MitsumoriDataTitle:
						// Title rows are always kept, and the reset stops notes from earlier
						// totals being applied to later ones.
						denkeiCondition.Clear();
						resultCollection.Add(beH2500);
						break;
					case BEH2500.DataKubunType.MitsumoriDataDetail:
						// Each detail row resets the queue, so a run of totals that follows
						// details starts from fresh notes.
						denkeiCondition.Clear();
						// 値引き行
						if (beH2500.MasterKubun == MasterType.Nebiki && beH2500.Suryo != 0)
						{
							// A discount row with nonzero quantity gets the fixed discount unit.
							// With zero quantity the unit is left as received, whereas
							// AddEntityList blanks it in that case.
							beH2500.Tani = DISCOUNT_TANI;
						}

						string mei;
						// A detail row takes the name from the Key1 total with the same Key1Code.
						// With no match, the row keeps its own Key1Mei1.
						if (key1Mei1Collection.TryGetValue(beH2500.Key1Code, out mei))
						{
							beH2500.Key1Mei1 = mei;
						}

						resultCollection.Add(beH2500);
						break;
					case BEH2500.DataKubunType.Key2UchiMitsumoriGokeiTotal:
					case BEH2500.DataKubunType.Key1UchiMitsumoriGokeiTotal:
					case BEH2500.DataKubunType.TotalGokei:
						// Group and grand totals are kept only when totals are on. The tax-rate
						// and tax variants below add IsZeiRitsu, IsZeiRitsuBetsuUchiwake and IsZei
						// as further gates, so TotalZeiRitsuShohizei needs all three.
						if (CurrentCondition.IsGokei)
						{
							resultCollection.Add(beH2500);
						}
						break;
					case BEH2500.DataKubunType.Key2UchiMitsumoriZeiRitsuTotal:
					case BEH2500.DataKubunType.Key1UchiMitsumoriZeiRitsuTotal:
					case BEH2500.DataKubunType.TotalZeiRitsu:
						if (CurrentCondition.IsZeiRitsu && CurrentCondition.IsZeiRitsuBetsuUchiwake)
						{
							resultCollection.Add(beH2500);
						}
						break;
					case BEH2500.DataKubunType.Key2UchiMitsumoriGokeiTotalShohizei:
					case BEH2500.DataKubunType.Key1UchiMitsumoriGokeiTotalShohizei:
					case BEH2500.DataKubunType.TotalGokeiShohizei:
						if (CurrentCondition.IsGokei && CurrentCondition.IsZei)
						{
							resultCollection.Add(beH2500);
						}
						break;
					case BEH2500.DataKubunType.Key2UchiMitsumoriZeiRitsuTotalShohizei:
					case BEH2500.DataKubunType.Key1UchiMitsumoriZeiRitsuTotalShohizei:
					case BEH2500.DataKubunType.TotalZeiRitsuShohizei:
						if (CurrentCondition.IsZeiRitsu && CurrentCondition.IsZeiRitsuBetsuUchiwake && CurrentCondition.IsZei)
						{
							resultCollection.Add(beH2500);
						}
						break;
					case BEH2500.DataKubunType.Key2UchiMitsumoriGokei:
						// Only the first Gokei or ZeiRitsu row after a reset refills the queue;
						// later rows keep draining it. The refill also runs when IsGokei is off,
						// and the notes then stay queued for the rows that follow.
						if (denkeiCondition.IsDefault)
						{
							SetDenkeiCondition(beH2500, denkeiCondition, false);
						}
						if (CurrentCondition.IsGokei)
						{
							// The note is written into SyohinMei, replacing the product name on
							// this total row.
							beH2500.SyohinMei = GetDenkeiText(denkeiCondition.GetNextDenkeiDataType(), beH2500, false);
							resultCollection.Add(beH2500);
						}
						break;
					case BEH2500.DataKubunType.Key2UchiMitsumoriGokeiShohizei:
						if (CurrentCondition.IsGokei && CurrentCondition.IsZei)
						{
							// This takes the next queued note without any refill. When nothing
							// remains, SyohinMei becomes empty.
							beH2500.SyohinMei = GetDenkeiText(denkeiCondition.GetNextDenkeiDataType(), beH2500, false);
							resultCollection.Add(beH2500);
						}
						break;
					case BEH2500.DataKubunType.Key2UchiMitsumoriGokeiOnWhiteSpace:
						// Each remaining note becomes its own new row carrying only Key1Code,
						// HeaderId, the kind and the note; the source row itself is never added.
						// Two queued notes produce two rows. A queue that was reset and never
						// refilled produces none.
						while (denkeiCondition.RowCount > 0)
						{
							resultCollection.Add(new BEH2500()
							{
								Key1Code = beH2500.Key1Code,
								HeaderId = beH2500.HeaderId,
								DataKubun = BEH2500.DataKubunType.Key2UchiMitsumoriGokeiOnWhiteSpace,
								SyohinMei = GetDenkeiText(denkeiCondition.GetNextDenkeiDataType(), beH2500, false),
							});
						}
						break;
					case BEH2500.DataKubunType.Key2UchiMitsumoriZeiRitsu:
						if (denkeiCondition.IsDefault)
						{
							// This refill rule matches the Key2UchiMitsumoriGokei case, with
							// tax-rate breakdown as the gate for keeping the row instead of
							// IsGokei.
							SetDenkeiCondition(beH2500, denkeiCondition, false);
						}
						if (CurrentCondition.IsZeiRitsu && CurrentCondition.IsZeiRitsuBetsuUchiwake)
						{
							beH2500.SyohinMei = GetDenkeiText(denkeiCondition.GetNextDenkeiDataType(), beH2500, false);
							resultCollection.Add(beH2500);
						}
						break;
					case BEH2500.DataKubunType.Key2UchiMitsumoriZeiRitsuShohizei:
						if (CurrentCondition.IsZeiRitsu && CurrentCondition.IsZeiRitsuBetsuUchiwake && CurrentCondition.IsZei)
						{
							beH2500.SyohinMei = GetDenkeiText(denkeiCondition.GetNextDenkeiDataType(), beH2500, false);
							resultCollection.Add(beH2500);
						}
						break;
					// Kinds not listed, such as MitsumoriDenpyoGokei, are dropped from the screen
					// list. AddEntityList does output MitsumoriDenpyoGokei rows.
					default:
						break;
				}
			});
			return resultCollection;
		}

		/// <summary>
		/// 伝票系の備考の文字列を返します
		/// </summary>
		/// <param name="type">伝票系出力対象データ区分</param>
		/// <param name="beH2500">対象データ</param>
		/// <param name="forPrint">印刷かどうか</param>
		/// <returns>見積形式書式帳票で印刷、表示用の備考の文字列</returns>
		private string GetDenkeiText(DenkeiDataType type, BEH2500 beH2500, bool forPrint)
		{
			string result = string.Empty;
			string title = string.Empty;
			string value = string.Empty;
			switch (type)
			{
				case DenkeiDataType.None:
					// None returns an empty string with no separator, so an empty queue leaves the
					// field blank.
					return string.Empty;
				case DenkeiDataType.MitsumoriYoken:
					title = "要件";
					value = beH2500.MitsumoriYoken;
					break;
				case DenkeiDataType.Spot:
					title = "スポ";
					// Both customer names are joined with a space even when one of them is empty.
					value = beH2500.TokuisakiMei1 + " " + beH2500.TokuisakiMei2;
					break;
				case DenkeiDataType.MitsumoriNo2:
					// Titles for the second estimate number and the project come from SysInfo
					// names cut by GetStartSubString(4). The other two titles are fixed text.
					title = SysInfo.MitsumoriNo2Mei.GetStartSubString(4);
					value = beH2500.DenpyoNo2;
					break;
				case DenkeiDataType.Project:
					title = SysInfo.ProjectMei.GetStartSubString(4);
					value = KomokuEdit.EditCode(KomokuID.Project, SysInfo, beH2500.ProCode, beH2500.ProMei);
					break;
			}

			// Every other type yields the title, a colon and the value, in that order.
			result = title + ":" + value;
			return result;
		}

		/// <summary>消費税を帳票表示用に編集した文字列を取得する</summary>
		/// <param name="h2500">見積見積書の見積データ</param>
		/// <returns>消費税を帳票表示用に編集した文字列</returns>
		public string GetShohizeiDisplayText(BEH2500 h2500)
		{
			string result = string.Empty;
			// GetShohizei returns null when no amount applies: text rows, zero-rate details,
			// totals with no calculation method, and tax-line rows outside per-line calculation.
			decimal? zei = GetShohizei(h2500, CurrentCondition);
			if (zei == null)
			{
				// A null on any of the eight tax-line kinds shows blank, while a null on any other
				// row shows the non-taxable label. A zero-rate detail therefore reads as
				// non-taxable, but an unused tax line stays empty.
				if (h2500.DataKubun == BEH2500.DataKubunType.Key2UchiMitsumoriGokeiShohizei ||
					 h2500.DataKubun == BEH2500.DataKubunType.Key2UchiMitsumoriZeiRitsuShohizei ||
					 h2500.DataKubun == BEH2500.DataKubunType.Key1UchiMitsumoriGokeiTotalShohizei ||
					 h2500.DataKubun == BEH2500.DataKubunType.Key1UchiMitsumoriZeiRitsuTotalShohizei ||
					 h2500.DataKubun == BEH2500.DataKubunType.Key2UchiMitsumoriGokeiTotalShohizei ||
					 h2500.DataKubun == BEH2500.DataKubunType.Key2UchiMitsumoriZeiRitsuTotalShohizei ||
					 h2500.DataKubun == BEH2500.DataKubunType.TotalGokeiShohizei ||
					 h2500.DataKubun == BEH2500.DataKubunType.TotalZeiRitsuShohizei)
				{
					result = string.Empty;
				}
				else
				{
					result = NO_TAX;
				}
			}
			else
			{
				// A real amount is formatted for screen display (forPrint false) and bracketed by
				// GetShohizeiText's rule.
				result = GetShohizeiText(h2500, zei.Value, false);
			}

			return result;
		}

		/// <summary>消費税を行複写用に編集した文字列を取得する</summary>
		/// <param name="h2500">見積見積書の見積データ</param>
		/// <returns>消費税を行複写用に編集した文字列</returns>
		public string GetShohizeiRowCopyText(BEH2500 h2500)
		{
			string result = string.Empty;
			// Null handling is the same as in GetShohizeiDisplayText; only the formatting of a
			// real amount differs.
			decimal? zei = GetShohizei(h2500, CurrentCondition);
			// 消費税金額はnullで設定されているので消費税計算対象外ならNULLで設定する
			if (zei == null)
			{
				if (h2500.DataKubun == BEH2500.DataKubunType.Key2UchiMitsumoriGokeiShohizei ||
					 h2500.DataKubun == BEH2500.DataKubunType.Key2UchiMitsumoriZeiRitsuShohizei ||
					 h2500.DataKubun == BEH2500.DataKubunType.Key1UchiMitsumoriGokeiTotalShohizei ||
					 h2500.DataKubun == BEH2500.DataKubunType.Key1UchiMitsumoriZeiRitsuTotalShohizei ||
					 h2500.DataKubun == BEH2500.DataKubunType.Key2UchiMitsumoriGokeiTotalShohizei ||
					 h2500.DataKubun == BEH2500.DataKubunType.Key2UchiMitsumoriZeiRitsuTotalShohizei ||
					 h2500.DataKubun == BEH2500.DataKubunType.TotalGokeiShohizei ||
					 h2500.DataKubun == BEH2500.DataKubunType.TotalZeiRitsuShohizei)
				{
					result = string.Empty;
				}
				else
				{
					result = NO_TAX;
				}
			}
			else
			{
				// The amount is right-aligned to 15 characters, so a 5-character value string gets
				// 10 leading spaces inside the brackets.
				string zeiStr = ClTool.GetCopyValueString(zei.Value, Digit.K0).PadLeft(15);
				TaxType type = h2500.ZeikomiKubun;
				// 消費税計算方法が【明細】かつ、伝票系の消費税行, 消費税計行の場合は明細行と同じく税抜き行の扱いになるため、()で囲う
				if (h2500.ZeiCalcOutput == ZeiCalcOutputType.ShohizeiCalculateOnDenpyo ||
					(h2500.ZeiCalcOutput == ZeiCalcOutputType.ShohizeiCalculateOnMeisai && 
					(h2500.DataKubun == BEH2500.DataKubunType.Key2UchiMitsumoriGokeiShohizei ||
					 h2500.DataKubun == BEH2500.DataKubunType.Key2UchiMitsumoriZeiRitsuShohizei ||
					 h2500.DataKubun == BEH2500.DataKubunType.Key1UchiMitsumoriGokeiTotalShohizei ||
					 h2500.DataKubun == BEH2500.DataKubunType.Key1UchiMitsumoriZeiRitsuTotalShohizei ||
					 h2500.DataKubun == BEH2500.DataKubunType.Key2UchiMitsumoriGokeiTotalShohizei ||
					 h2500.DataKubun == BEH2500.DataKubunType.Key2UchiMitsumoriZeiRitsuTotalShohizei ||
					 h2500.DataKubun == BEH2500.DataKubunType.TotalGokeiShohizei ||
					 h2500.DataKubun == BEH2500.DataKubunType.TotalZeiRitsuShohizei)))
				{
					// Forcing Soto selects parentheses below. Voucher-level calculation always
					// takes this path, whatever ZeikomiKubun says, and any row whose kind stays
					// other than Soto gets angle brackets.
					type = TaxType.Soto;
				}

				if (type == TaxType.Soto)
				{
					result = "(" + zeiStr + ")";
				}
				else
				{
					result = "<" + zeiStr + ">";
				}
			}

			return result;
		}

		/// <summary>消費税を帳票出力用に編集した文字列を取得する</summary>
		/// <param name="outputEntity">見積見積書の帳票用データ</param>
		/// <param name="condition">見積書の抽出条件情報</param>
		/// <returns>消費税を行複写用に編集した文字列</returns>
		public string GetShohizeiPrintText(H2500OutputEntity outputEntity, BEH2500Condition condition)
		{
			var result = string.Empty;
			// Unlike the other two text methods, this one also stores the amount on
			// outputEntity.Syohizei, so the entity carries the computed amount (or null) alongside
			// the returned text.
			outputEntity.Syohizei = GetShohizei(outputEntity, condition);
			if (outputEntity.Syohizei == null)
			{
				if (outputEntity.DataKubun == BEH2500.DataKubunType.Key2UchiMitsumoriGokeiShohizei ||
					 outputEntity.DataKubun == BEH2500.DataKubunType.Key2UchiMitsumoriZeiRitsuShohizei ||
					 outputEntity.DataKubun == BEH2500.DataKubunType.Key1UchiMitsumoriGokeiTotalShohizei ||
					 outputEntity.DataKubun == BEH2500.DataKubunType.Key1UchiMitsumoriZeiRitsuTotalShohizei ||
					 outputEntity.DataKubun == BEH2500.DataKubunType.Key2UchiMitsumoriGokeiTotalShohizei ||
					 outputEntity.DataKubun == BEH2500.DataKubunType.Key2UchiMitsumoriZeiRitsuTotalShohizei ||
					 outputEntity.DataKubun == BEH2500.DataKubunType.TotalGokeiShohizei ||
					 outputEntity.DataKubun == BEH2500.DataKubunType.TotalZeiRitsuShohizei)
				{
					result = string.Empty;
				}
				else
				{
					result = NO_TAX;
				}
			}
			else
			{
				// The amount is formatted for print (forPrint true) and bracketed by the same rule
				// as the screen text.
				result = GetShohizeiText(outputEntity, outputEntity.Syohizei.Value, true);
			}

			return result;
		}

		/// <summary>見積見積書の見積データ、見積見積書の印刷条件情報から消費税金額を算出する</summary>
		/// <param name="h2500">見見積見積書の見積データ</param>
		/// <param name="condition">見見積見積書の印刷条件情報</param>
		/// <returns>見積データと印刷条件情報から算出した消費税金額</returns>
		private decimal? GetShohizei(BEH2500 h2500, BEH2500Condition condition)
		{
			decimal? result = null;
			// Text master rows never carry tax, whatever their kind.
			if (h2500.MasterKubun == MasterType.Text)
			{
				return result;
			}
			switch (h2500.DataKubun)
			{
				case BEH2500.DataKubunType.MitsumoriDataDetail:
					// A zero rate leaves the result null, which callers show as non-taxable on
					// detail rows.
					if (h2500.ZeiRitsu != 0)
					{
						// Tax-exclusive details use the external tax amount, and every other
						// inclusion kind uses the internal amount.
						if (h2500.ZeikomiKubun == TaxType.Zeinuki)
						{
							result = h2500.SotoZeigaku;
						}
						else
						{
							result = h2500.UchiZeigaku;
						}
					}
					break;
				case BEH2500.DataKubunType.Key2UchiMitsumoriGokei:
				case BEH2500.DataKubunType.Key2UchiMitsumoriZeiRitsu:
				case BEH2500.DataKubunType.Key2UchiMitsumoriGokeiTotal:
				case BEH2500.DataKubunType.Key2UchiMitsumoriZeiRitsuTotal:
				case BEH2500.DataKubunType.Key1UchiMitsumoriGokeiTotal:
				case BEH2500.DataKubunType.Key1UchiMitsumoriZeiRitsuTotal:
				case BEH2500.DataKubunType.TotalGokei:
				case BEH2500.DataKubunType.TotalZeiRitsu:
					// Totals with no calculation method stay null. Voucher-level calculation reads
					// the Uchi fields and any other method the Soto fields, with CanUseDenkei
					// choosing the Gokei totals over per-row amounts; per-line calculation with
					// CanUseDenkei therefore returns SotoZeiGokei.
					if (h2500.ZeiCalcOutput != ZeiCalcOutputType.None)
					{
						if (h2500.ZeiCalcOutput == ZeiCalcOutputType.ShohizeiCalculateOnDenpyo)
						{
							if (condition.CanUseDenkei)
							{
								result = h2500.UchiZeiGokei;
							}
							else
							{
								result = h2500.UchiZeigaku;
							}
						}
						else
						{
							if (condition.CanUseDenkei)
							{
								result = h2500.SotoZeiGokei;
							}
							else
							{
								result = h2500.SotoZeigaku;
							}
						}
					}
					break;
				case BEH2500.DataKubunType.Key2UchiMitsumoriGokeiShohizei:
				case BEH2500.DataKubunType.Key2UchiMitsumoriZeiRitsuShohizei:
				case BEH2500.DataKubunType.Key2UchiMitsumoriGokeiTotalShohizei:
				case BEH2500.DataKubunType.Key2UchiMitsumoriZeiRitsuTotalShohizei:
				case BEH2500.DataKubunType.Key1UchiMitsumoriGokeiTotalShohizei:
				case BEH2500.DataKubunType.Key1UchiMitsumoriZeiRitsuTotalShohizei:
				case BEH2500.DataKubunType.TotalGokeiShohizei:
				case BEH2500.DataKubunType.TotalZeiRitsuShohizei:
					// 消費税計算方法：【明細】消費税行と伝票系の消費税行のときは消費税金額欄に値を出力する
					if (h2500.ZeiCalcOutput == ZeiCalcOutputType.ShohizeiCalculateOnMeisai)
					{
						// Tax-line rows carry an amount only under per-line calculation, with
						// CanUseDenkei again picking UchiZeiGokei over UchiZeigaku. Any other
						// method leaves the result null.
						if (condition.CanUseDenkei)
						{
							result = h2500.UchiZeiGokei;
						}
						else
						{
							result = h2500.UchiZeigaku;
						}
					}
					break;
				default:
					break;
			}

			return result;
		}

		/// <summary>消費税の表示用文字列を取得する</summary>
		/// <param name="h2500">見積見積書の見積データ</param>
		/// <param name="zei">消費税金額</param>
		/// <param name="forPrint">印刷か</param>
		/// <returns>消費税の表示用文字列</returns>
		private string GetShohizeiText(BEH2500 h2500, decimal zei, bool forPrint)
		{
			string result = string.Empty;
			string zeiStr = string.Empty;
			// Print output is formatted with UsingData and screen output with
			// ClTool.GetDisplayString, both at Digit.K0 with the same edit type.
			if (forPrint)
			{
				zeiStr = zei.UsingData(Digit.K0, NumericEditType.Zero_InputLimit);
			}
			else
			{
				zeiStr = ClTool.GetDisplayString(zei, Digit.K0, NumericEditType.Zero_InputLimit);
			}

			TaxType type = h2500.ZeikomiKubun;
			// 消費税計算方法【明細】かつ消費税行、消費税計行の場合またはﾁｪｯｸなしかつ消費税行の場合
			if (h2500.ZeiCalcOutput == ZeiCalcOutputType.ShohizeiCalculateOnDenpyo ||
				(h2500.ZeiCalcOutput == ZeiCalcOutputType.ShohizeiCalculateOnMeisai && 
				(h2500.DataKubun == BEH2500.DataKubunType.Key2UchiMitsumoriGokeiShohizei ||
				 h2500.DataKubun == BEH2500.DataKubunType.Key2UchiMitsumoriZeiRitsuShohizei ||
				 h2500.DataKubun == BEH2500.DataKubunType.Key1UchiMitsumoriGokeiTotalShohizei ||
				 h2500.DataKubun == BEH2500.DataKubunType.Key1UchiMitsumoriZeiRitsuTotalShohizei ||
				 h2500.DataKubun == BEH2500.DataKubunType.Key2UchiMitsumoriGokeiTotalShohizei ||
				 h2500.DataKubun == BEH2500.DataKubunType.Key2UchiMitsumoriZeiRitsuTotalShohizei ||
				 h2500.DataKubun == BEH2500.DataKubunType.TotalGokeiShohizei ||
				 h2500.DataKubun == BEH2500.DataKubunType.TotalZeiRitsuShohizei)))
			{
				type = TaxType.Soto;
			}

			// The formatted amount is wrapped in parentheses when the effective kind is Soto and
			// in angle brackets otherwise.
			if (type == TaxType.Soto)
			{
				result = "(" + zeiStr + ")";
			}
			else
			{
				result = "<" + zeiStr + ">";
			}

			return result;
		}

		/// <summary>見積見積書の見積データ、見積見積書の印刷条件情報から税率を算出する</summary>
		/// <param name="source">見見積見積書の見積データ</param>
		/// <returns>消費税金額</returns>
		public string GetZeiRitsuDisplayText(BEH2500 source)
		{
			decimal zeiRitsu = source.ZeiRitsu;	// 税率
			TaxKind zeiSyubetsu = source.UriageZeiSyubetsu; // 消税種別(2:軽税、それ以外は通常)

			// Details show a rate only when it is nonzero. A zero-rate detail gets an empty string
			// here, even though its tax column reads as non-taxable.
			if ((source.DataKubun == BEH2500.DataKubunType.MitsumoriDataDetail) && zeiRitsu != 0)
			{
				// The rate text combines the rate, the row's tax kind and SysInfo's reduced-rate
				// mark.
				return KomokuEdit.EditZeiSyubetsuWithoutPercent(zeiRitsu, zeiSyubetsu, SysInfo.KeigenZeiritsuMark);
			}
			else if ((source.DataKubun == BEH2500.DataKubunType.Key2UchiMitsumoriZeiRitsu) ||
			         (source.DataKubun == BEH2500.DataKubunType.Key2UchiMitsumoriZeiRitsuTotal) ||
			         (source.DataKubun == BEH2500.DataKubunType.Key1UchiMitsumoriZeiRitsuTotal) ||
			         (source.DataKubun == BEH2500.DataKubunType.TotalZeiRitsu))
			{
				if (zeiRitsu != 0)
				{
					return KomokuEdit.EditZeiSyubetsuWithoutPercent(zeiRitsu, zeiSyubetsu, SysInfo.KeigenZeiritsuMark);
				}
				else
				{
					// A zero rate on a tax-rate total reads as non-taxable only when a calculation
					// method is set. With None, it falls through to an empty string.
					if (source.ZeiCalcOutput != ZeiCalcOutputType.None)
					{
						return NO_TAX;
					}
				}
			}

			return string.Empty;
		}

		/// <summary>見積見積書の見積データ、見積見積書の印刷条件情報から税率を算出する</summary>
		/// <param name="source">見見積見積書の見積データ</param>
		/// <returns>消費税金額</returns>
		private string GetZeiRitsuPrintText(BEH2500 source)
		{
			// This is the print counterpart of GetZeiRitsuDisplayText, with the same row kinds and
			// zero-rate handling. The rate is formatted as a plain number at Digit.K0, with no tax
			// kind or reduced-rate mark.
			if ((source.DataKubun == BEH2500.DataKubunType.MitsumoriDataDetail) && source.ZeiRitsu != 0)
			{
				return ClTool.GetDisplayString(source.ZeiRitsu, Digit.K0, NumericEditType.Default_y);
			}
			if ((source.DataKubun == BEH2500.DataKubunType.Key2UchiMitsumoriZeiRitsu) ||
			    (source.DataKubun == BEH2500.DataKubunType.Key2UchiMitsumoriZeiRitsuTotal) ||
			    (source.DataKubun == BEH2500.DataKubunType.Key1UchiMitsumoriZeiRitsuTotal) ||
			    (source.DataKubun == BEH2500.DataKubunType.TotalZeiRitsu))
			{
				if (source.ZeiRitsu != 0)
				{
					return ClTool.GetDisplayString(source.ZeiRitsu, Digit.K0, NumericEditType.Default_y);
				}
				else
				{
					if (source.ZeiCalcOutput != ZeiCalcOutputType.None)
					{
						return NO_TAX;
					}
				}
			}

			return string.Empty;
		}

		/// <summary>
		/// 見積見積書の見積データから見積マークを作成します
		/// </summary>
		/// <param name="pledgeType">決定区分</param>
		/// <returns>見積データから分岐した見積マーク</returns>
		public string GetKeteiMark(PledgeType pledgeType)
		{
			switch (pledgeType)
			{
				case PledgeType.Ari:
					return "○";
				case PledgeType.Nashi:
					return "×";
				default:
					// Any other decision value yields two spaces rather than an empty string.
					return "  ";
			}
		}

		#endregion PrivateMethod

		/// <summary>帳票データクラスを作成します・</summary>
		/// <param name="OutputCondition">帳票データクラス生成</param>
		/// <returns>帳票データクラス</returns>
		protected override OutputDocument GetOutputDocument(OutputConditionEx OutputCondition)
		{
			// GetOutputDesignLayout and GetOutputDesignLayoutExcel choose on the same flag, so the
			// document class and its layouts always belong to the same variant.
			if (CurrentCondition.InjiTypeSyohin)
			{
				return new ReportOutputDocumentSyohin();
			}
			else
			{
				return new ReportOutputDocumentTokui();
			}
		}

		/// <summary>見積データを取得して帳票出力を行います</summary>
		/// <typeparam name="T">出力先の型</typeparam>
		/// <param name="context">進捗ダイアログのコンテキスト</param>
		/// <param name="state">出力状態クラス</param>
		/// <param name="document">出力先</param>
		/// <param name="addH2500List">出力先にデータを追加する処理</param>
		/// <returns>正常に終了した場合はTrue</returns>
		private bool OutputHelper<T>(WaitContext context, OutputWorkerState state, T document, Func<T, List<BEH2500>, bool> addH2500List)
		{
			bool result = false;
			BEH2500Condition condition = state.Condition;
			// Cancellation is checked before the service call, right after it, and once more after
			// the rows are added, so a cancel at any of these points returns false.
			if (context.Cancel)
			{
				return result;
			}

			var cp = CPH2500Factory.Create();
			// This is the same proxy call CalculateOutput makes, run here for the state's
			// condition to obtain the rows themselves.
			BusinessEntityResult<List<BEH2500>> entityResult = cp.CalculateOutput(CallerId, condition);
			if (context.Cancel)
			{
				return result;
			}

			if (entityResult.Status == BusinessStatus.Normal)
			{
				// The callback receives the full row list. AddEntityList returns false when the
				// engine run is not Normal, and that ends this method with false.
				if (!addH2500List(document, entityResult.Target))
				{
					return result;
				}
			}
			else if (entityResult.Status == BusinessStatus.Error)
			{
				// An error result is kept on the state as ErrorInfo before returning false.
				state.ErrorInfo = entityResult;
				return result;
			}

			// Any status other than Normal or Error adds no rows, yet still reaches this final
			// check and can return true.
			if (context.Cancel)
			{
				return result;
			}

			result = true;
			return result;
		}

		/// <summary>帳票エンジンに帳票データを追加を行います</summary>
		/// <param name="engine">帳票エンジン</param>
		/// <param name="addList">追加対象</param>
		/// <returns>帳票データクラス生成</returns>
		private bool AddEntityList(OutputEngine engine, List<BEH2500> addList)
		{
			List<H2500OutputEntity> outputTarget = new List<H2500OutputEntity>();
			// The header is cast to the condition list, and its first entry drives all formatting
			// below. An empty header list makes the index throw ArgumentOutOfRangeException.
			var condition = ((List<BEH2500Condition>)engine.Document.Header)[0];
			// These leading spaces go before the second customer name on non-Excel output,
			// TokuisakiKeta + 2 + 4 characters in total; a TokuisakiKeta of 6 gives 12 spaces.
			string blank = string.Empty.PadLeft(SysInfo.TokuisakiKeta + 2 + 4);
			bool isExcel = engine.DocumentHeader.OutputType == OutputType.Excel;

			// A null list skips conversion, but the empty document is still executed below and its
			// status returned.
			if (addList != null)
			{
				// EXCELのコード別の出力の場合はタイトル行、伝票系の行、消費税行は出力しない
				if (isExcel)
				{
					// For Excel, title rows, Key2UchiMitsumoriGokeiOnWhiteSpace rows and all eight
					// tax-line kinds are removed from the caller's own list before conversion, so
					// the switch below never sees them.
					addList.RemoveAll(h2500 =>
						h2500.DataKubun == BEH2500.DataKubunType.MitsumoriDataTitle ||
						h2500.DataKubun == BEH2500.DataKubunType.Key2UchiMitsumoriZeiRitsuShohizei ||
						h2500.DataKubun == BEH2500.DataKubunType.Key2UchiMitsumoriGokeiShohizei ||
						h2500.DataKubun == BEH2500.DataKubunType.Key2UchiMitsumoriGokeiOnWhiteSpace ||
						h2500.DataKubun == BEH2500.DataKubunType.Key1UchiMitsumoriZeiRitsuTotalShohizei ||
						h2500.DataKubun == BEH2500.DataKubunType.Key1UchiMitsumoriGokeiTotalShohizei ||
						h2500.DataKubun == BEH2500.DataKubunType.Key2UchiMitsumoriZeiRitsuTotalShohizei ||
						h2500.DataKubun == BEH2500.DataKubunType.Key2UchiMitsumoriGokeiTotalShohizei ||
						h2500.DataKubun == BEH2500.DataKubunType.TotalZeiRitsuShohizei || 
						h2500.DataKubun == BEH2500.DataKubunType.TotalGokeiShohizei);
				}

				// The note queue and the flag span the whole list. The flag records whether a
				// tax-rate total has been output since the last detail row.
				var denkeiCondition = new DenkeiCondition();
				var isOutputDenpyoTotalUchiwake = false; 
				addList.ForEach(h2500 =>
				{
					// Each source row is wrapped in a new output entity, and every edit below goes
					// to that wrapper.
					var convert = new H2500OutputEntity(h2500);
					switch (convert.DataKubun)
					{
						case BEH2500.DataKubunType.MitsumoriDataTitle:
							denkeiCondition.Clear();
							// Title rows get the second key's code and names, formatted by
							// KomokuEdit, behind a leading square mark.
							convert.Key2Title = "■" + KomokuEdit.EditCode(condition.Key2, SysInfo, convert.Key2Code, convert.Key2Mei1, convert.Key2Mei2);
							outputTarget.Add(convert);
							break;
						case BEH2500.DataKubunType.MitsumoriDataDetail:
							denkeiCondition.Clear();
							if (convert.MasterKubun == MasterType.Nebiki)
							{
								// 値引行の場合は単位が％レスになる
								if (convert.Suryo != 0)
								{
									// Discount rows with a nonzero quantity show the discount
									// unit; a zero quantity blanks the unit entirely.
									convert.Tani = DISCOUNT_TANI;
								}
                                else
                                {
                                    convert.Tani = string.Empty;
                                }
							}

							// The decision mark is set only when a decision date is present. A
							// zero Keteibi leaves Mark as the wrapper created it.
							if (convert.Keteibi != 0)
							{
								convert.Mark = GetKeteiMark(h2500.KeteiMark);
							}

							// The third key shows customer data under product grouping and product
							// data otherwise. Non-Excel output formats the customer code into the
							// name, while Excel keeps the plain names.
							if (condition.Key2 == KomokuID.Syohin)
							{
								convert.Key3Code = convert.TokuisakiCode;
								if (isExcel)
								{
									convert.Key3Mei1 = convert.TokuisakiMei1;
									convert.Key3Mei2 = convert.TokuisakiMei2;
								}
								else
								{
									convert.Key3Mei1 = KomokuEdit.EditCode(KomokuID.Tokuisaki, SysInfo, convert.TokuisakiCode, convert.TokuisakiMei1);
									convert.Key3Mei2 = blank + convert.TokuisakiMei2;
								}
							}
							else
							{
								convert.Key3Code = convert.SyohinCode;
								// The product code is folded into the name only for non-Excel
								// output with IsScd on.
								if (!(isExcel) && condition.IsScd)
								{
									convert.Key3Mei1 = KomokuEdit.EditCode(KomokuID.Syohin, SysInfo, convert.SyohinCode, convert.SyohinMei);
								}
								else
								{
									convert.Key3Mei1 = convert.SyohinMei;
								}
								convert.Key3Mei2 = string.Empty;
							}
							// Kikaku, color and size are combined into one field by KomokuEdit.
							convert.Kikaku_Color_Size = KomokuEdit.EditKikakuColorSize(convert.KikakuKataban, convert.Color, convert.Size);
							outputTarget.Add(convert);
							// 次の伝票合計行が税率別内訳かのフラグを明細行が出力された状態に更新する
							isOutputDenpyoTotalUchiwake = false;
							break;
						case BEH2500.DataKubunType.Key2UchiMitsumoriZeiRitsu:
							if (condition.IsZeiRitsu && condition.IsZeiRitsuBetsuUchiwake)
							{
								// The first tax-rate total after a reset refills the queue from
								// this row. isPrint is true here, so the second estimate number
								// can be queued.
								if (denkeiCondition.IsDefault)
								{
									SetDenkeiCondition(convert, denkeiCondition, true);
								}
								convert.DenpyoTotal = GetDenkeiText(denkeiCondition.GetNextDenkeiDataType(), convert, true);
								outputTarget.Add(convert);
								// 次の伝票合計行が税率別内訳かのフラグを税率別合計行が出力された状態に更新する
								isOutputDenpyoTotalUchiwake = true;
							}
							break;
						case BEH2500.DataKubunType.Key2UchiMitsumoriZeiRitsuShohizei:
							if (condition.IsZeiRitsu && condition.IsZeiRitsuBetsuUchiwake && condition.IsZei)
							{
								convert.DenpyoTotal = GetDenkeiText(denkeiCondition.GetNextDenkeiDataType(), convert, true);
								outputTarget.Add(convert);
							}
							break;
						case BEH2500.DataKubunType.Key2UchiMitsumoriGokei:
						case BEH2500.DataKubunType.MitsumoriDenpyoGokei:
							if (condition.IsGokei)
							{
								if (denkeiCondition.IsDefault)
								{
									SetDenkeiCondition(convert, denkeiCondition, true);
								}
								// With non-Excel output, tax-rate breakdown on and a tax-rate
								// total output since the last detail, a copy carrying the next
								// note is added first. For example, with requirement and project
								// still queued, the copy gets the requirement note and this row
								// the project note.
								if ((!(isExcel) && condition.IsZeiRitsu && condition.IsZeiRitsuBetsuUchiwake) && isOutputDenpyoTotalUchiwake)
								{
									convert.DenpyoTotal = GetDenkeiText(denkeiCondition.GetNextDenkeiDataType(), convert, true);
									// A copy is added because convert itself receives the
									// following note on the next line.
									outputTarget.Add(new H2500OutputEntity(convert));
								}
								convert.DenpyoTotal = GetDenkeiText(denkeiCondition.GetNextDenkeiDataType(), convert, true);
								outputTarget.Add(convert);
							}
							break;
						case BEH2500.DataKubunType.Key2UchiMitsumoriGokeiShohizei:
							// 消費税の表示：●（伝票系情報を備考欄に出力）
							if (condition.IsZei && condition.IsGokei)
							{
								convert.DenpyoTotal = GetDenkeiText(denkeiCondition.GetNextDenkeiDataType(), convert, true);
								outputTarget.Add(convert);
							}
							break;
						case BEH2500.DataKubunType.Key2UchiMitsumoriGokeiOnWhiteSpace:
							if (denkeiCondition.IsDefault)
							{
								// Unlike the screen path, this branch refills a reset queue from
								// this row before draining it.
								SetDenkeiCondition(convert, denkeiCondition, true);
							}
							while (denkeiCondition.RowCount > 0)
							{
								convert.DenpyoTotal = GetDenkeiText(denkeiCondition.GetNextDenkeiDataType(), convert, true);
								// Each remaining note is added on its own copy, because convert is
								// overwritten on every pass. The row itself is never added.
								outputTarget.Add(new H2500OutputEntity(convert));
							}
							break;
						// 大分類
						case BEH2500.DataKubunType.Key2UchiMitsumoriGokeiTotal:
							if (condition.IsGokei)
							{
								// Group-total captions come from the grouping key through
								// KomokuEdit.EditBunruiId with trailing spaces trimmed. Key2
								// totals use condition.Key2 and Key1 totals use condition.Key1.
								convert.Key2TotalCaption = KomokuEdit.EditBunruiId(condition.Key2, SysInfo, true).TrimEnd();
								outputTarget.Add(convert);
							}
							break;
						case BEH2500.DataKubunType.Key2UchiMitsumoriZeiRitsuTotal:
							if (condition.IsZeiRitsu && condition.IsZeiRitsuBetsuUchiwake)
							{
								convert.Key2TotalCaption = KomokuEdit.EditBunruiId(condition.Key2, SysInfo, true).TrimEnd();
								outputTarget.Add(convert);
							}
							break;
						// 中分類
						case BEH2500.DataKubunType.Key1UchiMitsumoriGokeiTotal:
							if (condition.IsGokei)
							{
								convert.Key1TotalCaption = KomokuEdit.EditBunruiId(condition.Key1, SysInfo, true).TrimEnd();
								outputTarget.Add(convert);
							}
							break;
						case BEH2500.DataKubunType.Key1UchiMitsumoriZeiRitsuTotal:
							if (condition.IsZeiRitsu && condition.IsZeiRitsuBetsuUchiwake)
							{
								convert.Key1TotalCaption = KomokuEdit.EditBunruiId(condition.Key1, SysInfo, true).TrimEnd();
								outputTarget.Add(convert);
							}
							break;
						// 合計
						case BEH2500.DataKubunType.TotalGokei:
							if (condition.IsGokei)
							{
								outputTarget.Add(convert);
							}
							break;
						case BEH2500.DataKubunType.Key2UchiMitsumoriGokeiTotalShohizei:
						case BEH2500.DataKubunType.Key1UchiMitsumoriGokeiTotalShohizei:
						case BEH2500.DataKubunType.TotalGokeiShohizei:
							if (condition.IsGokei && condition.IsZei)
							{
								outputTarget.Add(convert);
							}
							break;
						case BEH2500.DataKubunType.TotalZeiRitsu:
							if (condition.IsZeiRitsu && condition.IsZeiRitsuBetsuUchiwake)
							{
								outputTarget.Add(convert);
							}
							break;
						case BEH2500.DataKubunType.Key2UchiMitsumoriZeiRitsuTotalShohizei:
						case BEH2500.DataKubunType.Key1UchiMitsumoriZeiRitsuTotalShohizei:
						case BEH2500.DataKubunType.TotalZeiRitsuShohizei:
							if (condition.IsZeiRitsu && condition.IsZeiRitsuBetsuUchiwake && condition.IsZei)
							{
								outputTarget.Add(convert);
							}
							break;
					}

					// 見積見積書の見積データと印刷条件情報から逆転の設定判断をして帳票用の消費税金額を算出する
					if (!isExcel)
					{
						// The tax and rate text is set on convert after the switch whether or not
						// the row was added. It touches only convert, not copies added earlier in
						// the switch, and Excel output skips it entirely.
						convert.SyohizeiTo = GetShohizeiPrintText(convert, condition);
						convert.ZeiRitsuTo = GetZeiRitsuPrintText(convert);
					}
				});
			}

			// All records are added to the engine's document in one batch and the document is
			// executed at once. Only a Normal status counts as success for OutputHelper.
			engine.Document.AddRecords(outputTarget);
			return engine.ExecuteCurrentDocument().Status == BusinessStatus.Normal;
		}

		/// <summary>出力エンジンの色の設定を行います。</summary>
		/// <param name="outputEngine">出力エンジン</param>
		protected override void SetColor(OutputEngine outputEngine)
		{
			// The indexes follow the positions of the ColorItemName entries, 0 for ruled lines
			// through 8 for minus values. Slot 6, which is empty in that string, is never read.
			outputEngine.DesignLayout.PenTypes["Line"].Color = OutputCondition.ColorSetting[0];
			outputEngine.DesignLayout.ColorTypes["Title"].ForeColor = OutputCondition.ColorSetting[1];
			outputEngine.DesignLayout.ColorTypes["Detail"].ForeColor = OutputCondition.ColorSetting[2];
			outputEngine.DesignLayout.ColorTypes["DenpyoTotal"].ForeColor = OutputCondition.ColorSetting[3];
			outputEngine.DesignLayout.ColorTypes["Key2"].ForeColor = OutputCondition.ColorSetting[4];
			outputEngine.DesignLayout.ColorTypes["Key1"].ForeColor = OutputCondition.ColorSetting[5];
			outputEngine.DesignLayout.ColorTypes["KikanTotal"].ForeColor = OutputCondition.ColorSetting[7];
			outputEngine.DesignLayout.ColorTypes["Minus"].ForeColor = OutputCondition.ColorSetting[8];
		}

		/// <summary>EXCEL用デザイン情報を読み込みます</summary>
		/// <returns>デザイン情報の情報</returns>
		protected override OutputDesignLayout GetOutputDesignLayoutExcel()
		{
			if (CurrentCondition.InjiTypeSyohin)
			{
				// The Excel design keys follow the same product/customer split as
				// GetOutputDocument.
				return GetDesign(CallerId, "TORMETO.Pelrinix.H2500.Syohin.ExcelDesign");
			}
			else
			{
				return GetDesign(CallerId, "TORMETO.Pelrinix.H2500.Tokui.ExcelDesign");
			}
		}

		protected override OutputDesignLayout GetOutputDesignLayout()
		{
			PelrinixReportLayoutEditor edit;
			string userDesign;
			if (CurrentCondition.InjiTypeSyohin)
			{
				userDesign = "TORMETO.Pelrinix.H2500.Syohin.OutputDesign";
				// Each variant has its own layout editor and design key, and the editor receives
				// CurrentCondition.
				edit = new LayoutEditorH2500Syohin(CurrentCondition);
			}
			else
			{
				userDesign = "TORMETO.Pelrinix.H2500.Tokui.OutputDesign";
				edit = new LayoutEditorH2500Tokui(CurrentCondition);
			}
			return edit.Edit(CallerId, userDesign);
		}

		/// <summary>出力状態による、帳票出力制御を行います。</summary>
		/// <returns>帳票出力制御の対象列名のリスト</returns>
		protected override List<string> GetInvisibleTypeList()
		{
			List<string> result = new List<string>();
			// Read once; the profit-related columns further down are hidden for non-profit users
			// whatever the condition says.
			var arariekiuser = SysInfo.IsArariekiUser;

			#region Key1(営業担当者/部門/中分類1-15)

			// With no first key, its code and both names are hidden. Date, spot, period and tax
			// keys keep the code but hide the first name.
			if (CurrentCondition.Key1 == KomokuID.Non)
			{
				result.Add("ColKey1Code");
				result.Add("ColKey1Mei1");
				result.Add("ColKey1Mei2");
			}
			else if (CurrentCondition.Key1 == KomokuID.Ymd || CurrentCondition.Key1 == KomokuID.Spot || CurrentCondition.Key1 == KomokuID.Ki || CurrentCondition.Key1 == KomokuID.Zei)
			{
				result.Add("ColKey1Mei1");
			}
			// Any first key other than customer hides the second name column.
			if (CurrentCondition.Key1 != KomokuID.Tokuisaki)
			{
				result.Add("ColKey1Mei2");
			}

			#endregion Key1(営業担当者/部門/中分類1-15)

			#region Key2(得意先/商品)

			// Product as the second key hides the second key name and both spot names. Customer
			// hides the third key's second name, and also its code unless IsScd is on.
			if (CurrentCondition.Key2 == KomokuID.Syohin)
			{
				result.Add("ColKey2Mei2");
				result.Add("ColSpotMei1");
				result.Add("ColSpotMei2");
			}
			else if (CurrentCondition.Key2 == KomokuID.Tokuisaki)
			{
				result.Add("ColKey3Mei2");
				if (!CurrentCondition.IsScd)
				{
					result.Add("ColKey3Code");
				}
				// The requirement and project columns are hidden only under the customer print
				// type. Under the product print type this code leaves them as the layout has them.
				if (!CurrentCondition.InjiTypeSyohin)
				{
					if (!CurrentCondition.IsYoken)
					{
						result.Add("ColMitsumoriYoken");
					}
					if (!CurrentCondition.IsProject)
					{
						result.Add("ColProCode");
						result.Add("ColProMei");
					}
				}
			}

			#endregion Key2(得意先/商品)

			#region 追加項目

			if (!CurrentCondition.IsKeteibi)
			{
				result.Add("ColKeteibi");
				result.Add("ColKeteiMark");
			}
			if (!CurrentCondition.IsMitNo2)
			{
				result.Add("ColDenpyoNo2");
			}
			if (!CurrentCondition.IsBmnTan)
			{
				result.Add("ColBumonCode");
				result.Add("ColTantosyaCode");
			}
			if (!CurrentCondition.IsTaniKubun)
			{
				result.Add("ColTaniKubun");
			}
			// The warehouse column is hidden whenever inventory management is off, even if IsSoko
			// is set.
			if (CurrentCondition.SysInfo.ZaikoKanri == RevOnOffType.Off || !CurrentCondition.IsSoko)
			{
				result.Add("ColSokoCode");
			}
			if (!CurrentCondition.IsIriHako)
			{
				result.Add("ColIrisu");
				result.Add("ColHakosu");
			}
			if (!CurrentCondition.IsTani)
			{
				result.Add("ColTani");
			}
			if (!CurrentCondition.IsTaniKubun1SuryoTani)
			{
				result.Add("ColTaniKubun1Suryo");
				result.Add("ColTaniKubun1Tani");
			}
			if (!CurrentCondition.IsZeikomiKingakuMark)
			{
				result.Add("ColMitsumoriKingakuZeikomiMark");
			}
			if (!CurrentCondition.IsZeiRitsu)
			{
				result.Add("ColZeiRitsu_KeigenZeiRitsuMark");
				result.Add("ColZeiRitsuMark");
			}
			if (!CurrentCondition.IsZei)
			{
				result.Add("ColSotoZeigaku");
				result.Add("ColUchiZeigaku");
			}
			if (!CurrentCondition.IsHyo)
			{
				result.Add("ColHyojunKakaku");
			}
			// Each cost or profit column stays visible only when the user has the profit flag and
			// the column's own condition flag is on.
			if (!arariekiuser || !CurrentCondition.IsGenka)
			{
				result.Add("ColGenka_ZeikomiMark");
				result.Add("ColGenkaZeikomiMark");
			}

			if (!arariekiuser || !CurrentCondition.IsZeikomiGenkaMark)
			{
				result.Add("ColGenkaZeikomiMark");
			}
			if (!arariekiuser || !CurrentCondition.IsGenkaZeiRitsu)
			{
				result.Add("ColGenkaZeiRitsu_KeigenZeiRitsuMark");
				result.Add("ColGenkaZeiRitsuMark");
			}
			if (!arariekiuser || !CurrentCondition.IsArari)
			{
				result.Add("ColArarieki");
			}
			if (!arariekiuser || !CurrentCondition.IsRitsu)
			{
				result.Add("ColRiekiRitsu");
			}
			if (!CurrentCondition.IsBaitan)
			{
				result.Add("ColBaiTanka");
			}
			if (!CurrentCondition.IsBaika)
			{
				result.Add("ColBaikaKingaku");
			}
			if (!CurrentCondition.IsSKomoku1)
			{
				result.Add("ColSyohinKomoku1");
			}
			if (!CurrentCondition.IsSKomoku2)
			{
				result.Add("ColSyohinKomoku2");
			}
			if (!CurrentCondition.IsSKomoku3)
			{
				result.Add("ColSyohinKomoku3");
			}
			if (!CurrentCondition.IsUKomoku1)
			{
				result.Add("ColUriageKomoku1");
			}
			if (!CurrentCondition.IsUKomoku2)
			{
				result.Add("ColUriageKomoku2");
			}
			if (!CurrentCondition.IsUKomoku3)
			{
				result.Add("ColUriageKomoku3");
			}

			if (!CurrentCondition.IsSyohinMei2)
			{
				result.Add("ColSyohinMei2");
			}
			if (!CurrentCondition.IsKikaku)
			{
				result.Add("ColKikakuKataban");
			}
			if (!CurrentCondition.IsColor)
			{
				result.Add("ColColor");
			}
			if (!CurrentCondition.IsSize)
			{
				result.Add("ColSize");
			}
			if (!CurrentCondition.IsBiko)
			{
				result.Add("ColBiko");
			}

			#endregion 追加項目

			// The names returned are the layout columns to hide for this run.
			return result;
		}
	}
}
