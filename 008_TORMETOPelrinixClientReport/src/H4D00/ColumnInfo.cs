/*
 * Column description for the monthly results report that adds a Visible flag to the
 * business-entity column. It can be built from an existing column, and its Clone returns the
 * result typed as ColumnInfo.
 */
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.Client.Report.H4D00
{
    /// <summary>
    /// 月次実績表プリント_表情報
    /// </summary>
    class ColumnInfo : BEH4D00Column
    {
        #region 初期処理
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ColumnInfo() { }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ColumnInfo(BEH4D00Column column)
        {
            // Fills this instance from the given column through CopyTo; this constructor does not
            // set Visible itself. A null column throws NullReferenceException here.
            column.CopyTo(this);
        }
        #endregion 初期処理

        #region 列表示設定
        /// <summary>
        /// 列表示設定
        /// </summary>
        public bool Visible { get; set; }
        #endregion 列表示設定

        #region クローン
        /// <summary>
        /// クローンを作成する。
        /// </summary>
        /// <returns>クローンを作成したオブジェクト</returns>
        new public ColumnInfo Clone() { return (ColumnInfo)base.Clone(); }
        #endregion クローン
    }
}
