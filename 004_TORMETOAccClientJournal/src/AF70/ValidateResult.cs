using System;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.Client.Journal.AF70
{
    /// <summary>
    /// バリデートの結果格納用クラス
    /// </summary>
    internal class ValidateResult
    {
        /// <summary>
        /// エラーメッセージ
        /// </summary>
        public string ErrorMessage { get; private set; }

        /// <summary>
        /// ステータス
        /// </summary>
        public BusinessStatus Status { get; private set; }

        /// <summary>
        /// エラーのあったセルの行インデックス
        /// </summary>
        public int RowIndex { get; private set; }

        /// <summary>
        /// エラーのあったセルの列名
        /// </summary>
        public string CellName { get; private set; }

        /// <summary>
        ///コンストラクタ
        /// </summary>
        /// <param name="errorMessage">エラーメッセージ</param>
        /// <param name="lineNumber">行番号</param>
        /// <param name="cellName">列名</param>
        public ValidateResult(string errorMessage, int lineNumber, string cellName)
        {
            this.SetProperties(errorMessage, lineNumber, cellName);
        }

        public ValidateResult()
        {
            // Yields an Ok result with an empty message, an empty cell name and a RowIndex of -1.
            this.SetProperties(String.Empty, 0, String.Empty);
        }

        /// <summary>
        /// ValidateResultプロパティに値をセットする
        /// </summary>
        /// <param name="errorMessage">エラーメッセージ</param>
        /// <param name="lineNumber">行番号</param>
        /// <param name="cellName">列名</param>
        private void SetProperties(string errorMessage, int lineNumber, string cellName)
        {
            this.ErrorMessage = errorMessage;
            // The status comes only from the message: a null or empty message means Ok, and any
            // text means Error.
            this.Status = String.IsNullOrEmpty(errorMessage) ? BusinessStatus.Ok : BusinessStatus.Error;
            this.RowIndex = lineNumber - 1;
            this.CellName = cellName;
        }
    }
}
