/*
 * Serves as the base for the report's layout editors. It keeps the condition and caller ID, hides
 * columns whose output flag is off, and opens layout editing for the file named by a subclass's
 * FileName.
 */
using System.Collections.Generic;
using System.Linq;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.H6F00
{
    /// <summary>
    /// 明細表レイアウトエディタの基底クラスです。
    /// </summary>
    public abstract class LayoutEditor : PelrinixReportLayoutEditor
    {
        /// <summary>
        /// 起動元IDです。
        /// </summary>
        protected readonly string CallerId;

        /// <summary>
        /// フォーム内で使用するレイアウトのファイル名を取得します。
        /// </summary>
        /// <returns>ファイル名</returns>
        abstract protected string FileName { get; }

        /// <summary>
        /// 抽出条件を取得します。
        /// </summary>
        protected BEH6F00Condition Condition { get; private set; }

        /// <summary>
        /// レイアウトエディタのインスタンスを初期化します。
        /// </summary>
        /// <param name="condition">抽出条件</param>
        /// <param name="callerId">起動元ID</param>
        protected LayoutEditor(BEH6F00Condition condition, string callerId)
        {
            Condition = condition;
            CallerId = callerId;
        }

        /// <summary>
        /// 抽出条件によって非表示にする項目の名前を取得します。
        /// </summary>
        /// <returns>項目の名前</returns>
        protected override IEnumerable<string> GetInvisibleColumnNames()
        {
            // Maps each column name to its output flag in the condition.
            IDictionary<string, bool> invisibleColumns = new Dictionary<string, bool>()
            {
                { "ColUriagegaku", Condition.IsOutputUriagegaku },
                { "ColFee", Condition.IsOutputFee },
                { "ColTekiyo", Condition.IsOutputTekiyo },
            };

            // Returns the names whose flag is false. With only IsOutputFee false, the result is
            // ColFee alone.
            return invisibleColumns
                   .Where(target => !target.Value)
                   .Select(target => target.Key);
        }

        /// <summary>
        /// ユーザインターフェイスを表示してレイアウトを編集します。
        /// </summary>
        public OutputDesignLayout Edit()
        {
            // Passes the caller ID and the subclass's file name to the base editor and returns its
            // layout.
            return base.Edit(CallerId, FileName);
        }
    }
}
