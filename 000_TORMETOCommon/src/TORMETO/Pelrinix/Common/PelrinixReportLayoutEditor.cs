/*
 * Turns a report design into an OutputDesignLayout by running a fixed chain of overridable hooks
 * on an OutputDesignLayoutBuilder. The first Edit reads a named design through
 * PelrinixOutputControllerBase and hands the builder to the second Edit, which callers holding a
 * builder can call directly. Every hook here is empty or returns empty lists, so a subclass
 * changes only the steps it overrides and otherwise gets the design back unchanged.
 */
using System.Collections.Generic;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Common
{
    /// <summary>
    /// 帳票の見栄えを条件に合わせて直すエディターです。設計書を読み、帳票ごとの直しを順に当てて返します。
    /// </summary>
    public class PelrinixReportLayoutEditor
    {
        /// <summary>
        /// 設計書を読み、帳票に合わせた見栄え情報を返します。直しは OnEdit、SetDefaultFont、SetColumnDigits、
        /// SetRowDigits、見せない列・行・項目の除去、AdjustItems の順に当てます。
        /// </summary>
        /// <param name="callerId">呼出元ID</param>
        /// <param name="designName">設計書の名前（名前に ExcelDesign を含めば Excel 用）</param>
        public OutputDesignLayout Edit(string callerId, string designName)
        {
            // The Excel flag is true only when the name ends with "ExcelDesign": for example
            // "SalesExcelDesign" gives true and "ExcelDesignSales" gives false.
            return this.Edit(new OutputDesignLayoutBuilder(
                PelrinixOutputControllerBase.GetDesign(callerId, designName), designName.EndsWith("ExcelDesign")));
        }

        /// <summary>
        /// コードで組み立てた見栄え情報（残高表など）を直して返します。直し方は設計書から読んだものと同じです。
        /// </summary>
        /// <param name="builder">見栄え情報</param>
        public OutputDesignLayout Edit(OutputDesignLayoutBuilder builder)
        {
            this.OnEdit(builder);
            this.SetDefaultFont(builder);
            this.SetColumnDigits(builder);
            // The builder returned by SetRowDigits replaces the current one, so if an override
            // returns a new builder, every later step, including ToDesignLayout, works on that
            // one.
            builder = this.SetRowDigits(builder);
            // The three hide steps run after the digit steps and before AdjustItems; the base
            // lists are empty, so nothing is hidden unless a subclass returns names.
            builder.SetInvisibleColumn(this.GetInvisibleColumnNames());
            builder.SetInvisibleRow(this.GetInvisibleRowNames());
            builder.SetInvisibleCell(this.GetInvisibleCellNames());
            this.AdjustItems(builder);
            return builder.ToDesignLayout();
        }

        /// <summary>最初に当てる直し</summary>
        protected virtual void OnEdit(OutputDesignLayoutBuilder builder)
        {
        }

        /// <summary>文字の大きさの直し</summary>
        protected virtual void SetDefaultFont(OutputDesignLayoutBuilder builder)
        {
        }

        /// <summary>列の幅と表示桁数の直し</summary>
        protected virtual void SetColumnDigits(OutputDesignLayoutBuilder editor)
        {
        }

        /// <summary>行の直し（既定の行の種類など）</summary>
        protected virtual OutputDesignLayoutBuilder SetRowDigits(OutputDesignLayoutBuilder editor)
        {
            return editor;
        }

        /// <summary>見せない列</summary>
        protected virtual IEnumerable<string> GetInvisibleColumnNames()
        {
            return new List<string>();
        }

        /// <summary>見せない行</summary>
        protected virtual IEnumerable<string> GetInvisibleRowNames()
        {
            return new List<string>();
        }

        /// <summary>見せない項目</summary>
        protected virtual IEnumerable<string> GetInvisibleCellNames()
        {
            return new List<string>();
        }

        /// <summary>項目の位置の直し（列幅が決まった後）</summary>
        protected virtual void AdjustItems(OutputDesignLayoutBuilder editor)
        {
        }
    }
}
