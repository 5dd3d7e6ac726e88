/*
 * Handles the events of the slip-entry table and the journal registration worker. The events
 * covered are space-key shortcuts that clear or fill parts of a row, tooltip text, cell values
 * supplied on request, rules for leaving the input row and fixing a typed date, the F8 date
 * lookup, and resizing of the date column. DemandCellData reads each value from m_BEInputSlip and
 * turns stored ids into codes or names through Controller.JournalMasters, so values written by the
 * SetMaster* calls in the key handler appear when the table next asks for them.
 * Controller.DisplaySlipStyle and the company settings in Controller.XComp.Comp decide which
 * columns get text. Registration runs Controller.CreateToDB on a BackgroundWorker. The completion
 * handler then calls EndCreateToDB and ends the progress thread before it either closes the form
 * or refreshes the list table.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TORMETO.Controls;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClTools;
using TORMETO.BaseFramework;
using TORMETO.EBTool;

namespace TORMETO.Acc.Client.Journal.A260
{
    /// <summary>
    /// 伝票画面の管理クラスです。
    /// </summary>
    public partial class MainForm : JournalCommonClientBase
    {
        #region 画面イベント

        /// <summary>
        /// スペシャルキーが押下された時に発生します。
        /// </summary>
        /// <param name="sender">イベント発生元のオブジェクト</param>
        /// <param name="args">スペシャルキーイベント情報</param>
        private void Table_SpecialKeyDown(object sender, SpecialKeyEventArgs args)
        {
            // ボディセルでなければ、処理をしない
            if (args.ElementType != ViewElementType.BodyCell)
            {
                // Header and other non-body elements return without touching Handled, so the table
                // keeps its own key processing for them.
                return;
            }

            // スペースキーが押下された場合
            if (args.KeyData == Keys.Space)
            {
                // 管理部門コードの列で処理
                if (args.CellName == "MgrCode")
                {
                    // 管理部門を設定する
                    SetMasterMgr(args.Point.Y, null);

                    // 部門をクリアする
                    SetMasterBu(args.Point.Y, DrCrMode.Dr, null, false, false);
                    // The managing department is reset first, then the department is cleared on
                    // both the debit and the credit side of the same row, so no department is left
                    // on either side.
                    SetMasterBu(args.Point.Y, DrCrMode.Cr, null, false, false);
                }
                // 科目コードの列で処理
                else if (args.CellName == "DrKmkCode" || args.CellName == "CrKmkCode")
                {
                    // 借方科目コードの列で処理
                    if (args.CellName == "DrKmkCode")
                    {
                        // 借方科目のデータをクリアする
                        SetMasterKmk(args.Point.Y, DrCrMode.Dr, null, false);

                        // 補助、集計を含む補助科目のクリアと列制御を行う
                        SetMasterHojo(args.Point.Y, DrCrMode.Dr, null, false);
                        // Clearing runs from the account down to the values that hang on it:
                        // sub-account (Hojo), then the Sho item, then department and tax class,
                        // all on the debit side. Focus then jumps to the credit account cell.
                        SetMasterSho(args.Point.Y, DrCrMode.Dr, null);

                        // 部門をクリアする
                        SetMasterBu(args.Point.Y, DrCrMode.Dr, null, false, false);

                        // 課税区分をクリアし、列制御を行う
                        SetMasterTaxClass(args.Point.Y, DrCrMode.Dr, null);

                        // 移動先列にフォーカスする
                        SetCellFocus(args.Point.Y, "CrKmkCode");
                    }
                    else
                    {
                        // 貸方科目の行で処理
                        SetMasterKmk(args.Point.Y, DrCrMode.Cr, null, false);

                        // 補助、集計を含む補助科目のクリアと列制御を行う
                        SetMasterHojo(args.Point.Y, DrCrMode.Cr, null, false);
                        // Same sequence as the debit branch for the credit side, except that focus
                        // moves on to the Money cell after clearing.
                        SetMasterSho(args.Point.Y, DrCrMode.Cr, null);

                        // 部門をクリアする
                        SetMasterBu(args.Point.Y, DrCrMode.Cr, null, false, false);

                        // 課税区分をクリアし、列制御を行う
                        SetMasterTaxClass(args.Point.Y, DrCrMode.Cr, null);

                        // 移動先列にフォーカスする
                        SetCellFocus(args.Point.Y, "Money");
                    }
                }
                // 部門コードの列で処理
                else if (args.CellName == "DrBuCode" || args.CellName == "CrBuCode")
                {
                    // 伝票入力列の部門コードで、コードのすべてが選択されている場合
                    if ((args.TextSelectionStart == 0 && args.TextSelectionLength == 0)
                        || (args.TextSelectionLength == this.Controller.XComp.Comp.BuCodeLength))
                    {
                        // 借方／貸方の違いを取得
                        DrCrMode drcrMode = args.CellName == "DrBuCode" ? DrCrMode.Dr : DrCrMode.Cr;

                        // 設定する部門
                        BEBu be_bu = null;

                        // コピーマッチングが選択されている場合は
                        if (this.Controller.RefAndInputSetting.IsMatchBuCopy)
                        {
                            // コピーマッチング用に反対側の部門を求める
                            be_bu
                                = this.Controller.JournalMasters.GetBu(GetBuId(drcrMode == DrCrMode.Dr ? DrCrMode.Cr : DrCrMode.Dr), true);
                        }

                        // 上記で取得していない場合
                        if (be_bu == null)
                        {
                            // 科目の初期部門を求める
                            be_bu
                                = this.Controller.JournalMasters.GetBu(
                                    this.Controller.GetInitialBuId(GetKmkId(drcrMode)), true);
                        }

                        // 部門を設定する
                        SetMasterBu(args.Point.Y, drcrMode, be_bu, true, true);

                        // カレントセルを移動する
                        MoveFocusNextCell(args.Point.Y, args.CellName);
                    }
                    else
                    {
                        // The fill branch above runs only when nothing is selected with the caret
                        // at position 0, or when the selection length equals BuCodeLength (e.g.
                        // all 3 characters of a 3-character code). When copy matching is on, it
                        // first tries the opposite side's department and falls back to the
                        // account's initial department if that lookup gives null. Any other
                        // selection returns here with Handled unset, leaving the key to the table.
                        return;
                    }
                }
                // 金額列の場合
                else if (args.CellName == "Money")
                {
                    // 金額をクリア
                    SetMoney(args.Point.Y, 0);

                    // 課税金額の再計算
                    CalcTax(args.Point.Y, DrCrMode.Dr);
                    // CalcTax works on one side at a time, so after the amount is set to zero it
                    // is called for both debit and credit.
                    CalcTax(args.Point.Y, DrCrMode.Cr);

                    // カレントセルを移動する
                    MoveFocusNextCell(args.Point.Y, args.CellName);
                }
                // 摘要、辞書、特殊摘要
                else if (args.CellName == "RemCode")
                {
                    // 摘要、辞書をクリアする
                    SetMasterRem(args.Point.Y, string.Empty);
                }
                else
                {
                    // Space in any other column returns without setting Handled. Every branch
                    // above that did not return falls through to mark the key as handled.
                    return;
                }

                // 処理をしたので、以降の処理を行わないようにイベントに通知する
                args.Handled = true;
            }
        }

        /// <summary>
        /// ツールチップが表示される時に発生します。
        /// </summary>
        /// <param name="sender">イベント発生元のオブジェクト</param>
        /// <param name="e">ツールチップイベント情報</param>
        private void TableInput_PopupTipHelp(object sender, TipHelpEventArgs e)
        {
            // 行ヘッダに表示するツールチップを設定する
            if (e.CellName == "Label")
            {
                // ポップアップするテキストを設定する
                e.TipText = m_BEInputSlip.DataList[e.Point.Y].LabelString;

                // 空の時はツールチップを抑制する
                if (string.IsNullOrEmpty(e.TipText))
                {
                    // A row header with no label text cancels the tooltip at once, and none of the
                    // style-specific checks below run.
                    e.Cancel = true;
                    return;
                }
            }

            // 伝票入力が通常モードの場合
            if (this.Controller.DisplaySlipStyle == DisplaySlipStyle.Normal)
            {
                // 管理部門コードの列の場合
                if (e.CellName == "MgrCode")
                {
                    // Reads the slip header's MgrId, so every row shows the same
                    // managing-department name. If the lookup returns null, TipText keeps whatever
                    // it already held.
                    BEMgr be_mgr = this.Controller.JournalMasters.GetMgr(m_BEInputSlip.Header.MgrId, false);

                    // ポップアップするテキストを設定する
                    if (be_mgr != null)
                    {
                        e.TipText = be_mgr.Name;
                    }
                }
                else if (e.CellName == "DrTaxClassCode")
                {
                    // The tax class text is built by JournalCommonTools from the row's debit tax
                    // class id and the controller's TaxClassList.
                    e.TipText = JournalCommonTools.GetTaxClassPopupText(
                        m_BEInputSlip.DataList[e.Point.Y].DrTaxClassId, this.Controller.TaxClassList);
                }
                else if (e.CellName == "CrTaxClassCode")
                {
                    // Credit counterpart, using the row's CrTaxClassId.
                    e.TipText = JournalCommonTools.GetTaxClassPopupText(
                        m_BEInputSlip.DataList[e.Point.Y].CrTaxClassId, this.Controller.TaxClassList);
                }

                // 部門を管理している場合
                if (this.Controller.XComp.Comp.BuManageMode != BuManageMode.NotManage)
                {
                    // 借方部門コードの列の場合
                    if (e.CellName == "DrBuCode")
                    {
                        // ポップアップするテキストを設定する
                        e.TipText = JournalCommonTools.GetBuPopupText(m_BEInputSlip.DataList[e.Point.Y].DrBuId,
                            m_BEInputSlip.DataList[e.Point.Y].DrKmkId, this.Controller.XComp.Comp, this.Controller.JournalMasters);
                    }
                        // 貸方部門コードの列の場合
                    else if (e.CellName == "CrBuCode")
                    {
                        // ポップアップするテキストを設定する
                        e.TipText = JournalCommonTools.GetBuPopupText(m_BEInputSlip.DataList[e.Point.Y].CrBuId,
                            m_BEInputSlip.DataList[e.Point.Y].CrKmkId, this.Controller.XComp.Comp, this.Controller.JournalMasters);
                    }
                }

                // 空の時はツールチップを抑制する
                if (string.IsNullOrEmpty(e.TipText))
                {
                    // In Normal style, any cell whose TipText is still null or empty, including
                    // cells no branch above filled, has its tooltip cancelled here.
                    e.Cancel = true;
                    return;
                }
            }
                // 伝票入力が伝票入力モードの場合
            else if (this.Controller.DisplaySlipStyle == DisplaySlipStyle.SlipInput && e.CellName == "MgrName")
            {
                // SlipInput style only handles MgrName, and no empty check follows. When the
                // lookup returns null, this handler does not cancel the tooltip.
                BEMgr be_mgr = this.Controller.JournalMasters.GetMgr(m_BEInputSlip.Header.MgrId, false);

                // ポップアップするテキストを設定する
                if (be_mgr != null)
                {
                    e.TipText = be_mgr.Name;
                }
            }
        }

        /// <summary>
        /// テーブルセルデータを要求される時に発生します。
        /// </summary>
        /// <param name="sender">イベント発生元のオブジェクト</param>
        /// <param name="args">セル要求イベント情報</param>
        private void TableInput_DemandCellData(object sender, DemandCellEventArgs args)
        {
            // 表示値を初期化する
            args.NewValue = string.Empty;

            // 仕訳が一件もない場合は処理をしない
            if (m_BEInputSlip.DataList.Count < 1)
            {
                // With no journal lines nothing is looked up, and every cell shows the empty
                // string set above. This also keeps the DataList[0] reads further down within
                // range.
                return;
            }

            // Each cell name maps to one source: a header field, the controller's current MgrId,
            // or a field of the row at RowIndex whose id is resolved to a code or name through
            // JournalMasters. A null lookup result becomes an empty string.
            if (args.Name == "MgrCode")
            {
                // 処理中の管理部門のコードを設定する
                var be_mgr = this.Controller.JournalMasters.GetMgr(this.Controller.MgrId, false);
                // MgrCode and MgrName use Controller.MgrId, not the slip header's MgrId that the
                // tooltip handler reads.
                args.NewValue = be_mgr == null ? string.Empty : be_mgr.Code;
            }
            else if (args.Name == "MgrName")
            {
                // 処理中の管理部門の名称を設定する
                var be_mgr = this.Controller.JournalMasters.GetMgr(this.Controller.MgrId, false);
                args.NewValue = be_mgr == null ? string.Empty : be_mgr.Name;
            }
            else if (args.Name == "Date")
            {
                // 伝票の日付を設定する
                var slipDate = m_BEInputSlip.Header.Date;

                if (slipDate != IntDate.Empty)
                {
                    // A date equal to IntDate.Empty counts as unset and leaves the cell blank.
                    args.NewValue = slipDate;
                }
            }
            else if (args.Name == "JournalNum")
            {
                // 指定番号
                var designatedNumber = m_BEInputSlip.Header.Number;

                // 伝票番号の採番方法が指定の時
                if (this.Controller.XComp.Comp.JournalNumberMode == JournalNumberMode.Manually
                    && designatedNumber != 0)
                {
                    // 指定番号を表示する
                    args.NewValue = m_BEInputSlip.Header.Number;
                }
                // 自動採番モードの場合
                else if (this.Controller.AutoNumberMode)
                {
                    // Manual numbering is used only when the number is nonzero. A zero number in
                    // manual mode, or any number in another mode, shows the literal "自動" when
                    // AutoNumberMode is on, and a blank otherwise.
                    args.NewValue = "自動";
                }
            }
            else if (args.Name == "DrKmkCode")
            {
                // 借方科目コードを設定する
                var be_kmk = this.Controller.JournalMasters.GetKmk(m_BEInputSlip.DataList[args.RowIndex].DrKmkId, false);
                // Account lookups pass false as GetKmk's second argument, and an account that is
                // not found shows a blank code.
                args.NewValue = be_kmk == null ? string.Empty : be_kmk.Code;
            }
            else if (args.Name == "CrKmkCode")
            {
                // 貸方科目コードを設定する
                var be_kmk = this.Controller.JournalMasters.GetKmk(m_BEInputSlip.DataList[args.RowIndex].CrKmkId, false);
                args.NewValue = be_kmk == null ? string.Empty : be_kmk.Code;
            }
            else if (args.Name == "DrKmkText")
            {
                // 借方科目名称を設定する
                var be_kmk = this.Controller.JournalMasters.GetKmk(m_BEInputSlip.DataList[args.RowIndex].DrKmkId, false);
                args.NewValue = be_kmk == null ? string.Empty : be_kmk.Name;
            }
            else if (args.Name == "CrKmkText")
            {
                // 貸方科目名称を設定する
                var be_kmk = this.Controller.JournalMasters.GetKmk(m_BEInputSlip.DataList[args.RowIndex].CrKmkId, false);
                args.NewValue = be_kmk == null ? string.Empty : be_kmk.Name;
            }
            else if (args.Name == "DrHojoCode")
            {
                BEHojo be_hojo = this.Controller.JournalMasters.GetHojo(m_BEInputSlip.DataList[args.RowIndex].DrHojoId);
                // DrHojoCode and DrCyuCode read the same DrHojoId, and HojoType decides which of
                // the two shows the code. For example, a Cyu-typed entry leaves DrHojoCode blank
                // and fills DrCyuCode.
                args.NewValue = be_hojo != null && be_hojo.HojoType == HojoType.Hojo ? be_hojo.Code : string.Empty;
            }
            else if (args.Name == "CrHojoCode")
            {
                // 貸方補助科目のコードを設定する
                var be_hojo = this.Controller.JournalMasters.GetHojo(m_BEInputSlip.DataList[args.RowIndex].CrHojoId);
                args.NewValue = be_hojo != null && be_hojo.HojoType == HojoType.Hojo ? be_hojo.Code : string.Empty;
            }
            else if (args.Name == "DrCyuCode")
            {
                // 補助科目のデータを設定する
                var be_hojo = this.Controller.JournalMasters.GetHojo(m_BEInputSlip.DataList[args.RowIndex].DrHojoId);
                // Counterpart of the Hojo filter: only a Cyu-typed entry fills this cell.
                args.NewValue = be_hojo != null && be_hojo.HojoType == HojoType.Cyu ? be_hojo.Code : string.Empty;
            }
            else if (args.Name == "CrCyuCode")
            {
                // 補助科目のデータを設定する
                var be_hojo = this.Controller.JournalMasters.GetHojo(m_BEInputSlip.DataList[args.RowIndex].CrHojoId);
                args.NewValue = be_hojo != null && be_hojo.HojoType == HojoType.Cyu ? be_hojo.Code : string.Empty;
            }
            else if (args.Name == "DrHojoText")
            {
                // 借方補助科目の名称を設定する
                BEHojo be_hojo = this.Controller.JournalMasters.GetHojo(m_BEInputSlip.DataList[args.RowIndex].DrHojoId);
                // The name column does not check HojoType, so it shows the name for both Hojo and
                // Cyu entries.
                args.NewValue = be_hojo != null ? be_hojo.Name : string.Empty;
            }
            else if (args.Name == "CrHojoText")
            {
                // 貸方補助科目の名称を設定する
                BEHojo be_hojo = this.Controller.JournalMasters.GetHojo(m_BEInputSlip.DataList[args.RowIndex].CrHojoId);
                args.NewValue = be_hojo != null ? be_hojo.Name : string.Empty;
            }
            else if (args.Name == "DrShoCode")
            {
                // 借方科目が諸口の場合
                BEHojo be_hojo = this.Controller.JournalMasters.GetHojo(m_BEInputSlip.DataList[args.RowIndex].DrShoId);
                // Sho cells resolve DrShoId or CrShoId through the same GetHojo call used for
                // sub-accounts, and show the code or name with no type filter.
                args.NewValue = be_hojo != null ? be_hojo.Code : string.Empty;
            }
            else if (args.Name == "CrShoCode")
            {
                // 貸方科目が諸口の場合
                BEHojo be_hojo = this.Controller.JournalMasters.GetHojo(m_BEInputSlip.DataList[args.RowIndex].CrShoId);
                args.NewValue = be_hojo != null ? be_hojo.Code : string.Empty;
            }
            else if (args.Name == "DrShoText")
            {
                // 借方科目が諸口の場合
                BEHojo be_hojo = this.Controller.JournalMasters.GetHojo(m_BEInputSlip.DataList[args.RowIndex].DrShoId);
                args.NewValue = be_hojo != null ? be_hojo.Name : string.Empty;
            }
            else if (args.Name == "CrShoText")
            {
                // 貸方科目が諸口の場合
                BEHojo be_hojo = this.Controller.JournalMasters.GetHojo(m_BEInputSlip.DataList[args.RowIndex].CrShoId);
                args.NewValue = be_hojo != null ? be_hojo.Name : string.Empty;
            }
            else if (args.Name == "DrTaxClassCode" && this.Controller.DisplaySlipStyle == DisplaySlipStyle.Normal)
            {
                // Tax class code columns are filled only in Normal style. In any other style the
                // condition fails, no later branch matches the name, and the final else leaves the
                // cell blank.
                BETaxClass be_tax_class = this.Controller.JournalMasters.GetTaxClass(m_BEInputSlip.DataList[args.RowIndex].DrTaxClassId);
                args.NewValue = be_tax_class == null ? string.Empty : be_tax_class.Code;
            }
            else if (args.Name == "CrTaxClassCode" && this.Controller.DisplaySlipStyle == DisplaySlipStyle.Normal)
            {
                BETaxClass be_tax_class = this.Controller.JournalMasters.GetTaxClass(m_BEInputSlip.DataList[args.RowIndex].CrTaxClassId);
                args.NewValue = be_tax_class == null ? string.Empty : be_tax_class.Code;
            }
            else if (args.Name == "DrTaxClassName" && this.Controller.DisplaySlipStyle == DisplaySlipStyle.SlipInput)
            {
                // The name columns are the SlipInput counterpart. In Normal style they reach the
                // final else and stay blank.
                BETaxClass be_tax_class = this.Controller.JournalMasters.GetTaxClass(m_BEInputSlip.DataList[args.RowIndex].DrTaxClassId);
                args.NewValue = be_tax_class == null ? string.Empty : be_tax_class.Name;
            }
            else if (args.Name == "CrTaxClassName" && this.Controller.DisplaySlipStyle == DisplaySlipStyle.SlipInput)
            {
                BETaxClass be_tax_class = this.Controller.JournalMasters.GetTaxClass(m_BEInputSlip.DataList[args.RowIndex].CrTaxClassId);
                args.NewValue = be_tax_class == null ? string.Empty : be_tax_class.Name;
            }
            else if (args.Name == "DrBuCode")
            {
                // 部門が使用できない科目の場合
                if (!JournalCommonTools.GetBuEnabled(this.Controller.JournalMasters.GetKmk(m_BEInputSlip.DataList[args.RowIndex].DrKmkId, false), this.Controller.XComp.Comp))
                {
                    // JournalCommonTools.GetBuEnabled decides from the row's debit account and the
                    // company settings whether a department applies. If it does not, the cell
                    // stays blank even when DrBuId holds a value.
                    return;
                }

                BEBu be_bu = this.Controller.JournalMasters.GetBu(m_BEInputSlip.DataList[args.RowIndex].DrBuId, false);
                args.NewValue = be_bu == null ? string.Empty : be_bu.Code;
            }
            else if (args.Name == "CrBuCode")
            {
                // 部門が使用できない科目の場合
                if (!JournalCommonTools.GetBuEnabled(this.Controller.JournalMasters.GetKmk(m_BEInputSlip.DataList[args.RowIndex].CrKmkId, false), this.Controller.XComp.Comp))
                {
                    // Same check, made against the row's credit account.
                    return;
                }

                BEBu be_bu = this.Controller.JournalMasters.GetBu(m_BEInputSlip.DataList[args.RowIndex].CrBuId, false);
                args.NewValue = be_bu == null ? string.Empty : be_bu.Code;
            }
            else if (this.Controller.DisplaySlipStyle == DisplaySlipStyle.SlipInput && args.Name == "DrBuText")
            {
                // 部門が使用できない科目の場合
                if (!JournalCommonTools.GetBuEnabled(this.Controller.JournalMasters.GetKmk(m_BEInputSlip.DataList[args.RowIndex].DrKmkId, false), this.Controller.XComp.Comp))
                {
                    // Department names are filled only in SlipInput style and pass the same
                    // account check. In Normal style they fall to the final else.
                    return;
                }

                BEBu be_bu = this.Controller.JournalMasters.GetBu(m_BEInputSlip.DataList[args.RowIndex].DrBuId, false);
                args.NewValue = be_bu == null ? string.Empty : be_bu.Name;
            }
            else if (this.Controller.DisplaySlipStyle == DisplaySlipStyle.SlipInput && args.Name == "CrBuText")
            {
                // 部門が使用できない科目の場合
                if (!JournalCommonTools.GetBuEnabled(this.Controller.JournalMasters.GetKmk(m_BEInputSlip.DataList[args.RowIndex].CrKmkId, false), this.Controller.XComp.Comp))
                {
                    return;
                }

                BEBu be_bu = this.Controller.JournalMasters.GetBu(m_BEInputSlip.DataList[args.RowIndex].CrBuId, false);
                args.NewValue = be_bu == null ? string.Empty : be_bu.Name;
            }
            else if (args.Name == "Money")
            {
                // Money and the cells after it read DataList[0], the first journal line. A DrMoney
                // of zero is shown as a blank, not as 0.
                if (m_BEInputSlip.DataList[0].DrMoney != 0)
                {
                    args.NewValue = m_BEInputSlip.DataList[0].DrMoney;
                }
            }
            else if (args.Name == "TaxMoney")
            {
                // The displayed tax is the side with the larger absolute value. For example, Dr
                // -120 and Cr 80 gives -120, and a tie such as 50 and 50 takes the credit value.
                decimal decTaxMoney
                    = Math.Abs(m_BEInputSlip.DataList[0].DrTaxMoney) > Math.Abs(m_BEInputSlip.DataList[0].CrTaxMoney)
                    ? m_BEInputSlip.DataList[0].DrTaxMoney : m_BEInputSlip.DataList[0].CrTaxMoney;

                // 税額が0の時は表示しない
                if (decTaxMoney != 0)
                {
                    args.NewValue = decTaxMoney;
                }
            }
            else if (args.Name == "TaxCalcMode")
            {
                decimal decTaxMoney
                    = Math.Abs(m_BEInputSlip.DataList[0].DrTaxMoney) > Math.Abs(m_BEInputSlip.DataList[0].CrTaxMoney)
                    ? m_BEInputSlip.DataList[0].DrTaxMoney : m_BEInputSlip.DataList[0].CrTaxMoney;
                // The mode is taken from the same side as the tax amount, by the same comparison,
                // so the marker always belongs to the displayed tax.
                TaxCalcMode taxCalcMode
                    = Math.Abs(m_BEInputSlip.DataList[0].DrTaxMoney) > Math.Abs(m_BEInputSlip.DataList[0].CrTaxMoney)
                    ? m_BEInputSlip.DataList[0].DrTaxCalcMode : m_BEInputSlip.DataList[0].CrTaxCalcMode;

                // No marker is shown when the chosen tax is zero.
                if (decTaxMoney != 0)
                {
                    // Include shows "(" and Exclude shows ">". Any other mode leaves the cell
                    // blank.
                    if (taxCalcMode == TaxCalcMode.Include)
                    {
                        args.NewValue = "(";
                    }
                    else if (taxCalcMode == TaxCalcMode.Exclude)
                    {
                        args.NewValue = ">";
                    }
                }
            }
            else if (args.Name == "Label")
            {
                // ラベル状態の初期化
                if (m_BEInputSlip.DataList[0].LabelId == 0)
                {
                    // ラベルが付いていない場合は-1を設定する
                    args.NewValue = -1;
                }
                else
                {
                    // A nonzero LabelId is shifted down by one (1 becomes 0, 3 becomes 2), while
                    // 0, meaning no label, becomes -1.
                    args.NewValue = m_BEInputSlip.DataList[0].LabelId - 1;
                }
            }
            else if (args.Name == "InTranName")
            {
                // The in-transaction type is shown as the image index that
                // JournalCommonTools.GetInTranImageIndex returns.
                args.NewValue = JournalCommonTools.GetInTranImageIndex(m_BEInputSlip.DataList[0].InTranType);
            }
            else if (args.Name == "RemText")
            {
                args.NewValue = m_BEInputSlip.DataList[0].Summary;
            }
            else if (args.Name == "Number1")
            {
                // Number1 and Number2 are passed through as stored, with no blanking for zero.
                args.NewValue = m_BEInputSlip.DataList[0].Number1;
            }
            else if (args.Name == "Number2")
            {
                args.NewValue = m_BEInputSlip.DataList[0].Number2;
            }
            else
            {
                // Unknown names, and style-restricted names asked for in the other style, end here
                // as blanks.
                args.NewValue = string.Empty;
            }
        }

        /// <summary>
        /// 入力選択セルに対し、入力行から離れる前に発生します。
        /// </summary>
        /// <param name="sender">ビデオテーブル</param>
        /// <param name="args">入力行イベント情報</param>
        private void TableInput_LeaveInputRow(object sender, TORMETO.Controls.InputRowEventArgs args)
        {
            // 日付セルから日付セルへ移動する場合はキャンセルにする
            if (TableInput.InputName == "Date" && m_NextCellName == "Date")
            {
                // A move from the Date input cell to a cell that m_NextCellName names as Date is
                // cancelled, so focus stays in the current date input.
                args.Cancel = true;
                return;
            }

            // 上下キーで遷移しようとした時はキャンセルにする
            if (args.KeyData == Keys.Up || args.KeyData == Keys.Down)
            {
                // Up and Down keys can never leave the input row. Only other keys or moves pass
                // this handler.
                args.Cancel = true;
                return;
            }
        }

        /// <summary>
        /// 日付編集セルに対し、入力が完了した際に発生します。
        /// </summary>
        /// <param name="sender">ビデオテーブル</param>
        /// <param name="e">入力日情報イベント</param>
        private void TableInput_FixInputDateCell(object sender, DateCellFixInputDateEventArgs e)
        {
            // 年、月、日から、日付を求める
            IntDate date;
            // The typed day is capped at the month's length before the date is built, because
            // DateTime throws for a day past the month's end. For example, month 4 with day 31
            // gives day 30.
            int daysInMonth = IntDate.DaysInMonth(e.Year, e.Month);

            if (daysInMonth < e.Day)
            {
                date = new IntDate(new DateTime(e.Year, e.Month, daysInMonth));
            }
            else
            {
                date = new IntDate(new DateTime(e.Year, e.Month, e.Day));
            }

            // The capped date goes to ClTool.AdjustDate together with the company's StartDate and
            // EndDate, and that result becomes the fixed date for the cell.
            e.FixedDate = ClTool.AdjustDate(
                this.Controller.XComp.Comp.StartDate, this.Controller.XComp.Comp.EndDate, date);
        }

        /// <summary>
        /// F8キー押下で、参照ダイアログを使って日付を入力する
        /// </summary>
        /// <param name="sender">呼び出し元</param>
        /// <param name="args">日付セルイベントの引数</param>
        private void TableInput_ClickF8Key(object sender, TORMETO.Controls.CellEventArgs args)
        {
            if (args.CellName == "Date")
            {
                // Only F8 on the Date cell opens ShowAutoRefDialog for that row. F8 on any other
                // cell does nothing here.
                ShowAutoRefDialog(args.Point.Y, true);
            }
        }

        /// <summary>
        /// 列ヘッダが列サイズ変更された時に発生します。
        /// </summary>
        /// <param name="sender">ビデオテーブル</param>
        /// <param name="e">列サイズ変更イベント情報</param>
        private void TableInput_ColumnUserResized(object sender, ColumnUserResizedEventArgs e)
        {
            // 変更後の日付列の幅
            var dateWidth = TableInput.HeadColumns["Date"].TextWidth + e.IncreasedWidth;

            // 日付列の最小幅
            float dateMinWidth = 19f;

            // The new width is the current TextWidth plus IncreasedWidth. Below 19 it is held at
            // 19: for example, width 25 with an increase of -10 gives 15, so the increase becomes
            // -6 and the width 19.
            if (dateWidth < dateMinWidth)
            {
                // Writing the adjusted increase back to the event args keeps it in step with the
                // width applied below.
                e.IncreasedWidth = dateMinWidth - TableInput.HeadColumns["Date"].TextWidth;
                dateWidth = dateMinWidth;
            }

            // 日付列の幅を拡大する
            TableView.BodyColumns["Date"].TextWidth = dateWidth;

            // 日付列の幅をコントローラに保持する
            this.Controller.DateColumnWidth = dateWidth;

            // 管理部門名称の幅を計算する(日付の幅が47を超える場合は42に固定される)
            float mgrNameWidth = dateWidth <= 47
                ? dateWidth - 3 - 2
                : 42;

            // 管理部門名称の幅を設定する
            TableInput.BodyColumns["Date"].Cells["MgrName"].TextWidth = mgrNameWidth;
            // The managing-department name width is dateWidth - 5 up to a date width of 47 (30
            // gives 25, 47 gives 42), then stays at 42, so the two formulas meet at 47. The same
            // width is applied in both the input table and the list table.
            TableView.BodyColumns["Date"].Cells["MgrName"].TextWidth = mgrNameWidth;
        }
        #endregion

        #region スレッド

        /// <summary>
        /// [仕訳登録処理スレッド]
        /// 仕訳登録スレッドの実行処理です。
        /// </summary>
        /// <param name="sender">このメソッドの呼び出し元</param>
        /// <param name="e">イベント引数</param>
        private void BackgroundWorkerRegistJournal_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Runs on the worker thread. CreateToDB's return value reaches RunWorkerCompleted
            // through e.Result.
            e.Result = this.Controller.CreateToDB();
        }

        /// <summary>
        /// [仕訳登録処理スレッド]
        /// 仕訳登録スレッドの終了時処理です
        /// </summary>
        /// <param name="sender">このメソッドの呼び出し元</param>
        /// <param name="e">バックグランドワーカー完了イベント情報</param>
        private void BackgroundWorkerRegistJournal_RunWorkerCompleted(object sender,
            System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // 一括作成で例外が発生した場合は画面を閉じる
            if (this.Controller.BatchCreateException != null)
            {
                // A batch-creation exception closes the form at once, skipping EndCreateToDB, the
                // progress-thread shutdown and the list refresh below.
                Close();
                return;
            }

            // 入力結果情報リストを取得する
            var be_inputSlipResultList = e.Result as BEInputSlipResultList;

            // 入力結果情報の確認画面呼び出し
            var done = this.Controller.EndCreateToDB(be_inputSlipResultList);

            // 進ちょく状況画面要求スレッドを終了させる
            EndJournalCreateThread();

            // 成功している場合は、画面を閉じる
            if (done)
            {
                // A true result from EndCreateToDB sets IsForceClose and then closes the form. A
                // false result keeps the form open for the refresh steps below.
                IsForceClose = true;
                Close();
                return;
            }

            // 一覧テーブルを更新する
            RefreshViewTable(false);

            // 一覧テーブルにフォーカスする
            TableView.Focus();

            // データが一件以上ある場合は先頭を選択する
            if (CashInputSlipList.Count > 0)
            {
                // The first row is selected only when CashInputSlipList has entries, so an empty
                // list is never indexed.
                SetSelectViewData(0);
            }
        }
        #endregion
    }
}
