/*
 * Holds the failures left by an import or export run and supplies what an error dialog table and a
 * saved log need. Each ErrorInfo is built either from an invoice row (export: number, claim date,
 * amount) or from a file path (import), and always carries a non-empty message. The Type given to
 * the constructor picks the column set from CreateHeaderColumns, CreateBodyColumns and
 * GetTableWidth, the fields CreateLogText writes, and the wording of Message. The table reads each
 * row by index and cell name through GetCellValue, and OutputErrorLog asks for a file and writes
 * one comma-separated line per error.
 */
using TORMETO.BaseFramework;
using TORMETO.ClientTemplates;
using TORMETO.ClientTemplates.Common;
using TORMETO.ClientTemplates.ControllerClass;
using TORMETO.ClientTemplates.Table;
using TORMETO.Controls;
using TORMETO.EITool.Client.Templates.Common;
using TORMETO.EITool.Client.Templates.ReceivedEInvoice;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace TORMETO.EITool.Client.ReceivedEInvoice
{
    /// <summary>
    /// 取込／書き出し処理終了時のエラー情報表示と、
    /// エラーログの生成を行うコントローラークラスです。
    /// </summary>
    internal class ErrorDialogController
    {

        #region エラーダイアログ レイアウト情報の定義クラス

        /// <summary>
        /// ボディ部のセル名定義クラス
        /// </summary>
        private static class BodyCellNameCollection
        {

            #region Publicメンバー

            /// <summary> 送信元事業者番号 </summary>
            public const string Number = "NumberBodyCell";
            /// <summary> 請求日 </summary>
            public const string ClaimDate = "ClaimDateBodyCell";
            /// <summary> 請求金額 </summary>
            public const string Amount = "AmountBodyCell";
            /// <summary> ファイルパス </summary>
            public const string FilePath = "FilePathBodyCell";
            /// <summary> エラー詳細 </summary>
            public const string ErrorMessage = "ErrorMessageBodyCell";

            #endregion

        }

        /// <summary>
        /// ヘッダー部のセル名定義クラス
        /// </summary>
        private static class HeaderCellNameCollection
        {

            #region Publicメンバー

            /// <summary> 送信元事業者番号 </summary>
            public const string Number = "NumberHeaderCell";
            /// <summary> 請求日 </summary>
            public const string ClaimDate = "ClaimDateHeaderCell";
            /// <summary> 請求金額 </summary>
            public const string Amount = "AmountHeaderCell";
            /// <summary> ファイルパス </summary>
            public const string FilePath = "FilePathHeaderCell";
            /// <summary> エラー詳細 </summary>
            public const string ErrorMessage = "ErrorMessageHeaderCell";

            #endregion

        }

        /// <summary>
        /// ボディ部の列名定義クラス
        /// </summary>
        private static class BodyColumnNameCollection
        {

            #region Publicメンバー

            /// <summary> 送信元事業者番号 </summary>
            public const string Number = "NumberBodyColumn";
            /// <summary> 請求日 </summary>
            public const string ClaimDate = "ClaimDateBodyColumn";
            /// <summary> 請求金額 </summary>
            public const string Amount = "AmountBodyColumn";
            /// <summary> ファイルパス </summary>
            public const string FilePath = "FilePathBodyColumn";
            /// <summary> エラー詳細 </summary>
            public const string ErrorMessage = "ErrorMessageBodyColumn";

            #endregion

        }

        /// <summary>
        /// ヘッダー部の列名定義クラス
        /// </summary>
        private static class HeaderColumnNameCollection
        {

            #region Publicメンバー

            /// <summary> 送信元事業者番号 </summary>
            public const string Number = "NumberHeaderColumn";
            /// <summary> 請求日 </summary>
            public const string ClaimDate = "ClaimDateHeaderColumn";
            /// <summary> 請求金額 </summary>
            public const string Amount = "AmountHeaderColumn";
            /// <summary> ファイルパス </summary>
            public const string FilePath = "FilePathHeaderColumn";
            /// <summary> エラー詳細 </summary>
            public const string ErrorMessage = "ErrorMessageHeaderColumn";

            #endregion

        }

        #endregion

        #region 中間表の失敗情報の格納クラス
        /// <summary>
        /// 本取込処理(中間表⇒本表⇒添付ファイル登録)の失敗情報を格納します。
        /// </summary>
        public class ErrorInfo
        {

            /// <summary>
            /// Backing field for Amount; it stays 0 for file-attachment errors.
            /// </summary>
            private readonly decimal m_Amount;

            #region Publicメンバー

            /// <summary> 送信元事業者番号 </summary>
            public string Number { get; }

            /// <summary> 請求日 </summary>
            public string ClaimDateText { get; }

            /// <summary> 請求日 </summary>
            private IntDate ClaimDate { get; }

            /// <summary> 請求金額 </summary>
            public decimal Amount => m_Amount;

            /// <summary> ファイルパス </summary>
            public string FilePath { get; }

            /// <summary> エラー詳細 </summary>
            public string ErrorMessage { get; }

            #endregion

            #region コンストラクター

            /// <summary>
            /// 中間表登録エラー用のデータを生成します。
            /// </summary>
            /// <param name="exportTarget"> 取込情報表の行データ情報 </param>
            /// <param name="errorMessage"> エラー詳細情報 </param>
            /// <param name="mode"> 暦モード情報 </param>
            public ErrorInfo(BEReceivedEInvoice exportTarget, string errorMessage, KoyomiMode mode)
            {

                // Both constructors need a non-empty message. The row form also needs a row, while
                // the file form accepts any path, even null or empty.
                if (exportTarget == null || string.IsNullOrEmpty(errorMessage))
                {
                    throw new TormetoArgumentException("想定外に引数が指定されています。");
                }

                this.Number = exportTarget.SenderBusinessRegistrationNumber;
                // The display text is formatted with the given calendar mode. The raw ClaimDate is
                // kept separately because the export log writes it as its integer value instead.
                this.ClaimDateText = OutputTextTool.GetDateText(exportTarget.ClaimDate, false, mode);
                this.ClaimDate = exportTarget.ClaimDate;
                m_Amount = exportTarget.AmountWithTax;
                this.ErrorMessage = errorMessage;

                // Row errors have no file, and file errors leave the number and date text empty
                // and the amount 0, so columns that don't apply show blanks.
                this.FilePath = string.Empty;

            }

            /// <summary>
            /// ファイル添付エラー用のデータを生成します。
            /// </summary>
            /// <param name="filePath"></param>
            /// <param name="errorMessage"></param>
            public ErrorInfo(string filePath, string errorMessage)
            {

                // Only the message is checked here; the path is stored exactly as given.
                if (string.IsNullOrEmpty(errorMessage))
                {
                    throw new TormetoArgumentException("想定外に引数が指定されています。");
                }

                this.FilePath = filePath;
                this.ErrorMessage = errorMessage;

                // These blanks match what GetCellValue returns for import rows, whose table shows
                // only the path and message columns anyway.
                this.Number = string.Empty;
                this.ClaimDateText = string.Empty;
                m_Amount = 0m;

            }

            #endregion

            #region インターフェース

            /// <summary>
            /// 本クラスのログ文字列を生成します。
            /// </summary>
            /// <param name="type"></param>
            /// <returns></returns>
            public string CreateLogText(FileHandler.FileActionType type)
            {
                var logs = new List<string>();

                // Export writes four fields: the quoted number, the claim date as an integer, the
                // amount in its default ToString form and the quoted message. Import writes the
                // quoted path and message. Any other type throws.
                switch (type)
                {
                    case FileHandler.FileActionType.Export:

                        // The message goes through RemoveNewLine before quoting, the same
                        // treatment GetCellValue gives it for the table.
                        logs.AddRange(new string[]{
                            ErrorDialogController.ErrorInfo.ConvertToCSVFormat(this.Number),
                            ((int)this.ClaimDate).ToString(),
                            this.Amount.ToString(),
                            ErrorDialogController.ErrorInfo.ConvertToCSVFormat(this.ErrorMessage.RemoveNewLine())
                        });

                        break;

                    case FileHandler.FileActionType.Import:

                        // The import form leaves out the number, date and amount, which are blank
                        // for file errors.
                        logs.AddRange(new string[]{
                            ErrorDialogController.ErrorInfo.ConvertToCSVFormat(this.FilePath),
                            ErrorDialogController.ErrorInfo.ConvertToCSVFormat(this.ErrorMessage.RemoveNewLine())
                        });

                        break;

                    default:
                        throw new TormetoArgumentException("想定外に引数が指定されています。");
                }

                // For example, path a.xml and message Bad give "a.xml","Bad".
                return string.Join(",", logs);

            }

            #endregion

            #region プライベートメソッド

            /// <summary>
            /// 指定された文字列を、ダブルクォーテーションをエスケープしたCSVフォーマットの文字列に変換します。
            /// </summary>
            /// <param name="target"> 対象文字列 </param>
            /// <returns> 変換した文字列を返します。 </returns>
            private static string ConvertToCSVFormat(string target)
            {
                // Doubles every double quote and wraps the result in quotes, so ab"c becomes
                // "ab""c". A null target gives "" because the null-conditional yields null and
                // string concatenation treats it as empty.
                return "\"" + target?.Replace("\"", "\"\"") + "\"";
            }

            #endregion
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// ダイアログのプロンプトメッセージを取得します。
        /// </summary>
        public string Message =>
              "処理が完了しました。" + Environment.NewLine
            + "一部の" + GetTargetKindText(Type) + "が" + FileHandler.GetFileActionTypeText(Type, false) + "できませんでした。";

        /// <summary>
        /// 表示情報の保持数を取得します。 
        /// </summary>
        public int DataCount => m_Errors?.Count ?? 0;

        #endregion

        #region メンバー変数

        /// <summary>
        /// The constructor replaces this with its own list. Table rows map to this list by
        /// position, and the log is written in the same order.
        /// </summary>
        private readonly List<ErrorInfo> m_Errors  = new List<ErrorInfo>();

        /// <summary>
        /// Supplies the suggested log file name and is passed on to the LogFileWriter.
        /// </summary>
        private ClientProcessInfo ClientInfo { get; }
        /// <summary>
        /// Set once at construction; every switch below branches on it, and an unsupported value
        /// fails only when one of those members runs.
        /// </summary>
        private FileHandler.FileActionType Type { get; }

        #endregion


        #region コンストラクター

        /// <summary>
        /// インスタンスを生成します。
        /// </summary>
        /// <param name="clientInfo">パラメータ及びユーザー情報</param>
        /// <param name="type"> 取り込み／出力アクションの種別情報 </param>
        public ErrorDialogController(ClientProcessInfo clientInfo, FileHandler.FileActionType type, IEnumerable<ErrorInfo> errors)
        {

            // Throws when the client info or the error sequence is null.
            if (clientInfo == null || errors == null || errors == Enumerable.Empty<ErrorInfo>())
            {
                throw new TormetoArgumentException("想定外に引数が指定されています。");
            }

            this.ClientInfo = clientInfo;
            this.Type = type;
            // ToList makes a new list from the sequence, so later changes to the caller's
            // collection don't reach the dialog.
            this.m_Errors = errors.ToList(); 

        }

        #endregion

        #region 初期化 インターフェース

        /// <summary>
        /// エラーダイアログ表示に必要なヘッダー部の列定義情報を生成します。
        /// </summary>
        /// <returns></returns>
        public IEnumerable<TormetoColumn> CreateHeaderColumns()
        {
            // As an iterator, this method runs no code until it is enumerated, so an unsupported
            // Type throws on the first MoveNext and not at the call. For each Type the header set
            // lists the same columns in the same order as CreateBodyColumns.
            switch (this.Type)
            {
                case FileHandler.FileActionType.Export:

                    yield return TableElementFactory.CreateFixTextColumn(
                         HeaderColumnNameCollection.Number,
                         HeaderCellNameCollection.Number,
                         "送信元事業者番号",
                         this.GetColumnWidth(HeaderColumnNameCollection.Number));

                    yield return TableElementFactory.CreateFixTextColumn(
                         HeaderColumnNameCollection.ClaimDate,
                         HeaderCellNameCollection.ClaimDate,
                         "請求日",
                         this.GetColumnWidth(HeaderColumnNameCollection.ClaimDate));

                    yield return TableElementFactory.CreateFixTextColumn(
                         HeaderColumnNameCollection.Amount,
                         HeaderCellNameCollection.Amount,
                         "請求金額",
                         this.GetColumnWidth(HeaderColumnNameCollection.Amount));

                    yield return TableElementFactory.CreateFixTextColumn(
                         HeaderColumnNameCollection.ErrorMessage,
                         HeaderCellNameCollection.ErrorMessage,
                         "エラー詳細",
                         this.GetColumnWidth(HeaderColumnNameCollection.ErrorMessage));

                    break;
                case FileHandler.FileActionType.Import:

                    yield return TableElementFactory.CreateFixTextColumn(
                         HeaderColumnNameCollection.FilePath,
                         HeaderCellNameCollection.FilePath,
                         "ファイルパス",
                         this.GetColumnWidth(HeaderColumnNameCollection.FilePath));

                    yield return TableElementFactory.CreateFixTextColumn(
                         HeaderColumnNameCollection.ErrorMessage,
                         HeaderCellNameCollection.ErrorMessage,
                         "エラー詳細",
                         this.GetColumnWidth(HeaderColumnNameCollection.ErrorMessage));

                    break;
                default:
                    throw new TormetoException("想定外の値が指定されています。");
            }

        }

        /// <summary>
        /// エラーダイアログ表示に必要なボディ部の列定義情報を生成します。
        /// </summary>
        /// <returns></returns>
        public IEnumerable<TormetoColumn> CreateBodyColumns()
        {
            // Body columns use the Body cell names, which GetCellValue matches. Claim dates are
            // right-aligned, other text is left-aligned, and the amount gets a money column.
            switch (this.Type)
            {
                case FileHandler.FileActionType.Export:

                    yield return TableElementFactory.CreateTextColumn(
                        BodyColumnNameCollection.Number,
                        this.GetColumnWidth(BodyColumnNameCollection.Number),
                        BodyCellNameCollection.Number,
                        StringAlignment.Near);

                    yield return TableElementFactory.CreateTextColumn(
                        BodyColumnNameCollection.ClaimDate,
                        this.GetColumnWidth(BodyColumnNameCollection.ClaimDate),
                        BodyCellNameCollection.ClaimDate,
                        StringAlignment.Far);

                    yield return TableElementFactory.CreateMoneyColumn(
                        BodyColumnNameCollection.Amount,
                        this.GetColumnWidth(BodyColumnNameCollection.Amount),
                        BodyCellNameCollection.Amount);

                    yield return TableElementFactory.CreateTextColumn(
                        BodyColumnNameCollection.ErrorMessage,
                        this.GetColumnWidth(BodyColumnNameCollection.ErrorMessage),
                        BodyCellNameCollection.ErrorMessage,
                        StringAlignment.Near);

                    break;

                case FileHandler.FileActionType.Import:

                    yield return TableElementFactory.CreateTextColumn(
                        BodyColumnNameCollection.FilePath,
                        this.GetColumnWidth(BodyColumnNameCollection.FilePath),
                        BodyCellNameCollection.FilePath,
                        StringAlignment.Near);

                    yield return TableElementFactory.CreateTextColumn(
                        BodyColumnNameCollection.ErrorMessage,
                        this.GetColumnWidth(BodyColumnNameCollection.ErrorMessage),
                        BodyCellNameCollection.ErrorMessage,
                        StringAlignment.Near);

                    break;
                default:
                    throw new TormetoException("想定外の値が指定されています。");
            }

        }

        /// <summary>
        /// エラーダイアログに貼る、エラーテーブルの幅を取得します。
        /// </summary>
        /// <returns></returns>
        public int GetTableWidth()
        {
            switch (this.Type)
            {
                case FileHandler.FileActionType.Export:
                    // Adds 2 to each column width: for export, 20 + 15 + 17 + 60 = 112, plus 4 × 2
                    // gives 120.
                    return new string[] {
                        HeaderColumnNameCollection.Number,
                        HeaderColumnNameCollection.ClaimDate,
                        HeaderColumnNameCollection.Amount,
                        HeaderColumnNameCollection.ErrorMessage,
                    }.Sum(target => (int)this.GetColumnWidth(target) + 2);
                case FileHandler.FileActionType.Import:
                    // Import adds 3 per column instead: 30 + 60 = 90, plus 2 × 3 gives 96.
                    return new string[] {
                        HeaderColumnNameCollection.FilePath,
                        HeaderColumnNameCollection.ErrorMessage,
                    }.Sum(target => (int)this.GetColumnWidth(target) + 3);
                default:
                    throw new TormetoException("想定外の値が指定されています。");
            }
        }

        /// <summary>
        /// 対象の行、セルの値に適した文字列を返します。
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <param name="cellName"></param>
        /// <returns></returns>
        public object GetCellValue(int rowIndex, string cellName)
        {

            // An index outside the list, negative or past the end, yields an empty string and not
            // an exception; an unknown cell name does throw.
            var target = m_Errors.ElementAtOrDefault(rowIndex);
            if (target == null)
            {
                return string.Empty;
            }

            switch (cellName)
            {
                case BodyCellNameCollection.Number:
                    return target.Number;
                case BodyCellNameCollection.ClaimDate:
                    return target.ClaimDateText;
                case BodyCellNameCollection.Amount:
                    // Returned as the decimal itself and not as text, unlike the other cells.
                    return target.Amount;
                case BodyCellNameCollection.FilePath:
                    return target.FilePath;
                case BodyCellNameCollection.ErrorMessage:
                    // Line breaks are stripped only for display here; the stored ErrorMessage is
                    // left unchanged.
                    return target.ErrorMessage.RemoveNewLine();
                default:
                    throw new TormetoArgumentException("想定外の引数が指定されています。");
            }

        }

        #endregion

        #region インターフェース

        /// <summary>
        /// エラーログを出力します。
        /// </summary>
        /// <param name="owner"> 処理オーナー情報 </param>
        public void OutputErrorLog(Form owner)
        {

            // Cancelling the save dialog returns without writing anything. The using blocks
            // dispose of both the dialog and the writer on every path.
            using (var dialog = this.CreateSaveFileDialogForLog())
            {
                if (dialog.ShowDialog(owner) != DialogResult.OK)
                {
                    return;
                }

                // The writer is given the owner form's own Owner, not owner itself, together with
                // the client info.
                using (var log = new LogFileWriter(dialog.FileName, owner.Owner, this.ClientInfo))
                {
                    // When Open reports failure, nothing is written and the method returns without
                    // telling the caller.
                    if (log.Open() == false)
                    {
                        return;
                    }

                    // 本クラスで作成したテキストを書き出す。
                    log.WriteLine(
                        this.CreateErrorLogText(this.m_Errors));
                }
            }

        }

        #endregion

        #region プライベートメソッド

        /// <summary>
        /// 指定された、取込／書き出し処理の種別情報に適した対象種別文字列を生成します。
        /// </summary>
        /// <param name="type"> 取込／書き出し処理の種別情報 </param>
        /// <returns></returns>
        private string GetTargetKindText(FileHandler.FileActionType type)
        {
            // Used only by Message to name what failed: invoice data for export and files for
            // import.
            switch (type)
            {
                case FileHandler.FileActionType.Export:
                    return "デジタルインボイスデータ";
                case FileHandler.FileActionType.Import:
                    return "ファイル";
                default:
                    throw new TormetoArgumentException("想定外の引数が指定されています。");
            }
        }

        /// <summary>
        /// 指定された列名のセルが保持する文字列情報の表示幅（文字数）の数を取得します。
        /// </summary>
        /// <param name="columnName">対象列の列名称</param>
        /// <returns>セルが保持する文字列情報の表示幅を返します</returns>
        private float GetColumnWidth(string columnName)
        {
            // Each header column and its body column share one case, so they always get the same
            // width. GetTableWidth adds these widths together, so changing one here also changes
            // the table width.
            switch (columnName)
            {
                case HeaderColumnNameCollection.Number:
                case BodyColumnNameCollection.Number:
                    return 20;
                case HeaderColumnNameCollection.ClaimDate:
                case BodyColumnNameCollection.ClaimDate:
                    return 15;
                case HeaderColumnNameCollection.Amount:
                case BodyColumnNameCollection.Amount:
                    return 17;

                case HeaderColumnNameCollection.FilePath:
                case BodyColumnNameCollection.FilePath:
                    return 30;
                case HeaderColumnNameCollection.ErrorMessage:
                case BodyColumnNameCollection.ErrorMessage:
                    return 60;

                default:
                    throw new TormetoArgumentException("想定外の引数が指定されています。");
            }
        }

        /// <summary>
        /// ログファイル出力用のファイル選択ダイアログを生成します。
        /// </summary>
        /// <returns></returns>
        private SaveFileDialog CreateSaveFileDialogForLog()
        {
            // The suggested name is the client caption. Since DefaultExt is set, the dialog
            // appends .txt when the user types a name without an extension.
            return new SaveFileDialog()
            {
                DefaultExt = @"txt",
                FileName = ClientInfo.Caption,
                Filter = @"ﾃｷｽﾄﾌｧｲﾙ|*.txt",
                RestoreDirectory = true
            };
        }

        /// <summary>
        /// 指定されたエラー情報に基づいて生成されたエラーログ文字列を生成します。
        /// </summary>
        /// <param name="sources">エラー情報</param>
        /// <returns></returns>
        private string CreateErrorLogText(IEnumerable<ErrorInfo> sources)
        {
            // A null sequence gives an empty string, and nothing is written for it.
            if (sources == null || sources == Enumerable.Empty<ErrorInfo>())
            {
                return string.Empty;
            }

            // Appends one line per error in list order, each ending with a newline, and builds the
            // whole text before anything is written.
            return
                sources.Aggregate(new StringBuilder(), (result, target) =>
                {
                    return result.AppendLine(target.CreateLogText(this.Type));
                }).ToString();

        }

        #endregion

    }

}
