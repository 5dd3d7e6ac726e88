/*
 * Backs the condition dialog of one report: it validates the entered conditions before output, and
 * it handles the reference buttons and combo and checkbox changes that fill in codes and toggle
 * options. CheckErr is the gate. It first settles every date and department range control, then
 * looks up the individually entered codes through ReportController, and only when they pass does
 * it defer to the base check. Each reference-button handler builds a new PelrinixRefController
 * from the controller's SysInfo and ClientInfo and opens a lookup dialog. It then writes the
 * picked record's code back into the control that raised the event, or sets Cancel when nothing
 * usable came back. The format, target-slip and checkbox handlers keep dependent controls in step:
 * the company-name checkbox's Enabled state, the enabled state of the direct-delivery checkboxes,
 * and the label of the first sort-order item.
 */
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.UITools;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace TORMETO.Pelrinix.Client.Report.H4600
{
    internal partial class ConditionDialog : PelrinixReportConditionDialogBase
    {
        /// <summary>
        /// Returns false at the first failing rule, after showing an exclamation box and moving
        /// focus to the offending box; returns the base class result when every rule passes.
        /// </summary>
        protected override bool CheckErr()
        {
            // 日付チェック及び範囲入替え
            this.RangeDateInputDateUri.CompleteCurrent();
            // Each range control completes its pending entry before Exchange runs, so the swap and
            // every later check work on finished values; all four date ranges go through this
            // pairing.
            this.RangeDateInputDateUri.Exchange();
            this.RangeDateInputDateJuc.CompleteCurrent();
            this.RangeDateInputDateJuc.Exchange();

            this.RangeDateJuc.CompleteCurrent();
            this.RangeDateJuc.Exchange();

            this.RangeDateUri.CompleteCurrent();
            this.RangeDateUri.Exchange();
            this.RangeDateInputDateUri.CompleteCurrent();
            this.RangeDateInputDateUri.Exchange();
            this.RangeDateInputDateJuc.CompleteCurrent();
            this.RangeDateInputDateJuc.Exchange();

            this.RangeDateJuc.CompleteCurrent();
            this.RangeDateJuc.Exchange();
            this.RangeDateUri.CompleteCurrent();
            this.RangeDateUri.Exchange();

            // 部門
            RangeCodeSetUriBumon.CompleteCurrent();
            // Both department ranges finish their current entries before the base check reads
            // them.
            RangeCodeSetJucBumon.CompleteCurrent();

            // コードチェック
            if (this.ReportController.ConditionCollection[0].SelectedIndex == 2)
            {
                // Only the customer slots are checked when the first condition's selected index is
                // 2; they are checked in this list order, which decides which box gets focus on
                // failure.
                List<TormetoCodeSet> validationTarget = new List<TormetoCodeSet>
                {
                    CodeSetKobetsu1,
                    CodeSetKobetsu2,
                    CodeSetKobetsu3,
                    CodeSetKobetsu4,
                    CodeSetKobetsu5,
                    CodeSetKobetsu6,
                    CodeSetKobetsu7,
                    CodeSetKobetsu8,
                    CodeSetKobetsu9,
                    CodeSetKobetsu10,
                    CodeSetKobetsu11,
                    CodeSetKobetsu12
                };

                // Empty slots are skipped entirely, so gaps between filled boxes are allowed and
                // an all-empty list passes this block.
                for (int i = 0; i < validationTarget.Count; i++)
                {
                    if (!PelrinixStringTool.IsNullOrEmpty(validationTarget[i].CodeText))
                    {
                        // Compares the current box only with earlier ones using ==, an exact
                        // ordinal match; for example, if boxes 1 and 3 both hold "100", the
                        // duplicate is caught at i = 2, m = 0, and focus goes to box 3.
                        for (int m = 0; m < i; m++)
                        {
                            if (validationTarget[m].CodeText == validationTarget[i].CodeText)
                            {
                                TormetoMessageBox.ShowExclamation(this, "得意先コードが重複しています。", this.ReportController.Caption);
                                validationTarget[i].Focus();
                                return false;
                            }
                        }

                        // The duplicate test runs before this lookup, so a repeated code is
                        // reported as a duplicate even if it is also unregistered.
                        var result = this.ReportController.GetTms(validationTarget[i].CodeText);

                        // A null or empty Target list means the code matched no record.
                        if (result.Target == null || result.Target.Count == 0)
                        {
                            TormetoMessageBox.ShowExclamation(this, "得意先コードが未登録です。", this.ReportController.Caption);
                            validationTarget[i].Focus();
                            return false;
                        }

                        // Only the first returned record's lock type is examined; a reference lock
                        // rejects the code even though it is registered.
                        if (result.Target[0].BumonLockType == BumonLockType.BumonRefLock)
                        {
                            TormetoMessageBox.ShowExclamation(this, string.Format("この{0}は参照権限のない部門が設定されています。", "得意先"), this.ReportController.Caption);
                            validationTarget[i].Focus();
                            return false;
                        }
                    }
                }
            }

            if (this.ReportController.ConditionCollection[0].SelectedIndex == 3)
            {
                // The second set of twelve slots is validated when the selected index is 3, with
                // the same duplicate-then-lookup order.
                List<TormetoCodeSet> validationTarget = new List<TormetoCodeSet>
                {
                    CodeSetChokusoKobetsu1,
                    CodeSetChokusoKobetsu2,
                    CodeSetChokusoKobetsu3,
                    CodeSetChokusoKobetsu4,
                    CodeSetChokusoKobetsu5,
                    CodeSetChokusoKobetsu6,
                    CodeSetChokusoKobetsu7,
                    CodeSetChokusoKobetsu8,
                    CodeSetChokusoKobetsu9,
                    CodeSetChokusoKobetsu10,
                    CodeSetChokusoKobetsu11,
                    CodeSetChokusoKobetsu12
                };

                // Unlike the customer loop, this one has no department-lock step; registration
                // alone is enough.
                for (int i = 0; i < validationTarget.Count; i++)
                {
                    if (!PelrinixStringTool.IsNullOrEmpty(validationTarget[i].CodeText))
                    {
                        for (int m = 0; m < i; m++)
                        {
                            if (validationTarget[m].CodeText == validationTarget[i].CodeText)
                            {
                                TormetoMessageBox.ShowExclamation(this, "直送先コードが重複しています。", this.ReportController.Caption);
                                validationTarget[i].Focus();
                                return false;
                            }
                        }

                        // Looks up the code with GetYms, the lookup that matches the
                        // direct-delivery slots, instead of GetTms.
                        var result = this.ReportController.GetYms(validationTarget[i].CodeText);

                        if (result.Target == null || result.Target.Count == 0)
                        {
                            TormetoMessageBox.ShowExclamation(this, "直送先コードが未登録です。", this.ReportController.Caption);
                            validationTarget[i].Focus();
                            return false;
                        }
                    }
                }
            }

            // Reached only when no individual code failed, so base rules never run on input
            // already rejected here.
            return base.CheckErr();
        }

        protected override void SetStatusMessage(object sender, EventArgs e)
        {
            // Adds nothing to the base behaviour; kept as an override point.
            base.SetStatusMessage(sender, e);
        }

        private void LabeledComboBoxFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Shifts the zero-based index up by one: index 0 through 6 gives 1 through 7 and
            // enables the checkbox, while index 7 gives 8 and no selection (-1) gives 0, both
            // disabling it.
            int selectedIndex = this.LabeledComboBoxFormat.SelectedIndex + 1;


            if (1 <= selectedIndex && selectedIndex <= 7)
            {
                this.CheckBoxOutputCompanyName.Enabled = true;
            }
            else
            {
                this.CheckBoxOutputCompanyName.Enabled = false;
            }
        }

        private PelrinixRefResult<BESakuinTms> OnCodeSetClickReferButtonTokui(IWin32Window owner, PelrinixRefController pelrinixRefDialog, UIParts.OutputCondition.RefDataEventArgs e)
        {
            PelrinixRefResult<BESakuinTms> result = new PelrinixRefResult<BESakuinTms>();
            // Opens the customer lookup seeded with e.InitializeCode, then copies the dialog
            // status into e.DialogResult so callers holding the event args also see whether it was
            // cancelled.
            result = pelrinixRefDialog.ShowTms(owner, e.ReferButton, SakuinMasterTypeTms.EigyoMojiKana, 0, OnOffType.Off, e.InitializeCode, BumonOutputType.Output);
            e.DialogResult = result.DialogStatus;

            return result;
        }

        private PelrinixRefResult<BESakuinYms> OnCodeSetClickReferButtonChokuso(IWin32Window owner, PelrinixRefController pelrinixRefDialog, UIParts.OutputCondition.RefDataEventArgs e)
        {
            PelrinixRefResult<BESakuinYms> result = new PelrinixRefResult<BESakuinYms>();
            // Opens the direct-delivery lookup with an empty string as its fourth argument and the
            // initial code last; the status is copied to e the same way.
            result = pelrinixRefDialog.ShowYms(owner, e.ReferButton, OnOffType.Off, string.Empty, e.InitializeCode);
            e.DialogResult = result.DialogStatus;

            return result;
        }

        private PelrinixRefResult<BEEMSB> OnCodeSetClickReferButtonBumon(IWin32Window owner, PelrinixRefController pelrinixRefDialog, UIParts.OutputCondition.RefDataEventArgs e)
        {
            PelrinixRefResult<BEEMSB> result = new PelrinixRefResult<BEEMSB>();
            // Shows the department dialog over BaseMultiOutputRange; e.DialogResult is left
            // unchanged, so callers must read DialogStatus from the returned result.
            result = pelrinixRefDialog.ShowEmsb(this.BaseMultiOutputRange, e.ReferButton, e.InitializeCode, BumonOutputType.Output);

            return result;
        }

        private PelrinixRefResult<BEEMST> OnCodeSetClickReferButtonTanto(IWin32Window owner, PelrinixRefController pelrinixRefDialog, UIParts.OutputCondition.RefDataEventArgs e)
        {
            PelrinixRefResult<BEEMST> result = new PelrinixRefResult<BEEMST>();
            // Same pattern as the department helper, but for the person-in-charge master; the
            // caller takes emst_kbn from the target.
            result = pelrinixRefDialog.ShowEmst(this.BaseMultiOutputRange, e.ReferButton, e.InitializeCode, BumonOutputType.Output);

            return result;
        }


        private PelrinixRefResult<BEEMS> OnCodeSetClickReferButtonKubun(IWin32Window owner, PelrinixRefController pelrinixRefDialog, UIParts.OutputCondition.RefDataEventArgs e, EmsId selectEms)
        {
            PelrinixRefResult<BEEMS> result = new PelrinixRefResult<BEEMS>();
            // The selectEms argument picks which classification master the shared dialog lists, so
            // one helper serves all five kubun cases.
            result = pelrinixRefDialog.ShowEms(this.BaseMultiOutputRange, e.ReferButton, selectEms, e.InitializeCode);

            return result;
        }

        #region 基本情報タブ上部・特定ダイアログ起動時

        /// <summary>
        /// Maps the search condition's currently selected column to its lookup dialog and returns
        /// the picked code, or an empty string when the user cancels or the column has no case
        /// below.
        /// </summary>
        private string GetSearchConditionCollectionText(IWin32Window owner, Control refButton, UIParts.OutputCondition.PelrinixSearchCondition condition, string initializeCode)
        {
            // The selected combo item is cast through object, so an item of another type throws
            // InvalidCastException here.
            UIParts.OutputCondition.SearchConditionItem searchableColumn =
                            (UIParts.OutputCondition.SearchConditionItem)(object)condition.LabeledComboSelectedItem;
            PelrinixRefController pelrinixRefDialog = new PelrinixRefController(this.ReportController.SysInfo, this.ReportController.ClientInfo);
            UIParts.OutputCondition.RefDataEventArgs e;
            string text = string.Empty;

            // Every case builds RefDataEventArgs seeded with initializeCode, so the dialog opens
            // at the code already typed in the range box.
            switch (searchableColumn.KomokuID_Cond)
            {
                case KomokuID_Cond.tms_code:
                    e = new UIParts.OutputCondition.RefDataEventArgs(
                        KomokuID.tms_code
                        , UIParts.OutputCondition.RefDataEventArgs.ClickControlType.RangeCodeSet参照
                        , refButton
                        , DialogResult.None
                        , initializeCode
                        );

                    // The customer case returns TokuisakiCode from the picked record.
                    PelrinixRefResult<BESakuinTms> resultTms = OnCodeSetClickReferButtonTokui(SearchConditionCollection, pelrinixRefDialog, e);

                    if (resultTms != null && resultTms.DialogStatus != DialogResult.Cancel)
                    {
                        text = resultTms.Target.TokuisakiCode;
                    }
                    break;

                case KomokuID_Cond.usr_bumon:
                    e = new UIParts.OutputCondition.RefDataEventArgs(
                        KomokuID.usr_bumon
                        , UIParts.OutputCondition.RefDataEventArgs.ClickControlType.RangeCodeSet参照
                        , refButton
                        , DialogResult.None
                        , initializeCode
                        );

                    PelrinixRefResult<BEEMSB> resultBumon = OnCodeSetClickReferButtonBumon(SearchConditionCollection, pelrinixRefDialog, e);

                    if (resultBumon != null && resultBumon.DialogStatus != DialogResult.Cancel)
                    {
                        // Departments return emsb_kbn rather than a customer code.
                        text = resultBumon.Target.emsb_kbn;
                    }
                    break;

                case KomokuID_Cond.usr_tanto:
                    e = new UIParts.OutputCondition.RefDataEventArgs(
                        KomokuID.usr_tanto
                        , UIParts.OutputCondition.RefDataEventArgs.ClickControlType.RangeCodeSet参照
                        , refButton
                        , DialogResult.None
                        , initializeCode
                        );

                    PelrinixRefResult<BEEMST> resultTanto = OnCodeSetClickReferButtonTanto(SearchConditionCollection, pelrinixRefDialog, e);

                    if (resultTanto != null && resultTanto.DialogStatus != DialogResult.Cancel)
                    {
                        text = resultTanto.Target.emst_kbn;
                    }
                    break;

                case KomokuID_Cond.usr_kubun1:
                    e = new UIParts.OutputCondition.RefDataEventArgs(
                        KomokuID.usr_kubun1
                        , UIParts.OutputCondition.RefDataEventArgs.ClickControlType.RangeCodeSet参照
                        , refButton
                        , DialogResult.None
                        , initializeCode
                        );

                    // usr_kubun1 through usr_kubun5 map to EmsId.usr_kbn11 through usr_kbn15 in
                    // order; each returns ems_kbn.
                    PelrinixRefResult<BEEMS> result11 = OnCodeSetClickReferButtonKubun(SearchConditionCollection, pelrinixRefDialog, e, EmsId.usr_kbn11);

                    if (result11 != null && result11.DialogStatus != DialogResult.Cancel)
                    {
                        text = result11.Target.ems_kbn;
                    }
                    break;

                case KomokuID_Cond.usr_kubun2:
                    e = new UIParts.OutputCondition.RefDataEventArgs(
                        KomokuID.usr_kubun2
                        , UIParts.OutputCondition.RefDataEventArgs.ClickControlType.RangeCodeSet参照
                        , refButton
                        , DialogResult.None
                        , initializeCode
                        );

                    PelrinixRefResult<BEEMS> result12 = OnCodeSetClickReferButtonKubun(SearchConditionCollection, pelrinixRefDialog, e, EmsId.usr_kbn12);

                    if (result12 != null && result12.DialogStatus != DialogResult.Cancel)
                    {
                        text = result12.Target.ems_kbn;
                    }
                    break;

                case KomokuID_Cond.usr_kubun3:
                    e = new UIParts.OutputCondition.RefDataEventArgs(
                        KomokuID.usr_kubun3
                        , UIParts.OutputCondition.RefDataEventArgs.ClickControlType.RangeCodeSet参照
                        , refButton
                        , DialogResult.None
                        , initializeCode
                        );

                    PelrinixRefResult<BEEMS> result13 = OnCodeSetClickReferButtonKubun(SearchConditionCollection, pelrinixRefDialog, e, EmsId.usr_kbn13);

                    if (result13 != null && result13.DialogStatus != DialogResult.Cancel)
                    {
                        text = result13.Target.ems_kbn;
                    }
                    break;

                case KomokuID_Cond.usr_kubun4:
                    e = new UIParts.OutputCondition.RefDataEventArgs(
                        KomokuID.usr_kubun4
                        , UIParts.OutputCondition.RefDataEventArgs.ClickControlType.RangeCodeSet参照
                        , refButton
                        , DialogResult.None
                        , initializeCode
                        );

                    PelrinixRefResult<BEEMS> result14 = OnCodeSetClickReferButtonKubun(SearchConditionCollection, pelrinixRefDialog, e, EmsId.usr_kbn14);

                    if (result14 != null && result14.DialogStatus != DialogResult.Cancel)
                    {
                        text = result14.Target.ems_kbn;
                    }
                    break;

                case KomokuID_Cond.usr_kubun5:
                    e = new UIParts.OutputCondition.RefDataEventArgs(
                        KomokuID.usr_kubun5
                        , UIParts.OutputCondition.RefDataEventArgs.ClickControlType.RangeCodeSet参照
                        , refButton
                        , DialogResult.None
                        , initializeCode
                        );

                    PelrinixRefResult<BEEMS> result15 = OnCodeSetClickReferButtonKubun(SearchConditionCollection, pelrinixRefDialog, e, EmsId.usr_kbn15);

                    if (result15 != null && result15.DialogStatus != DialogResult.Cancel)
                    {
                        text = result15.Target.ems_kbn;
                    }
                    break;

            }

            // text stays empty for any KomokuID_Cond value without a case, and the callers treat
            // that as a cancel.
            return text;

        }

        #endregion 基本情報タブ上部・特定ダイアログ起動時


        #region 基本情報・その他タブ上部・特定ダイアログ起動時イベント

        /// <summary>
        /// FROM参照ボタンのイベント
        /// </summary>
        private void SearchConditionCollection_RangeCodeSetClickFromReferButton2(object sender, CancelEventArgs e)
        {
            // sender is both the search condition and the dialog owner; the From box's current
            // text seeds the lookup.
            UIParts.OutputCondition.PelrinixSearchCondition condition = (UIParts.OutputCondition.PelrinixSearchCondition)sender;
            string text = string.Empty;
            text = GetSearchConditionCollectionText((IWin32Window)sender, condition.RangeCodeFromReferButton, condition, condition.RangeCodeFromCodeText);
            // An empty result covers a cancel, an unmapped column and a record whose code is
            // blank; all three leave the From text untouched and cancel the event.
            if (!PelrinixStringTool.IsNullOrEmpty(text))
            {
                condition.RangeCodeFromCodeText = text;
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// TO参照ボタンのイベント        
        /// </summary>
        private void SearchConditionCollection_RangeCodeSetClickToReferButton2(object sender, CancelEventArgs e)
        {
            UIParts.OutputCondition.PelrinixSearchCondition condition = (UIParts.OutputCondition.PelrinixSearchCondition)sender;
            string text = string.Empty;
            // Mirrors the From handler with the To button and text; the branches are written in
            // reverse order but have the same effect.
            text = GetSearchConditionCollectionText((IWin32Window)sender, condition.RangeCodeToReferButton, condition, condition.RangeCodeToCodeText);
            if (PelrinixStringTool.IsNullOrEmpty(text))
            {
                e.Cancel = true;
            }
            else
            {
                condition.RangeCodeToCodeText = text;
            }
        }

        #endregion 基本情報・その他タブ上部・特定ダイアログ起動時イベント

        #region 得意先の参照ボタン押下イベント

        /// <summary>
        /// 得意先の参照ボタン押下イベント
        /// </summary>
        private void RangeCodeSetKobetsu_ClickReferButton2(object sender, CancelEventArgs e)
        {
            // Serves every individual customer slot; sender tells which TormetoCodeSet to fill.
            TormetoCodeSet control = (TormetoCodeSet)sender;
            UIParts.OutputCondition.RefDataEventArgs refDataEventArgs = new UIParts.OutputCondition.RefDataEventArgs(
                        KomokuID.tms_code
                        , UIParts.OutputCondition.RefDataEventArgs.ClickControlType.RangeCodeSet参照
                        , control.ReferButton
                        , DialogResult.None
                        , string.Empty
                        );
            PelrinixRefController pelrinixRefDialog = new PelrinixRefController(this.ReportController.SysInfo, this.ReportController.ClientInfo);
            PelrinixRefResult<BESakuinTms> resultTms = OnCodeSetClickReferButtonTokui((IWin32Window)sender, pelrinixRefDialog, refDataEventArgs);

            if (resultTms != null && resultTms.DialogStatus != DialogResult.Cancel)
            {
                // Only an accepted dialog overwrites the slot; cancelling keeps the old code and
                // sets e.Cancel.
                control.CodeText = resultTms.Target.TokuisakiCode;
            }
            else
            {
                e.Cancel = true;
            }
        }

        #endregion 得意先の参照ボタン押下イベント

        #region 直送先の参照ボタン押下イベント

        /// <summary>
        /// 直送先の参照ボタン押下イベント
        /// </summary>
        private void RangeCodeSetChokusoKobetsu_ClickReferButton2(object sender, CancelEventArgs e)
        {
            TormetoCodeSet control = (TormetoCodeSet)sender;
            // Same flow as the customer slot handler, but it opens the direct-delivery dialog and
            // writes back ChokusosakiCode.
            UIParts.OutputCondition.RefDataEventArgs refDataEventArgs = new UIParts.OutputCondition.RefDataEventArgs(
                        KomokuID.chokusou_code
                        , UIParts.OutputCondition.RefDataEventArgs.ClickControlType.RangeCodeSet参照
                        , control.ReferButton
                        , DialogResult.None
                        , string.Empty
                        );
            PelrinixRefController pelrinixRefDialog = new PelrinixRefController(this.ReportController.SysInfo, this.ReportController.ClientInfo);
            PelrinixRefResult<BESakuinYms> resultYms = OnCodeSetClickReferButtonChokuso((IWin32Window)sender, pelrinixRefDialog, refDataEventArgs);

            if (resultYms != null && resultYms.DialogStatus != DialogResult.Cancel)
            {
                control.CodeText = resultYms.Target.ChokusosakiCode;
            }
            else
            {
                e.Cancel = true;
            }
        }

        #endregion 直送先の参照ボタン押下イベント

        #region その他タブ・詳細条件タブ部門・担当ダイアログ起動時イベント

        private void LabeledComboBoxTargetDenUri_SelectedIndexChanged(object sender, EventArgs e)
        {
            //売上書式は、対象伝票の指定によって、直送順、得意先順の表示を変更する。
            TormetoLabeledComboBox control = (TormetoLabeledComboBox)sender;
            // Target index 2 disables the direct-delivery checkbox but does not clear it, so
            // switching back to another index with it still checked restores the direct-delivery
            // label below.
            CheckBoxSendChokusosakiUri.Enabled = (!(control.SelectedIndex == 2));
            // The first sort item reads direct-delivery order only while the box is checked and
            // the target is not index 2; otherwise it reads customer order.
            if (CheckBoxSendChokusosakiUri.Checked && control.SelectedIndex != 2)
            {
                LabeledComboBoxOrderUri.Items[0] = "直送先コード順";
            }
            else
            {
                LabeledComboBoxOrderUri.Items[0] = "得意先コード順";
            }

        }

        private void LabeledComboBoxTargetDenJuc_SelectedIndexChanged(object sender, EventArgs e)
        {
            //受注書式は、対象伝票の指定によって、直送順、得意先順の表示を変更する。
            TormetoLabeledComboBox control = (TormetoLabeledComboBox)sender;
            // Same rule as the sales handler, applied to the order-side checkbox and sort combo.
            CheckBoxSendChokusosakiJuc.Enabled = (!(control.SelectedIndex == 2));
            if (CheckBoxSendChokusosakiJuc.Checked && control.SelectedIndex != 2)
            {
                LabeledComboBoxOrderJuc.Items[0] = "直送先コード順";
            }
            else
            {
                LabeledComboBoxOrderJuc.Items[0] = "得意先コード順";
            }

        }

        private void CheckBoxSendChokusosakiUri_CheckedChanged(object sender, EventArgs e)
        {
            //売上書式は、対象伝票の指定によって、直送順、得意先順の表示を変更する。
            TormetoCheckBox control = (TormetoCheckBox)sender;
            // Relabels by the checkbox alone without reading the target combo; consistency with
            // the index-2 rule holds because the checkbox is disabled while that index is
            // selected.
            if (control.Checked)
            {
                LabeledComboBoxOrderUri.Items[0] = "直送先コード順";
            }
            else
            {
                LabeledComboBoxOrderUri.Items[0] = "得意先コード順";
            }
        }

        private void CheckBoxSendChokusosakiJuc_CheckedChanged(object sender, EventArgs e)
        {
            //受注書式は、対象伝票の指定によって、直送順、得意先順の表示を変更する。
            TormetoCheckBox control = (TormetoCheckBox)sender;
            // Order-side twin of the sales checkbox handler: the checked state decides the first
            // sort item's label.
            if (control.Checked)
            {
                LabeledComboBoxOrderJuc.Items[0] = "直送先コード順";
            }
            else
            {
                LabeledComboBoxOrderJuc.Items[0] = "得意先コード順";
            }
        }

        private void LabeledNumberBoxKoguchi_Validating(object sender, CancelEventArgs e)
        {
            TormetoLabeledNumberBox control = sender as TormetoLabeledNumberBox;
            // Reads the field's text with trailing spaces removed; only the end is trimmed.
            string strMaxKoguchi = this.LabeledNumberBoxKoguchi.Text.TrimEnd();

            // Clears the field for blank input or any value that parses to zero, such as "0" or
            // "00", so zero shows as empty; e.Cancel is never set, so focus may always leave.
            if (PelrinixStringTool.IsNullOrEmpty(strMaxKoguchi) || short.Parse(strMaxKoguchi) == 0)
            {
                control.Text = "";
            }
        }

        private void RangeCodeSetBumon_ClickFromReferButton2(object sender, CancelEventArgs e)
        {
            TormetoRangeCodeSet control = (TormetoRangeCodeSet)sender;
            Control refButton = control.FromReferButton;

            PelrinixRefController pelrinixRefDialog = new PelrinixRefController(this.ReportController.SysInfo, this.ReportController.ClientInfo);
            PelrinixRefResult<BEEMSB> result = new PelrinixRefResult<BEEMSB>();

            // The department dialog is owned by this form and opens at the range's current From
            // code.
            result = pelrinixRefDialog.ShowEmsb(this, refButton, control.FromCodeText, BumonOutputType.Output);

            if (result != null && result.DialogStatus != DialogResult.Cancel)
            {
                // Writes emsb_kbn into From only on an accepted dialog; on cancel the old code
                // stays and the event is cancelled.
                control.FromCodeText = result.Target.emsb_kbn;
            }
            else
            {
                e.Cancel = true;
            }
        }

        private void RangeCodeSetBumon_ClickToReferButton2(object sender, CancelEventArgs e)
        {
            TormetoRangeCodeSet control = (TormetoRangeCodeSet)sender;
            Control refButton = control.ToReferButton;

            PelrinixRefController pelrinixRefDialog = new PelrinixRefController(this.ReportController.SysInfo, this.ReportController.ClientInfo);
            PelrinixRefResult<BEEMSB> result = new PelrinixRefResult<BEEMSB>();

            // To-side twin: seeds the dialog from ToCodeText and writes the pick back there.
            result = pelrinixRefDialog.ShowEmsb(this, refButton, control.ToCodeText, BumonOutputType.Output);

            if (result != null && result.DialogStatus != DialogResult.Cancel)
            {
                control.ToCodeText = result.Target.emsb_kbn;
            }
            else
            {
                e.Cancel = true;
            }
        }

        #endregion その他タブ・詳細条件タブ部門・担当ダイアログ起動時イベント

        #region 得意先選択クリアボタン押下時処理

        private void ClearTokuisakiButton_Click(object sender, EventArgs e)
        {
            // ToList takes a snapshot so ForEach can run over any enumerable; every customer slot
            // is set to the empty string, which CheckErr then skips.
            this.TokuisakiKobetsuCodeSets.ToList().ForEach(target => target.CodeText = string.Empty);
        }

        #endregion

        #region 直送先選択クリアボタン押下時処理

        private void ClearChokusosakiButton_Click(object sender, EventArgs e)
        {
            // Same reset for every direct-delivery slot.
            this.ChokusosakiKobetsuCodeSets.ToList().ForEach(target => target.CodeText = string.Empty);
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // The components container is released only on an explicit dispose; base.Dispose runs
            // in both paths.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
