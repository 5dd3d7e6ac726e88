/*
 * Drives one report screen and its printed or exported output by filling in the hooks of a shared
 * report-controller base class. Calculation goes through a proxy from CPZ3A00Factory keyed by
 * CallerId. On screen, ReflectedViewDocument keeps the raw rows in the view document alongside a
 * filtered, cloned copy. For output, ExecuteOutputHelper runs the calculation again through
 * OutputHelper, and AddEntityList filters the rows the same way, wraps them and runs the output
 * engine. CreateDisplayData is the single filter both paths share. GetInvisibleTypeList and
 * SetColor turn the current condition and colour settings into hidden columns and layout colours.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;
using TORMETO.UITools;
using TORMETO.ClientTemplates.OutputClients;

namespace TORMETO.Pelrinix.Client.Report.Z3A00
{

	/// <summary>
	/// ŽóŽåŠó“üˆê——(ƒJƒits) ‚ÌAï¿½W¥Å~ÌXo[N‚Å™siB
	/// </summary>
	internal class ReportController : PelrinixReportControllerBase<BEZ3A00Condition>
	{
		/// <summary>
		/// The dialog fields are not declared in this class, so they come from the base controller.
		/// Each dialog receives this controller, which gives it access to members such as the
		/// internal CreateDisplayData overload.
		/// </summary>
		public ReportController(MainForm mainForm, IContainer container)
			: base(mainForm, container)
		{
			this.m_ConditionDialog = new ConditionDialog(this);
			this.m_ItemSelectDialog = new ItemSelectDialog(this);
		}

		/// <summary>
		/// Hides the base property with a cast to the concrete MainForm. It throws
		/// InvalidCastException if the base holds any other form type.
		/// </summary>
		public new MainForm MainForm
		{
			get
			{
				return (MainForm)base.MainForm;
			}
		}

		/// <summary>
		/// A comma-separated list of 17 colour slots, indexed from 0. Only slots 0 (ruled lines), 1
		/// (title row), 2 (detail row) and 8 (negative values) are named. These are the same
		/// indexes SetColor reads from OutputCondition.ColorSetting, so the two must change
		/// together.
		/// </summary>
		public override string ColorItemName
		{
			get
			{
				return "罫線,タイトル行,明細行,,,,,,マイナス値,,,,,,,,";
			}
		}

		/// <summary>
		/// Casts to the nested OutputWorkerState. This holds because CreateDisplayViewState creates
		/// that type.
		/// </summary>
		private OutputWorkerState DisplayViewState
		{
			get
			{
				return (OutputWorkerState)base.DisplayViewState;
			}
			set
			{
				base.DisplayViewState = value;
			}
		}

		/// <summary>
		/// base.Load runs first. The two assignments after it therefore overwrite whatever
		/// base.Load left in OutputCondition for text-file visibility and tabular output. The base
		/// result is returned unchanged.
		/// </summary>
		public override bool Load()
		{
			var ret = base.Load();

			// ŽóV•Ê‚É•s—v‚È—ñ‚ğ”ñ•\¦‚É‚·‚éB•\¦‚·‚é‚ÆAIƒpƒŒƒbƒgŽg—pŽž‚Ì‚Ý“ü‚éA‚Á‚Ä‚¢‚¤—ñ‚ª‚Å‚«‚‚¦‚Ä‚µ‚Ü¤‚Á‚½B
			this.OutputCondition.TextFileVisible = false;
			this.OutputCondition.TabularEnabled = false;

			return ret;
		}

		/// <summary>
		/// A new proxy is created for each call, and both loading and saving are keyed by CallerId.
		/// </summary>
		protected override TORMETO.BaseFramework.BusinessEntityResult<List<BEAMC>> GetAMC()
		{
			return CPZ3A00Factory.Create().LoadPelrinixApp(this.CallerId);
		}
		protected override void SaveAMC(List<BEAMC> amcList)
		{
			CPZ3A00Factory.Create().SavePelrinixApp(this.CallerId, amcList);
		}
		/// <summary>
		/// The three key lists are empty, so this report offers no key1, key2 or key3 items to the
		/// base class.
		/// </summary>
		protected override List<KomokuID> GetKey1IDList()
		{
			return new List<KomokuID>();
		}
		protected override List<KomokuID> GetKey2IDList()
		{
			return new List<KomokuID>();
		}
		protected override List<KomokuID> GetKey3IDList()
		{
			return new List<KomokuID>();
		}
		/// <summary>
		/// Item IDs handed to the base class for output-range conditions. Order and membership here
		/// are separate from the column list below.
		/// </summary>
		protected override List<KomokuID> GetOutputRangeIDList()
		{
			return new List<KomokuID>()
			{
				KomokuID.JuchuHachuKubun,
				KomokuID.JuchubiKansan,
				KomokuID.HachubiKansan,
				KomokuID.SyoriMei,
				KomokuID.DenpyoNo,
				KomokuID.JuchuMaisu,
				KomokuID.HachuMaisu,
				KomokuID.JuchuNo,
				KomokuID.ChumonNo,
				KomokuID.TokuisakiCode,
				KomokuID.Tokuisakimei1,
				KomokuID.HachusakiCode,
				KomokuID.Hachusakimei1,
				KomokuID.JuchuKingakuZeikomi,
				KomokuID.GenkaKingakuZeikomiKansan,
				KomokuID.JuchuProchokusousakiCode,
				KomokuID.JuchuNo2,
				KomokuID.JuchuTantousyCode,
				KomokuID.JuchuBumonCode,
				KomokuID.JuchuTekiyo,
				KomokuID.JuchuProCode,
				KomokuID.ProUriHachuChokusousakiCode,
			};
		}
		/// <summary>
		/// The column names are plain strings, so the compiler cannot catch a misspelt or renamed
		/// entry. The list is grouped into header, partner, amount, product, order-side,
		/// purchase-side, free-item and memo blocks.
		/// </summary>
		protected override List<KomokuItem> GetKomokuColumnList()
		{
			return new List<KomokuItem>()
			{
				new KomokuItem("JuchuHachuKubun"),
				new KomokuItem("Juchubi"),
				new KomokuItem("Hachubi"),
				new KomokuItem("SyoriMei"),
				new KomokuItem("DenpyoNo"),
				new KomokuItem("JuchuMaisu"),
				new KomokuItem("HachuMaisu"),

				new KomokuItem("JuchuNo"),
				new KomokuItem("ChumonNo"),

				new KomokuItem("DisplayTokuisakiCode"),
				new KomokuItem("TokuisakiMei1"),
				new KomokuItem("DisplayHachusakiCode"),
				new KomokuItem("HachusakiMei1"),

				new KomokuItem("JuchuZeikomiGokei"),
				new KomokuItem("HachuZeikomiGokei"),
				new KomokuItem("JuchuChokusousakiCode"),
				new KomokuItem("JuchuNo2"),

				new KomokuItem("JuchuTantousyaCode"),
				new KomokuItem("JuchuBumonCode"),
				new KomokuItem("JuchuTekiyomei"),
				new KomokuItem("JuchuProjectCode"),

				new KomokuItem("HachuChokusousakiCode"),
				new KomokuItem("ChumonNo2"),
				new KomokuItem("HachuTantousyaCode"),
				new KomokuItem("HachuBumonCode"),
				new KomokuItem("HachuTekiyomei"),
				new KomokuItem("HachuProjectCode"),
				new KomokuItem("FusenText"),

				new KomokuItem("DisplaySyohinCode"),
				new KomokuItem("SyohinMei"),
				new KomokuItem("SyohinMei2"),
				new KomokuItem("Kikaku"),
				new KomokuItem("Color"),
				new KomokuItem("Size"),
				new KomokuItem("SokoCode"),

				new KomokuItem("JuchuTaniKubun"),
				new KomokuItem("JuchuLotNo"),
				new KomokuItem("JuchuLotYukoKigen"),
				new KomokuItem("JuchuIrisu"),
				new KomokuItem("JuchuHakosu"),
				new KomokuItem("JuchuSuryo"),
				new KomokuItem("JuchuTani"),
				new KomokuItem("JuchuTaniKubun1Suryo"),
				new KomokuItem("JuchuTaniKubun1Tani"),
				new KomokuItem("JuchuTanka"),
				new KomokuItem("JuchuKingaku"),
				new KomokuItem("GenTanka"),
				new KomokuItem("Genka"),
				new KomokuItem("Ararieki"),
				new KomokuItem("Riekiritsu"),
				new KomokuItem("BaiTanka"),
				new KomokuItem("BaikaKingaku"),

				new KomokuItem("HachuTaniKubun"),
				new KomokuItem("HachuIrisu"),
				new KomokuItem("HachuHakosu"),
				new KomokuItem("HachuSuryo"),
				new KomokuItem("HachuTani"),
				new KomokuItem("HachuTaniKubun1Suryo"),
				new KomokuItem("HachuTaniKubun1Tani"),
				new KomokuItem("HachuTanka"),
				new KomokuItem("HachuKingaku"),

				new KomokuItem("SyohinKomoku1"),
				new KomokuItem("SyohinKomoku2"),
				new KomokuItem("SyohinKomoku3"),
				new KomokuItem("UriageKomoku1"),
				new KomokuItem("UriageKomoku2"),
				new KomokuItem("UriageKomoku3"),
				new KomokuItem("ShireKomoku1"),
				new KomokuItem("ShireKomoku2"),
				new KomokuItem("ShireKomoku3"),

				new KomokuItem("JuchuBiko"),
				new KomokuItem("HachuBiko"),

			};
		}

		/// <summary>
		/// Supplies the nested state type. The casts in DisplayViewState and ExecuteOutputHelper
		/// depend on it.
		/// </summary>
		protected override OutputWorkerStateBase CreateDisplayViewState(BEZ3A00Condition condition, OutputConditionEx outputCondition)
		{
			return new OutputWorkerState(condition, outputCondition);
		}

		/// <summary>
		/// The screen-side calculation. OutputHelper makes the same proxy call separately for
		/// printed output.
		/// </summary>
		protected override BusinessResult CalculateOutput(BEZ3A00Condition condition)
		{
			return CPZ3A00Factory.Create().CalculateOutput(this.CallerId, condition);
		}

		/// <summary>
		/// ˆê——‰æ–Êƒtƒ‰ƒO‚Ì‚Ý‚Ì•\¦
		/// </summary>
		/// <remarks>
		/// ƒJ[ƒo[ƒrƒ…[AŒŸõ‚ğÝ’è‚Å‚«‚È‚¢‚Ì‚ÅA‚»‚ÌÝ’è‚ğ”ñ•\¦‚É‚·‚éB
		/// </remarks>
		protected override void ReflectedViewDocument(IViewDocument view, BusinessResult resultBase, object state)
		{
			// Precondition: resultBase must be a BusinessEntityResult<List<BEZ3A00>>. With the as
			// cast, any other type leaves calcResult null, and reading Target then throws.
			var calcResult = resultBase as BusinessEntityResult<List<BEZ3A00>>;
			var document = (ViewDocument)view;

			// Both lists are cleared before filling, so a repeated calculation replaces the
			// previous rows instead of appending to them. AllResult keeps the unfiltered entities
			// as received.
			document.AllResult.Clear();
			document.AllResult.AddRange(calcResult.Target);
			document.ReportResult.Clear();
			// The filter uses CurrentCondition, not the state argument. ReportResult gets clones,
			// so changes to displayed rows do not reach the entities in AllResult.
			document.ReportResult.AddRange(CreateDisplayData(calcResult.Target, this.CurrentCondition));
		}

		/// <summary>
		/// Internal overload for other classes in this assembly. It always filters by
		/// CurrentCondition.
		/// </summary>
		internal List<BEZ3A00> CreateDisplayData(List<BEZ3A00> beZ3A00Collection)
		{
			return this.CreateDisplayData(beZ3A00Collection, this.CurrentCondition);
		}
		/// <summary>
		/// Builds a new list of clones, keeping input order. Example: three rows with IsFirstMeisai
		/// true, false and true, and IsOutputDetail false, give two clones (the first and third
		/// rows). With IsOutputDetail true, all three are cloned. An empty input gives an empty
		/// list, and a null input throws inside ForEach.
		/// </summary>
		private List<BEZ3A00> CreateDisplayData(List<BEZ3A00> beZ3A00Collection, BEZ3A00Condition condition)
		{
			var cloneCollection = new List<BEZ3A00>();

			beZ3A00Collection.ForEach(entity =>
			{
				// For plain bools this reads as: keep the row when IsOutputDetail is true or when
				// the entity is a first detail row.
				if (!(condition.IsOutputDetail == false && entity.IsFirstMeisai == false))
				{
					cloneCollection.Add(entity.Clone());
				}
			});

			return cloneCollection;
		}

		/// <summary>
		/// Returns a fresh document on every call and does not read the passed output condition.
		/// </summary>
		protected override OutputDocument GetOutputDocument(OutputConditionEx OutputCondition)
		{
			return new Z3A00OutputDocument();
		}

		/// <summary>
		/// Passes the engine itself as the document and AddEntityList as the callback. A false
		/// result means the user cancelled, the calculation reported an error, or the engine run
		/// was not Normal. In each of those cases outputEngine.Cancel is set.
		/// </summary>
		protected override void ExecuteOutputHelper(WaitContext context, OutputWorkerStateBase workerState, OutputEngine outputEngine)
		{
			// ˆê——A”„ã‚UŠÛŠÇ—Aî•ñóÝŒÉßâÝ’è²ºá¯¸oE‹L‰¯İ’èM¸×¸½Aío×¶¯¸oE‹L‹Œ³İ’è
			if (!this.OutputHelper(context, ((OutputWorkerState)workerState), outputEngine, AddEntityList))
			{
				outputEngine.Cancel = true;
				return;
			}
		}

		/// <summary>
		/// Generic over the document type, so the caller supplies both the target and the routine
		/// that adds rows to it. Cancellation is checked before the server call, after it, and once
		/// more at the end. A cancel raised during a long calculation is therefore honoured without
		/// adding records.
		/// </summary>
		private bool OutputHelper<T>(WaitContext context, ReportController.OutputWorkerState state, T document, Func<T, List<BEZ3A00>, bool> addZ3A00List)
		{
			var condition = state.Condition;
			var outputCondition = state.OutputCondition;

			// WaitDialogExÅŸ„ÌTemp’d—Í¤Ä²¹Ş³¨¤Æ‘æ“ñˆø”‚ÌOutputConditonExí“¬«Ù÷ªÄËŞŞ°‚É×‚ÌECancelÌÀÊŞ°ÃŞª¸Ä‚ğİ’è‚¨¤ˆê——‚Å…‚êœE‚E×İ“¶İ’è
			if (context.Cancel)
			{
				return false;
			}

			// The output path does not reuse the rows already in the view document. It
			// recalculates from the condition stored in the worker state.
			var resultEntity = CPZ3A00Factory.Create().CalculateOutput(this.CallerId, condition);

			// ˆê——A”„ã‚UŠÛŠÇ—Aî•ñóÝŒÉßâÝ’è²ºá¯¸o‹L‰¯İ’è‚Å…‚êœE‚E×İ“¶İ’è
			if (context.Cancel)
			{
				return false;
			}

			// A status that is neither Normal nor Error adds no records. It still returns true
			// unless a cancel has been raised by then.
			if (resultEntity.Status == BusinessStatus.Normal)
			{
				if (!addZ3A00List(document, resultEntity.Target))
				{
					return false;
				}
			}
			else if (resultEntity.Status == BusinessStatus.Error)
			{
				//ŞŞ¯¸î•ñİ’èAŒ“¶İˆ——‚Ì•s‰Â—v‚ç•ƒ‰ƒCƒAƒEƒeˆ——‚Ì‰Â”\«‚ğl—¿‚µA“¯³G‰üš‚·‚éBó×ŞŞÊŞ×İ×¸ŞİŞ…Ú²İÀŞÄËŞŞ°‚ÉŞŞ¯¸î•ñóÝŒÉßâÝ’èE‹L‰¯
				state.ErrorInfo = resultEntity;
				return false;
			}

			// ˆê——A”„ã‚UŠÛŠÇ—Aî•ñóÝŒÉßâÝ’è²ºá¯¸o‹L‰¯İ’è‚Å…‚êœE‚E×İ“¶İ’è
			if (context.Cancel)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Converts calculated entities into output records and runs the engine once. It returns
		/// true only when ExecuteCurrentDocument reports Normal.
		/// </summary>
		private bool AddEntityList(OutputEngine engine, List<BEZ3A00> addList)
		{
			var outputTarget = new List<Z3A00OutputEntity>();
			// Precondition: engine.Document.Header must be a List<BEZ3A00Condition> with at least
			// one element. Otherwise the cast or the index throws. Printed output is then filtered
			// by the condition stored in the document header, not by CurrentCondition.
			var condition = ((List<BEZ3A00Condition>)(object)engine.Document.Header)[0];

			// With a null list, nothing is wrapped, but an empty record list is still added and
			// the document is still executed.
			if (addList != null)
			{
				// Applies the same detail and first-row filter used on screen, then wraps each
				// clone in a Z3A00OutputEntity.
				CreateDisplayData(addList, condition).ForEach(z4a00 => outputTarget.Add(new Z3A00OutputEntity(z4a00)));
			}

			engine.Document.AddRecords(outputTarget);
			return engine.ExecuteCurrentDocument().Status == BusinessStatus.Normal;
		}

		protected override OutputDesignLayout GetOutputDesignLayout()
		{
			// The layout editor is given CurrentCondition, and the layout is edited under a fixed
			// design key for this report.
			var LayoutEditor = new LayoutEditorZ3A00(this.CurrentCondition);
			return LayoutEditor.Edit(this.CallerId, "TORMETO.Pelrinix.Z3A00.OutputDesign");
		}

		protected override void SetColor(OutputEngine outputEngine)
		{
			// ColorSetting needs at least 9 entries, and the layout must contain the Line pen and
			// the Title, Detail and Minus colour types. A missing key or a short array throws.
			outputEngine.DesignLayout.PenTypes["Line"].Color = this.OutputCondition.ColorSetting[0];
			outputEngine.DesignLayout.ColorTypes["Title"].ForeColor = this.OutputCondition.ColorSetting[1];
			outputEngine.DesignLayout.ColorTypes["Detail"].ForeColor = this.OutputCondition.ColorSetting[2];
			outputEngine.DesignLayout.ColorTypes["Minus"].ForeColor = this.OutputCondition.ColorSetting[8];
		}

		protected override OutputDesignLayout GetOutputDesignLayoutExcel()
		{
			// The Excel layout is loaded directly under its own design key, with no editor step.
			return PelrinixOutputControllerBase.GetDesign(this.CallerId, "TORMETO.Pelrinix.Z3A00.ExcelDesign");
		}

		/// <summary>
		/// Returns the names of the layout columns to hide for CurrentCondition. Each column is
		/// hidden when its own flag is false. Detail-level columns are also hidden whenever
		/// IsOutputDetail is false, and a few further depend on system settings. Example: with
		/// IsOutputDetail true, IsSokoCode true and ZaikoKanri Off, ColSokoCode is still hidden.
		/// </summary>
		protected override List<string> GetInvisibleTypeList()
		{
			var invisibleTypeList = new List<string>();

			#region •\ö~­İİ¸Ş”»’è

			// JuchuHachuKubun is gated on IsOutputDetail, even though the header columns that
			// follow are not.
			if (this.CurrentCondition.IsOutputDetail == false || this.CurrentCondition.IsJuchuHachuKubun == false)
			{
				invisibleTypeList.Add("ColJuchuHachuKubun");
			}
			if (this.CurrentCondition.IsJuchubi == false)
			{
				invisibleTypeList.Add("ColJuchubi");
			}
			if (this.CurrentCondition.IsHachubi == false)
			{
				invisibleTypeList.Add("ColHachubi");
			}
			if (this.CurrentCondition.IsSyoriMei == false)
			{
				invisibleTypeList.Add("ColSyoriMei");
			}
			if (this.CurrentCondition.IsDenpyoNo == false)
			{
				invisibleTypeList.Add("ColDenpyoNo");
			}
			if (this.CurrentCondition.IsJuchuMaisu == false)
			{
				invisibleTypeList.Add("ColJuchuMaisu");
			}
			if (this.CurrentCondition.IsHachuMaisu == false)
			{
				invisibleTypeList.Add("ColHachuMaisu");
			}

			if (this.CurrentCondition.IsJuchuNo == false)
			{
				invisibleTypeList.Add("ColJuchuNo");
			}
			if (this.CurrentCondition.IsChumonNo == false)
			{
				invisibleTypeList.Add("ColChumonNo");
			}

			if (this.CurrentCondition.IsTokuisakiCode == false)
			{
				invisibleTypeList.Add("ColTokuisakiCode");
			}
			if (this.CurrentCondition.IsTokuisakiMei == false)
			{
				invisibleTypeList.Add("ColTokuisakiMei");
			}
			if (this.CurrentCondition.IsHachusakiCode == false)
			{
				invisibleTypeList.Add("ColHachusakiCode");
			}
			if (this.CurrentCondition.IsHachusakiMei == false)
			{
				invisibleTypeList.Add("ColHachusakiMei");
			}

			if (this.CurrentCondition.IsJuchuKingakuZeikomi == false)
			{
				invisibleTypeList.Add("ColJuchuKingakuZeikomi");
			}
			if (this.CurrentCondition.IsHachuKingakuZeikomi == false)
			{
				invisibleTypeList.Add("ColHachuKingakuZeikomi");
			}
			if (this.CurrentCondition.IsJuchuChokusosakiCode == false)
			{
				invisibleTypeList.Add("ColJuchuChokusosakiCode");
			}
			if (this.CurrentCondition.IsJuchuNo2 == false)
			{
				invisibleTypeList.Add("ColJuchuNo2");
			}

			if (this.CurrentCondition.IsJuchuTantosyaCode == false)
			{
				invisibleTypeList.Add("ColJuchuTantosyaCode");
			}
			if (this.CurrentCondition.IsJuchuBumonCode == false)
			{
				invisibleTypeList.Add("ColJuchuBumonCode");
			}
			if (this.CurrentCondition.IsJuchuTekiyoMei == false)
			{
				invisibleTypeList.Add("ColJuchuTekiyoMei");
			}
			if (this.CurrentCondition.IsJuchuProCode == false)
			{
				invisibleTypeList.Add("ColJuchuProCode");
			}

			if (this.CurrentCondition.IsHachuChokusosakiCode == false)
			{
				invisibleTypeList.Add("ColHachuChokusosakiCode");
			}
			if (this.CurrentCondition.IsChumonNo2 == false)
			{
				invisibleTypeList.Add("ColChumonNo2");
			}
			if (this.CurrentCondition.IsHachuTantosyaCode == false)
			{
				invisibleTypeList.Add("ColHachuTantosyaCode");
			}
			if (this.CurrentCondition.IsHachuBumonCode == false)
			{
				invisibleTypeList.Add("ColHachuBumonCode");
			}
			if (this.CurrentCondition.IsHachuTekiyoMei == false)
			{
				invisibleTypeList.Add("ColHachuTekiyoMei");
			}
			if (this.CurrentCondition.IsHachuProCode == false)
			{
				invisibleTypeList.Add("ColHachuProCode");
			}
			if (this.CurrentCondition.IsFusen == false)
			{
				invisibleTypeList.Add("ColFusen");
			}

			if (this.CurrentCondition.IsOutputDetail == false || this.CurrentCondition.IsSyohinCode == false)
			{
				invisibleTypeList.Add("ColSyohinCode");
			}
			if (this.CurrentCondition.IsOutputDetail == false || this.CurrentCondition.IsSyohinMei == false)
			{
				invisibleTypeList.Add("ColSyohinMei");
			}
			if (this.CurrentCondition.IsOutputDetail == false || this.CurrentCondition.IsSyohinMei2 == false)
			{
				invisibleTypeList.Add("ColSyohinMei2");
			}
			if (this.CurrentCondition.IsOutputDetail == false || this.CurrentCondition.IsKikakuKataban == false)
			{
				invisibleTypeList.Add("ColKikakuKataban");
			}
			if (this.CurrentCondition.IsOutputDetail == false || this.CurrentCondition.IsColor == false)
			{
				invisibleTypeList.Add("ColColor");
			}
			if (this.CurrentCondition.IsOutputDetail == false || this.CurrentCondition.IsSize == false)
			{
				invisibleTypeList.Add("ColSize");
			}
			// ZaikoKanri is compared as a RevOnOffType. The lot checks below use OnOffType, so the
			// two Off values belong to different enums.
			if (this.CurrentCondition.IsOutputDetail == false || this.CurrentCondition.IsSokoCode == false || this.CurrentCondition.SysInfo.ZaikoKanri == RevOnOffType.Off)
			{
				invisibleTypeList.Add("ColSokoCode");
			}
			if (this.CurrentCondition.IsOutputDetail == false || this.CurrentCondition.IsJuchuTaniKubun == false)
			{
				invisibleTypeList.Add("ColJuchuTaniKubun");
			}
			if (this.CurrentCondition.IsOutputDetail == false || this.CurrentCondition.IsJuchuLotNo == false || this.CurrentCondition.SysInfo.LotOption == OnOffType.Off)
			{
				invisibleTypeList.Add("ColJuchuLotNo");
			}
			if (this.CurrentCondition.IsOutputDetail == false || this.CurrentCondition.IsJuchuLotYukoKigen == false || this.CurrentCondition.SysInfo.LotOption == OnOffType.Off)
			{
				// The column name does not follow the flag name (IsJuchuLotYukoKigen hides
				// ColJuchuLotLimit). Search by the column string when tracing it.
				invisibleTypeList.Add("ColJuchuLotLimit");
			}
			if (this.CurrentCondition.IsOutputDetail == false || this.CurrentCondition.IsJuchuIrisu == false)
			{
				invisibleTypeList.Add("ColJuchuIrisu");
			}
			if (this.CurrentCondition.IsOutputDetail == false || this.CurrentCondition.IsJuchuHakosu == false)
			{
				invisibleTypeList.Add("ColJuchuHakosu");
			}
			if (this.CurrentCondition.IsOutputDetail == false || this.CurrentCondition.IsJuchuSuryo == false)
			{
				invisibleTypeList.Add("ColJuchuSuryo");
			}
			if (this.CurrentCondition.IsOutputDetail == false || this.CurrentCondition.IsJuchuTani == false)
			{
				invisibleTypeList.Add("ColJuchuTani");
			}
			// One flag covers two columns, the quantity and its unit, so both are hidden together.
			if (this.CurrentCondition.IsOutputDetail == false || this.CurrentCondition.IsJuchuTaniKubun1SuryoTani == false)
			{
				invisibleTypeList.Add("ColJuchuTaniKubun1Suryo");
				invisibleTypeList.Add("ColJuchuTaniKubun1Tani");
			}
			if (this.CurrentCondition.IsOutputDetail == false || this.CurrentCondition.IsJuchuTanka == false)
			{
				invisibleTypeList.Add("ColJuchuTanka");
			}
			if (this.CurrentCondition.IsOutputDetail == false || this.CurrentCondition.IsJuchuKingaku == false)
			{
				invisibleTypeList.Add("ColJuchuKingaku");
			}
			// The four cost and margin columns check the controller's own SysInfo.IsArariekiUser.
			// The stock and lot checks above read CurrentCondition.SysInfo instead.
			if (this.CurrentCondition.IsOutputDetail == false || this.SysInfo.IsArariekiUser == false || this.CurrentCondition.IsGenTanka == false)
			{
				invisibleTypeList.Add("ColGenTanka");
			}
			if (this.CurrentCondition.IsOutputDetail == false || this.SysInfo.IsArariekiUser == false || this.CurrentCondition.IsGenka == false)
			{
				invisibleTypeList.Add("ColGenka");
			}
			if (this.CurrentCondition.IsOutputDetail == false || this.SysInfo.IsArariekiUser == false || this.CurrentCondition.IsArarieki == false)
			{
				invisibleTypeList.Add("ColArarieki");
			}
			if (this.CurrentCondition.IsOutputDetail == false || this.SysInfo.IsArariekiUser == false || this.CurrentCondition.IsRiekiritsu == false)
			{
				invisibleTypeList.Add("ColRiekiRitsu");
			}
			if (this.CurrentCondition.IsOutputDetail == false || this.CurrentCondition.IsBaiTanka == false)
			{
				invisibleTypeList.Add("ColBaiTanka");
			}
			if (this.CurrentCondition.IsOutputDetail == false || this.CurrentCondition.IsBaikaKingaku == false)
			{
				invisibleTypeList.Add("ColBaikaKingaku");
			}

			if (this.CurrentCondition.IsOutputDetail == false || this.CurrentCondition.IsHachuTaniKubun == false)
			{
				invisibleTypeList.Add("ColHachuTaniKubun");
			}
			if (this.CurrentCondition.IsOutputDetail == false || this.CurrentCondition.IsHachuIrisu == false)
			{
				invisibleTypeList.Add("ColHachuIrisu");
			}
			if (this.CurrentCondition.IsOutputDetail == false || this.CurrentCondition.IsHachuHakosu == false)
			{
				invisibleTypeList.Add("ColHachuHakosu");
			}
			if (this.CurrentCondition.IsOutputDetail == false || this.CurrentCondition.IsHachuSuryo == false)
			{
				invisibleTypeList.Add("ColHachuSuryo");
			}
			if (this.CurrentCondition.IsOutputDetail == false || this.CurrentCondition.IsHachuTani == false)
			{
				invisibleTypeList.Add("ColHachuTani");
			}
			// As on the order side, one flag hides both the quantity and the unit column.
			if (this.CurrentCondition.IsOutputDetail == false || this.CurrentCondition.IsHachuTaniKubun1SuryoTani == false)
			{
				invisibleTypeList.Add("ColHachuTaniKubun1Suryo");
				invisibleTypeList.Add("ColHachuTaniKubun1Tani");
			}
			if (this.CurrentCondition.IsOutputDetail == false || this.CurrentCondition.IsHachuTanka == false)
			{
				invisibleTypeList.Add("ColHachuTanka");
			}
			if (this.CurrentCondition.IsOutputDetail == false || this.CurrentCondition.IsHachuKingaku == false)
			{
				invisibleTypeList.Add("ColHachuKingaku");
			}

			if (this.CurrentCondition.IsOutputDetail == false || this.CurrentCondition.IsSyohinKomoku1 == false)
			{
				invisibleTypeList.Add("ColSyohinKomoku1");
			}
			if (this.CurrentCondition.IsOutputDetail == false || this.CurrentCondition.IsSyohinKomoku2 == false)
			{
				invisibleTypeList.Add("ColSyohinKomoku2");
			}
			if (this.CurrentCondition.IsOutputDetail == false || this.CurrentCondition.IsSyohinKomoku3 == false)
			{
				invisibleTypeList.Add("ColSyohinKomoku3");
			}
			if (this.CurrentCondition.IsOutputDetail == false || this.CurrentCondition.IsUriageKomoku1 == false)
			{
				invisibleTypeList.Add("ColUriageKomoku1");
			}
			if (this.CurrentCondition.IsOutputDetail == false || this.CurrentCondition.IsUriageKomoku2 == false)
			{
				invisibleTypeList.Add("ColUriageKomoku2");
			}
			if (this.CurrentCondition.IsOutputDetail == false || this.CurrentCondition.IsUriageKomoku3 == false)
			{
				invisibleTypeList.Add("ColUriageKomoku3");
			}
			if (this.CurrentCondition.IsOutputDetail == false || this.CurrentCondition.IsShireKomoku1 == false)
			{
				invisibleTypeList.Add("ColShireKomoku1");
			}
			if (this.CurrentCondition.IsOutputDetail == false || this.CurrentCondition.IsShireKomoku2 == false)
			{
				invisibleTypeList.Add("ColShireKomoku2");
			}
			if (this.CurrentCondition.IsOutputDetail == false || this.CurrentCondition.IsShireKomoku3 == false)
			{
				invisibleTypeList.Add("ColShireKomoku3");
			}

			if (this.CurrentCondition.IsOutputDetail == false || this.CurrentCondition.IsJuchuBiko == false)
			{
				invisibleTypeList.Add("ColJuchuBiko");
			}
			if (this.CurrentCondition.IsOutputDetail == false || this.CurrentCondition.IsHachuBiko == false)
			{
				invisibleTypeList.Add("ColHachuBiko");
			}

			#endregion

			return invisibleTypeList;
		}

		/// <summary>
		/// Holds the condition and output condition for one output run, along with ErrorInfo set by
		/// OutputHelper. It also creates the view document for that run.
		/// </summary>
		private class OutputWorkerState : OutputWorkerStateBase
		{
			/// <summary>
			/// Hides the base property with a cast. This holds because CreateViewDocument below
			/// creates a ViewDocument.
			/// </summary>
			public new ViewDocument ViewDocument
			{
				get
				{
					return ((ViewDocument)base.ViewDocument);
				}
				set
				{
					base.ViewDocument = value;
				}
			}
			public OutputWorkerState(BEZ3A00Condition condition, OutputConditionEx outputCondition)
				: base(condition, outputCondition)
			{
			}

			/// <summary>
			/// The cast to ViewDocument in ReflectedViewDocument relies on this returning the
			/// concrete ViewDocument.
			/// </summary>
			protected override IViewDocument CreateViewDocument()
			{
				return new ViewDocument();
			}
		}
	}
}
