/*
 * Lets the user set this report's conditions: one of two aggregation targets, a target period and
 * a comparison period, the direction of rank change, the minimum rank difference and two
 * classification keys. InitializeFormItemValues copies values from the controller's
 * CurrentCondition into the controls. RetrieveFormItemValues writes them back. CheckErr validates
 * both periods before the base checks run. Changing the aggregation target saves the current
 * entries, switches the condition's ABCType and title number, and reloads the form so the
 * classification lists match the new target.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.ClientTemplates;
using TORMETO.Controls;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.UITools;
using TORMETO.Pelrinix.UIParts.PelrinixNumberBox;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.Pelrinix.UIParts.Label;

namespace TORMETO.Pelrinix.Client.Report.HP300
{
    internal partial class ConditionDialog : PelrinixReportConditionDialogBase
    {
        /// <summary>
        /// Hides the base property with the report-specific controller type; the cast relies on the
        /// base holding the controller passed to the constructor.
        /// </summary>
        protected new ReportController ReportController
        {
            get { return (ReportController)base.ReportController; }
        }

        public ConditionDialog(ReportController controller)
            : base(controller)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Both period combo boxes are cleared before refilling, so a repeated creation doesn't
        /// duplicate entries, and they receive the same KikanItems objects that
        /// InitializeFormItemValues later finds and assigns as SelectedItem.
        /// </summary>
        protected override void OnCreateControl()
        {
            // ガイド項目名の初期化
            this.PelrinixBunruiItems.ProgramID = this.ReportController.ProgramId;
            this.PelrinixBunruiItems.ProgramName = this.ReportController.Caption;

            //期間項目の挿入
            this.LabeledComboBoxTarget.Items.Clear();
            this.LabeledComboBoxTarget.Items.AddRange(this.ReportController.KikanItems.ToArray());
            this.LabeledComboBoxCompare.Items.Clear();
            this.LabeledComboBoxCompare.Items.AddRange(this.ReportController.KikanItems.ToArray());

            base.OnCreateControl();
        }

        protected override void InitializeFormItemValues()
        {
            // The handler is detached while the index is set from the condition, because the
            // handler itself calls RetrieveFormItemValues and InitializeFormItemValues and would
            // otherwise re-enter this method.
            this.MultiRadioButtonType.SelectedValueChanged -= new EventHandler(this.MultiRadioButtonType_SelectedValueChanged);
            // The cast assumes the radio items are in the same order as the ABCType values.
            this.MultiRadioButtonType.SelectedIndex = (int)this.ReportController.CurrentCondition.ABCType;
            this.MultiRadioButtonType.SelectedValueChanged += new EventHandler(this.MultiRadioButtonType_SelectedValueChanged);

            // GetSelectABCKikan resolves the stored period against the available items; the
            // comparison lookup also receives the resolved target.
            var target = ABCTool.GetSelectABCKikan(this.ReportController.KikanItems, this.ReportController.CurrentCondition.ABCKikanTaisyo);
            this.LabeledComboBoxTarget.SelectedItem = this.ReportController.KikanItems.Find(item => item.ABCKikan == target);

            var hikaku = ABCTool.GetSelectABCKikan(this.ReportController.KikanItems, this.ReportController.CurrentCondition.ABCKikanHikaku, target);
            this.LabeledComboBoxCompare.SelectedItem = this.ReportController.KikanItems.Find(item => item.ABCKikan == hikaku);

            // As with the target type, the radio index must follow the order of the UpDown values.
            this.MultiRadioButtonRank.SelectedIndex = (int)this.ReportController.CurrentCondition.ABCUpDown;
            this.NumberBoxRank.Text = this.ReportController.CurrentCondition.RankRange.ToString();
           
            //分類項目
            if (this.ReportController.CurrentCondition.ABCType == ABCType.Tokuisaki)
            {
                // The Tokuisaki target uses the Tms key list and any other target uses the Sms
                // list; the classification label and the base output-range combos get the same
                // list so their choices agree.
                var key1IDList = this.ReportController.GetKey1IDListTms();
                this.PelrinixBunruiItems.AddItemGoto(key1IDList, this.ReportController.SysInfo);
                this.PelrinixBunruiItems.AddItemBetu(key1IDList, this.ReportController.SysInfo);
                this.BaseMultiOutputRange.AddLabeledComboItems(key1IDList, this.ReportController.SysInfo); 
            }
            else
            {
                var key1IDList = this.ReportController.GetKey1IDListSms();
                this.PelrinixBunruiItems.AddItemGoto(key1IDList, this.ReportController.SysInfo);
                this.PelrinixBunruiItems.AddItemBetu(key1IDList, this.ReportController.SysInfo);
                this.BaseMultiOutputRange.AddLabeledComboItems(key1IDList, this.ReportController.SysInfo);
            }
            // The selections are applied only after the lists are filled, so the stored keys have
            // items to match.
            this.PelrinixBunruiItems.SelectIDGoto = this.ReportController.CurrentCondition.Key1;
            this.PelrinixBunruiItems.SelectIDBetu = this.ReportController.CurrentCondition.Key2;

            base.InitializeFormItemValues();
        }

        protected override void RetrieveFormItemValues()
        {
            // The base values are retrieved first, then the values that only this dialog holds.
            base.RetrieveFormItemValues();

            // When a combo has no ABCKikanItem selected, the previously stored period is kept.
            if (LabeledComboBoxTarget.SelectedItem is ABCKikanItem target)
            {
                this.ReportController.CurrentCondition.ABCKikanTaisyo = target.ABCKikan;
            }
            if (LabeledComboBoxCompare.SelectedItem is ABCKikanItem compare)
            {
                this.ReportController.CurrentCondition.ABCKikanHikaku = compare.ABCKikan;
            }
            this.ReportController.CurrentCondition.ABCUpDown = (UpDown)this.MultiRadioButtonRank.SelectedIndex;
            // Empty text leaves RankRange unchanged; the box accepts one digit up to 9, so "3" is
            // stored as 3.
            var rankText = this.NumberBoxRank.Text;
            if (!string.IsNullOrEmpty(rankText))
            {
                this.ReportController.CurrentCondition.RankRange = int.Parse(rankText);
            }
            this.ReportController.CurrentCondition.Key1 = this.PelrinixBunruiItems.SelectIDGoto;
            this.ReportController.CurrentCondition.Key2 = this.PelrinixBunruiItems.SelectIDBetu;
        }

        /// <summary>
        /// The target period is checked first, then the comparison period, then their overlap; the
        /// first failure shows a message, focuses the offending combo and returns false without
        /// calling the base check.
        /// </summary>
        protected override bool CheckErr()
        {
            //対象の期間
            var target = this.LabeledComboBoxTarget.SelectedItem as ABCKikanItem;
            if (!ABCTool.CheckKikanEnabled(this.ReportController.SysInfo, target))
            {
                TormetoMessageBox.ShowExclamation(this, "対象期間の指定が正しくありません。", this.ReportController.Caption);
                this.LabeledComboBoxTarget.Focus();
                return false;
            }

            //比較の期間
            var hikaku = this.LabeledComboBoxCompare.SelectedItem as ABCKikanItem;
            if (!ABCTool.CheckKikanEnabled(this.ReportController.SysInfo, hikaku))
            {
                TormetoMessageBox.ShowExclamation(this, "比較期間の指定が正しくありません。", this.ReportController.Caption);
                this.LabeledComboBoxCompare.Focus();
                return false;
            }
            // A period overlap moves focus to the comparison combo, leaving the target as it is.
            if (!ABCTool.CheckKikanOverlap(target.ABCKikan, hikaku.ABCKikan))
            {
                TormetoMessageBox.ShowExclamation(this, "期間が重複しています。", this.ReportController.Caption);
                this.LabeledComboBoxCompare.Focus();
                return false;
            }

            return base.CheckErr();
        }

        protected override void OnClickButtonOutputDigit()
        {
            // The digits dialog edits only the first condition through its own controller.
            var firstCondition = this.ReportController.ConditionCollection.First();

            var controller = new OutputDigitsDialogController(firstCondition, this.ReportController.SysInfo);
            using (var dialog = new PelrinixOutputDigitsDialog(controller))
            {
                // On cancel, nothing is copied to the conditions.
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
            }

            // 桁数を各条件のものへとコピー
            this.ReportController.ConditionCollection.ForEach(condition =>
            {
                // The accepted widths are copied onto every condition so that all conditions share
                // one set of digit settings.
                condition.TorihikisakiDisplayDigits = controller.Condition.TorihikisakiDisplayDigits;
                condition.TorihikisakiWidthDigits = controller.Condition.TorihikisakiWidthDigits;
                condition.SyohinMeiDisplayDigits = controller.Condition.SyohinMeiDisplayDigits;
                condition.SyohinInfoWidthDigits = controller.Condition.SyohinInfoWidthDigits;
                condition.SyohinMei2DisplayDigits = controller.Condition.SyohinMei2DisplayDigits;
                condition.KikakuKatabanDisplayDigits = controller.Condition.KikakuKatabanDisplayDigits;
            });
        }

        private void MultiRadioButtonType_SelectedValueChanged(object sender, EventArgs e)
        {
            // 以前の値を引き継がないため保存しておく
            this.RetrieveFormItemValues();

            // 集計対象
            this.ReportController.ConditionCollection.First().SelectedIndex = (short)this.MultiRadioButtonType.SelectedIndex;

            // タイトルを合わせる
            this.ReportController.TitleNo = (short)(this.MultiRadioButtonType.SelectedIndex);
            // RetrieveFormItemValues does not store ABCType, so it is set here;
            // InitializeFormItemValues then loads the key list for the new target.
            this.ReportController.CurrentCondition.ABCType = (ABCType)this.MultiRadioButtonType.SelectedIndex;

            this.InitializeFormItemValues();
        }

        private void ButtonOutputItem_Click(object sender, EventArgs e)
        {
            // The click is handed to the base class's output-item handling.
            ClickOutputItemButton();
        }
    }
}
