/*
 * Keeps a flag telling whether closing the form went ahead, and narrows the Mgr/Bu reference
 * dialog to one entity type, with Bu entries further limited to those under one parent id.
 */
using System.Windows.Forms;
using TORMETO.Acc.UIParts.Dialogs;

namespace TORMETO.Acc.Client.Journal.A280
{
    public partial class MainForm
    {
        /// <summary>閉じ始めた（閉じるのが取り消されなかった）か</summary>
        private bool m_IsClosing;

        /// <summary>
        /// 画面を閉じている途中か。閉じる操作が取り消されたら false に戻ります。
        /// </summary>
        public bool IsClosing
        {
            get { return m_IsClosing; }
        }

        /// <summary>閉じる前: 閉じるのが取り消されなかったら、閉じている途中とします。</summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            // Set after base.OnFormClosing, which raises FormClosing, so a cancel from any handler
            // leaves the flag false; a later closing attempt sets it again.
            m_IsClosing = !e.Cancel;
        }

        /// <summary>
        /// 会計区分・事業の参照ダイアログの一覧を、種類 type（会計区分または事業）の項目に絞ります。
        /// 事業は会計区分 parentId に属するものだけを出します。
        /// </summary>
        private void SetExtensionSettingForMgrBu(EntityType type, int parentId)
        {
            this.RefDialogMgrBuEx.ExtensionSetting.Type = type;
            this.RefDialogMgrBuEx.ExtensionSetting.ListViewFilter = entity =>
                entity.EntityType == type && (type != EntityType.Bu || entity.ParentId == parentId);
        }
    }
}
