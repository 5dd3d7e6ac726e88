/*
 * Holds the change kind and the affected AccTreeData for a row open or close. It derives from
 * EventArgs, so it has no Cancel flag.
 */
using System;

namespace TORMETO.Acc.UIParts.TreeTable
{
    /// <summary>
    /// 指定した行を開く、または閉じる前後に発生するイベントの引数
    /// </summary>
    public class ChangeSpreadStateArgs : EventArgs
    {
        /// <summary>
        /// 処理の変更種別を取得、設定する
        /// </summary>
        public ChangeSpreadStateType ChangeType { get; set; }

        /// <summary>
        /// Starts null; the setter stores whatever it is given, including null.
        /// </summary>
        private AccTreeData treeData;

        /// <summary>
        /// 変更対象のAccTreeDataを取得、設定
        /// </summary>
        public AccTreeData TreeData
        {
            get { return treeData; }
            set { treeData = value; }
        }
    }
}
