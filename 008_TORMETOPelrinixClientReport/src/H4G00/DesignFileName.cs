/*
 * Holds the design names that the H4G00 reports look up by string. Each entity has a list design
 * and a table-form design, both ending in .OutputDesign, plus one design ending in .ExcelDesign.
 * All six values share the TORMETO.Pelrinix.H4G00 prefix.
 */
namespace TORMETO.Pelrinix.Client.Report.H4G00 {
    /// <summary>
    /// デザインファイル名定義
    /// </summary>
    internal static class DesignFileName {

        #region デザインファイル名

        internal const string H4GTokuisaki = "TORMETO.Pelrinix.H4G00.Tokui.OutputDesign";             // 得意先一覧
        /// <summary>
        /// Each table-form value inserts Table after the entity stem, for example TokuiTable next
        /// to Tokui.
        /// </summary>
        internal const string H4GTokuisaki_Table = "TORMETO.Pelrinix.H4G00.TokuiTable.OutputDesign";   // 得意先一覧（表形式）
        internal const string H4GSyohin = "TORMETO.Pelrinix.H4G00.Syohin.OutputDesign";               // 商品一覧
        internal const string H4GSyohin_Table = "TORMETO.Pelrinix.H4G00.SyohinTable.OutputDesign";         // 商品一覧（表形式）

        internal const string H4GExcelTokuisaki = "TORMETO.Pelrinix.H4G00.Tokui.ExcelDesign";          // 得意先Excel設計書 
        internal const string H4GExcelSyohin = "TORMETO.Pelrinix.H4G00.Syohin.ExcelDesign";            // 商品Excel設計書

        #endregion

    }
}
