/*
 * Base class for print layout editors. It hides the tax column when tax is not output, and it
 * picks which cells are left out of color and font changes. It also widens the slip number column
 * when the system uses long slip numbers.
 */
using System.Collections.Generic;
using System.Linq;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.H6F00
{
    public abstract class LayoutEditorPrint : LayoutEditor
    {
        protected LayoutEditorPrint(BEH6F00Condition condition, string callerId) : base(condition, callerId) { }

        /// <summary>
        /// 非表示列入力欄の名前
        /// </summary>
        /// <remarks>
        /// 非表示列の名前を追加する必要がある場合には
        /// オーバーライドして処理を追加します。
        /// </remarks>
        protected override IEnumerable<string> GetInvisibleColumnNames()
        {
            var result = base.GetInvisibleColumnNames().ToList();

            #region 検索条件により取り出しフィールドを調整

            // Print layouts hide the single ColSyohizei column, while the Excel layouts hide two
            // tax columns.
            if (!Condition.IsOutputZeigaku)
            {
                result.Add("ColSyohizei");
            }
            #endregion

            return result;
        }

        /// <summary>
        /// 色やフォントスタイルの変更対象に含めないセル名
        /// </summary>
        /// <remarks>
        /// 色やフォントスタイルの変更対象から外す必要がある場合には
        /// オーバーライドして処理を追加します。
        /// </remarks>
        protected override IEnumerable<string> GetInvisibleCellNames()
        {
            // Each entry pairs a cell name with whether it is excluded, and filtering on Value
            // keeps only the true entries. The result is Key1Title when Key1 is Tekiyo and empty
            // otherwise. The base list is not included here.
            var key1TitleIsVisible = new Dictionary<string, bool>
            {
                { "Key1Title", Condition.Key1 == KomokuID.Tekiyo }
            }.Where(target => target.Value);
            return key1TitleIsVisible.Select(target => target.Key);
        }

        /// <summary>
        /// 列の編集可能桁数の設定
        /// </summary>
        /// <param name="editor"></param>
        /// <remarks>
        /// <list type="bullet">
        /// <item>伝票Noの桁数を伝票Noタイプによって変更する</item>
        /// </list>
        /// </remarks>
        protected override void SetColumnDigits(OutputDesignLayoutBuilder editor)
        {
            // The base settings run first, so the slip number setting below is applied last.
            base.SetColumnDigits(editor);

            // For long slip numbers, both digit arguments become 7 + 2 = 9. Otherwise they stay at
            // 7.
            var increment = Condition.SysInfo.DenpyoNoKeta == DenpyoNoKetaType.Long ? 2 : 0;
            editor.SetColumnDigits("ColDenpyoNo", 7 + increment, 7 + increment);
        }
    }
}
