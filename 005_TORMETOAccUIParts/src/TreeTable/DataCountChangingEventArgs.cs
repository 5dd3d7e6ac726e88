/*
 * Read-only event data for a change in the number of displayed rows. The constructor fixes both
 * counts, and only getters expose them.
 */
using System;

namespace TORMETO.Acc.UIParts.TreeTable
{
    /// <summary>
    /// データ表示行数が変更される前に一度呼ばれるイベントハンドラー
    /// </summary>
    public class DataCountChangingEventArgs : EventArgs
    {
        #region フィールド

        // 変更前の行数
        private int m_BeforeCount;

        // 変更後の行数
        private int m_AfterCount;

        #endregion

        #region プロパティ

        #region BeforeCount

        /// <summary>
        /// 変更前の行数を取得します。
        /// </summary>
        public int BeforeCount
        {
            get { return m_BeforeCount; }
        }

        #endregion

        #region AfterCount

        /// <summary>
        /// 変更後の行数を取得します。
        /// </summary>
        public int AfterCount
        {
            get { return m_AfterCount; }
        }

        #endregion

        #endregion

        #region メソッド
        
        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="beforeCount">変更前の行数</param>
        /// <param name="afterCount">変更後の行数</param>
        public DataCountChangingEventArgs( int beforeCount, int afterCount )
        {
            // Both counts are stored as given with no range check, so negative values, or equal
            // before and after counts, are passed through as they are.
            m_BeforeCount = beforeCount;
            // A handler can compare the two counts: before 10 and after 4 means six rows fewer
            // will be shown.
            m_AfterCount = afterCount;
        }

        #endregion
    }
}
