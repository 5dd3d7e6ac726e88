/*
 * Runs the journal screen's settings menu. Each action opens a dialog and, only when the user
 * confirms, stores the change and pushes it into the controller state and the main form. The
 * department-group dialog calls back through IBuGroupOwner.UpdateBuGroup. The initial-department
 * dialog locks the user's records before it opens, and a finally block releases that lock.
 */
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClientProxy;
using TORMETO.Acc.UIParts.Dialogs;
using TORMETO.BaseFramework;
using TORMETO.UITools;

namespace TORMETO.Acc.ClTools
{
    /// <summary>
    /// 伝票入力の画面の設定メニュー: 入力支援設定、会計部門グループの選択、台帳初期設定（利用者の初期部門）。
    /// </summary>
    public abstract partial class JournalControllerCore : IBuGroupOwner
    {
        /// <summary>入力支援設定の画面を出し、OK なら設定を利用者プロファイルに残して参照画面に反映します。</summary>
        public void ShowRefAndInputSetting()
        {
            // The dialog starts from the current setting, and the using block disposes it on every
            // path.
            using (var dialog = new AccRefAndInpSettingDialog(this.ClientInfo.ProgramId, this.RefAndInputSetting, this.Comp, this.ClientInfo))
            {
                if (dialog.ShowDialog(m_MainForm) != DialogResult.OK)
                {
                    return;
                }
                // The new setting is stored and saved to the profile before InitRefDialog runs, so
                // the reference dialog is rebuilt from the new values.
                this.RefAndInputSetting = dialog.RefAndInputSetting;
                JournalProfile.SetRefAndInputSetting(this.ClientInfo, this.RefAndInputSetting);
                m_MainForm.InitRefDialog();
            }
        }

        /// <summary>会計部門グループの選択画面を出します。</summary>
        public void ShowBuGroupSettingDialog()
        {
            // The controller passes itself as the IBuGroupOwner, so the dialog reports a change by
            // calling UpdateBuGroup below.
            new AccBuGroupController(this).ShowDialog(m_MainForm);
        }

        /// <summary>ログオン利用者と会計部門グループを替え、画面に知らせます（会計部門グループの選択画面が呼びます）。</summary>
        public void UpdateBuGroup(BEAreaUser logOnUser)
        {
            this.LogOnUser = logOnUser;
            // BuGroupList comes from LoadMasters. If no group matches, BuGroup becomes null and
            // BuGroupId reads 0.
            this.BuGroup = this.BuGroupList.Find(buGroup => buGroup.Id == logOnUser.BuGroupId);
            m_MainForm.UpdateBuGroup();
        }

        /// <summary>
        /// 台帳初期設定（管理ごとの利用者の初期部門）の画面を出します。管理が選ばれ部門があるときだけで、
        /// 利用者の初期設定をロックしてから出し、OK なら更新し、最後にロックを解きます。
        /// </summary>
        public void ShowInitialBuDialog()
        {
            // MgrId 0 means no accounting category is in effect, and with no departments there is
            // nothing to choose, so the dialog is not shown.
            if (this.MgrId == 0 || this.BuList == null || this.BuList.Count < 1)
            {
                return;
            }
            // The true argument asks for the lock. That lock is what ExclusiveRecord carries into
            // the finally block.
            BusinessEntityWithLockResult<System.Collections.Generic.List<BEInitialBu>> lockResult
                = CPInitialBuFactory.Create().Get(this.ClientInfo.CallerId, this.LogOnUser.Id, true);
            // A failed read returns before the try, so no unlock is attempted.
            if (lockResult.Status == BusinessStatus.Fault || lockResult.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(m_MainForm, lockResult, m_MainForm.ProgramName);
                return;
            }
            try
            {
                // The stored row for the current category is preferred. If there is none, the
                // department held in memory is shown.
                BEInitialBu initialBu = lockResult.Target.Find(target => target.MgrId == this.MgrId) ?? this.InitialBu;
                using (var dialog = new AccInitInputBuSettingDialog(
                    this.LogOnUser.Id, this.Comp, this.JournalMasters.GetMgr(this.MgrId, false), initialBu, this.BuList, this.ClientInfo))
                {
                    // Cancel, or OK with nothing to save, returns here, and the finally block
                    // still releases the lock.
                    if (dialog.ShowDialog(m_MainForm) != DialogResult.OK || dialog.ModifyInitialBu == null)
                    {
                        return;
                    }
                    BusinessEntityResult<BEInitialBu> result = CPInitialBuFactory.Create().Modify(this.ClientInfo.CallerId, dialog.ModifyInitialBu);
                    if (result.Status == BusinessStatus.Fault || result.Status == BusinessStatus.Error)
                    {
                        TormetoBusinessErrorBox.Show(m_MainForm, result, m_MainForm.ProgramName);
                        return;
                    }
                    // The row returned by the server replaces the one in memory, and
                    // JournalMasters is updated under its category. Later GetInitialBu lookups
                    // then see the change.
                    this.InitialBu = result.Target;
                    this.JournalMasters.UpdateInitialBu(this.InitialBu, this.InitialBu.MgrId);
                }
            }
            finally
            {
                if (lockResult.ExclusiveRecord != null)
                {
                    // An unlock failure is only shown. It does not undo a save that already
                    // succeeded.
                    BusinessResult unlockResult = CPAccExclusiveRecordFactory.Create().Unlock(this.ClientInfo.CallerId, lockResult.ExclusiveRecord);
                    if (unlockResult.Status == BusinessStatus.Fault || unlockResult.Status == BusinessStatus.Error)
                    {
                        TormetoBusinessErrorBox.Show(m_MainForm, unlockResult, m_MainForm.ProgramName);
                    }
                }
            }
        }
    }
}
