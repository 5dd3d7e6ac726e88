/*
 * Drives the report form for a purchase-order backlog listing, from loading saved conditions to
 * preview, print, PDF and Excel output. On load it fetches tax settings for the condition dialog,
 * then rebuilds the condition list so that every condition shares the first one's column width
 * settings. Calculation results go through the server proxy into a view document, where
 * product-keyed rows are split into extra sub-rows for screen display. For printed output, the
 * calculation is run again, each row is formatted by its data kind into output entities, and these
 * are pushed into the output engine. The output engine is also given a design layout picked by
 * tabular mode and print type.
 */
#pragma warning disable 1591

namespace TORMETO.Pelrinix.Client.Report.S3300
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Linq;
	using System.Windows.Forms;

	using TORMETO.Pelrinix.BusinessEntity;
	using TORMETO.Pelrinix.ClientProxy;
	using TORMETO.Pelrinix.ClTools;
	using TORMETO.Pelrinix.Common;

	using TORMETO.BaseFramework;

	using TORMETO.ClientTemplates.OutputClients;
	using TORMETO.OutputTools;

	using TORMETO.UITools;

	/// <summary>
	/// 発注残一覧表
	/// </summary>
	internal class ReportController : PelrinixReportControllerBase<BES3300Condition>
	{
		/// <summary>
		/// Typed view of the base display state. The cast holds for states built by
		/// CreateDisplayViewState, which always creates an OutputWorkerState.
		/// </summary>
		private OutputWorkerState DisplayViewState { get { return (OutputWorkerState)base.DisplayViewState; } set { base.DisplayViewState = value; } }

		/// <summary>
		/// Comma-separated labels for the colour settings. Their positions match the ColorSetting
		/// indices read in SetColor, which uses 0 to 5, 7 and 8.
		/// </summary>
		public override string ColorItemName { get { return "罫線,タイトル行,明細行,,別名／別計,毎名／毎計,,期間合計,マイナス値,,,,,,,"; } }
		/// <summary>
		/// Typed view of the base form, which the constructor passes on as a MainForm.
		/// </summary>
		public MainForm MainForm { get { return (MainForm)base.MainForm; } }

		/// <summary>
		/// Both dialogs get this controller, and the condition dialog stays unusable until Load
		/// calls its Initialize with the tax list.
		/// </summary>
		public ReportController(MainForm mainForm, IContainer container)
			: base(mainForm, container)
		{
			this.m_ConditionDialog = new ConditionDialog(this);
			this.m_ItemSelectDialog = new ItemSelectDialog(this);
		}

		/// <summary>
		/// Runs the base load first, then fetches tax settings. It returns the base result only if
		/// the tax fetch did not fail.
		/// </summary>
		public override bool Load()
		{
			// The base result is kept, and the tax lookup still runs even if it is false.
			bool success = base.Load();

			// 消費税等共通情報EAシステムに対して、
			// 検証データ（消費税等共通情報情報）取得処理を実行  
			BusinessEntityResult<List<BETAX>> rsl = CPTAXFactory.Create().Find(this.CallerId, new BETAXCondition());
			// On a tax lookup error the form is closed and Load stops here, reporting failure.
			if (rsl.Status == BusinessStatus.Error)
			{
				// The message is owned by the main form, and the report caption is used as its
				// title.
				TormetoMessageBox.ShowExclamation(this.MainForm, rsl.ErrorMessage, this.Caption);
				this.MainForm.Close();
				return false;
			}
			((ConditionDialog)this.m_ConditionDialog).Initialize(rsl.Target);

			// These output options are set on every successful load: preview, PDF, company name,
			// output date, tabular layout and output user are on, and text file output is off.
			this.OutputCondition.PreviewVisible = true;
			this.OutputCondition.PdfVisible = true;
			this.OutputCondition.TextFileVisible = false;
			this.OutputCondition.CompanyNameEnabled = true;
			this.OutputCondition.OutputDateEnabled = true;
			this.OutputCondition.TabularEnabled = true;
			this.OutputCondition.OutputUserEnabled = true;
			return success;
		}

		/// <summary>
		/// Reads the saved application condition records for this report through the report's own
		/// server proxy, using the caller id.
		/// </summary>
		protected override BusinessEntityResult<List<BEAMC>> GetAMC()
		{
			return CPS3300Factory.Create().LoadPelrinixApp(this.CallerId);
		}

		/// <summary>
		/// Writes the condition records back through the same proxy that GetAMC reads from.
		/// </summary>
		protected override void SaveAMC(List<BEAMC> amcList)
		{
			// 条件情報をアプリケーション情報に保存する
			CPS3300Factory.Create().SavePelrinixApp(this.CallerId, amcList);
		}

		/// <summary>
		/// Builds conditions from the saved records and makes every condition after the first share
		/// the first one's display and width digit settings. Only the other settings stay per
		/// condition.
		/// </summary>
		protected override List<BES3300Condition> CreateConditionList(List<BEAMC> amcCollection)
		{
			// First() throws if the base returns an empty list, so at least one condition is
			// required here.
			List<BES3300Condition> list = base.CreateConditionList(amcCollection);
			// NOTE:初回起動時は条件キー=1で作成される
			//      条件キー2以降は条件キー1の設定値を使用する
			BES3300Condition cond1 = list.First();
			// Example: with three conditions, entries two and three have all 21 width fields
			// overwritten by entry one's values. Changing a width on another entry before reload
			// has no lasting effect.
			foreach (BES3300Condition cond in list.Skip(1))
			{
				cond.TorihikisakiDisplayDigits = cond1.TorihikisakiDisplayDigits;
				cond.TorihikisakiWidthDigits = cond1.TorihikisakiWidthDigits;
				cond.SyohinMeiDisplayDigits = cond1.SyohinMeiDisplayDigits;
				cond.SyohinMei2DisplayDigits = cond1.SyohinMei2DisplayDigits;
				cond.KikakuKatabanDisplayDigits = cond1.KikakuKatabanDisplayDigits;
				cond.SyohinInfoWidthDigits = cond1.SyohinInfoWidthDigits;
				cond.BumonDisplayDigits = cond1.BumonDisplayDigits;
				cond.BumonWidthDigits = cond1.BumonWidthDigits;
				cond.TantosyaDisplayDigits = cond1.TantosyaDisplayDigits;
				cond.TantosyaWidthDigits = cond1.TantosyaWidthDigits;
				cond.TorihikisakiKubunDisplayDigits = cond1.TorihikisakiKubunDisplayDigits;
				cond.TorihikisakiKubunWidthDigits = cond1.TorihikisakiKubunWidthDigits;
				cond.SyohinKubunDisplayDigits = cond1.SyohinKubunDisplayDigits;
				cond.SyohinKubunWidthDigits = cond1.SyohinKubunWidthDigits;
				cond.TekiyoDisplayDigits = cond1.TekiyoDisplayDigits;
				cond.TekiyoWidthDigits = cond1.TekiyoWidthDigits;
				cond.Key3KikakuKatabanDisplayDigits = cond1.Key3KikakuKatabanDisplayDigits;
				cond.Key3KikakuKatabanWidthDigits = cond1.Key3KikakuKatabanWidthDigits;
				cond.ProjectDisplayDigits = cond1.ProjectDisplayDigits;
				cond.ProjectWidthDigits = cond1.ProjectWidthDigits;
				cond.SonotaWidthDigits = cond1.SonotaWidthDigits;
			}
			return list;
		}

		/// <summary>
		/// Zeroes the width settings on every condition whose program key is not "S330001", and
		/// only then lets the base closing run. Whatever the base does with the conditions
		/// therefore sees zeros in those fields.
		/// </summary>
		public override bool Closing()
		{
			// ToList takes a snapshot of the matching conditions before they are changed.
			foreach (BES3300Condition condition in ConditionCollection.Where(condition => condition.ProgramKey != "S330001").ToList())
			{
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
				condition.ProjectDisplayDigits = 0;
				condition.ProjectWidthDigits = 0;
				condition.SonotaWidthDigits = 0;
			}
			// The base closing result decides whether closing goes ahead.
			return base.Closing();
		}

		/// <summary>
		/// Items offered for the first grouping key. None is included, so this key may be left
		/// empty.
		/// </summary>
		protected override List<KomokuID> GetKey1IDList()
		{
			return new List<KomokuID>
			{
				KomokuID.None
				, KomokuID.K1Torihikisaki
				, KomokuID.K1Syohin
				, KomokuID.K1Bumon2
				, KomokuID.K1Bumon
				, KomokuID.K1Tantosya
				, KomokuID.K1Bumon2Tuujou
				, KomokuID.K1Tantosya2
				, KomokuID.K1TorihikisakiKubun1
				, KomokuID.K1TorihikisakiKubun2
				, KomokuID.K1TorihikisakiKubun3
				, KomokuID.K1TorihikisakiKubun4
				, KomokuID.K1TorihikisakiKubun5
				, KomokuID.K1SyohinKubun1
				, KomokuID.K1SyohinKubun2
				, KomokuID.K1SyohinKubun3
				, KomokuID.K1SyohinKubun4
				, KomokuID.K1SyohinKubun5
				, KomokuID.K1Tekiyo
				, KomokuID.K1Bikou
				, KomokuID.K1Kikaku
				, KomokuID.K1Color
				, KomokuID.K1Size
				, KomokuID.K1Project
				, KomokuID.K1Denpyo
				, KomokuID.K1ChumonNo2
				, KomokuID.K1SyohinMei
			};
		}
		/// <summary>
		/// Items for the second grouping key; the list is the same as for key 1, None included.
		/// </summary>
		protected override List<KomokuID> GetKey2IDList()
		{
			return new List<KomokuID>
			{
				KomokuID.None
				, KomokuID.K1Torihikisaki
				, KomokuID.K1Syohin
				, KomokuID.K1Bumon2
				, KomokuID.K1Bumon
				, KomokuID.K1Tantosya
				, KomokuID.K1Bumon2Tuujou
				, KomokuID.K1Tantosya2
				, KomokuID.K1TorihikisakiKubun1
				, KomokuID.K1TorihikisakiKubun2
				, KomokuID.K1TorihikisakiKubun3
				, KomokuID.K1TorihikisakiKubun4
				, KomokuID.K1TorihikisakiKubun5
				, KomokuID.K1SyohinKubun1
				, KomokuID.K1SyohinKubun2
				, KomokuID.K1SyohinKubun3
				, KomokuID.K1SyohinKubun4
				, KomokuID.K1SyohinKubun5
				, KomokuID.K1Tekiyo
				, KomokuID.K1Bikou
				, KomokuID.K1Kikaku
				, KomokuID.K1Color
				, KomokuID.K1Size
				, KomokuID.K1Project
				, KomokuID.K1Denpyo
				, KomokuID.K1ChumonNo2
				, KomokuID.K1SyohinMei
			};
		}
		/// <summary>
		/// Items for the third key. There is no None entry, so a detail key must always be chosen,
		/// and GetKey3CodeMei1 throws for a key outside its cases.
		/// </summary>
		protected override List<KomokuID> GetKey3IDList()
		{
			return new List<KomokuID>
			{
				KomokuID.K1Torihikisaki
				, KomokuID.K1Syohin
				, KomokuID.K1Bumon2
				, KomokuID.K1Bumon
				, KomokuID.K1Tantosya
				, KomokuID.K1Bumon2Tuujou
				, KomokuID.K1Tantosya2
				, KomokuID.K1TorihikisakiKubun1
				, KomokuID.K1TorihikisakiKubun2
				, KomokuID.K1TorihikisakiKubun3
				, KomokuID.K1TorihikisakiKubun4
				, KomokuID.K1TorihikisakiKubun5
				, KomokuID.K1SyohinKubun1
				, KomokuID.K1SyohinKubun2
				, KomokuID.K1SyohinKubun3
				, KomokuID.K1SyohinKubun4
				, KomokuID.K1SyohinKubun5
				, KomokuID.K1Tekiyo
				, KomokuID.K1Bikou
				, KomokuID.K1Kikaku
				, KomokuID.K1Color
				, KomokuID.K1Size
				, KomokuID.K1Project
				, KomokuID.K1Denpyo
				, KomokuID.K1ChumonNo2
				, KomokuID.K1SyohinMei
			};
		}
		/// <summary>
		/// Items for the output range filter. This matches the key 1 list except that K1Bumon2 is
		/// absent.
		/// </summary>
		protected override List<KomokuID> GetOutputRangeIDList()
		{
			return new List<KomokuID>
			{
				KomokuID.None
				, KomokuID.K1Torihikisaki
				, KomokuID.K1Syohin
				, KomokuID.K1Bumon
				, KomokuID.K1Tantosya
				, KomokuID.K1Bumon2Tuujou
				, KomokuID.K1Tantosya2
				, KomokuID.K1TorihikisakiKubun1
				, KomokuID.K1TorihikisakiKubun2
				, KomokuID.K1TorihikisakiKubun3
				, KomokuID.K1TorihikisakiKubun4
				, KomokuID.K1TorihikisakiKubun5
				, KomokuID.K1SyohinKubun1
				, KomokuID.K1SyohinKubun2
				, KomokuID.K1SyohinKubun3
				, KomokuID.K1SyohinKubun4
				, KomokuID.K1SyohinKubun5
				, KomokuID.K1Tekiyo
				, KomokuID.K1Bikou
				, KomokuID.K1Kikaku
				, KomokuID.K1Color
				, KomokuID.K1Size
				, KomokuID.K1Project
				, KomokuID.K1Denpyo
				, KomokuID.K1ChumonNo2
				, KomokuID.K1SyohinMei
			};
		}

		/// <summary>
		/// Column keys for the item selection. The order here decides the column order.
		/// </summary>
		protected override List<KomokuItem> GetKomokuColumnList()
		{
			return new List<KomokuItem>
			{
				new KomokuItem("TreeView")
				, new KomokuItem("HachusakiKey")
				, new KomokuItem("SyohinKey")
				, new KomokuItem("BumonGroupKey")
				, new KomokuItem("BumonKey")
				, new KomokuItem("TantousyaKey")
				, new KomokuItem("SyuBumonKey")
				, new KomokuItem("SyuTantousyaKey")
				, new KomokuItem("ShireKubun1Key")
				, new KomokuItem("ShireKubun2Key")
				, new KomokuItem("ShireKubun3Key")
				, new KomokuItem("ShireKubun4Key")
				, new KomokuItem("ShireKubun5Key")
				, new KomokuItem("SyohinKubun1Key")
				, new KomokuItem("SyohinKubun2Key")
				, new KomokuItem("SyohinKubun3Key")
				, new KomokuItem("SyohinKubun4Key")
				, new KomokuItem("SyohinKubun5Key")
				, new KomokuItem("TekiyocodeKey")
				, new KomokuItem("BikoKey")
				, new KomokuItem("KikakuKey")
				, new KomokuItem("ColorKey")
				, new KomokuItem("SizeKey")
				, new KomokuItem("ProjectKey")
				, new KomokuItem("TekiyomeiKey")
				, new KomokuItem("ChumonNo2Key")
				, new KomokuItem("Hachusu")
				, new KomokuItem("HachuKingaku")
				, new KomokuItem("Syohizei")
				, new KomokuItem("Nyukasu")
				, new KomokuItem("HachuZansu")
				, new KomokuItem("HachuZandaka")
				, new KomokuItem("SyohinKomoku1")
				, new KomokuItem("SyohinKomoku2")
				, new KomokuItem("SyohinKomoku3")
				, new KomokuItem("ShireKomoku1")
				, new KomokuItem("ShireKomoku2")
				, new KomokuItem("ShireKomoku3")
				, new KomokuItem("ZeiritsuBetsu")
			};
		}

		/// <summary>
		/// Every display state made here is an OutputWorkerState, which the DisplayViewState cast
		/// relies on.
		/// </summary>
		protected override OutputWorkerStateBase CreateDisplayViewState(BES3300Condition condition, OutputConditionEx outputCondition)
		{
			return new OutputWorkerState(condition, outputCondition);
		}

		/// <summary>
		/// Screen calculation through the server proxy. OutputHelper runs the same call again for
		/// printed output.
		/// </summary>
		protected override BusinessResult CalculateOutput(BES3300Condition condition)
		{
			return CPS3300Factory.Create().CalculateOutput(this.CallerId, condition);
		}

		/// <summary>
		/// Fills the view document from a calculation result, giving both lists fresh contents on
		/// each refresh.
		/// </summary>
		protected override void ReflectedViewDocument(IViewDocument view, BusinessResult resultBase, object state)
		{
			// The result is expected to carry a list of BES3300 rows.
			BusinessEntityResult<List<BES3300>> rslModel3156 = resultBase as BusinessEntityResult<List<BES3300>>;
			ViewDocument document = (ViewDocument)view;

			// Both lists are cleared first, so repeated refreshes do not pile up rows, and a null
			// target leaves them empty.
			document.AllResult.Clear();
			document.ReportResult.Clear();
			if (rslModel3156.Target != null)
			{
				// AllResult holds the calculated entity objects themselves, plus any inserted
				// sub-rows.
				document.AllResult.AddRange(this.GetDisplayCollection(rslModel3156.Target));
				// ReportResult is built from clones, so changes to its rows do not touch the
				// objects in AllResult.
				document.ReportResult.AddRange(this.CreateDisplayData(rslModel3156.Target));
			}
		}

		#region データ作成

		/// <summary>
		/// 発注残一覧表明細エンティティリストから画面表示用発注残一覧表明細エンティティリストを作成します。
		/// </summary>
		/// <param name="beH3300Collection">発注残一覧表明細エンティティリスト</param>
		/// <returns>画面表示用発注残一覧表明細エンティティリスト</returns>
		public List<BES3300> CreateDisplayData(List<BES3300> beH3300Collection)
		{
			// Each entity is cloned before expansion, so the caller's list and its objects are
			// left unchanged.
			List<BES3300> cloneCollection = new List<BES3300>();
			beH3300Collection.ForEach(be => cloneCollection.Add(be.Clone()));
			return this.GetDisplayCollection(cloneCollection);
		}
		#endregion

		#region ビュー文書
		/// <summary>
		/// 発注残一覧表明細エンティティリスト
		/// </summary>
		/// <param name="targetCollection"></param>
		/// <returns></returns>
		private List<BES3300> GetDisplayCollection(List<BES3300> targetCollection)
		{
			// Returns a new list in every case, even when no rows are added or split.
			List<BES3300> result = new List<BES3300>();
			BES3300 beDisplay = new BES3300();
			// Only the key 3 choice and the name and item flags of the current condition steer the
			// expansion.
			BES3300Condition condition = this.CurrentCondition;
			
			//品番ではない場合は集計データをそのまま表示
			if (condition.Key3 != KomokuID.K1Syohin)
			{
				// When key 3 is not the product, rows are passed through as they are, in the same
				// order.
				result.AddRange(targetCollection);
				return result;
			}

			//品番の場合は規格型番・色・サイズ・明細摘要に分解して表示
			targetCollection.ForEach(be =>
			{
				//項目データ区分が
				//  11...別名称
				//  12...型カラーサイズ
				//の行は表示しない
				if ((be.DataKubun == BES3300.DataKubunType.SyohinMei2) ||
					 (be.DataKubun == BES3300.DataKubunType.KikakuKataban))
				{
					// In this lambda, return skips just this row. Sub-rows already in the input
					// are dropped so that only the ones built below appear.
					return;
				}
				
				// 通常行
				beDisplay = be;
				// Every other row is kept, in its input order.
				result.Add(beDisplay);

				// Only key 3 detail rows and out-of-scope rows get sub-rows. Totals and key 2
				// headers do not.
				if ((be.DataKubun == BES3300.DataKubunType.Key3) ||
					 (be.DataKubun == BES3300.DataKubunType.Kanrigai))
				{
					//別名称再分解
					if (condition.IsSyohinMei2)
					{
						// For an out-of-scope row the second name is blanked, so the sub-row takes
						// up a line but shows nothing.
						beDisplay = new BES3300() { Key1Code = be.Key1Code, SyohinMei2 = (be.DataKubun == BES3300.DataKubunType.Key3) ? be.SyohinMei2 : "", DataKubun = BES3300.DataKubunType.SyohinMei2 };
						result.Add(beDisplay);
					}
					//規格カラーサイズ再分解
					if (condition.IsKikaku || condition.IsColor || condition.IsSize)
					{

						// One combined sub-row carries model, colour and size when any of the
						// three is turned on. Example: a Key3 row with IsSyohinMei2 and IsColor
						// both true becomes three rows: the row itself, a second-name row and a
						// model, colour and size row. Values are blanked for out-of-scope rows.
						beDisplay = new BES3300()
						{
							Key1Code = be.Key1Code,
							KikakuKataban = (be.DataKubun == BES3300.DataKubunType.Key3) ? be.KikakuKataban : "",
							Color = (be.DataKubun == BES3300.DataKubunType.Key3) ? be.Color : "",
							Size = (be.DataKubun == BES3300.DataKubunType.Key3) ? be.Size : "",
							DataKubun = BES3300.DataKubunType.KikakuKataban
						};
						result.Add(beDisplay);
					}
				}
			});
			return result;
		}
		#endregion

		#region 印刷関連
		/// <summary>
		/// Tabular mode picks the table document type. Note that the flag is read from the
		/// controller's OutputCondition, not from the parameter.
		/// </summary>
		protected override OutputDocument GetOutputDocument(OutputConditionEx OutputCondition)
		{
			if (this.OutputCondition.OtherOutputCondition.IsTabular)
			{
				return new ReportOutputDocumentTable();
			}
			return new ReportOutputDocument();
		}

		/// <summary>
		/// 発注残一覧表の出力処理
		/// </summary>
		/// <param name="context"></param>
		/// <param name="workerState"></param>
		/// <param name="outputEngine"></param>
		protected override void ExecuteOutputHelper(WaitContext context, OutputWorkerStateBase workerState, OutputEngine outputEngine)
		{
			// When the helper reports failure or cancellation, the engine is cancelled, so partial
			// output is abandoned.
			if (!this.OutputHelper(context, (OutputWorkerState)workerState, outputEngine, AddEntityList))
			{
				outputEngine.Cancel = true;
			}
		}

		/// <summary>
		/// 帳票印刷用処理
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="context"></param>
		/// <param name="state"></param>
		/// <param name="document"></param>
		/// <param name="addS3300List"></param>
		private bool OutputHelper<T>(WaitContext context, OutputWorkerState state, T document, Func<T, List<BES3300>, OutputConditionEx, bool> addS3300List)
		{
			// Returns true only when calculation and record output both succeed, or the status is
			// neither Ok nor Error, and no cancellation was seen at any checkpoint.
			bool returnValue = false;
			// 印刷条件
			BES3300Condition condition = state.Condition;
			OutputConditionEx outputCondition = state.OutputCondition;
			// Cancellation is checked before the server call, after it and at the end, so a cancel
			// during the long calculation stops before records are added.
			if (context.Cancel)
			{
				return returnValue;
			}
			// 集計処理
			BusinessEntityResult<List<BES3300>> rslModel3156 = CPS3300Factory.Create().CalculateOutput(this.CallerId, condition);
			if (context.Cancel)
			{
				return returnValue;
			}
			// An Ok status feeds the rows to the callback, and the progress maximum is set to the
			// row count.
			if (rslModel3156.Status == BusinessStatus.Ok)
			{
				// キャンセルボタン使用可能時間制御処理
				context.MaximumProgressValue = rslModel3156.Target.Count;
				OutputEngine outputEngine = state.OutputEngine;
				// Here the callback is AddEntityList, which both adds the records and runs the
				// engine. Its false result ends output.
				if (!addS3300List(document, rslModel3156.Target, outputCondition))
				{
					return returnValue;
				}
			}
			else// NOTE：EAアセンブリ内での失敗は状態異常。
				if (rslModel3156.Status == BusinessStatus.Error)
			{
				// The failed result is kept on the state so that it can be shown after the worker
				// ends.
				state.ErrorInfo = rslModel3156;
				return returnValue;
			}

			if (context.Cancel)
			{
				return returnValue;
			}
			// A status other than Ok or Error reaches here without adding records, and still
			// counts as success.
			returnValue = true;
			return returnValue;
		}

		/// <summary>
		/// Chooses one of four designs by tabular mode and by whether the print type is by product
		/// or by supplier, then lets the matching editor adjust it for the current condition.
		/// </summary>
		protected override OutputDesignLayout GetOutputDesignLayout()
		{
			string designName;
			PelrinixReportLayoutEditor editor;
			if (this.OutputCondition.OtherOutputCondition.IsTabular)
			{
				if (this.CurrentCondition.InjiTypeSyohin)
				{
					designName = "TORMETO.Pelrinix.S3300.SyohinTable.OutputDesign";
					editor = new LayoutEditorS3300Syohin(this.CurrentCondition, this.OutputCondition, false);
				}
				else
				{
					designName = "TORMETO.Pelrinix.S3300.ShireTable.OutputDesign";
					editor = new LayoutEditorS3300Shire(this.CurrentCondition);
				}
			}
			else
			{
				if (this.CurrentCondition.InjiTypeSyohin)
				{
					designName = "TORMETO.Pelrinix.S3300.Syohin.OutputDesign";
					editor = new LayoutEditorS3300Syohin(this.CurrentCondition, this.OutputCondition, false);
				}
				else
				{
					designName = "TORMETO.Pelrinix.S3300.Shire.OutputDesign";
					editor = new LayoutEditorS3300Shire(this.CurrentCondition);
				}
			}
			// The editor loads the named design for this caller and applies the condition's
			// settings to it.
			OutputDesignLayout outputDesignLayout = editor.Edit(
				  this.CallerId
					, designName);
			// The footer line shows only in non-tabular output, and only when the output user or
			// the output date is printed.
			outputDesignLayout.FooterLineVisible = (this.OutputCondition.OtherOutputCondition.IsOutputUser || this.OutputCondition.OtherOutputCondition.IsOutputDate) && !this.OutputCondition.OtherOutputCondition.IsTabular;
			return outputDesignLayout;
		}

		/// <summary>
		/// Maps the user's colour choices onto named pens and colour types in the design. Index 6
		/// is not read.
		/// </summary>
		protected override void SetColor(OutputEngine outputEngine)
		{
			outputEngine.DesignLayout.PenTypes["Line"].Color = this.OutputCondition.ColorSetting[0];
			outputEngine.DesignLayout.ColorTypes["Title"].ForeColor = this.OutputCondition.ColorSetting[1];
			outputEngine.DesignLayout.ColorTypes["Detail"].ForeColor = this.OutputCondition.ColorSetting[2];
			outputEngine.DesignLayout.ColorTypes["DenpyoTotal"].ForeColor = this.OutputCondition.ColorSetting[3];
			outputEngine.DesignLayout.ColorTypes["Key2"].ForeColor = this.OutputCondition.ColorSetting[4];
			outputEngine.DesignLayout.ColorTypes["Key1"].ForeColor = this.OutputCondition.ColorSetting[5];
			// The total colour comes from index 7, the entry after the unused slot 6.
			outputEngine.DesignLayout.ColorTypes["KikanTotal"].ForeColor = this.OutputCondition.ColorSetting[7];
			outputEngine.DesignLayout.ColorTypes["Minus"].ForeColor = this.OutputCondition.ColorSetting[8];
		}

		/// <summary>
		/// OutputEngineにOutputEntityを詰めます
		/// </summary>
		/// <param name="engine"></param>
		/// <param name="addList"></param>
		/// <param name="outputCondition"></param>
		private bool AddEntityList(OutputEngine engine, List<BES3300> addList, OutputConditionEx outputCondition)
		{
			// Turns calculated rows into output entities by data kind, adds them to the engine's
			// document and runs that document. It returns true only when execution reports Ok.
			List<S3300OutputEntity> outputTarget = new List<S3300OutputEntity>();
			// The report condition is taken from the first entry of the document header, which is
			// expected to be a list of conditions.
			BES3300Condition condition = ((List<BES3300Condition>)(engine.Document.Header))[0];

			// Excel output skips text formatting and key 2 headers, because it uses separate
			// columns instead.
			bool isExcel = engine.DocumentHeader.OutputType == TORMETO.BaseFramework.OutputType.Excel;

			// A null list still adds an empty record set and runs the engine.
			if (addList != null)
			{
				addList.ForEach(S3300 =>
				{
					S3300OutputEntity outputEntity = new S3300OutputEntity(S3300);
					// Row kinds not named below, including the second-name and model sub-rows, are
					// left out of the output.
					switch (outputEntity.DataKubun)
					{
						// Key 2 header rows appear only in non-Excel output, as a title with a
						// leading ■ marker. They are added without SetEntities, so their amounts
						// are not switched between tax-included and tax-excluded.
						case BES3300.DataKubunType.Key2:
							if (!isExcel)
							{
								// キー2
								if (condition.Key2 == KomokuID.K1Bumon2)
								{
									// 部門２
									outputEntity.Key2Title = "■" + KomokuEdit.EditFormBumonGroupCode(this.SysInfo.BumonKeta, outputEntity.Key2Code, outputEntity.Key2Mei1);
								}
								else
								{
									// For any key 2 other than the second department, the title is
									// formatted from the code and both names of that key.
									outputEntity.Key2Title = "■" + KomokuEdit.EditCode(condition.Key2, this.SysInfo, outputEntity.Key2Code, outputEntity.Key2Mei1, outputEntity.Key2Mei2);
								}

								outputTarget.Add(outputEntity);
							}
							break;
						// For key 3 rows, Excel keeps the raw values, while other outputs get code
						// and name text of a fixed display width.
						case BES3300.DataKubunType.Key3:
							if (!isExcel)
							{
								// キー3
								if (condition.Key3 == KomokuID.K1Torihikisaki)
								{
									// 取引先
									outputEntity.Key3CodeMei1 = ReportController.GetKey3CodeMei1(condition, outputEntity);
									// The second supplier name is shifted right by supplier code
									// digits + 2 + 4 spaces and fitted to the width of the first
									// line. Example: supplier digits 6 and display digits 20 give
									// 12 leading spaces and a width of 28.
									outputEntity.Key3Mei2Item = KomokuEdit.GetDisplayDigitText(new string(' ', condition.SysInfo.ShireKeta + 2 + 4) + outputEntity.Key3Mei2, condition.SysInfo.ShireKeta + 2 + condition.TorihikisakiDisplayDigits);
								}
								else
								{
									// Tabular layouts place the formatted text in the second-name
									// item column, and other layouts place it in the code and name
									// column.
									if (outputCondition.OtherOutputCondition.IsTabular)
									{
										outputEntity.Key3Mei2Item = ReportController.GetKey3CodeMei1(condition, outputEntity);
									}
									else
									{
										outputEntity.Key3CodeMei1 = ReportController.GetKey3CodeMei1(condition, outputEntity);
									}
								}
							}

							outputTarget.Add(this.SetEntities(outputEntity, condition));
							break;
						// Out-of-scope rows show a fixed label in place of a code and name.
						case BES3300.DataKubunType.Kanrigai:
							// In Excel the code is cleared and the label goes into the name
							// column.
							if (isExcel)
							{
								outputEntity.Key3Code = "";
								outputEntity.Key3Mei1 = "管 理 外";
							}
							else
							{
								// Other outputs pad the label to line up with normal key 3 text,
								// in the same column choice as Key3 rows.
								if (outputCondition.OtherOutputCondition.IsTabular)
								{
									outputEntity.Key3Mei2Item = ReportController.GetKey3CodeMei1Kanrigai(condition, outputEntity);
								}
								else
								{
									outputEntity.Key3CodeMei1 = ReportController.GetKey3CodeMei1Kanrigai(condition, outputEntity);
								}
							}

							outputTarget.Add(this.SetEntities(outputEntity, condition));
							break;
						case BES3300.DataKubunType.Key2Total:
							// The key 2 subtotal caption is the item name of key 2, with trailing
							// blanks removed.
							outputEntity.Key2TotalCaption = KomokuEdit.EditBunruiId(condition.Key2, this.SysInfo, true).TrimEnd();
							outputTarget.Add(this.SetEntities(outputEntity, condition));
							break;
						// The key 1 subtotal caption is built the same way from key 1.
						case BES3300.DataKubunType.Key1Total:
							outputEntity.Key1TotalCaption = KomokuEdit.EditBunruiId(condition.Key1, this.SysInfo, true).TrimEnd();
							outputTarget.Add(this.SetEntities(outputEntity, condition));
							break;
						// The grand total row only needs its amounts chosen.
						case BES3300.DataKubunType.Total:
							outputTarget.Add(this.SetEntities(outputEntity, condition));
							break;
						default:
							break;
					}
				});
			}
			// Records are added in the order of the input rows.
			engine.Document.AddRecords(outputTarget);
			return engine.ExecuteCurrentDocument().Status == BusinessStatus.Ok;
		}

		/// <summary>
		/// Returns a copy of the entity whose order amount and backlog amount are taken from either
		/// the tax-included or the tax-excluded fields, by the condition's tax setting.
		/// </summary>
		private S3300OutputEntity SetEntities(S3300OutputEntity target, BES3300Condition condition)
		{
			// Working on a copy leaves the entity that was passed in unchanged.
			S3300OutputEntity entity = new S3300OutputEntity(target);
			
			//金額
			entity.HachuKingaku = (condition.InKomiFlg == InKomiFlg.ZeiKomi) ? entity.HachuKingakuZeikomi : entity.HachuKingakuZeinuki;

			//発注残
			entity.HachuZandaka = (condition.InKomiFlg == InKomiFlg.ZeiKomi) ? entity.HachuZandakaZeikomi : entity.HachuZandakaZeinuki;

			// Every other value is whatever the copy constructor carried over.
			return entity;
		}

		/// <summary>
		/// コードと名称から表示項目の文字列を作ります。
		/// </summary>
		/// <param name="beCondition"></param>
		/// <param name="dataRow"></param>
		/// <returns></returns>
		private static string GetKey3CodeMei1(BES3300Condition beCondition, BES3300 dataRow)
		{
			// Builds the text for a key 3 row by the key 3 item: code and name, or name only,
			// fitted to that item's display digit setting.
			string result = string.Empty;
			switch (beCondition.Key3)
			{
				// 型カラーサイズ(品番管理)
				case KomokuID.K1Kikaku:
					// Model rows have only a code, shown in brackets within the model display
					// digits.
					result = KomokuEdit.EditKakkoMei(dataRow.Key3Code, beCondition.Key3KikakuKatabanDisplayDigits);
					break;
				// 明細摘要(伝票管理)
				case KomokuID.K1Denpyo:
					result = KomokuEdit.EditKakkoMei(dataRow.Key3Code, beCondition.TekiyoDisplayDigits);
					break;

				// These items use the standard code formatting with both names and no width
				// setting.
				case KomokuID.K1ChumonNo2:
				case KomokuID.K1Color:
				case KomokuID.K1Size:
				case KomokuID.K1Bikou:
				case KomokuID.K1SyohinMei:
					result = KomokuEdit.EditCode(
						beCondition.Key3
						, beCondition.SysInfo
						, dataRow.Key3Code
						, dataRow.Key3Mei1
						, dataRow.Key3Mei2);

					break;
				// For products, the code is shown only when IsScd is set. Otherwise the name alone
				// is fitted to the product name digits.
				case KomokuID.K1Syohin:
					if (beCondition.IsScd)
					{
						result = KomokuEdit.EditCode(
						beCondition.Key3
						, beCondition.SysInfo
						, dataRow.Key3Code
						, KomokuEdit.GetDisplayDigitText(dataRow.Key3Mei1, beCondition.SyohinMeiDisplayDigits));
					}
					else
					{
						result = KomokuEdit.GetDisplayDigitText(dataRow.Key3Mei1, beCondition.SyohinMeiDisplayDigits);
					}
					break;
				// Suppliers fit code and name together into supplier code digits + 2 + display
				// digits. Example: 6 + 2 + 20 = 28.
				case KomokuID.K1Torihikisaki:
					result = KomokuEdit.GetDisplayDigitText(
						KomokuEdit.EditCode(
						  beCondition.Key3
						  , beCondition.SysInfo
						  , dataRow.Key3Code
						  , dataRow.Key3Mei1)
					, beCondition.SysInfo.ShireKeta + 2 + beCondition.TorihikisakiDisplayDigits);

					break;
				// The second department uses the group code format based on the department code
				// digits.
				case KomokuID.K1Bumon2:
					// 部門２コード
					result = KomokuEdit.EditFormBumonGroupCode(beCondition.SysInfo.BumonKeta, dataRow.Key3Code, dataRow.Key3Mei1);
					break;
				// Departments fit only the name to the department display digits before it is
				// joined to the code.
				case KomokuID.K1Bumon:
				case KomokuID.K1Bumon2Tuujou:
					result = KomokuEdit.EditCode(
						beCondition.Key3
						, beCondition.SysInfo
						, dataRow.Key3Code
						, KomokuEdit.GetDisplayDigitText(dataRow.Key3Mei1, beCondition.BumonDisplayDigits));
					break;
				// 担当者
				case KomokuID.K1Tantosya:
				case KomokuID.K1Tantosya2:
					result = KomokuEdit.EditCode(
						beCondition.Key3
						, beCondition.SysInfo
						, dataRow.Key3Code
						, KomokuEdit.GetDisplayDigitText(dataRow.Key3Mei1, beCondition.TantosyaDisplayDigits));
					break;

				// Supplier categories 1 to 5 share one display digit setting.
				case KomokuID.K1TorihikisakiKubun1:
				case KomokuID.K1TorihikisakiKubun2:
				case KomokuID.K1TorihikisakiKubun3:
				case KomokuID.K1TorihikisakiKubun4:
				case KomokuID.K1TorihikisakiKubun5:
					result = KomokuEdit.EditCode(
						beCondition.Key3
						, beCondition.SysInfo
						, dataRow.Key3Code
						, KomokuEdit.GetDisplayDigitText(dataRow.Key3Mei1, beCondition.TorihikisakiKubunDisplayDigits));
					break;
				// Product categories 1 to 5 share one display digit setting.
				case KomokuID.K1SyohinKubun1:
				case KomokuID.K1SyohinKubun2:
				case KomokuID.K1SyohinKubun3:
				case KomokuID.K1SyohinKubun4:
				case KomokuID.K1SyohinKubun5:
					result = KomokuEdit.EditCode(
						beCondition.Key3
						, beCondition.SysInfo
						, dataRow.Key3Code
						, KomokuEdit.GetDisplayDigitText(dataRow.Key3Mei1, beCondition.SyohinKubunDisplayDigits));
					break;
				// 摘要コード
				case KomokuID.K1Tekiyo:
					result = KomokuEdit.EditCode(
						beCondition.Key3
						, beCondition.SysInfo
						, dataRow.Key3Code
						, KomokuEdit.GetDisplayDigitText(dataRow.Key3Mei1, beCondition.TekiyoDisplayDigits));
					break;
				// PJ
				case KomokuID.K1Project:
					result = KomokuEdit.EditCode(
						beCondition.Key3
						, beCondition.SysInfo
						, dataRow.Key3Code
						, KomokuEdit.GetDisplayDigitText(dataRow.Key3Mei1, beCondition.ProjectDisplayDigits));
					break;
				// 想定外
				default:
					throw new TormetoArgumentException();
			}
			return result;
		}

		/// <summary>
		/// コードと名称から管理外を入れた表示項目の文字列を作ります。
		/// </summary>
		/// <param name="beCondition"></param>
		/// <param name="dataRow"></param>
		/// <returns></returns>
		private static string GetKey3CodeMei1Kanrigai(BES3300Condition beCondition, BES3300 dataRow)
		{
			// Builds the out-of-scope label, indented and sized to line up with the normal key 3
			// text for the same item.
			int kubunKeta = 0;
			int displayDigits = 0;

			// Each case sets the indent, which is the code width plus 2, and the total width,
			// which is the indent plus the name display digits.
			switch (beCondition.Key3)
			{
				// These items have no indent and no width, so the label is returned unfitted.
				case KomokuID.K1ChumonNo2:
				// 色
				case KomokuID.K1Color:
				// サイズ
				case KomokuID.K1Size:
				case KomokuID.K1Bikou:
				case KomokuID.K1SyohinMei:
					kubunKeta = 0;
					break;
				// 型カラーサイズ(品番管理)
				case KomokuID.K1Kikaku:
					kubunKeta = 0;
					displayDigits = beCondition.Key3KikakuKatabanDisplayDigits + 2;
					break;
				// 明細摘要
				case KomokuID.K1Denpyo:
					kubunKeta = 0;
					displayDigits = beCondition.TekiyoDisplayDigits + 2;
					break;
				// 品番（品番管理）
				case KomokuID.K1Syohin:
					// Products indent by the product code width only when the code is shown, as in
					// GetKey3CodeMei1.
					if (beCondition.IsScd)
					{
						// Example: product code digits 8 and name digits 30 give an indent of 10
						// and a total width of 40.
						kubunKeta = beCondition.SysInfo.SyohinKeta + 2;
						displayDigits = kubunKeta + beCondition.SyohinMeiDisplayDigits;
					}
					else
					{
						kubunKeta = 0;
						displayDigits = beCondition.SyohinMeiDisplayDigits;
					}
					break;
				case KomokuID.K1Torihikisaki:
					// Example: supplier code digits 6 and display digits 20 give an indent of 8
					// and a total width of 28.
					kubunKeta = beCondition.SysInfo.ShireKeta + 2;
					displayDigits = kubunKeta + beCondition.TorihikisakiDisplayDigits;
					break;
				// 部門２コード
				case KomokuID.K1Bumon2:
				// All three department kinds share the department code width and the department
				// display digits.
				case KomokuID.K1Bumon:
				case KomokuID.K1Bumon2Tuujou:
					kubunKeta = beCondition.SysInfo.BumonKeta + 2;
					displayDigits = kubunKeta + beCondition.BumonDisplayDigits;
					break;
				// 担当者コード
				case KomokuID.K1Tantosya:
				case KomokuID.K1Tantosya2:
					// Both staff kinds share the staff code width and the staff display digits.
					kubunKeta = beCondition.SysInfo.TantosyaKeta + 2;
					displayDigits = kubunKeta + beCondition.TantosyaDisplayDigits;
					break;
				case KomokuID.K1TorihikisakiKubun1:
				case KomokuID.K1TorihikisakiKubun2:
				case KomokuID.K1TorihikisakiKubun3:
				case KomokuID.K1TorihikisakiKubun4:
				case KomokuID.K1TorihikisakiKubun5:
					// Supplier categories use the supplier category code width.
					kubunKeta = beCondition.SysInfo.ShireKubunKeta + 2;
					displayDigits = kubunKeta + beCondition.TorihikisakiKubunDisplayDigits;
					break;

				case KomokuID.K1SyohinKubun1:
				case KomokuID.K1SyohinKubun2:
				case KomokuID.K1SyohinKubun3:
				case KomokuID.K1SyohinKubun4:
				case KomokuID.K1SyohinKubun5:
					// Product categories use the product category code width.
					kubunKeta = beCondition.SysInfo.SyohinKubunKeta + 2;
					displayDigits = kubunKeta + beCondition.SyohinKubunDisplayDigits;
					break;
				// 摘要コード
				case KomokuID.K1Tekiyo:
					// Summary codes use the summary code width and the summary display digits.
					kubunKeta = beCondition.SysInfo.TekiyoKeta + 2;
					displayDigits = kubunKeta + beCondition.TekiyoDisplayDigits;
					break;
				// PJ
				case KomokuID.K1Project:
					// Projects use a fixed indent of 18 and not a system digit setting.
					kubunKeta = 18;
					displayDigits = kubunKeta + beCondition.ProjectDisplayDigits;
					break;
				default:
					throw new TormetoArgumentException();
			}
			// The indent spaces go in front of the label, so the label starts where the name would
			// start.
			string code = new string(' ', kubunKeta) + "管  理  外";
			// A width of zero, whether set by the case or from zero display digits, skips fitting.
			if (displayDigits > 0)
			{
				return KomokuEdit.GetDisplayDigitText(code, displayDigits);
			}
			return code;
		}

		/// <summary>
		/// Excel output chooses between two designs by print type only. Tabular mode is not
		/// considered here.
		/// </summary>
		protected override OutputDesignLayout GetOutputDesignLayoutExcel()
		{
			if (this.CurrentCondition.InjiTypeSyohin)
			{
				return PelrinixOutputControllerBase.GetDesign(this.CallerId, "TORMETO.Pelrinix.S3300.Syohin.ExcelDesign");
			}
			return PelrinixOutputControllerBase.GetDesign(this.CallerId, "TORMETO.Pelrinix.S3300.Shire.ExcelDesign");
		}
		#endregion

		/// <summary>
		/// Excel作成用
		/// </summary>
		protected override List<string> GetInvisibleTypeList()
		{
			// Collects the Excel column names to hide for the current condition and system
			// settings. A column stays visible unless a rule below adds it.
			List<string> columnList = new List<string>();

			// キー１
			if (this.CurrentCondition.Key1 != KomokuID.K1Torihikisaki)
			{
				// A second name column exists only for suppliers, so it is hidden for any other
				// key 1.
				columnList.Add("ColKey1Mei2");
				if (this.CurrentCondition.Key1 == KomokuID.None)
				{
					// With no key 1, the code and name columns are all hidden.
					columnList.Add("ColKey1Code");
					columnList.Add("ColKey1Mei1");
				}
				else if (this.CurrentCondition.Key1 == KomokuID.K1Bikou
					|| this.CurrentCondition.Key1 == KomokuID.K1Kikaku
					|| this.CurrentCondition.Key1 == KomokuID.K1Color
					|| this.CurrentCondition.Key1 == KomokuID.K1Size
					|| this.CurrentCondition.Key1 == KomokuID.K1Denpyo
					|| this.CurrentCondition.Key1 == KomokuID.K1ChumonNo2
				)
				{
					// These items have a code only, so the name column is hidden. Example: key 1
					// as colour hides ColKey1Mei2 and ColKey1Mei1 but keeps the code.
					columnList.Add("ColKey1Mei1");
				}
			}
			// キー２
			if (this.CurrentCondition.Key2 != KomokuID.K1Torihikisaki)
			{
				// Key 2 follows the same rules as key 1.
				columnList.Add("ColKey2Mei2");
				if (this.CurrentCondition.Key2 == KomokuID.None)
				{
					columnList.Add("ColKey2Code");
					columnList.Add("ColKey2Mei1");
				}
				else if (this.CurrentCondition.Key2 == KomokuID.K1Bikou
					|| this.CurrentCondition.Key2 == KomokuID.K1Kikaku
					|| this.CurrentCondition.Key2 == KomokuID.K1Color
					|| this.CurrentCondition.Key2 == KomokuID.K1Size
					|| this.CurrentCondition.Key2 == KomokuID.K1Denpyo
					|| this.CurrentCondition.Key2 == KomokuID.K1ChumonNo2
					)
				{
					columnList.Add("ColKey2Mei1");
				}
			}
			// キー３
			if (this.CurrentCondition.Key3 != KomokuID.K1Torihikisaki)
			{
				// Key 3 has no None option, so only its second name column is hidden.
				columnList.Add("ColKey3Mei2");
			}
			// キー３（商品を選択時かつ通常商品なのに商品コードを消す）
			if (this.CurrentCondition.Key3 == KomokuID.K1Syohin && !this.CurrentCondition.IsScd)
			{
				// For a product key 3 without IsScd, the code column is hidden, matching the
				// name-only text in GetKey3CodeMei1.
				columnList.Add("ColKey3Code");
			}

			// 発注数
			if (!this.CurrentCondition.IsHacSu)
			{
				// Each quantity and amount column is hidden when its output flag in the condition
				// is off.
				columnList.Add("ColHachusu");
			}
			// 発注金額
			if (!this.CurrentCondition.IsHacKingaku)
			{
				columnList.Add("ColHachuKingaku");
			}
			// 消費税
			if (!this.CurrentCondition.IsZei)
			{
				columnList.Add("ColSyohizeiTo");
			}
			// 入荷数
			if (!this.CurrentCondition.IsNyukaSu)
			{
				columnList.Add("ColNyukasu");
			}
			// 発注残数
			if (!this.CurrentCondition.IsHacZansu)
			{
				columnList.Add("ColHachuZansu");
			}
			// 発注残金額
			if (!this.CurrentCondition.IsHacZandaka)
			{
				columnList.Add("ColHachuZandaka");
			}

			// 商品項目１
			if (this.SysInfo.SyohinKomoku1Gokei == OnOffType.Off || !this.CurrentCondition.IsSKomoku1)
			{
				// Item total columns are hidden if either the system total setting is Off or the
				// condition flag is off, so both must be on to show them.
				columnList.Add("ColSyohinKomoku1");
			}
			// 商品項目２
			if (this.SysInfo.SyohinKomoku2Gokei == OnOffType.Off || !this.CurrentCondition.IsSKomoku2)
			{
				columnList.Add("ColSyohinKomoku2");
			}
			// 商品項目３
			if (this.SysInfo.SyohinKomoku3Gokei == OnOffType.Off || !this.CurrentCondition.IsSKomoku3)
			{
				columnList.Add("ColSyohinKomoku3");
			}

			// 仕入項目１
			if (this.SysInfo.ShireKomoku1Gokei == OnOffType.Off || !this.CurrentCondition.IsRKomoku1)
			{
				columnList.Add("ColShireKomoku1");
			}
			// 仕入項目２
			if (this.SysInfo.ShireKomoku2Gokei == OnOffType.Off || !this.CurrentCondition.IsRKomoku2)
			{
				columnList.Add("ColShireKomoku2");
			}
			// 仕入項目３
			if (this.SysInfo.ShireKomoku3Gokei == OnOffType.Off || !this.CurrentCondition.IsRKomoku3)
			{
				columnList.Add("ColShireKomoku3");
			}

			// 品番フリー欄２
			if (!this.CurrentCondition.IsSyohinMei2)
			{
				// Sub-item columns follow the same flags that GetDisplayCollection uses when
				// deciding which sub-rows to create.
				columnList.Add("ColSyohinMei2");
			}
			// 型
			if (!this.CurrentCondition.IsKikaku)
			{
				columnList.Add("ColKikakuKataban");
			}
			// カラー
			if (!this.CurrentCondition.IsColor)
			{
				columnList.Add("ColColor");
			}
			// サイズ
			if (!this.CurrentCondition.IsSize)
			{
				columnList.Add("ColSize");
			}

			// An empty list means every column is shown.
			return columnList;
		}

		#region 出力状態共通クラス
		/// <summary>
		/// 出力処理状態用クラス
		/// </summary>
		private class OutputWorkerState : OutputWorkerStateBase
		{
			/// <summary>
			/// Typed view of the base view document. It holds because CreateViewDocument returns a
			/// ViewDocument.
			/// </summary>
			public ViewDocument ViewDocument { get { return (ViewDocument)base.ViewDocument; } set { base.ViewDocument = value; } }

			/// <summary>
			/// Holds the report condition and output condition for one display or output run.
			/// </summary>
			public OutputWorkerState(BES3300Condition condition, OutputConditionEx outputCondition)
				: base(condition, outputCondition)
			{
			}

			/// <summary>
			/// Supplies the report-specific document with the AllResult and ReportResult lists that
			/// ReflectedViewDocument fills.
			/// </summary>
			protected override IViewDocument CreateViewDocument()
			{
				return new ViewDocument();
			}
		}
		#endregion
	}
}
