/*
 * Declares a disposable line reader that exposes item schemas, the parsed items and the current
 * line number.
 */
using TORMETO.BaseFramework.TextFileTools;

namespace TORMETO.Acc.Client.Journal.AB50
{
    /// <summary>
    /// 読み込みクラスの上位クラスです
    /// </summary>
    internal interface ITextReader : System.IDisposable
    {
        #region プロパティ

        TextItemSchemaCollection Schemas { get; }

        System.Collections.Generic.List<TextItem> Items { get; }

        int LineNumber { get; }
        #endregion

        #region メソッド

        /// <summary>
        /// Returns bool, and so do ReadLine and ValidateLine, rather than throwing.
        /// </summary>
        bool Open();

        bool ReadLine();

        bool ValidateLine();

        void Close();
        #endregion
    }
}
