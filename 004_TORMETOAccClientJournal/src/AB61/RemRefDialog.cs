/*
 * Wraps an AccRefDialog of BERem entries so the user can pick one, with the list narrowed by the
 * Dr and Cr Kmk, Hojo and Sho codes in a RemRefDialogCondition. UpdateDisplayItems only snapshots
 * the relational master's Rems into m_RemList. Filtering happens in ShowRefDialog, and again in
 * the check-box handler, both through FindDisplayRemCollection, which falls back to the whole list
 * whenever the filter yields nothing. ShowRefDialog has to run before the handler can work,
 * because it sets m_Condition. Closing with OK raises ClosedByItemSelecting with the selected
 * BERem, and disposing releases the inner dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.UIParts.Dialogs;
using TORMETO.BaseFramework;
using TORMETO.UITools;

namespace TORMETO.Acc.Client.Journal.AB61
{
    /// <summary>
    /// 摘要参照ダイアログです。
    /// </summary>
    internal class RemRefDialog : IRefDialog
    {
        /// <summary>リレーショナルマスタです。</summary>
        private IRelationalMaster m_RelationalMaster;

        /// <summary>摘要リストです。</summary>
        private List<BERem> m_RemList;

        /// <summary>参照ダイアログです。</summary>
        private AccRefDialog<BERem> m_RefDialog;

        /// <summary>摘要参照ダイアログ条件です。</summary>
        private RemRefDialogCondition m_Condition;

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
        public RemRefDialog(IClientProcess clientProcess, IRelationalMaster relationalMaster)
        {
            ObjectNullValidator.ExecuteThrowException(NullExceptionType.ArgumentNull, clientProcess, relationalMaster);

            m_RefDialog = new AccRefDialog<BERem>(clientProcess);
            m_RefDialog.SortColumnType = RefColumnType.Code;
            m_RefDialog.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            m_RefDialog.AutoStartPosition = false;
            m_RefDialog.ShowAllEntityCheckBoxText = "全摘要を表示する(&A)";
            m_RefDialog.FormClosed += RefDialog_FormClosed;
            // The check box here is neither shown nor checked up front; ShowRefDialog decides its
            // state on each call.
            m_RefDialog.ShowAllEntityCheckedChanged += RefDialog_ShowAllEntityCheckedChanged;
            // Loads m_RemList before any dialog is shown.
            this.UpdateDisplayItems(relationalMaster);
        }

        /// <summary>参照ダイアログの種別です。</summary>
        public RefDialgType Type
        {
            get { return RefDialgType.Rem; }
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
            // Copies Rems into a new list owned by this object; the condition argument is not used
            // here.
            m_RemList = new List<BERem>(relationalMaster.Rems);
        }

        /// <summary>
        /// 参照ダイアログを表示します。
        /// </summary>
        /// <param name="condition">ダイアログに渡される条件です。</param>
        public void ShowRefDialog(RefDialogCondition condition)
        {
            RemRefDialogCondition remCondition = condition as RemRefDialogCondition;
            ObjectNullValidator.ExecuteThrowException(NullExceptionType.Other, remCondition);
            // Stored for the check-box handler, which filters again from it.
            m_Condition = remCondition;

            // Starts from the filtered view. The result can be empty only when m_RemList itself is
            // empty, because every fallback returns the whole list.
            IEnumerable<BERem> displayRemList = FindDisplayRemCollection(false);
            if (displayRemList.Count() == 0)
            {
                TormetoMessageBox.ShowInformation(condition.OwnerForm, "表示できるデータがありません。", condition.OwnerForm.Text);
                return;
            }

            // The show-all box is offered only when the filter actually dropped entries. When both
            // Kmk codes are blank or nothing matched, the filtered list is m_RemList itself, so
            // the counts are equal and the box stays hidden.
            bool enableAllDisplay = displayRemList.Count() != m_RemList.Count;
            // チェックボックス
            m_RefDialog.ShowAllEntityCheckBoxEnabled = enableAllDisplay;
            m_RefDialog.ShowAllEntityCheckBoxVisible = enableAllDisplay;
            // Items are rebuilt on each show, because UpdateDisplayItems does not touch them.
            m_RefDialog.Items.Clear();
            m_RefDialog.Items.AddRange(displayRemList);

            // ダイアログの画面位置
            m_RefDialog.Location = condition.Location;
            // No entry is pre-selected.
            m_RefDialog.SelectedItem = null;
            m_RefDialog.ShowDialog(condition.OwnerForm);
        }

        #region イベントハンドラ

        /// <summary>
        /// 参照ダイアログが閉じられたときのハンドラです。
        /// </summary>
        /// <param name="sender">イベントを起こしたオブジェクト。</param>
        /// <param name="e">イベントに追加情報がある場合に指定。</param>
        void RefDialog_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            if (m_RefDialog.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                // Only an OK close reports the pick, with the inner dialog as sender.
                ClosedByItemSelecting?.Invoke(m_RefDialog, new RefDialogClosedEventArgs(RefDialgType.Rem, m_RefDialog.SelectedItem));
            }
        }

        /// <summary>
        /// 「全摘要を表示する」チェックボックスが押されたときのハンドラ
        /// </summary>
        /// <param name="sender">イベントを起こしたオブジェクト。</param>
        /// <param name="e">イベントに追加情報がある場合に指定。</param>
        void RefDialog_ShowAllEntityCheckedChanged(object sender, ShowAllEntityCheckedChangedEventArgs e)
        {
            // When e.Checked is true, all of m_RemList is shown; when false, the filter is
            // reapplied from m_Condition with the same fallback to the whole list.
            m_RefDialog.Items.Clear();
            m_RefDialog.Items.AddRange(FindDisplayRemCollection(e.Checked));
            m_RefDialog.UpdateListEntities();
        }

        #endregion

        /// <summary>
        /// 表示する摘要 Entity コレクションを検索して返却します。
        /// </summary>
        /// <param name="allDisplayChecked">表示項目をすべて表示する場合は true 、摘要辞書の条件で表示する場合は false を指定。</param>
        /// <returns>摘要 Entity コレクションです。</returns>
        private IEnumerable<BERem> FindDisplayRemCollection(bool allDisplayChecked)
        {
            if (allDisplayChecked)
            {
                return m_RemList;
            }

            // Relies on m_Condition having been set and validated by ShowRefDialog.
            List<BERem> filterRemList = FilterDisplayRemList(m_Condition);
            if (0 < filterRemList.Count)
            {
                return filterRemList;
            }
            // ここでAllを返却するため、摘要辞書ダイアログに不必要な絞込みの引数渡しなどを
            // 行う必要がなくなるようにしている
            return m_RemList;
        }

        /// <summary>
        /// 表示する摘要 Entity コレクションを条件で絞り込んで返却します。
        /// </summary>
        /// <param name="condition">摘要参照ダイアログ条件です。</param>
        /// <returns>摘要 Entity コレクションです。</returns>
        private List<BERem> FilterDisplayRemList(RemRefDialogCondition condition)
        {
            // With neither Kmk code given there is nothing to match, so the whole list is
            // returned.
            if (string.IsNullOrWhiteSpace(condition.DrKmkCode) && string.IsNullOrWhiteSpace(condition.CrKmkCode))
            {
                return m_RemList;
            }

            #region ID情報を事前に取得する処理

            // Each id stays 0 when its code does not resolve, and 0 later means "not specified" in
            // the matching below.
            int drKmkId = 0;
            int drHojoId = 0;
            int drShoId = 0;
            int crKmkId = 0;
            int crHojoId = 0;
            int crShoId = 0;

            BEKmk drKmk = m_RelationalMaster.GetKmk(condition.DrKmkCode, true);
            if (drKmk != null)
            {
                drKmkId = drKmk.Id;
                // The kind of Hojo lookup follows the Kmk's CombineType: KmkCombineMode.Hojo uses
                // HojoType.Hojo, and any other mode uses HojoType.Cyu.
                HojoType hojoType = (drKmk.CombineType == KmkCombineMode.Hojo) ? HojoType.Hojo
                                                                                 : HojoType.Cyu;
                drHojoId = m_RelationalMaster.GetHojo(drKmkId, condition.DrHojoCode, hojoType, true)?.Id ?? 0;
                // The Sho lookup is keyed by the resolved Hojo id, so an unresolved Hojo code
                // makes it run with 0.
                drShoId = m_RelationalMaster.GetSho(drHojoId, condition.DrShoCode, true)?.Id ?? 0;
            }

            // The Cr side is resolved the same way, independently of the Dr side.
            BEKmk crKmk = m_RelationalMaster.GetKmk(condition.CrKmkCode, true);
            if (crKmk != null)
            {
                crKmkId = crKmk.Id;
                HojoType hojoType = (crKmk.CombineType == KmkCombineMode.Hojo) ? HojoType.Hojo
                                                                                 : HojoType.Cyu;
                crHojoId = m_RelationalMaster.GetHojo(crKmkId, condition.CrHojoCode, hojoType, true)?.Id ?? 0;
                crShoId = m_RelationalMaster.GetSho(crHojoId, condition.CrShoCode, true)?.Id ?? 0;
            }

            #endregion
            // 摘要行のいずれかが条件を満たす摘要を抽出する
            List<BERem> findCollection = m_RemList.FindAll
            (
                beRem => beRem.RemEntryList.Exists
                (
                    beRemEntry =>
                    {
                        // 貸方科目が指定されていないときは借方科目の一致のみで判定する
                        if (crKmkId == 0 && ContainsDrRem(beRemEntry, drKmkId, drHojoId, drShoId))
                        {
                            // Example: Dr Kmk 5 with Hojo 7 and no Cr Kmk matches an entry with Dr
                            // Kmk 5 and Dr Hojo 0, because an entry Hojo or Sho of 0 accepts any
                            // value.
                            return true;
                        }
                        // 借方科目が指定されていないときは貸方科目の一致のみで判定する
                        else if (drKmkId == 0 && ContainsCrRem(beRemEntry, crKmkId, crHojoId, crShoId))
                        {
                            return true;
                        }
                        else if
                        (
                            (beRemEntry.EntryDrKmkId == 0 || ContainsDrRem(beRemEntry, drKmkId, drHojoId, drShoId)) &&
                            (beRemEntry.EntryCrKmkId == 0 || ContainsCrRem(beRemEntry, crKmkId, crHojoId, crShoId))
                        )
                        {
                            // With both sides resolved, an entry side whose Kmk id is 0 acts as a
                            // wildcard. Example: Dr 5 and Cr 9 accept an entry with Dr 5 and Cr 0,
                            // but reject one with Dr 5 and Cr 8.
                            return true;
                        }
                        return false;
                    }
                )
            );
            // When no entry matches, the whole list is returned instead of an empty one.
            if (findCollection.Count == 0)
            {
                return m_RemList;
            }
            // Matches go through JournalCommonTools.CreateVisibleRemList before being returned.
            return TORMETO.Acc.ClTools.JournalCommonTools.CreateVisibleRemList(findCollection);
        }

        /// <summary>
        /// 摘要行の借方科目が引数と一致するかどうかを返す
        /// </summary>
        /// <param name="beRemEntry">摘要行 Entity です。</param>
        /// <param name="drKmkId">科目の Id</param>
        /// <param name="drHojoId">補助の Id</param>
        /// <param name="drShoId">照合先の Id</param>
        /// <returns>一致する場合は true。</returns>
        private bool ContainsDrRem(BERemEntry beRemEntry, int drKmkId, int drHojoId, int drShoId)
        {
            // The Kmk id must match exactly, while an entry Hojo or Sho id of 0 accepts any
            // requested value. Example: request 5/7/0 against entry 5/7/4 fails, because the
            // entry's Sho 4 is neither 0 nor equal to the requested 0.
            if (beRemEntry.EntryDrKmkId == drKmkId)
            {
                if (beRemEntry.EntryDrHojoId == 0 || beRemEntry.EntryDrHojoId == drHojoId)
                {
                    if (beRemEntry.EntryDrShoId == 0 || beRemEntry.EntryDrShoId == drShoId)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 摘要行の貸方科目が引数と一致するかどうかを返す
        /// </summary>
        /// <param name="beRemEntry">摘要行 Entity です。</param>
        /// <param name="crKmkId">科目の Id</param>
        /// <param name="crHojoId">補助の Id</param>
        /// <param name="crShoId">照合先の Id</param>
        /// <returns>一致する場合は true。</returns>
        private bool ContainsCrRem(BERemEntry beRemEntry, int crKmkId, int crHojoId, int crShoId)
        {
            // The same rule as ContainsDrRem, applied to the entry's Cr ids.
            if (beRemEntry.EntryCrKmkId == crKmkId)
            {
                if (beRemEntry.EntryCrHojoId == 0 || beRemEntry.EntryCrHojoId == crHojoId)
                {
                    if (beRemEntry.EntryCrShoId == 0 || beRemEntry.EntryCrShoId == crShoId)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        #region IDisposable Support

        /// <summary>
        /// IDisposable デストラクタです。
        /// </summary>
        ~RemRefDialog()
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
                m_RefDialog.Dispose();
                // Setting ClosedByItemSelecting to null drops the references to its subscribers.
                this.ClosedByItemSelecting = null;
            }
            m_Disposed = true;
        }

        #endregion

    }
}
