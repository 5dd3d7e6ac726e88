/*
 * Lets the user pick a manager (BEMgr) from a reference dialog and reports the pick through
 * ClosedByItemSelecting. The constructor configures the inner AccRefDialog, then loads the items
 * through UpdateDisplayItems, which also stores the master that ShowRefDialog later uses to look
 * up the preselected manager. Only managers whose lock type is None are listed. Dispose releases
 * the inner dialog and drops the event subscribers.
 */
namespace TORMETO.Acc.Client.Journal.AB61
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Forms;
    using TORMETO.Acc.BusinessEntity;
    using TORMETO.Acc.UIParts.Dialogs;
    using TORMETO.BaseFramework;
    using TORMETO.UITools;

    /// <summary>
    /// 担当者参照ダイアログ
    /// </summary>
    internal class MgrRefDialog : IRefDialog
    {
        /// <summary>
        /// 担当者マスターのI/Fインスタンス
        /// </summary>
        private IRelationalMaster m_RelationalMaster;

        /// <summary>
        /// 参照ダイアログ
        /// </summary>
        private AccRefDialog<BEMgr> m_RefDialog;

        /// <summary>
        /// Dispose呼び出し状態
        /// </summary>
        private bool m_Disposed = false;

        /// <summary>
        /// 項目選択によって参照ダイアログが閉じられた時のイベント
        /// </summary>
        public event RefDialogClosedEventHandler ClosedByItemSelecting;

        /// <summary>
        /// 破棄された時のイベント
        /// </summary>
        public event EventHandler Disposed;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="clientProcess">プロセスオブジェクト</param>
        /// <param name="relationalMaster">担当者マスター情報</param>
        /// <param name="showUnspecifiedItem">「指定なし」の表示</param>
        public MgrRefDialog(IClientProcess clientProcess, IRelationalMaster relationalMaster, bool showUnspecifiedItem = false)
        {
            // 参照ダイアログの初期化
            m_RefDialog = new AccRefDialog<BEMgr>(clientProcess);
            // Manual start position, with automatic positioning off, makes the dialog open at the
            // Location that ShowRefDialog copies from the condition.
            m_RefDialog.SortColumnType = RefColumnType.Name;
            m_RefDialog.StartPosition = FormStartPosition.Manual;
            m_RefDialog.AutoStartPosition = false;
            // Closing the dialog runs RefDialog_FormClosed, which raises ClosedByItemSelecting
            // only on OK.
            m_RefDialog.FormClosed += RefDialog_FormClosed;
            m_RefDialog.ShowUnspecifiedItem = showUnspecifiedItem;

            // There is no separate argument check in this constructor; a null relationalMaster is
            // rejected by UpdateDisplayItems after the inner dialog has already been created.
            UpdateDisplayItems(relationalMaster);
        }

        #region IRefDialog メンバ

        /// <summary>
        /// 参照ダイアログの種別
        /// </summary>
        public RefDialgType Type
        {
            get { return RefDialgType.Mgr; }
        }

        /// <summary>
        /// The <see cref="T:System.ComponentModel.ISite"/> associated with the <see cref="T:System.ComponentModel.Component"/>.
        /// </summary>
        /// <returns>
        /// The <see cref="T:System.ComponentModel.ISite"/> object associated with the component; or null, if the component does not have a site.
        /// </returns>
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
        /// 参照ダイアログの表示データを更新する
        /// </summary>
        /// <param name="relationalMaster">担当者アクセスPCクラス</param>
        /// <param name="condition">フィルタリング条件</param>
        public void UpdateDisplayItems(IRelationalMaster relationalMaster, RefDialogCondition condition = null)
        {
            if (relationalMaster == null)
            {
                throw AccExceptionFactory.CreateArgumentNullException("relationalMaster");
            }

            // Stored so that ShowRefDialog can look up the preselected manager in the same master
            // the items came from.
            m_RelationalMaster = relationalMaster;

            // 表示対象の担当者アクセスオブジェクト
            var mgrCollection = FindDisplayMgrCollection(relationalMaster.Mgrs);

            // The filter result is a deferred LINQ query over relationalMaster.Mgrs, which is
            // enumerated when it is handed to Items.AddRange.
            UpdateRefDialogItems(mgrCollection);
        }

        /// <summary>
        /// 参照ダイアログを表示する
        /// </summary>
        /// <param name="condition">参照ダイアログを表示する条件</param>
        public void ShowRefDialog(RefDialogCondition condition)
        {
            // 担当者参照ダイアログ条件の値を確認する
            if (condition == null)
            {
                throw AccExceptionFactory.CreateArgumentNullException("condition");
            }

            // 参照ダイアログのアイテムが0の場合は表示しない
            if (m_RefDialog.Items.Count == 0)
            {
                // With no items, the user gets an information box titled with the owner form's
                // text, and the dialog is not opened.
                TormetoMessageBox.ShowInformation(condition.OwnerForm, "表示できるデータがありません。", condition.OwnerForm.Text);
                return;
            }

            // 参照ダイアログの表示位置を指定し表示する
            m_RefDialog.Location = condition.Location;
            // The preselection is looked up in the stored master by InputCode, independently of
            // the filtered item list.
            m_RefDialog.SelectedItem = m_RelationalMaster.GetMgr(condition.InputCode, false);
            // Modal; RefDialog_FormClosed runs when the user closes it.
            m_RefDialog.ShowDialog(condition.OwnerForm);
        }

        /// <summary>
        /// 参照ダイアログクローズ時イベント処理
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント引数</param>
        private void RefDialog_FormClosed(object sender, FormClosedEventArgs e)
        {
            // 選択したコードが無い場合もイベントは発火させる
            if (m_RefDialog.DialogResult == DialogResult.OK)
            {
                // 項目選択によるダイアログのクローズの時のみイベントハンドラを呼び出す
                this.ClosedByItemSelecting?.Invoke(
                    m_RefDialog,
                    new RefDialogClosedEventArgs(
                        this.Type,
                        m_RefDialog.SelectedItem));
            }
        }
        #endregion

        /// <summary>
        /// 表示対象の担当者アクセスコレクションを取得する
        /// </summary>
        /// <returns>表示対象の担当者アクセスーコレクション</returns>
        private IEnumerable<BEMgr> FindDisplayMgrCollection(IEnumerable<BEMgr> mgrCollection)
        {
            // ロックされている担当者を弾く
            return mgrCollection.Where(bu => bu.MgrLockType == MasterLockType.None);
        }

        /// <summary>
        /// 担当者参照ダイアログのアイテムを更新する
        /// </summary>
        /// <param name="mgrCollection">更新する担当者のコレクション</param>
        private void UpdateRefDialogItems(IEnumerable<BEMgr> mgrCollection)
        {
            // Cleared first so that reloading replaces the list instead of appending to it.
            m_RefDialog.Items.Clear();
            m_RefDialog.Items.AddRange(mgrCollection);
        }

        #region IDisposable メンバ
        /// <summary>
        /// リソースを解放する
        /// </summary>
        public void Dispose()
        {
            // Disposes once, suppresses finalization, then raises Disposed; the event is raised
            // again on every repeated call.
            Dispose(true);
            GC.SuppressFinalize(this);
            this.Disposed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// リソースを解放する
        /// </summary>
        /// <param name="disposing">マネージリソースも解放するかどうか</param>
        protected virtual void Dispose(bool disposing)
        {
            // Makes repeated disposal a no-op.
            if (m_Disposed)
            {
                return;
            }

            if (disposing)
            {
                // Runs only on the explicit Dispose path, because on the finalizer path the inner
                // dialog may already have been collected.
                m_RefDialog.Dispose();
                this.ClosedByItemSelecting = null;
            }

            m_Disposed = true;
        }

        /// <summary>
        /// デストラクタ
        /// </summary>
        ~MgrRefDialog()
        {
            Dispose(false);
        }
        #endregion
    }
}
