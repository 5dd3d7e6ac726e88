/*
 * Manages saved print-condition titles when the report controller also implements
 * IPelrinixTitleController. TitleNameSet fills a list box with one name per condition in order, so
 * a list index equals a TitleNo. Selecting another entry saves the current fields into the old
 * title, switches TitleNo and reloads the fields. The title button renames the current condition
 * through a dialog and refills the list. Without title support, every method returns without doing
 * anything.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.Pelrinix.UIParts.ListBox;

namespace TORMETO.Pelrinix.Common
{
    /// <summary>
    /// 保存した印刷条件（タイトル）の一覧です。一覧で選ぶと条件欄をその印刷条件に替え、「タイトル」ボタンで名前を付けます。
    /// </summary>
    public partial class PelrinixReportConditionDialogBase
    {
        /// <summary>
        /// Null when the controller does not implement IPelrinixTitleController.
        /// </summary>
        private IPelrinixTitleController TitleController
        {
            get { return this.ReportController as IPelrinixTitleController; }
        }

        /// <summary>一覧に出すタイトルの名前（名前がなければ「タイトルn」）</summary>
        private static string TitleText(BEPelrinixConditionBase condition, int index)
        {
            // The index is zero-based, so the first unnamed title shows as タイトル1.
            return string.IsNullOrEmpty(condition.Title) ? "タイトル" + (index + 1) : condition.Title;
        }

        /// <summary>タイトルの一覧に印刷条件の名前を入れ、選んでいるタイトルを選びます。</summary>
        protected void TitleNameSet(PelrinixLabeledListBox labeledfListBoxTitles)
        {
            IPelrinixTitleController controller = this.TitleController;
            if (controller == null)
            {
                return;
            }
            IList<BEPelrinixConditionBase> conditions = controller.TitleConditions;
            // The list is cleared and refilled in order, keeping list positions aligned with
            // TitleConditions indexes.
            labeledfListBoxTitles.ListBoxItems.Clear();
            for (int i = 0; i < conditions.Count; i++)
            {
                labeledfListBoxTitles.ListBoxItems.Add(TitleText(conditions[i], i));
            }
            // A TitleNo outside the list clears the selection. With 3 conditions and TitleNo 5,
            // the index becomes -1.
            labeledfListBoxTitles.SelectedIndex = controller.TitleNo < conditions.Count ? controller.TitleNo : -1;
        }

        /// <summary>
        /// タイトルの一覧で選んだら、今の条件欄の値を今のタイトルに入れ、選んだタイトルの印刷条件を条件欄に入れます。
        /// </summary>
        protected virtual void SelectedIndexChangedTitlesLabeledListBox(PelrinixLabeledListBox labeledfListBoxTitles)
        {
            IPelrinixTitleController controller = this.TitleController;
            // Ignores no selection and re-selecting the current title, so restoring TitleNo
            // reloads nothing.
            if (controller == null || labeledfListBoxTitles.SelectedIndex == -1 || labeledfListBoxTitles.SelectedIndex == controller.TitleNo)
            {
                return;
            }
            // The order matters. Fields are saved into the old title before TitleNo changes,
            // otherwise they would overwrite the newly chosen one.
            this.RetrieveFormItemValues();
            controller.TitleNo = (short)labeledfListBoxTitles.SelectedIndex;
            this.InitializeFormItemValues();
        }

        /// <summary>「タイトル」ボタン：選んでいるタイトルの名前を入力させ、一覧にも出します。</summary>
        protected virtual void ClickTitleButton(PelrinixLabeledListBox labeledfListBoxTitles)
        {
            IPelrinixTitleController controller = this.TitleController;
            if (controller == null)
            {
                return;
            }
            // TitleNo is used directly as an index, so it must be within TitleConditions.
            BEPelrinixConditionBase condition = controller.TitleConditions[controller.TitleNo];
            using (PelrinixTitleNameDialog dialog = new PelrinixTitleNameDialog(condition.Title))
            {
                // Cancel leaves the title unchanged and skips the refill.
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                condition.Title = dialog.TitleText;
            }
            // Refills the list so the new name shows. An emptied name falls back to タイトルn.
            this.TitleNameSet(labeledfListBoxTitles);
        }
    }
}
