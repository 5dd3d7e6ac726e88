using System;

namespace TORMETO.BaseFramework.TextFileTools
{
    /// <summary>
    /// テキスト ファイルの読み込みと検証のエラーです。項目のエラーのメッセージは {0} に列番号、{1} に項目名を入れて表示します。
    /// </summary>
    public class TextFileError
    {
        public TextErrorType ErrorType { get; set; }

        /// <summary>エラーの種類（TextErrorCodeSchema, TextErrorCodeLine, TextErrorCodeItem のいずれか）</summary>
        public Enum ErrorCode { get; set; }

        public string ErrorMessage { get; set; }

        /// <summary>行番号</summary>
        public int LineNmuber { get; set; }

        /// <summary>列番号</summary>
        public int ColumnNumber { get; set; }

        /// <summary>項目名</summary>
        public string ItemName { get; set; }
    }
}
