/*
 * Shows a dialog for picking one internal-transaction type for a journal as a single-column radio
 * group, with an optional "apply to all rows" check box. The constructor builds the choices from
 * the company's business management mode, labels each with its custom name if one is given, and
 * preselects the current type. The results are copied to SelectedInTranType and ReflectAll only
 * when ClickOkButton ends with OK. Until then they keep the starting type and false.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Controls;
using TORMETO.UITools;

namespace TORMETO.Acc.UIParts.Dialogs
{
    /// <summary>
    /// 仕訳の内部取引区分を選ぶダイアログです。区分の名称は内部取引名称（BEInTranName）があればそれを、なければ区分の既定の名称を出します。
    /// 事業（部門）を管理しない会社では、事業間・事業間グループ内の区分を出しません。
    /// VisibleCheckBox のときは「すべての行に反映」を出し、ReflectAll で返します。
    /// </summary>
    public class AccInTranSettingsDialog : TormetoDialog
    {
        private readonly TormetoMultiRadioButton MultiRadioButtonInTranType = new TormetoMultiRadioButton();
        private readonly TormetoCheckBox CheckBoxReflectAll = new TormetoCheckBox();
        private readonly TormetoFlowLayoutPanel FlowLayoutPanel = new TormetoFlowLayoutPanel();

        /// <summary>
        /// AccInTranSettingsDialog のコンストラクタです。
        /// </summary>
        /// <param name="inTranNameList">内部取引名称</param>
        /// <param name="inTranType">いまの内部取引区分（はじめに選んでおきます）</param>
        /// <param name="buManageMode">会社の事業（部門）管理</param>
        public AccInTranSettingsDialog(List<BEInTranName> inTranNameList, InTranType inTranType, BuManageMode buManageMode)
        {
            this.Text = BEJournalInTran.InTranTypeCaption;
            this.MultiRadioButtonInTranType.Name = "MultiRadioButtonInTranType";
            this.MultiRadioButtonInTranType.Text = BEJournalInTran.InTranTypeCaption + "(&I)";
            this.MultiRadioButtonInTranType.FixColumnCount = 1;
            // None and Mgr are always offered. BuGroup and Bu are added only when the company
            // manages businesses.
            List<InTranType> types = new List<InTranType> { InTranType.None, InTranType.Mgr };
            if (buManageMode != BuManageMode.NotManage)
            {
                types.Add(InTranType.BuGroup);
                types.Add(InTranType.Bu);
            }
            foreach (InTranType type in types)
            {
                // A null list leaves name null, so every item falls back to the default enum text.
                BEInTranName name = inTranNameList == null ? null : inTranNameList.Find(item => item.InTranType == type);
                // A custom name is used only when it is non-null and non-empty. Otherwise the
                // label is the text for the enum field.
                string text = name != null && !string.IsNullOrEmpty(name.Name) ? name.Name : TermTool.GetEnumFieldText(type);
                this.MultiRadioButtonInTranType.ItemList.Add(new TormetoMultiRadioButton.Item(type, text));
            }
            // A current type that is not offered, such as Bu when businesses are not managed,
            // makes the radio group start on None. SelectedInTranType still keeps the passed type,
            // so a cancel returns it unchanged.
            this.MultiRadioButtonInTranType.SelectedValue = types.Contains(inTranType) ? inTranType : InTranType.None;
            this.SelectedInTranType = inTranType;

            this.CheckBoxReflectAll.Name = "CheckBoxReflectAll";
            this.CheckBoxReflectAll.Text = "すべての行に反映(&A)";
            this.CheckBoxReflectAll.AutoSize = true;
            // The check box starts hidden, and only the VisibleCheckBox setter shows it.
            this.CheckBoxReflectAll.Visible = false;

            this.FlowLayoutPanel.FlowDirection = FlowDirection.TopDown;
            this.FlowLayoutPanel.WrapContents = false;
            this.FlowLayoutPanel.AutoSize = true;
            this.FlowLayoutPanel.Location = new Point(9, 9);
            this.FlowLayoutPanel.Controls.Add(this.MultiRadioButtonInTranType);
            this.FlowLayoutPanel.Controls.Add(this.CheckBoxReflectAll);
            this.Controls.Add(this.FlowLayoutPanel);
            this.ClientSize = new Size(300, 200);
        }

        /// <summary>「すべての行に反映」を出すか</summary>
        public bool VisibleCheckBox
        {
            get { return this.CheckBoxReflectAll.Visible; }
            set { this.CheckBoxReflectAll.Visible = value; }
        }

        /// <summary>OK のとき、選んだ区分をすべての行に反映するか</summary>
        public bool ReflectAll { get; private set; }

        /// <summary>OK のとき選んだ内部取引区分（はじめはいまの区分）</summary>
        public InTranType SelectedInTranType { get; private set; }

        protected override void ClickOkButton()
        {
            // The base call sets DialogResult, so it must run before the check below.
            base.ClickOkButton();
            if (this.DialogResult == DialogResult.OK)
            {
                this.SelectedInTranType = (InTranType)this.MultiRadioButtonInTranType.SelectedValue;
                // A box that was checked and then hidden gives false, because the box must be
                // visible.
                this.ReflectAll = this.CheckBoxReflectAll.Visible && this.CheckBoxReflectAll.Checked;
            }
        }
    }
}
