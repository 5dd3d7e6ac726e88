/*
 * Binds the purchase report's condition dialog to the controller's current condition:
 * InitializeFormItemValues loads the date range, department group, check boxes, tax radio and
 * grouping item into the controls, and RetrieveFormItemValues writes most of them back. The
 * department group is the exception, because it is written into CurrentCondition as soon as a code
 * is accepted by the refer button or by code validation. ValidateCodeSetBumonGroup is the one
 * place that accepts a code, and it keeps the condition, the control text and the cached code and
 * name in step. ClickOkButton rechecks the group before it lets the base accept the dialog.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using TORMETO.BaseFramework;

using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.UIParts;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.Pelrinix.UIParts.ListBox;
using TORMETO.Pelrinix.UIParts.OutputCondition;
using TORMETO.Controls;
using TORMETO.UITools;
using TORMETO.Pelrinix.ClientProxy;

namespace TORMETO.Pelrinix.Client.Report.S6C00
{
    /// <summary>
    /// 条件指定ダイアログクラス
    /// </summary>
    internal partial class ConditionDialog : PelrinixReportConditionDialogBase
    {
        #region プロパティ

        /// <summary>
        /// レポートコントローラを取得する
        /// </summary>
        protected new ReportController ReportController
        {
            // Casts the base controller to this report's controller type, so the cast fails if the
            // dialog is built with another controller type.
            get { return (ReportController)base.ReportController; }
        }
        #endregion
        #region プライベートメンバー変数
        /// <summary>
        /// Code and name of the last accepted department group, used to put the control text back
        /// when input is rejected or left as it was.
        /// </summary>
        private string m_BumonGroupCode = "";
        private string m_BumonGroupMei = "";
        /// <summary>
        /// True only while CodeTextValidating2 is handling an OK trigger, and passed to
        /// GetBumonGroup as its third argument; every exit of that handler resets it to false, so
        /// the refer-button path always sees false.
        /// </summary>
        private bool IsValidate { get; set; }
        #endregion
        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        /// <param name="controller">レポートコントローラ</param>
        public ConditionDialog(ReportController controller)
            : base(controller)
        {
            InitializeComponent();
        }
        #region イベントハンドラ

        /// <summary>
        /// タイトル名ボタンクリック時の処理を実行する
        /// </summary>
        private void ButtonTitle_Click(object sender, EventArgs e)
        {
            this.ClickTitleButton(null);
        }

        /// <summary>
        /// 出力項目ボタンクリック時の処理を実行する
        /// </summary>
        private void ButtonOutputItem_Click(object sender, EventArgs e)
        {
            this.ClickOutputItemButton();
        }
        #endregion
        #region オーバーライドメソッド

        /// <summary>
        /// 部品作成前に呼び出されるイベントハンドラです。
        /// 部品作成前の初期化処理に利用できます。
        /// </summary>
        protected override void OnCreateControl()
        {
            // These settings and the grouping lists are applied before base.OnCreateControl runs.
            this.CodeSetBumonGroup.LimitLength = ReportController.SysInfo.BumonKeta;
            this.CodeSetBumonGroup.ImeMode = this.ReportController.KomokuItemImeMode.BumonGroupCode;
            this.PelrinixBunruiItems.AddItemGoto(this.ReportController.Key1IDList, ReportController.SysInfo);
            this.PelrinixBunruiItems.AddItemBetu(this.ReportController.Key2IDList, ReportController.SysInfo);
            this.PelrinixBunruiItems.ProgramID = this.ReportController.ProgramId;
            this.PelrinixBunruiItems.ProgramName = this.ReportController.Caption;

            base.OnCreateControl();
        }

        /// <summary>
        /// ダイアログ部品の初期化を行います。
        /// </summary>
        protected override void InitializeFormItemValues()
        {
            // Base values are loaded first, then the report-specific controls are set on top of
            // them.
            base.InitializeFormItemValues();

            this.RangeDate.CalendarStyle = this.ReportController.SysInfo.Nengo;
            this.RangeDate.FirstFocusItem = this.ReportController.InputDateSetting.FirstFocusCondition;
            this.RangeDate.FromIntDate = this.ReportController.CurrentCondition.CalcDateFrom;
            this.RangeDate.ToIntDate = this.ReportController.CurrentCondition.CalcDateTo;
            this.IsValidate = false;
            // The stored group id is looked up with an empty code. When no group is found, the
            // control, the condition (id 0, empty code) and the cache are all cleared, so a stale
            // id does not survive into the dialog.
            BEBMG bumonGroupEntity = this.ReportController.GetBumonGroup("", this.ReportController.CurrentCondition.BumonGroupId, false);
            if (bumonGroupEntity == null)
            {
                this.CodeSetBumonGroup.CodeText = String.Empty;
                this.CodeSetBumonGroup.NameText = String.Empty;
                this.ReportController.CurrentCondition.BumonGroupId = 0;
                this.ReportController.CurrentCondition.BumonGroup = String.Empty;

                m_BumonGroupCode = String.Empty;
                m_BumonGroupMei = String.Empty;
            }
            else
            {
                this.CodeSetBumonGroup.CodeText = bumonGroupEntity.bmg_code;
                this.CodeSetBumonGroup.NameText = bumonGroupEntity.bmg_name;
                this.ReportController.CurrentCondition.BumonGroupId = bumonGroupEntity.bmg_id;
                this.ReportController.CurrentCondition.BumonGroup = bumonGroupEntity.bmg_code;

                m_BumonGroupCode = bumonGroupEntity.bmg_code;
                m_BumonGroupMei = bumonGroupEntity.bmg_name;
            }

            // Indices 0 to 2 follow the designer's ItemList order: arrival-destination order,
            // include paid, output slip total.
            this.MultiCheckBox.SetSelected(0, ReportController.CurrentCondition.IsNyukasakiJun);
            this.MultiCheckBox.SetSelected(1, ReportController.CurrentCondition.IsShiharaiZumi);
            this.MultiCheckBox.SetSelected(2, ReportController.CurrentCondition.IsGokeiKingaku);
            // The enum's integer value is used as the radio index directly, so its values must
            // match the designer's item order (0 per slip, 1 period total).
            this.MultiRadioButtonTax.SelectedIndex = (int)this.ReportController.CurrentCondition.OutputSyohizei;

            this.PelrinixBunruiItems.SelectIDGoto = this.ReportController.CurrentCondition.Key1;

        }

        /// <summary>
        /// ダイアログ部品から入力された値を取得します。
        /// </summary>
        protected override void RetrieveFormItemValues()
        {
            // The department group is not read here; the validation handlers have already stored
            // it in CurrentCondition.
            base.RetrieveFormItemValues();

            // Both RangeDate calls run before the dates are read; reading FromIntDate and
            // ToIntDate earlier would take the control's state from before these calls.
            this.RangeDate.CompleteCurrent();
            this.RangeDate.Exchange();
            this.ReportController.CurrentCondition.CalcDateFrom = this.RangeDate.FromIntDate;
            this.ReportController.CurrentCondition.CalcDateTo = this.RangeDate.ToIntDate;
            ReportController.CurrentCondition.IsNyukasakiJun = this.MultiCheckBox.GetSelected(0);
            ReportController.CurrentCondition.IsShiharaiZumi = this.MultiCheckBox.GetSelected(1);
            ReportController.CurrentCondition.IsGokeiKingaku = this.MultiCheckBox.GetSelected(2);
            this.ReportController.CurrentCondition.OutputSyohizei = (ZeiOutputType)this.MultiRadioButtonTax.SelectedIndex;
            this.ReportController.CurrentCondition.Key1 = PelrinixBunruiItems.SelectIDGoto;
        }

        /// <summary>
        /// タイトル名ボタンクリック時に呼ばれる仮想メソッド。
        /// </summary>
        /// <param name="labeledfListBoxTitles">クリックしたコントロールの参照値。</param>
        protected override void ClickTitleButton(PelrinixLabeledListBox labeledfListBoxTitles)
        {
            // The parameter is ignored, and the dialog starts from the current condition's title.
            string _InputText = this.ReportController.CurrentCondition.Title;

            using (PelrinixTitleNameDialog _Dialog = new PelrinixTitleNameDialog(_InputText))
            {// タイトル名入力ダイアログを起動

                // Cancelling or keeping the same text leaves every condition untouched.
                if (_Dialog.ShowDialog(this) != DialogResult.OK)
                {// 戻り値がOKでなければ、終了

                    return;
                }

                if (_InputText == _Dialog.TitleText)
                {// 値に変更がなければ、終了

                    return;
                }

                // The new title is written to the condition at ReportController.TitleNo in the
                // collection, not to CurrentCondition.
                string _Title = _Dialog.TitleText;

                // 条件コレクションのデータを変更
                this.ReportController.ConditionCollection[ReportController.TitleNo].Title = _Title;
            }
        }

        /// <summary>
        /// Handles the refer buttons of the multi-range code sets for three item kinds and passes
        /// every other kind to the base. Each case opens its lookup dialog next to
        /// BaseMultiOutputRange and the clicked refer button, seeded with e.InitializeCode. It
        /// copies the dialog status into e and writes the picked code into the clicked control only
        /// when a record was chosen.
        /// </summary>
        protected override void OnRangeCodeSetClickReferButton(PelrinixRefController pelrinixRefDialog, RefDataEventArgs e)
        {
            PelrinixRefResult<BESakuinRms> resultRms = null;
            PelrinixRefResult<BEEMSB> resultEmsb = null;
            PelrinixRefResult<BEEMST> resultEmst = null;

            switch (e.KomokuID)
            {
                case KomokuID.Emsb:
                    #region 説明記号マスタ

                    resultEmsb = pelrinixRefDialog.ShowEmsb(this.BaseMultiOutputRange, e.ReferButton,
                        e.InitializeCode, BumonOutputType.Type2);

                    e.DialogResult = resultEmsb.DialogStatus;

                    // With no record picked, the code text stays as it was, but e.DialogResult
                    // still carries the dialog's status.
                    if (resultEmsb.Target == null)
                        break;

                    SetCodeText(e.ClickControl, resultEmsb.Target.emsb_kbn);
                    break;
                #endregion
                case KomokuID.Emst:
                    #region 説明マスタ

                    resultEmst = pelrinixRefDialog.ShowEmst(this.BaseMultiOutputRange, e.ReferButton,
                        e.InitializeCode, BumonOutputType.Type2);

                    e.DialogResult = resultEmst.DialogStatus;

                    if (resultEmst.Target == null)
                        break;

                    SetCodeText(e.ClickControl, resultEmst.Target.emst_kbn);
                    break;
                #endregion
                case KomokuID.ShiresakiMaster:
                    #region 仕入先マスタ

                    // Supplier lookup with fixed options: index type ShiresakiA, 0 and
                    // OnOffType.Off.
                    resultRms = pelrinixRefDialog.ShowRms(this.BaseMultiOutputRange, e.ReferButton,
                            SakuinMasterTypeRms.ShiresakiA, 0, OnOffType.Off, e.InitializeCode, BumonOutputType.Type2);

                    e.DialogResult = resultRms.DialogStatus;

                    if (resultRms.Target == null)
                        break;

                    SetCodeText(e.ClickControl, resultRms.Target.ShiresakiCode);
                    break;
                #endregion
                default:
                    base.OnRangeCodeSetClickReferButton(pelrinixRefDialog, e);
                    break;
            }
        }

        /// <summary>
        /// Wired to the Enter events of several controls; after the base has run, the status
        /// message is always cleared.
        /// </summary>
        protected override void SetStatusMessage(object sender, EventArgs e)
        {
            base.SetStatusMessage(sender, e);

            StatusMessage = string.Empty;
        }

        protected override void OnClickButtonOutputDigit()
        {
            // First() throws if the collection is empty. The dialog edits a copy held by its
            // controller, based on the first condition only.
            BES6C00Condition firstCondition = this.ReportController.ConditionCollection.First();
            OutputDigitsDialogController controller = new OutputDigitsDialogController(firstCondition, this.ReportController.SysInfo);
            using (PelrinixOutputDigitsDialog dialog = new PelrinixOutputDigitsDialog(controller))
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
            }

            // After OK, the four digit settings are copied to every condition in the collection,
            // so all conditions share the widths chosen for the first one.
            this.ReportController.ConditionCollection.ForEach(condition =>
            { 
                condition.SyohinMeiDisplayDigits = controller.Condition.SyohinMeiDisplayDigits;
                condition.SyohinMeiWidthDigits = controller.Condition.SyohinMeiWidthDigits;
                condition.SyohinMei2DisplayDigits = controller.Condition.SyohinMei2DisplayDigits;
                condition.KikakuKatabanDisplayDigits = controller.Condition.KikakuKatabanDisplayDigits;
            });
        }

        #endregion

        protected override void ClickOkButton()
        {
            // When the report is grouped by department group, a code is required. On failure
            // CheckValue is set false and the method returns before base.ClickOkButton, so the
            // dialog stays open.
            if (PelrinixBunruiItems.SelectIDGoto == KomokuID.BumonGroup)
            {
                if (String.IsNullOrEmpty(this.CodeSetBumonGroup.CodeText))
                {
                    TormetoMessageBox.ShowExclamation(this, String.Format("{0}を入力してください。", "部門グループ"), ReportController.Caption);
                    CodeSetBumonGroup.Focus();
                    CheckValue = false;
                    return;
                }
            }

            if (!String.IsNullOrEmpty(this.CodeSetBumonGroup.CodeText))
            {
                // The group is fetched again by the stored id, not by the code text, with the
                // third argument true. A null result blocks OK in the same way.
                BEBMG bumonGroupEntity = this.ReportController.GetBumonGroup("", this.ReportController.CurrentCondition.BumonGroupId, true);
                if (bumonGroupEntity == null)
                {
                    CodeSetBumonGroup.Focus();
                    CheckValue = false;
                    return;
                }
                this.ReportController.CurrentCondition.BumonGroupId = bumonGroupEntity.bmg_id;
            }

            base.ClickOkButton();
        }

        /// <summary>
        /// Opens the department group lookup seeded with the typed code, and sets e.Cancel when the
        /// user cancels, nothing is picked, or the picked code fails validation.
        /// </summary>
        private void CodeSetBumonGroup_ClickReferButton2(object sender, System.ComponentModel.CancelEventArgs e)
        {
            PelrinixRefResult<BESakuinBmg> result;

            result = new PelrinixRefController(this.ReportController.SysInfo, this.ReportController.ClientInfo).ShowBumonGroupDialog(this.CodeSetBumonGroup, this.CodeSetBumonGroup.ReferButton, this.CodeSetBumonGroup.CodeText);

            if ((result.DialogStatus != (DialogResult.Cancel)) && (result.Target != null))
            {
                // Picking the group that is already accepted just restores the cached code and
                // name, with no new lookup.
                if (m_BumonGroupCode == result.Target.BumonGroupCode)
                {
                    CodeSetBumonGroup.CodeText = m_BumonGroupCode;
                    CodeSetBumonGroup.NameText = m_BumonGroupMei;
                    return;
                }
                if (!ValidateCodeSetBumonGroup(result.Target.BumonGroupCode))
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
        /// Sets IsValidate from the trigger, so messages and cancelling apply only to OK-triggered
        /// validation. Example: with grouping by department group, clearing the field and leaving
        /// it by another trigger brings the old code back with no message, while pressing OK shows
        /// the message and cancels.
        /// </summary>
        private void CodeSetBumonGroup_CodeTextValidating2(object sender, TORMETO.Controls.ValidatingEventArgs e)
        {
            String newValue = this.CodeSetBumonGroup.CodeText.TrimEnd();
            if (e.Trigger == ValidatingTrigger.OK)
            {
                IsValidate = true;
            }
            else
            {
                IsValidate = false;
            }
            
            // An empty code is never accepted while grouping by department group, and the cached
            // code and name are always restored.
            if (PelrinixBunruiItems.SelectIDGoto == KomokuID.BumonGroup)
            {
                if (String.IsNullOrEmpty(newValue))
                {
                    if (IsValidate)
                    {
                        TormetoMessageBox.ShowExclamation(this, String.Format("{0}を入力してください。", "部門グループ"), ReportController.Caption);
                        e.Cancel = true;
                    }
                    CodeSetBumonGroup.CodeText = m_BumonGroupCode;
                    CodeSetBumonGroup.NameText = m_BumonGroupMei;
                    IsValidate = false;
                    return;
                }
            }

            // Unchanged code: only the name is refreshed from the cache, and no lookup is done.
            if (this.ReportController.CurrentCondition.BumonGroup == newValue)
            {
                CodeSetBumonGroup.NameText = m_BumonGroupMei;
                IsValidate = false;
                return;
            }
            // A failed lookup cancels the validation only on the OK trigger; otherwise
            // ValidateCodeSetBumonGroup has already reverted the code text.
            if (!ValidateCodeSetBumonGroup(newValue))
            {
                if (IsValidate)
                {
                    e.Cancel = true;
                }
            }
            IsValidate = false;
        }

        private bool ValidateCodeSetBumonGroup(String newValue)
        {
            // Looks up by code with id 0. On failure only the code text is reverted, to the
            // condition's code when that is not null; the name text and cache are left unchanged.
            BEBMG bumonGroupEntity = this.ReportController.GetBumonGroup(newValue, 0, IsValidate);
            if (bumonGroupEntity == null)
            {
                if (this.ReportController.CurrentCondition.BumonGroup != null)
                {
                    this.CodeSetBumonGroup.CodeText = this.ReportController.CurrentCondition.BumonGroup;
                }
                return false;
            }

            // On success the condition's id and code, the control's code and name, and the cache
            // are all set from the same record.
            this.ReportController.CurrentCondition.BumonGroupId = bumonGroupEntity.bmg_id;
            this.ReportController.CurrentCondition.BumonGroup = bumonGroupEntity.bmg_code;
            this.CodeSetBumonGroup.CodeText = bumonGroupEntity.bmg_code;
            m_BumonGroupCode = bumonGroupEntity.bmg_code;
            m_BumonGroupMei = bumonGroupEntity.bmg_name;
            this.CodeSetBumonGroup.NameText = bumonGroupEntity.bmg_name;
            return true;
        }
    }
}
