/*
 * Reads the three aggregation-level fields packed into a row's int Layer value and uses them to
 * compare rows and to find the first or last row of a level group in an ordered list. Every helper
 * goes through Get, which masks out one field without shifting it, so fields are compared as
 * masked values. Row overloads only check for null and delegate to the int overloads, and a null
 * predicate accepts every row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 集計階層（Layer Boxコード）に関する補助クラス
    /// </summary>
    public static class LayerTool
    {
        // 集計階層データ値の切り出し
        public static int Get(LayerType type, ILayer row)
        {
            if (row == null)
            {
                throw new ArgumentNullException(nameof(row));
            }
            return Get(type, row.Layer);
        }

        // 集計階層データ値の切り出し
        public static int Get(LayerType type, int layer)
        {
            // Any negative value is rejected, even one whose masked fields would be valid.
            if (layer < 0)
            {
                throw new TormetoArgumentException("正の値を指定してください。");
            }

            // The masks do not overlap (Layer1 bits 20–23, Layer2 bits 12–19, Layer3 bits 4–11):
            // for 0x123456 they give 0x100000, 0x23000 and 0x450.
            switch (type)
            {
                case LayerType.Layer1:
                    return layer & 0xF00000;

                case LayerType.Layer2:
                    return layer & 0xFF000;

                case LayerType.Layer3:
                    return layer & 0xFF0;

                default:
                    throw new TormetoArgumentException("不正な集計階層データ位置の階層です。");
            }
        }

        // 集計階層リストの取得
        public static List<LayerType> GetTypeList(ILayer row)
        {
            // Levels come back in Layer1, Layer2, Layer3 order, and only those whose field is
            // non-zero are listed: 0x100450 gives Layer1 and Layer3.
            return new[] { LayerType.Layer1, LayerType.Layer2, LayerType.Layer3 }
                .Where(target => HasValue(target, row))
                .ToList();
        }

        // 集計階層を所有しているかどうか
        public static bool HasValue(LayerType type, ILayer row)
        {
            if (row == null)
            {
                throw new ArgumentNullException(nameof(row));
            }

            return HasValue(type, row.Layer);
        }

        // 集計階層を所有しているかどうか
        public static bool HasValue(LayerType type, int layer)
        {
            return Get(type, layer) > 0;
        }

        // 集計階層データ値の比較
        public static bool Equals(LayerType type, ILayer rowX, ILayer rowY)
        {
            if (rowX == null)
            {
                throw new ArgumentNullException(nameof(rowX));
            }

            if (rowY == null)
            {
                throw new ArgumentNullException(nameof(rowY));
            }

            return Equals(type, rowX.Layer, rowY.Layer);
        }

        // 集計階層データ値の比較
        public static bool Equals(LayerType type, int layerX, int layerY)
        {
            // Only the chosen field is compared: 0x123450 and 0x923450 are equal at Layer2 and
            // Layer3 but not at Layer1.
            return Get(type, layerX) == Get(type, layerY);
        }

        // 指定されたレコードが集計階層の先頭のレコードかどうか
        public static bool IsFirstRow<T>(LayerType type, T targetRow, List<T> rowList, Func<T, bool> predicate)
            where T : ILayer
        {
            // The row's own field picks the group, and the result is true only for the very same
            // object, not an equal one; a row whose field is zero finds no group and gives false.
            return (object)targetRow == (object)GetFirstOrLastRow(type, Get(type, targetRow), rowList, predicate, true);
        }

        // 指定されたレコードが集計階層の最終レコードかどうか
        public static bool IsLastRow<T>(LayerType type, T targetRow, List<T> rowList, Func<T, bool> predicate)
            where T : ILayer
        {
            return (object)targetRow == (object)GetFirstOrLastRow(type, Get(type, targetRow), rowList, predicate, false);
        }

        // 指定された集計階層グループの先頭のレコード取得
        public static T GetFirstRow<T>(LayerType type, int targetLayer, List<T> rowList, Func<T, bool> predicate)
            where T : ILayer
        {
            return GetFirstOrLastRow(type, targetLayer, rowList, predicate, true);
        }

        // 指定された集計階層グループの最終レコードの取得
        public static T GetLastRow<T>(LayerType type, int targetLayer, List<T> rowList, Func<T, bool> predicate)
            where T : ILayer
        {
            return GetFirstOrLastRow(type, targetLayer, rowList, predicate, false);
        }

        // 指定された集計階層グループの先頭／最終レコード取得
        private static T GetFirstOrLastRow<T>(LayerType type, int targetLayer, List<T> rowList, Func<T, bool> predicate, bool isFirst)
            where T : ILayer
        {
            if (rowList == null)
            {
                throw new ArgumentNullException(nameof(rowList));
            }

            // targetLayer is a whole layer value; when its chosen field is zero, default(T) is
            // returned without scanning the list.
            if (Get(type, targetLayer) == 0)
            {
                return default(T);
            }

            Func<T, bool> localPredicate = 
                row => row != null && Equals(type, targetLayer, row.Layer) && (predicate?.Invoke(row) ?? true);
            // First and last follow list order; default(T) comes back when no row matches.
            if (isFirst)
            {
                return rowList.Where(localPredicate).FirstOrDefault();
            }
            return rowList.Where(localPredicate).LastOrDefault();
        }

        /// <summary>
        /// 集計階層ごとのレコードリスト（先頭）を取得する。
        /// </summary>
        public static List<T> GetFirstRowList<T>(LayerType type, List<T> rowList, Func<T, bool> predicate)
            where T : ILayer
        {
            return GetFirstOrLastRowList(type, rowList, predicate, true);
        }

        /// <summary>
        /// 集計階層ごとのレコードリスト（末尾）を取得する。
        /// </summary>
        public static List<T> GetLastRowList<T>(LayerType type, List<T> rowList, Func<T, bool> predicate)
            where T : ILayer
        {
            return GetFirstOrLastRowList(type, rowList, predicate, false);
        }

        /// <summary>
        /// 集計階層ごとのレコードリストを取得する。
        /// </summary>
        private static List<T> GetFirstOrLastRowList<T>(LayerType type, List<T> rowList, Func<T, bool> predicate, bool isFirst)
            where T : ILayer
        {
            if (rowList == null)
            {
                throw new ArgumentNullException(nameof(rowList));
            }

            // Rows with an empty field are dropped and the rest are grouped by the masked field in
            // order of first appearance. Only that field counts, so at Layer2 the rows 0x123450
            // and 0x223450 share a group.
            return
                rowList
                    .Where(target => target != null && Get(type, target.Layer) > 0 && (predicate?.Invoke(target) ?? true))
                    .GroupBy(target => Get(type, target.Layer))
                    .Select(grouping => isFirst ? grouping.First() : grouping.Last())
                    .ToList();
        }

        /// <summary>
        /// 指定された集計階層グループの範囲を取得する。
        /// </summary>
        public static void GetRange<T>(LayerType type, int targetLayer, List<T> rowList, out int firstIndex, out int lastIndex)
            where T : ILayer
        {
            firstIndex = -1;
            lastIndex = -1;
            for (var i = 0; i < rowList.Count; i++)
            {
                // Unlike the first/last searches, a zero field in targetLayer is not rejected, so
                // it matches every row whose field is also zero; both indexes stay -1 when nothing
                // matches.
                if (Equals(type, targetLayer, Get(type, rowList[i])))
                {
                    if (firstIndex == -1)
                    {
                        firstIndex = i;
                    }
                    // Since i only grows, lastIndex ends on the last match; matches need not be
                    // contiguous, so rows inside the range may belong to other groups.
                    if (lastIndex < i)
                    {
                        lastIndex = i;
                    }
                }
            }
        }
    }
}
