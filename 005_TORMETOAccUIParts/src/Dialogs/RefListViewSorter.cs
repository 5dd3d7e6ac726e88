using System;
using System.Collections;
using System.Windows.Forms;

using TORMETO.BaseFramework;

namespace TORMETO.Acc.UIParts.Dialogs {
    /// <summary>
    /// 汎用参照リストビューソートクラス
    /// </summary>
    /// <typeparam name="T">汎用参照のビーエンティティ</typeparam>
    internal class RefListViewSorter<T> : IComparer {
        /// <summary>
        /// ソートを適用するカラムのインデックス
        /// </summary>
        public int ColumnIndex { get; set; }
        /// <summary>
        /// ソート順
        /// </summary>
        /// <remarks>流用のため、System.Windows.Forms.SortOrderを保持する。</remarks>
        public SortOrder Order { get; set; }
        /// <summary>
        /// 照合順序
        /// </summary>
        public DatabaseCollationType Type { get; set; }
        /// <summary>
        /// 汎用参照のアダプタ
        /// </summary>
        public IRefEntityAdapter<T> EntityAdapter { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public RefListViewSorter() {
            // Defaults sort the first column ascending with the default collation until the caller
            // changes them.
            this.ColumnIndex = 0;
            this.Order = SortOrder.Ascending;
            this.Type = DatabaseCollationType.Default;
        }

        /// <summary>
        /// XとYを比較
        /// </summary>
        /// <param name="x">比較元オブジェクト</param>
        /// <param name="y">比較対象オブジェクト</param>
        /// <returns>
        /// 3つの値のいずれかで、指定した順序の条件でリストビューを並び換えた場合、最初の項目が2つ目の項目の前に置かれるのか、それとも後に置かれるのか等を示します。
        /// 戻り値の意味は、次のとおりです。
        /// 値 - 意味
        /// Less than 0  - x が y より小さい
        /// 0 - x が y と等しい
        /// Greater than 0 - x が y より大きい
        /// </returns>
        /// <exception cref="ArgumentException">x と y がどちらも比較対象ではない</exception>
        public int Compare(object x, object y) {
            // The column lookup runs before the sub-item check, so ColumnIndex must be valid for
            // the adapter's columns even when items are short.
            RefColumn column = this.EntityAdapter.Columns[this.ColumnIndex];
            ListViewItem item = (ListViewItem)x;
            ListViewItem nextItem = (ListViewItem)y;

            // 引数チェック
            if ((item.SubItems.Count <= this.ColumnIndex) ||
                (nextItem.SubItems.Count <= this.ColumnIndex)) {
                // 比較できる要素がないため、何もしない
                return 0;
            }

            // An item with a tag sorts after one without it, and a tagged item is cast to T, so
            // every tag must be a T.
            int ret = 0;
            // タグを取得
            if ((item.Tag == null) && 
                (nextItem.Tag == null)) {
                // どちらのリストビュー項目もタグがないので、何もしない
                ret = 0;
            } else if ((item.Tag != null) && 
                       (nextItem.Tag == null)) {
                // 次のリストビュー項目はタグがないので、リストビュー項目を降順に
                ret = 1;
            } else if ((item.Tag == null) && 
                       (nextItem.Tag != null)) {
                // リストビュー項目はタグがないので、リストビュー項目を昇順に
                ret = -1;
            } else {
                // ソート順に比較する
                // タグの値でソートするのもアダプタ経由で行う

                ret = this.EntityAdapter.Compare(
                    column,
                    (T)item.Tag,
                    (T)nextItem.Tag
                );
            }

            // ソート順を適用
            switch (this.Order) {
                // 降順
                case SortOrder.Descending:
                    // Descending negates the result, so the tagless-first rule flips too and
                    // tagless items end up last.
                    ret = -ret;
                    break;
                // 並び替えない
                case SortOrder.None:
                    // With no order every pair compares equal, leaving the list order up to the
                    // sort routine.
                    ret = 0;
                    break;
                // 昇順
                case SortOrder.Ascending:
                // Any unlisted order value is treated as ascending.
                default:
                    break;
            }

            // 並び順に基づいて、比較結果を返す
            return ret;
        }
    }
}
