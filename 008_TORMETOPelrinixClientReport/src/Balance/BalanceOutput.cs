/*
 * Drives balance report output for the sales or purchase side, chosen by the condition's system
 * kind. The constructor copies the caller's identity into ClientInfo, stores the system info and
 * condition, builds the amount-column targets and a one-entry header list, and then calls Load.
 * Output routes the dialog's chosen method: Excel and print, preview and PDF go through
 * ExecuteOutput, which builds an engine from a document plus a layout, while text files go through
 * CreateTextFile. Both paths run their work in a wait-dialog callback that adds OutputEntities to
 * the document, so entities must be set by a constructor or SetOutputEntities before output
 * starts. Running is true while a wait dialog is loaded and not yet disposed, and Cancel depends
 * on it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Client.Report.Balance
{
	/// <summary>
	/// 残高表出力コントローラ
	/// </summary>
	public class BalanceOutput : PelrinixOutputControllerBase
	{
        /// <summary>
        /// Changes the layout only in the width and display digits of the trading-partner column;
        /// the column name comes from the layout builder's TorihikisakiColumnName.
        /// </summary>
        private class LayoutEditorBalance : PelrinixReportLayoutEditor
        {
            #region --- プロパティ ---
            private BalanceConditionBase OutputCondition { get; set; }
            private int TorihikisakiKeta { get; set; }

            private string TorihikisakiColumnName { get; set; }
            #endregion

            #region --- コンストラクタ ---
            public LayoutEditorBalance(BalanceConditionBase condition, int torihikisakiKeta, string torihikisakiColumnName)
            {
                OutputCondition = condition;
                TorihikisakiKeta = torihikisakiKeta;
                TorihikisakiColumnName = torihikisakiColumnName;
            }
            #endregion

            #region --- その他メソッド ---
            /// <summary>
            /// 表示桁数モードによって、取引先の列幅を変更します。
            /// </summary>
            protected override void SetColumnDigits(OutputDesignLayoutBuilder editor)
            {
                // Widens the column by the system's code length plus 2; for example, width digits
                // 40 and a code length of 6 give 48.
                var width = OutputCondition.TorihikisakiWidthDigits + TorihikisakiKeta + 2;
                // Display digits are taken straight from the condition, separately from the
                // widened width.
                editor.SetColumnDigits(TorihikisakiColumnName, width, OutputCondition.TorihikisakiDisplayDigits);
            }
            #endregion
        }

        #region --- 実行状態クラス定義 ---
        /// <summary>
        /// Passed to the wait dialog as an untyped ExecuteState and cast back in
        /// ExecuteOutputAsync; ExecuteOutput reads IsExistData after a modal preview closes, and
        /// ExecuteOutputCore fills ErrorInfo.
        /// </summary>
        private class OutputWorkerState : IeDocState
        {
            public OutputTools.OutputEngine OutputEngine { get; set; }

            public Form Owner { get; set; }

            public bool IsExistData { get; set; }

            public EDocItemTag EDocItemTag { get; set; }

            public BusinessResult ErrorInfo { get; set; }
        }

        /// <summary>
        /// State for the text-file worker; it carries no error field, because ExecuteTextFile
        /// reports errors on the context directly.
        /// </summary>
        private class TextFileWorkerState
        {
            public OutputTools.TextFileCreator TextFileCreator { get; set; }

            public bool IsExistData { get; set; }
        }
        #endregion

        #region --- プロパティ ---
        /// <summary>
        /// Comma positions match the ColorSetting indexes that SetColor reads (0 lines, 1 title, 2
        /// detail, 4, 5, 7, 8); the empty entries are slots that SetColor does not apply.
        /// </summary>
        public override String ColorItemName   //出力選択設定時の設定色数(配色設定のカラー単位名)
        {
            get
            {
                return "罫線,タイトル行,明細行,,別名／別計,毎名／毎計,,期間合計,マイナス値,,,,,,,";
            }
        }

        /// <summary>
        /// The controller supplies no condition dialog of this type, because the condition arrives
        /// through the constructor.
        /// </summary>
        protected override TormetoConditionDialog ConditionDialog
        {
            get { return null; }
        }


		/// <summary>
		/// 残高表出力条件
		/// </summary>
		private BalanceConditionBase Condition { get; set; }

		/// <summary>
		/// 金額項目出力情報
		/// </summary>
		private List<IBalanceOutputTarget> OutputColumnInfos { get; set; }

		/// <summary>
		/// Holds exactly one entry, built from Title in the constructor; CreateWorkerState reads
		/// index 0 for the PDF tag summary.
		/// </summary>
		private List<BalanceOutputDocument.HeaderData> OutputHeader { get; set; }

		private List<BalanceOutputDocument.BalanceOutputEntity> OutputEntities { get; set; }

		/// <summary>
		/// Used as the trading-partner column caption in every layout builder and in the text
		/// items; any system kind other than sales or purchase throws.
		/// </summary>
		private string TorihikisakiCaption
		{
			get
			{
				switch (Condition.SystemKubun)
				{
					case PelrinixKanApplicationType.Sales:
						return "得意先";
					case PelrinixKanApplicationType.Purchase:
						return "支払先";
					default:
						throw new TormetoArgumentException("定義されていないシステム区分が指定されました。");
				}
			}
		}

		/// <summary>
		/// Code length of the customer or the supplier, from SysInfo; it feeds the column widening
		/// in LayoutEditorBalance, so SysInfo must be set before this is read.
		/// </summary>
		private int TorihikisakiKeta
		{
			get
			{
				switch (Condition.SystemKubun)
				{
					case PelrinixKanApplicationType.Sales:
						return SysInfo.TokuisakiKeta;
					case PelrinixKanApplicationType.Purchase:
						return SysInfo.ShireKeta;
					default:
						throw new TormetoArgumentException("定義されていないシステム区分が指定されました。");
				}
			}
		}

		/// <summary>
		/// 出力処理実行中かどうかを取得します。
		/// </summary>
		public bool Running { get; private set; }
		#endregion

		#region --- コンストラクタ ---

		/// <summary>
		/// エンティティ有りのコンストラクタ
		/// </summary>
		/// <param name="form">フォーム</param>
		/// <param name="container">コンテナ</param>
		/// <param name="clientProcess">クライアント処理情報</param>
		/// <param name="sysInfo">システム情報</param>
		/// <param name="condition">残高表出力条件</param>
		/// <param name="outputEntities">出力対象エンティティ</param>
		public BalanceOutput(IOutputMainForm form, IContainer container, IClientProcess clientProcess, BESysInfo sysInfo, BalanceConditionBase condition, IEnumerable<BEBalance> outputEntities)
			: this(form, container, clientProcess, sysInfo, condition)
		{
			// ToList wraps each record right away, so the passed sequence is enumerated once here
			// and later changes to it are not seen.
			OutputEntities = outputEntities.Select(entity => new BalanceOutputDocument.BalanceOutputEntity(entity)).ToList();
		}

		/// <summary>
		/// エンティティ無しのコンストラクタ
		/// </summary>
		/// <param name="form">フォーム</param>
		/// <param name="container">コンテナ</param>
		/// <param name="clientProcess">クライアント処理情報</param>
		/// <param name="sysInfo">システム情報</param>
		/// <param name="condition">残高表出力条件</param>
		public BalanceOutput(IOutputMainForm form, IContainer container, IClientProcess clientProcess, BESysInfo sysInfo, BalanceConditionBase condition)
			: base(form, container)
		{
			//キャンセル処理を自画面向けに書き換え
			ClientInfo.CallReceiver = clientProcess.CallReceiver;
			// These values come from the calling process, so cancel calls from the base controller
			// reach that caller.
			ClientInfo.CallerId = clientProcess.CallerId;
			ClientInfo.ClientGuid = clientProcess.ClientGuid;
			ClientInfo.ProgramId = clientProcess.ProgramId;

			SysInfo = sysInfo;
			Condition = condition;

			//金額項目出力情報作成
			OutputColumnInfos = condition.CreateOutputTargets();

			//見出し情報作成
			OutputHeader = new List<BalanceOutputDocument.HeaderData>() { new BalanceOutputDocument.HeaderData(Title) };

			// Called last, after the condition, column targets and header are all assigned.
			Load();
		}
		#endregion

		#region --- メソッド ---
		/// <summary>
		/// エンティティセットを行います。
		/// </summary>
		/// <param name="outputEntities">出力データリスト</param>
		public void SetOutputEntities(IEnumerable<BEBalance> outputEntities)
		{
			// Replaces the whole list; only outputs started after this call use the new records.
			OutputEntities = outputEntities.Select(entity => new BalanceOutputDocument.BalanceOutputEntity(entity)).ToList();
		}

		/// <summary>
		/// 出力条件ダイアログを表示します。
		/// </summary>
		/// <param name="parent">親フォーム</param>
		/// <returns>ダイアログの結果</returns>
		public DialogResult ShowOutputConditionDialog(Form parent)
		{
			return this.OutputConditionDialog.ShowDialog(parent);
		}

        /// <summary>
        /// 出力を行います
        /// </summary>
        /// <param name="parent">親フォーム</param>
		public void Output(Form parent)
        {
            // Excel and text files have their own entry points; every other method, including
            // print, preview and PDF, goes straight to ExecuteOutput with the selected type.
            if (OutputConditionDialog.SelectedOutputMethodType == OutputMethodType.Excel)
            {
                ExportExcel(parent);
            }
            else if (OutputConditionDialog.SelectedOutputMethodType == OutputMethodType.TextFile)
            {
                CreateTextFile(parent);
            }
            else
            {
                ExecuteOutput(parent, OutputConditionDialog.SelectedOutputMethodType);
            }

        }

		/// <summary>
		/// 出力処理のキャンセルを行います。
		/// </summary>
		public void Cancel()
		{
			// Without an active wait dialog there is nothing to cancel.
			if (!Running)
			{
				return;
			}

			// Signals every registered task; PerformCancel only requests a stop, and each worker
			// checks context.Cancel.
			foreach (var item in OutputTasks)
			{
				item.PerformCancel();
			}
		}
        #endregion

        #region --- 内部メソッド ---
        /// <summary>
        /// 指定された出力方法で出力処理を実行します。
        /// </summary>
        /// <param name="parent">親フォーム</param>
        /// <param name="methodType">出力方法</param>
        protected override void ExecuteOutput(Form parent, OutputMethodType methodType)
        {
            // The document gets a clone, so condition changes made during generation do not reach
            // Condition; the layout editor and text items still read the original.
            var condition = Condition.Clone();
            var outputEngine = CreateOutputEngine(condition);

            // If preparation is declined, nothing is logged and no dialog is created.
            if (!outputEngine.PrepareDocument(parent, null))
            {
                return;
            }

            // Logged only after preparation succeeds, before the work itself runs.
            WriteOpelationLog(methodType);

            var workerState = CreateWorkerState(parent, outputEngine, methodType);

            //ダイアログ生成
            var waitDialog = CreateWaitDialog(methodType, workerState, ExecuteOutputAsync);

            //PDF統合しながら出力する場合は、Reactしない
            if (methodType == OutputMethodType.PDF)
            {
                // PDF output is handed to the integration routine with the dialog, not shown here.
                OutputPdfIntegration(waitDialog);
            }
            //プレビューの場合は、Reactしない
            else if (methodType == OutputMethodType.Preview)
            {
                // Modal, so ExecuteOutputAsync finishes before the next line runs.
                waitDialog.ShowDialog(parent);
                // 閉じたモーダルの待機画面は破棄されないので、ここで破棄して実行中を終える（終了時に実行中と問われない）
                waitDialog.Dispose();
                // The preview opens only when the worker found data; on error or empty output
                // IsExistData stays false.
                if (workerState.IsExistData)
                {
                    outputEngine.ShowPreviewDailog();
                }
            }
            else
            {
                // The remaining methods run modeless under MainForm and are registered so Cancel
                // can reach them.
                waitDialog.Show(MainForm);
                AddOutputTask(waitDialog);
            }
        }

        /// <summary>
        /// 出力条件とエンティティを基に、出力エンジンを作成します。
        /// </summary>
        /// <param name="condition">出力条件</param>
        /// <returns>出力エンジン</returns>
        private OutputTools.OutputEngine CreateOutputEngine(BalanceConditionBase condition)
        {
            // The engine is named by Caption and bundles print settings, the document, the
            // dialog's header and the method-specific layout.
            var outputEngine = new OutputTools.OutputEngine(Caption)
            {
                PrintSettingsDialog = PrintSettingsDialog,
                PrintSettings = PrintCondition,
                Document = CreateOutputDocument(condition),
                DocumentHeader = OutputConditionDialog.DocumentHeader,
                DesignLayout = CreateOutputDesignLayout()
            };

            // The list is empty unless the output is to a memory stream; see
            // GetInvisibleTypeNames.
            outputEngine.InvisibleTypeNames.AddRange(GetInvisibleTypeNames());

            return outputEngine;
        }

        /// <summary>
        /// 出力ドキュメントを生成します。
        /// </summary>
        /// <param name="condition">出力条件</param>
        /// <returns>出力ドキュメント</returns>
        private OutputTools.OutputDocument CreateOutputDocument(BalanceConditionBase condition)
        {
            // The tabular flag from the other-output options is passed to the document so it
            // matches the table builder chosen in GetOutputDesignLayoutBuilder.
            var document = new BalanceOutputDocument(OutputColumnInfos, SysInfo, condition, ((BEPelrinixOutputCondition)OutputCondition).OtherOutputCondition.IsTabular)
            {
                Header = OutputHeader
            };
            // Subscribed on every new document, so each engine has its own handler.
            document.PrintFromPreview += PrintFromPreview;
            return document;
        }

        /// <summary>
        /// 出力レイアウトを取得します。
        /// </summary>
        /// <returns>出力レイアウト</returns>
        private OutputTools.OutputDesignLayout CreateOutputDesignLayout()
        {
            var outputDesignLayoutBuilder = GetOutputDesignLayoutBuilder();

            // Excel layouts come back straight from the builder: no column widening, footer flag,
            // colors or page removal.
            if (OutputConditionDialog.SelectedOutputMethodType == OutputMethodType.Excel)
            {
                return outputDesignLayoutBuilder.ToDesignLayout();
            }
            else
            {
                // The editor widens the trading-partner column, which the Excel path skips.
                var layoutEditor = new LayoutEditorBalance(Condition, TorihikisakiKeta, outputDesignLayoutBuilder.TorihikisakiColumnName);
                var outputDesignLayout = layoutEditor.Edit(outputDesignLayoutBuilder);
                // The footer line shows when either the user name or the output date is enabled.
                outputDesignLayout.FooterLineVisible = ((BEPelrinixOutputCondition)OutputCondition).OtherOutputCondition.IsOutputUser || ((BEPelrinixOutputCondition)OutputCondition).OtherOutputCondition.IsOutputDate;
                outputDesignLayout.Monochrome = IsMonochrome(OutputConditionDialog.DocumentHeader.OutputType);
                // Colors from the settings replace the builder defaults only in color mode.
                if (!outputDesignLayout.Monochrome)
                {
                    SetColor(outputDesignLayout);
                }
                // When the header hides the page number, the Page item is removed from the page
                // header items, if that collection exists.
                if (!OutputConditionDialog.DocumentHeader.PageVisible)
                {
                    var param = outputDesignLayout.GetItemCollection(OutputTools.OutputClass.PageHeader);
                    if (param != null)
                    {
                        param.RemoveAll(item => item.Name == BalanceOutputDesignBase.ItemName.Page);
                    }
                }
                return outputDesignLayout;
            }
        }

        /// <summary>
        /// 出力書式を取得します。
        /// </summary>
        /// <returns>出力書式</returns>
        private BalanceOutputDesignBase GetOutputDesignLayoutBuilder()
        {
            // Excel is checked first, so the tabular option only picks between the two print-style
            // builders.
            if (OutputConditionDialog.SelectedOutputMethodType == OutputMethodType.Excel)
            {
                return new BalanceOutputDesignBuilderExcel(TorihikisakiCaption, OutputColumnInfos);
            }
            else if (((BEPelrinixOutputCondition)OutputCondition).OtherOutputCondition.IsTabular)
            {
                return new BalanceOutputDesignBuilderTable(TorihikisakiCaption, OutputColumnInfos);
            }
            else
            {
                return new BalanceOutputDesignBuilder(TorihikisakiCaption, OutputColumnInfos);
            }
        }

        /// <summary>
        /// モノクロかどうかを調べる
        /// </summary>
        /// <param name="outputType">出力方法</param>
        /// <returns>モノクロならtrue</returns>
        private bool IsMonochrome(OutputType outputType)
        {
            // Each output type maps to the option of one method: Screen to Preview, Print to
            // Print, File to PDF; option index 0 means monochrome, and memory streams are never
            // monochrome.
            switch (outputType)
            {
                case OutputType.Screen:
                    return OutputCondition.GetOutputMethodCondition(OutputMethodType.Preview).OptionSelectedIndex == 0;
                case OutputType.Print:
                    return OutputCondition.GetOutputMethodCondition(OutputMethodType.Print).OptionSelectedIndex == 0;
                case OutputType.File:
                    return OutputCondition.GetOutputMethodCondition(OutputMethodType.PDF).OptionSelectedIndex == 0;
                case OutputType.MemoryStream:
                default:
                    return false;
            }
        }

        /// <summary>
        /// 色情報をレイアウト情報に設定します。
        /// </summary>
        /// <param name="outputDesignLayout">出力レイアウト</param>
        private void SetColor(OutputTools.OutputDesignLayout outputDesignLayout)
        {
            //罫線,タイトル行,明細行,,別名／別計,毎名／毎計,,期間合計,マイナス値,,,,,,, 15色
            outputDesignLayout.PenTypes["Line"].Color = OutputCondition.ColorSetting[0];
            // Indexes 3 and 6 are skipped, matching the empty slots in ColorItemName; Key2 takes
            // slot 4 and Key1 slot 5.
            outputDesignLayout.ColorTypes["Title"].ForeColor = OutputCondition.ColorSetting[1];
            outputDesignLayout.ColorTypes["Detail"].ForeColor = OutputCondition.ColorSetting[2];
            outputDesignLayout.ColorTypes["Key2"].ForeColor = OutputCondition.ColorSetting[4];
            outputDesignLayout.ColorTypes["Key1"].ForeColor = OutputCondition.ColorSetting[5];
            outputDesignLayout.ColorTypes["KikanTotal"].ForeColor = OutputCondition.ColorSetting[7];
            outputDesignLayout.ColorTypes["Minus"].ForeColor = OutputCondition.ColorSetting[8];
        }

        /// <summary>
        /// 実行状態を生成します。
        /// </summary>
        /// <param name="owner">出力メインフォーム</param>
        /// <param name="outputEngine">出力エンジン</param>
        /// <param name="methodType">出力方法</param>
        /// <returns>実行状態</returns>
        private OutputWorkerState CreateWorkerState(Form owner, OutputTools.OutputEngine outputEngine, OutputMethodType methodType)
        {
            var workerState = new OutputWorkerState
            {
                Owner = owner,
                OutputEngine = outputEngine,
            };

            // The item tag is made only for PDF with electronic-document integration on; otherwise
            // EDocItemTag stays null.
            if (methodType == OutputMethodType.PDF && PdfEDocIntegration)
            {
                workerState.EDocItemTag = CreateEDocItemTag(OutputHeader[0].Title);
            }

            return workerState;
        }

        /// <summary>
        /// 電子文書に出力したPDFのアイテムタグを生成します。
        /// </summary>
        /// <param name="title">表題</param>
        /// <returns>アイテムタグ</returns>
        private EDocItemTag CreateEDocItemTag(String title)
        {
            return new EDocItemTag
            {
                Summary = title,
            };
        }

        /// <summary>
        /// ウェイトダイアログを生成します。
        /// </summary>
        /// <param name="methodType">出力方法</param>
        /// <param name="workerState">実行状態</param>
        /// <param name="callBack">実行用デリゲート</param>
        /// <returns>ウェイトダイアログ</returns>
        private TORMETO.UITools.WaitDialog CreateWaitDialog(OutputMethodType methodType, Object workerState, ExecuteCallback callBack)
        {
            //ダイアログ生成
            var waitDialog = new WaitDialog
            {
                Tag = methodType,
                ProgressBarVisible = true,
                ProgressBarStyle = ProgressBarStyle.Marquee,
                ExecuteState = workerState,
                Callback = callBack
            };

            // Running follows the dialog's lifetime, which is why ExecuteOutput disposes the modal
            // preview dialog itself.
            waitDialog.Load += (sender, e) => Running = true;
            waitDialog.Disposed += (sender, e) => Running = false;

            return waitDialog;
        }

		/// <summary>
		/// 出力処理を行います。
		/// </summary>
		/// <param name="context">コンテキスト</param>
		/// <param name="executeState">実行状態</param>
		private void ExecuteOutputAsync(TORMETO.UITools.WaitContext context, Object executeState)
		{
			var workerState = (OutputWorkerState)executeState;

			// A cancel or an execution error marks the engine canceled before the steps below.
			if (!ExecuteOutputCore(context, workerState))
			{
				workerState.OutputEngine.Cancel = true;
			}

			// ErrorInfo is set only by the error branch of ExecuteOutputCore; the message is shown
			// when the dialog finishes.
			if (workerState.ErrorInfo != null)
			{
				context.SetErrorOnFinish(workerState.ErrorInfo, Caption, MessageBoxIcon.Exclamation);
				workerState.OutputEngine.Cancel = true;

				//画面出力の場合は、ドキュメントを確定しない
				if (workerState.OutputEngine.DocumentHeader.OutputType == OutputType.Screen)
				{
					// For screen output the document is not finalized, so nothing is produced.
					return;
				}

				// For other output types the canceled document is still finalized, and the method
				// returns without checking data.
				workerState.OutputEngine.FinalizeDocument();
				return;
			}

			((PelrinixOutputDocumentBase)workerState.OutputEngine.Document).WaitContext = context;
			// The document gets the wait context just before finalizing, so it can use the dialog
			// while the document is completed.
			var result = workerState.OutputEngine.FinalizeDocument();
			if (result.Status == BusinessStatus.Error)
			{
				context.SetErrorOnFinish(result.ErrorMessage, Caption);
				return;
			}

			// ExistData from the result decides whether the preview opens in ExecuteOutput; false
			// also shows an information message.
			workerState.IsExistData = result.Target.ExistData;
			if (!workerState.IsExistData)
			{
				context.SetErrorOnFinish("対象データがありません。", Caption, MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// 出力（デリゲートから非同期で呼ばれる）
		/// </summary>
		/// <param name="context">コンテキスト</param>
		/// <param name="workerState">状態引数</param>
		private Boolean ExecuteOutputCore(TORMETO.UITools.WaitContext context, OutputWorkerState workerState)
		{
			// Cancellation is checked before records are added and again after execution, so a
			// late cancel still skips finalizing a good result.
			if (context.Cancel)
			{
				return false;
			}
			// Adds the shared entity list as-is; a cancel or an error afterwards does not remove
			// them.
			workerState.OutputEngine.Document.AddRecords(OutputEntities);

			var result = workerState.OutputEngine.ExecuteCurrentDocument();

			if (result.Status == BusinessStatus.Error)
			{
				// The error is stored rather than shown, so ExecuteOutputAsync can show it and
				// decide whether to finalize.
				workerState.ErrorInfo = result;
				return false;
			}

			if (context.Cancel)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Excel uses the same engine path as print, with the Excel builder and no layout editing.
		/// </summary>
		public override void ExportExcel(Form parent)
		{
			ExecuteOutput(parent, OutputMethodType.Excel);
		}

		/// <summary>
		/// Type names to hide apply only to memory-stream output; any other output type yields
		/// nothing.
		/// </summary>
		private IEnumerable<String> GetInvisibleTypeNames()
		{
			if (OutputConditionDialog.DocumentHeader.OutputType != OutputType.MemoryStream)
			{
				yield break;
			}
			if (Condition.Key1 == KomokuID.None)
			{
				// Names follow the "Col" + item-name pattern of the design builders; for example,
				// with Key1 set to None and Key2 set, only ColKey1Code and ColKey1Mei1 are hidden.
				yield return "ColKey1Code";
				yield return "ColKey1Mei1";
			}
			if (Condition.Key2 == KomokuID.None)
			{
				yield return "ColKey2Code";
				yield return "ColKey2Mei1";
			}
		}
		#endregion

		#region テキストファイル出力関連
		/// <summary>
		///     テキストファイルの作成
		/// </summary>
		/// <param name="owner">親フォーム</param>
		public override void CreateTextFile(Form owner)
		{
			//倍数出力用の出力条件クローンを作成
			var condition = Condition.Clone();

			// The text creator uses the same document as the engine path but its own text-item
			// definitions.
			var textFileCreator = CreateTextFileCreator(condition);

			// As in ExecuteOutput, a declined preparation returns before logging.
			if (!textFileCreator.PrepareDocument(owner, null))
			{
				return;
			}

			WriteOpelationLog(OutputMethodType.TextFile);

			var workerState = CreateTextFileWorkerState(textFileCreator);

			//ダイアログ生成
			var waitDialog = CreateWaitDialog(OutputMethodType.TextFile, workerState, CreateTextFileAsync);
			// Text-file output always runs modeless and is registered for Cancel; there is no
			// preview branch.
			waitDialog.Show(MainForm);
			AddOutputTask(waitDialog);
		}

		/// <summary>
		///     出力条件とエンティティを基に、出力エンジンを作成します。
		/// </summary>
		/// <param name="condition">出力条件</param>
		/// <returns>出力エンジン</returns>
		private OutputTools.TextFileCreator CreateTextFileCreator(BalanceConditionBase condition)
		{
			// The encoding comes from the client's text-file setting, resolved by the framework's
			// string utility.
			var outputEngine = new OutputTools.TextFileCreator
			{
				Document = CreateOutputDocument(condition),
				DocumentHeader = OutputConditionDialog.DocumentHeader,
				TextFormat =
				{
					Encoding = TORMETO.BaseFramework.TextFileTools.StringUtility.GetEncoding(ClientInfo.GetTextFileEncoding())
				}
			};
			// Items come from the text-file builder, which also gets SysInfo and the original
			// Condition.
			outputEngine.TextFormat.Items.AddRange(CreateTextItems());

			return outputEngine;
		}

		/// <summary>
		///     実行状態を生成します。
		/// </summary>
		/// <param name="textFileCreator">テキストファイル作成クラス</param>
		/// <returns>実行状態</returns>
		private TextFileWorkerState CreateTextFileWorkerState(OutputTools.TextFileCreator textFileCreator)
		{
			return new TextFileWorkerState
			{
				TextFileCreator = textFileCreator
			};
		}

		/// <summary>
		///     テキスト項目を生成
		/// </summary>
		/// <returns>項目情報</returns>
		private IEnumerable<OutputTools.TextItem> CreateTextItems()
		{
			// The builder gets the same caption and amount targets as the layout builders, so text
			// columns follow the same amount items.
			return new BalanceOutputDesignBuilderTextFile(SysInfo, TorihikisakiCaption, OutputColumnInfos, Condition)
				.CreateTextItems();
		}

		/// <summary>
		///     テキスト出力
		/// </summary>
		/// <param name="context">コンテキスト</param>
		/// <param name="executeState">実行状態</param>
		private void CreateTextFileAsync(WaitContext context, Object executeState)
		{
			var workerState = (TextFileWorkerState)executeState;

			// The finally block closes the creator on every exit: cancel, error, no data or an
			// exception.
			try
			{
				// A false result means a cancel or an error already shown by ExecuteTextFile, so
				// nothing is finalized.
				if (!ExecuteTextFile(context, workerState))
				{
					return;
				}
				// Finalizing happens only after a successful, uncanceled execution.
				var result = workerState.TextFileCreator.FinalizeDocument();
				if (result.Status == BusinessStatus.Error)
				{
					context.SetErrorOnFinish(result.ErrorMessage, Caption);
					return;
				}

				// As in the engine path, no data gives an information message and not an error.
				workerState.IsExistData = result.Target.ExistData;
				if (!workerState.IsExistData)
				{
					context.SetErrorOnFinish("対象データがありません。", Caption, MessageBoxIcon.Information);
				}
			}
			finally
			{
				workerState.TextFileCreator.Close();
			}
		}

		/// <summary>
		/// テキスト出力を実行します。
		/// </summary>
		/// <param name="context">コンテキスト</param>
		/// <param name="workerState">状態引数</param>
		private Boolean ExecuteTextFile(WaitContext context, TextFileWorkerState workerState)
		{
			 // Unlike ExecuteOutputCore, records are added before the first cancel check, and
			 // cancellation is not checked after execution.
			 var outputEntities = OutputEntities;
			workerState.TextFileCreator.Document.AddRecords(outputEntities);

			if (context.Cancel)
			{
				return false;
			}
			var result = workerState.TextFileCreator.ExecuteCurrentDocument();

			if (result.Status == BusinessStatus.Error)
			{
				// The error is shown here directly, since TextFileWorkerState has no error field.
				context.SetErrorOnFinish(result.ErrorMessage, Caption);
				return false;
			}

			return true;
		}
		#endregion
	}
}
