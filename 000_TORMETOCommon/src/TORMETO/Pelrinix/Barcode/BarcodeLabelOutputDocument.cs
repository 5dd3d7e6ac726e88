/*
 * Fills the items of a barcode label sheet row by row. Each record is one row of labels. An item's
 * column name Label<n> picks the nth label, and the rest of its name picks a field: Bar<m> items
 * show or hide one barcode module, and other known names copy a label value. Empty slots and white
 * modules are cancelled instead of printed. Page breaks come from counting rows against the number
 * of labels down.
 */
using System.Collections.Generic;
using TORMETO.OutputTools;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Barcode
{
    /// <summary>
    /// バーコードラベルの面を出力するドキュメントです。レコードは面の一行（BarcodeOutputRecord&lt;BEC2B00Output&gt;）、
    /// 項目は Label&lt;列&gt;&lt;欄&gt;（商品の欄、BarText はコード、Bar&lt;n&gt; はバーの n 番目のモジュール：黒でなければ出しません）です。
    /// </summary>
    public class BarcodeLabelOutputDocument : PelrinixOutputDocumentBase
    {
        /// <summary>
        /// Supplies MaisuTate for the page breaks; SetCondition keeps it at 1 or more, which the
        /// modulo below needs.
        /// </summary>
        private readonly BarcodeCondition m_Condition;

        /// <summary>
        /// Rows counted so far in this document; it is never reset here, so the page grouping runs
        /// across the whole output.
        /// </summary>
        private int m_RowCount;

        /// <summary>
        /// Module patterns keyed by TargetCode, computed once per distinct code and reused for
        /// every label and every Bar item with that code.
        /// </summary>
        private readonly Dictionary<string, bool[]> m_Modules = new Dictionary<string, bool[]>();

        /// <summary>コンストラクタ。</summary>
        /// <param name="condition">面の枚数</param>
        public BarcodeLabelOutputDocument(BarcodeCondition condition)
        {
            m_Condition = condition;
        }

        /// <summary>ラベルの欄の値を入れ、空きのラベルと白のモジュールは出しません。</summary>
        protected override void OnBeginItemCommon(DocumentContext context)
        {
            BarcodeOutputRecord<BEC2B00Output> row = context.Record as BarcodeOutputRecord<BEC2B00Output>;
            string column = context.Item.ColumnName ?? string.Empty;
            int index;
            // Records of another type and items outside a Label<n> column are left untouched;
            // column Label3 gives index 3, while LabelX fails to parse and returns.
            if (row == null || !column.StartsWith("Label") || !int.TryParse(column.Substring(5), out index))
            {
                return;
            }
            // The index counts from 1; a slot past the end of a short last row, or a padded empty
            // slot, gives no label.
            BEC2B00Output label = index <= row.Labels.Count ? row.Labels[index - 1] : null;
            if (label == null)
            {
                // Cancelling hides every item of an empty label slot.
                context.Item.Cancel = true;
                return;
            }
            // The item name is the column name followed by the field, so Label2SyohinMei in column
            // Label2 gives SyohinMei.
            string field = context.Item.Name.Substring(column.Length);
            int module;
            // BarText also starts with Bar, but the rest doesn't parse as a number, so it falls
            // through to the switch.
            if (field.StartsWith("Bar") && int.TryParse(field.Substring(3), out module))
            {
                bool[] modules;
                if (!m_Modules.TryGetValue(label.TargetCode, out modules))
                {
                    modules = BarcodeTool.GetModules(label.TargetCode, label.BarcodeType);
                    m_Modules[label.TargetCode] = modules;
                }
                // Only black modules (true) print, and an index past the pattern is hidden too,
                // e.g. Bar100 against 95 modules.
                context.Item.Cancel = module >= modules.Length || !modules[module];
                return;
            }
            // Field names not listed here keep whatever value the item already had.
            switch (field)
            {
                case "BarText": context.Item.Value = label.TargetCode; break;
                case "SyohinCode": context.Item.Value = label.SyohinCode; break;
                case "SyohinMei": context.Item.Value = label.SyohinMei; break;
                case "SyohinMei2": context.Item.Value = label.SyohinMei2; break;
                case "SyohinCode2": context.Item.Value = label.SyohinCode2; break;
                case "SyohinCode3": context.Item.Value = label.SyohinCode3; break;
                case "KikakuKataban": context.Item.Value = label.KikakuKataban; break;
                case "Color": context.Item.Value = label.Color; break;
                case "Size": context.Item.Value = label.Size; break;
                case "Tani": context.Item.Value = label.Tani; break;
                case "Irisu": context.Item.Value = label.Irisu; break;
            }
        }

        /// <summary>面の縦の枚数の行を出したら改ページします（次の行があるとき）。</summary>
        protected override bool NeedToNextPage(DocumentContext context)
        {
            // Each call counts one row; with MaisuTate 3 a break follows rows 3, 6 and 9, but not
            // the last row, because PeekNextRecord is then null.
            m_RowCount++;
            return m_RowCount % m_Condition.MaisuTate == 0 && context.PeekNextRecord() != null;
        }
    }
}
