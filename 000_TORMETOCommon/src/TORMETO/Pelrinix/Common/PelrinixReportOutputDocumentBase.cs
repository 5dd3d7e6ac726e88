/*
 * Fills the Excel title cells for the key-item captions when a report is written to Excel. It
 * reads the first print condition from the document header and sets the cell value for the three
 * caption items it recognises. Each caption comes from a virtual builder that takes the key item's
 * name from the system info and adds a fixed suffix. A derived report can override one caption
 * without touching the dispatch. Other items, and any item that is not a title, are left as they
 * are.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.OutputTools;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.Common
{
    /// <summary>
    /// 帳票の出力ドキュメントの基本クラスです。レコードごとに行の種類を決め、項目ごとに印刷用と Excel 用の処理を分けます。
    /// </summary>
    /// <typeparam name="T">印刷条件の型（ヘッダーは List&lt;T&gt;）</typeparam>
    public abstract class PelrinixReportOutputDocumentBase<T> : PelrinixOutputDocumentBase
        where T : BEPelrinixConditionBase
    {
        /// <summary>
        /// Excel の項目を出力する前の処理。キー項目の見出しを SetExcelKey～Caption で入れます。
        /// </summary>
        protected override void OnBeginItemExcel(DocumentContext context)
        {
            // The `as` cast gives null unless the header is a List<T> of this exact T, so a header
            // of any other type falls into the early return and nothing is set.
            List<T> header = context.Header as List<T>;
            if (header == null || header.Count == 0 || context.Item.OutputClass != OutputClass.Title)
            {
                return;
            }
            // Only the first condition is used, even when the header holds several.
            T condition = header[0];
            // Item names other than these three keep whatever value they already had.
            switch (context.Item.Name)
            {
                case "Key1CodeCaption":
                    context.Item.Value = this.SetExcelKeyCodeCaption(condition.Key1, condition.SysInfo);
                    break;
                case "Key1Mei1Caption":
                    context.Item.Value = this.SetExcelKeyMei1Caption(condition.Key1, condition.SysInfo);
                    break;
                case "Key1Mei2Caption":
                    context.Item.Value = this.SetExcelKeyMei2Caption(condition.Key1, condition.SysInfo);
                    break;
            }
        }

        /// <summary>キー項目のコードの見出し（Excel）</summary>
        protected virtual string SetExcelKeyCodeCaption(KomokuID key, BESysInfo sysInfo)
        {
            // If GetName returns "得意先", the caption becomes "得意先コード"; the name and mei overloads
            // below differ only in the suffix.
            return sysInfo.GetName(key, false) + "コード";
        }

        /// <summary>キー項目の名称１の見出し（Excel）</summary>
        protected virtual string SetExcelKeyMei1Caption(KomokuID key, BESysInfo sysInfo)
        {
            return sysInfo.GetName(key, false) + "名";
        }

        /// <summary>キー項目の名称２の見出し（Excel）</summary>
        protected virtual string SetExcelKeyMei2Caption(KomokuID key, BESysInfo sysInfo)
        {
            return sysInfo.GetName(key, false) + "名２";
        }
    }
}
