/*
 * Turns one electronic invoice into a landscape PDF. A target is set first, either as a ready
 * entity or as a string that ElectronicInvoiceTool converts, and it stays in m_Target until
 * replaced. ExecuteOutput(IWin32Window) asks for a destination with a folder dialog, then runs
 * ExecuteOutput(string) inside a marquee WaitDialog. That overload builds an OutputEngine, fills
 * its EIPdfOutputDocument with header and body rows from the nested OutputEntityConverter, then
 * executes and finalizes the document. The last successful destination is kept in FilePath and
 * offered the next time the dialog opens.
 */
using TORMETO.OutputTools;
using TORMETO.BaseFramework;
using TORMETO.UITools;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace TORMETO.EITool.Output
{
    /// <summary>
    /// デジタルインボイスPDF出力に関するコントローラです。
    /// </summary>
    public class EIPdfOutputController
    {
        /// <summary>
        /// 出力対象を表すEntityです。
        /// </summary>
        private BEElectronicInvoice m_Target;

        /// <summary>
        /// ファイル保存先ダイアログでキャンセルされたか判定するPropertyです。
        /// </summary>
        public bool IsDialogCancel { get; private set; }

        /// <summary>
        /// PDFファイル保存先です。
        /// </summary>
        public string FilePath { get; set; } = string.Empty;

        /// <summary>
        /// このクラスの新しいインスタンスを初期化します。
        /// </summary>
        public EIPdfOutputController()
        {
        }

        /// <summary>
        /// PDF出力対象を設定します。
        /// </summary>
        /// <param name="target">出力対象を表すオブジェクト</param>
        /// <returns>介在処理結果</returns>
        public BusinessResult SetValue(BEElectronicInvoice target)
        {
            // A null entity is treated as a caller error and thrown rather than returned as a
            // BusinessResult, so callers only get results for conversion failures.
            if (target == null)
            {
                throw new EInvoiceException("想定外の引数が指定されています。");
            }

            // The target is held by reference until the next SetValue call, and every later
            // ExecuteOutput call prints it.
            m_Target = target;
            return new BusinessResult();
        }

        /// <summary>
        /// PDF出力対象を設定します。
        /// </summary>
        /// <param name="target">出力対象を表すオブジェクト</param>
        /// <returns>介在処理結果</returns>
        public BusinessResult SetValue(string target)
        {
            // Null, empty and whitespace-only strings are rejected before conversion is attempted.
            if (string.IsNullOrWhiteSpace(target))
            {
                throw new EInvoiceException("想定外の引数が指定されています。");
            }

            // The string is handed to ElectronicInvoiceTool.ConvertToEntity, whose result carries
            // the converted entity in BusinessValue.
            var result = ElectronicInvoiceTool.ConvertToEntity(target);

            // Only ApplicationError returns early, and it leaves any target set by an earlier call
            // in place; any other status goes on to store BusinessValue.
            if (result.Status == BusinessStatus.ApplicationError)
            {
                return result;
            }

            m_Target = result.BusinessValue;

            return new BusinessResult();
        }

        /// <summary>
        /// PDF出力を実行します。
        /// </summary>
        /// <param name="owner">実行画面</param>
        public BusinessResult ExecuteOutput(IWin32Window owner)
        {
            // Reset on every call, so the flag only describes the most recent run.
            IsDialogCancel = false;

            BusinessResult resut = new BusinessResult();

            // The dialog is seeded with FilePath, which is empty until an output has succeeded
            // once.
            using (EIPdfOutputSelectFolderDialog dialog = new EIPdfOutputSelectFolderDialog(FilePath))
            {
                dialog.ShowDialog(owner);
                // Any result other than OK counts as a cancel: a message is shown and the freshly
                // created result is returned with no output done.
                if (dialog.DialogResult != DialogResult.OK)
                {
                    IsDialogCancel = true;
                    TormetoMessageBox.ShowExclamation(owner, "実行がキャンセルされました。", dialog.Text);
                    return resut;
                }

                // The wait dialog is modal; its callback does the actual work, so the using block
                // only ends after the PDF has been produced or has failed.
                using (WaitDialog window = CreateWaitDialog())
                {
                    // The lambda assigns to the captured local, which is how the path overload's
                    // result gets out of the callback and back to this method.
                    window.Callback = new ExecuteCallback((context, status) =>
                    {
                        resut = ExecuteOutput(dialog.OutputFilePath);
                    });
                    window.ShowDialog(owner);
                }

                // FilePath is only updated on success, so a failed run offers the previous
                // destination again next time.
                if (resut.Status == BusinessStatus.OK)
                {
                    FilePath = dialog.OutputFilePath;
                }
            }

            return resut;
        }

        /// <summary>
        /// <see cref="WaitDialog"/>を作成します。
        /// </summary>
        /// <returns>初期値が設定された<see cref="WaitDialog"/></returns>
        private static WaitDialog CreateWaitDialog()
        {
            // Cancel is disabled, so once started the output runs until the callback finishes.
            return new WaitDialog
            {
                Text = "実行中...",
                ProgressBarVisible = true,
                ProgressBarStyle = ProgressBarStyle.Marquee,
                CancelEnabled = false
            };
        }

        /// <summary>
        /// PDF出力を実行します。
        /// </summary>
        /// <param name="path">出力先</param>
        public BusinessResult ExecuteOutput(string path)
        {
            // エラーチェック-------------------------------------------------
            if (m_Target == default)
            {
                // A missing target or path is thrown as an EInvoiceException; failures later in
                // the pipeline come back as BusinessResult values instead.
                throw new EInvoiceException("出力対象データが設定されていません。");
            }
            if (string.IsNullOrWhiteSpace(path))
            {
                throw new EInvoiceException("出力先パスが設定されていません。");
            }

            // 出力エンジンの準備----------------------------------------------
            var engine = CreateOutputEngine(path);
            // 出力準備（出力レイアウトのインポート）
            if (!engine.PrepareDocument())
            {
                // If the layout cannot be prepared, nothing is written and the caller receives
                // this error message.
                return new BusinessResult()
                {
                    ErrorMessage = "出力準備に失敗しました。"
                };
            }

            // Header and body must be set on engine.Document after PrepareDocument and before
            // ExecuteCurrentDocument, because execution renders whatever the document holds at
            // that point.
            OutputEntityConverter todo = new OutputEntityConverter(m_Target);
            // 出力するデータをセットする---------------------------------------
            // ヘッダーをセットする
            engine.Document.Header = todo.GetHeader();
            // ボディデータをセットする
            engine.Document.AddRecords(todo.GetBody());

            // 作成した帳票オブジェクトの出力
            var executeResult = engine.ExecuteCurrentDocument();

            // Stops at the first failing stage and returns that stage's own result, so
            // FinalizeDocument is only reached after a successful render.
            if (executeResult.Status != BusinessStatus.OK)
            {
                return executeResult;
            }

            // 作成された帳票データを保存
            var finalizeResult = engine.FinalizeDocument();

            // FinalizeDocument is the stage that saves the rendered data to the path set in
            // CreateOutputEngine.
            if (finalizeResult.Status != BusinessStatus.OK)
            {
                return finalizeResult;
            }

            return new BusinessResult();
        }

        /// <summary>
        /// 出力エンジンを作成します。
        /// </summary>
        /// <param name="path">出力ファイル</param>
        /// <returns>出力エンジン</returns>
        private OutputEngine CreateOutputEngine(string path)
        {
            // 出力エンジンの初期化
            OutputEngine outputEngine = new OutputEngine("デジタルインボイス");

            // 出力ヘッダー情報を設定する
            outputEngine.DocumentHeader = new OutputDocumentHeader();
            // DocumentHeader has to be assigned and filled before GetOutputDesignLayout runs,
            // because that method reads PageVisible and the print flags from it.
            outputEngine.DocumentHeader.FilePath = path;
            outputEngine.DocumentHeader.PageVisible = true;

            // 必要に応じて、「Header」の「Page」セルを削除する
            outputEngine.DesignLayout = GetOutputDesignLayout(outputEngine.DocumentHeader);

            // ページの向きを「横」にする
            outputEngine.PrintSettings = new PdfCondition();
            // PdfCondition turns the page to landscape; the other print settings keep their
            // defaults.
            outputEngine.PrintSettings.PaperDirection = PaperDirection.Crosswise;

            // 文書出力担当クラスを生成
            outputEngine.Document = new EIPdfOutputDocument();

            return outputEngine;
        }

        /// <summary>
        /// Headerの出力情報を取得します。
        /// </summary>
        /// <param name="documentHeader">帳票ヘッダー</param>
        /// <returns>Headerの出力情報</returns>
        OutputDesignLayout GetOutputDesignLayout(OutputDocumentHeader documentHeader)
        {
            // Starts from a new layout, then removes every Header item named "Page" when page
            // numbers are off; with PageVisible set to true in CreateOutputEngine, the Page cells
            // are kept.
            OutputDesignLayout designLayout = new OutputDesignLayout();
            // Pageを非表示にする
            if (!documentHeader.PageVisible)
            {
                // Null is checked because the layout may have no Header collection.
                OutputItemCollection header = designLayout.GetItemCollection(OutputClass.Header);
                if (header != null)
                {
                    header.RemoveAll(item => (item.Name == "Page"));
                }
            }
            // ユーザー情報か出力年月日のいずれかを出力する場合、フッターの罫線を表示する
            designLayout.FooterLineVisible = documentHeader.PrintUserInfoVisible || documentHeader.PrintDateVisible;
            designLayout.Monochrome = false;

            return designLayout;
        }

        /// <summary>
        /// 編集したエンティティを出力用キーとして定義されているクラスに変換するクラスです。
        /// </summary>
        private class OutputEntityConverter
        {
            /// <summary>
            /// 電子インボイスデータ
            /// </summary>
            private BEElectronicInvoice Source { get; }

            /// <summary>
            /// インスタンスを初期化します。
            /// </summary>
            /// <param name="source">電子インボイスデータ</param>
            public OutputEntityConverter(BEElectronicInvoice source)
            {
                if (source == null)
                {
                    throw new EInvoiceException("想定外の引数が指定されています。");
                }

                Source = source;
            }

            /// <summary>ヘッダー情報を変換します。</summary>
            public List<HeaderOutputEntity> GetHeader()
            {
                // The header is always a one-element list, and EIPdfOutputDocument relies on that
                // by reading element 0.
                return new List<HeaderOutputEntity>()
                {
                    new HeaderOutputEntity(Source)
                };
            }

            /// <summary>
            /// ボディデータを変換します。
            /// </summary>
            public List<IBodyOutputEntity> GetBody()
            {
                // The detail block and the tax block are each empty when their source list is null
                // or empty.
                List<IBodyOutputEntity> detailList = CreateDetailBodyEntity(Source.InvoiceLines);
                List<IBodyOutputEntity> taxBreakDownList = CreateTaxBreakdownBodyEntity(Source.TaxBreakdowns);

                // The blank separator row goes in only when both blocks have rows. For example,
                // three lines in one group and two tax breakdowns give DetailHeader, three Detail
                // rows, Blank, TaxCaption and two tax rows, nine records in total.
                if (detailList.Count > 0 && taxBreakDownList.Count > 0)
                {
                    List<IBodyOutputEntity> blank = new List<IBodyOutputEntity>() { new BlankBodyOutputEntity() };
                    return detailList.Concat(blank).Concat(taxBreakDownList).ToList();
                }

                // When at least one block is empty no separator is added, and with no lines and no
                // tax breakdowns the body is empty.
                return detailList.Concat(taxBreakDownList).ToList();
            }

            /// <summary>
            /// 明細部分のボディ情報を生成します。
            /// </summary>
            private List<IBodyOutputEntity> CreateDetailBodyEntity(List<BEElectronicInvoiceLine> source)
            {
                // With no invoice lines this returns at once, so document-level allowances and
                // charges are only listed when there is at least one line.
                if (source == null || source.Count < 1)
                {
                    return new List<IBodyOutputEntity>();
                }

                // Lines are grouped by period end date (IntDate.Empty when Period is null)
                // together with DespatchAdviceReference, and each group gives one DetailHeader row
                // followed by its lines. GroupBy keeps groups in order of first appearance and
                // lines in source order: L1(d1,R), L2(d2,R), L3(d1,R) give header(d1,R), L1, L3,
                // header(d2,R), L2.
                List<IBodyOutputEntity> detailList = source.GroupBy(target => new { Date = target.Period?.EndDate ?? IntDate.Empty, target.DespatchAdviceReference }).SelectMany(targetGroup =>
                    new IBodyOutputEntity[] { new DetailHeaderBodyOutputEntity(targetGroup.Key.Date, targetGroup.Key.DespatchAdviceReference) }
                        .Concat(targetGroup.Select(target => new DetailBodyOutputEntity(target)))
                 ).ToList();

                // The second constructor argument marks the kind: false for allowances, true for
                // charges; a null or empty list becomes an empty one.
                List<LineAllowanceOrChargeOutputEntity> allowanceList = Source.DocumentLevelAllowances != null && Source.DocumentLevelAllowances.Count > 0 ? Source.DocumentLevelAllowances.ConvertAll(target => new LineAllowanceOrChargeOutputEntity(target, false)) : new List<LineAllowanceOrChargeOutputEntity>();
                List<LineAllowanceOrChargeOutputEntity> chargeList = Source.DocumentLevelCharges != null && Source.DocumentLevelCharges.Count > 0 ? Source.DocumentLevelCharges.ConvertAll(target => new LineAllowanceOrChargeOutputEntity(target, true)) : new List<LineAllowanceOrChargeOutputEntity>();

                // A blank row separates the grouped lines from the document-level entries, and
                // allowances always come before charges.
                if (allowanceList.Count > 0 || chargeList.Count > 0)
                {
                    detailList.Add(new BlankBodyOutputEntity());
                    detailList.AddRange(allowanceList);
                    detailList.AddRange(chargeList);
                }

                return detailList;
            }

            /// <summary>
            /// 消費税ボディ情報を生成します。
            /// </summary>
            private List<IBodyOutputEntity> CreateTaxBreakdownBodyEntity(List<BETaxBreakdown> source)
            {
                if (source == null || source.Count < 1)
                {
                    return new List<IBodyOutputEntity>();
                }

                // The tax block is one caption row followed by one row per breakdown, in source
                // order.
                return new List<IBodyOutputEntity>() { new TaxBreakdownCaptionBodyOutputEntity() }.Concat(source.Select(target => new TaxBreakDownBodyOutputEntity(target))).ToList();
            }
        }
    }
}
