/*
 * Prepares and runs journal printouts for the journal screen on top of the shared journal output
 * base. It builds a JournalOutputDocument that is given the print condition and approval seal,
 * fills a single header record with company, title, business-unit and tax labels, and picks
 * printer settings and slip style from the chosen output design. Before a formal print it can show
 * the formal print dialog, and choosing print-now switches to a test run with generated rows
 * instead of real slips. The same test run can also be started from the print settings dialog or
 * from a preview's formal print button, and each of these builds its own preview engine.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.BaseFramework;
using TORMETO.UITools;
using TORMETO.OutputTools;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.UIParts;
using System.Windows.Forms;

namespace TORMETO.Acc.Client.Journal.A210
{
	/// <summary>
	/// 出力データの制御クラス
	/// </summary>
	public class JournalOutputController : JournalOutputControllerBase<MainForm>
	{
		/// <summary>
		/// Created with the controller and linked back to it in the constructor; its
		/// DisplaySlipStyle later decides the title width cap in AdjustDesignLayout.
		/// </summary>
		private OutputConditionDialog m_OutputConditionDialog = new OutputConditionDialog();

		protected override TormetoOutputConditionDialog OutputConditionDialog
		{
			get { return m_OutputConditionDialog; }
		}


		#region 生成

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="mainForm"></param>
		/// <param name="outputConditionEx"></param>
		/// <param name="outputDesignCatalogList"></param>
		/// <param name="journalIdList"></param>
		public JournalOutputController(
			MainForm mainForm,
			OutputConditionEx outputConditionEx,
			List<BECommonOutputDesignCatalog> outputDesignCatalogList,
			List<int> journalIdList)
			: base(mainForm, outputConditionEx, outputDesignCatalogList, journalIdList)
		{
			// The dialog needs this back reference before use, and TestPrint is then run whenever
			// the print settings dialog raises its TestPrint event.
			m_OutputConditionDialog.OutputController = this;

			//テスト印刷のイベント受け取り
			this.PrintSettingsDialog.TestPrint += TestPrint;
		}

		/// <summary>
		/// 出力条件リストイメージを設定する
		/// </summary>
		/// <param name="slipStyle"></param>
		public void SetOutputConditionDisplaySlipStyle(DisplaySlipStyle slipStyle)
		{
			//表示出力条件画面の出力伝票様式
			m_OutputConditionDialog.DisplaySlipStyle = slipStyle;
		}
		#endregion

		#region 印刷関連
		/// <summary>
		/// 出力設計情報更新時
		/// </summary>
		/// <param name="outputDesignLayout"></param>
		protected override void AdjustDesignLayout(OutputDesignLayout outputDesignLayout)
		{
			// The title width is the printed width of PaperTitle.Name, capped at 28 for the
			// business slip style and 20 otherwise; a title of width 32 becomes 28 or 20, while a
			// title of width 12 stays 12 in both.
			if (this.m_OutputConditionDialog.DisplaySlipStyle == DisplaySlipStyle.BusinessSlipStyle)
			{
				//ガイダンス印刷（業務）
				AccOutputDesignTool.AdjustTitelWidth(outputDesignLayout, "Title",
					Math.Min(StringTool.GetStringWidth(PaperTitle.Name), 28));
			}
			else
			{
				//ガイダンス印刷（簡易）
				AccOutputDesignTool.AdjustTitelWidth(outputDesignLayout, "Title",
					Math.Min(StringTool.GetStringWidth(PaperTitle.Name), 20));
			}
		}

		/// <summary>
		/// 清算帳票の正式印刷設定を行う
		/// </summary>
		protected override void FormalPrintSettings(OutputEngine outputEngine, BECommonOutputDesignCatalog outputDesign)
		{
			// 正式印刷設定テーブルの選択
			if (outputDesign.DesignType == OutputDesignType.User)
			{
				// 清算帳票が正式出力の対象の場合
				outputEngine.PrintSettings.UseFormalPrinterSettings = true;
			}
			else
			{
				// Only user-made designs use the formal printer settings; every other design type
				// turns them off.
				outputEngine.PrintSettings.UseFormalPrinterSettings = false;
			}

			// D/Fの出力に合わせて出力書式を変更する
			JournalOutputDocument doc = outputEngine.Document as JournalOutputDocument;
			// Non-user designs copy the slip style the main form's controller is showing and reset
			// StartParagraph to 1. User designs read bit 256 of Flag2 instead: Flag2 = 261 gives
			// 261 & 256 = 256, so simple style, while Flag2 = 5 gives 0, so business style.
			if (outputDesign.DesignType != OutputDesignType.User)
			{
				// DFの様式設定を使用する
				doc.SlipStyle = ((JournalControllerCore)((MainForm)MainForm).Controller).DisplaySlipStyle;
				// DFは書出しをオフ
				PrintCondition.StartParagraph = 1;
			}
			else
			{
				// 帳票設計の出力形式を使う
				doc.SlipStyle = ((outputDesign.Flag2 & 256) == 256) ?
					DisplaySlipStyle.SimpleSlipStyle : DisplaySlipStyle.BusinessSlipStyle;
			}
		}

		/// <summary>
		/// ヘッダー情報を設定する
		/// </summary>
		/// <param name="outputEngine"></param>
		protected override void SetHeaderInfo(OutputEngine outputEngine)
		{
			// Exactly one header record is built and stored as a one-element list, and
			// SetTestPrintHeader later reads element 0 of that list.
			BEJournalPrintHeader printHeader = new BEJournalPrintHeader();
			// 会社関連情報
			printHeader.CompName = ConditionData.Comp.FormalName;
			// The SSC company name is filled with the same formal company name as CompName.
			printHeader.SscComp = ConditionData.Comp.FormalName;

			// タイトル
			printHeader.Title = PaperTitle.Name;

			// 事業帳票区分
			if (ConditionData.Comp.BuManageMode != BuManageMode.NotManage)
			{
				// 「事業／」を表示する
				printHeader.DrBu = TermTool.事業_区分抜き_半角ｶﾅ;
				// When business units are managed, both sides show the unit label and the tax
				// labels become "税/" followed by the unit initial. Otherwise the unit labels are
				// empty and the tax labels are just "税".
				printHeader.CrBu = TermTool.事業_区分抜き_半角ｶﾅ;
				printHeader.DrTaxBu = String.Format("税/{0}", TermTool.事_頭文字);
				printHeader.CrTaxBu = String.Format("税/{0}", TermTool.事_頭文字);
			}
			else
			{
				// 「事業／」を表示しない
				printHeader.DrBu = string.Empty;
				printHeader.CrBu = string.Empty;
				printHeader.DrTaxBu = "税";
				printHeader.CrTaxBu = "税";
			}

			// 認印
			printHeader.ApprovalLabel1 = ApprovalSeal.Caption1;
			// The five approval seal captions are copied unchanged; test printing overwrites them
			// later on the same header object.
			printHeader.ApprovalLabel2 = ApprovalSeal.Caption2;
			printHeader.ApprovalLabel3 = ApprovalSeal.Caption3;
			printHeader.ApprovalLabel4 = ApprovalSeal.Caption4;
			printHeader.ApprovalLabel5 = ApprovalSeal.Caption5;
			// ヘッダーをセットする
			outputEngine.Document.Header =
				new List<BEJournalPrintHeader>() { printHeader };
			// HZ2段時の上部連続帳票の対応
			if (outputEngine.DesignLayout.Page.SectionCount == 1)
			{
				// HZ2段の部課別目次（上部連続帳票）の文書
				// ダミーデータセットをセットする
				outputEngine.Document.Global = new List<BEPrintGlobal>() { new BEPrintGlobal() };
			}
		}

		/// <summary>
		/// レコードを生成する
		/// </summary>
		/// <param name="document"></param>
		/// <param name="slipList"></param>
		/// <param name="conditionData"></param>
		/// <returns></returns>
		protected override object CreateRecords(OutputDocument document,
			List<BEInputSlip> slipList, ConditionData conditionData)
		{
			// Turning slips into print rows is left to the document itself, so the document passed
			// in must be a JournalOutputDocument or the cast throws.
			return ((JournalOutputDocument)document).ConvertForPrint(slipList, conditionData);
		}

		/// <summary>
		/// 実行状況初期化イベントハンドラ
		/// </summary>
		protected override bool PreparationOutput(JournalExecuteState state)
		{
			// Copies the state's output condition onto the target document before output starts.
			// This never cancels, because it always returns true, and TestPrint calls it directly
			// for its own state.
			JournalOutputDocument document = (JournalOutputDocument)state.TargetDocument();
			document.OutputCondition = state.OutputCondition;
			return true;
		}

		/// <summary>
		/// 基幹機能に応じた文書生成処理のオーバーライド
		/// </summary>
		/// <returns></returns>
		protected override ReportOutputDocumentBase CreateOutputDocument()
		{
			// Each new document gets the controller's current PrintCondition and ApprovalSeal at
			// the time of creation.
			return new JournalOutputDocument()
			{
				// 出力条件リストイメージを設定する
				PrintCondition = this.PrintCondition,
				// 認印イメージを設定する
				ApprovalSeal = this.ApprovalSeal,
			};
		}

		/// <summary>
		/// 出力方法別に、出力エンジンを生成する
		/// </summary>
		/// <param name="methodType"></param>
		/// <returns></returns>
		protected override OutputEngine CreateOutputEngine(OutputMethodType methodType)
		{
			// Every engine made here, including the preview engine built by TestPrint, gets the
			// handler, so a preview's formal print button reaches OutputEngine_FormalPrintSetting.
			OutputEngine engine = base.CreateOutputEngine(methodType);
			engine.FormalPrintSetting += OutputEngine_FormalPrintSetting;
			return engine;
		}

		/// <summary>
		/// 正式印刷設定ダイアログの表示項目
		/// </summary>
		/// <returns></returns>
		PrintSettingItemFlags GetPrintSettingVisibleItemFlags()
		{
			// Only the start-up type item is shown in the formal print dialog.
			return PrintSettingItemFlags.StartUpType;
		}
		/// <summary>
		/// 正式印刷の実行
		/// </summary>
		protected override void ExecuteFormalPrint(
			OutputEngine engine, Form parent, OutputMethodType methodType,
			JournalExecuteState state)
		{
			bool isTestMode = false;
			// The dialog is shown only for non-preview output with the start-up setting on.
			// Canceled aborts the whole print, PrintNow switches to test mode, and NotPrint
			// continues with a normal print.
			if (methodType != OutputMethodType.Preview && engine.PrintSettings.StartUpFormalSetting)
			{
				// 起動時に表示する
				PrintSettingItemFlags itemFlags = GetPrintSettingVisibleItemFlags();
				FormalPrintDialogResult result = engine.ShowFormalPrintDialog(MainForm, itemFlags);

				switch (result)
				{
					case FormalPrintDialogResult.Canceled:
						return;
					case FormalPrintDialogResult.PrintNow:
						isTestMode = true;
						break;
					case FormalPrintDialogResult.NotPrint:
						break;
				}
			}
			//恒等印字
			if (isTestMode)
			{
				// IsTestData must be set before PrepareDocument so that preparation already sees
				// the test flag; if preparation fails, nothing is output.
				engine.Document.IsTestData = true;
			}
			if (!engine.PrepareDocument(parent, null))
			{
				return;
			}
			if (isTestMode)
			{
				// テスト行に変更する
				((AccDFOutputDocumentBase)engine.Document).IsTestMode = true;
				// The test path sets IsTestMode after preparation, runs the test output under the
				// wait dialog, then calls ExecuteOutput and returns early. It skips clearing the
				// print target and writing the operation log.
				ShowWaitDialog(parent, methodType, state, ExecuteOutputAsyncTest);
				ExecuteOutput(parent, methodType);
				return;
			}
			// OCX版・カスタマイズはパス情報をクリアする
			if (methodType != OutputMethodType.Preview)
			{
				// Print target paths are cleared only for real output, so previews keep them.
				ClearPrintTarget();
			}

			WriteOpelationLog(methodType);

			// Normal output logs the operation first and then runs the real asynchronous output
			// under the wait dialog.
			ShowWaitDialog(parent, methodType, state, ExecuteOutputAsync);
		}
		/// <summary>
		/// 正式印刷設定（恒等印字）帳票の実行
		/// </summary>
		/// <param name="context"></param>
		/// <param name="executeState"></param>
		void ExecuteOutputAsyncTest(WaitContext context, object executeState)
		{
			JournalExecuteState state = (JournalExecuteState)executeState;
			OutputEngine engine = (OutputEngine)state.Target;
			// The wait dialog uses a marquee bar because the test run reports no row-by-row
			// progress.
			state.WaitDialogStyleChange(ProgressBarStyle.Marquee);

			bool success = BeginOutputAsyncTest(state);

			if (!success)
			{
				// A failed test run marks the engine as cancelled before EndOutputAsync, so the
				// shared end step sees the failure.
				engine.Cancel = true;
			}

			EndOutputAsync(context, state);
		}

		/// <summary>
		/// 帳票出力開始（恒等印字）
		/// </summary>
		/// <param name="state"></param>
		/// <returns></returns>
		bool BeginOutputAsyncTest(JournalExecuteState state)
		{

			// The header list must already hold the record built by SetHeaderInfo, because it is
			// edited in place rather than replaced.
			OutputEngine engine = state.Target as OutputEngine;

			//ヘッダー印字エリア
			SetTestPrintHeader(engine.Document.Header);
			//ボディー印字エリア
			object records = CreateTestData(state);
			engine.Document.AddRecords(records);
			BusinessEntityResult<BEOutput> result = engine.ExecuteCurrentDocument();
			// Only UnexpectedError counts as failure; any other status lets the test output count
			// as successful.
			if (result.Status == BusinessStatus.UnexpectedError)
			{
				SetBusinessErrorOutput(result);
				return false;
			}

			return true;
		}
		/// <summary>
		/// テスト印刷用のヘッダを作成する
		/// </summary>
		/// <param name="header"></param>
		void SetTestPrintHeader(object header)
		{
			BEJournalPrintHeader head =
				(header as List<BEJournalPrintHeader>)[0];
			// Each caption is built from its own digit and a width of 10, so each of the five seal
			// boxes shows a different value.
			head.ApprovalLabel1 = StringTool.PadLeft("1", 10, '1');
			head.ApprovalLabel2 = StringTool.PadLeft("2", 10, '2');
			head.ApprovalLabel3 = StringTool.PadLeft("3", 10, '3');
			head.ApprovalLabel4 = StringTool.PadLeft("4", 10, '4');
			head.ApprovalLabel5 = StringTool.PadLeft("5", 10, '5');
		}
		/// <summary>
		/// テスト印刷用のデータ
		/// </summary>
		/// <param name="state"></param>
		/// <returns></returns>
		object CreateTestData(JournalExecuteState state)
		{
			// Twelve nines for amounts and eleven nines for tax fill the amount columns to their
			// full width.
			decimal money = 999999999999L;
			decimal taxMoney = 99999999999L;

			List<BEInputDatePrintBody> beData = new List<BEInputDatePrintBody>();

			OutputEngine engine = state.Target as OutputEngine;
			// Two pages are generated when MaxRemLine is 3 and three pages otherwise. Each page
			// gets FixRowCount - 1 detail rows plus one total row; with FixRowCount = 10 and
			// MaxRemLine = 3 that gives 2 × (9 + 1) = 20 rows. If FixRowCount is 1 or less, each
			// page holds only its total row.
			int pageCount = ((JournalOutputDocument)engine.Document).MaxRemLine == 3 ? 2 : 3;
			// ページ単位でループする
			for (int iPage = 1; iPage <= pageCount; iPage++)
			{
				// 明細部基にループする
				for (int i = 0; i < engine.DesignLayout.Page.FixRowCount - 1; i++)
				{
					BEInputDatePrintBody newData = new BEInputDatePrintBody();
					// The page number is used as both slip id and slip number, so each page prints
					// as a separate slip dated today.
					newData.DenpId = iPage;
					newData.Type = BusinessEntity.DataType.Normal;
					newData.DenpDate = IntDate.Today;
					newData.DenpNum = iPage;
					// Code fields use the company's configured code lengths, while name fields use
					// fixed widths, and each field pads the row index with its own digit.
					newData.DrKmkCode = StringTool.PadLeft(i.ToString(), ConditionData.Comp.KmkCodeLength, '0');
					newData.DrKmkName = StringTool.PadLeft(i.ToString(), 14, '1');
					newData.DrHojoCode = StringTool.PadLeft(i.ToString(), ConditionData.Comp.HojoCodeLength, '2');
					newData.DrHojoName = StringTool.PadLeft(i.ToString(), 14, '3');
					newData.DrTaxClassCode = StringTool.PadLeft(i.ToString(), 2, '4');
					newData.DrTaxClassName = StringTool.PadLeft(i.ToString(), 14, '5');
					newData.DrBuCode = StringTool.PadLeft(i.ToString(), ConditionData.Comp.BuCodeLength, '6');
					newData.DrBuName = StringTool.PadLeft(i.ToString(), 6, '7');
					newData.Rem = StringTool.PadLeft(i.ToString(), 34, '8');
					newData.Number1 = StringTool.PadLeft(i.ToString(), 6, '1');
					newData.Number2 = StringTool.PadLeft(i.ToString(), 23, '2');
					newData.CrKmkCode = StringTool.PadLeft(i.ToString(), ConditionData.Comp.KmkCodeLength, '0');
					newData.CrKmkName = StringTool.PadLeft(i.ToString(), 14, '1');
					newData.CrHojoCode = StringTool.PadLeft(i.ToString(), ConditionData.Comp.HojoCodeLength, '2');
					newData.CrHojoName = StringTool.PadLeft(i.ToString(), 14, '3');
					newData.CrTaxClassCode = StringTool.PadLeft(i.ToString(), 2, '4');
					newData.CrTaxClassName = StringTool.PadLeft(i.ToString(), 14, '5');
					newData.CrBuCode = StringTool.PadLeft(i.ToString(), ConditionData.Comp.BuCodeLength, '6');
					newData.CrBuName = StringTool.PadLeft(i.ToString(), 6, '7');
					newData.DrMoney = money;
					newData.DrTaxMoney = taxMoney;
					// Both sides carry the "(" mark so the mark column is printed on every test
					// row.
					newData.DrMark = "(";
					newData.CrMoney = money;
					newData.CrTaxMoney = taxMoney;
					newData.CrMark = "(";
					beData.Add(newData);
				}
				// 合計行を追加する
				BEInputDatePrintBody newTotalData = new BEInputDatePrintBody();
				newTotalData.DenpId = 1;
				newTotalData.Type = BusinessEntity.DataType.Total;
				newTotalData.DrTotal = money;
				newTotalData.CrTotal = money;
				// The label uses two ideographic spaces (U+3000) between the two characters.
				newTotalData.TotalLabel = "合\u3000\u3000計";
				beData.Add(newTotalData);
			}
			return beData;
		}
		/// <summary>
		/// テスト印刷を行う
		/// </summary>
		void TestPrint()
		{
			// Builds a separate preview engine, so test printing leaves the engine of any running
			// output untouched.
			OutputEngine engine = CreateOutputEngine(OutputMethodType.Preview);
			// 文書が書き換わってしまう為、複製する
			engine.DocumentHeader = (OutputDocumentHeader)engine.DocumentHeader.Clone();
			engine.DocumentHeader.OutputType = OutputType.Preview;
			// 出力条件を作成する
			SetDesignLayout(engine, OutputMethodType.Preview);
			// ヘッダー情報を作成する
			SetHeaderInfo(engine);

			// テスト印刷用のJournalExecuteStateを作成する
			JournalExecuteState state = new JournalExecuteState(new List<int>(), OutputCondition);
			// The journal id list is empty because the rows come from CreateTestData, not from
			// stored slips.
			state.MethodType = OutputMethodType.Preview;
			state.Target = engine;

			// 出力時に設計変更が出るので、ここで初期化を行う
			if (!PreparationOutput(state))
			{
				// 出力の初期化でキャンセルされた
				// 中止する
				return;
			}
			// 恒等印字を指定する
			engine.Document.IsTestData = true;

			// 正式印刷設計か
			if (engine.PrintSettings.UseFormalPrinterSettings)
			{
				// 恒等印刷で正式印刷設計書を使う
				((JournalOutputDocument)engine.Document).IsFormalPrint = true;

				// 印刷に関する判定を行うフラグの設定
				// 旧形式
				if (StringTool.Contains(
					engine.DesignLayout.Name, "旧形式", ClientInfo.Collation))
				{
					((JournalOutputDocument)engine.Document).IsFormalPrintOldType = true;
				}
				// 新形式
				if (StringTool.Contains(
					engine.DesignLayout.Name, "新形式", ClientInfo.Collation))
				{
					((JournalOutputDocument)engine.Document).IsFormalPrintNewType = true;
				}
				// 連続帳票か？
				if (StringTool.Contains(
					engine.DesignLayout.Name, "連続帳票", ClientInfo.Collation))
				{
					((JournalOutputDocument)engine.Document).IsContinuousPaper = true;
				}
			}
			else
			{
				// A design without formal printer settings ends the test print silently, with no
				// preview.
				return;
			}

			// 文書作成を行う
			if (!engine.PrepareDocument(this.PrintSettingsDialog, null))
			{
				// By now the formal-print flags have been set from substrings of the layout name
				// using the client collation, and they are independent, so one name can set
				// several. If document preparation fails, the test print stops here.
				return;
			}

			// テスト行に変更する
			((JournalOutputDocument)engine.Document).IsTestMode = true;

			// 恒等印字を実行する
			ShowWaitDialog(MainForm, OutputMethodType.Preview, state, ExecuteOutputAsyncTest);
		}
		/// <summary>
		/// プレビュー表示時に正式印刷設定ボタンを行った：<see cref="OutputEngine.PrintSettings"/>
		/// </summary>
		/// <param name="engine"></param>
		/// <param name="args"></param>
		void OutputEngine_FormalPrintSetting(OutputEngine engine, PreviewPrintEventArgs args)
		{
			// When formal settings or the start-up setting are off, the handler answers NotPrint
			// without showing a dialog.
			if (!engine.PrintSettings.UseFormalPrinterSettings || !engine.PrintSettings.StartUpFormalSetting)
			{
				args.DialogResult = FormalPrintDialogResult.NotPrint;
				return;
			}

            IWin32Window win = engine.Owner;
            // The loop runs only while the incoming result is PrintNow. Each PrintNow opens
            // another test preview and shows the dialog again, and Canceled or NotPrint ends the
            // loop and is passed back through args.
            while (args.DialogResult == FormalPrintDialogResult.PrintNow)
			{
				FormalPrintDialogResult result = engine.ShowFormalPrintDialog(win, GetPrintSettingVisibleItemFlags());
				args.DialogResult = result;
                if (args.DialogResult == FormalPrintDialogResult.PrintNow)
                {
                    // 恒等印字用のプレビュー画面の作成
                    TestPrint();
                }
			}
		}


		#endregion // 印刷関連


		#region プロパティ

		protected override string PaperTitleProgramName
		{
			// The paper title is looked up with this program name and type; its Name becomes the
			// header title and sets the title width.
			get { return "A310"; }
		}

		protected override PaperTitleType UsePaperTitleType
		{
			get { return PaperTitleType.A320_仕訳帳; }
		}
		#endregion

	}
}
