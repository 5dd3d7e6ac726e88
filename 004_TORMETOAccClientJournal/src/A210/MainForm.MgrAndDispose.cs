/*
 * Handles a new selection in CodeSetMgr by moving the chosen BEMgr into Controller and updating
 * dependent state. Unless the Mgr id is unchanged, it marks the change begun, copies the id into
 * the input slip header, refreshes the KmkWind lock and, when editing, clears department ids and
 * cells on every row. It also sets up department lookup and resets the budget balance condition.
 * ShowCondition is empty, and Dispose frees designer components.
 */
#region using
using System;

using TORMETO.Acc.BusinessEntity;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.Acc.UIParts.Dialogs;
using TORMETO.Acc.ClTools;
#endregion using

namespace TORMETO.Acc.Client.Journal.A210
{
    public partial class MainForm : JournalCommonClientBase, IOutputMainForm
    {
        #region セットアップ時はコードセットで会計課選択
        #region private void CodeSetMgr_SelectedDataChanged(object sender, EventArgs e)
        private void CodeSetMgr_SelectedDataChanged(object sender, EventArgs e)
        {
            BEMgrEx mgrEx = CodeSetMgr.SelectedData as BEMgrEx;
            // A selection that is not a BEMgrEx wrapping a BEMgr gives a null mgr, which counts as
            // id 0 in the comparison below.
            BEMgr mgr = mgrEx != null ? mgrEx.Target as BEMgr : null;

            // 会計課が変わったかチェック
            if ((mgr != null ? mgr.Id : 0) == Controller.MgrId)
            {
                // Reselecting the same Mgr returns here, so BeginChanged and the row clearing
                // below never run.
                return;
            }
            // 会計課変更開始
            Controller.BeginChanged();

            // 会計課をセットする
            Controller.Mgr = mgr;

            // BEInputSlip.Headerに会計課を反映させる
            if (m_BEInputSlip != null)
            {
                m_BEInputSlip.Header.MgrId = Controller.MgrId;
            }
            //会計課変更EB処理(会計課→PCAシリーズ)
            UpdateKmkWindLock();
            // 初回の会計課セットでなければ部門クリア
            if (!Controller.IsInitializing)
            {
                if (Controller.State == JournalClientState.NewInput || Controller.State == JournalClientState.Update)
                {
                    // Rows keep their departments while initializing or in other states; only new
                    // input or updates lose them.
                    ClearBuAll();
                }
            }
            // 部門管理するならば部門参照ダイアログ表示設定
            if (Controller.Comp.BuManageMode != BuManageMode.NotManage && Controller.Mgr != null)
            {
                this.UpdateRefDialogBuItem();
                // 初期表示会計課の初期部門を取得(帳票表示時に本会計課で抽出するため)
                if (!Controller.IsAsyncLoading)
                {
                    // Skipped during async loading, so InitialBu keeps its previous value then.
                    Controller.InitialBu = Controller.JournalMasters.GetInitialBu(Controller.MgrId, false);
                }
            }

            // 予算残高検索条件の初期化
            Controller.RefreshBudgetBalanceCondition();
        }
        #endregion CodeSetMgr_SelectedDataChanged
        #region ClearBuAll
        /// <summary>
        /// 部門情報クリアメソッド
        /// </summary>
        private void ClearBuAll()
        {
            int row = 0;
            // row pairs each DataList item with the Table row at the same index; the third item
            // clears row 2's cells.
            m_BEInputSlip.DataList.ForEach(data =>
                {
                    data.DrBuId = 0;
                    data.CrBuId = 0;
                    // Ids are zeroed in every mode, but grid cells are blanked only when
                    // departments are managed.
                    if (Controller.Comp.BuManageMode != BuManageMode.NotManage)
                    {
                        Table.SetCellValue(row, "DrBuCode", string.Empty);
                        Table.SetCellValue(row, "DrBuText", string.Empty);
                        Table.SetCellValue(row, "CrBuCode", string.Empty);
                        Table.SetCellValue(row, "CrBuText", string.Empty);
                    }
                    row++;
                });
        }
        #endregion ClearBuAll
        #endregion

        #region IOutputMainForm メンバ
        /// <summary>
        /// 検索条件を表示します。検索条件を実装する場合は、 IOutputMainForm を実装し、
        /// このメソッドで検索条件のダイアログを表示します。
        /// CustomizedOutputが検索条件を実装する場合は、『画面定義』 項目にて
        /// カスタマイズ出力の イメージをユーザ定義 項目に指定する必要があります。
        /// </summary>
        public void ShowCondition()
        {
            //今回は検索項目がないため未定義
        }
        #endregion
        #region Disposeパターン
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on explicit disposal, while the base class is
            // always called.
            if (disposing)
            {
                if (components != null)
                {
                    // Windows コンポーネントデザイナで生成されたコード
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion Disposeパターン
    }
}
