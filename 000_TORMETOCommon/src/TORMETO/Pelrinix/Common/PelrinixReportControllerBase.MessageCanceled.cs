/*
 * Supplies a fixed status text for a cancelled calculation or output.
 */
namespace TORMETO.Pelrinix.Common
{
    public abstract partial class PelrinixReportControllerBase<T>
    {
        /// <summary>集計・出力を中止したときの状態表示の文言</summary>
        public string MessageCanceled
        {
            get { return "処理を中止しました。"; }
        }
    }
}
