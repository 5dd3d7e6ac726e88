/*
 * Keeps this dialog in list mode, since IsTreeViewMode is always false, while holding the
 * tree-related settings as plain properties. It also records the user's department group, whose
 * name becomes the show-all checkbox caption.
 */
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.UIParts.Dialogs
{
    public partial class AccRefDialog<T>
    {
        /// <summary>
        /// 木（TreeView）の形で表示しているか。この参照ダイアログは一覧（ListView）だけで表示します。
        /// </summary>
        public bool IsTreeViewMode
        {
            get { return false; }
        }

        /// <summary>木の形の表示で「指定なし」の項目を出すか</summary>
        public bool UseUnspecifiedTreeItem { get; set; }

        /// <summary>木の形の表示の「指定なし」の項目</summary>
        public T UnspecifiedTreeItem { get; set; }

        /// <summary>ログオンしている利用者の部門グループ（「すべて表示」の見出しに名前を出します）</summary>
        public BEBuGroup UserBuGroup { get; private set; }

        /// <summary>ログオンしている利用者の部門グループを設定します。</summary>
        public void UpdateUserBuGroup(BEBuGroup buGroup)
        {
            this.UserBuGroup = buGroup;
            // A null group is stored, but the existing caption is left unchanged.
            if (buGroup != null)
            {
                this.ShowAllEntityCheckBoxText = buGroup.Name + " 以外も表示する";
            }
        }
    }
}
