/*
 * Base class for Excel output layout editors. It extends the inherited list of hidden columns
 * based on the Key1 and Key2 items and the tax output flag in Condition, and it leaves fonts
 * unset. Subclasses only supply the design file name.
 */
using System.Collections.Generic;
using System.Linq;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.H6F00
{
    public abstract class LayoutEditorExcel : LayoutEditor
    {
        protected LayoutEditorExcel(BEH6F00Condition condition, string callerId) : base(condition, callerId) { }

        /// <summary>
        /// 非表示列入力欄の名前
        /// </summary>
        /// <remarks>
        /// 非表示列の名前を追加する必要がある場合には
        /// オーバーライドして処理を追加します。
        /// </remarks>
        protected override IEnumerable<string> GetInvisibleColumnNames()
        {
            // The base list is taken first, and the checks below only append to it, so names
            // hidden by the base stay hidden.
            var result = base.GetInvisibleColumnNames().ToList();

            #region 検索条件により取り出しフィールドを調整
            // Only a Tekiyo key hides its code column.
            if (Condition.Key1 == KomokuID.Tekiyo)
            {
                // 科目==摘要
                result.Add("ColKey1Code");
            }
            // With Key1 set to Tekiyo, both ColKey1Code and ColKey1Mei1 are hidden.
            if (Condition.Key1 == KomokuID.Tekiyo
                || Condition.Key1 == KomokuID.HojoKanjokamoku
                || Condition.Key1 == KomokuID.HojoTaishakukamoku)
            {
                result.Add("ColKey1Mei1");
            }

            // The second name column stays visible only for HojoKeihi or HojoKamoku. Every other
            // key, Tekiyo included, hides it.
            if (Condition.Key1 != KomokuID.HojoKeihi &&
                Condition.Key1 != KomokuID.HojoKamoku)
            {
                result.Add("ColKey1Mei2");
            }

            // Key2 follows the same three rules as Key1, applied to its own columns.
            if (Condition.Key2 == KomokuID.Tekiyo)
            {
                result.Add("ColKey2Code");
            }
            if (Condition.Key2 == KomokuID.Tekiyo
                || Condition.Key2 == KomokuID.HojoKanjokamoku
                || Condition.Key2 == KomokuID.HojoTaishakukamoku)
            {
                result.Add("ColKey2Mei1");
            }
            if (Condition.Key2 != KomokuID.HojoKeihi &&
                Condition.Key2 != KomokuID.HojoKamoku)
            {
                result.Add("ColKey2Mei2");
            }

            // When tax amounts are not output, the external and internal tax columns are hidden
            // together.
            if (!Condition.IsOutputZeigaku)
            {
                result.Add("ColSotozeigaku");
                result.Add("ColUchizeigaku");
            }
            #endregion

            return result;
        }

        /// <summary>
        /// とでんフォントの設定
        /// </summary>
        /// <param name="builder"></param>
        /// <remarks>
        /// Excelでの出力時はフォント設定は行わない
        /// </remarks>
        protected override void SetDefaultFont(OutputDesignLayoutBuilder builder)
        {
        }
    }
}
