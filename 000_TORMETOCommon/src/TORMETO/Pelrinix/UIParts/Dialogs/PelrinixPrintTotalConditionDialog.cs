/*
 * Shows three check boxes that choose whether the subtotal, consumption tax and total lines print.
 * The boxes are filled from the given condition object when the form loads, and written back to it
 * only when OK is clicked, so Cancel leaves the condition unchanged. The condition can't be null;
 * it is held for the dialog's life and changed in place.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.UIParts.Dialogs
{
    /// <summary>
    /// 伝票（見積書など）の合計行の印刷条件（小計・消費税・合計の行を印字するか）を選ぶ画面です。OK で条件に書き戻します。
    /// </summary>
    public class PelrinixPrintTotalConditionDialog : TormetoDialog
    {
        private readonly BEPrintTotalCondition m_Condition;

        private readonly System.Windows.Forms.CheckBox m_Syokei = new System.Windows.Forms.CheckBox() { Name = "CheckSyokei", Text = "小計(&S)", Location = new Point(24, 36), AutoSize = true };

        private readonly System.Windows.Forms.CheckBox m_Syohizei = new System.Windows.Forms.CheckBox() { Name = "CheckSyohizei", Text = "消費税(&Z)", Location = new Point(24, 62), AutoSize = true };

        private readonly System.Windows.Forms.CheckBox m_Gokei = new System.Windows.Forms.CheckBox() { Name = "CheckGokei", Text = "合計(&G)", Location = new Point(24, 88), AutoSize = true };

        /// <summary>
        /// 画面を作ります。
        /// </summary>
        /// <param name="programId">プログラムID</param>
        /// <param name="condition">合計行の印刷条件（OK で書き戻します）</param>
        public PelrinixPrintTotalConditionDialog(string programId, BEPrintTotalCondition condition)
        {
            // Checks for null at construction, so a null condition fails here instead of at load
            // or OK.
            if (condition == null)
            {
                throw new ArgumentNullException("condition");
            }
            m_Condition = condition;
            this.ProgramId = programId;
            this.Text = "合計行の印刷";
            GroupBox group = new GroupBox() { Text = "印字する合計行", Location = new Point(12, 12), Size = new Size(220, 110) };
            // These positions are relative to the group box and replace the form coordinates set
            // in the field initializers.
            m_Syokei.Location = new Point(16, 24);
            m_Syohizei.Location = new Point(16, 50);
            m_Gokei.Location = new Point(16, 76);
            group.Controls.AddRange(new Control[] { m_Syokei, m_Syohizei, m_Gokei });
            this.Controls.Add(group);
            this.HelpVisible = false;
            this.ClientSize = new Size(244, 190);
        }

        /// <summary>プログラムID</summary>
        public string ProgramId { get; private set; }

        /// <summary>OK：選んだ合計行を条件に書き戻して閉じます。</summary>
        protected override void ClickOkButton()
        {
            // Writes the values before the base OK handling runs.
            m_Condition.IsSyokei = m_Syokei.Checked;
            m_Condition.IsSyohizei = m_Syohizei.Checked;
            m_Condition.IsGokei = m_Gokei.Checked;
            base.ClickOkButton();
        }

        /// <summary>画面を出すとき、条件の今の値を示します。</summary>
        protected override void OnLoad(EventArgs e)
        {
            // Filled in OnLoad rather than in the constructor, so changes made to the condition
            // after construction but before showing are shown. The boxes are set before
            // base.OnLoad, so Load event handlers see them filled.
            m_Syokei.Checked = m_Condition.IsSyokei;
            m_Syohizei.Checked = m_Condition.IsSyohizei;
            m_Gokei.Checked = m_Condition.IsGokei;
            base.OnLoad(e);
        }
    }
}
