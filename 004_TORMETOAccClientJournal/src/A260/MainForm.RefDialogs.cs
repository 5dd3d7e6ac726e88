/*
 * Opens the journal form's lookup dialogs and carries a chosen label or in/out transaction type
 * back into the slip. Most lookup methods follow one order: return when the dialog is null, place
 * it at the popup point of the input table's reference button, fill or filter its items, show an
 * information message when HasDisplayItems is false, and last queue Show through BeginInvoke with
 * the form as owner. Current values come from the first detail line of m_BEInputSlip, picked by
 * debit or credit through the Get...Id helpers. The label and in-transaction dialogs run modally;
 * in NewSlip state they write into m_BEInputSlip, while in SearchResult or ModifySlip state they
 * hand a record to the controller.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using TORMETO.BaseFramework;
using TORMETO.OutputTools;

using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.UIParts;
using TORMETO.Acc.UIParts.Dialogs;
using TORMETO.Controls;

namespace TORMETO.Acc.Client.Journal.A260
{
    /// <summary>汎用ジャーナルの画面です。</summary>
    public partial class MainForm : JournalCommonClientBase
    {
        #region 参照ダイアログ表示処理
        #region 集計単位参照ダイアログを表示

        /// <summary>補助・集計単位・手形番号の参照ダイアログを表示します。</summary>
        /// <param name="row">行番号</param>
        /// <param name="cellName">入力セル名?</param>
        private void ShowShoRefDialog(int row, string cellName)
        {
            // Unlike ShowHojoExRefDialog, a missing dialog here still tells the user that nothing
            // can be shown.
            if (RefDialogEx == null)
            {
                ShowInformationMessage("表示できるデータがありません。");
                return;
            }

            // 貸借区分を取得
            DrCrMode drCr = GetDrCrMode(cellName);

            // Pre-selection is worked out before the filter below is set, so the selected item can
            // be a Sho, Hojo, Cyu or Kmk entity even though the list shows only Sho entries.
            this.RefDialogEx.SelectedItem
                = GetSelectedEntity(row, drCr);

            // ダイアログの表示位置は、入力キャプションボタンの表示位置と同じ位置
            this.RefDialogEx.Location
                    = ClTool.GetPopupLocation(TableInput.RefButton)
                    ;

            // 親となる集計単位を選択させる
            int cyuId = GetHojoId(drCr);
            // The current Hojo id of the same side becomes the parent filter, so only Sho entries
            // under it are listed; with no Hojo entered (id 0), only Sho entries whose ParentId is
            // 0 pass.
            this.RefDialogEx.ExtensionSetting.Type
                = EntityType.Sho;
            // The display check below runs after Type and ListViewFilter are set.
            this.RefDialogEx.ExtensionSetting.ListViewFilter
                = entity => entity.ParentId == cyuId
                        && entity.EntityType == EntityType.Sho;

            //表示データ比較
            if (!RefDialogEx.HasDisplayItems)
            {
                this.ShowInformationMessage("表示できるデータがありません。");
                return;
            }

            // BeginInvoke posts Show to the form's message queue, so the dialog opens only after
            // the current event handler has returned.
            base.BeginInvoke((Action<IWin32Window>)this.RefDialogEx.Show, this);
        }
        /// <summary>参照ダイアログで選択状態にする項目を取得します。</summary>
        private BERefEntityEx GetSelectedEntity(int row, DrCrMode drCr)
        {
            // 最終行の明細を取得
            BEInputSlipData dataLine = null;
            // The fallback line is the first detail line of the slip behind the last data row of
            // the view; the row's Tag holds its index into CashInputSlipList. With no data rows,
            // dataLine stays null and every fallback branch below is skipped.
            if (0 < TableView.DataRowCount)
            {
                var cashSlip
                    = this.CashInputSlipList[(int)TableView.Rows[TableView.DataRowCount - 1].Tag];
                if (cashSlip != null)
                {
                    dataLine = cashSlip.InputSlip.DataList[0];
                }
            }

            // 指定位置のIDを直にメモリ上から参照
            int kmkId = this.GetKmkId(drCr);
            // The search goes from the most specific level to the least: Sho first, then Hojo or
            // Cyu, then Kmk; the first entity found is returned, and null comes back when none is
            // found.
            int hojoId = this.GetHojoId(drCr);
            int shoId = this.GetShoId(drCr);

            // An entered Sho id is used directly. If GetHojo finds nothing for it, the code moves
            // on to the Hojo level and does not try the last row's Sho.
            if (0 < shoId)
            {
                // 集計単位を調査
                BEHojo shoDlg = Controller.JournalMasters.GetHojo(shoId);
                if (shoDlg != null)
                {
                    return new BERefEntityEx()
                    {
                        Id = shoDlg.Id,
                        EntityType = EntityType.Sho,
                        ParentId = shoDlg.CyuId,
                        ParentEntityType = EntityType.Cyu,
                        Target = shoDlg,
                    };
                }
            }
            else if (dataLine != null)
            {
                //補助が未入力の場合ここよりスキップして次の処理へ
                if (kmkId == 0 || kmkId == (drCr == DrCrMode.Dr ? dataLine.DrKmkId : dataLine.CrKmkId))
                {
                    // The last row's Sho is borrowed only when the current Kmk and Hojo are empty
                    // or equal to that row's. Example: current Kmk 100, Hojo 0, Sho 0, last row
                    // debit Kmk 100, Hojo 20, Sho 30; both tests pass and Sho 30 is looked up.
                    if (hojoId == 0 || hojoId == (drCr == DrCrMode.Dr ? dataLine.DrHojoId : dataLine.CrHojoId))
                    {
                        // 最終行の集計単位を調査
                        BEHojo hojoDlg = Controller.JournalMasters.GetHojo(drCr == DrCrMode.Dr ? dataLine.DrShoId : dataLine.CrShoId);
                        if (hojoDlg != null)
                        {
                            return new BERefEntityEx()
                            {
                                Id = hojoDlg.Id,
                                EntityType = EntityType.Sho,
                                ParentId = hojoDlg.CyuId,
                                ParentEntityType = EntityType.Cyu,
                                Target = hojoDlg,
                            };
                        }
                    }
                }
            }

            // The Hojo master covers both HojoType.Hojo and HojoType.Cyu, and the returned entity
            // type follows that value; any other HojoType gives no result here and the search
            // moves on to Kmk.
            if (hojoId > 0)
            {
                // 補助を調査
                BEHojo hojoDlg = Controller.JournalMasters.GetHojo(hojoId);
                if (hojoDlg != null)
                {
                    if (hojoDlg.HojoType == HojoType.Hojo)
                    {
                        return new BERefEntityEx()
                        {
                            Id = hojoDlg.Id,
                            EntityType = EntityType.Hojo,
                            ParentId = hojoDlg.KmkId,
                            ParentEntityType = EntityType.Kmk,
                            Target = hojoDlg,
                        };
                    }

                    if (hojoDlg.HojoType == HojoType.Cyu)
                    {
                        return new BERefEntityEx()
                        {
                            Id = hojoDlg.Id,
                            EntityType = EntityType.Cyu,
                            ParentId = hojoDlg.KmkId,
                            ParentEntityType = EntityType.Kmk,
                            Target = hojoDlg,
                        };
                    }
                }
            }
            else if (dataLine != null)
            {
                //勘定科目未入力の場合ここよりスキップして次の処理へ
                if (kmkId == 0 || kmkId == (drCr == DrCrMode.Dr ? dataLine.DrKmkId : dataLine.CrKmkId))
                {
                    // 最終行の補助を調査
                    BEHojo hojoDlg = Controller.JournalMasters.GetHojo(drCr == DrCrMode.Dr ? dataLine.DrHojoId : dataLine.CrHojoId);
                    if (hojoDlg != null)
                    {
                        if (hojoDlg.HojoType == HojoType.Hojo)
                        {
                            return new BERefEntityEx()
                            {
                                Id = hojoDlg.Id,
                                EntityType = EntityType.Hojo,
                                ParentId = hojoDlg.KmkId,
                                ParentEntityType = EntityType.Kmk,
                                Target = hojoDlg,
                            };
                        }

                        if (hojoDlg.HojoType == HojoType.Cyu)
                        {
                            return new BERefEntityEx()
                            {
                                Id = hojoDlg.Id,
                                EntityType = EntityType.Cyu,
                                ParentId = hojoDlg.KmkId,
                                ParentEntityType = EntityType.Kmk,
                                Target = hojoDlg,
                            };
                        }
                    }
                }
            }

            // Kmk entities have no parent, so ParentId is 0 and ParentEntityType is set to Kmk.
            if (kmkId > 0)
            {
                // 勘定科目を調査
                var kmk = Controller.JournalMasters.GetKmk(kmkId, true);
                if (kmk != null)
                {
                    return new BERefEntityEx()
                    {
                        Id = kmk.Id,
                        EntityType = EntityType.Kmk,
                        ParentId = 0,
                        ParentEntityType = EntityType.Kmk,
                        Target = kmk,
                    };
                }
            }
            else if (row > 0 && dataLine != null)
            {
                // 最終行の勘定科目を調査
                var kmk = Controller.JournalMasters.GetKmk(
                   drCr == DrCrMode.Dr ? dataLine.DrKmkId : dataLine.CrKmkId, true);
                if (kmk != null)
                {
                    return new BERefEntityEx()
                    {
                        Id = kmk.Id,
                        EntityType = EntityType.Kmk,
                        ParentId = 0,
                        ParentEntityType = EntityType.Kmk,
                        Target = kmk,
                    };
                }
            }

            // Null is returned when no level gives a master record.
            return null;
        }

        /// <summary>勘定科目IDを取得します。</summary>
        private int GetKmkId(DrCrMode drCr)
        {
            // Reads the debit or credit Kmk id from the first detail line of the slip being
            // entered; any other DrCrMode value throws TormetoArgumentException, and the same
            // holds for the Hojo, Sho and Bu helpers below.
            switch (drCr)
            {
                case DrCrMode.Dr:
                    return this.m_BEInputSlip.DataList[0].DrKmkId;

                case DrCrMode.Cr:
                    return this.m_BEInputSlip.DataList[0].CrKmkId;

                default:
                    throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
            }
        }

        /// <summary>補助科目IDを取得します。</summary>
        private int GetHojoId(DrCrMode drCr)
        {
            switch (drCr)
            {
                case DrCrMode.Dr:
                    return this.m_BEInputSlip.DataList[0].DrHojoId;

                case DrCrMode.Cr:
                    return this.m_BEInputSlip.DataList[0].CrHojoId;

                default:
                    throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
            }
        }

        /// <summary>集計単位IDを取得します。</summary>
        private int GetShoId(DrCrMode drCr)
        {
            switch (drCr)
            {
                case DrCrMode.Dr:
                    return this.m_BEInputSlip.DataList[0].DrShoId;

                case DrCrMode.Cr:
                    return this.m_BEInputSlip.DataList[0].CrShoId;

                default:
                    throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
            }
        }

        /// <summary>部門IDを取得します。</summary>
        private int GetBuId(DrCrMode drCr)
        {
            switch (drCr)
            {
                case DrCrMode.Dr:
                    return this.m_BEInputSlip.DataList[0].DrBuId;

                case DrCrMode.Cr:
                    return this.m_BEInputSlip.DataList[0].CrBuId;

                default:
                    throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
            }
        }


        /// <summary>部門IDを設定します。</summary>
        private void SetBuId(DrCrMode drCr, int buId)
        {
            // Writes the Bu id into the first detail line on the chosen side; DrCrMode values
            // other than Dr and Cr throw in the same way as the getters.
            switch (drCr)
            {
                case DrCrMode.Dr:
                    this.m_BEInputSlip.DataList[0].DrBuId = buId;
                    break;

                case DrCrMode.Cr:
                    this.m_BEInputSlip.DataList[0].CrBuId = buId;
                    break;

                default:
                    throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
            }
        }
        #endregion

        #region*** 集計単位のヘルプ画面を表示 ***

        /// <summary> 集計単位のヘルプ画面を表示</summary>
        private void ShowHojoExRefDialog()
        {
            // A null dialog returns without any message.
            if (this.RefDialogHojoEx == null)
            {
                return;
            }

            // ダイアログの表示位置は、入力キャプションボタンの表示位置と同じ位置
            this.RefDialogHojoEx.Location = ClTool.GetPopupLocation(TableInput.RefButton);
            // Items are cleared and rebuilt from Controller.HojoList each time, so the list
            // follows the current controller data.
            this.RefDialogHojoEx.Items.Clear();
            this.RefDialogHojoEx.Items.AddRange(
                JournalCommonTools.CreateHojoRemList(this.Controller.HojoList));
            if (!RefDialogHojoEx.HasDisplayItems)
            {
                this.ShowInformationMessage("表示できるデータがありません。");
                return;
            }
            base.BeginInvoke((Action<IWin32Window>)this.RefDialogHojoEx.Show, this);
        }
        #endregion

        #region*** 税区分の参照ダイアログを表示 ***

        /// <summary>税区分参照ダイアログを表示します。</summary>
        /// <param name="row">行番号</param>
        /// <param name="cellName">入力セル名?</param>
        private void ShowTaxClassRefDialog(int row, string cellName)
        {
            // A null dialog returns without any message.
            if (RefDialogTax == null)
            {
                return;
            }
            // ダイアログの表示位置は、入力キャプションボタンの表示位置と同じ位置
            RefDialogTax.Location = ClTool.GetPopupLocation(TableInput.RefButton);

            List<BETaxClass> filteredList = null;
            RefDialogTax.Items.Clear();
            BETaxClass taxClass = null;
            // Only the exact name "DrTaxClassCode" picks the debit side; any other cell name reads
            // the credit tax class of the same row.
            if (cellName == "DrTaxClassCode")
                taxClass = Controller.JournalMasters.GetTaxClass(this.m_BEInputSlip.DataList[row].DrTaxClassId);
            else
                taxClass = Controller.JournalMasters.GetTaxClass(this.m_BEInputSlip.DataList[row].CrTaxClassId);
            if (taxClass != null)
            {
                // With a current tax class, the list is narrowed by its code and the company
                // setting.
                filteredList = ClTool.GetFilteredTaxClassList(Controller.TaxClassList, taxClass.Code, Controller.XComp.Comp);
            }
            if (filteredList != null && filteredList.Count > 0)
            {
                RefDialogTax.Items.AddRange(filteredList);
            }
            else
            {
                // The company-only list is used when no tax class is set or when narrowing by code
                // left no entries.
                RefDialogTax.Items.AddRange(ClTool.GetFilteredTaxClassList(Controller.TaxClassList, Controller.XComp.Comp));
            }

            //表示データ比較
            if (!RefDialogTax.HasDisplayItems)
            {
                this.ShowInformationMessage("表示できるデータがありません。");
                return;
            }

            // The current class is selected only after the empty-list check, and the show-all
            // checkbox starts unchecked.
            RefDialogTax.SelectedItem = taxClass;
            RefDialogTax.ShowAllEntityCheckBoxChecked = false;

            base.BeginInvoke((Action<IWin32Window>)this.RefDialogTax.Show, this);
        }

        #endregion

        #region*** メモ参照ダイアログを表示 ***

        /// <summary>メモ参照ダイアログを表示します。</summary>
        private void ShowMgrRefDialog()
        {
            // HasDisplayItems is checked before anything else here, because this method does not
            // add or filter items.
            if (this.RefDialogMgr == null || !RefDialogMgr.HasDisplayItems)
            {
                this.ShowInformationMessage("表示できるデータがありません。");
                return;
            }
            // ダイアログの表示位置は、入力キャプションボタンの表示位置と同じ位置
            RefDialogMgr.Location = ClTool.GetPopupLocation(TableInput.RefButton);

            // The pre-selection is the controller's current Mgr id, not a value from the input
            // line.
            RefDialogMgr.SelectedItem
                = this.Controller.JournalMasters.GetMgr(
                    this.Controller.MgrId, false);

            base.BeginInvoke((Action<IWin32Window>)this.RefDialogMgr.Show, this);
        }
        #endregion

        #region*** 部門参照ダイアログを表示

        /// <summary> 部門参照ダイアログを表示</summary>
        /// <param name="row">行番号</param>
        /// <param name="cellName">入力セル名?</param>
        private void ShowBuRefDialog(int row, string cellName)
        {
            // This dialog's items are not rebuilt here, so the check runs first, against whatever
            // items it already holds.
            if (this.RefDialogBu == null || !RefDialogBu.HasDisplayItems)
            {
                this.ShowInformationMessage("表示できるデータがありません。");
                return;
            }
            // ダイアログの表示位置は、入力キャプションボタンの表示位置と同じ位置
            RefDialogBu.Location = ClTool.GetPopupLocation(TableInput.RefButton);

            //部門参照ダイアログの現値の設定
            if (cellName == "DrBuCode")
            {
                // The debit Bu of the given row is used only for cell name "DrBuCode"; any other
                // name reads the credit Bu.
                this.RefDialogBu.SelectedItem
                        = this.Controller.JournalMasters.GetBuEx(this.m_BEInputSlip.DataList[row].DrBuId, true);
            }
            else
            {
                this.RefDialogBu.SelectedItem
                        = this.Controller.JournalMasters.GetBuEx(this.m_BEInputSlip.DataList[row].CrBuId, true);
            }
            // When no entity is found for the stored id, the codes typed in the line are used
            // instead. The Bu is pre-selected only if its code resolves under the typed Mgr code
            // and that Bu belongs to the controller's current Mgr.
            if (this.RefDialogBu.SelectedItem == null)
            {
                object mgrCodeValue = this.GetOnLineValue("MgrCode", string.Empty);
                object buCodeValue = this.GetOnLineValue(cellName, string.Empty);

                if ((mgrCodeValue != null) && (buCodeValue != null))
                {
                    var mgrEntity = this.Controller.JournalMasters.GetMgr(mgrCodeValue.ToString(), true);
                    if (mgrEntity != null)
                    {
                        var buEntity = this.Controller.JournalMasters.GetBu(buCodeValue.ToString(), true, mgrEntity.Id);
                        if ((buEntity != null) && (buEntity.MgrId == this.Controller.MgrId))
                        {
                            this.RefDialogBu.SelectedItem
                                = this.Controller.JournalMasters.GetBuEx(
                                    buCodeValue.ToString(), true, this.Controller.MgrId);
                        }
                    }

                }
            }
            // 全部門表示チェックボックスの状態を設定
            if (ApplicationConfig.AppId == "Ssc20")
            {
                // Only for the application id tested above, the show-all checkbox is enabled from
                // IsShowAllBuCheckedEnabled; when it ends up disabled, it is also forced to
                // checked.
                RefDialogBu.ShowAllEntityCheckBoxEnabled
                    = this.IsShowAllBuCheckedEnabled(this.Controller.MgrId);
                if (!RefDialogBu.ShowAllEntityCheckBoxEnabled)
                {
                    RefDialogBu.ShowAllEntityCheckBoxChecked = true;
                }
            }


            // Queued through BeginInvoke like the other lookups, so Show runs after the current
            // handler finishes.
            this.BeginInvoke((Action<IWin32Window>)this.RefDialogBu.Show, this);
        }
        #endregion

        #region*** 摘要参照ダイアログを表示 ***

        /// <summary>摘要参照ダイアログを表示します。</summary>
        private void ShowRemRefDialog()
        {
            // The dialog is held in a local and not used when null; BeginInvoke below reads the
            // property RefDialogRem again.
            var dialog = RefDialogRem;
            if (dialog == null)
            {
                return;
            }

            dialog.Location = ClTool.GetPopupLocation(TableInput.RefButton);

            // Entries are narrowed to those fitting the detail line at the input table's current
            // row.
            dialog.Items.Clear();
            //摘要データの生成
            List<BERem> list = this.Controller.JournalMasters.GetFilteredRemList(m_BEInputSlip.DataList[TableInput.InputRow]);
            // A null list leaves the dialog with no items, which leads to the no-data message
            // below.
            if (list != null)
            {
                //全表示データ比較
                if (list.Count == this.Controller.RemList.Count)
                {
                    dialog.ShowAllEntityCheckBoxEnabled = false;
                    dialog.ShowAllEntityCheckBoxVisible = false;
                }
                else
                {
                    dialog.ShowAllEntityCheckBoxEnabled = true;
                    dialog.ShowAllEntityCheckBoxVisible = true;
                    dialog.ShowAllEntityCheckBoxText = "全摘要を表示する(&A)";
                }
                dialog.Items.AddRange(list);
            }

            //表示データ比較
            if (!dialog.HasDisplayItems)
            {
                this.ShowInformationMessage("表示できるデータがありません。");
                return;
            }

            //選択状態を解除
            dialog.SelectedItem = null;

            base.BeginInvoke((Action<IWin32Window>)RefDialogRem.Show, this);
        }

        #endregion

        #region*** 自動仕訳参照ダイアログを表示 ***

        /// <summary>自動仕訳参照ダイアログを表示します。</summary>
        /// <param name="row">行番号</param>
        /// <param name="showMessage">メッセージ表示の可否</param>
        private void ShowAutoRefDialog(int row, bool showMessage)
        {
            if (this.RefDialogAuto == null)
            {
                return;
            }

            // When the cursor is in the Date cell, that cell is validated first, before the list
            // is built.
            if (Equals(TableInput.InputName, "Date"))
            {
                TableInput.ValidateInputCellValue();
            }

            this.RefDialogAuto.Items.Clear();
            // An entry is kept only when none of its Mgr, Bu or Kmk lock types is set and it has
            // exactly one detail line. Mgr id 0 on either side acts as a match: auto 5 with
            // controller 0 passes, auto 5 with controller 7 does not.
            var autoList = this.Controller.AutoList.FindAll(auto =>
            {
                // 部門・勘定科目が明細一つであることを条件にする
                return auto.MgrLockType == MasterLockType.None
                    && auto.BuLockType == MasterLockType.None
                    && auto.KmkLockType == MasterLockType.None
                    && auto.DataList.Count == 1
                    && (auto.MgrId == 0 || this.Controller.MgrId == 0 || auto.MgrId == this.Controller.MgrId)
                    ;
            });

            this.RefDialogAuto.Items.AddRange(autoList);

            //表示データ比較
            if (!this.RefDialogAuto.HasDisplayItems)
            {
                // With showMessage false, an empty list just returns without any message.
                if (showMessage)
                {
                    this.ShowInformationMessage("表示できるデータがありません。");
                }
                return;
            }

            // ダイアログの表示位置は、日付セルの直下
            var dialogLocation = this.TableInput.GetCellRectangle(this, row, "Date");
            RefDialogAuto.Location = this.PointToScreen(new Point(dialogLocation.X, dialogLocation.Bottom));

            base.BeginInvoke((Action<IWin32Window>)this.RefDialogAuto.Show, this);
        }

        #endregion

        /// <summary>ラベルの選択ダイアログを表示します。</summary>
        private void ShowLabelDialog()
        {
            // New slips use the slip being entered and row 0. In SearchResult or ModifySlip state,
            // row becomes the CashInputSlipList index taken from the selected view row's Tag.
            var row = 0;
            var slip = this.m_BEInputSlip;
            if (Controller.State == JournalClientState.SearchResult
                || Controller.State == JournalClientState.ModifySlip)
            {
                row = (int)TableView.Rows[TableView.SelectedArea.Y].Tag;
                slip = this.CashInputSlipList[row].InputSlip;
            }
            var labelId = slip.DataList[0].LabelId;

            // Label id 0 means no label, so the configured initial label is offered instead.
            if (labelId == 0)
            {
                labelId = Controller.RefAndInputSetting.InitLabel;
            }

            var currentLabel = Controller.LabelList.Find(label => label.Id == labelId);

            using (var labelDialog = new AccLabelDialog())
            {
                labelDialog.LabelList.AddRange(Controller.LabelList);
                labelDialog.LabelText = slip.DataList[0].LabelString;
                labelDialog.SelectedLabel = currentLabel;
                // Delete is enabled only when a label is found for the id, as tested by
                // BELabel.IsNullOrEmpty.
                labelDialog.DeleteEnabled = BELabel.IsNullOrEmpty(currentLabel) == false;

                labelDialog.ShowDialog(this);

                BEJournalLabel addResult = null;

                // Update and Delete both branch on state; any other dialog result, or any other
                // state, leaves the slip unchanged.
                if (labelDialog.LabelDialogResult == LabelDialogResult.Update)
                {
                    if (Controller.State == JournalClientState.NewSlip)
                    {
                        // A new slip stores the label on its first detail line, refreshes the icon
                        // in input row 0 and notifies the controller of the change.
                        this.m_BEInputSlip.DataList[0].LabelId = labelDialog.SelectedLabel.Id;
                        m_BEInputSlip.DataList[0].LabelString = labelDialog.LabelText;
                        UpdateLabelIcon(0, true);
                        Controller.BeginChanged();
                        return;
                    }

                    if (Controller.State == JournalClientState.SearchResult
                        || Controller.State == JournalClientState.ModifySlip)
                    {
                        addResult = new BEJournalLabel()
                        {
                            JournalHeaderId = slip.Header.Id,
                            LabelId = labelDialog.SelectedLabel.Id,
                            LabelString = labelDialog.LabelText
                        };
                        // For an existing slip, the record is keyed by the slip header id, and the
                        // controller gets both the CashInputSlipList index and the view row.
                        this.Controller.ModifyLabel(addResult, row, TableView.SelectedArea.Y);
                        return;
                    }
                }
                else if (labelDialog.LabelDialogResult == LabelDialogResult.Delete)
                {
                    if (Controller.State == JournalClientState.NewSlip)
                    {
                        // Deleting on a new slip resets the id to 0 and the text to empty, then
                        // refreshes the icon; unlike the update branch, it does not call
                        // BeginChanged.
                        this.m_BEInputSlip.DataList[0].LabelId = 0;
                        m_BEInputSlip.DataList[0].LabelString = string.Empty;
                        UpdateLabelIcon(0, true);
                        return;
                    }

                    if (Controller.State == JournalClientState.SearchResult
                        || Controller.State == JournalClientState.ModifySlip)
                    {
                        // An existing slip's deletion is sent as a label record with id 0 and
                        // empty text.
                        addResult = new BEJournalLabel()
                        {
                            JournalHeaderId = slip.Header.Id,
                            LabelId = 0,
                            LabelString = string.Empty
                        };
                        this.Controller.ModifyLabel(addResult, row, TableView.SelectedArea.Y);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// ラベルアイコンを更新します。
        /// </summary>
        private void UpdateLabelIcon(int row, bool isInput)
        {
            // The cell value is the label id minus one, taken from m_BEInputSlip whatever the row:
            // id 3 gives 2, and id 0 gives -1.
            var idx = this.m_BEInputSlip.DataList[0].LabelId - 1;
            if (isInput)
            {
                TableInput.SetCellValue(row, "Label", idx);
            }
            else
            {
                TableView.SetCellValue(row, "Label", idx);
            }
        }

        /// <summary>入出金取引区分ダイアログを表示します。</summary>
        private void ShowInTranDialog()
        {
            // The slip and row are chosen exactly as in ShowLabelDialog, by the controller state.
            var row = 0;
            var entity = this.m_BEInputSlip;
            if (Controller.State == JournalClientState.SearchResult
                || Controller.State == JournalClientState.ModifySlip)
            {
                row = (int)TableView.Rows[TableView.SelectedArea.Y].Tag;
                entity = this.CashInputSlipList[row].InputSlip;
            }

            using (var dialog = new AccInTranSettingsDialog(
                Controller.InTranNameList, entity.DataList[0].InTranType,
                Controller.Comp.BuManageMode))
            {
                // The dialog starts from the slip's current InTranType and gets the name list and
                // the company's Bu manage mode.
                var result = dialog.ShowDialog(this);
                BEJournalInTran addedInTran = null;

                // Anything other than OK returns with nothing changed, not even the manual flag.
                if (result != DialogResult.OK)
                {
                    return;
                }
                // The first in-transaction setting is marked manual before the state is checked,
                // so this happens in every state once OK is pressed.
                this.m_InTranSettings[0].Manual = true;
                if (Controller.State == JournalClientState.NewSlip)
                {
                    // A new slip takes the chosen type on its first detail line, refreshes the
                    // icon in input row 0 and notifies the controller.
                    this.m_BEInputSlip.DataList[0].InTranType = dialog.SelectedInTranType;
                    UpdateInTranIcon(0, true);
                    Controller.BeginChanged();
                    return;
                }

                if (Controller.State == JournalClientState.SearchResult
                    || Controller.State == JournalClientState.ModifySlip)
                {
                    addedInTran = new BEJournalInTran()
                    {
                        JournalHeaderId = entity.Header.Id,
                        InTranType = dialog.SelectedInTranType,
                    };

                    // Existing slips send a record keyed by header id, together with the
                    // CashInputSlipList index and the selected view row.
                    this.Controller.ModifyInTranName(addedInTran, row, TableView.SelectedArea.Y);
                }
            }
        }
        #endregion
    }
}
