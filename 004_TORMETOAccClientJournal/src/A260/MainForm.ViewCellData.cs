/*
 * This part of the form supplies the text and image indexes for each cell of a read-only table
 * view of cash-in slips, and sends reference-button clicks in the input table to lookup dialogs.
 * Each view row's Tag holds an index into CashInputSlipList. DemandCellData reads the slip at that
 * index, switches on the cell name, and turns the stored ids into codes or names through
 * Controller.JournalMasters, always from the first entry of the slip's DataList. A cell left at
 * string.Empty shows blank, and the display style and department settings decide whether some
 * cells are filled at all. The input-table handlers send focus back to the view when input is not
 * allowed, and open the lookup dialog that matches the clicked cell.
 */
using System;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.OutputTools;
using System.Drawing;
using TORMETO.Controls;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClientProxy;
using TORMETO.Acc.ClCommon;
using TORMETO.UITools;
using TORMETO.Acc.ClTools;

using TORMETO.Acc.Client.Journal;


namespace TORMETO.Acc.Client.Journal.A260
{
	/// <summary>
	/// 入金伝票入力クライアントアプリケーション
	/// </summary>
	public partial class MainForm : JournalCommonClientBase
	{
        #region ビュー関連

        /// <summary>
        /// TormetoView 要求イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void TableView_DemandCellData(object sender, DemandCellEventArgs args)
        {
            // 既定のデータをクリアする　20040730
            args.NewValue = string.Empty;

            // The slip is found through the row's Tag rather than through RowIndex itself, so the
            // Tag must hold a boxed int. The cast throws if the Tag is null or of another type.
            int SlipIndex = (int)TableView.Rows[args.RowIndex].Tag;

            CashInputSlip CurrentSlip = CashInputSlipList[SlipIndex];
            // A missing slip leaves the cell blank, because NewValue was already set to
            // string.Empty above.
            if (CurrentSlip == null) return;

            // データ作成処理
            switch (args.Name)
            {
                case "MgrCode":
                    {
                        // If the manager id has no master record, Mgr is null and the cell shows
                        // blank instead of throwing. The MgrName case below uses the same lookup
                        // but shows the name.
                        BEMgr Mgr = Controller.JournalMasters.GetMgr(CurrentSlip.InputSlip.Header.MgrId, false);
                        args.NewValue = (Mgr == null) ? string.Empty : Mgr.Code;
                        break;
                    }
                case "MgrName":
                    {
                        BEMgr Mgr = Controller.JournalMasters.GetMgr(CurrentSlip.InputSlip.Header.MgrId, false);
                        args.NewValue = (Mgr == null) ? string.Empty : Mgr.Name;
                        break;
                    }
                case "Date":
                    {
                        IntDate d = CurrentSlip.InputSlip.Header.Date;
                        // An empty IntDate means no date has been entered. NewValue then stays
                        // string.Empty, so the cell is blank.
                        if (d != IntDate.Empty)
                            args.NewValue = d;
                        break;
                    }
                case "Icon":
                    {
                        // An index of -1 shows no icon. A slip with any status message gets the
                        // last image in the list as its marker. For example, with three images the
                        // index is 2, so that image must stay last in the list.
                        if (string.IsNullOrEmpty(CurrentSlip.StatusMessage))
                            args.NewValue = -1;
                        else
                            args.NewValue = TableView.CellIamgeList.Images.Count - 1;   // 最後の画像
                        break;
                    }
                case "JournalNum":
                    {
                        int number = CurrentSlip.InputSlip.Header.Number;
                        // The stored number is shown only when the company numbers journals
                        // monthly and the slip already has a non-zero number. Otherwise the cell
                        // shows "自動" in auto-numbering mode and stays blank if not. For example,
                        // monthly mode with number 0 and auto mode on gives "自動". A non-monthly
                        // company with number 15 and auto mode off gives a blank cell.
                        if (Controller.XComp.Comp.JournalNumberMode == JournalNumberMode.Monthly
                            && number != 0)
                            args.NewValue = number;
                        else
                        {
                            if (Controller.AutoNumberMode)
                                args.NewValue = "自動";
                        }
                        break;
                    }
                case "DrKmkCode":
                    {
                        // The account cells read the debit or credit account of DataList[0] only.
                        // An id with no master record gives a blank cell.
                        BEKmk Kmk = Controller.JournalMasters.GetKmk(CurrentSlip.InputSlip.DataList[0].DrKmkId, false);
                        args.NewValue = (Kmk == null) ? string.Empty : Kmk.Code;
                        break;
                    }
                case "CrKmkCode":
                    {
                        BEKmk Kmk = Controller.JournalMasters.GetKmk(CurrentSlip.InputSlip.DataList[0].CrKmkId, false);
                        args.NewValue = (Kmk == null) ? string.Empty : Kmk.Code;
                        break;
                    }
                case "DrKmkText":
                    {
                        BEKmk Kmk = Controller.JournalMasters.GetKmk(CurrentSlip.InputSlip.DataList[0].DrKmkId, false);
                        args.NewValue = (Kmk == null) ? string.Empty : Kmk.Name;
                        break;
                    }
                case "CrKmkText":
                    {
                        BEKmk Kmk = Controller.JournalMasters.GetKmk(CurrentSlip.InputSlip.DataList[0].CrKmkId, false);
                        args.NewValue = (Kmk == null) ? string.Empty : Kmk.Name;
                        break;
                    }
                case "DrHojoCode":
                    {
                        // The sub-account code cells share the Hojo id with the Cyu cells below.
                        // The HojoType.Hojo check keeps an intermediate account's code out of this
                        // cell.
                        BEHojo hojo = Controller.JournalMasters.GetHojo(CurrentSlip.InputSlip.DataList[0].DrHojoId);
                        args.NewValue = (hojo == null || hojo.HojoType != HojoType.Hojo) ? string.Empty : hojo.Code;
                        break;
                    }
                case "CrHojoCode":
                    {
                        BEHojo hojo = Controller.JournalMasters.GetHojo(CurrentSlip.InputSlip.DataList[0].CrHojoId);
                        args.NewValue = (hojo == null || hojo.HojoType != HojoType.Hojo) ? string.Empty : hojo.Code;
                        break;
                    }
                // The Hojo id holds either a sub-account or an intermediate account: the Cyu
                // cells show it only when it is an intermediate one, as the input table does.
                case "DrCyuCode":
                    {
                        BEHojo hojo = Controller.JournalMasters.GetHojo(CurrentSlip.InputSlip.DataList[0].DrHojoId);
                        args.NewValue = (hojo == null || hojo.HojoType != HojoType.Cyu) ? string.Empty : hojo.Code;
                        break;
                    }
                case "CrCyuCode":
                    {
                        BEHojo hojo = Controller.JournalMasters.GetHojo(CurrentSlip.InputSlip.DataList[0].CrHojoId);
                        args.NewValue = (hojo == null || hojo.HojoType != HojoType.Cyu) ? string.Empty : hojo.Code;
                        break;
                    }
                case "DrHojoText":
                    {
                        // The Hojo name cells have no type check, so the name shows whether the id
                        // refers to a sub-account or to an intermediate account.
                        BEHojo hojo = Controller.JournalMasters.GetHojo(CurrentSlip.InputSlip.DataList[0].DrHojoId);
                        args.NewValue = (hojo == null) ? string.Empty : hojo.Name;
                        break;
                    }
                case "CrHojoText":
                    {
                        BEHojo hojo = Controller.JournalMasters.GetHojo(CurrentSlip.InputSlip.DataList[0].CrHojoId);
                        args.NewValue = (hojo == null) ? string.Empty : hojo.Name;
                        break;
                    }
                case "DrShoCode":
                    {
                        // Sho ids are also looked up through GetHojo, and no HojoType check is
                        // applied, so any record found for the id is shown.
                        BEHojo hojo = Controller.JournalMasters.GetHojo(CurrentSlip.InputSlip.DataList[0].DrShoId);
                        args.NewValue = (hojo == null) ? string.Empty : hojo.Code;
                        break;
                    }
                case "CrShoCode":
                    {
                        BEHojo hojo = Controller.JournalMasters.GetHojo(CurrentSlip.InputSlip.DataList[0].CrShoId);
                        args.NewValue = (hojo == null) ? string.Empty : hojo.Code;
                        break;
                    }
                case "DrShoText":
                    {
                        BEHojo hojo = Controller.JournalMasters.GetHojo(CurrentSlip.InputSlip.DataList[0].DrShoId);
                        args.NewValue = (hojo == null) ? string.Empty : hojo.Name;
                        break;
                    }
                case "CrShoText":
                    {
                        BEHojo hojo = Controller.JournalMasters.GetHojo(CurrentSlip.InputSlip.DataList[0].CrShoId);
                        args.NewValue = (hojo == null) ? string.Empty : hojo.Name;
                        break;
                    }
                case "DrTaxClassCode":
                    {
                        // Tax class codes are filled only in CodeStyle and names only in
                        // NameStyle. The early return leaves the other column blank, since
                        // NewValue was already cleared at the top.
                        if (Controller.DisplaySlipStyle != DisplaySlipStyle.CodeStyle) return;
                        BETaxClass TaxClass = Controller.JournalMasters.GetTaxClass(CurrentSlip.InputSlip.DataList[0].DrTaxClassId);
                        args.NewValue = (TaxClass == null) ? string.Empty : TaxClass.Code;
                        break;
                    }
                case "CrTaxClassCode":
                    {
                        if (Controller.DisplaySlipStyle != DisplaySlipStyle.CodeStyle) return;
                        BETaxClass TaxClass = Controller.JournalMasters.GetTaxClass(CurrentSlip.InputSlip.DataList[0].CrTaxClassId);
                        args.NewValue = (TaxClass == null) ? string.Empty : TaxClass.Code;
                        break;
                    }
                case "DrTaxClassName":
                    {
                        if (Controller.DisplaySlipStyle != DisplaySlipStyle.NameStyle) return;
                        BETaxClass TaxClass = Controller.JournalMasters.GetTaxClass(CurrentSlip.InputSlip.DataList[0].DrTaxClassId);
                        args.NewValue = (TaxClass == null) ? string.Empty : TaxClass.Name;
                        break;
                    }
                case "CrTaxClassName":
                    {
                        if (Controller.DisplaySlipStyle != DisplaySlipStyle.NameStyle) return;
                        BETaxClass TaxClass = Controller.JournalMasters.GetTaxClass(CurrentSlip.InputSlip.DataList[0].CrTaxClassId);
                        args.NewValue = (TaxClass == null) ? string.Empty : TaxClass.Name;
                        break;
                    }
                case "DrBuCode":
                    {
                        // 部門管理を使わない場合は非表示
                        BEKmk Kmk = Controller.JournalMasters.GetKmk(CurrentSlip.InputSlip.DataList[0].DrKmkId, false);
                        // Whether departments apply is decided by JournalCommonTools.GetBuEnabled
                        // from the debit account and the company settings. When it returns false
                        // the cell stays blank, even if a department id is stored.
                        if (!JournalCommonTools.GetBuEnabled(Kmk, Controller.XComp.Comp)) return;

                        // 部門を表示する
                        BEBu Bu = Controller.JournalMasters.GetBu(CurrentSlip.InputSlip.DataList[0].DrBuId, false);
                        args.NewValue = Bu == null ? string.Empty : Bu.Code;
                        break;
                    }
                case "CrBuCode":
                    {
                        // 部門管理を使わない場合は非表示
                        BEKmk Kmk = Controller.JournalMasters.GetKmk(CurrentSlip.InputSlip.DataList[0].CrKmkId, false);
                        // The credit side checks the credit account, so one slip can show a
                        // department on one side and a blank on the other.
                        if (!JournalCommonTools.GetBuEnabled(Kmk, Controller.XComp.Comp)) return;

                        // 部門を表示する
                        BEBu Bu = Controller.JournalMasters.GetBu(CurrentSlip.InputSlip.DataList[0].CrBuId, false);
                        args.NewValue = Bu == null ? string.Empty : Bu.Code;
                        break;
                    }
                case "DrBuText":
                    {
                        // Department names need both NameStyle and enabled departments. The
                        // department code cells have no style check, so the code shows in either
                        // style.
                        if (Controller.DisplaySlipStyle != DisplaySlipStyle.NameStyle)
                            return;

                        // 部門管理を使わない場合は非表示
                        BEKmk Kmk = Controller.JournalMasters.GetKmk(CurrentSlip.InputSlip.DataList[0].DrKmkId, false);
                        if (!JournalCommonTools.GetBuEnabled(Kmk, Controller.XComp.Comp)) return;

                        // 部門を表示する
                        BEBu Bu = Controller.JournalMasters.GetBu(CurrentSlip.InputSlip.DataList[0].DrBuId, false);
                        args.NewValue = (Bu == null) ? string.Empty : Bu.Name;
                        break;
                    }
                case "CrBuText":
                    {
                        if (Controller.DisplaySlipStyle != DisplaySlipStyle.NameStyle)
                            return;

                        // 部門管理を使わない場合は非表示
                        BEKmk Kmk = Controller.JournalMasters.GetKmk(CurrentSlip.InputSlip.DataList[0].CrKmkId, false);
                        if (!JournalCommonTools.GetBuEnabled(Kmk, Controller.XComp.Comp)) return;

                        // 部門を表示する
                        BEBu Bu = Controller.JournalMasters.GetBu(CurrentSlip.InputSlip.DataList[0].CrBuId, false);
                        args.NewValue = (Bu == null) ? string.Empty : Bu.Name;
                        break;
                    }
                case "Money":
                    {
                        // The amount is taken from the debit money of the first entry only. A zero
                        // amount leaves the cell blank.
                        if (CurrentSlip.InputSlip.DataList[0].DrMoney != decimal.Zero)
                            args.NewValue = CurrentSlip.InputSlip.DataList[0].DrMoney;
                        break;
                    }
                case "TaxMoney":        // 消費税額
                    {
                        // The side with the larger absolute tax wins, and a tie goes to the credit
                        // side. For example, Dr -500 and Cr 300 give |-500| > 300, so -500 is
                        // shown with its sign. Dr 0 and Cr 0 give zero, so the cell is blank.
                        decimal taxMoney = Math.Abs(CurrentSlip.InputSlip.DataList[0].DrTaxMoney) > Math.Abs(CurrentSlip.InputSlip.DataList[0].CrTaxMoney) ?
                            CurrentSlip.InputSlip.DataList[0].DrTaxMoney :
                            CurrentSlip.InputSlip.DataList[0].CrTaxMoney;
                        if (taxMoney != decimal.Zero)
                            args.NewValue = taxMoney;
                        break;
                    }
                case "TaxCalcMode":     // 消費税計算モード
                    {
                        decimal taxMoney = Math.Abs(CurrentSlip.InputSlip.DataList[0].DrTaxMoney) > Math.Abs(CurrentSlip.InputSlip.DataList[0].CrTaxMoney) ?
                            CurrentSlip.InputSlip.DataList[0].DrTaxMoney :
                            CurrentSlip.InputSlip.DataList[0].CrTaxMoney;
                        // The mode is chosen by the same comparison as the amount, so it belongs
                        // to the side whose tax would be shown. A tie takes the credit side's
                        // mode.
                        TaxCalcMode mode = Math.Abs(CurrentSlip.InputSlip.DataList[0].DrTaxMoney) > Math.Abs(CurrentSlip.InputSlip.DataList[0].CrTaxMoney) ?
                            CurrentSlip.InputSlip.DataList[0].DrTaxCalcMode :
                            CurrentSlip.InputSlip.DataList[0].CrTaxCalcMode;

                        // With no tax amount the mark is not shown. Include shows "(" and Exclude
                        // shows ">". Any other mode leaves the cell blank.
                        if (taxMoney == decimal.Zero) return;
                        if (mode == TaxCalcMode.Include)
                            args.NewValue = "(";
                        else if (mode == TaxCalcMode.Exclude)
                            args.NewValue = ">";
                        break;
                    }
                case "Label":
                    {
                        // LabelId 0 means no label and gives image index -1. Other ids are 1-based
                        // and are shifted to 0-based image indexes, so LabelId 3 shows image 2.
                        if (CurrentSlip.InputSlip.DataList[0].LabelId == 0)
                            args.NewValue = -1;
                        else
                            args.NewValue = CurrentSlip.InputSlip.DataList[0].LabelId - 1;
                        break;
                    }
                case "InTranName":
                    {
                        // The cell shows an image, and GetInTranImageIndex converts the entry's
                        // InTranType into the index of that image.
                        args.NewValue = JournalCommonTools.GetInTranImageIndex(CurrentSlip.InputSlip.DataList[0].InTranType);
                        break;
                    }
                case "RemText":
                    {
                        // The summary and the two number fields below are passed through
                        // unchanged, with no blank handling of their own.
                        args.NewValue = CurrentSlip.InputSlip.DataList[0].Summary;
                        break;
                    }
                case "Number1":
                    {
                        args.NewValue = CurrentSlip.InputSlip.DataList[0].Number1;
                        break;
                    }
                case "Number2":
                    {
                        args.NewValue = CurrentSlip.InputSlip.DataList[0].Number2;
                        break;
                    }
                default:
                    {
                        args.NewValue = string.Empty;   // ここでエンプティを作らないと、行全体の背景色をセットできない　20040707
                        break;
                    }
            } // switch
        }


        #endregion

        #region ＴableInput　に関する部分

        /// <summary>
        /// When CanInput is false, any attempt to enter the input table moves focus back to the
        /// view, so the input cells cannot be edited.
        /// </summary>
        private void TableInput_Enter(object sender, EventArgs e)
        {
            // 入力不可
            if (!this.CanInput)
            {
                // ビューへフォーカス移動
                TableView.Focus();
            }
        }

        /// <summary>
        /// The handler chooses a dialog from the clicked cell's name. For the paired debit/credit
        /// cells it passes args.Point.Y and the cell name, so the dialog knows which row and which
        /// side to fill. A cell name not listed here does nothing.
        /// </summary>
        private void TableInput_ClickRefButton(object sender, CellEventArgs args)
        {
            if (args.CellName == "MgrCode")
            {
                // The manager dialog takes no row or cell arguments, because the manager belongs
                // to the slip header rather than to a debit or credit side.
                this.ShowMgrRefDialog();
            }
            else if (args.CellName == "DrKmkCode" || args.CellName == "CrKmkCode")
            {
                this.ShowKmkRefDialog(args.Point.Y, args.CellName);
            }
            else if (args.CellName == "DrHojoCode" || args.CellName == "CrHojoCode")
            {
                this.ShowHojoRefDialog(args.Point.Y, args.CellName);
            }
            else if (args.CellName == "DrCyuCode" || args.CellName == "CrCyuCode")
            {
                // The Cyu buttons open their own dialog, separate from the Hojo one, even though
                // both cells store their choice in the same Hojo id.
                this.ShowCyuRefDialog(args.Point.Y, args.CellName);
            }
            else if (args.CellName == "DrShoCode" || args.CellName == "CrShoCode")
            {
                this.ShowShoRefDialog(args.Point.Y, args.CellName);
            }
            else if (args.CellName == "DrTaxClassCode" || args.CellName == "CrTaxClassCode")
            {
                this.ShowTaxClassRefDialog(args.Point.Y, args.CellName);
            }
            else if (args.CellName == "DrBuCode" || args.CellName == "CrBuCode")
            {
                this.ShowBuRefDialog(args.Point.Y, args.CellName);
            }
            else if (args.CellName == "RemCode" || args.CellName == "RemText")
            {
                // RemCode and RemText both open the same summary dialog, with no arguments.
                this.ShowRemRefDialog();
            }
        }
        #endregion
    }
}
