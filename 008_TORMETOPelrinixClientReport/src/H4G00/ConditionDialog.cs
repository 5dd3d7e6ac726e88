/*
 * Runs the condition dialog for a report that takes a date, an optional department group code,
 * three classification keys and up to three output-range items. InitializeFormItemValues loads all
 * of these from ReportController.CurrentCondition, and RetrieveFormItemValues writes them back.
 * The group code is checked against the controller lookup as it is typed or picked. The last
 * accepted code and name are kept in two fields so the box can be restored after a failed or empty
 * entry. The third classification key decides which range items are offered and which ones
 * CheckErr accepts. ClickOkButton looks the group up again by id before handing over to the base
 * class.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORMETO;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.Pelrinix.UIParts.Label;
using TORMETO.Pelrinix.UIParts.ListBox;
using TORMETO.Pelrinix.UIParts.OutputCondition;
using TORMETO.UITools;
using TORMETO.ClientTemplates.OutputClients;

namespace TORMETO.Pelrinix.Client.Report.H4G00
{
    /// <summary>
    /// Report-specific subclass of the shared condition dialog; it overrides the base hooks for
    /// init, retrieval, error checking, OK and range-reference handling.
    /// </summary>
    public class ConditionDialog : PelrinixReportConditionDialogBase
    {
        #region フィールドの宣言

        ///<summary>
        ///選択値保持用フィールドの宣言
        ///</summary>
        private KomokuID m_SelectedID3;
        /// <summary>
        /// Casts the base controller to this report's controller type, so a controller of another
        /// type raises InvalidCastException on first use.
        /// </summary>
        private ReportController ReportController => (Report.H4G00.ReportController)base.ReportController;
        /// <summary>
        /// Last accepted group code and name, starting empty. They are written only by
        /// InitializeFormItemValues and ValidateCodeSetBumonGroup, and read back whenever the code
        /// box must be restored.
        /// </summary>
        private string m_BumonGroupCode = "";
        private string m_BumonGroupMei = "";

        #endregion

        #region コンストラクタ

        /// <summary>
        /// 条件入力ダイアログクラスの新しいインスタンスを初期化します
        /// </summary>
        /// <param name="controller">帳票制御クラス</param>
        public ConditionDialog(ReportController controller) : base(controller)
        {
            // Builds the child controls and wires their handlers; it must run before any other
            // member touches the controls.
            InitializeComponent();

            //------------------------------------------------------
            //コンストラクタ終了
            //------------------------------------------------------
        }

        #endregion

        /// <summary>
        /// True only while a validation pass triggered by focus leaving the box is running. It
        /// decides whether errors cancel the event, and it is passed to GetBumonGroup. Each pass
        /// through the validating handler that returns normally resets it to false.
        /// </summary>
        private bool IsValidate { get; set; }

        #region フォームイベント

        #region New Logic

        #region 部門グループ

        /// <summary>
        /// Reference-button handler: shows the group picker, and a cancel or an empty selection
        /// cancels the event. Re-picking the already accepted code only restores the saved text;
        /// any other code goes through the normal lookup.
        /// </summary>
        private void CodeSetBumonGroup_ClickReferButton2(Object sender, System.ComponentModel.CancelEventArgs e)
        {
            PelrinixRefResult<BESakuinBmg> dlgResult = (new PelrinixRefController(ReportController.SysInfo, ReportController.ClientInfo)).ShowBumonGroupDialog(CodeSetBumonGroup, CodeSetBumonGroup.ReferButton, CodeSetBumonGroup.CodeText);

            if (dlgResult.DialogStatus != DialogResult.Cancel && dlgResult.Target != null)
            {
                // Skips the lookup when nothing changed, so the stored code and name are put back
                // verbatim.
                if (m_BumonGroupCode == dlgResult.Target.BumonGroupCode)
                {
                    CodeSetBumonGroup.CodeText = m_BumonGroupCode;
                    CodeSetBumonGroup.NameText = m_BumonGroupMei;
                    return;
                }

                if (!ValidateCodeSetBumonGroup(dlgResult.Target.BumonGroupCode))
                {
                    e.Cancel = true;
                }
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Validating handler for the group box. The typed code is trimmed of trailing blanks, so
        /// "000001 " compares equal to "000001".
        /// </summary>
        private void CodeSetBumonGroup_CodeTextValidating2(object sender, ValidatingEventArgs e)
        {
            string newValue = CodeSetBumonGroup.CodeText.TrimEnd();
            // Only defocus-triggered validation shows messages or keeps focus; other triggers
            // revert or accept silently.
            if (e.Trigger == ValidatingTrigger.Defocus)
            {
                IsValidate = true;
            }
            else
            {
                IsValidate = false;
            }

            //validate not empty
            if (PelrinixBunruiItems.SelectIDGoto == KomokuID.BumonGroup || PelrinixBunruiItems.SelectIDBetu == KomokuID.BumonGroup)
            {
                if (string.IsNullOrEmpty(newValue))
                {
                    if (IsValidate)
                    {
                        TormetoMessageBox.ShowExclamation(
                            this,
                            string.Format("{0}を入力してください。", "部門グループ"),
                            ReportController.Caption);
                        e.Cancel = true;
                    }

                    // Puts the last accepted code and name back, so a cleared box that is required
                    // returns to its previous value. For example, a cleared box with "000001"
                    // saved shows "000001" again.
                    CodeSetBumonGroup.CodeText = m_BumonGroupCode;
                    CodeSetBumonGroup.NameText = m_BumonGroupMei;
                    IsValidate = false;
                    return;
                }
            }

            // CurrentCondition.BumonGroup holds the code accepted last, so an unchanged code skips
            // the lookup and only refreshes the name.
            if (ReportController.CurrentCondition.BumonGroup != newValue)
            {
                // On failure the helper has already restored the code text; the event is cancelled
                // only for a defocus trigger.
                if (!ValidateCodeSetBumonGroup(newValue))
                {
                    if (IsValidate)
                    {
                        e.Cancel = true;
                    }
                }
            }
            else
            {
                CodeSetBumonGroup.NameText = m_BumonGroupMei;
            }
            IsValidate = false;
        }

        #endregion

        #region 出力項目

        /// <summary>
        /// Delegates to the base class's output-item handling.
        /// </summary>
        private void ButtonOutputItem_Click(object sender, EventArgs e)
        {
            ClickOutputItemButton();
        }

        #endregion

        #region 各種項目

        /// <summary>
        /// Fires after the classification dialog closes with OK; the range lists are rebuilt only
        /// if the third key changed.
        /// </summary>
        private void PelrinixBunruiItems_DialogResultOK(object sender, EventArgs e)
        {
            OnBunruiItemsChanged(PelrinixBunruiItems);
        }
        #endregion

        #region オブジェクト初期化

        /// <summary>
        /// コントロールのHandle作成時に実行されます
        /// </summary>
        protected override void OnCreateControl()
        {
            // Configures controls from controller settings once the handle exists;
            // base.OnCreateControl is called last so these settings are in place first.
            base.TitleNameSet(this.PelrinixLabeledListBox);
            LabeledDate.CalendarStyle = ReportController.SysInfo.Nengo;
            LabeledDate.FirstFocusItem = ReportController.InputDateSetting.FirstFocusCondition;

            // The code length limit from system info replaces the designer value of 6.
            this.CodeSetBumonGroup.LimitLength = ReportController.SysInfo.BumonKeta;
            this.CodeSetBumonGroup.ImeMode = ReportController.KomokuItemImeMode.BumonGroupCode;

            // The three key lists fill the three classification selectors, and the selectors
            // record the program id and caption.
            PelrinixBunruiItems.AddItemGoto(
                ReportController.Key1IDList,
                ReportController.SysInfo);
            PelrinixBunruiItems.AddItemBetu(
                ReportController.Key2IDList,
                ReportController.SysInfo);
            PelrinixBunruiItems.AddItemBunrui3(
                ReportController.Key3IDList,
                ReportController.SysInfo);
            PelrinixBunruiItems.ProgramID = ReportController.ClientInfo.ProgramId;
            PelrinixBunruiItems.ProgramName = ReportController.Caption;

            base.OnCreateControl();
        }

        #endregion

        #region 入力チェック

        /// <summary>
        /// 入力チェックを行います
        /// </summary>
        protected override bool CheckErr()
        {
            // For the two list types, each of range items 1 to 3 must belong to the set its third
            // key offers. The first bad item shows a message naming that item and returns false.
            // Any other third key goes straight to the base check.
            switch (PelrinixBunruiItems.SelectIDBunrui3)
            {
                case KomokuID.TokuisakiKey:
                    if (!ValidateTokuisaki(BaseMultiOutputRange.SelectID1))
                    {
                        TormetoMessageBox.ShowExclamation(this,
                                                      String.Format("{0}：この項目は選択できません。",
                                                                    "項目１"),
                                                      ReportController.Caption);
                        return false;
                    }
                    if (!ValidateTokuisaki(BaseMultiOutputRange.SelectID2))
                    {
                        TormetoMessageBox.ShowExclamation(this,
                                                      String.Format("{0}：この項目は選択できません。",
                                                                    "項目２"),
                                                      ReportController.Caption);
                        return false;
                    }
                    if (!ValidateTokuisaki(BaseMultiOutputRange.SelectID3))
                    {
                        TormetoMessageBox.ShowExclamation(this,
                                                      String.Format("{0}：この項目は選択できません。",
                                                                    "項目３"),
                                                      ReportController.Caption);
                        return false;
                    }
                    break;
                case KomokuID.SyohinKey:
                    if (!ValidateSyohin(BaseMultiOutputRange.SelectID1))
                    {
                        TormetoMessageBox.ShowExclamation(this,
                                                      String.Format("{0}：この項目は選択できません。",
                                                                    "項目１"),
                                                      ReportController.Caption);
                        return false;
                    }
                    if (!ValidateSyohin(BaseMultiOutputRange.SelectID2))
                    {
                        TormetoMessageBox.ShowExclamation(this,
                                                      String.Format("{0}：この項目は選択できません。",
                                                                    "項目２"),
                                                      ReportController.Caption);
                        return false;
                    }
                    if (!ValidateSyohin(BaseMultiOutputRange.SelectID3))
                    {
                        TormetoMessageBox.ShowExclamation(this,
                                                      String.Format("{0}：この項目は選択できません。",
                                                                    "項目３"),
                                                      ReportController.Caption);
                        return false;
                    }
                    break;
            }

            return base.CheckErr();
        }

        /// <summary>
        /// Accepts exactly the entries RefineOutputRangeKomoku offers for TokuisakiKey, including
        /// None so an empty slot passes; the two lists must be changed together.
        /// </summary>
        private bool ValidateTokuisaki(KomokuID komokuID)
        {
            switch (komokuID)
            {
                case KomokuID.None:
                case KomokuID.ShukeiTorihikisaki1:
                case KomokuID.ShukeiTorihikisaki2:
                case KomokuID.ShukeiTorihikisaki3:
                case KomokuID.ShukeiTorihikisaki4:
                case KomokuID.ShukeiTorihikisaki5:
                case KomokuID.TokuisakiBunrui:
                case KomokuID.ShukeiTorihikisakiKatanpin:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Accepts exactly the entries of RefineOutputRangeKomoku's non-TokuisakiKey branch, again
        /// with None allowed for empty slots.
        /// </summary>
        private bool ValidateSyohin(KomokuID komokuID)
        {
            switch (komokuID)
            {
                case KomokuID.None:
                case KomokuID.ShukeiSyohin1:
                case KomokuID.ShukeiSyohin2:
                case KomokuID.ShukeiSyohin3:
                case KomokuID.ShukeiSyohin4:
                case KomokuID.ShukeiSyohin5:
                case KomokuID.ShukeiTorihikisaki2Katanpin:
                case KomokuID.ShukeiTorihikisaki3Katanpin:
                case KomokuID.ShukeiTorihikisaki4Katanpin:
                    return true;
            }
            return false;
        }

        #endregion

        #region 条件の表示・取得実装

        /// <summary>
        /// フォームのアイテム初期値を設定します
        /// </summary>
        protected override void InitializeFormItemValues()
        {
            // Range selectors are filled for the saved third key before base initialisation runs.
            BaseMultiOutputRange.AddLabeledComboItems(
                RefineOutputRangeKomoku(ReportController.CurrentCondition.Key3),
                ReportController.SysInfo, ReportController.KomokuItemImeMode);

            // Records which third key the current range lists were built for; OnBunruiItemsChanged
            // compares against it to avoid needless rebuilds.
            m_SelectedID3 = ReportController.CurrentCondition.Key3;

            base.InitializeFormItemValues();
            //日付設定
            IntDate date = (ReportController.CurrentCondition.CalcDate == IntDate.Empty) ? (IntDate.Today) : (ReportController.CurrentCondition.CalcDate);
            LabeledDate.IntDate = date;
            IsValidate = false;
            // Resolves the saved group by id, with an empty code and false as the third argument.
            // If the lookup returns nothing, the box, the condition and the saved copies are all
            // cleared; otherwise all three take the record's code, name and id, so they stay in
            // step.
            BEBMG bmg = ReportController.GetBumonGroup(string.Empty, ReportController.CurrentCondition.BumonGroupId, false);
            if (bmg == null)
            {
                this.CodeSetBumonGroup.CodeText = string.Empty;
                this.CodeSetBumonGroup.NameText = string.Empty;

                ReportController.CurrentCondition.BumonGroupId = 0;
                ReportController.CurrentCondition.BumonGroup = string.Empty;

                m_BumonGroupCode = string.Empty;
                m_BumonGroupMei = string.Empty;
            }
            else
            {
                this.CodeSetBumonGroup.CodeText = bmg.bmg_code;
                this.CodeSetBumonGroup.NameText = bmg.bmg_name;

                ReportController.CurrentCondition.BumonGroupId = bmg.bmg_id;
                ReportController.CurrentCondition.BumonGroup = bmg.bmg_code;

                m_BumonGroupCode = bmg.bmg_code;
                m_BumonGroupMei = bmg.bmg_name;
            }

            // Classification selections are restored last, after the range lists and group.
            PelrinixBunruiItems.SelectIDGoto = ReportController.CurrentCondition.Key1;
            PelrinixBunruiItems.SelectIDBetu = ReportController.CurrentCondition.Key2;
            PelrinixBunruiItems.SelectIDBunrui3 = ReportController.CurrentCondition.Key3;
        }

        /// <summary>
        /// フォームのアイテム値を取得します
        /// </summary>
        protected override void RetrieveFormItemValues()
        {
            // Base values are taken first; the date control's Complete is called before its
            // IntDate is read into the condition.
            base.RetrieveFormItemValues();

            LabeledDate.Complete();

            ReportController.CurrentCondition.CalcDate = LabeledDate.IntDate;
            ReportController.CurrentCondition.Key1 = PelrinixBunruiItems.SelectIDGoto;
            ReportController.CurrentCondition.Key2 = PelrinixBunruiItems.SelectIDBetu;
            ReportController.CurrentCondition.Key3 = PelrinixBunruiItems.SelectIDBunrui3;
        }
        #endregion

        #region タイトルイベント処理

        private void PelrinixLabeledListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            SelectedIndexChangedTitlesLabeledListBox(PelrinixLabeledListBox);
        }

        private void ButtonTitle_Click(object sender, EventArgs e)
        {
            ClickTitleButton(PelrinixLabeledListBox);
        }

        #endregion

        /// <summary>
        /// Edits digit settings through a dialog built on the first condition in the collection.
        /// First throws InvalidOperationException if the collection is empty. Any result other than
        /// OK returns without copying anything.
        /// </summary>
        protected override void OnClickButtonOutputDigit()
        {
            BEH4G00Condition cond = ReportController.ConditionCollection.First();

            OutputDigitsDialogController controller =
                new OutputDigitsDialogController(cond, ReportController.SysInfo);

            using (PelrinixOutputDigitsDialog outputDigitsDialog = new PelrinixOutputDigitsDialog(controller))
            {
                if (outputDigitsDialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
            }

            // Copies the six digit settings from the dialog's condition to every condition in the
            // collection, so all conditions share one setting.
            this.ReportController.ConditionCollection.ForEach((condition) =>
            {
                condition.TorihikisakiDisplayDigits = controller.Condition.TorihikisakiDisplayDigits;
                condition.TorihikisakiWidthDigits = controller.Condition.TorihikisakiWidthDigits;
                condition.SyohinMeiDisplayDigits = controller.Condition.SyohinMeiDisplayDigits;
                condition.SyohinInfoWidthDigits = controller.Condition.SyohinInfoWidthDigits;
                condition.SyohinMei2DisplayDigits = controller.Condition.SyohinMei2DisplayDigits;
                condition.KikakuKatabanDisplayDigits = controller.Condition.KikakuKatabanDisplayDigits;
            });
        }

        #region OKボタンClick

        /// <summary>
        /// OK handler: on failure it focuses the group box, sets CheckValue to false and returns
        /// without calling the base OK.
        /// </summary>
        protected override void ClickOkButton()
        {
            //validate not empty
            if (PelrinixBunruiItems.SelectIDGoto == KomokuID.BumonGroup || PelrinixBunruiItems.SelectIDBetu == KomokuID.BumonGroup)
            {
                // Empty text is rejected only when the group is a first or second key; otherwise
                // an empty box is allowed and the lookup below is skipped.
                if (string.IsNullOrEmpty(this.CodeSetBumonGroup.CodeText))
                {
                    TormetoMessageBox.ShowExclamation(
                        this,
                        string.Format("{0}を入力してください。", "部門グループ"),
                        ReportController.Caption);
                    this.CodeSetBumonGroup.Focus();
                    CheckValue = false;
                    return;
                }
            }

            if (!string.IsNullOrEmpty(this.CodeSetBumonGroup.CodeText))
            {
                // Looks the group up again by the stored id rather than the box text, with true as
                // the third argument. This relies on validation having already written
                // BumonGroupId.
                BEBMG bmg = ReportController.GetBumonGroup(string.Empty, ReportController.CurrentCondition.BumonGroupId, true);
                if (bmg == null)
                {
                    this.CodeSetBumonGroup.Focus();
                    CheckValue = false;
                    return;
                }

                ReportController.CurrentCondition.BumonGroupId = bmg.bmg_id;
            }

            base.ClickOkButton();
        }

        #endregion

        #region 範囲コード事前処理

        /// <summary>
        /// [範囲ボタン]イベント起動前
        /// </summary>
        /// <param name="pelrinixRefDialog">汎用参照クラス</param>
        /// <param name="e">RefDataEventArgs</param>
        protected override void OnRangeCodeSetClickReferButton(PelrinixRefController pelrinixRefDialog, RefDataEventArgs e)
        {
            // Two range item types use their own reference dialogs with BumonGroup output type,
            // and the chosen record's kbn value is put into the clicked code box. Every other item
            // type uses the base handling.
            switch (e.KomokuID)
            {
                case KomokuID.ShukeiTorihikisakiKatanpin:
                    {
                        PelrinixRefResult<BEEMST> result = pelrinixRefDialog.ShowEmst(BaseMultiOutputRange, e.ReferButton, e.InitializeCode, BumonOutputType.BumonGroup);
                        // The dialog status is passed back even when no record was chosen, so the
                        // caller sees the cancel.
                        e.DialogResult = result.DialogStatus;
                        if (result.Target != null)
                        {
                            SetCodeText(e.ClickControl, result.Target.emst_kbn);
                        }
                    }
                    break;
                case KomokuID.TokuisakiBunrui:
                    {
                        PelrinixRefResult<BEEMSB> result = pelrinixRefDialog.ShowEmsb(BaseMultiOutputRange, e.ReferButton, e.InitializeCode, BumonOutputType.BumonGroup);
                        e.DialogResult = result.DialogStatus;
                        if (result.Target != null)
                        {
                            SetCodeText(e.ClickControl, result.Target.emsb_kbn);
                        }
                    }
                    break;
                default:
                    base.OnRangeCodeSetClickReferButton(pelrinixRefDialog, e);
                    break;
            }
        }

        #endregion

        #region 範囲領域出力項目等処理
        /// <summary>
        /// Returns a new list with None first for an empty slot. TokuisakiKey gets 8 entries; any
        /// other third key gets the 9 product-side entries.
        /// </summary>
        protected List<KomokuID> RefineOutputRangeKomoku(KomokuID selectIDBunrui3)
        {
            List<KomokuID> OutputRangeKomokuList = new List<KomokuID>();

            if (selectIDBunrui3 == KomokuID.TokuisakiKey)
            {
                OutputRangeKomokuList.Add(KomokuID.None);
                OutputRangeKomokuList.Add(KomokuID.TokuisakiBunrui);
                OutputRangeKomokuList.Add(KomokuID.ShukeiTorihikisakiKatanpin);
                OutputRangeKomokuList.Add(KomokuID.ShukeiTorihikisaki1);
                OutputRangeKomokuList.Add(KomokuID.ShukeiTorihikisaki2);
                OutputRangeKomokuList.Add(KomokuID.ShukeiTorihikisaki3);
                OutputRangeKomokuList.Add(KomokuID.ShukeiTorihikisaki4);
                OutputRangeKomokuList.Add(KomokuID.ShukeiTorihikisaki5);
            }
            else
            {
                OutputRangeKomokuList.Add(KomokuID.None);
                OutputRangeKomokuList.Add(KomokuID.ShukeiSyohin1);
                OutputRangeKomokuList.Add(KomokuID.ShukeiSyohin2);
                OutputRangeKomokuList.Add(KomokuID.ShukeiSyohin3);
                OutputRangeKomokuList.Add(KomokuID.ShukeiSyohin4);
                OutputRangeKomokuList.Add(KomokuID.ShukeiSyohin5);
                OutputRangeKomokuList.Add(KomokuID.ShukeiTorihikisaki2Katanpin);
                OutputRangeKomokuList.Add(KomokuID.ShukeiTorihikisaki3Katanpin);
                OutputRangeKomokuList.Add(KomokuID.ShukeiTorihikisaki4Katanpin);
            }

            return OutputRangeKomokuList;
        }

        /// <summary>
        /// 分類項目の変更イベントです。
        /// </summary>
        /// <param name="bunruiItems">分類項目のインスタンス</param>
        protected virtual void OnBunruiItemsChanged(PelrinixBunruiItems bunruiItems)
        {
            // Ignores a null argument and an unchanged third key, which leaves the user's current
            // range selections alone.
            if (bunruiItems == null)
            {
                return;
            }
            if (bunruiItems.SelectIDBunrui3 == this.m_SelectedID3)
            {
                return;
            }
            List<KomokuID> outputRangeList = RefineOutputRangeKomoku(bunruiItems.SelectIDBunrui3);

            UpdateOutputRangeItems(outputRangeList);

            // The stored key is updated only after the lists were rebuilt for it.
            m_SelectedID3 = bunruiItems.SelectIDBunrui3;
        }
        #endregion

        #endregion

        /// <summary>
        /// Keeps each of the three range selections only if the new list contains it, and otherwise
        /// sets it to None. For example, slot 1 on ShukeiTorihikisaki1 becomes None when the
        /// product list is loaded, while a slot on None stays None. The values are captured before
        /// the selectors are reloaded and reassigned after.
        /// </summary>
        protected void UpdateOutputRangeItems(List<KomokuID> outputRangeList)
        {
            KomokuID old1 = !outputRangeList.Contains(BaseMultiOutputRange.SelectID1) ? KomokuID.None : BaseMultiOutputRange.SelectID1;
            KomokuID old2 = !outputRangeList.Contains(BaseMultiOutputRange.SelectID2) ? KomokuID.None : BaseMultiOutputRange.SelectID2;
            KomokuID old3 = !outputRangeList.Contains(BaseMultiOutputRange.SelectID3) ? KomokuID.None : BaseMultiOutputRange.SelectID3;
            
            // Unlike the call in InitializeFormItemValues, no IME mode setting is passed here.
            BaseMultiOutputRange.AddLabeledComboItems(outputRangeList, ReportController.SysInfo);
            BaseMultiOutputRange.SelectID1 = old1;
            BaseMultiOutputRange.SelectID2 = old2;
            BaseMultiOutputRange.SelectID3 = old3;
        }

        /// <summary>
        /// Looks the code up with id 0 and the current IsValidate flag. On failure it restores the
        /// box to CurrentCondition.BumonGroup when that is not null, and returns false. On success
        /// it writes the id and code to the condition, the code and name to the box, and both to
        /// the saved fields.
        /// </summary>
        private Boolean ValidateCodeSetBumonGroup(string newValue)
        {
            BEBMG bumonGroupData = ReportController.GetBumonGroup(newValue, 0, IsValidate);
            if (bumonGroupData == null)
            {
                if (ReportController.CurrentCondition.BumonGroup != null)
                {
                    this.CodeSetBumonGroup.CodeText = ReportController.CurrentCondition.BumonGroup;
                }
                return false;
            }
            ReportController.CurrentCondition.BumonGroupId = bumonGroupData.bmg_id;
            ReportController.CurrentCondition.BumonGroup = bumonGroupData.bmg_code;
            this.CodeSetBumonGroup.CodeText = bumonGroupData.bmg_code;
            m_BumonGroupCode = bumonGroupData.bmg_code;
            m_BumonGroupMei = bumonGroupData.bmg_name;

            this.CodeSetBumonGroup.NameText = bumonGroupData.bmg_name;
            return true;
        }

        #endregion

        #region Windows フォーム デザイナーで生成されたコード

        private System.ComponentModel.IContainer components;
        private PelrinixLabeledListBox PelrinixLabeledListBox;
        private PelrinixBunruiItems PelrinixBunruiItems;
        private TormetoButton ButtonOutputItem;
        private TormetoButton ButtonTitle;
        private TormetoFlowLayoutPanel tormetoFlowLayoutPanel2;
        private TormetoPanel tormetoPanel1;
        private TormetoFlowLayoutPanel tormetoFlowLayoutPanel1;
        private TormetoLabeledLine tormetoLabeledLine1;
        private TormetoLabeledDate LabeledDate;
        private TormetoLabel tormetoLabel1;
        private TormetoCodeSet CodeSetBumonGroup;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the component container only when disposing managed resources and the
            // container exists, then lets the base class release its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the child controls, positions the inherited range, radio and button controls,
        /// and wires every event handler used above. Layout stays suspended until all controls are
        /// added and is resumed at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.PelrinixLabeledListBox = new PelrinixLabeledListBox();
            this.PelrinixBunruiItems = new PelrinixBunruiItems();
            this.ButtonOutputItem = new TormetoButton();
            this.ButtonTitle = new TormetoButton();
            this.tormetoFlowLayoutPanel2 = new TormetoFlowLayoutPanel();
            this.tormetoLabeledLine1 = new TormetoLabeledLine();
            this.LabeledDate = new TormetoLabeledDate();
            this.tormetoLabel1 = new TormetoLabel();
            this.CodeSetBumonGroup = new TormetoCodeSet();
            this.tormetoPanel1 = new TormetoPanel();
            this.tormetoFlowLayoutPanel1 = new TormetoFlowLayoutPanel();
            this.tormetoFlowLayoutPanel2.SuspendLayout();
            this.tormetoPanel1.SuspendLayout();
            this.tormetoFlowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // BaseMultiOutputRange
            // 
            this.BaseMultiOutputRange.ControlProp.ComboBoxLabelLength1 = 8;
            this.BaseMultiOutputRange.ControlProp.ComboBoxLabelLength2 = 8;
            this.BaseMultiOutputRange.ControlProp.ComboBoxLabelLength3 = 8;
            this.BaseMultiOutputRange.ControlProp.ComboBoxLabelLength4 = 8;
            this.BaseMultiOutputRange.ControlProp.ComboBoxLabelLength5 = 8;
            this.BaseMultiOutputRange.ControlProp.ComboBoxLabelText1 = "項目１";
            this.BaseMultiOutputRange.ControlProp.ComboBoxLabelText2 = "項目２";
            this.BaseMultiOutputRange.ControlProp.ComboBoxLabelText3 = "項目３";
            this.BaseMultiOutputRange.ControlProp.ComboBoxLabelText4 = "項目４";
            this.BaseMultiOutputRange.ControlProp.ComboBoxLabelText5 = "項目５";
            this.BaseMultiOutputRange.ControlProp.ComboBoxSelectedIndex1 = -1;
            this.BaseMultiOutputRange.ControlProp.ComboBoxSelectedIndex2 = -1;
            this.BaseMultiOutputRange.ControlProp.ComboBoxSelectedIndex3 = -1;
            this.BaseMultiOutputRange.ControlProp.ComboBoxSelectedIndex4 = -1;
            this.BaseMultiOutputRange.ControlProp.ComboBoxSelectedIndex5 = -1;
            this.BaseMultiOutputRange.ControlProp.ComboBoxTextLength1 = 20;
            this.BaseMultiOutputRange.ControlProp.ComboBoxTextLength2 = 20;
            this.BaseMultiOutputRange.ControlProp.ComboBoxTextLength3 = 20;
            this.BaseMultiOutputRange.ControlProp.ComboBoxTextLength4 = 20;
            this.BaseMultiOutputRange.ControlProp.ComboBoxTextLength5 = 20;
            this.BaseMultiOutputRange.ControlProp.RangeCodeFromCodeText1 = "";
            this.BaseMultiOutputRange.ControlProp.RangeCodeFromCodeText2 = "";
            this.BaseMultiOutputRange.ControlProp.RangeCodeFromCodeText3 = "";
            this.BaseMultiOutputRange.ControlProp.RangeCodeFromCodeText4 = "";
            this.BaseMultiOutputRange.ControlProp.RangeCodeFromCodeText5 = "";
            this.BaseMultiOutputRange.ControlProp.RangeCodeLabelLength1 = 8;
            this.BaseMultiOutputRange.ControlProp.RangeCodeLabelLength2 = 8;
            this.BaseMultiOutputRange.ControlProp.RangeCodeLabelLength3 = 8;
            this.BaseMultiOutputRange.ControlProp.RangeCodeLabelLength4 = 8;
            this.BaseMultiOutputRange.ControlProp.RangeCodeLabelLength5 = 8;
            this.BaseMultiOutputRange.ControlProp.RangeCodeLabelText1 = "範囲";
            this.BaseMultiOutputRange.ControlProp.RangeCodeLabelText2 = "範囲";
            this.BaseMultiOutputRange.ControlProp.RangeCodeLabelText3 = "範囲";
            this.BaseMultiOutputRange.ControlProp.RangeCodeLabelText4 = "範囲";
            this.BaseMultiOutputRange.ControlProp.RangeCodeLabelText5 = "範囲";
            this.BaseMultiOutputRange.ControlProp.RangeCodeLimitLength1 = 0;
            this.BaseMultiOutputRange.ControlProp.RangeCodeLimitLength2 = 0;
            this.BaseMultiOutputRange.ControlProp.RangeCodeLimitLength3 = 0;
            this.BaseMultiOutputRange.ControlProp.RangeCodeLimitLength4 = 0;
            this.BaseMultiOutputRange.ControlProp.RangeCodeLimitLength5 = 0;
            this.BaseMultiOutputRange.ControlProp.RangeCodeMaxCodeLength1 = 20;
            this.BaseMultiOutputRange.ControlProp.RangeCodeMaxCodeLength2 = 20;
            this.BaseMultiOutputRange.ControlProp.RangeCodeMaxCodeLength3 = 20;
            this.BaseMultiOutputRange.ControlProp.RangeCodeMaxCodeLength4 = 20;
            this.BaseMultiOutputRange.ControlProp.RangeCodeMaxCodeLength5 = 20;
            this.BaseMultiOutputRange.ControlProp.RangeCodeToCodeText1 = "";
            this.BaseMultiOutputRange.ControlProp.RangeCodeToCodeText2 = "";
            this.BaseMultiOutputRange.ControlProp.RangeCodeToCodeText3 = "";
            this.BaseMultiOutputRange.ControlProp.RangeCodeToCodeText4 = "";
            this.BaseMultiOutputRange.ControlProp.RangeCodeToCodeText5 = "";
            this.BaseMultiOutputRange.Location = new Point(12, 243);
            this.BaseMultiOutputRange.Margin = new Padding(16, 11, 0, 0);
            this.BaseMultiOutputRange.Size = new Size(575, 92);
            // 
            // RadioOutputType
            // 
            this.RadioOutputType.Size = new Size(575, 39);
            this.RadioOutputType.YMargin = 6;
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new Point(326, 341);
            this.ButtonOK.Margin = new Padding(7, 24, 7, 24);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new Point(429, 341);
            this.ButtonCancel.Margin = new Padding(7, 24, 7, 24);
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new Point(514, 341);
            this.ButtonHelp.Margin = new Padding(7, 24, 7, 24);
            // 
            // PelrinixLabeledListBox
            // 
            this.PelrinixLabeledListBox.DisplayHeightItemCount = 12;
            this.PelrinixLabeledListBox.LabelBorderStyle = BorderStyle.Fixed3D;
            this.PelrinixLabeledListBox.LabelTextAlign = ContentAlignment.MiddleCenter;
            this.PelrinixLabeledListBox.ListBoxBorderStyle = BorderStyle.Fixed3D;
            this.PelrinixLabeledListBox.ListBoxForeColor = SystemColors.WindowText;
            this.PelrinixLabeledListBox.ListBoxHeight = 148;
            this.PelrinixLabeledListBox.ListBoxItems.AddRange(new object[] {
            "無実績得意先一覧表",
            "無実績商品一覧表",
            "予備１",
            "予備２",
            "予備３",
            "予備４"});
            this.PelrinixLabeledListBox.Location = new Point(0, 0);
            this.PelrinixLabeledListBox.Margin = new Padding(0);
            this.PelrinixLabeledListBox.MaxTextLength = 30;
            this.PelrinixLabeledListBox.Name = "PelrinixLabeledListBox";
            this.PelrinixLabeledListBox.Size = new Size(180, 168);
            this.PelrinixLabeledListBox.TabIndex = 0;
            this.PelrinixLabeledListBox.SelectedIndexChanged += new EventHandler(this.PelrinixLabeledListBox_SelectedIndexChanged);
            // 
            // PelrinixBunruiItems
            // 
            this.PelrinixBunruiItems.ControlProp.TitleText1 = "毎";
            this.PelrinixBunruiItems.ControlProp.TitleText2 = "別";
            this.PelrinixBunruiItems.ControlProp.TitleText3 = "一覧";
            this.PelrinixBunruiItems.ControlProp.TitleText4 = "";
            this.PelrinixBunruiItems.ControlText = "分類項目(&E)";
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.PelrinixBunruiItems, true);
            this.PelrinixBunruiItems.KomokuItem = 3;
            this.PelrinixBunruiItems.Location = new Point(0, 73);
            this.PelrinixBunruiItems.Margin = new Padding(0, 9, 0, 0);
            this.PelrinixBunruiItems.Name = "PelrinixBunruiItems";
            this.PelrinixBunruiItems.ProgramID = null;
            this.PelrinixBunruiItems.ProgramName = null;
            this.PelrinixBunruiItems.Size = new Size(384, 71);
            this.PelrinixBunruiItems.TabIndex = 3;
            this.PelrinixBunruiItems.DialogResultOK += new EventHandler(this.PelrinixBunruiItems_DialogResultOK);
            // 
            // ButtonOutputItem
            // 
            this.ButtonOutputItem.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.ButtonOutputItem.Location = new Point(186, 0);
            this.ButtonOutputItem.Margin = new Padding(0, 0, 3, 0);
            this.ButtonOutputItem.MaxTextLength = 16;
            this.ButtonOutputItem.Name = "ButtonOutputItem";
            this.ButtonOutputItem.Size = new Size(96, 22);
            this.ButtonOutputItem.TabIndex = 0;
            this.ButtonOutputItem.TabStop = false;
            this.ButtonOutputItem.Text = "出力項目(&Y)...";
            this.ButtonOutputItem.UseVisualStyleBackColor = true;
            this.ButtonOutputItem.Click += new EventHandler(this.ButtonOutputItem_Click);
            // 
            // ButtonTitle
            // 
            this.ButtonTitle.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.ButtonTitle.Location = new Point(288, 0);
            this.ButtonTitle.Margin = new Padding(3, 0, 0, 0);
            this.ButtonTitle.MaxTextLength = 16;
            this.ButtonTitle.Name = "ButtonTitle";
            this.ButtonTitle.Size = new Size(96, 22);
            this.ButtonTitle.TabIndex = 1;
            this.ButtonTitle.TabStop = false;
            this.ButtonTitle.Text = "タイトル名(&Z)...";
            this.ButtonTitle.UseVisualStyleBackColor = true;
            this.ButtonTitle.Click += new EventHandler(this.ButtonTitle_Click);
            // 
            // tormetoFlowLayoutPanel2
            // 
            this.tormetoFlowLayoutPanel2.AutoSize = true;
            this.tormetoFlowLayoutPanel2.Controls.Add(this.tormetoLabeledLine1);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.LabeledDate);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.tormetoLabel1);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.CodeSetBumonGroup);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.PelrinixBunruiItems);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.tormetoPanel1);
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.tormetoFlowLayoutPanel2, true);
            this.tormetoFlowLayoutPanel2.Location = new Point(191, 0);
            this.tormetoFlowLayoutPanel2.Margin = new Padding(12, 0, 0, 0);
            this.tormetoFlowLayoutPanel2.Name = "tormetoFlowLayoutPanel2";
            this.tormetoFlowLayoutPanel2.Size = new Size(386, 174);
            this.tormetoFlowLayoutPanel2.TabIndex = 1;
            // 
            // tormetoLabeledLine1
            // 
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.tormetoLabeledLine1, true);
            this.tormetoLabeledLine1.ForeColor = Color.Blue;
            this.tormetoLabeledLine1.Location = new Point(0, 0);
            this.tormetoLabeledLine1.Margin = new Padding(0, 0, 3, 0);
            this.tormetoLabeledLine1.Name = "tormetoLabeledLine1";
            this.tormetoLabeledLine1.Size = new Size(383, 20);
            this.tormetoLabeledLine1.TabIndex = 0;
            this.tormetoLabeledLine1.Text = "集計条件(&A)";
            this.tormetoLabeledLine1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // LabeledDate
            // 
            this.LabeledDate.ClientProcess = null;
            this.LabeledDate.Holidays = null;
            this.LabeledDate.LabelText = "売上日";
            this.LabeledDate.Location = new Point(4, 20);
            this.LabeledDate.Margin = new Padding(4, 1, 0, 0);
            this.LabeledDate.MaxLabelLength = 14;
            this.LabeledDate.Name = "LabeledDate";
            this.LabeledDate.Size = new Size(202, 20);
            this.LabeledDate.TabIndex = 1;
            // 
            // tormetoLabel1
            // 
            this.tormetoLabel1.AutoTextSize = false;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.tormetoLabel1, true);
            this.tormetoLabel1.Location = new Point(211, 19);
            this.tormetoLabel1.Margin = new Padding(6, 0, 0, 0);
            this.tormetoLabel1.Name = "tormetoLabel1";
            this.tormetoLabel1.Size = new Size(82, 20);
            this.tormetoLabel1.TabIndex = 2;
            this.tormetoLabel1.Text = "以降売上無し";
            // 
            // CodeSetBumonGroup
            // 
            this.CodeSetBumonGroup.AutoTextSize = false;
            this.CodeSetBumonGroup.AutoTopMargin = false;
            this.CodeSetBumonGroup.ClientProcess = null;
            this.CodeSetBumonGroup.FillZeroFlag = true;
            this.CodeSetBumonGroup.FilterCodeTextFlags = AllowTextFlags.Number;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.CodeSetBumonGroup, true);
            this.CodeSetBumonGroup.GroupBoxVisible = false;
            this.CodeSetBumonGroup.LimitLength = 6;
            this.CodeSetBumonGroup.Location = new Point(4, 45);
            this.CodeSetBumonGroup.Margin = new Padding(4, 6, 0, 0);
            this.CodeSetBumonGroup.MaxCodeLength = 8;
            this.CodeSetBumonGroup.MaxLabelLength = 14;
            this.CodeSetBumonGroup.MaxNameLength = 32;
            this.CodeSetBumonGroup.Name = "CodeSetBumonGroup";
            this.CodeSetBumonGroup.NameTextBackColor = Color.Transparent;
            this.CodeSetBumonGroup.Size = new Size(379, 20);
            this.CodeSetBumonGroup.TabIndex = 2;
            this.CodeSetBumonGroup.Text = "部門グループ";
            this.CodeSetBumonGroup.TextBackColor = Color.Transparent;
            this.CodeSetBumonGroup.ClickReferButton2 += new EventHandler<System.ComponentModel.CancelEventArgs>(this.CodeSetBumonGroup_ClickReferButton2);
            this.CodeSetBumonGroup.CodeTextValidating2 += new EventHandler<ValidatingEventArgs>(this.CodeSetBumonGroup_CodeTextValidating2);
            // 
            // tormetoPanel1
            // 
            this.tormetoPanel1.AutoSize = true;
            this.tormetoPanel1.Controls.Add(this.ButtonOutputItem);
            this.tormetoPanel1.Controls.Add(this.ButtonTitle);
            this.tormetoPanel1.Dock = DockStyle.Fill;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.tormetoPanel1, true);
            this.tormetoPanel1.Location = new Point(0, 152);
            this.tormetoPanel1.Margin = new Padding(0, 9, 0, 0);
            this.tormetoPanel1.Name = "tormetoPanel1";
            this.tormetoPanel1.Padding = new Padding(0);
            this.tormetoPanel1.Size = new Size(384, 22);
            this.tormetoPanel1.TabIndex = 2;
            // 
            // tormetoFlowLayoutPanel1
            // 
            this.tormetoFlowLayoutPanel1.AutoSize = true;
            this.tormetoFlowLayoutPanel1.Controls.Add(this.PelrinixLabeledListBox);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.tormetoFlowLayoutPanel2);
            this.tormetoFlowLayoutPanel1.Location = new Point(12, 60);
            this.tormetoFlowLayoutPanel1.Margin = new Padding(0, 9, 0, 0);
            this.tormetoFlowLayoutPanel1.Name = "tormetoFlowLayoutPanel1";
            this.tormetoFlowLayoutPanel1.Size = new Size(577, 174);
            this.tormetoFlowLayoutPanel1.TabIndex = 1;
            // 
            // ConditionDialog
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(600, 403);
            this.Controls.Add(this.tormetoFlowLayoutPanel1);
            this.ImeMode = ImeMode.Disable;
            this.LoadOnInitVisible = true;
            this.Margin = new Padding(9, 8, 9, 8);
            this.Name = "ConditionDialog";
            this.OutputDigitButtonVisible = true;
            this.Controls.SetChildIndex(this.BaseMultiOutputRange, 0);
            this.Controls.SetChildIndex(this.tormetoFlowLayoutPanel1, 0);
            this.Controls.SetChildIndex(this.RadioOutputType, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.tormetoFlowLayoutPanel2.ResumeLayout(false);
            this.tormetoFlowLayoutPanel2.PerformLayout();
            this.tormetoPanel1.ResumeLayout(false);
            this.tormetoFlowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

    }
}
