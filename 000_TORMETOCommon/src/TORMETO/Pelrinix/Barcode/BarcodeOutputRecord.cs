/*
 * Splits a flat list of labels into rows of MaisuYoko after padding the front with empty slots up
 * to the starting position, so printing can begin partway into a sheet. Each row becomes one
 * record for the label document.
 */
using System.Collections.Generic;

namespace TORMETO.Pelrinix.Barcode
{
    /// <summary>
    /// ラベルの面の一行（横に並ぶラベル）です。出力エンジンの一レコードで、列 Label1～LabelN に Labels[0]～[N-1] を印字します（null は空き）。
    /// </summary>
    /// <typeparam name="T">ラベルの型</typeparam>
    public class BarcodeOutputRecord<T>
    {
        /// <summary>この行のラベル（左から）</summary>
        public List<T> Labels { get; } = new List<T>();

        /// <summary>
        /// ラベルを面の行に分けます。最初の行は印字開始位置（縦・横）の前を空けます。
        /// </summary>
        /// <param name="labels">ラベル（部数だけ並んだもの）</param>
        /// <param name="condition">面の枚数と開始位置</param>
        /// <returns>行（BarcodeOutputRecord&lt;T&gt;）のリスト</returns>
        public static object GetBlockList(List<T> labels, BarcodeCondition condition)
        {
            List<T> slots = new List<T>();
            // Empty slots before the start are counted row by row: start row 2 and column 3 with 4
            // across give 1*4+2 = 6 slots of default(T).
            int skip = (condition.PrintStartRow - 1) * condition.MaisuYoko + (condition.PrintStartColumn - 1);
            for (int i = 0; i < skip; i++)
            {
                slots.Add(default(T));
            }
            slots.AddRange(labels);
            List<BarcodeOutputRecord<T>> rows = new List<BarcodeOutputRecord<T>>();
            // The last row may be shorter, e.g. 6 blanks plus 5 labels give rows of 4, 4 and 3.
            for (int i = 0; i < slots.Count; i += condition.MaisuYoko)
            {
                BarcodeOutputRecord<T> row = new BarcodeOutputRecord<T>();
                row.Labels.AddRange(slots.GetRange(i, System.Math.Min(condition.MaisuYoko, slots.Count - i)));
                rows.Add(row);
            }
            // Returned as object; the value is a List<BarcodeOutputRecord<T>>.
            return rows;
        }
    }
}
