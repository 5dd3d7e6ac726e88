using System.Windows.Forms;

namespace TORMETO.Acc.UIParts.Dialogs
{
    /// <summary>
    /// Optional add-on to an adapter that lets the reference list show grouped items per column.
    /// </summary>
    internal interface IRefEntityAdapterGroup<TENTITY>
    {
        ListViewGroup[] GetGroups(RefColumn col);

        /// <summary>
        /// Result should match an index into the array that GetGroups returns for the same column.
        /// </summary>
        int GetGroupIndex(RefColumn col, TENTITY entity);
    }

    /// <summary>
    /// Optional add-on that supplies one extra entity standing for an unspecified selection.
    /// </summary>
    internal interface IRefEntityAdapterUnspecifiedItem<TENTITY>
    {
        TENTITY UnspecifiedItem
        {
            get;
        }
    }

    /// <summary>
    /// Lets the reference dialog show any master type without knowing its entity class.
    /// </summary>
    internal interface IRefEntityAdapter<TENTITY>
    {
        /// <summary>
        /// ダイアログのタイトル文字列
        /// </summary>
        string Text
        {
            get;
        }

        /// <summary>
        /// マスタ項目定義情報
        /// </summary>
        RefColumn[] Columns
        {
            get;
        }

        /// <summary>
        /// セクション名を取得する。
        /// </summary>
        string SectionName
        {
            get;
        }

        /// <summary>
        /// エントリ拡張モードかを取得/設定する
        /// </summary>
        bool IsExMode
        {
            // Both accessors are required, so the dialog can switch extended entry mode at run
            // time.
            get;
            set;
        }
      
        /// <summary>
        /// マスタデータのフィールドを、文字列形式で取得する。
        /// </summary>
        /// <param name="col">[in]カラム定義</param>
        /// <param name="entity">[in]エンティティ</param>
        /// <returns>文字列</returns>
        string ColumnText(RefColumn col, TENTITY entity);

        /// <summary>
        /// エンティティ同士を比較する。
        /// </summary>
        /// <param name="col">カラムの定義</param>
        /// <param name="x">エンティティ</param>
        /// <param name="y">エンティティ</param>
        /// <returns>比較結果を表すInt32値</returns>
        int Compare(RefColumn col, TENTITY x, TENTITY y);

        /// <summary>
        /// 値が等しいかを取得
        /// </summary>
        /// <param name="x">データ</param>
        /// <param name="y">データ</param>
        /// <returns>等しい場合True</returns>
        bool EqualsByKey(TENTITY x, TENTITY y);

        /// <summary>
        /// 入力区分によるデータ表示区分を取得します。
        /// </summary>
        bool GetDisplayMode(TENTITY entity);
    }
}
