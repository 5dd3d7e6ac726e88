/*
 * Carries the change kind and the tree row for a row open or close that a handler can stop through
 * the inherited Cancel flag.
 */
using System.ComponentModel;

namespace TORMETO.Acc.UIParts.TreeTable
{
    /// <summary>
    /// 指定された行が開かれる、または閉じられる直前に発生する
    /// </summary>
    public class CancelChangeSpreadStateArgs : CancelEventArgs
    {
        /// <summary>
        /// 取得、設定
        /// </summary>
        public ChangeSpreadStateType ChangeType { get; set; }

        /// <summary>
        /// Backing field of TreeData; null until a value is set.
        /// </summary>
        private AccTreeData treeData;

        public AccTreeData TreeData
        {
            get { return treeData; }
            set { treeData = value; }
        }
    }
}
