/*
 * Exposes the tree's AfterSelect as a form event that stays silent while the tree is being
 * cleared, and opens the report preview. Each subscriber is wrapped in a guard on m_ClearingTree,
 * and the dictionary keeps that wrapper so remove can detach the exact delegate that was attached.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.Common
{
    public partial class PelrinixReportViewFormBase
    {
        /// <summary>TreeViewAfterSelect に登録した処理と、左のツリーに登録したその呼び出し</summary>
        private readonly Dictionary<EventHandler, TreeViewEventHandler> m_TreeViewAfterSelectHandlers = new Dictionary<EventHandler, TreeViewEventHandler>();

        /// <summary>
        /// 左のツリーで項目を選んだ（計算の前にツリーの項目を消している間は起きません）。
        /// </summary>
        public event EventHandler TreeViewAfterSelect
        {
            add
            {
                // Null and already added delegates are ignored, so subscribing the same handler
                // twice calls it only once.
                if (value == null || this.m_TreeViewAfterSelectHandlers.ContainsKey(value))
                {
                    return;
                }
                TreeViewEventHandler handler = (sender, e) => { if (!this.m_ClearingTree) value(sender, e); };
                this.m_TreeViewAfterSelectHandlers.Add(value, handler);
                this.PelrinixInquiryTable.TreeView.AfterSelect += handler;
            }
            remove
            {
                TreeViewEventHandler handler;
                if (value != null && this.m_TreeViewAfterSelectHandlers.TryGetValue(value, out handler))
                {
                    // Removing a delegate that was never added does nothing.
                    this.PelrinixInquiryTable.TreeView.AfterSelect -= handler;
                    this.m_TreeViewAfterSelectHandlers.Remove(value);
                }
            }
        }

        /// <summary>帳票をプレビューします。</summary>
        protected virtual void OnFilePreview()
        {
            this.ReportController.ShowOutputConditionDialog(this, OutputMethodType.PreviewDialog);
        }
    }
}
