/*
 * Computes consumption tax for the debit and credit sides of each slip row and drives cell focus,
 * control enabling and the account reference dialogs of the journal entry form. CalcTax reads a
 * row side from m_BEInputSlip.DataList and resolves its tax class, account and rounding type,
 * where rounding falls back from sho to hojo to kmk to company. It then writes the tax through
 * SetTaxMoney, keeps it as the TaxOrgMoney figure and ends with CalcMoney so totals follow every
 * change. The reference dialog methods share one RefDialogEx instance; each one reconfigures its
 * type, filter and preselected item before showing it. Most helpers read and write the same row
 * list through the GetKmkId, GetHojoId and GetShoId accessors.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.UIParts.CodeSet;
using TORMETO.Acc.UIParts.Date;
using TORMETO.Acc.UIParts.Dialogs;
using TORMETO.BaseFramework;
using TORMETO.BusinessEntity;
using TORMETO.Controls;
using TORMETO.EDocIntegration;

namespace TORMETO.Acc.Client.Journal.A210
{
    /// <summary>
    /// 振替伝票入力のクラスです。
    /// </summary>
    public partial class MainForm : JournalCommonClientBase
    {
        /// <summary>
        /// Recomputes tax for one side of one row. TaxOrgMoney is cleared first, so every early
        /// exit below leaves it at 0. A missing tax class, a missing account or a consumption-tax
        /// account forces tax 0 with NoTax. Otherwise tax is computed only when the account id, the
        /// amount and the mode all allow it, and 0 is kept otherwise. CalcMoney runs on every path
        /// that gets past the row check, so the slip totals always follow.
        /// </summary>
        private void CalcTax(int row, DrCrMode drCr, bool forTaxIncludedMoney)
        {
            // Zero defaults mean a zero amount or skipped calculation writes tax 0 rather than a
            // stale value.
            decimal kingaku = 0;
            decimal tax = 0;
            int kmkId = 0;
            BETaxClass taxClass = null;
            TaxCalcMode taxCalcMode = TaxCalcMode.None;
            TaxRoundType taxRoundType = TaxRoundType.None;

            // 指定された行インデックスが無効な場合は何もしない
            if (row < 0) 
                return;

            // 伝票データの初期化
            if (drCr == DrCrMode.Dr)
                m_BEInputSlip.DataList[row].DrTaxOrgMoney = 0;
            else
                m_BEInputSlip.DataList[row].CrTaxOrgMoney = 0;

            // 処理対象データ情報
            if (drCr == DrCrMode.Dr)
            {
                // 処理対象：借方
                kmkId = this.m_BEInputSlip.DataList[row].DrKmkId;
                kingaku = this.m_BEInputSlip.DataList[row].DrMoney;
                // A null result means the row side has no usable tax class, so no tax can be
                // computed.
                taxClass = this.Controller.JournalMasters.GetTaxClass(m_BEInputSlip.DataList[row].DrTaxClassId);
                if (taxClass == null)
                {
                    // The NoTax mode passed here replaces the row's own mode, not only the amount.
                    SetTaxMoney(row, drCr, 0, TaxCalcMode.NoTax);
                    CalcMoney();
                    return;
                }
                taxCalcMode = this.m_BEInputSlip.DataList[row].DrTaxCalcMode;
                // The account itself is needed both for the consumption-tax check and for
                // resolving the rounding type.
                BEKmk kmk = this.Controller.JournalMasters.GetKmk(kmkId, false);
                // A consumption-tax account is itself the tax, so it never gets tax computed on
                // top of it.
                if (kmk == null || JournalCommonTools.IsConsumptionTaxKmk(kmk))
                {
                    SetTaxMoney(row, drCr, 0, TaxCalcMode.NoTax);
                    CalcMoney();
                    return;
                }
                // Rounding is resolved only once the tax class and account checks have passed.
                taxRoundType = this.GetTaxRoundType(row, drCr, kmk);
            }
            else if (drCr == DrCrMode.Cr)
            {
                // 処理対象：貸方
                kmkId = this.m_BEInputSlip.DataList[row].CrKmkId;
                kingaku = this.m_BEInputSlip.DataList[row].CrMoney;
                // Credit side mirrors the debit branch above, reading the Cr fields instead.
                taxClass = this.Controller.JournalMasters.GetTaxClass(m_BEInputSlip.DataList[row].CrTaxClassId);
                if (taxClass == null)
                {
                    SetTaxMoney(row, drCr, 0, TaxCalcMode.NoTax);
                    CalcMoney();
                    return;
                }
                taxCalcMode = this.m_BEInputSlip.DataList[row].CrTaxCalcMode;
                BEKmk kmk = this.Controller.JournalMasters.GetKmk(kmkId, false);
                if (kmk == null || JournalCommonTools.IsConsumptionTaxKmk(kmk))
                {
                    SetTaxMoney(row, drCr, 0, TaxCalcMode.NoTax);
                    CalcMoney();
                    return;
                }
                taxRoundType = this.GetTaxRoundType(row, drCr, kmk);
            }
            else
                return;

            // 消費税計算
            if ((kmkId != 0) && (kingaku != 0) && (taxCalcMode != TaxCalcMode.NoTax))
            {
                // For a line whose amount field holds the tax-excluded amount, a tax-included amount
                // is split: tax is computed as if the amount were gross and the base becomes kingaku
                // minus tax. A 内税 line keeps its amount, with its tax inside.
                if (forTaxIncludedMoney && taxCalcMode == TaxCalcMode.TaxExcludedFieldInput)
                {
                    // 本体金額
                    tax = JournalCommonTools.CalcTaxMoney(kingaku, taxClass, TaxCalcMode.TaxInclude, taxRoundType, this.Controller.Comp);
                    // The amount cell is overwritten with the base. For example, a kingaku of 1100
                    // whose included tax comes back as 100 leaves 1000 in the amount and 100 as
                    // tax.
                    this.SetMoney(row, drCr, kingaku - tax);
                }
                else
                {
                    // 消費税金額
                    tax = JournalCommonTools.CalcTaxMoney(kingaku, taxClass, taxCalcMode, taxRoundType, this.Controller.Comp);
                }
            }

            // Tax is 0 here whenever the calculation was skipped. The row's own mode is kept,
            // unlike the early exits, which force NoTax.
            SetTaxMoney(row, drCr, tax, taxCalcMode);

            // 計算した消費税金額を保持
            if (drCr == DrCrMode.Dr)
                m_BEInputSlip.DataList[row].DrTaxOrgMoney = tax;
            else
                m_BEInputSlip.DataList[row].CrTaxOrgMoney = tax;

            // Totals are recomputed after the tax fields are final so the balance reflects this
            // row.
            CalcMoney();
        }

        /// <summary>
        /// 科目・補助・小補助から税端数処理区分を取得します。
        /// </summary>
        private TaxRoundType GetTaxRoundType(int row, DrCrMode drCr, BEKmk kmk)
        {
            // Without an account there is nothing to inherit from, so the company setting is used
            // directly.
            if (kmk == null)
            {
                // 会社の情報を使用する
                return this.Controller.XComp.Comp.TaxRoundMode;
            }

            // An account with no hojo and no cyu below it can only take its rounding from itself,
            // or from the company.
            if ((kmk.HojoCount == 0) && (kmk.CyuCount == 0))
            {
                return GetTaxRoundTypeKmk(kmk);
            }

            // 補助
            BEHojo hojo = this.Controller.JournalMasters.GetHojo(GetHojoId(row, drCr));
            // The row's hojo id may point at nothing, for example when it is 0, so the account
            // level is used instead.
            if (hojo == null)
            {
                // 科目の情報を使用する
                return GetTaxRoundTypeKmk(kmk);
            }

            // A hojo without sho entries stops the chain at the hojo level, which still falls back
            // to kmk and company.
            if (hojo.ShoCount == 0)
            {
                return GetTaxRoundTypeHojo(hojo, kmk);
            }

            // 小補助
            BEHojo sho = this.Controller.JournalMasters.GetHojo(GetShoId(row, drCr));
            // A sho id that resolves to nothing is treated like an absent sho.
            if (sho == null)
            {
                return GetTaxRoundTypeHojo(hojo, kmk);
            }

            // Each level answers only when its TaxRoundMode is not None. If sho and hojo are None
            // and kmk is set, the kmk value wins; if all are None, the company value is returned.
            return GetTaxRoundTypeSho(sho, hojo, kmk);
        }

        /// <summary>
        /// 科目から税端数処理区分を取得します。
        /// </summary>
        private TaxRoundType GetTaxRoundTypeKmk(BEKmk kmk)
        {
            // None means the account has no rounding of its own, so the company default applies.
            if ((kmk != null) && (kmk.TaxRoundMode != TaxRoundType.None))
            {
                return kmk.TaxRoundMode;
            }
            // 会社の情報を使用する
            return this.Controller.XComp.Comp.TaxRoundMode;
        }

        /// <summary>
        /// 補助から税端数処理区分を取得します。
        /// </summary>
        private TaxRoundType GetTaxRoundTypeHojo(BEHojo hojo, BEKmk kmk)
        {
            // Same rule one level down: an unset hojo defers to the account chain.
            if ((hojo != null) && (hojo.TaxRoundMode != TaxRoundType.None))
            {
                return hojo.TaxRoundMode;
            }
            // 科目の情報を使用する
            return GetTaxRoundTypeKmk(kmk);
        }

        /// <summary>
        /// 小補助から税端数処理区分を取得します。
        /// </summary>
        private TaxRoundType GetTaxRoundTypeSho(BEHojo sho, BEHojo hojo, BEKmk kmk)
        {
            // An unset sho defers to the hojo, then the account, then the company.
            if ((sho != null) && (sho.TaxRoundMode != TaxRoundType.None))
            {
                return sho.TaxRoundMode;
            }
            // 補助の情報を使用する
            return GetTaxRoundTypeHojo(hojo, kmk);
        }

        /// <summary>
        /// Stores the new mode, recomputes the side's tax and refreshes which cells accept input. A
        /// tax cell can become disabled by the new mode, so focus is moved off it.
        /// </summary>
        private void ChangeTaxCalcMode(int row, DrCrMode drCr, TaxCalcMode TaxCalcMode)
        {
            // 指定された行インデックスが無効な場合は何もしない
            if (row < 0)
                return;
            
            SetTaxCalcMode(row, drCr, TaxCalcMode);
            CalcTax(row, drCr);

            ControlCellsEnabled(row);
            // Looks up the cell definition that currently holds input; without one there is no
            // focus to correct.
            var tmpCell = this.Table.BodyColumns.GetCell(Table.InputName);
            if (tmpCell == null)
                return;

            // 入力セルが現在入力可能ではない場合は、入力順で直前の入力可能なセルへ移動する
            // (このままだと複数セルから基点となるセルが切替わり不自然になるため、1つ前だけを見る)
            if (Table.InputName == "DrTaxMoney" && tmpCell.Enabled == false)
                Table.PreviousInputCell("DrTaxMoney");
            else if (Table.InputName == "CrTaxMoney" && tmpCell.Enabled == false)
                Table.PreviousInputCell("CrTaxMoney");
        }

        /// <summary>
        /// 指定行のラベルアイコンを更新する
        /// </summary>
        /// <param name="row">行</param>
        private void UpdateLabelIcon(int row)
        {
            // Label id 0 means no label and maps to -1. Any other id is shifted down by one, so
            // LabelId 3 shows image index 2.
            if (m_BEInputSlip.DataList[row].LabelId == 0)
            {
                this.Table.SetCellValue(row, "Label", -1);
                return;
            }
            this.Table.SetCellValue(row, "Label", m_BEInputSlip.DataList[row].LabelId - 1);
        }
        /// <summary>
        /// 自動取引のアイコンを設定する。
        /// </summary>
        /// <param name="row">行</param>
        private void UpdateInTranIcon(int row)
        {
            // The cell value is an image index chosen from the row's automatic-transaction type.
            this.Table.SetCellValue(row, "InTranName", JournalCommonTools.GetInTranImageIndex(m_BEInputSlip.DataList[row].InTranType));
        }

        /// <summary>
        /// 指定行までの①借方と②貸方の差額を取得する
        /// </summary>
        private decimal GetDrCrDiffMoneyToInputRow(int row)
        {
            // Cumulative debit minus credit from row 0 through the given row, inclusive. Tax is
            // added only where the amount column holds the tax-excluded amount, as in CalcMoney. The
            // do-while reads row 0 even when row is 0 or negative, so the list must not be empty.
            decimal cr = 0;
            decimal dr = 0;
            int i = 0;
            BEInputSlipData tmp = null;
            // Example with row 0: Dr 1000 in TaxExcludedFieldInput mode with DrTaxMoney 100, and
            // Cr 1100 in another mode. Then dr 1100 and cr 1100 give a difference of 0.
            do
            {
                tmp = m_BEInputSlip.DataList[i];
                // ①借方
                dr += tmp.DrMoney;
                if (tmp.DrTaxCalcMode == TaxCalcMode.TaxExcludedFieldInput)
                {
                    dr += tmp.DrTaxMoney;
                }
                // ②貸方
                cr += tmp.CrMoney;
                if (tmp.CrTaxCalcMode == TaxCalcMode.TaxExcludedFieldInput)
                {
                    cr += tmp.CrTaxMoney;
                }
                i++;
            } while ((i <= row));
            // 借方と貸方の差額
            return dr - cr;
        }

        /// <summary>
        /// Takes focus first if needed, then scrolls so the top-left column is visible and resets
        /// the input frame to that origin.
        /// </summary>
        public void EnsureTopColumnVisible()
        {
            // 最上行の1列目が先頭になるように表示部分を移動させる
            if (!this.Table.Focused)
            {
                this.Table.Focus();
            }
            this.Table.EnsureColumnVisible(Point.Empty);
            this.Table.InputFrame = new Point(0, 0);
        }

        /// <summary>
        /// Moves focus to the named cell of a row after refreshing which cells are enabled. When
        /// the cell is missing or disabled, and the table has no input row yet, focus is first
        /// placed on the first enabled cell found. It then steps back from the requested cell in
        /// input order instead of focusing it.
        /// </summary>
        public void SetCellFocus(int row, string cellName)
        {
            // 指定された行インデックスが無効な場合は何もしない
            if (row < 0)
                return;

            ControlCellsEnabled(row);
            // Enabled state is read only after ControlCellsEnabled has updated it for this row.
            var tmpCell = this.Table.BodyColumns.GetCell(cellName);
            if (tmpCell == null || !tmpCell.Enabled)
            {
                // 入力行が無い場合
                if (this.Table.InputRow < 0)
                {
                    string setCellName = string.Empty;
                    // 入力可能なセルを探す
                    foreach (TormetoColumn column in this.Table.BodyColumns)
                    {
                        // Scans cell definitions column by column and takes the first enabled one
                        // in each column.
                        foreach (TormetoCell cell in column.Cells)
                        {
                            if (cell.Enabled)
                            {
                                setCellName = cell.Name;
                                break;
                            }
                        }
                        // The first column that has an enabled cell wins.
                        if (!string.IsNullOrEmpty(setCellName))
                        {
                            break;
                        }
                    }
                    // The row must fall inside the table's data rows before focus can be set on
                    // it.
                    if (!string.IsNullOrEmpty(setCellName) && 0 <= row && row <= this.Table.DataRowCount - 1)
                    {
                        // 自動表示を抑制して実体フォーカスを置く
                        m_NotShowAuto = true;
                        // m_NotShowAuto is raised only around this call, so automatic display is
                        // suppressed just for this focus placement.
                        this.Table.SetCellFocus(row, setCellName);
                        m_NotShowAuto = false;
                    }

                }
                // Runs whether or not a fallback cell was focused above, so the final position
                // comes from the table's previous-input order.
                this.Table.PreviousInputCell(cellName);
                return;
            }
            this.Table.SetCellFocus(row, cellName);
        }

        /// <summary>
        /// Asks GetNextFocusCellName for a target. With no answer, the table's own next-input order
        /// is used after the enabled state is refreshed. With a name, SetCellFocus handles the case
        /// where that cell is disabled.
        /// </summary>
        private void MoveFocusNextCell(int row, string cellName)
        {
            string nextCellName = GetNextFocusCellName(row, cellName, true);

            if (string.IsNullOrEmpty(nextCellName))
            {
                ControlCellsEnabled(row);
                this.Table.NextInputCell(cellName);
                return;
            }
            SetCellFocus(row, nextCellName);
        }

        /// <summary>
        /// 科目・補助・小補助から課税区分を取得する
        /// </summary>
        /// <param name="inputSlipDataTaxCalc">伝票データ課税区分</param>
        /// <param name="compTaxCalc">会社情報課税区分</param>
        /// <param name="beKmk">科目</param>
        /// <param name="beHojo">補助</param>
        /// <param name="beSho">小補助</param>
        /// <returns>科目補助小補助から課税区分判定して伝票データ課税区分と異なれば伝票データ課税区分を返却</returns>
        private static TaxCalcMode GetKickEntityTaxCalcMode(TaxCalcMode inputSlipDataTaxCalc, TaxCalcMode compTaxCalc, BEKmk beKmk,
            BEHojo beHojo, BEHojo beSho)
        {
            // Without an account no tax mode can be derived, so None is returned.
            if (beKmk == null)
                return TaxCalcMode.None;

            // Priority is sho, then hojo, then kmk, and a level counts only when its mode is not
            // None. The company mode is used when every level is None.
            TaxCalcMode kickTaxCalcmode = compTaxCalc;
            // 小補助の課税区分
            if (beSho != null && beSho.TaxCalcMode != TaxCalcMode.None)
                kickTaxCalcmode = beSho.TaxCalcMode;
            // 補助の課税区分
            else if (beHojo != null && beHojo.TaxCalcMode != TaxCalcMode.None)
                kickTaxCalcmode = beHojo.TaxCalcMode;
            // 科目の課税区分
            else if (beKmk.TaxCalcMode != TaxCalcMode.None)
                kickTaxCalcmode = beKmk.TaxCalcMode;

            // Returns the slip's mode only when it differs from the derived one, and None when
            // they match. For example, with hojo NoTax and sho unset the derived mode is NoTax: a
            // slip mode of TaxExcludedFieldInput is returned, while a slip mode of NoTax gives
            // None.
            if (inputSlipDataTaxCalc != kickTaxCalcmode)
                return inputSlipDataTaxCalc;

            return TaxCalcMode.None;
        }
        /// <summary>
        /// 明細のすべての消費税を取引の金額を対象に再計算して、消費税金額を再設定する。
        /// </summary>
        public void CalcTaxMoneyAll()
        {
            // Each side is passed with forTaxIncludedMoney set, so the amounts handed in are read as
            // tax-included on every row.
            for (int i = 0; i < m_BEInputSlip.DataList.Count; i++)
            {
                // Each CalcTax call ends with CalcMoney, so totals are recomputed after every side
                // of every row.
                CalcTax(i, DrCrMode.Dr, true);
                CalcTax(i, DrCrMode.Cr, true);
            }
        }

        public void ShowWorkerState()
        {
            // Shows a busy label with fixed text while registration is in progress.
            this.BusyStatusLabel.Visible = true;
            this.BusyStatusLabel.Text = "登録中...";
        }

        public void HideWorkerState()
        {
            // Hides the busy label again; its text stays as last set.
            this.BusyStatusLabel.Visible = false;
        }

        /// <summary>
        /// Body cells, the code set, the date and the slip number follow enabled. The e-document
        /// link button and drag-and-drop on the form and table follow eDocEnabled separately.
        /// </summary>
        public void ChangeControlsEnabled(bool enabled, bool eDocEnabled)
        {
            // Layout is suspended around the loop so the many Enabled changes do not each trigger
            // a relayout.
            this.SuspendLayout();
            foreach (TormetoColumn view in this.Table.BodyColumns)
            {
                foreach (TormetoCell cell in view.Cells)
                {
                    cell.Enabled = enabled;
                }
            }
            this.CodeSetMgr.Enabled = enabled;
            this.LabeledDate.Enabled = enabled;
            this.LabeledTextBoxDenpNum.Enabled = enabled;
            this.EDocLinkButton.Enabled = eDocEnabled;
            this.AllowDrop = eDocEnabled;
            this.Table.AllowDrop = eDocEnabled;
            this.ResumeLayout();
            this.PerformLayout();
        }

        public void RefreshEDocIconChanged()
        {
            // Cell values are refreshed before totals are recomputed, so CalcMoney works from the
            // updated display.
            this.Table.RefreshCellValues();
            CalcMoney();
        }


        /// <summary>
        /// Configures the shared reference dialog for accounts: the current or inherited selection,
        /// a position near the reference button, and a filter to kmk entries only. A message is
        /// shown instead when the dialog is absent or the filter leaves nothing.
        /// </summary>
        private void ShowKmkRefDialog(int row, string cellName)
        {
            if (this.RefDialogEx == null)
            {
                ShowInformationMessage("表示できるデータがありません。");
                return;
            }

            this.RefDialogEx.SelectedItem = GetSelectedEntity(row, GetDrCrMode(cellName));
            // The popup position is taken from the table's reference button.
            this.RefDialogEx.Location = ClTool.GetPopupLocation(this.Table.RefButton);
            this.RefDialogEx.ExtensionSetting.Type = EntityType.Kmk;
            this.RefDialogEx.ExtensionSetting.ListViewFilter = BERefEntityEx => BERefEntityEx.EntityType == EntityType.Kmk;

            // 科目表示可能判定処理
            if (!this.RefDialogEx.HasDisplayItems)
            {
                ShowInformationMessage("表示できるデータがありません。");
                return;
            }

            // ダイアログ表示に渡す処理を呼び出し元に返してからダイアログを表示する
            this.BeginInvoke(new Action<IWin32Window>(this.RefDialogEx.Show), this);
        }

        /// <summary>
        /// Lists only hojo entries whose parent is the account on this row side.
        /// </summary>
        private void ShowHojoRefDialog(int row, string cellName)
        {
            if (this.RefDialogEx == null)
            {
                ShowInformationMessage("表示できるデータがありません。");
                return;
            }

            DrCrMode drCr = GetDrCrMode(cellName);
            // The account id is captured by the filter lambda below, so the list is fixed to the
            // account the row has when the dialog is opened.
            int kmkId = GetKmkId(row, drCr);
            
            this.RefDialogEx.SelectedItem = GetSelectedEntity(row, drCr);
            this.RefDialogEx.Location = ClTool.GetPopupLocation(this.Table.RefButton);
            this.RefDialogEx.ExtensionSetting.Type = EntityType.Hojo;
            this.RefDialogEx.ExtensionSetting.ListViewFilter = BERefEntityEx => BERefEntityEx.ParentId == kmkId && BERefEntityEx.EntityType == EntityType.Hojo;

            // 補助表示可能判定処理
            if (!this.RefDialogEx.HasDisplayItems)
            {
                ShowInformationMessage("表示できるデータがありません。");
                return;
            }

            // ダイアログ表示に渡す処理を呼び出し元に返してからダイアログを表示する
            this.BeginInvoke(new Action<IWin32Window>(this.RefDialogEx.Show), this);
        }

        /// <summary>
        /// Same as the hojo dialog, but the filter keeps cyu entries under the row's account.
        /// </summary>
        private void ShowCyuRefDialog(int row, string cellName)
        {
            if (this.RefDialogEx == null)
            {
                ShowInformationMessage("表示できるデータがありません。");
                return;
            }

            DrCrMode drCr = GetDrCrMode(cellName);
            int kmkId = GetKmkId(row, drCr);

            this.RefDialogEx.SelectedItem = GetSelectedEntity(row, drCr);
            this.RefDialogEx.Location = ClTool.GetPopupLocation(this.Table.RefButton);
            this.RefDialogEx.ExtensionSetting.Type = EntityType.Cyu;
            this.RefDialogEx.ExtensionSetting.ListViewFilter = BERefEntityEx => BERefEntityEx.ParentId == kmkId && BERefEntityEx.EntityType == EntityType.Cyu;

            // 表示可能判定処理
            if (!this.RefDialogEx.HasDisplayItems)
            {
                ShowInformationMessage("表示できるデータがありません。");
                return;
            }

            // ダイアログ表示に渡す処理を呼び出し元に返してからダイアログを表示する
            this.BeginInvoke(new Action<IWin32Window>(this.RefDialogEx.Show), this);
        }

        /// <summary>
        /// Lists sho entries whose parent is the hojo id stored on this row side.
        /// </summary>
        private void ShowShoRefDialog(int row, string cellName)
        {
            if (this.RefDialogEx == null)
            {
                ShowInformationMessage("表示できるデータがありません。");
                return;
            }

            DrCrMode drCr = GetDrCrMode(cellName);
            int cyuId = GetHojoId(row, drCr);

            this.RefDialogEx.SelectedItem = GetSelectedEntity(row, drCr);
            this.RefDialogEx.Location = ClTool.GetPopupLocation(this.Table.RefButton);
            this.RefDialogEx.ExtensionSetting.Type = EntityType.Sho;
            this.RefDialogEx.ExtensionSetting.ListViewFilter = BERefEntityEx => BERefEntityEx.ParentId == cyuId && BERefEntityEx.EntityType == EntityType.Sho;

            // 小補助表示可能判定処理
            if (!this.RefDialogEx.HasDisplayItems)
            {
                ShowInformationMessage("表示できるデータがありません。");
                return;
            }

            // ダイアログ表示に渡す処理を呼び出し元に返してからダイアログを表示する
            this.BeginInvoke(new Action<IWin32Window>(this.RefDialogEx.Show), this);
        }

        /// <summary>
        /// Picks the entity to preselect, trying sho, then hojo or cyu, then kmk. An empty id at a
        /// level (0 or less) borrows the previous row's value. For sho this happens only if this
        /// row's account and hojo are empty or equal to the previous row's; for hojo, only if the
        /// account is empty or equal. A lookup that fails falls through to the next level. Returns
        /// null when nothing is found.
        /// </summary>
        private BERefEntityEx GetSelectedEntity(int row, DrCrMode drCr)
        {
            int kmkId = GetKmkId(row, drCr);
            int cyuId = GetHojoId(row, drCr);
            int shoId = GetShoId(row, drCr);

            // 小補助
            if (shoId > 0)
            {
                // A set sho id that resolves to nothing does not try the previous row; it drops to
                // the hojo level.
                BEHojo sho = this.Controller.JournalMasters.GetHojo(shoId);
                if (sho != null)
                {
                    return new BERefEntityEx()
                    {
                        Id = sho.Id,
                        EntityType = EntityType.Sho,
                        ParentId = sho.CyuId,
                        ParentEntityType = EntityType.Cyu,
                        Target = sho,
                    };
                }
            }
            // 小補助が空白なら前行の小補助を使用
            else if (row > 0 
                && (kmkId == 0 || kmkId == GetKmkId(row - 1, drCr)) 
                && (cyuId == 0 || cyuId == GetHojoId(row - 1, drCr)))
            {
                // The previous row's sho id may itself be empty, in which case the lookup result
                // decides whether this level answers.
                BEHojo sho = this.Controller.JournalMasters.GetHojo(GetShoId(row - 1, drCr));
                if (sho != null)
                {
                    return new BERefEntityEx()
                    {
                        Id = sho.Id,
                        EntityType = EntityType.Sho,
                        ParentId = sho.CyuId,
                        ParentEntityType = EntityType.Cyu,
                        Target = sho,
                    };
                }
            }

            // 補助
            if (cyuId > 0)
            {
                BEHojo hojo = this.Controller.JournalMasters.GetHojo(cyuId);
                if (hojo != null)
                {
                    // The entity type follows the stored HojoType; any other HojoType falls
                    // through to the account level.
                    if (hojo.HojoType == HojoType.Hojo)
                    {
                        return new BERefEntityEx()
                        {
                            Id = hojo.Id,
                            EntityType = EntityType.Hojo,
                            ParentId = hojo.KmkId,
                            ParentEntityType = EntityType.Kmk,
                            Target = hojo,
                        };
                    }
                    else if (hojo.HojoType == HojoType.Cyu)
                    {
                        return new BERefEntityEx()
                        {
                            Id = hojo.Id,
                            EntityType = EntityType.Cyu,
                            ParentId = hojo.KmkId,
                            ParentEntityType = EntityType.Kmk,
                            Target = hojo,
                        };
                    }
                }
            }
            // 補助が空白なら前行の補助を使用
            else if (row > 0 && (kmkId == 0 || kmkId == GetKmkId(row - 1, drCr)))
            {
                BEHojo hojo = this.Controller.JournalMasters.GetHojo(GetHojoId(row - 1, drCr));
                if (hojo != null)
                {
                    if (hojo.HojoType == HojoType.Hojo)
                    {
                        return new BERefEntityEx()
                        {
                            Id = hojo.Id,
                            EntityType = EntityType.Hojo,
                            ParentId = hojo.KmkId,
                            ParentEntityType = EntityType.Kmk,
                            Target = hojo,
                        };
                    }
                    else if (hojo.HojoType == HojoType.Cyu)
                    {
                        return new BERefEntityEx()
                        {
                            Id = hojo.Id,
                            EntityType = EntityType.Cyu,
                            ParentId = hojo.KmkId,
                            ParentEntityType = EntityType.Kmk,
                            Target = hojo,
                        };
                    }
                }
            }

            // 科目
            if (kmkId > 0)
            {
                // Account lookups here pass true, unlike the tax code, which passes false.
                BEKmk kmk = this.Controller.JournalMasters.GetKmk(kmkId, true);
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
            // 科目が空白なら前行の科目を使用
            else if (row > 0)
            {
                BEKmk kmk = this.Controller.JournalMasters.GetKmk(GetKmkId(row - 1, drCr), true);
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

            // Reached when no level, on this row or the previous row, resolves to an entity.
            return null;
        }

        /// <summary>
        /// Reads the account id of one side of a row. Any DrCrMode other than Dr or Cr throws.
        /// </summary>
        private int GetKmkId(int row, DrCrMode drCr)
        {
            switch (drCr)
            {
                case DrCrMode.Dr:
                    return this.m_BEInputSlip.DataList[row].DrKmkId;
                case DrCrMode.Cr:
                    return this.m_BEInputSlip.DataList[row].CrKmkId;
                default:
                    throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
            }
        }

        /// <summary>
        /// Reads the hojo id of one side, which holds a hojo or a cyu entry; other modes throw.
        /// </summary>
        private int GetHojoId(int row, DrCrMode drCr)
        {
            switch (drCr)
            {
                case DrCrMode.Dr:
                    return this.m_BEInputSlip.DataList[row].DrHojoId;
                case DrCrMode.Cr:
                    return this.m_BEInputSlip.DataList[row].CrHojoId;
                default:
                    throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
            }
        }

        /// <summary>
        /// Reads the sho id of one side; other modes throw.
        /// </summary>
        private int GetShoId(int row, DrCrMode drCr)
        {
            switch (drCr)
            {
                case DrCrMode.Dr:
                    return this.m_BEInputSlip.DataList[row].DrShoId;
                case DrCrMode.Cr:
                    return this.m_BEInputSlip.DataList[row].CrShoId;
                default:
                    throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
            }
        }

        /// <summary>
        /// Registers the sho with the controller's budget-balance dictionary before storing its id.
        /// </summary>
        private void SetShoId(int row, DrCrMode drCr, BEHojo sho)
        {
            this.Controller.AddBudgetBalanceHojoDict(sho, drCr);

            // A null sho clears the row side to id 0.
            int shoId = sho == null ? 0 : sho.Id;

            switch (drCr)
            {
                case DrCrMode.Dr:
                    this.m_BEInputSlip.DataList[row].DrShoId = shoId;
                    break;
                case DrCrMode.Cr:
                    this.m_BEInputSlip.DataList[row].CrShoId = shoId;
                    break;
                default:
                    throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
            }
        }
    }
}
