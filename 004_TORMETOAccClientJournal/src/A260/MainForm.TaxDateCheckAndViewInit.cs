/*
 * Checks a journal slip's date against its tax classes and builds the entry grid's display
 * settings. The check method runs four confirmations in a fixed order: the 8%/5% boundary, the
 * reverse-charge boundary, the consumption tax revision message and the invoice revision message.
 * Each one can stop the save by returning false, which puts focus on the date cell. Each accepted
 * warning clears the caller's isShowMessage flag. The table view setup sets the body text height
 * from the slip style, fills the cell image list and then draws the body.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using TORMETO.BaseFramework;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Controls;
using TORMETO.UITools;
using TORMETO.OutputTools;
using TORMETO.Acc.Client.Journal.Properties;

namespace TORMETO.Acc.Client.Journal.A260
{
    /// <summary>
    /// 振替伝票入力フォームクラスです。
    /// </summary>
    public partial class MainForm : JournalCommonClientBase
    {
        /// <summary>
        /// 入力する日付と税区分が消費税法の施行日に対し一致しているかを確認します。
        /// 検証にて警告した時に isShowMessage に false を設定します。
        /// </summary>
        /// <param name="entity">入力された伝票(BEInputSlip)が渡される。</param>
        /// <param name="isShowMessage">確認メッセージを表示するかどうか。true のままだと伝票の確認メッセージが表示される。</param>
        /// <returns>true または false</returns>
        public override bool CheckInputDateAndTaxClass<T>(T entity, ref bool isShowMessage)
        {
            // Anything that is not a BEInputSlip, including null, fails at once without showing
            // any dialog.
            BEInputSlip beInputSlip = entity as BEInputSlip;
            if (beInputSlip == null)
            {
                return false;
            }

            // The calendar mode is passed to every message builder below so the dates in the text
            // follow the company's setting.
            KoyomiMode koyomi = this.Controller.XComp.Comp.KoyomiMode;
            string updating5PercentTaxClassErrorMessage = string.Empty;

            // Set by the delegate passed to List.Exists. Exists stops at the first entry that
            // returns true, so the captured message variable holds the text built for that entry
            // only.
            bool doesErrorExist = false;

            // 会計期間が 20140401 (消費税法施行日) をまたいでいる場合のみチェックする
            if ((Controller.XComp.Comp.StartDate < 20140401) && (Controller.XComp.Comp.EndDate >= 20140401))
            {
                // 税区分が8%か5%か確認し、警告する
                doesErrorExist = beInputSlip.DataList.Exists(delegate(BEInputSlipData entry)
                {
                    // When the slip date is before the boundary, any 8% class on either side is
                    // flagged. From the boundary on, only a 5% class is examined, and it is
                    // flagged when the related master's default class is 8%. For example, with a
                    // period of 20130401 to 20140331 the outer condition is false (end <
                    // 20140401), so this delegate never runs.
                    if (beInputSlip.Header.Date < 20140401)
                    {
                        // Both debit and credit are tested in one condition, so a single pass over
                        // the entry covers the before-boundary case.
                        if (JournalCommonTools.IsEightPercentTaxClass(Controller.JournalMasters.GetTaxClass(entry.DrTaxClassId)) ||
                            JournalCommonTools.IsEightPercentTaxClass(Controller.JournalMasters.GetTaxClass(entry.CrTaxClassId)))
                        {
                            // The last two flags differ from the after-boundary calls (true,
                            // false), which choose the other wording of the same confirmation.
                            updating5PercentTaxClassErrorMessage = JournalCommonMessage.Question.ConfirmCheckInputDateAndTax("伝票日付", koyomi, false, true);
                            return true;
                        }
                    }
                    else
                    {
                        // 借方
                        if (JournalCommonTools.IsFivePercentTaxClass(Controller.JournalMasters.GetTaxClass(entry.DrTaxClassId)))
                        {
                            // The source of the default class is chosen by priority: a non-zero
                            // ShoId first, then a non-zero HojoId, and only then the account
                            // itself. ShoId is looked up through GetHojo as well.
                            if (entry.DrShoId != 0)
                            {
                                // A null lookup result does not flag the entry; the check just
                                // falls through to the credit side.
                                BEHojo hojo = Controller.JournalMasters.GetHojo(entry.DrShoId);
                                if ((hojo != null) && (JournalCommonTools.IsEightPercentTaxClass(Controller.JournalMasters.GetTaxClass(hojo.DrTaxClassId))))
                                {
                                    updating5PercentTaxClassErrorMessage = JournalCommonMessage.Question.ConfirmCheckInputDateAndTax("伝票日付", koyomi, true, false);
                                    return true;
                                }
                            }
                            else if (entry.DrHojoId != 0)
                            {
                                BEHojo hojo = Controller.JournalMasters.GetHojo(entry.DrHojoId);
                                if ((hojo != null) && (JournalCommonTools.IsEightPercentTaxClass(Controller.JournalMasters.GetTaxClass(hojo.DrTaxClassId))))
                                {
                                    updating5PercentTaxClassErrorMessage = JournalCommonMessage.Question.ConfirmCheckInputDateAndTax("伝票日付", koyomi, true, false);
                                    return true;
                                }
                            }
                            else
                            {
                                // The second argument to GetKmk is false; the result is still
                                // checked for null before use.
                                BEKmk kmk = Controller.JournalMasters.GetKmk(entry.DrKmkId, false);
                                if ((kmk != null) && (JournalCommonTools.IsEightPercentTaxClass(Controller.JournalMasters.GetTaxClass(kmk.DrTaxClassId))))
                                {
                                    updating5PercentTaxClassErrorMessage = JournalCommonMessage.Question.ConfirmCheckInputDateAndTax("伝票日付", koyomi, true, false);
                                    return true;
                                }
                            }
                        }
                        // 貸方
                        if (JournalCommonTools.IsFivePercentTaxClass(Controller.JournalMasters.GetTaxClass(entry.CrTaxClassId)))
                        {
                            // Same priority rule as the debit side, but it reads the masters'
                            // credit default (CrTaxClassId).
                            if (entry.CrShoId != 0)
                            {
                                BEHojo hojo = Controller.JournalMasters.GetHojo(entry.CrShoId);
                                if ((hojo != null) && (JournalCommonTools.IsEightPercentTaxClass(Controller.JournalMasters.GetTaxClass(hojo.CrTaxClassId))))
                                {
                                    updating5PercentTaxClassErrorMessage = JournalCommonMessage.Question.ConfirmCheckInputDateAndTax("伝票日付", koyomi, true, false);
                                    return true;
                                }
                            }
                            else if (entry.CrHojoId != 0)
                            {
                                BEHojo hojo = Controller.JournalMasters.GetHojo(entry.CrHojoId);
                                if ((hojo != null) && (JournalCommonTools.IsEightPercentTaxClass(Controller.JournalMasters.GetTaxClass(hojo.CrTaxClassId))))
                                {
                                    updating5PercentTaxClassErrorMessage = JournalCommonMessage.Question.ConfirmCheckInputDateAndTax("伝票日付", koyomi, true, false);
                                    return true;
                                }
                            }
                            else
                            {
                                BEKmk kmk = Controller.JournalMasters.GetKmk(entry.CrKmkId, false);
                                if ((kmk != null) && (JournalCommonTools.IsEightPercentTaxClass(Controller.JournalMasters.GetTaxClass(kmk.CrTaxClassId))))
                                {
                                    updating5PercentTaxClassErrorMessage = JournalCommonMessage.Question.ConfirmCheckInputDateAndTax("伝票日付", koyomi, true, false);
                                    return true;
                                }
                            }
                        }
                    }

                    // An entry that matches none of the cases does not stop the Exists scan, so
                    // the next entry is checked.
                    return false;
                });
            }

            if (doesErrorExist)
            {
                // Declining returns false here, so none of the later checks run and their dialogs
                // never appear.
                if (!TormetoMessageBox.ShowQuestion(this, updating5PercentTaxClassErrorMessage, this.ProgramName, false))
                {
                    // Focus goes to the Date column of row 0 so the user can correct the slip date
                    // first.
                    SetCellFocus(0, "Date");
                    return false;
                }

                // 警告ダイアログでOKを選択していた場合、メッセージを表示しないようにする。
                isShowMessage = false;
            }

            // 逆進警告を表示する。（適格区分属性だけ警告する）
            string applyReverseChargeTaxClassErrorMessage = string.Empty;

            // This check is separate from the 8%/5% one, so one slip can raise both confirmations
            // in turn.
            bool doesReverseErrorExist = false;

            // 会計期間が 20151001 (逆進施行日) をまたいでいる場合のみチェックする
            if ((Controller.XComp.Comp.StartDate < 20151001) && (Controller.XComp.Comp.EndDate >= 20151001))
            {
                //税区分が逆進か確認し、警告する
                doesReverseErrorExist = beInputSlip.DataList.Exists(delegate(BEInputSlipData entry)
                {
                    // Only slips dated before 20151001 are flagged; a reverse-charge class on a
                    // later date passes this check without a message.
                    if (beInputSlip.Header.Date < 20151001)
                    {
                        BETaxClass drTaxClass = Controller.JournalMasters.GetTaxClass(entry.DrTaxClassId);
                        if (JournalCommonTools.IsReverseChargeTaxClass(drTaxClass))
                        {
                            // The debit class is tested before the credit class, so when both
                            // sides match, the message reflects the debit class. The final
                            // argument comes from TaxClassTool.Is特定課税仕入 for that class.
                            applyReverseChargeTaxClassErrorMessage = JournalCommonMessage.Question.ConfirmCheckInputDateAndTaxForReverseCharge("伝票日付", koyomi, TaxClassTool.Is特定課税仕入(drTaxClass));
                            return true;
                        }
                        //借方、貸方どちらの税区分も確認する
                        BETaxClass crTaxClass = Controller.JournalMasters.GetTaxClass(entry.CrTaxClassId);
                        // The credit class is looked up only after the debit class failed to
                        // match.
                        if (JournalCommonTools.IsReverseChargeTaxClass(crTaxClass))
                        {
                            applyReverseChargeTaxClassErrorMessage = JournalCommonMessage.Question.ConfirmCheckInputDateAndTaxForReverseCharge("伝票日付", koyomi, TaxClassTool.Is特定課税仕入(crTaxClass));
                            return true;
                        }
                    }
                    // Returning false keeps the Exists scan going through the remaining entries.
                    return false;
                });
            }

            // Same confirm-or-abort pattern as the first check: declining refocuses the date, and
            // accepting clears isShowMessage.
            if (doesReverseErrorExist)
            {
                if (!TormetoMessageBox.ShowQuestion(this, applyReverseChargeTaxClassErrorMessage, this.ProgramName, false))
                {
                    SetCellFocus(0, "Date");
                    return false;
                }

                //警告ダイアログでOKを選択していた場合、メッセージを表示しないようにする
                isShowMessage = false;
            }

            //消費税改訂警告を表示する。
            string revisionDateMessage = JournalCommonTools.CreateConsumptionTaxRevisionMessage(beInputSlip, Controller.JournalMasters);
            // A null or empty message from CreateConsumptionTaxRevisionMessage means there is
            // nothing to confirm, so this step is skipped. Unlike the first two checks, this one
            // does not depend on the company's accounting period.
            if (!string.IsNullOrEmpty(revisionDateMessage))
            {
                // This uses ShowQuestionMessage rather than TormetoMessageBox, but a refusal has
                // the same effect as in the earlier checks.
                if (!ShowQuestionMessage(revisionDateMessage, false))
                {
                    SetCellFocus(0, "Date");
                    return false;
                }
                // Clearing the caller's flag after an accepted warning means the caller does not
                // also show its own confirmation.
                isShowMessage = false;
            }

            //インボイス改訂警告を表示する。
            string invoiceDateMessage = JournalCommonTools.CreateInvoiceTaxRevisionMessage(beInputSlip, Controller.JournalMasters);
            // The invoice check comes last and follows the same empty-means-skip rule.
            if (!string.IsNullOrEmpty(invoiceDateMessage))
            {
                if (!ShowQuestionMessage(invoiceDateMessage, false))
                {
                    SetCellFocus(0, "Date");
                    return false;
                }
                // By this point isShowMessage is false if any of the four warnings was shown and
                // accepted.
                isShowMessage = false;
            }

            // Reached only when every confirmation shown was accepted, or when none was needed.
            return true;
        }

        #region テーブルビュー関数

        /// <summary>
        /// テーブルビューを初期化する
        /// </summary>
        private void InitTableView()
        {
            // Other DisplaySlipStyle values match no case, so BodyTextHeight keeps its current
            // value.
            switch (this.Controller.DisplaySlipStyle)
            {
                case DisplaySlipStyle.Narrow:
                    TableView.BodyTextHeight = 3;
                    break;
                case DisplaySlipStyle.Wide:
                    // In the wide style, a company whose BuManageMode is NotManage gets 3 lines;
                    // any other mode gets 4.
                    TableView.BodyTextHeight = this.Controller.XComp.Comp.BuManageMode == BuManageMode.NotManage ? 3 : 4;
                    break;
            }

            // A new ImageList replaces any earlier one. The size and colour depth are set before
            // any image is added.
            TableView.CellIamgeList = new ImageList();
            TableView.CellIamgeList.ImageSize = new Size(20, 20);

            TableView.CellIamgeList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;

            // Images are added in this order: label bitmaps, then in-tran bitmaps, then the
            // failure icon. The failure icon's index therefore equals the total number of bitmaps
            // added before it.
            TableView.CellIamgeList.Images.AddRange(ResourceManager.GetLabelBitmapList(this.Controller.LabelList).ToArray());
            TableView.CellIamgeList.Images.AddRange(ResourceManager.GetInTranBitmapList().ToArray());
            TableView.CellIamgeList.Images.Add(Resources.List_失敗);

            TableView.DisabledViewStyle = DisabledViewStyle.Ghosting;

            // The body is initialised before UpdateView, so the first redraw uses the new text
            // height and images.
            InitializeViewBody();
            TableView.UpdateView();
        }
        #endregion
    }
}
