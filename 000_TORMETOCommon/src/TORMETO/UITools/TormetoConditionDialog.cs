/*
 * Serves as a base for condition dialogs. It adds an optional row of radio buttons docked at the
 * top, one for each OutputCategoryType value, and an optional checkbox at the bottom left for
 * running with these conditions on the next start. Both controls stay hidden until their
 * visibility properties are set. Derived classes react to a changed choice by overriding
 * OnOutputCategoryChanged, and they keep the dialog open on OK by returning false from
 * ValidateSelectedOutputCategory.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Controls;

namespace TORMETO.UITools
{
    /// <summary>
    /// 条件設定ダイアログの基底。RadioOutputType で条件を使う対象（OutputCategoryType）を選ばせ、
    /// OK では ValidateSelectedOutputCategory が true のときだけ閉じる。
    /// </summary>
    public class TormetoConditionDialog : TormetoDialog
    {
        private readonly TormetoMultiRadioButton m_RadioOutputType = new TormetoMultiRadioButton();
        private bool m_OutputTypeVisible;
        private readonly TormetoCheckBox m_CheckBoxLoadOnInit = new TormetoCheckBox() { Text = "次回からこの条件ですぐに計算する", AutoSize = true, Visible = false };
        private bool m_LoadOnInitVisible;

        public TormetoConditionDialog()
        {
            m_RadioOutputType.Dock = DockStyle.Top;
            m_RadioOutputType.Visible = false;
            // The items are the enum values, so SelectedValue is an OutputCategoryType whenever
            // something is selected.
            m_RadioOutputType.InitializeEnumValues<OutputCategoryType>();
            m_RadioOutputType.SelectedIndex = 0;
            // Subscribed after the first item is selected, so that initial selection does not call
            // the hook.
            m_RadioOutputType.SelectedValueChanged += (s, e) => OnOutputCategoryChanged();
            Controls.Add(m_RadioOutputType);
            // 左下、OK ボタンと同じ高さに置く
            m_CheckBoxLoadOnInit.Name = "CheckBoxLoadOnInit";
            m_CheckBoxLoadOnInit.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            // Uses the OK button's position, which the base constructor has already laid out; the
            // bottom anchor keeps the two level when the dialog is resized.
            m_CheckBoxLoadOnInit.Location = new System.Drawing.Point(12, ButtonOK.Top + 4);
            Controls.Add(m_CheckBoxLoadOnInit);
        }

        /// <summary>「次回からこの条件ですぐに計算する」を表示する</summary>
        [DefaultValue(false)]
        public bool LoadOnInitVisible
        {
            get { return m_LoadOnInitVisible; }
            // Kept in a field because a control's Visible reads false while its form is not shown,
            // so the checkbox itself cannot report the setting.
            set { m_LoadOnInitVisible = value; m_CheckBoxLoadOnInit.Visible = value; }
        }

        /// <summary>次回の起動時にこの条件ですぐに計算する</summary>
        [DefaultValue(false)]
        public bool LoadOnInit
        {
            get { return m_CheckBoxLoadOnInit.Checked; }
            set { m_CheckBoxLoadOnInit.Checked = value; }
        }

        /// <summary>条件が変更された（OK で確定した条件が開いたときと違う）</summary>
        public event EventHandler NotifyModified;

        /// <summary>NotifyModified を起こす</summary>
        protected virtual void OnNotifyModified(EventArgs e)
        {
            NotifyModified?.Invoke(this, e);
        }

        /// <summary>対象の選択（項目の値は OutputCategoryType）</summary>
        protected TormetoMultiRadioButton RadioOutputType
        {
            get { return m_RadioOutputType; }
        }

        /// <summary>対象の選択を表示する</summary>
        [DefaultValue(false)]
        public bool OutputTypeVisible
        {
            get { return m_OutputTypeVisible; }
            set { m_OutputTypeVisible = value; m_RadioOutputType.Visible = value; }
        }

        /// <summary>選んだ対象（選んでいなければ OutputEnable）</summary>
        [Browsable(false)]
        public OutputCategoryType OutputCategoryType
        {
            get
            {
                object value = m_RadioOutputType.SelectedValue;
                // Falls back to OutputEnable when nothing is selected or the selected value is not
                // of the enum type.
                return value is OutputCategoryType type ? type : OutputCategoryType.OutputEnable;
            }
            set
            {
                // A value set while the list has no items is ignored.
                if (m_RadioOutputType.ItemList.Count > 0)
                {
                    m_RadioOutputType.SelectedValue = value;
                }
            }
        }

        /// <summary>選んだ対象で入力を検証する（false なら閉じない）</summary>
        protected virtual bool ValidateSelectedOutputCategory()
        {
            return true;
        }

        /// <summary>対象の選択が変わった</summary>
        protected virtual void OnOutputCategoryChanged()
        {
        }

        protected override void ClickOkButton()
        {
            // Child controls are validated first; the derived check runs only if they pass.
            if (!ValidateChildren() || !ValidateSelectedOutputCategory())
            {
                // Inside a modal OK click this None is held until all click handlers finish and is
                // then applied, so the dialog stays open.
                DialogResult = DialogResult.None;
                return;
            }
            base.ClickOkButton();
        }
    }
}
