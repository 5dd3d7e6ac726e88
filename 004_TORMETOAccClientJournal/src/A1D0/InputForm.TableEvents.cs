/*
 * Handles the grid and menu events of the journal slip entry form, reading and writing the per-row
 * entries in m_BEReserve.DataList, where the grid's row index is also the list index.
 * Table_DemandCellData fills the grid's display values from each row's ids by looking up masters
 * through Controller.JournalMasters. Table_GotCellFocus fills some cells when focus arrives: it
 * copies a remark, copies the debit amount to the credit side, or shows a tax class code, and it
 * can open a reference dialog. Other handlers keep users from leaving the last row forward, build
 * popup tips, save settings dialogs, rebuild the table for a new display style, and react to a new
 * management selection by refiltering the department lists. Shared state includes
 * m_RefAndInputSetting, the m_IsInitializing flag and Controller.MgrId.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TORMETO.UITools;
using TORMETO.Controls;
using TORMETO.BaseFramework;
using TORMETO.Acc;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.ClientProxy;
using TORMETO.Acc.UIParts;
using TORMETO.Acc.UIParts.Dialogs;
using TORMETO.Acc.UIParts.CodeSet;
using TORMETO.OutputTools;
using TORMETO.EBTool;
using TORMETO.EDocIntegration;

namespace TORMETO.Acc.Client.Journal.A1D0
{
    /// <summary>
    /// 振替伝票入力フォーム
    /// </summary>
    public partial class InputForm : EntityInputForm
    {
        #region テーブルのイベントハンドラ
        /// <summary>
        /// テーブルフォーカス位置変更
        /// </summary>
        /// <param name="sender">呼出し元</param>
        /// <param name="args">イベントパラメータ</param>
        private void Table_GotCellFocus(Object sender, CellEventArgs args)
        {
            // The remark cell is filled by copy only when the remark-copy setting is on and focus
            // arrived either with no validation cause or through the previous-control key. Any
            // other validating cause skips the copy.
            if (args.CellName == "RemText")
            {
                if (m_RefAndInputSetting.IsRemCopy && (m_ValidatingCause == ValidatingCause.None ||
                                                      m_ValidatingCause == ValidatingCause.ControlPrevKeyDown))
                {
                    // A null value or an empty string counts as an empty cell, so a remark the
                    // user already typed is never overwritten by the copy.
                    object retValue = Table.GetCellValue(args.Point.Y, args.CellName);
                    if (((retValue == null) || (string.IsNullOrEmpty(retValue.ToString()))))
                    {
                        //摘要コピーを行う。
                        object myValue = GetOnLineValue(args.Point.Y, args.CellName, retValue);
                        //null チェックを行なう
                        string myStr = (myValue == null) ? string.Empty : myValue.ToString();
                        //セットする値があったら
                        if (!(string.IsNullOrEmpty(myStr)))
                        {
                            // Only a non-empty copied text is written through SetMasterRem. An
                            // empty result from GetOnLineValue leaves the row untouched.
                            SetMasterRem(args.Point.Y, myStr);
                        }
                    }
                }
            }
            // 貸方金額でフォーカス位置変更での動作
            else if (args.CellName == "CrMoney")
            {
                // The debit amount is copied to the credit cell only when a credit account is set,
                // the debit amount is non-zero and the credit amount is still zero. For example, a
                // debit of 5000 with credit 0 puts 5000 on the credit side; a credit already set
                // to 3000 is left as it is.
                if (m_BEReserve.DataList[args.Point.Y].CrKmkId != 0)
                {
                    if (m_BEReserve.DataList[args.Point.Y].DrMoney != decimal.Zero)
                    {
                        if (m_BEReserve.DataList[args.Point.Y].CrMoney == decimal.Zero)
                        {
                            // The cell text is set first so the grid shows the amount, then
                            // SetMoney stores the same debit amount on the credit side of the row
                            // data.
                            Table.SetCellValue(args.Point.Y, args.CellName,
                                m_BEReserve.DataList[args.Point.Y].DrMoney.ToString());


                            SetMoney(args.Point.Y, DrCrMode.Cr,
                                decimal.Parse(m_BEReserve.DataList[args.Point.Y].DrMoney.ToString()));
                            // 入れた金額を合計に含める（そのまま確定すると検証後の再計算は起きない）
                            CalcMoney();
                        }
                    }
                }
            }
            else if (args.CellName == "DrTaxClassCode" &&　DisplayRowCountType == DisplaySlipStyle.List)
            {
                // 消費税区分コードを表示
                int taxCId = m_BEReserve.DataList[args.Point.Y].DrTaxClassId;
                // In List style Table_DemandCellData returns an empty string for the tax class
                // code column, so the code is written into the cell only when it gains focus. If
                // the row's tax class id resolves to no master, the cell is left unchanged.
                BETaxClass taxC = Controller.JournalMasters.GetTaxClass(taxCId);
                if (taxC != null)
                {
                    // The flag is raised only around this programmatic write and lowered right
                    // after it, so code that tests m_IsInitializing can tell the write apart from
                    // user input.
                    m_IsInitializing = true; //変更前に
                    this.Table.SetCellValue(args.Point.Y, args.CellName, taxC.Code);
                    m_IsInitializing = false;
                }

            }
            else if (args.CellName == "CrTaxClassCode" && DisplayRowCountType == DisplaySlipStyle.List)
            {
                // 消費税区分コードを表示
                int taxCId = m_BEReserve.DataList[args.Point.Y].CrTaxClassId;
                // Same as the debit side but reads CrTaxClassId, again only in List style.
                BETaxClass taxC = Controller.JournalMasters.GetTaxClass(taxCId);
                if (taxC != null)
                {
                    m_IsInitializing = true; //変更前に
                    this.Table.SetCellValue(args.Point.Y, args.CellName, taxC.Code);
                    m_IsInitializing = false;
                }
            }

            #region 総合検索ダイアログ自動起動

            // This second chain runs after the one above, so a tax class code cell can both get
            // its code shown and open its dialog. Each pair of code columns has its own auto-open
            // setting, and the method returns once the matching pair is handled.
            if (args.CellName == "DrKmkCode" || args.CellName == "CrKmkCode")
            {
                // 科目   
                if (m_RefAndInputSetting.IsKmkRefDialogShowAuto)
                {
                    Table.PerformRefClick();
                }
                return;
            }
            else if (args.CellName == "DrHojoCode" || args.CellName == "CrHojoCode")
            {
                // 補助
                if (m_RefAndInputSetting.IsHojoRefDialogShowAuto)
                {
                    Table.PerformRefClick();
                }
                return;
            }
            else if (args.CellName == "DrCyuCode" || args.CellName == "CrCyuCode")
            {
                // 中科目
                if (m_RefAndInputSetting.IsCyuKmkRefDialogShowAuto)
                {
                    Table.PerformRefClick();
                }
                return;
            }
            else if (args.CellName == "DrShoCode" || args.CellName == "CrShoCode")
            {
                // 小科目
                if (m_RefAndInputSetting.IsShoKmkRefDialogShowAuto)
                {
                    Table.PerformRefClick();
                }
                return;
            }
            else if (args.CellName == "DrTaxClassCode" || args.CellName == "CrTaxClassCode")
            {
                // 消費税区分
                if (m_RefAndInputSetting.IsTaxClassRefDialogShowAuto)
                {
                    Table.PerformRefClick();
                }
                return;
            }
            else if (args.CellName == "DrBuCode" || args.CellName == "CrBuCode")
            {
                // 部門
                if (m_RefAndInputSetting.IsBuRefDialogShowAuto)
                {
                    Table.PerformRefClick();
                }
                return;
            }
            else if (args.CellName == "RemCode")
            {
                // 摘要
                if (m_RefAndInputSetting.IsRemRefDialogShowAuto)
                {
                    Table.PerformRefClick();
                }
                return;
            }
            // 自動天引き・自動按分ダイアログの呼び出し
            else if (args.CellName == "DrMoney")
            {
                // The automatic deduction or allocation dialog opens on focus only when the
                // setting is on and IsEnableAutoRef accepts the row.
                if (m_RefAndInputSetting.IsAutoRefDialogShowAuto)
                {
                    //ダイアログ起動条件を満たしているか判定
                    if (IsEnableAutoRef(args.Point.Y))
                    {
                        // BeginInvoke posts the dialog call to the message queue, so it runs after
                        // this focus event has finished instead of inside it.
                        BeginInvoke(new Action<int, bool>(ShowAutoRefDialog), args.Point.Y, false);
                    }
                }
            }

            #endregion
        }
        
        #region テーブル一般イベント

        /// <summary>
        /// テーブルの選択範囲が変更されました。
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント パラメータ</param>
        private void Table_SelectedAreaChanged(object sender, EventArgs e)
        {
            // The row label changes only when exactly one row is selected and shows the 1-based
            // row over a fixed 999; for example, SelectedArea.Y 4 shows "5 / 999". RefreshCalcInfo
            // runs on every change, whatever its height.
            if (this.Table.SelectedArea.Height == 1)
            {
                m_SelectedRowIndexLabel.Text = String.Format("{0} / {1}",
                    (Table.SelectedArea.Y + 1).ToString(),
                    999.ToString());
            }
            RefreshCalcInfo();
        }
    
        /// <summary>
        /// テーブルのセルの内容が要求された
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="args">イベント パラメータ</param>
        private void Table_DemandCellData(object sender, DemandCellEventArgs args)
        {
            // 初期値は Empty
            args.NewValue = string.Empty;

            // Each column name maps to a lookup from the row's stored ids. Any lookup that returns
            // null, and any early return below, leaves the empty string set above.
            if (args.Name == "DrKmkCode")
            {
                // The account column shows the master's code, and the matching text column shows
                // its name, both from the same DrKmkId or CrKmkId.
                BEKmk kmk = Controller.JournalMasters.GetKmk(m_BEReserve.DataList[args.RowIndex].DrKmkId, false);
                args.NewValue = (kmk != null) ? kmk.Code : string.Empty;
            }
            else if (args.Name == "CrKmkCode")
            {
                BEKmk kmk = Controller.JournalMasters.GetKmk(m_BEReserve.DataList[args.RowIndex].CrKmkId, false);
                args.NewValue = (kmk != null) ? kmk.Code : string.Empty;
            }
            else if (args.Name == "DrKmkText")
            {
                BEKmk kmk = Controller.JournalMasters.GetKmk(m_BEReserve.DataList[args.RowIndex].DrKmkId, false);
                args.NewValue = (kmk != null) ? kmk.Name : string.Empty;
            }
            else if (args.Name == "CrKmkText")
            {
                BEKmk kmk = Controller.JournalMasters.GetKmk(m_BEReserve.DataList[args.RowIndex].CrKmkId, false);
                args.NewValue = (kmk != null) ? kmk.Name : string.Empty;
            }
            else if (args.Name == "DrHojoCode")
            {
                BEHojoSimple hojo = Controller.JournalMasters.GetHojoSimple(m_BEReserve.DataList[args.RowIndex].DrHojoId);
                // The Hojo and Cyu code columns both read DrHojoId, but each shows the code only
                // when the master's HojoType matches its column. One id therefore fills at most
                // one of the two.
                args.NewValue = (hojo != null && hojo.HojoType == HojoType.Hojo) ? hojo.Code : string.Empty;
            }
            else if (args.Name == "CrHojoCode")
            {
                BEHojoSimple hojo = Controller.JournalMasters.GetHojoSimple(m_BEReserve.DataList[args.RowIndex].CrHojoId);
                args.NewValue = (hojo != null && hojo.HojoType == HojoType.Hojo) ? hojo.Code : string.Empty;
            }
            else if (args.Name == "DrCyuCode")
            {
                BEHojoSimple hojo = Controller.JournalMasters.GetHojoSimple(m_BEReserve.DataList[args.RowIndex].DrHojoId);
                args.NewValue = (hojo != null && hojo.HojoType == HojoType.Cyu) ? hojo.Code : string.Empty;
            }
            else if (args.Name == "CrCyuCode")
            {
                BEHojoSimple hojo = Controller.JournalMasters.GetHojoSimple(m_BEReserve.DataList[args.RowIndex].CrHojoId);
                args.NewValue = (hojo != null && hojo.HojoType == HojoType.Cyu) ? hojo.Code : string.Empty;
            }
            else if (args.Name == "DrHojoText")
            {
                // The text column shows the name from DrHojoId with no HojoType check, so it is
                // filled for either type.
                BEHojoSimple hojo = Controller.JournalMasters.GetHojoSimple(m_BEReserve.DataList[args.RowIndex].DrHojoId);
                args.NewValue = (hojo != null) ? hojo.Name : string.Empty;
            }
            else if (args.Name == "CrHojoText")
            {
                BEHojoSimple hojo = Controller.JournalMasters.GetHojoSimple(m_BEReserve.DataList[args.RowIndex].CrHojoId);
                args.NewValue = (hojo != null) ? hojo.Name : string.Empty;
            }
            else if (args.Name == "DrShoCode")
            {
                // The Sho columns use their own DrShoId or CrShoId and apply no type check.
                BEHojoSimple hojo = Controller.JournalMasters.GetHojoSimple(m_BEReserve.DataList[args.RowIndex].DrShoId);
                args.NewValue = (hojo != null) ? hojo.Code : string.Empty;
            }
            else if (args.Name == "CrShoCode")
            {
                BEHojoSimple hojo = Controller.JournalMasters.GetHojoSimple(m_BEReserve.DataList[args.RowIndex].CrShoId);
                args.NewValue = (hojo != null) ? hojo.Code : string.Empty;
            }
            else if (args.Name == "DrShoText")
            {
                BEHojoSimple hojo = Controller.JournalMasters.GetHojoSimple(m_BEReserve.DataList[args.RowIndex].DrShoId);
                args.NewValue = (hojo != null) ? hojo.Name : string.Empty;
            }
            else if (args.Name == "CrShoText")
            {
                BEHojoSimple hojo = Controller.JournalMasters.GetHojoSimple(m_BEReserve.DataList[args.RowIndex].CrShoId);
                args.NewValue = (hojo != null) ? hojo.Name : string.Empty;
            }
            else if (args.Name == "DrTaxClassCode" && DisplayRowCountType == DisplaySlipStyle.Full)
            {
                // In Full style the tax class code is shown only when the row's account resolves.
                // A row with no account keeps an empty cell even if a tax class id is stored.
                BEKmk kmk = Controller.JournalMasters.GetKmk(m_BEReserve.DataList[args.RowIndex].DrKmkId, false);
                if (kmk == null)
                {
                    return;
                }
                BETaxClass taxCls = Controller.JournalMasters.GetTaxClass(m_BEReserve.DataList[args.RowIndex].DrTaxClassId);
                args.NewValue = (taxCls != null) ? taxCls.Code : string.Empty;
            }
            else if (args.Name == "CrTaxClassCode" && DisplayRowCountType == DisplaySlipStyle.Full)
            {
                BEKmk kmk = Controller.JournalMasters.GetKmk(m_BEReserve.DataList[args.RowIndex].CrKmkId, false);
                if (kmk == null)
                {
                    return;
                }
                BETaxClass taxCls = Controller.JournalMasters.GetTaxClass(m_BEReserve.DataList[args.RowIndex].CrTaxClassId);
                args.NewValue = (taxCls != null) ? taxCls.Code : string.Empty;
            }
            else if (args.Name == "DrTaxClassName" && DisplayRowCountType == DisplaySlipStyle.List)
            {
                // List style shows the tax class name in its own column instead, under the same
                // rule that the account must resolve first.
                BEKmk kmk = Controller.JournalMasters.GetKmk(m_BEReserve.DataList[args.RowIndex].DrKmkId, false);
                if (kmk == null)
                {
                    return;
                }
                BETaxClass taxCls = Controller.JournalMasters.GetTaxClass(m_BEReserve.DataList[args.RowIndex].DrTaxClassId);
                args.NewValue = (taxCls != null) ? taxCls.Name : string.Empty;
            }
            else if (args.Name == "CrTaxClassName" && DisplayRowCountType == DisplaySlipStyle.List)
            {
                BEKmk kmk = Controller.JournalMasters.GetKmk(m_BEReserve.DataList[args.RowIndex].CrKmkId, false);
                if (kmk == null)
                {
                    return;
                }
                BETaxClass taxCls = Controller.JournalMasters.GetTaxClass(m_BEReserve.DataList[args.RowIndex].CrTaxClassId);
                args.NewValue = (taxCls != null) ? taxCls.Name : string.Empty;
            }
            else if (args.Name == "DrBuCode")
            {
                // The department code appears only when GetBuEnabled accepts the row's account,
                // which is passed in even when the lookup returned null.
                BEKmk kmk = Controller.JournalMasters.GetKmk(m_BEReserve.DataList[args.RowIndex].DrKmkId, false);
                if (GetBuEnabled(kmk) == false)
                {
                    return;
                }
                BEBu bu = Controller.JournalMasters.GetBu(m_BEReserve.DataList[args.RowIndex].DrBuId, false);
                args.NewValue = (bu != null) ? bu.Code : string.Empty;
            }
            else if (args.Name == "CrBuCode")
            {
                BEKmk kmk = Controller.JournalMasters.GetKmk(m_BEReserve.DataList[args.RowIndex].CrKmkId, false);
                if (GetBuEnabled(kmk) == false)
                {
                    return;
                }
                BEBu bu = Controller.JournalMasters.GetBu(m_BEReserve.DataList[args.RowIndex].CrBuId, false);
                args.NewValue = (bu != null) ? bu.Code : string.Empty;
            }
            else if (DisplayRowCountType == DisplaySlipStyle.List && args.Name == "DrBuText")
            {
                // The department name columns are served only in List style. In Full style they
                // fall through to the final else and stay empty.
                BEKmk kmk = Controller.JournalMasters.GetKmk(m_BEReserve.DataList[args.RowIndex].DrKmkId, false);
                if (GetBuEnabled(kmk) == false)
                {
                    return;
                }
                BEBu bu = Controller.JournalMasters.GetBu(m_BEReserve.DataList[args.RowIndex].DrBuId, false);
                args.NewValue = (bu != null) ? bu.Name : string.Empty;
            }
            else if (DisplayRowCountType == DisplaySlipStyle.List && args.Name == "CrBuText")
            {
                BEKmk kmk = Controller.JournalMasters.GetKmk(m_BEReserve.DataList[args.RowIndex].CrKmkId, false);
                if (GetBuEnabled(kmk) == false)
                {
                    return;
                }
                BEBu bu = Controller.JournalMasters.GetBu(m_BEReserve.DataList[args.RowIndex].CrBuId, false);
                args.NewValue = (bu != null) ? bu.Name : string.Empty;
            }
            else if (args.Name == "DrMoney")
            {
                // A zero amount is left as an empty string, so the cell shows blank instead of 0.
                // A non-zero amount is passed as a decimal, not as text.
                if (m_BEReserve.DataList[args.RowIndex].DrMoney != decimal.Zero)
                {
                    args.NewValue = m_BEReserve.DataList[args.RowIndex].DrMoney;
                }
            }
            else if (args.Name == "CrMoney")
            {
                if (m_BEReserve.DataList[args.RowIndex].CrMoney != decimal.Zero)
                {
                    args.NewValue = m_BEReserve.DataList[args.RowIndex].CrMoney;
                }
            }
            else if (args.Name == "Label")
            {
                // LabelId 0 becomes -1 and any other id is shifted down by one; for example,
                // LabelId 3 gives 2.
                if (m_BEReserve.DataList[args.RowIndex].LabelId == 0)
                {
                    args.NewValue = -1;
                }
                else
                {
                    args.NewValue = m_BEReserve.DataList[args.RowIndex].LabelId - 1;
                }
            }
            else if (args.Name == "InTranName")
            {
                // The in-transaction column gets an image index computed from InTranType, not
                // text.
                args.NewValue = JournalCommonTools.GetInTranImageIndex(m_BEReserve.DataList[args.RowIndex].InTranType);
            }
            else if (args.Name == "RemText")
            {
                args.NewValue = m_BEReserve.DataList[args.RowIndex].Summary;
            }
            else  if (args.Name == "Number1")
            {
                args.NewValue = m_BEReserve.DataList[args.RowIndex].Number1;
            }
            else  if (args.Name == "Number2")
            {
                args.NewValue = m_BEReserve.DataList[args.RowIndex].Number2;
            }
            else
            {
                // Every column not named above gets an empty string, including DrTaxClassCode and
                // CrTaxClassCode in List style.
                args.NewValue = string.Empty;
            }

        }

        /// <summary>
        /// テーブルの入力行が離れる時に発生します。
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="args">イベント パラメータ</param>
        private void Table_LeaveInputRow(object sender, InputRowEventArgs args)
        {
            // 前方への移動キー以外は無視
            Keys keys = args.KeyData & Keys.KeyCode;
            // A move counts as forward for Right, or for Tab or Return unless the modifier is
            // exactly Shift. So Shift+Tab is backward, while Ctrl+Tab is still forward.
            bool isForward = (keys == Keys.Right);
            if ((keys == Keys.Tab || keys == Keys.Return) && (args.KeyData & Keys.Modifiers) != Keys.Shift)
            {
                isForward = true;
            }
            if (isForward)
            {
                // Only a forward move out of CrMoney or CrTaxMoney on row index 998 (999 - 1) is
                // cancelled. Every other row, cell and direction can leave freely.
                if (Table.InputName == "CrMoney" || Table.InputName == "CrTaxMoney")
                {
                    // 最終行では、最終セルからの離脱は禁止
                    if (args.RowIndex == 999 - 1)
                    {
                        args.Cancel = true;
                    }
                }
            }
        }
        #endregion //（３）テーブル一般のイベントハンドラ

        #region テーブルPopupTip

        /// <summary>
        /// セルの文字が隠れていた時にマウスホバー時の補足情報を示すポップアップヒントを表示する直前に発生します。
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント パラメータ</param>
        private void Table_PopupTipHelp(object sender, TipHelpEventArgs e)
        {
            // ツールチップ抑止
            if (e.CellName == "Label")
            {
                // The Label tip shows the row's LabelString. An empty string cancels the tip and
                // returns at once, before the Full-style checks below.
                e.TipText = m_BEReserve.DataList[e.Point.Y].LabelString;
                // 入力がなければ抑止
                if (string.IsNullOrEmpty(e.TipText))
                {
                    e.Cancel = true;
                    return;
                }
            }
            // Computed tips for tax class and department cells are built only in Full style. In
            // List style every tip except the Label one passes on unchanged.
            if (DisplayRowCountType == DisplaySlipStyle.Full)
            {
                if (e.CellName == "DrTaxClassCode")
                {
                    e.TipText = JournalCommonTools.GetTaxClassPopupText(m_BEReserve.DataList[e.Point.Y].DrTaxClassId, Controller.TaxClassList);
                }
                else if (e.CellName == "CrTaxClassCode")
                {
                    e.TipText = JournalCommonTools.GetTaxClassPopupText(m_BEReserve.DataList[e.Point.Y].CrTaxClassId, Controller.TaxClassList);
                }

                // Department tips are built only when the company manages departments, and
                // GetBuPopupText is given both the department id and the account id of the row's
                // side.
                if (Controller.Comp.BuManageMode != BuManageMode.NotManage)
                {
                    if (e.CellName == "DrBuCode")
                    {
                        e.TipText = JournalCommonTools.GetBuPopupText(m_BEReserve.DataList[e.Point.Y].DrBuId, m_BEReserve.DataList[e.Point.Y].DrKmkId, Controller.Comp, (JournalMasters)Controller.JournalMasters);
                    }
                    else if (e.CellName == "CrBuCode")
                    {
                        e.TipText = JournalCommonTools.GetBuPopupText(m_BEReserve.DataList[e.Point.Y].CrBuId, m_BEReserve.DataList[e.Point.Y].CrKmkId, Controller.Comp, (JournalMasters)Controller.JournalMasters);
                    }
                }

                // 入力がなければ抑止
                if (string.IsNullOrEmpty(e.TipText))
                {
                    // In Full style any cell whose tip text is still empty at this point, whether
                    // handled above or not, has its tip cancelled.
                    e.Cancel = true;
                }
            }
        }

        #endregion

        #endregion //（２）テーブルのイベント ハンドラ

        #region 独自イベント ハンドラ

        /// <summary>
        /// 自動天引き/自動按分をクリックした時に発生します。
        /// </summary>
        private void OnRefAuto()
        {
            // The menu path uses the current input row, skips the IsEnableAutoRef check done on
            // focus, and passes true where the focus path passes false.
            ShowAutoRefDialog(this.Table.InputRow, true);
        }

        /// <summary>
        /// 入力支援設定をクリックした時に発生します。
        /// </summary>
        private void OnInputSetting()
        {
            // The dialog starts from the current in-memory setting and is disposed by the using
            // block.
            using (AccRefAndInpSettingDialog dialog = new AccRefAndInpSettingDialog(
                Controller.ClientInfo.ProgramId,
                m_RefAndInputSetting, Controller.Comp, Controller.ClientInfo))
            {
                // Only OK replaces m_RefAndInputSetting and saves it through JournalProfile.
                // Cancel keeps the old setting both in memory and in the profile.
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    // 入力支援設定
                    m_RefAndInputSetting = dialog.RefAndInputSetting;
                    JournalProfile.SetRefAndInputSetting(Controller.ClientInfo, m_RefAndInputSetting);
                }
            }
        }

        /// <summary>
        /// 台帳初期設定をクリックした時に発生します。
        /// </summary>
        private void OnInitBuSetting()
        {
            // 台帳初期設定ダイアログ呼出し
            Controller.ShowInitialBuDialog();
        }

        /// <summary>
        /// 送信アナウンス日数設定をクリックした時に発生します。
        /// </summary>
        private void OnAnnounceSetting()
        {
            using (AnnounceSettingDialog dialog = new AnnounceSettingDialog())
            {
                // The dialog is preloaded with the user's current announce day count.
                dialog.Days = Controller.LogOnUser.ReserveAnnounce;

                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    // The new day count is stored on the logged-on user before the server call, and
                    // the previous value is put back if the update fails.
                    var oldDays = Controller.LogOnUser.ReserveAnnounce;
                    Controller.LogOnUser.ReserveAnnounce = dialog.Days;
                    BusinessEntityResult<BEAreaUser> result =
                        CPAreaUserFactory.Create().ModifyReserveAnnounce(
                        Controller.ClientInfo.CallerId,
                        Controller.LogOnUser);

                    // On failure the saved day count is put back and the business error is shown.
                    // Controller.LogOnUser itself is not replaced.
                    if (result.Status == BusinessStatus.Failed)
                    {
                        Controller.LogOnUser.ReserveAnnounce = oldDays;
                        // 排他エラー 「他の端末（03）が既にアカウント情報(999)を更新しています。操作をやり直してください。」
                        TormetoBusinessErrorBox.Show(this, result, Controller.ProgramName);
                    }
                    else
                    {
                        // On success the logged-on user is replaced by the entity the server
                        // returned, so later calls use the server's copy.
                        Controller.LogOnUser = result.Target;
                    }
                }
            }
        }

        /// <summary>
        /// 明細サイズの変更を行います。
        /// </summary>
        /// <param name="style"></param>
        private void OnDisplayStyle(DisplaySlipStyle style)
        {
            // The new style is saved to the profile first. Focus is then backed up and moved out
            // before InitializeTable rebuilds the grid, and it is restored only after CalcMoney
            // has recomputed the totals for the new layout.
            this.DisplayRowCountType = style;
            ClCommonProfile.SetDisplayRowCountType(this.Controller.ClientInfo, DisplayRowCountType);
            this.BackupLastFocus();
            this.FocusOut();
            this.InitializeTable();
            this.CalcMoney();
            this.RestoreLastFocus();
        }

        /// <summary>
        /// リロードボタンをクリック
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント パラメータ</param>
        private void Reload_Click(object sender, EventArgs e)
        {
            // Reload does nothing itself and passes straight to OnEditRefresh.
            OnEditRefresh();
        }

        /// <summary>
        /// 入力コントロール フォーカスを受け取った時に発生します。
        /// </summary>
        /// <param name="sender">イベントの発生元</param>
        /// <param name="e">イベント パラメータ</param>
        private void InputControl_Enter(object sender, EventArgs e)
        {
            // Controller can be null, so EnterInput is called only when it exists.
            if (Controller != null)
            {
                this.Controller.EnterInput();
            }
        }

        /// <summary>
        /// 入力コントロールの値が更新された時に発生します。
        /// </summary>
        /// <param name="sender">イベント発送元</param>
        /// <param name="e">イベント パラメータ</param>
        private void InputControl_ValueChanged(object sender, EventArgs e)
        {
            if (Controller != null)
            {
                // BeginChanged is skipped while InputUndoState is set, so values put back by an
                // undo do not start a change.
                if (!InputUndoState)
                {
                    this.Controller.BeginChanged();
                }
            }
        }

        /// <summary>
        /// 属性値設定コントロールがフォーカスを受け取った時に発生します。
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント パラメータ</param>
        private void CodeSetMgr_Enter(object sender, EventArgs e)
        {
            // Focus copies the selected management id into Controller.MgrId. A selection that is
            // not a BEMgrEx leaves MgrId as it was, and a target that is not a BEMgr stores 0.
            TORMETO.Acc.UIParts.Dialogs.BEMgrEx mgr = CodeSetMgr.SelectedData as TORMETO.Acc.UIParts.Dialogs.BEMgrEx;
            if (mgr != null)
            {
                TORMETO.Acc.BusinessEntity.BEMgr target = mgr.Target as TORMETO.Acc.BusinessEntity.BEMgr;
                Controller.MgrId = (target == null) ? 0 : target.Id;
            }

            if (Controller != null)
            {
                this.Controller.EnterInput();
            }
        }

        /// <summary>
        /// 属性値設定コントロールの選択値が変更された時に発生します。
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント パラメータ</param>
        private void CodeSetMgr_SelectedDataChanged(object sender, EventArgs e)
        {
            // The id stays 0 when nothing valid is selected, so clearing the selection is a change
            // only if MgrId was non-zero.
            int id = 0;
            TORMETO.Acc.UIParts.Dialogs.BEMgrEx mgr = CodeSetMgr.SelectedData as TORMETO.Acc.UIParts.Dialogs.BEMgrEx;
            if (mgr != null)
            {
                TORMETO.Acc.BusinessEntity.BEMgr target = mgr.Target as TORMETO.Acc.BusinessEntity.BEMgr;
                id = (target == null) ? 0 : target.Id;
            }

            // 前回と同じかどうか
            if (id == Controller.MgrId) return;

            // 未入力変更がない場合かつUndo中でなければ変更済み
            if (!InputUndoState)
            {
                // BeginChanged runs only when the id really differs from Controller.MgrId and no
                // undo is in progress.
                Controller.BeginChanged();
            }

            // MgrId is stored before the account lock update, the department list and the initial
            // department lookup, because all three read Controller.MgrId.
            Controller.MgrId = id;
            m_RefDialogEx.UpdateKmkWindLock(Controller.MgrId);

            // Departments are cleared only for a change made outside initialization and only while
            // the slip is in the NEW or EDIT state.
            if (m_IsInitializing == false)
            {
                // 新規入力中または修正中ならば部門をクリア
                if (StateLabel.State == LabelStateType.NEW || StateLabel.State == LabelStateType.EDIT)
                {
                    ClearBuAll();
                }
            }

            // 部門管理マスタなしならば、抑止
            if (Controller.Comp.BuManageMode != BuManageMode.NotManage)
            {
                // The department dialog exists only when departments are managed. Its list is
                // cleared and refilled with the departments filtered for the new management id.
                if (m_RefDialogBu != null)
                {
                    // 部門ダイアログ初期化
                    m_RefDialogBu.Items.Clear();
                    m_RefDialogBu.Items.AddRange(Controller.JournalMasters.GetFilteredBuExList(Controller.MgrId));
                }

                // 部門の初期値を設定（メモリーへ）
                Controller.InitialBu = Controller.JournalMasters.GetInitialBu(Controller.MgrId, false);
            }

        }

        /// <summary>
        /// 消費税区分総合検索ダイアログの全件表示チェックが変化した
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="args">イベント パラメータ</param>
        private void m_RefDialogTaxClass_ShowAllEntityCheckedChanged(object sender, ShowAllEntityCheckedChangedEventArgs args)
        {
            // The list is always cleared and refilled. Checked shows every tax class allowed for
            // the company, and unchecked narrows it by the current row's tax class code.
            m_RefDialogTax.Items.Clear();
            if (args.Checked)
            {
                // 全件表示
                m_RefDialogTax.Items.AddRange(ClTool.GetFilteredTaxClassList(Controller.TaxClassList, Controller.Comp));
            }
            else
            {
                // 絞込み表示
                BETaxClass kmk = null;
                // Any input cell other than DrTaxClassCode takes the credit side's tax class for
                // narrowing.
                if (this.Table.InputName == "DrTaxClassCode")
                {
                    kmk = Controller.JournalMasters.GetTaxClass(
                        m_BEReserve.DataList[this.Table.InputRow].DrTaxClassId);
                }
                else
                {
                    kmk = Controller.JournalMasters.GetTaxClass(
                        m_BEReserve.DataList[this.Table.InputRow].CrTaxClassId);
                }

                if (kmk != null)
                {
                    // If the row has no resolvable tax class, the unfiltered company list is used,
                    // the same one the checked case shows.
                    m_RefDialogTax.Items.AddRange(ClTool.GetFilteredTaxClassList(Controller.TaxClassList, kmk.Code, Controller.Comp));
                }
                else
                {
                    m_RefDialogTax.Items.AddRange(ClTool.GetFilteredTaxClassList(Controller.TaxClassList, Controller.Comp));
                }
            }

            // 検索ダイアログ側でリストを使いまわすために再度そのリストをダイアログに渡す
            // 検索ダイアログに渡しているリストが変更されたら、この処理が必要。
            this.m_RefDialogTax.UpdateListEntities();
        }

        /// <summary>
        /// 摘要総合検索ダイアログの全件表示チェックが変化した
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント パラメータ</param>
        private void m_RefDialogRem_ShowAllEntityCheckedChanged(
            object sender, ShowAllEntityCheckedChangedEventArgs e)
        {
            // Checked shows the whole remark list. Unchecked narrows it by the current input row's
            // accounts and sub-accounts, with the row cast to IDrCrKmkAndHojo.
            m_RefDialogRem.Items.Clear();
            if (e.Checked)
            {
                // 全件表示
                m_RefDialogRem.Items.AddRange(Controller.RemList);
            }
            else
            {
                // 絞込み表示
                m_RefDialogRem.Items.AddRange(Controller.JournalMasters.GetFilteredRemList(
                    (IDrCrKmkAndHojo)m_BEReserve.DataList[this.Table.InputRow]));
            }

            // 検索ダイアログ側でリストを使いまわすために再度そのリストをダイアログに渡す
            // 検索ダイアログに渡しているリストが変更されたら、この処理が必要。
            this.m_RefDialogRem.UpdateListEntities();
        }

        #endregion //（１）独自のイベント ハンドラ
    }
}
