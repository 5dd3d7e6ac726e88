/*
 * Wraps an AccRefDialog of BEBuEx items so the user can pick a BEBu entry that belongs to a given
 * MgrId, and reports the pick through ClosedByItemSelecting. ShowRefDialog stores the condition,
 * rebuilds the list through UpdateDisplayItems and UpdateRefDialogItems, then shows the dialog
 * modally. Ticking or clearing the check box rebuilds the list again from the stored m_Condition.
 * The log-on user's BEBuGroup matters only when ApplicationConfig.AppId is "Ssc20": it narrows the
 * list to the group's ExpandIdList while the show-all check box is enabled and unchecked.
 * Disposing releases the inner dialog and drops ClosedByItemSelecting subscribers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.UIParts.Dialogs;
using TORMETO.BaseFramework;
using TORMETO.UITools;
using BEBuEx = TORMETO.Acc.UIParts.Dialogs.BEBuEx;

namespace TORMETO.Acc.Client.Journal.AB61
{
    /// <summary>
    /// 部門参照ダイアログです。
    /// </summary>
    internal class BuRefDialog : IRefDialog
    {
        /// <summary>リレーショナルマスタです。</summary>
        private IRelationalMaster m_RelationalMaster;

        /// <summary>参照ダイアログです。</summary>
        private AccRefDialog<BEBuEx> m_RefDialog;

        /// <summary>部門参照ダイアログ条件です。</summary>
        private BuRefDialogCondition m_Condition;

        /// <summary>Dispose処理を多重起動させないためのフィールド。</summary>
        private bool m_Disposed;
        
        /// <summary>ダイアログ選択終了イベントです。</summary>
        public event RefDialogClosedEventHandler ClosedByItemSelecting;

        /// <summary>
        /// オブジェクトが破棄されたときに発生します。
        /// </summary>
        public event EventHandler Disposed;

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="clientProcess">クライアントプロセスです。</param>
        /// <param name="relationalMaster">リレーショナルマスタです。</param>
        /// <param name="showUnspecifiedItem">未指定の項目を表示するときはtrue、 表示しないときはfalseを指定する。</param>
        public BuRefDialog(IClientProcess clientProcess, IRelationalMaster relationalMaster, bool showUnspecifiedItem = false)
        {
            ObjectNullValidator.ExecuteThrowException(NullExceptionType.ArgumentNull, clientProcess, relationalMaster);

            m_RefDialog = new AccRefDialog<BEBuEx>(clientProcess);
            m_RefDialog.SortColumnType = RefColumnType.Code;
            m_RefDialog.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            // The show-all check box is shown, and starts checked, only for the "Ssc20"
            // application id, so by default the full list for the MgrId is shown rather than the
            // group-narrowed one.
            m_RefDialog.ShowAllEntityCheckBoxVisible = ApplicationConfig.AppId == "Ssc20";
            m_RefDialog.ShowAllEntityCheckBoxChecked = ApplicationConfig.AppId == "Ssc20";
            m_RefDialog.ShowAllEntityCheckBoxText = TORMETO.Acc.ClTools.JournalCommonMessage.ControlText.ShowAllBuCheckBox;
            m_RefDialog.AutoStartPosition = false;
            // Both handlers lead back into this class: FormClosed raises ClosedByItemSelecting on
            // OK, and a check-box change rebuilds the item list.
            m_RefDialog.FormClosed += RefDialog_FormClosed;
            m_RefDialog.ShowAllEntityCheckedChanged += RefDialog_ShowAllEntityCheckedChanged;
            m_RefDialog.ShowUnspecifiedItem = showUnspecifiedItem;

            // With no condition the MgrId falls back to 0, so the constructor leaves the list
            // empty; real items are loaded once ShowRefDialog supplies a condition.
            this.UpdateDisplayItems(relationalMaster);
        }

        /// <summary>参照ダイアログの種別です。</summary>
        public RefDialgType Type
        {
            get { return RefDialgType.Bu; }
        }

        /// <summary>
        /// Component の Site プロパティを取得または設定します。
        /// </summary>
        public ISite Site
        {
            get
            {
                return m_RefDialog.Site;
            }
            set
            {
                m_RefDialog.Site = value;
            }
        }

        /// <summary>
        /// 表示する項目を再取得します。
        /// </summary>
        /// <param name="relationalMaster">リレーショナルマスタです。</param>
        /// <param name="condition">参照ダイアログの条件です。</param>
        public void UpdateDisplayItems(IRelationalMaster relationalMaster, RefDialogCondition condition = null)
        {
            if (relationalMaster == null)
            {
                throw AccExceptionFactory.CreateArgumentNullException("relationalMaster");
            }

            m_RelationalMaster = relationalMaster;
            // A condition of any other type, or none, casts to null and is then treated as MgrId
            // 0, which yields an empty list.
            BuRefDialogCondition buCondition = condition as BuRefDialogCondition;
            UpdateRefDialogItems(buCondition);
        }

        /// <summary>
        /// 表示する部門 EntityEx コレクションを検索して返却します。
        /// </summary>
        /// <param name="buCollection">部門 Entity コレクションです。</param>
        /// <param name="mgrId">部門 Entity に一致させる System ID です。</param>
        /// <returns>部門 EntityEx コレクションです。</returns>
        private IEnumerable<BEBuEx> FindDisplayBuExCollection(IEnumerable<BEBu> buCollection, int mgrId)
        {
            // MgrId 0 means no owner was given, and the empty result makes ShowRefDialog report
            // that there is nothing to show.
            if (mgrId == 0)
            {
                return Enumerable.Empty<BEBuEx>();
            }

            // Keeps entries whose MgrId matches and whose MgrLockType and BuLockType are both
            // MasterLockType.None. The query is deferred and runs when the caller enumerates it.
            // Example: with mgrId 3, an entry with MgrId 3 but a BuLockType other than None is
            // left out.
            IEnumerable<BEBuEx> findCollection = buCollection.Where(bu => bu.MgrId == mgrId && bu.MgrLockType == MasterLockType.None && bu.BuLockType == MasterLockType.None).Select(ConvertBuToBuEx);
            return findCollection;
        }

        /// <summary>
        /// 表示する部門 EntityEx コレクションを部門グループで絞り込んで返却します。
        /// </summary>
        /// <param name="buCollection">部門 Entity コレクションです。</param>
        /// <param name="mgrId">部門 Entity に一致させる System ID です。</param>
        /// <param name="beBuGroup">部門グループ Entity です。</param>
        /// <returns>部門 EntityEx コレクションです。</returns>
        private IEnumerable<BEBuEx> FindDisplayBuExCollection(IEnumerable<BEBu> buCollection, int mgrId, BEBuGroup beBuGroup)
        {
            // Narrows the base result further; because the test compares with true, every entry is
            // excluded when the group or its ExpandIdList is null. Example: ExpandIdList {10, 12}
            // keeps entries with Id 10 or 12 and drops Id 11.
            IEnumerable<BEBuEx> findCollection = FindDisplayBuExCollection(buCollection, mgrId).Where
            (
                bu => beBuGroup?.ExpandIdList?.Exists(id => id == bu.Id) == true
            );
            return findCollection;
        }

        /// <summary>
        /// 「選択可能部門を絞り込む」のチェックボックスが押せるかどうか
        /// </summary>
        /// <param name="condition">ダイアログに渡される条件です。</param>
        /// <param name="beBuGroup">部門グループ Entity です。</param>
        /// <returns>「選択可能部門を絞り込む」のチェックボックスが押せるかどうか</returns>
        private bool IsShowAllBuCheckedEnabled(BuRefDialogCondition condition, BEBuGroup beBuGroup)
        {
            // SSCじゃなければ押せない
            if (ApplicationConfig.AppId != "Ssc20")
            {
                // Past this check the result is true only when a group exists and its MgrId equals
                // the id that GetMgrId resolves from the condition; a null condition resolves from
                // 0.
                return false;
            }
            // 入力部門のグループと表示部門のグループが一致しなければ押せない
            return (beBuGroup != null && beBuGroup.MgrId == GetMgrId(condition?.MgrId ?? 0));
        }

        /// <summary>
        /// Resolves an MgrId through the relational master and turns an unknown id into 0, so the
        /// result can be compared with BEBuGroup.MgrId without a null check.
        /// </summary>
        private int GetMgrId(int mgrId)
        {
            return m_RelationalMaster.GetMgr(mgrId, false)?.Id ?? 0;
        }

        /// <summary>
        /// 参照ダイアログの表示する項目を再取得します。
        /// </summary>
        /// <param name="condition">ダイアログに渡される条件です。</param>
        private void UpdateRefDialogItems(BuRefDialogCondition condition)
        {
            // Items is cleared first because both ShowRefDialog and the check-box handler rebuild
            // the whole list each time.
            m_RefDialog.Items.Clear();
            if (ApplicationConfig.AppId == "Ssc20")
            {
                // The group is the one whose Id equals the log-on user's BuGroupId; FirstOrDefault
                // gives null when none matches, which turns narrowing off.
                var beBuGroup = m_RelationalMaster.BuGroups.FirstOrDefault(target => target.Id == m_RelationalMaster.LogOnUser.BuGroupId);
                m_RefDialog.UpdateUserBuGroup(beBuGroup);

                // Narrowing applies only while the check box is operable and unchecked; a checked
                // box shows the whole list for the MgrId.
                if (IsShowAllBuCheckedEnabled(condition, beBuGroup) && !m_RefDialog.ShowAllEntityCheckBoxChecked)
                {
                    m_RefDialog.Items.AddRange(FindDisplayBuExCollection(m_RelationalMaster.Bus, condition?.MgrId ?? 0, beBuGroup));
                }
                else
                {
                    m_RefDialog.Items.AddRange(FindDisplayBuExCollection(m_RelationalMaster.Bus, condition?.MgrId ?? 0));
                }
            }
            else
            {
                m_RefDialog.Items.AddRange(FindDisplayBuExCollection(m_RelationalMaster.Bus, condition?.MgrId ?? 0));
            }
            // Refreshes the dialog's displayed list from the rebuilt Items.
            m_RefDialog.UpdateListEntities();
        }

        /// <summary>
        /// 参照ダイアログを表示します。
        /// </summary>
        /// <param name="condition">ダイアログに渡される条件です。</param>
        public void ShowRefDialog(RefDialogCondition condition)
        {
            BuRefDialogCondition buCondition = condition as BuRefDialogCondition;
            // A condition of another type casts to null and goes to ObjectNullValidator before any
            // of its members is read.
            ObjectNullValidator.ExecuteThrowException(NullExceptionType.Other, buCondition);
            // Stored because RefDialog_ShowAllEntityCheckedChanged rebuilds the list from it while
            // the dialog is open.
            m_Condition = buCondition;

            UpdateDisplayItems(m_RelationalMaster, condition);
            // An empty list shows an information message instead of the dialog. This happens, for
            // example, when the MgrId is 0 or every matching entry is locked.
            if (m_RefDialog.Items.Count == 0)
            {
                TormetoMessageBox.ShowInformation(condition.OwnerForm, "表示できるデータがありません。", condition.OwnerForm.Text);
                return;
            }
            // このタイミングでチェックボックスを押せるかを制御する(UpdateDisplayItems時にItemsを作り直してしまうため)
            if (ApplicationConfig.AppId == "Ssc20")
            {
                var beBuGroup = m_RelationalMaster.BuGroups.FirstOrDefault(target => target.Id == m_RelationalMaster.LogOnUser.BuGroupId);
                // Recomputed on every show from the current condition, because a different MgrId
                // can change whether the user's group matches.
                m_RefDialog.ShowAllEntityCheckBoxEnabled = IsShowAllBuCheckedEnabled(buCondition, beBuGroup);
                // チェックボックスを操作できないときはチェックを入れる(操作できないので)
                if (!m_RefDialog.ShowAllEntityCheckBoxEnabled)
                {
                    m_RefDialog.ShowAllEntityCheckBoxChecked = true;
                }
            }
            m_RefDialog.Location = condition.Location;
            // Pre-selects the entry with the condition's InputCode under its MgrId. When GetBu
            // finds nothing, ConvertBuToBuEx passes null through and nothing is selected.
            m_RefDialog.SelectedItem = ConvertBuToBuEx(m_RelationalMaster.GetBu(buCondition.MgrId, buCondition.InputCode, false));
            m_RefDialog.ShowDialog(condition.OwnerForm);
        }

        /// <summary>
        /// Wraps a BEBu as a BEBuEx tagged EntityType.Bu, copying its Id and keeping the entity in
        /// Target; null in gives null out.
        /// </summary>
        private BEBuEx ConvertBuToBuEx(BEBu bu)
        {
            if (bu == null)
            {
                return null;
            }

            return new BEBuEx { Id = bu.Id, EntityType = TORMETO.Acc.UIParts.Dialogs.EntityType.Bu, Target = bu };
        }

        #region イベントハンドラ

        /// <summary>
        /// 「選択可能部門を絞り込む」チェックボックスのチェック状態が変わった時に
        /// UpdateRefDialogItems(UpdateItems)を行うハンドラ
        /// </summary>
        /// <param name="sender">イベントを起こしたオブジェクト。</param>
        /// <param name="e">イベントに追加情報がある場合に指定。</param>
        private void RefDialog_ShowAllEntityCheckedChanged(object sender, ShowAllEntityCheckedChangedEventArgs e)
        {
            // Rebuilds from the stored condition; before any ShowRefDialog call that condition is
            // null, so the rebuild uses MgrId 0 and yields an empty list.
            UpdateRefDialogItems(m_Condition);
        }

        /// <summary>
        /// 参照ダイアログが閉じられたときのハンドラです。
        /// </summary>
        /// <param name="sender">イベントを起こしたオブジェクト。</param>
        /// <param name="e">イベントに追加情報がある場合に指定。</param>
        private void RefDialog_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            // Only an OK result raises ClosedByItemSelecting, with the inner dialog as sender and
            // its SelectedItem as the pick; any other close raises nothing.
            if (m_RefDialog.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                ClosedByItemSelecting?.Invoke(m_RefDialog, new RefDialogClosedEventArgs(RefDialgType.Bu, m_RefDialog.SelectedItem));
            }
        }

        #endregion

        #region IDisposable Support

        /// <summary>
        /// IDisposable デストラクタです。
        /// </summary>
        ~BuRefDialog()
        {
            // From the finalizer only the disposed flag is set; the inner dialog is left alone.
            this.Dispose(false);
        }

        /// <summary>
        /// リソースを解放します。
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);

            // Disposed is raised after the resources have been released.
            this.Disposed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// リソースを解放します。
        /// </summary>
        /// <param name="disposing">マネージオブジェクトを破棄する場合はtrue。</param>
        protected virtual void Dispose(bool disposing)
        {
            // 重複した処理にならないよう確認
            if (m_Disposed)
            {
                return;
            }
            if (disposing)
            {
                // Setting ClosedByItemSelecting to null drops the references to its subscribers.
                m_RefDialog.Dispose();
                this.ClosedByItemSelecting = null;
            }
            m_Disposed = true;
        }

        #endregion
    }
}
