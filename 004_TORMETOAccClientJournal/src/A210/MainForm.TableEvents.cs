/*
 * Fills and reacts to the journal slip's main table: cell values are produced on demand from the
 * rows of m_BEInputSlip, and key, click and drag events on the table are handled here. Each
 * demanded value is looked up by RowIndex in m_BEInputSlip.DataList and resolved through
 * Controller.JournalMasters, using the current-term or the GetPrevious… lookups according to
 * Controller.CurrentTermEntitySelected. The EDocIcon value set during demand (-1 or a stamp index)
 * is what Table_ClickCell later reads back to decide whether to open the eDoc popup, which
 * receives a provider built by CreateLineNumberProvider. The drag handlers share one guard on
 * Controller.EDocUploadDataArea, and in JournalClientState.Correct they refuse rows whose RemId is
 * 0, the same rule the icon column follows.
 */
namespace TORMETO.Acc.Client.Journal.A210
{
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.UIParts;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.EDocIntegration;
using TORMETO.EDocIntegration.Models;
using TORMETO.OutputTools;
using StringSplitOptions = System.StringSplitOptions;


public partial class MainForm : JournalCommonClientBase, TORMETO.ClientTemplates.OutputClients.IOutputMainForm
{
    #region private void Table_DemandCellData()
    // MAIN TABLE: CELL DEMAND イベントの処理
    private void Table_DemandCellData(object sender, TORMETO.Controls.DemandCellEventArgs args)
    {
        // Resetting the value first means every early return below, and every column that matches
        // no branch, leaves an empty cell.
        args.NewValue = string.Empty;
        // With no slip loaded, or while UseStartupStatus is set, the cell stays empty and RowCell
        // is never assigned.
        if ((m_BEInputSlip == null) || UseStartupStatus)
        {
            return;
        }
        // Each branch below indexes DataList with args.RowIndex directly, so the table must only
        // demand rows that exist in the slip.
        JournalMasters masters = Controller.JournalMasters;

        // 貸借科目コード
        if (args.Name == "DrKmkCode")
        {
            // The term choice decides which master set is searched: GetKmk when the current term
            // is selected, otherwise GetPreviousKmk. A missing account yields an empty cell, not
            // an exception.
            BEKmk kmk = (Controller.CurrentTermEntitySelected == true)
                            ? masters.GetKmk(m_BEInputSlip.DataList[args.RowIndex].DrKmkId, false)
                            : masters.GetPreviousKmk(m_BEInputSlip.DataList[args.RowIndex].DrKmkId, false, false);
            args.NewValue = (kmk != null) ? kmk.Code : string.Empty;
        }
        else if (args.Name == "CrKmkCode")
        {
            BEKmk kmk = (Controller.CurrentTermEntitySelected == true)
                            ? masters.GetKmk(m_BEInputSlip.DataList[args.RowIndex].CrKmkId, false)
                            : masters.GetPreviousKmk(m_BEInputSlip.DataList[args.RowIndex].CrKmkId, false, false);
            args.NewValue = (kmk != null) ? kmk.Code : string.Empty;
        }
        // 貸借科目名
        else if (args.Name == "DrKmkText")
        {
            BEKmk kmk = (Controller.CurrentTermEntitySelected == true)
                            ? masters.GetKmk(m_BEInputSlip.DataList[args.RowIndex].DrKmkId, false)
                            : masters.GetPreviousKmk(m_BEInputSlip.DataList[args.RowIndex].DrKmkId, false, false);
            args.NewValue = (kmk != null) ? kmk.Name : string.Empty;
        }
        else if (args.Name == "CrKmkText")
        {
            BEKmk kmk = (Controller.CurrentTermEntitySelected == true) 
                            ? masters.GetKmk(m_BEInputSlip.DataList[args.RowIndex].CrKmkId, false)
                            : masters.GetPreviousKmk(m_BEInputSlip.DataList[args.RowIndex].CrKmkId, false, false);
            args.NewValue = (kmk != null) ? kmk.Name : string.Empty;
        }
        // 貸借補助コード
        else if (args.Name == "DrHojoCode")
        {
            // The code columns show a value only when the resolved record's HojoType is Hojo; a
            // record of another type, or none at all, leaves the cell empty.
            BEHojo hojo = (Controller.CurrentTermEntitySelected == true)
                            ? masters.GetHojo(m_BEInputSlip.DataList[args.RowIndex].DrHojoId)
                            : masters.GetPreviousHojo(m_BEInputSlip.DataList[args.RowIndex].DrHojoId);
            args.NewValue = string.Empty;
            if (hojo != null)
            {
                if (hojo.HojoType == HojoType.Hojo)
                {
                    args.NewValue = hojo.Code;
                }
            }
        }
        else if (args.Name == "CrHojoCode")
        {
            BEHojo hojo = (Controller.CurrentTermEntitySelected == true)
                            ? masters.GetHojo(m_BEInputSlip.DataList[args.RowIndex].CrHojoId)
                            : masters.GetPreviousHojo(m_BEInputSlip.DataList[args.RowIndex].CrHojoId);
            args.NewValue = string.Empty;
            if (hojo != null)
            {
                if (hojo.HojoType == HojoType.Hojo)
                {
                    args.NewValue = hojo.Code;
                }
            }
        }
        else if (args.Name == "DrCyuCode")
        {
            // The Cyu code column reads the same DrHojoId as the Hojo column and shows the code
            // only when HojoType is Cyu, so for one row at most one of the two code columns is
            // filled.
            BEHojo cyu = (Controller.CurrentTermEntitySelected == true)
                            ? masters.GetHojo(m_BEInputSlip.DataList[args.RowIndex].DrHojoId)
                            : masters.GetPreviousHojo(m_BEInputSlip.DataList[args.RowIndex].DrHojoId);
            args.NewValue = string.Empty;
            if (cyu != null)
            {
                if (cyu.HojoType == HojoType.Cyu)
                {
                    args.NewValue = cyu.Code;
                }
            }
        }
        else if (args.Name == "CrCyuCode")
        {
            BEHojo cyu = (Controller.CurrentTermEntitySelected == true)
                            ? masters.GetHojo(m_BEInputSlip.DataList[args.RowIndex].CrHojoId)
                            : masters.GetPreviousHojo(m_BEInputSlip.DataList[args.RowIndex].CrHojoId);
            args.NewValue = string.Empty;
            if (cyu != null)
            {
                if (cyu.HojoType == HojoType.Cyu)
                {
                    args.NewValue = cyu.Code;
                }
            }
        }
        // 貸借補助名
        else if (args.Name == "DrHojoText")
        {
            // The name column shows the record's name whatever its HojoType, unlike the two code
            // columns above.
            BEHojo hojo = (Controller.CurrentTermEntitySelected == true)
                            ? masters.GetHojo(m_BEInputSlip.DataList[args.RowIndex].DrHojoId)
                            : masters.GetPreviousHojo(m_BEInputSlip.DataList[args.RowIndex].DrHojoId);
            args.NewValue = (hojo != null) ? hojo.Name : string.Empty;
        }
        else if (args.Name == "CrHojoText")
        {
            BEHojo hojo = (Controller.CurrentTermEntitySelected == true)
                            ? masters.GetHojo(m_BEInputSlip.DataList[args.RowIndex].CrHojoId)
                            : masters.GetPreviousHojo(m_BEInputSlip.DataList[args.RowIndex].CrHojoId);
            args.NewValue = (hojo != null) ? hojo.Name : string.Empty;
        }
        // 貸借諸口コード
        else if (args.Name == "DrShoCode")
        {
            // The Sho columns use their own DrShoId or CrShoId but the same GetHojo and
            // GetPreviousHojo lookups.
            BEHojo sho = (Controller.CurrentTermEntitySelected == true)
                            ? masters.GetHojo(m_BEInputSlip.DataList[args.RowIndex].DrShoId)
                            : masters.GetPreviousHojo(m_BEInputSlip.DataList[args.RowIndex].DrShoId);
            args.NewValue = (sho != null) ? sho.Code : string.Empty;
        }
        else if (args.Name == "CrShoCode")
        {
            BEHojo sho = (Controller.CurrentTermEntitySelected == true)
                            ? masters.GetHojo(m_BEInputSlip.DataList[args.RowIndex].CrShoId)
                            : masters.GetPreviousHojo(m_BEInputSlip.DataList[args.RowIndex].CrShoId);
            args.NewValue = (sho != null) ? sho.Code : string.Empty;
        }
        // 貸借諸口名
        else if (args.Name == "DrShoText")
        {
            BEHojo sho = (Controller.CurrentTermEntitySelected == true)
                            ? masters.GetHojo(m_BEInputSlip.DataList[args.RowIndex].DrShoId)
                            : masters.GetPreviousHojo(m_BEInputSlip.DataList[args.RowIndex].DrShoId);
            args.NewValue = (sho != null) ? sho.Name : string.Empty;
        }
        else if (args.Name == "CrShoText")
        {
            BEHojo sho = (Controller.CurrentTermEntitySelected == true)
                            ? masters.GetHojo(m_BEInputSlip.DataList[args.RowIndex].CrShoId)
                            : masters.GetPreviousHojo(m_BEInputSlip.DataList[args.RowIndex].CrShoId);
            args.NewValue = (sho != null) ? sho.Name : string.Empty;
        }
        // 消費税区分コード
        else if ((args.Name == "DrTaxClassCode") && (Controller.DisplaySlipStyle == DisplaySlipStyle.Code))
        {
            // Tax class columns are filled only when DisplaySlipStyle matches the column. For
            // example, demanding DrTaxClassCode while the style is Name fails this test, matches
            // no later branch and ends in the final else with an empty value, after which
            // GetRowCell still runs. Tax classes always come from GetTaxClass, whatever term is
            // selected.
            BETaxClass taxClass = masters.GetTaxClass(m_BEInputSlip.DataList[args.RowIndex].DrTaxClassId);
            args.NewValue = (taxClass != null) ? taxClass.Code : string.Empty;
        }
        else if ((args.Name == "CrTaxClassCode") && (Controller.DisplaySlipStyle == DisplaySlipStyle.Code))
        {
            BETaxClass taxClass = masters.GetTaxClass(m_BEInputSlip.DataList[args.RowIndex].CrTaxClassId);
            args.NewValue = (taxClass != null) ? taxClass.Code : string.Empty;
        }
        // 消費税名称
        else if ((args.Name == "DrTaxClassName") && (Controller.DisplaySlipStyle == DisplaySlipStyle.Name))
        {
            BETaxClass taxClass = masters.GetTaxClass(m_BEInputSlip.DataList[args.RowIndex].DrTaxClassId);
            args.NewValue = (taxClass != null) ? taxClass.Name : string.Empty;            
        }
        else if ((args.Name == "CrTaxClassName") && (Controller.DisplaySlipStyle == DisplaySlipStyle.Name))
        {
            BETaxClass taxClass = masters.GetTaxClass(m_BEInputSlip.DataList[args.RowIndex].CrTaxClassId);
            args.NewValue = (taxClass != null) ? taxClass.Name : string.Empty;            
        }
        // 貸借部門コード
        else if (args.Name == "DrBuCode")
        {
            // The department is shown only if GetBuEnabled accepts the row's account together with
            // the company of the selected term. When it refuses, the method returns with the empty
            // value set at the top and skips the RowCell assignment at the end.
            if (JournalCommonTools.GetBuEnabled((Controller.CurrentTermEntitySelected == true)
                                        ? masters.GetKmk(m_BEInputSlip.DataList[args.RowIndex].DrKmkId, false)
                                        : masters.GetPreviousKmk(m_BEInputSlip.DataList[args.RowIndex].DrKmkId, false, false),
                                    (Controller.CurrentTermEntitySelected == true)
                                        ? Controller.XComp.Comp
                                        : Controller.PreviousXComp.Comp) == false)
            {
                return;
            }
            BEBu bu = (Controller.CurrentTermEntitySelected == true)
                            ? masters.GetBu(m_BEInputSlip.DataList[args.RowIndex].DrBuId, false)
                            : masters.GetPreviousBu(m_BEInputSlip.DataList[args.RowIndex].DrBuId, false);
            args.NewValue = (bu != null) ? bu.Code : string.Empty;
        }
        else if (args.Name == "CrBuCode")
        {
            if (JournalCommonTools.GetBuEnabled((Controller.CurrentTermEntitySelected == true)
                                        ? masters.GetKmk(m_BEInputSlip.DataList[args.RowIndex].CrKmkId, false)
                                        : masters.GetPreviousKmk(m_BEInputSlip.DataList[args.RowIndex].CrKmkId, false, false),
                                    (Controller.CurrentTermEntitySelected == true)
                                        ? Controller.XComp.Comp
                                        : Controller.PreviousXComp.Comp) == false)
            {
                return;
            }
            BEBu bu = (Controller.CurrentTermEntitySelected == true)
                            ? masters.GetBu(m_BEInputSlip.DataList[args.RowIndex].CrBuId, false)
                            : masters.GetPreviousBu(m_BEInputSlip.DataList[args.RowIndex].CrBuId, false);
            args.NewValue = (bu != null) ? bu.Code : string.Empty;
        }
        // 貸借部門名
        else if ((Controller.DisplaySlipStyle == DisplaySlipStyle.Name) && (args.Name == "DrBuText"))
        {
            if (JournalCommonTools.GetBuEnabled((Controller.CurrentTermEntitySelected == true) 
                                        ? masters.GetKmk(m_BEInputSlip.DataList[args.RowIndex].DrKmkId, false)
                                        : masters.GetPreviousKmk(m_BEInputSlip.DataList[args.RowIndex].DrKmkId, false, false),
                                    (Controller.CurrentTermEntitySelected == true)
                                        ? Controller.XComp.Comp
                                        : Controller.PreviousXComp.Comp) == false)
            {
                return;
            }
            BEBu bu = (Controller.CurrentTermEntitySelected == true)
                            ? masters.GetBu(m_BEInputSlip.DataList[args.RowIndex].DrBuId, false)
                            : masters.GetPreviousBu(m_BEInputSlip.DataList[args.RowIndex].DrBuId, false);
            args.NewValue = (bu != null) ? bu.Name : string.Empty;
        }
        else if ((Controller.DisplaySlipStyle == DisplaySlipStyle.Name) && (args.Name == "CrBuText"))
        {
            if (JournalCommonTools.GetBuEnabled((Controller.CurrentTermEntitySelected == true)
                                        ? masters.GetKmk(m_BEInputSlip.DataList[args.RowIndex].CrKmkId, false)
                                        : masters.GetPreviousKmk(m_BEInputSlip.DataList[args.RowIndex].CrKmkId, false, false),
                                    (Controller.CurrentTermEntitySelected == true)
                                        ? Controller.XComp.Comp
                                        : Controller.PreviousXComp.Comp) == false)
            {
                return;
            }
            BEBu bu = (Controller.CurrentTermEntitySelected == true)
                            ? masters.GetBu(m_BEInputSlip.DataList[args.RowIndex].CrBuId, false)
                            : masters.GetPreviousBu(m_BEInputSlip.DataList[args.RowIndex].CrBuId, false);
            args.NewValue = (bu != null) ? bu.Name : string.Empty;
        }
        // 貸借金額
        else if (args.Name == "DrMoney")
        {
            // A zero amount leaves the cell empty rather than showing 0; any other amount is
            // passed as the number itself, not as text.
            if (m_BEInputSlip.DataList[args.RowIndex].DrMoney != 0)
            {
                args.NewValue = m_BEInputSlip.DataList[args.RowIndex].DrMoney;
            }
        }
        else if (args.Name == "CrMoney")
        {
            if (m_BEInputSlip.DataList[args.RowIndex].CrMoney != 0)
            {
                args.NewValue = m_BEInputSlip.DataList[args.RowIndex].CrMoney;
            }
        }
        // 貸借消費税額
        else if (args.Name == "DrTaxMoney")
        {
            if (m_BEInputSlip.DataList[args.RowIndex].DrTaxMoney != 0)
            {
                args.NewValue = m_BEInputSlip.DataList[args.RowIndex].DrTaxMoney;
            }
        }
        else if (args.Name == "CrTaxMoney")
        {
            if (m_BEInputSlip.DataList[args.RowIndex].CrTaxMoney != 0)
            {
                args.NewValue = m_BEInputSlip.DataList[args.RowIndex].CrTaxMoney;
            }
        }
        // 貸借消費税計算区分
        else if (args.Name == "DrTaxCalcMode")
        {
            // The calculation mode marker is shown only when the same side carries a non-zero tax
            // amount.
            if (m_BEInputSlip.DataList[args.RowIndex].DrTaxMoney == 0)
            {
                return;
            }
            // Asda shows "(" and Iryu shows ">". Any other mode matches no case and leaves the
            // cell empty.
            switch (m_BEInputSlip.DataList[args.RowIndex].DrTaxCalcMode)
            {
            case TaxCalcMode.Asda:
                args.NewValue = "(";
                break;
            case TaxCalcMode.Iryu:
                args.NewValue = ">";
                break;
            }
        }
        else if (args.Name == "CrTaxCalcMode")
        {
            if (m_BEInputSlip.DataList[args.RowIndex].CrTaxMoney == 0)
            {
                return;
            }
            switch (m_BEInputSlip.DataList[args.RowIndex].CrTaxCalcMode)
            {
            case TaxCalcMode.Asda:
                args.NewValue = "(";
                break;
            case TaxCalcMode.Iryu:
                args.NewValue = ">";
                break;
            }
        }
        // ラベル
        else if (args.Name == "Label")
        {
            // The value is LabelId minus one, so LabelId 0 gives -1 and LabelId 3 gives 2.
            if (m_BEInputSlip.DataList[args.RowIndex].LabelId == 0)
            {
                args.NewValue = -1;
            }
            else
            {
                args.NewValue = m_BEInputSlip.DataList[args.RowIndex].LabelId - 1;
            }
        }
        // 入金区分
        else if (args.Name == "InTranName")
        {
            // The in-transaction column receives an index computed by GetInTranImageIndex, not
            // text.
            args.NewValue = JournalCommonTools.GetInTranImageIndex(m_BEInputSlip.DataList[args.RowIndex].InTranType);
        }
        // 摘要
        else if (args.Name == "RemText")
        {
            args.NewValue = m_BEInputSlip.DataList[args.RowIndex].Summary;
        }
        // 番号１
        else if (args.Name == "Number1")
        {
            args.NewValue = m_BEInputSlip.DataList[args.RowIndex].Number1;
        }
        // 番号２
        else if (args.Name == "Number2")
        {
            args.NewValue = m_BEInputSlip.DataList[args.RowIndex].Number2;
        }
        // eDocリンク列
        else if (args.Name == "EDocIcon")
        {
            // 当期を選択しているときはどの明細に外部リンク情報が紐付いているか調べる
            if (this.Controller.CurrentTermEntitySelected)
            {
                // The icon value is -1 (no icon), m_EDocLinkStampIndex, or m_EDocNoLinkStampIndex.
                // Table_ClickCell depends on this: it opens the popup only for an int value other
                // than -1.
                var data = this.m_BEInputSlip.DataList[args.RowIndex];

                // 修正時で、明細IDが設定されていない行にはアイコンを表示しない
                if (this.Controller.State == JournalClientState.Correct && data.RemId == 0)
                {
                    args.NewValue = -1;
                }
                else
                {
                     // A row counts as linked when any item held by EDocIntegrator has the row's
                     // LineNumber. The list is scanned on every demand of this cell.
                     args.NewValue = (this.Controller.EDocIntegrator.Items.Any(item => item.LineNumber == data.LineNumber))
                                    ? m_EDocLinkStampIndex
                                    : m_EDocNoLinkStampIndex;
                }
            }
            else
            {
                // When the previous term is selected, linked items are not looked up and every
                // shown row gets the no-link stamp. Rows that have no RemId while correcting still
                // get -1.
                if (this.Controller.State == JournalClientState.Correct && this.m_BEInputSlip.DataList[args.RowIndex].RemId == 0)
                {
                    args.NewValue = -1;
                }
                else
                {
                    args.NewValue = m_EDocNoLinkStampIndex;
                }
            }
        }
        else
        {
            // Any column not handled above ends here with an empty value.
            args.NewValue = string.Empty;
        }
        // Only branches that do not return early reach this line, so the department columns never
        // receive a RowCell from here when GetBuEnabled refuses.
        args.RowCell = GetRowCell(args.RowIndex, args.Name);
    }
    /// <summary>
    /// Returns a special row cell only for the four tax class columns, and only while
    /// ModifiedEntity is set and the form is not in startup status. Building the cell is left to
    /// the Dr and Cr helpers in JournalCommonTools; in every other case the result is null.
    /// </summary>
    private TormetoRowCell GetRowCell(int rowIndex, String cellName)
    {
        if (Controller.ModifiedEntity != null && UseStartupStatus == false)
        {
            if (cellName == "DrTaxClassCode" || cellName == "DrTaxClassName")
            {
                return JournalCommonTools.CreateDrTaxRowCell(cellName, rowIndex, m_BEInputSlip, Controller.JournalMasters);
            }
            if (cellName == "CrTaxClassCode" || cellName == "CrTaxClassName")
            {
                return JournalCommonTools.CreateCrTaxRowCell(cellName, rowIndex, m_BEInputSlip, Controller.JournalMasters);
            }
        }
        // A null RowCell is the default for every other column and state.
        return null;
    }
    #endregion

    #region private void Table_LeaveInputRow()
    /// <summary>
    /// Runs as the cursor leaves the input row. It can cancel the move with args.Cancel, and
    /// otherwise clears the row and cell recorded for validation.
    /// </summary>
    private void Table_LeaveInputRow(object sender, TORMETO.Controls.InputRowEventArgs args)
    {
        // 進むキーで最終行の最終セルを抜けようとしたときはセル移動をさせない
        Boolean blnUploadKey = false;
        Boolean blnUploadCell = false;

        // Masking with Keys.KeyCode strips the modifier bits, so kd is compared as a bare key
        // while the modifiers are tested on the full KeyData.
        Keys kd = args.KeyData & (Keys.KeyCode);
        // 次のセルへ進むキーかどうか
        if (kd == Keys.Right ||
            ((((args.KeyData) & Keys.Modifiers) != Keys.Shift) &&
                (kd == Keys.Tab || kd == Keys.Return)))
        {
            // Right always counts as moving forward. Tab and Return count unless the modifiers are
            // exactly Shift: Shift+Tab is not forward, but Ctrl+Tab and Ctrl+Shift+Tab are.
            blnUploadKey = true;
        }

        //　システムによって判別を変える
        if (this.ProgramId == "A210" || this.ProgramId == "A710") // 振起伝票
        {
            // Which column counts as the row's last input cell depends on ProgramId; ids not
            // listed here never set blnUploadCell, so they never cancel.
            if (Table.InputName == "CrMoney" || Table.InputName == "CrTaxMoney")      // 振起伝票 貸方金額または貸方消費税
            {
                blnUploadCell = true;
            }
        }
        else if (this.ProgramId == "A220" || this.ProgramId == "A720") // 出納帳
        {
            // A220 and A720 treat RemText and Number2 as the last cells.
            if (Table.InputName == "RemText" || Table.InputName == "Number2")     // 出納帳 摘要または番号
            {
                blnUploadCell = true;
            }
        }

        // 出納帳では番号を入力不可にする
        if (this.ProgramId == "A220" || this.ProgramId == "A720")
        {
            ((TormetoView)Table).BodyColumns.GetCell("Number1").Enabled = false;
            ((TormetoView)Table).BodyColumns.GetCell("Number2").Enabled = false;
        }

        // 最終行の最終セルからは先へ進ませない
        if (blnUploadKey && blnUploadCell && args.RowIndex == 998)
        {
            // The move is cancelled only when a forward key, a last cell for this ProgramId and
            // row index 998 all coincide. In that case m_ValidatingRow and m_ValidatingCellName
            // keep their values, because the return skips the reset below.
            args.Cancel = true;
            return;
        }

        // 入力終了したということで入力チェック用カーソルをクリア
        m_ValidatingRow = -1;
        // Together with the -1 above, this marks that no cell is being validated.
        m_ValidatingCellName = string.Empty;
    }
    #endregion

    #region private void Table_ClickCell()
    /// <summary>
    /// Handles clicks on the eDoc icon column only. The clicked row is taken from args.Point.Y,
    /// which is used both as the row index and, plus one, as the line number passed on.
    /// </summary>
    private void Table_ClickCell(object sender, CellEventArgs args)
    {
        // eDoc列
        if (args.CellName == "EDocIcon")
        {
            // クリックした場所のrowindexのセル値を引っ張ってくる
            var value = this.Table.GetCellValue(args.Point.Y, "EDocIcon");

            // The value comes from Table_DemandCellData, where -1 means no icon. Any non-int
            // value, such as an empty string, is ignored.
            if (value is int)
            {
                var linkIndex = (int) value;

                if (linkIndex != -1)
                {
                    // With EDocLinkButton disabled, clicking an icon does nothing.
                    if (this.EDocLinkButton.Enabled == false)
                    {
                        return;
                    }

                    // The popup is anchored at the bottom-left corner of the clicked cell.
                    Rectangle rect = this.Table.GetCellRectangle(this, args.Point.Y, "EDocIcon");
                    // The whole slip is passed, and the provider tells the integrator which lines
                    // it may offer and which line to update.
                    this.Controller.EDocIntegrator.ShowPopup(
                        this,
                        new Point(rect.Left, rect.Bottom),
                        ToolStripDropDownDirection.Default,
                        this.m_BEInputSlip,
                        ShowPopupOptions.None,
                        this.CreateLineNumberProvider(args.Point.Y + 1)      // 行番号は1始まり
                        );
                }
            }
        }
    }

    /// <summary>
    /// Builds the provider for one target line, where 0 stands for the whole slip and any other
    /// value is a 1-based row. For example, target 3 gives the phrase "3行目", an update list of { 3
    /// }, and menu captions built from that phrase.
    /// </summary>
    private ILineNumberProvider CreateLineNumberProvider(int targetLineNumber)
    {
        // The phrase is computed once here and reused in both captions of the upload menu.
        string uploadLinkLineInfoPhrase = targetLineNumber == 0
                ? "伝票"
                : string.Format("{0}行目", targetLineNumber);

        // The delegates capture this form and targetLineNumber, so the line list is read from
        // m_BEInputSlip when the provider asks for it, not when it is created.
        return new LineNumberProvider(
                () =>      // 行番号一覧の取得処理
                {
                    // 仕訳修正モードなら１行目は伝票単位
                    if (this.Controller.State == JournalClientState.Correct)
                    {
                        // In Correct state the list is 0 followed by the LineNumber of each row
                        // whose RemId is not 0. For example, rows with RemId 5, 0, 7 and line
                        // numbers 1, 2, 3 give 0, 1, 3.
                        return Enumerable.Concat(
                                    new[] { 0 },
                                    this.m_BEInputSlip.DataList
                                        .Where(data => data.RemId != 0)
                                        .Select(data => data.LineNumber));
                    }
                    else
                    {
                        // Outside Correct state every number from 0 through 999 is offered, 1000
                        // values in all.
                        return Enumerable.Range(0, 1000);
                    }
                },
                (purpose, lineNumber) =>       // 行番号文言取得処理
                {
                    // This uses the same wording rule as the phrase computed above and ignores the
                    // purpose argument.
                    return lineNumber == 0
                            ? "伝票"
                            : string.Format("{0}行目", lineNumber);
                },
                "明細行",       // 明細行内容のフォーマット文言
                () =>      // 更新したい行番号の取得処理
                {
                    // 伝票単位（0）の場合はnullを返し、更新しない
                    return targetLineNumber != 0
                            ? new[] { targetLineNumber }
                            : null;
                },
                () =>      // アップロード・リンク追加メニューの取得処理
                {
                    // A single menu entry is returned, holding the target line and its upload and
                    // add-link captions.
                    return new[]
                    {
                        new UploadLinkLineInfo(
                            targetLineNumber,
                            uploadLinkLineInfoPhrase + "にアップロード(&A)...",
                            uploadLinkLineInfoPhrase + "にリンクを追加(&L)...")
                    };
                });
    }

    #endregion

    #region private void Table_DragEnter()
    /// <summary>
    /// Decides the drag effect when a drag enters the table. Files are accepted only while the
    /// controller exists, the table allows dropping and EDocUploadDataArea exists and is enabled.
    /// </summary>
    private void Table_DragEnter(object sender, DragEventArgs e)
    {
        // If any part of the guard fails, the method returns without setting e.Effect.
        if (this.Controller == null
            || Table.AllowDrop == false
            || this.Controller.EDocUploadDataArea == null
            || this.Controller.EDocUploadDataArea.Enabled == false)
        {
            return;
        }

        // The drag coordinates are in screen space, so they are converted to table client space
        // before the row is looked up.
        Point p = this.Table.PointToClient(new Point(e.X, e.Y));
        int rowIndex = this.Table.GetBodyRowIndex(p);

        // The RemId check runs only for an index inside DataList. A point outside the rows skips
        // it and falls through to the file test below.
        if (this.Controller.State == JournalClientState.Correct
            && rowIndex >= 0
            && rowIndex < this.m_BEInputSlip.DataList.Count
            && this.m_BEInputSlip.DataList[rowIndex].RemId == 0)
        {
            // 修正時は登録済みの明細行にしか外部リンクを追加できない
            e.Effect = DragDropEffects.None;
            return;
        }

        // Copy is offered only for dropped files; any other data format gets None.
        e.Effect = e.Data.GetDataPresent(DataFormats.FileDrop) ? DragDropEffects.Copy : DragDropEffects.None;
     }
    #endregion

    #region private void Table_DragLeave()
    /// <summary>
    /// Uses the same guard as the other drag handlers, then calls ClearColumnStyle, the same call
    /// DragOver makes before highlighting a row.
    /// </summary>
    private void Table_DragLeave(object sender, System.EventArgs e)
    {
        if (this.Controller == null
            || Table.AllowDrop == false
            || this.Controller.EDocUploadDataArea == null
            || this.Controller.EDocUploadDataArea.Enabled == false)
        {
            return;
        }

        this.ClearColumnStyle();
    }
    #endregion

    #region private void Table_DragOver()
    /// <summary>
    /// Highlights the row under the cursor as a drop target, or clears the highlight when the row
    /// cannot take a drop.
    /// </summary>
    private void Table_DragOver(object sender, DragEventArgs e)
    {
        if (this.Controller == null
            || Table.AllowDrop == false
            || this.Controller.EDocUploadDataArea == null
            || this.Controller.EDocUploadDataArea.Enabled == false)
        {
            return;
        }

        // Like DragEnter, this converts screen coordinates to client coordinates before
        // hit-testing the row.
        Point p = this.Table.PointToClient(new Point(e.X, e.Y));
        int rowIndex = this.Table.GetBodyRowIndex(p);

        // 目的の行にドロップ出来るか
        if (rowIndex < 0 || rowIndex >= Table.DataRowCount)
        {
            this.ClearColumnStyle();
            return;
        }

        // A row that already has a style is left alone, so repeated DragOver events over the same
        // highlighted row do not clear and recreate its style each time.
        if (Table.Rows[rowIndex].Style != null)
        {
                return;
        }

        // Only Correct state changes e.Effect here: Copy for a row with a RemId, None for one
        // without. In other states the effect is not touched in this method.
        if (this.Controller.State == JournalClientState.Correct)
        {
            if (this.m_BEInputSlip.DataList[rowIndex].RemId == 0)
            {
                // 修正時は登録済みの明細行にしか外部リンクを追加できない
                e.Effect = DragDropEffects.None;
                this.ClearColumnStyle();
                return;
            }
            else
            {
                e.Effect = DragDropEffects.Copy;
            }
        }

        // Styles are cleared before the new row is coloured, so that moving from one row to
        // another does not leave two rows highlighted.
        this.ClearColumnStyle();

        // 外部リンク追加が可能な行の上にいる
        Table.Rows[rowIndex].Style = new TormetoColumnStyle() { BackColor = System.Drawing.Color.NavajoWhite };
    }
    #endregion

}
}
