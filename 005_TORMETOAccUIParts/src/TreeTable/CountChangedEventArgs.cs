/*
 * Internal event data naming the parent node whose count of shown rows changed.
 */
using System;

namespace TORMETO.Acc.UIParts.TreeTable
{
    /// <summary>
    /// 表示する行数変更のイベント引数
    /// </summary>
    class CountChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Null until CountChangedParent is set.
        /// </summary>
        private AccTreeData m_TreeData;
        /// <summary>
        /// 表示する行数を変更した時の親ノードを設定、取得します
        /// </summary>
        public AccTreeData CountChangedParent
        {
            get { return m_TreeData; }
            set { m_TreeData = value; }
        }
    }
}
