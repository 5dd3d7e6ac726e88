/*
 * Lets the user pick a tax class (BETaxClass) from a reference dialog. Unlike the other reference
 * dialogs here, its items are not loaded in the constructor. The constructor copies the master's
 * TaxClasses into m_TaxClassList, and each ShowRefDialog rebuilds the items from that copy, so
 * UpdateDisplayItems intentionally does nothing. A "show all" checkbox switches between the full
 * filtered list and a list narrowed around the selected tax class code, and the items are rebuilt
 * while the dialog is open whenever it changes. An OK close raises ClosedByItemSelecting with the
 * selected tax class.
 */
namespace TORMETO.Acc.Client.Journal.AB61
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;

    using TORMETO.Acc.BusinessEntity;
    using TORMETO.Acc.ClCommon;
    using TORMETO.Acc.UIParts.Dialogs;
    using TORMETO.BaseFramework;

    /// <summary>
    /// 課税区分参照ダイアログ
    /// </summary>
    internal class TaxClassRefDialog : IRefDialog
    {
        #region フィールド
        /// <summary>
        /// 課税区分マスターのI/Fインスタンス
        /// </summary>
        private IRelationalMaster m_RelationalMaster;

        /// <summary>
        /// 課税区分リスト
        /// </summary>
        private List<BETaxClass> m_TaxClassList;

        /// <summary>
        /// 参照ダイアログ
        /// </summary>
        private AccRefDialog<BETaxClass> m_RefDialog;

        /// <summary>
        /// Dispose呼び出し状態
        /// </summary>
        private bool m_Disposed = false;
        #endregion


        #region イベント
        /// <summary>
        /// 項目選択によって参照ダイアログが閉じられた時のイベント
        /// </summary>
        public event RefDialogClosedEventHandler ClosedByItemSelecting;

        /// <summary>
        /// 破棄された時のイベント
        /// </summary>
        public event EventHandler Disposed;
        #endregion


        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="clientProcess">プロセスオブジェクト</param>
        /// <param name="relationalMaster">課税区分マスター情報</param>
        /// <param name="showUnspecifiedItem">「指定なし」の表示</param>
        public TaxClassRefDialog(IClientProcess clientProcess, IRelationalMaster relationalMaster, bool showUnspecifiedItem = false)
        {
            // 引数にnullが含まれていないことを確認する
            ObjectNullValidator.ExecuteThrowException(
                NullExceptionType.ArgumentNull,
                clientProcess,
                relationalMaster);

            // 参照ダイアログの初期化
            m_RefDialog = new AccRefDialog<BETaxClass>(clientProcess);
            m_RefDialog.SortColumnType = RefColumnType.Name;
            m_RefDialog.StartPosition = FormStartPosition.Manual;
            m_RefDialog.AutoStartPosition = false;
            m_RefDialog.FormClosed += RefDialog_FormClosed;
            // The checkbox starts enabled, visible and unchecked, so by default the list is
            // narrowed around the selected tax class.
            m_RefDialog.ShowAllEntityCheckBoxEnabled = true;
            m_RefDialog.ShowAllEntityCheckBoxVisible = true;
            m_RefDialog.ShowAllEntityCheckBoxChecked = false;
            // Toggling the checkbox rebuilds the items while the dialog is still open.
            m_RefDialog.ShowAllEntityCheckedChanged += RefDialog_ShowAllEntityCheckedChanged;
            m_RefDialog.ShowUnspecifiedItem = showUnspecifiedItem;

            m_RelationalMaster = relationalMaster;
            // The tax classes are copied into a new list, so later additions to or removals from
            // relationalMaster.TaxClasses do not reach this dialog.
            m_TaxClassList = new List<BETaxClass>(relationalMaster.TaxClasses);
        }
        #endregion


        #region IRefDialog メンバ

        /// <summary>
        /// 参照ダイアログの種別
        /// </summary>
        public RefDialgType Type
        {
            get { return RefDialgType.TaxClass; }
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
        /// <param name="relationalMaster">マスター情報</param>
        /// <param name="condition">フィルタリング条件</param>
        public void UpdateDisplayItems(IRelationalMaster relationalMaster, RefDialogCondition condition = null)
        {
            // TaxClassではなにもしない
        }

        /// <summary>
        /// 参照ダイアログを表示する
        /// </summary>
        /// <param name="condition">参照ダイアログを表示する条件</param>
        public void ShowRefDialog(RefDialogCondition condition)
        {
            // 課税区分参照ダイアログ条件の値を確認する
            if (condition == null)
            {
                throw AccExceptionFactory.CreateArgumentNullException("condition");
            }

            // 課税区分参照ダイアログの状態を設定する
            BETaxClass selectTaxClass = m_RelationalMaster.GetTaxClass(condition.InputCode);
            // Cleared before the list is rebuilt, so that an InputCode with no match cannot fall
            // back to the selection from the previous showing. In that case
            // FindDisplayTaxClassCollection sees null and returns the full list.
            m_RefDialog.SelectedItem = null;
            m_RefDialog.Items.Clear();
            // Uses the checkbox's current state, which stays as the user last left it between
            // showings.
            m_RefDialog.Items.AddRange(FindDisplayTaxClassCollection(m_RefDialog.ShowAllEntityCheckBoxChecked, selectTaxClass));

            // 参照ダイアログの表示位置を指定し表示する
            m_RefDialog.Location = condition.Location;
            // Applied after the items are added, so the item can be selected from the new list.
            m_RefDialog.SelectedItem = selectTaxClass;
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


        #region ユーティリティ

        /// <summary>
        /// 表示されている参照ダイアログの「全て表示」チェックボックスの値が変更された際のイベント処理
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント引数</param>
        private void RefDialog_ShowAllEntityCheckedChanged(object sender, ShowAllEntityCheckedChangedEventArgs e)
        {
            // No tax class is passed here, so narrowing uses whatever item is currently selected
            // in the dialog.
            m_RefDialog.Items.Clear();
            m_RefDialog.Items.AddRange(FindDisplayTaxClassCollection(e.Checked));
            // Needed because the dialog is already open, so the new items must be pushed to its
            // list view.
            m_RefDialog.UpdateListEntities();
        }

        /// <summary>
        /// 表示される課税区分エンティティの一覧を取得する
        /// </summary>
        /// <param name="allDisplayChecked">課税区分を全て表示するか</param>
        /// <param name="selectTaxClass">課税区分</param>
        /// <returns>課税区分エンティティ一覧</returns>
        private IEnumerable<BETaxClass> FindDisplayTaxClassCollection(bool allDisplayChecked, BETaxClass selectTaxClass = null)
        {
            // Falls back to the dialog's current selection, which ShowRefDialog has either cleared
            // or set just before.
            if (selectTaxClass == null)
            {
                selectTaxClass = m_RefDialog.SelectedItem;
            }

            // The full list, as filtered by ClTool using the company settings, is used when "show
            // all" is checked or when there is no selection to narrow around.
            if (allDisplayChecked || selectTaxClass == null)
            {
                return ClTool.GetFilteredTaxClassList(m_TaxClassList, m_RelationalMaster.Comp);
            }

            // Narrows the list using the selected tax class's code, again through ClTool with the
            // company settings.
            var filteredList = ClTool.GetFilteredTaxClassList(m_TaxClassList, selectTaxClass.Code, m_RelationalMaster.Comp);
            // If narrowing leaves nothing, the full list is shown instead of an empty one.
            return filteredList.Count > 0 ? filteredList : ClTool.GetFilteredTaxClassList(m_TaxClassList, m_RelationalMaster.Comp);
        }
        #endregion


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
        ~TaxClassRefDialog()
        {
            Dispose(false);
        }
        #endregion
    }
}
