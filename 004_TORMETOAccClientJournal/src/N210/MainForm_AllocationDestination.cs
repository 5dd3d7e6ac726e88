/*
 * Part of the journal-entry main form that serves the allocation destination table. It opens
 * reference pop-ups for tax class, management unit, department and summary text beside the table's
 * reference button. It also reads and writes the debit and credit fields of each row held in
 * m_DataList. Each pop-up method fills or filters its dialog's items, stops when nothing can be
 * displayed, preselects the row's current value, and then opens the dialog through BeginInvoke so
 * that it appears only after the current event has finished. The row accessors share one guard and
 * one debit/credit switch, and setting an amount to zero clears the tax amount and then the
 * auto-computed tax amount.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TORMETO.Controls;
using TORMETO.Acc;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.UIParts.Dialogs;
using TORMETO.Acc.UIParts.Tables;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.Client.Journal.N210
{
    /// <summary>
    /// 伝票入力のメインフォーム（入力先表部分）
    /// </summary>
    public partial class MainForm : JournalCommonClientBase
    {
        #region --- 各入力項目のポップ関連 ---

        #region --- 税区分ポップ ---

        /// <summary>
        /// 税区分一覧を表示する
        /// </summary>
        /// <param name="row"></param>
        private void ShowTaxClassRefDialog(int row, string cellName)
        {
            // With no tax dialog the method returns without any message, unlike the management and
            // department pop-ups, which tell the user that nothing can be shown.
            if (this.RefDialogTax == null)
            {
                return;
            }

            // 参照ダイアログの表示位置設定
            this.RefDialogTax.Location = ClTool.GetPopupLocation(this.TableAllocationDestination.RefButton);

            // list stays null when no tax class resolves for the row, which sends control to the
            // broader fallback list further down.
            List<BETaxClass> list = null;
            this.RefDialogTax.Items.Clear();

            // 科目に紐付いてる税区分で、見つかったコードを含む一覧
            BETaxClass taxClass = this.Controller.JournalMasters.GetTaxClass(this.GetTaxClassId(row, GetDrCrMode(cellName)));

            // The row's tax class id is read for the debit or credit side chosen from the cell
            // name, and a row past the end of m_DataList gives id 0. Only a tax class that the
            // masters resolve narrows the list by its code.
            if (taxClass != null)
            {
                // Narrows the controller's tax class list around the found code. If this yields an
                // empty list, the else branch below still offers the list filtered only by
                // this.Controller.Comp.
                list = ClTool.GetFilteredTaxClassList(this.Controller.TaxClassList, taxClass.Code, this.Controller.Comp);
            }

            // 存在すれば　「見つかったコードを含む一覧」
            if ((list != null) && (list.Count > 0))
            {
                this.RefDialogTax.Items.AddRange(list);
            }
            else
            {
                // 「科目に紐付いてる税区分集合」
                this.RefDialogTax.Items.AddRange(ClTool.GetFilteredTaxClassList(this.Controller.TaxClassList, this.Controller.Comp));
            }

            // The emptiness check comes after both fill paths, so the message appears only when
            // the fallback list is empty as well.
            if (!this.RefDialogTax.HasDisplayItems)
            {
                this.ShowInformationMessage("表示できるデータがありません。");
                return;
            }

            // The found tax class becomes the preselected entry. When none was found, null is
            // assigned.
            this.RefDialogTax.SelectedItem = taxClass;

            // すべて表示ボタン消す
            this.RefDialogTax.ShowAllEntityCheckBoxChecked = false;

            // ダイアログ表示（行のコンボボックスを開いたまま参照出来ないように一定時間遅延させる）
            this.BeginInvoke(new System.Action<IWin32Window>(this.RefDialogTax.Show), this);
        }

        #endregion

        #region --- 管理(部)ポップ ---

        /// <summary>
        /// 管理(部)一覧(お知らせ)を表示する
        /// </summary>
        /// <param name="row"></param>
        private void ShowMgrExRefDialog(int row)
        {
            // Unlike the tax pop-up, a missing extended dialog is reported to the user before the
            // method returns.
            if (this.RefDialogMgrBuEx == null)
            {
                this.ShowInformationMessage("表示できるデータがありません。");
                return;
            }

            // This dialog is shared with ShowBuExRefDialog, which configures it for the Bu type
            // and the row's management id. Here it is set for Mgr with 0. Both methods apply this
            // setting before reading HasDisplayItems, so the check runs against the dialog as
            // configured for the current mode.
            this.SetExtensionSettingForMgrBu(EntityType.Mgr, 0);

            // 参照ダイアログの表示位置設定
            this.RefDialogMgrBuEx.Location = ClTool.GetPopupLocation(this.TableAllocationDestination.RefButton);
            // Preselection prefers the row's department and falls back to its management unit, as
            // decided in GetSelectedEntityMgrBu.
            this.RefDialogMgrBuEx.SelectedItem = this.GetSelectedEntityMgrBu(row);

            if (!this.RefDialogMgrBuEx.HasDisplayItems)
            {
                this.ShowInformationMessage("表示できるデータがありません。");
                return;
            }

            // ダイアログ表示（行のコンボボックスを開いたまま参照出来ないように一定時間遅延させる）
            this.BeginInvoke(new System.Action<IWin32Window>(this.RefDialogMgrBuEx.Show), this);
        }

        /// <summary>
        /// 管理ポップ(部)一覧(お知らせ)を表示する
        /// </summary>
        /// <param name="row"></param>
        private void ShowBuExRefDialog(int row)
        {
            if (this.RefDialogMgrBuEx == null)
            {
                this.ShowInformationMessage("表示できるデータがありません。");
                return;
            }

            // The row's management id scopes the Bu mode. A row past the end of m_DataList passes
            // 0.
            this.SetExtensionSettingForMgrBu(EntityType.Bu, this.GetMgrId(row));

            // 参照ダイアログの表示位置設定
            this.RefDialogMgrBuEx.Location = ClTool.GetPopupLocation(this.TableAllocationDestination.RefButton);
            this.RefDialogMgrBuEx.SelectedItem = this.GetSelectedEntityMgrBu(row);

            if (!this.RefDialogMgrBuEx.HasDisplayItems)
            {
                this.ShowInformationMessage("表示できるデータがありません。");
                return;
            }

            // ダイアログ表示（行のコンボボックスを開いたまま参照出来ないように一定時間遅延させる）
            this.BeginInvoke(new System.Action<IWin32Window>(this.RefDialogMgrBuEx.Show), this);
        }

        #endregion

        #region --- 管理ポップ ---

        /// <summary>
        /// 管理一覧を表示する
        /// </summary>
        /// <param name="row"></param>
        private void ShowMgrRefDialog(int row)
        {
            // This method changes no items, so emptiness is checked up front together with the
            // null check, before any positioning.
            if ((this.RefDialogMgr == null) || (!this.RefDialogMgr.HasDisplayItems))
            {
                this.ShowInformationMessage("表示できるデータがありません。");
                return;
            }

            // 参照ダイアログの表示位置設定
            this.RefDialogMgr.Location = ClTool.GetPopupLocation(this.TableAllocationDestination.RefButton);
            // GetMgr is called with false here, whereas GetSelectedEntityMgrBu passes true. A row
            // past the end of m_DataList asks for id 0.
            this.RefDialogMgr.SelectedItem = this.Controller.JournalMasters.GetMgr(this.GetMgrId(row), false);

            // ダイアログ表示（行のコンボボックスを開いたまま参照出来ないように一定時間遅延させる）
            this.BeginInvoke(new System.Action<IWin32Window>(this.RefDialogMgr.Show), this);
        }

        /// <summary>
        /// Builds the preselection entry for the extended management/department dialog. The row's
        /// main department (BuId, not MatchBuId) is used when its id is positive and the masters
        /// resolve it, and the entry then carries that department's MgrId as its parent. Otherwise,
        /// a positive management id that resolves yields a Mgr entry with ParentId 0 and the master
        /// object in Target. Example: BuId 0 and MgrId 5, with a master for 5, give Id 5 and
        /// EntityType Mgr.
        /// </summary>
        private BERefEntityEx GetSelectedEntityMgrBu(int row)
        {
            int buId = this.GetBuId(row, true);

            if (buId > 0)
            {
                BEBu bu = this.Controller.JournalMasters.GetBu(buId, false);

                if (bu != null)
                {
                    BERefEntityEx beRef = new BERefEntityEx();
                    beRef.Id = bu.Id;
                    beRef.EntityType = EntityType.Bu;
                    beRef.ParentId = bu.MgrId;
                    beRef.ParentEntityType = EntityType.Mgr;

                    return beRef;
                }
            }

            // Reached when the department id is not positive or when no department master was
            // found for it.
            int mgrId = this.GetMgrId(row);

            if (mgrId > 0)
            {
                BEMgr mgr = this.Controller.JournalMasters.GetMgr(mgrId, true);

                if (mgr != null)
                {
                    BERefEntityEx beRef = new BERefEntityEx();
                    beRef.Id = mgr.Id;
                    beRef.EntityType = EntityType.Mgr;
                    beRef.ParentId = 0;
                    beRef.ParentEntityType = EntityType.Mgr;
                    beRef.Target = mgr;

                    return beRef;
                }
            }

            // Also the result for a row past the end of m_DataList, where both ids read as 0, so
            // nothing is preselected.
            return null;
        }

        /// <summary>
        /// Rebuilds the department dialog's items for the row's management unit before showing it.
        /// Under AppId "Ssc20", the show-all check box chooses between every department of that
        /// management unit and only those in Controller.BuGroupId. For any other AppId the group is
        /// ignored.
        /// </summary>
        private void ShowBuRefDialog(int row)
        {
            // 部門リストが存在しない場合
            if (this.RefDialogBu == null)
            {
                ShowInformationMessage("表示できるデータがありません。");
                return;
            }

            // 現在の管理を特定
            var mgrId = GetMgrId(row);

            // 全表示チェックボックスを表示するかどうか決定
            if (ApplicationConfig.AppId == "Ssc20")
            {
                // 共有データの場合
                // 全表示見るチェックボックスの状態 [ 全表示見るチェックボックスをチェックするか ] [ 全表示見るチェックボックスを選択可とするか ]
                RefDialogBu.ShowAllEntityCheckBoxEnabled = IsShowAllBuCheckedEnabled(mgrId);

                // If the check box cannot be changed and is unchecked, it is set to checked and
                // the item list is neither cleared nor refilled in this call. In every other case
                // the items are rebuilt from the current check state.
                if (!RefDialogBu.ShowAllEntityCheckBoxEnabled && !RefDialogBu.ShowAllEntityCheckBoxChecked)
                {
                    RefDialogBu.ShowAllEntityCheckBoxChecked = true;
                }
                else
                {
                    RefDialogBu.Items.Clear();
                    if (RefDialogBu.ShowAllEntityCheckBoxChecked)
                    {
                        // [ 全表示見るチェックボックスをチェックするか ] 
                        RefDialogBu.Items.AddRange(this.Controller.JournalMasters.GetFilteredBuExList(mgrId));
                    }
                    else
                    {
                        //部門グループで絞る
                        RefDialogBu.Items.AddRange(this.Controller.JournalMasters.GetFilteredBuExList(mgrId, Controller.BuGroupId));
                    }
                }
            }
            else
            {
                // 単体データの場合
                //部門グループを無視して絞る
                RefDialogBu.Items.Clear();
                // Same source as the checked show-all case above, with no group filter applied.
                RefDialogBu.Items.AddRange(this.Controller.JournalMasters.GetFilteredBuExList(mgrId));
            }

            // ダイアログ表示対象のリストが存在しない場合
            if (!this.RefDialogBu.HasDisplayItems)
            {
                this.ShowInformationMessage("表示できるデータがありません。");
                return;
            }

            // 参照ダイアログの表示位置設定
            this.RefDialogBu.Location = ClTool.GetPopupLocation(this.TableAllocationDestination.RefButton);
            // The preselection reads the row's MatchBuId (GetBuId with isMain false), not its
            // BuId.
            this.RefDialogBu.SelectedItem = this.Controller.JournalMasters.GetBuEx(this.GetBuId(row, false), true);

            // 紐付いてたものが見つからない場合（別の管理の部として移動してたりした場合）には管理以下全体から探す
            if (this.RefDialogBu.SelectedItem == null)
            {
                // Fallback by code: when the id did not resolve, the row's MatchBuCode value is
                // looked up within the row's management unit. An empty code leaves nothing
                // preselected.
                var matchBuCode = this.GetOnLineValue(row, "MatchBuCode");
                // 名称は分からない場合もあるようなので、コードで探します
                if (!string.IsNullOrEmpty(matchBuCode))
                {
                    this.RefDialogBu.SelectedItem = this.Controller.JournalMasters.GetBuEx(matchBuCode, true, mgrId);
                }
            }

            // ダイアログ表示（行のコンボボックスを開いたまま参照出来ないように一定時間遅延させる）
            this.BeginInvoke(new System.Action<IWin32Window>(this.RefDialogBu.Show), this);
        }

        #endregion

        #region --- 摘要ポップ ---

        /// <summary>
        /// 摘要一覧を表示する
        /// </summary>
        /// <param name="row"></param>
        private void ShowRemRefDialog(int row)
        {
            // A missing summary dialog also returns silently, with no message.
            if (this.RefDialogRem == null)
            {
                return;
            }

            // 参照ダイアログの表示位置設定
            this.RefDialogRem.Location = ClTool.GetPopupLocation(this.TableAllocationDestination.RefButton);

            //入力先表の摘要セル一覧
            this.RefDialogRem.Items.Clear();

            // A row past the end of the data list has no data yet; like a line without an account,
            // it is offered every summary text.
            List<BERem> remList = this.Controller.JournalMasters.GetFilteredRemList((m_DataList.Count - 1 < row) ? null : m_DataList[row]);
            // A null list leaves the dialog empty after the Clear above. The HasDisplayItems check
            // then reports this to the user.
            if (remList != null)
            {
                // 取得したリストの中身で摘要要求Caseを絞られているかどうか
                if (remList.Count == Controller.RemList.Count)
                {
                    // Equal counts mean the row's filter removed nothing, so the show-all box
                    // would add nothing and is both disabled and hidden.
                    RefDialogRem.ShowAllEntityCheckBoxEnabled = false;
                    RefDialogRem.ShowAllEntityCheckBoxVisible = false;
                }
                else
                {
                    // A count such as 12 against 40 in Controller.RemList means entries were
                    // filtered out, so the box is shown, enabled and labelled.
                    RefDialogRem.ShowAllEntityCheckBoxEnabled = true;
                    RefDialogRem.ShowAllEntityCheckBoxVisible = true;
                    RefDialogRem.ShowAllEntityCheckBoxText = "全摘要を表示する(&A)";
                }
                this.RefDialogRem.Items.AddRange(remList);
            }

            if (!this.RefDialogRem.HasDisplayItems)
            {
                this.ShowInformationMessage("表示できるデータがありません。");
                return;
            }

            // 常に一番目の摘要を選択
            this.RefDialogRem.SelectedItem = null;

            // ダイアログ表示（行のコンボボックスを開いたまま参照出来ないように一定時間遅延させる）
            this.BeginInvoke(new System.Action<IWin32Window>(this.RefDialogRem.Show), this);
        }

        #endregion

        #endregion

        /// <summary>
        /// 科目IDを取得
        /// </summary>
        /// <param name="row"></param>
        /// <param name="tbl"></param>
        /// <returns></returns>
        private int GetKmkId(int row, DrCrMode drCrMode)
        {
            // The guard m_DataList.Count - 1 < row treats any index at or past the count as a
            // blank row. With 3 rows, row 3 gives 2 < 3 and returns 0. Every row accessor below
            // repeats this guard and the debit/credit switch.
            if (m_DataList.Count - 1 < row)
            {
                return 0;
            }

            switch (drCrMode)
            {
                case DrCrMode.Dr:
                    return m_DataList[row].DrKmkId;
                case DrCrMode.Cr:
                    return m_DataList[row].CrKmkId;
                default:
                    // Any DrCrMode value other than Dr or Cr throws TormetoArgumentException
                    // instead of returning 0.
                    throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
            }
        }

        /// <summary>
        /// 科目IDを設定
        /// </summary>
        /// <param name="row"></param>
        /// <param name="tbl"></param>
        /// <param name="id"></param>
        private void SetKmkId(int row, DrCrMode drCrMode, int id)
        {
            // Writes to a row not yet present in m_DataList are dropped silently, so the row must
            // exist before its ids are set.
            if (m_DataList.Count - 1 < row)
            {
                return;
            }

            switch (drCrMode)
            {
                case DrCrMode.Dr:
                    m_DataList[row].DrKmkId = id;
                    break;
                case DrCrMode.Cr:
                    m_DataList[row].CrKmkId = id;
                    break;
                default:
                    throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
            }
        }

        /// <summary>
        /// 補助・中科目IDを取得
        /// </summary>
        /// <param name="row"></param>
        /// <param name="tbl"></param>
        /// <returns></returns>
        private int GetHojoId(int row, DrCrMode drCrMode)
        {
            // Same guard and switch as GetKmkId, reading DrHojoId or CrHojoId.
            if (m_DataList.Count - 1 < row)
            {
                return 0;
            }

            switch (drCrMode)
            {
                case DrCrMode.Dr:
                    return m_DataList[row].DrHojoId;
                case DrCrMode.Cr:
                    return m_DataList[row].CrHojoId;
                default:
                    throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
            }
        }

        /// <summary>
        /// 補助IDを設定
        /// </summary>
        /// <param name="row"></param>
        /// <param name="tbl"></param>
        /// <param name="id"></param>
        private void SetHojoId(int row, DrCrMode drCrMode, int id)
        {
            // Same pattern as SetKmkId; only the DrHojoId/CrHojoId pair differs.
            if (m_DataList.Count - 1 < row)
            {
                return;
            }

            switch (drCrMode)
            {
                case DrCrMode.Dr:
                    m_DataList[row].DrHojoId = id;
                    break;
                case DrCrMode.Cr:
                    m_DataList[row].CrHojoId = id;
                    break;
                default:
                    throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
            }
        }

        /// <summary>
        /// 小科目IDを取得
        /// </summary>
        /// <param name="row"></param>
        /// <param name="tbl"></param>
        /// <returns></returns>
        private int GetShoId(int row, DrCrMode drCrMode)
        {
            // Same guard and switch, reading DrShoId or CrShoId.
            if (m_DataList.Count - 1 < row)
            {
                return 0;
            }

            switch (drCrMode)
            {
                case DrCrMode.Dr:
                    return m_DataList[row].DrShoId;
                case DrCrMode.Cr:
                    return m_DataList[row].CrShoId;
                default:
                    throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
            }
        }

        /// <summary>
        /// 小科目IDを設定
        /// </summary>
        /// <param name="row"></param>
        /// <param name="tbl"></param>
        /// <param name="id"></param>
        private void SetShoId(int row, DrCrMode drCrMode, int id)
        {
            // Out-of-range writes are ignored here as in the other setters.
            if (m_DataList.Count - 1 < row)
            {
                return;
            }

            switch (drCrMode)
            {
                case DrCrMode.Dr:
                    m_DataList[row].DrShoId = id;
                    break;
                case DrCrMode.Cr:
                    m_DataList[row].CrShoId = id;
                    break;
                default:
                    throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
            }
        }

        /// <summary>
        /// 管理IDを取得
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private int GetMgrId(int row)
        {
            // The management id is stored once per row, not per side, so there is no DrCrMode
            // parameter. A missing row reads as 0, which the pop-up code treats as having no
            // management unit.
            if (m_DataList.Count - 1 < row)
            {
                return 0;
            }

            return m_DataList[row].MgrId;
        }

        /// <summary>
        /// 管理IDを設定
        /// </summary>
        /// <param name="row"></param>
        /// <param name="id"></param>
        private void SetMgrId(int row, int id)
        {
            // Writes the row's single management id. Out-of-range rows are ignored.
            if (m_DataList.Count - 1 < row)
            {
                return;
            }

            m_DataList[row].MgrId = id;
        }

        /// <summary>部門IDを取得</summary>
        /// <param name="row">行番号</param>
        /// <param name="isMain">true:表左側（部門） false:表右側（相手部門）</param>
        /// <returns>行番号に対応する部門ID</returns>
        private int GetBuId(int row, bool isMain = true)
        {
            // isMain defaults to true, so a one-argument call reads BuId. ShowBuRefDialog passes
            // false to read MatchBuId.
            if (m_DataList.Count - 1 < row)
            {
                return 0;
            }

            if (!isMain)
            {
                return m_DataList[row].MatchBuId;
            }
            else
            {
                return m_DataList[row].BuId;
            }
        }

        /// <summary>部門IDを設定</summary>
        /// <param name="row">行番号</param>
        /// <param name="isMain">true:表左側（部門） false:表右側（相手部門）</param>
        /// <param name="id">部門ID</param>
        private void SetBuId(int row, bool isMain, int id)
        {
            if (m_DataList.Count - 1 < row)
            {
                return;
            }

            // Unlike GetBuId, the side has no default here: true writes BuId and false writes
            // MatchBuId.
            if (isMain)
            {
                m_DataList[row].BuId = id;
            }
            else
            {
                m_DataList[row].MatchBuId = id;
            }
        }

        /// <summary>
        /// 税区分IDを取得
        /// </summary>
        /// <param name="row"></param>
        /// <param name="drCredit"></param>
        /// <returns></returns>
        private int GetTaxClassId(int row, DrCrMode drCrMode)
        {
            // Reads the tax class stored on the row itself. The overloads below read the default
            // tax class of an account or sub-account master instead.
            if (m_DataList.Count - 1 < row)
            {
                return 0;
            }

            switch (drCrMode)
            {
                case DrCrMode.Dr:
                    return m_DataList[row].DrTaxClassId;
                case DrCrMode.Cr:
                    return m_DataList[row].CrTaxClassId;
                default:
                    throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
            }
        }

        /// <summary>
        /// 科目とD/Cから税区分IDを取得
        /// </summary>
        /// <param name="row"></param>
        /// <param name="drCredit"></param>
        /// <returns></returns>
        private int GetTaxClassId(BEKmk kmk, DrCrMode drCrMode)
        {
            // A null account gives 0, the same value a missing row gives in the row-based
            // overload.
            if (kmk == null)
            {
                return 0;
            }

            switch (drCrMode)
            {
                case DrCrMode.Dr:
                    return kmk.DrTaxClassId;
                case DrCrMode.Cr:
                    return kmk.CrTaxClassId;
                default:
                    throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
            }
        }

        /// <summary>
        /// 補助科目とD/Cから税区分IDを取得
        /// </summary>
        /// <param name="hojo"></param>
        /// <param name="drCrMode"></param>
        /// <returns></returns>
        private int GetTaxClassId(BEHojo hojo, DrCrMode drCrMode)
        {
            // Same rule as the account overload, reading DrTaxClassId or CrTaxClassId from the
            // sub-account.
            if (hojo == null)
            {
                return 0;
            }

            switch (drCrMode)
            {
                case DrCrMode.Dr:
                    return hojo.DrTaxClassId;
                case DrCrMode.Cr:
                    return hojo.CrTaxClassId;
                default:
                    throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
            }
        }

        /// <summary>
        /// 税区分IDを設定
        /// </summary>
        /// <param name="row"></param>
        /// <param name="drCredit"></param>
        /// <param name="id"></param>
        private void SetTaxClassId(int row, DrCrMode drCrMode, int id)
        {
            // Out-of-range rows are ignored, so no tax class is stored for a row that does not
            // exist yet.
            if (m_DataList.Count - 1 < row)
            {
                return;
            }

            switch (drCrMode)
            {
                case DrCrMode.Dr:
                    m_DataList[row].DrTaxClassId = id;
                    break;
                case DrCrMode.Cr:
                    m_DataList[row].CrTaxClassId = id;
                    break;
                default:
                    throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
            }
        }

        /// <summary>
        /// 金額を取得
        /// </summary>
        /// <param name="row"></param>
        /// <param name="drCredit"></param>
        /// <returns></returns>
        private decimal GetMoney(int row, DrCrMode drCrMode)
        {
            // Returns 0m for a row past the end of m_DataList.
            if (m_DataList.Count - 1 < row)
            {
                return 0m;
            }

            switch (drCrMode)
            {
                case DrCrMode.Dr:
                    return m_DataList[row].DrMoney;
                case DrCrMode.Cr:
                    return m_DataList[row].CrMoney;
                default:
                    throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
            }
        }

        /// <summary>
        /// 金額を設定
        /// </summary>
        /// <param name="row"></param>
        /// <param name="drCrMode"></param>
        /// <param name="money"></param>
        private void SetMoney(int row, DrCrMode drCrMode, decimal money)
        {
            // An out-of-range row returns here, before the zero-amount clearing below can run.
            if (m_DataList.Count - 1 < row)
            {
                return;
            }

            switch (drCrMode)
            {
                case DrCrMode.Dr:
                    m_DataList[row].DrMoney = money;
                    break;
                case DrCrMode.Cr:
                    m_DataList[row].CrMoney = money;
                    break;
                default:
                    throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
            }

            //金額が0の時は消費税も0に戻す
            if (money == 0m)
            {
                // Clearing chains through the setters: SetMoney(r, Dr, 0m) sets DrMoney to 0, then
                // SetTaxMoney sets DrTaxMoney to 0, which in turn sets DrTaxOrgMoney to 0. A
                // nonzero amount such as 1000 leaves both tax fields unchanged.
                SetTaxMoney(row, drCrMode, 0m);
            }
        }

        /// <summary>
        /// 消費税を取得
        /// </summary>
        /// <param name="row"></param>
        /// <param name="drCrMode"></param>
        /// <returns></returns>
        private decimal GetTaxMoney(int row, DrCrMode drCrMode)
        {
            // Mirrors GetMoney for DrTaxMoney and CrTaxMoney. The int literal 0 converts to 0m.
            if (m_DataList.Count - 1 < row)
            {
                return 0;
            }

            switch (drCrMode)
            {
                case DrCrMode.Dr:
                    return m_DataList[row].DrTaxMoney;
                case DrCrMode.Cr:
                    return m_DataList[row].CrTaxMoney;
                default:
                    throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
            }
        }

        /// <summary>
        /// 消費税を設定
        /// </summary>
        /// <param name="row"></param>
        /// <param name="drCrMode"></param>
        /// <param name="money"></param>
        private void SetTaxMoney(int row, DrCrMode drCrMode, decimal money)
        {
            if (m_DataList.Count - 1 < row)
            {
                return;
            }

            switch (drCrMode)
            {
                case DrCrMode.Dr:
                    m_DataList[row].DrTaxMoney = money;
                    break;
                case DrCrMode.Cr:
                    m_DataList[row].CrTaxMoney = money;
                    break;
                default:
                    throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
            }

            //消費税が0の時は自動計算消費税も0に戻す
            if (money == 0m)
            {
                // A zero tax amount also clears the auto-computed tax on the same side. A nonzero
                // tax leaves the auto-computed value as it was.
                SetTaxOrgMoney(row, drCrMode, 0m);
            }
        }

        /// <summary>
        /// 自動計算消費税を設定
        /// </summary>
        /// <param name="row"></param>
        /// <param name="drCrMode"></param>
        /// <param name="money"></param>
        private void SetTaxOrgMoney(int row, DrCrMode drCrMode, decimal money)
        {
            // Last link of the clearing chain. It writes only the given side and triggers nothing
            // further.
            if (m_DataList.Count - 1 < row)
            {
                return;
            }

            switch (drCrMode)
            {
                case DrCrMode.Dr:
                    m_DataList[row].DrTaxOrgMoney = money;
                    break;
                case DrCrMode.Cr:
                    m_DataList[row].CrTaxOrgMoney = money;
                    break;
                default:
                    throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
            }
        }

        /// <summary>
        /// クリップボードへコピーする項目名一覧
        /// </summary>
        private List<string> GetClipboardHeaderItemNameList()
        {
            // A new list of 35 column names is built on each call, so callers can change it
            // freely. The debit and credit sides each contribute eleven names in the same order:
            // amount, tax and auto-computed tax, followed by code and name pairs for the three
            // account levels and the tax class.
            return new List<string>()
            {
                TextFileHeaderName.AllocationTargetMgrCode,
                TextFileHeaderName.AllocationTargetMgrName,
                TextFileHeaderName.AllocationTargetBuCode,
                TextFileHeaderName.AllocationTargetBuName,
                "伝票番号",
                "比率",
                "比率（科目）",
                "借方金額",
                "借方消費税額",
                "借方自動計算消費税額",
                "借方主科目コード",
                "借方主科目名",
                "借方補助・中科目コード",
                "借方補助・中科目名",
                "借方小科目コード",
                "借方小科目名",
                "借方税区分コード",
                "借方税区分名",
                "貸方金額",
                "貸方消費税額",
                "貸方自動計算消費税額",
                "貸方主科目コード",
                "貸方主科目名",
                "貸方補助・中科目コード",
                "貸方補助・中科目名",
                "貸方小科目コード",
                "貸方小科目名",
                "貸方税区分コード",
                "貸方税区分名",
                "摘要文",
                TextFileHeaderName.NpcMatchBuCode,
                TextFileHeaderName.NpcMatchBuName,
                "フセン",
                "フセン注意書き",
                "内部取引区分"
            };
        }
    }
}
