/*
 * Edits the report's current condition through a dialog with a radio choice between
 * ABCType.Torihikisaki and ABCType.Syohin, a target period, two comparison periods, a rank range
 * and a juni range. The condition keeps a separate rank and juni range for each type (the Tms and
 * Sms fields), but the dialog shows only one pair of range controls. InitializeRangeValues fills
 * that pair from the current type's fields, and the two RetrieveRangeValues methods write it back
 * into one set of fields. InitializeFormItemValues copies the condition into the controls,
 * RetrieveFormItemValues copies it back, and CheckErr validates the periods before the base checks
 * run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Client.Report.HP200
{
    internal partial class ConditionDialog : PelrinixReportConditionDialogBase
    {
        /// <summary>
        /// Hides the base property with this report's controller type, so members such as
        /// CurrentCondition, RankItems and the period lists can be used without casting at each
        /// call.
        /// </summary>
        protected ReportController ReportController
        {
            // The cast throws InvalidCastException if the base holds a controller of another type.
            get { return (ReportController)base.ReportController; }
        }

        public ConditionDialog(ReportController controller)
            : base(controller)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Replaces the placeholder items set in the designer with the controller's lists. The
        /// selections made later in InitializeFormItemValues assign objects taken from these same
        /// lists, so those exact instances must be present in the Items.
        /// </summary>
        protected override void OnCreateControl()
        {
            //ランク
            RangeComboBoxRank.ComboboxItemsFrom.Clear();
            // The From and To lists get separate arrays built from the same RankItems list.
            RangeComboBoxRank.ComboboxItemsFrom.AddRange(ReportController.RankItems.ToArray());

            RangeComboBoxRank.ComboboxItemsTo.Clear();
            RangeComboBoxRank.ComboboxItemsTo.AddRange(ReportController.RankItems.ToArray());

            //対象期間
            LabeledComboBoxTarget.Items.Clear();
            LabeledComboBoxTarget.Items.AddRange(ReportController.TargetKikanItems.ToArray());

            //比較期間1（開始年月度）
            LabeledComboBoxCompare1.Items.Clear();
            LabeledComboBoxCompare1.Items.AddRange(ReportController.CompareKikanItems.ToArray());

            //比較期間2（開始年月度）
            LabeledComboBoxCompare2.Items.Clear();
            LabeledComboBoxCompare2.Items.AddRange(ReportController.CompareKikanItems.ToArray());

            // The base runs only after every combo box has been filled.
            base.OnCreateControl();
        }

        /// <summary>
        /// Setting SelectedIndex below would otherwise fire the radio handler. That handler saves
        /// whatever the range controls hold into the condition, which would overwrite the stored
        /// ranges before they are shown.
        /// </summary>
        protected override void InitializeFormItemValues()
        {
            //表示順位が集計対象の変更で変えることができるので、イベントを削除している。
            this.MultiRadioButtonType.SelectedValueChanged -= this.MultiRadioButtonType_SelectedValueChanged;

            base.InitializeFormItemValues();

            //集計対象
            this.MultiRadioButtonType.SelectedIndex = (int)this.ReportController.CurrentCondition.ABCType;

            //対象期間
            //EntityからIDを返すメソッド挟む
            var selectABCKikan = ABCTool.GetSelectABCKikan(this.ReportController.TargetKikanItems, this.ReportController.CurrentCondition.ABCKikanTaisyo);
            // List.Find returns null when no item has the mapped period, which leaves the combo
            // box with no selection.
            this.LabeledComboBoxTarget.SelectedItem = this.ReportController.TargetKikanItems.Find(item => item.ABCKikan == selectABCKikan);

            //比較期間1（開始年月）
            this.LabeledComboBoxCompare1.SelectedItem = this.ReportController.CompareKikanItems.Find(item => item.ABCKikan == this.ReportController.CurrentCondition.ABCKikanHikaku1);

            //比較期間2（開始年月）
            this.LabeledComboBoxCompare2.SelectedItem = this.ReportController.CompareKikanItems.Find(item => item.ABCKikan == this.ReportController.CurrentCondition.ABCKikanHikaku2);

            //その他
            this.InitializeRangeValues();

            // The handler is attached again only after the controls match the condition, so later
            // clicks by the user swap the range pairs.
            this.MultiRadioButtonType.SelectedValueChanged += this.MultiRadioButtonType_SelectedValueChanged;
        }

        /// <summary>
        /// Shows the rank and juni pair for the type stored in the condition. For example, when
        /// ABCType is Torihikisaki with JuniTmsFrom 1 and JuniTmsTo 10, the juni boxes show "1" and
        /// "10".
        /// </summary>
        private void InitializeRangeValues()
        {
            // These defaults are overwritten in both branches below.
            ABCRank rankFrom = ABCRank.D;
            ABCRank rankTo = ABCRank.D;
            int juniFrom = 0;
            int juniTo = 0;

            //得意先ならTMS
            if (ReportController.CurrentCondition.ABCType == ABCType.Torihikisaki)
            {
                rankFrom = this.ReportController.CurrentCondition.RankTmsFrom;
                rankTo = this.ReportController.CurrentCondition.RankTmsTo;

                juniFrom = this.ReportController.CurrentCondition.JuniTmsFrom;
                juniTo = this.ReportController.CurrentCondition.JuniTmsTo;
            }
            else
            {
                rankFrom = this.ReportController.CurrentCondition.RankSmsFrom;
                rankTo = this.ReportController.CurrentCondition.RankSmsTo;

                juniFrom = this.ReportController.CurrentCondition.JuniSmsFrom;
                juniTo = this.ReportController.CurrentCondition.JuniSmsTo;
            }

            //ランク
            RangeComboBoxRank.TextFrom = this.ReportController.RankItems.Find(item => item.Rank == rankFrom).Text;
            // RankItems must contain an item for every stored rank, because the result of Find is
            // dereferenced directly.
            RangeComboBoxRank.TextTo = this.ReportController.RankItems.Find(item => item.Rank == rankTo).Text;

            //順位
            RangeNumberBoxJuni.TextFrom = juniFrom.ToString();
            // A stored 0 is shown as "0", not as an empty box.
            RangeNumberBoxJuni.TextTo = juniTo.ToString();
        }

        //値の取得
        protected override void RetrieveFormItemValues()
        {
            //出力範囲
            base.RetrieveFormItemValues();

            //集計対象
            this.ReportController.CurrentCondition.ABCType = (ABCType)this.MultiRadioButtonType.SelectedIndex;

            //対象期間
            ABCKikanItem targetItem = LabeledComboBoxTarget.SelectedItem as ABCKikanItem;
            // With no valid selection, the stored period is left unchanged rather than cleared.
            if (targetItem != null)
            {
                this.ReportController.CurrentCondition.ABCKikanTaisyo = targetItem.ABCKikan;
            }

            //比較期間1（開始年月）
            ABCKikanItem compareItem1 = LabeledComboBoxCompare1.SelectedItem as ABCKikanItem;
            if (compareItem1 != null)
            {
                this.ReportController.CurrentCondition.ABCKikanHikaku1 = compareItem1.ABCKikan;
            }

            //比較期間2（開始年月）
            ABCKikanItem compareItem2 = LabeledComboBoxCompare2.SelectedItem as ABCKikanItem;
            if (compareItem2 != null)
            {
                this.ReportController.CurrentCondition.ABCKikanHikaku2 = compareItem2.ABCKikan;
            }

            // The range goes into the pair for the type just read from the radio button, so it
            // must be read after ABCType is set.
            if (this.ReportController.CurrentCondition.ABCType == ABCType.Torihikisaki)
            {
                this.RetrieveRangeValuesTms();
            }
            else
            {
                this.RetrieveRangeValuesSms();
            }
        }

        //得意先の取得
        private void RetrieveRangeValuesTms()
        {
            // A null selection keeps the stored rank.
            ABCRankItem fromItem = RangeComboBoxRank.SelectedItemFrom as ABCRankItem;
            if (fromItem != null)
            {
                this.ReportController.CurrentCondition.RankTmsFrom = fromItem.Rank;
            }

            ABCRankItem toItem = RangeComboBoxRank.SelectedItemTo as ABCRankItem;
            if (toItem != null)
            {
                this.ReportController.CurrentCondition.RankTmsTo = toItem.Rank;
            }

            string juniFrom = this.RangeNumberBoxJuni.TextFrom;
            // An empty box becomes 0. Any other text is passed to int.Parse, which throws
            // FormatException for non-numeric text.
            this.ReportController.CurrentCondition.JuniTmsFrom = string.IsNullOrEmpty(juniFrom) ? 0 : int.Parse(juniFrom);

            string juniTo = this.RangeNumberBoxJuni.TextTo;
            this.ReportController.CurrentCondition.JuniTmsTo = string.IsNullOrEmpty(juniTo) ? 0 : int.Parse(juniTo);
        }

        //商品の取得
        private void RetrieveRangeValuesSms()
        {
            ABCRankItem fromItem = RangeComboBoxRank.SelectedItemFrom as ABCRankItem;
            if (fromItem != null)
            {
                this.ReportController.CurrentCondition.RankSmsFrom = fromItem.Rank;
            }

            ABCRankItem toItem = RangeComboBoxRank.SelectedItemTo as ABCRankItem;
            if (toItem != null)
            {
                this.ReportController.CurrentCondition.RankSmsTo = toItem.Rank;
            }

            string juniFrom = this.RangeNumberBoxJuni.TextFrom;
            this.ReportController.CurrentCondition.JuniSmsFrom = string.IsNullOrEmpty(juniFrom) ? 0 : int.Parse(juniFrom);

            string juniTo = this.RangeNumberBoxJuni.TextTo;
            this.ReportController.CurrentCondition.JuniSmsTo = string.IsNullOrEmpty(juniTo) ? 0 : int.Parse(juniTo);
        }

        //値の検査
        protected override bool CheckErr()
        {
            //対象期間
            ABCKikanItem targetItem = LabeledComboBoxTarget.SelectedItem as ABCKikanItem;
            // Each period is checked against SysInfo in order target, compare 1, compare 2. The
            // first failure shows a message, moves the focus to that combo box and stops.
            if (!ABCTool.CheckKikanEnabled(ReportController.SysInfo, targetItem))
            {
                TormetoMessageBox.ShowExclamation(this, string.Format("{0}期間の指定が正しくありません。", "対象"), ReportController.Caption);
                this.LabeledComboBoxTarget.Focus();
                return false;
            }

            //比較期間1（開始年月）
            ABCKikanItem compareItem1 = LabeledComboBoxCompare1.SelectedItem as ABCKikanItem;
            if (!ABCTool.CheckKikanEnabled(ReportController.SysInfo, compareItem1))
            {
                TormetoMessageBox.ShowExclamation(this, string.Format("{0}期間の指定が正しくありません。", "比較"), ReportController.Caption);
                this.LabeledComboBoxCompare1.Focus();
                return false;
            }

            //比較期間2（開始年月）
            ABCKikanItem compareItem2 = LabeledComboBoxCompare2.SelectedItem as ABCKikanItem;
            if (!ABCTool.CheckKikanEnabled(ReportController.SysInfo, compareItem2))
            {
                TormetoMessageBox.ShowExclamation(this, string.Format("{0}期間の指定が正しくありません。", "比較"), ReportController.Caption);
                this.LabeledComboBoxCompare2.Focus();
                return false;
            }

            //重複チェック
            if (!ABCTool.CheckKikanOverlap(targetItem.ABCKikan, compareItem1.ABCKikan))
            {
                TormetoMessageBox.ShowExclamation(this, "期間が重複しています。", ReportController.Caption);
                this.LabeledComboBoxCompare1.Focus();
                return false;
            }

            if (!ABCTool.CheckKikanOverlap(compareItem1.ABCKikan, compareItem2.ABCKikan))
            {
                TormetoMessageBox.ShowExclamation(this, "期間が重複しています。", ReportController.Caption);
                this.LabeledComboBoxCompare2.Focus();
                return false;
            }
            if (!ABCTool.CheckKikanOverlap(targetItem.ABCKikan, compareItem2.ABCKikan))
            {
                TormetoMessageBox.ShowExclamation(this, "期間が重複しています。", ReportController.Caption);
                this.LabeledComboBoxCompare2.Focus();
                return false;
            }

            // The base checks run only when every period check here has passed.
            return base.CheckErr();
        }

        /// <summary>
        /// Seeds the digits dialog from the first condition in the collection. First throws
        /// InvalidOperationException if the collection is empty.
        /// </summary>
        protected override void OnClickButtonOutputDigit()
        {
            var entity = ReportController.ConditionCollection.First();

            //表示桁数制御設定
            OutputDigitsDialogController outputDigitsDialogController = 
                new OutputDigitsDialogController(entity, ReportController.SysInfo);
            using (PelrinixOutputDigitsDialog frmOutputDigits = 
                new PelrinixOutputDigitsDialog(outputDigitsDialogController))
            {
                // A cancel leaves every condition unchanged.
                if (frmOutputDigits.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
            }

            // The values are read from the controller, which outlives the disposed dialog. They
            // are copied into every condition in the collection, so all of them end up with the
            // same six digit settings.
            this.ReportController.ConditionCollection.ForEach(condition=>
            {
                condition.TorihikisakiDisplayDigits = outputDigitsDialogController.Condition.TorihikisakiDisplayDigits;
                condition.TorihikisakiWidthDigits = outputDigitsDialogController.Condition.TorihikisakiWidthDigits;
                condition.SyohinMeiDisplayDigits = outputDigitsDialogController.Condition.SyohinMeiDisplayDigits;
                condition.SyohinInfoWidthDigits = outputDigitsDialogController.Condition.SyohinInfoWidthDigits;
                condition.SyohinMei2DisplayDigits = outputDigitsDialogController.Condition.SyohinMei2DisplayDigits;
                condition.KikakuKatabanDisplayDigits = outputDigitsDialogController.Condition.KikakuKatabanDisplayDigits;
            });
        }

        /// <summary>
        /// The on-screen values are stored first so that the item-selection dialog works from the
        /// current choices.
        /// </summary>
        protected override void ClickOutputItemButton()
        {
            this.RetrieveFormItemValues();
            this.ReportController.ShowItemSelectDialog(this);
        }

        //イベント

        /// <summary>集計対象のラジオボタンを押したときの処理</summary>
        private void MultiRadioButtonType_SelectedValueChanged(object sender, EventArgs e)
        {
            //得意先
            if (this.MultiRadioButtonType.SelectedIndex == 0)
            {
                // When the radio moves to index 0, the controls still show the Syohin pair, so
                // they are saved there before the type changes. Example: on Syohin with juni 1 to
                // 20, switching to Torihikisaki stores 1 and 20 in JuniSms, then shows the Tms
                // pair. Switching back restores 1 and 20.
                this.RetrieveRangeValuesSms();
                this.ReportController.CurrentCondition.ABCType = ABCType.Torihikisaki;
            }
            //商品
            else
            {
                // This mirrors the branch above: the displayed pair is saved into the Tms fields
                // before the type becomes Syohin.
                this.RetrieveRangeValuesTms();
                this.ReportController.CurrentCondition.ABCType = ABCType.Syohin;
            }

            // Shows the pair for the type that was just set.
            this.InitializeRangeValues();
        }

        /// <summary>
        /// Wired in the designer to the output item button, and runs the same path as the base's
        /// ClickOutputItemButton.
        /// </summary>
        private void ButtonOutputItem_Click(object sender, EventArgs e)
        {
            this.ClickOutputItemButton();
        }
    }
}
