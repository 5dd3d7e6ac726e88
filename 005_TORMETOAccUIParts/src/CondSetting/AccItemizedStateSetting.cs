/*
 * Lets the user choose one of three itemized statement modes: all entries, the fixed threshold
 * option, or a manually entered top count. BindData copies the choice between the radio buttons
 * and a bound entity's ItemizedStateType and ItemizedStateValue properties through reflection. The
 * number box is enabled only while the manual option is checked. CheckItem and SetFocusToErrorItem
 * let a caller reject an empty count before writing back to the entity.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.UITools;

namespace TORMETO.Acc.UIParts.CondSetting {

    /// <summary>
    /// 科目内訳書の選択コントロールです。
    /// </summary>
    [global::System.Drawing.ToolboxBitmapAttribute(@"..\..\Image\ComponentBitmap\Cond.bmp")]
    public partial class AccItemizedStateSetting : UserControlBase, TORMETO.Acc.ClCommon.IAccDataBinding {
        /// <summary>
        /// 外部から取得・更新するアクセス集計期間クラスです。
        /// </summary>
        /// <remarks>DataBindingFrameworkの基盤に乗せるプロパティです。BindingEntityにて値が取れない場合は更新を行いません。</remarks>
        [DefaultValue(typeof(object), "null"), Browsable(false)]
        public object BindingEntity {
            // Plain storage; the binding routines read it without a null check, so it must be set
            // before BindData is called.
            get;
            set;
        }

        /// <summary>
        /// 外部から取得・更新するアクセス集計期間クラスです。
        /// </summary>
        /// <param name="direction">バインド方向</param>
        /// <remarks>DataBindingFrameworkの基盤に乗せるメソッドです。</remarks>
        public void BindData(DataBindingDirection direction) {
            // Directions other than the two listed leave both the control and the entity
            // unchanged.
            switch (direction) {
                case DataBindingDirection.EntityToControl:
                    this.DataBindEntityToControl();
                    break;

                case DataBindingDirection.ControlToEntity:
                    this.DataBindControlToEntity();
                    break;
            }
        }

        /// <summary>
        /// メッセージボックスのキャプション
        /// </summary>
        [Browsable(false)]
        public string MessageCaption { get; set; }
        
        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public AccItemizedStateSetting() {
            this.InitializeComponent();

            this.ProgramName = string.Empty;
            this.MessageCaption = string.Empty;
        }

        /// <summary>
        ///コントロールのテキストを設定します。
        /// </summary>
        [DefaultValue(typeof(string), "科目内訳書の選択(&I)"), Category("ACC"), Description("コントロールのテキストを設定します。")]
        public string ControlText {
            get { return this.Line.Text; }
            set { this.Line.Text = value; }
        }

        /// <summary>
        /// プログラム名を設定します。
        /// </summary>
        [Browsable(false)]
        public string ProgramName {
            get;
            set;
        }

        /// <summary>
        /// アイテムのチェック
        /// </summary>
        public bool CheckItem(bool showMessageBox) {
            // Only the manual option with an empty number box fails; the 1 to 9999 range is left
            // to the number box's own limits.
            if (this.RadioButtonManual.Checked && string.IsNullOrEmpty(this.NumberBoxManual.Text)) {
                if (showMessageBox) {
                    TormetoMessageBox.Show(
                        this,
                        "上位口数を入力してください。",
                        this.MessageCaption,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                }
                return false;
            }

            return true;
        }

        /// <summary>
        /// チェックエラー際のフォーカス移動処理を行います
        /// </summary>
        public bool SetFocusToErrorItem() {
            // Focus goes to the number box, the only item CheckItem validates; the result tells
            // whether it accepted focus.
            return this.NumberBoxManual.Focus();
        }

        /// <summary>
        /// RadioButtonManualのChecked Changed時のイベント
        /// </summary>
        private void RadioButtonManual_CheckedChanged(object sender, EventArgs e) {
            // Runs on both checking and unchecking, so selecting another option disables the box
            // again.
            if (this.RadioButtonManual.Checked) {
                this.NumberBoxManual.Enabled = true;
            }
            else {
                this.NumberBoxManual.Enabled = false;
            }
        }

        /// <summary>
        /// 取得・更新するアクセス共通クラスです。（独自処理）
        /// </summary>
        private void DataBindEntityToControl() {
            // ItemizedState
            PropertyInfo pr = BindingEntity.GetType().GetProperty("ItemizedStateType");
            // Without ItemizedStateType the control is left as it is.
            if (pr == null) {
                return;
            }

            ItemizedStateType itemizedStateType = (ItemizedStateType)pr.GetValue(BindingEntity, null);
            // For All and Over50 the number box keeps its current text; an undefined value changes
            // nothing.
            switch (itemizedStateType) {
                case ItemizedStateType.All:
                    this.RadioButtonAll.Checked = true;
                    break;
                case ItemizedStateType.Over50:
                    this.RadioButtonOver50.Checked = true;
                    break;
                case ItemizedStateType.Manual:
                    this.RadioButtonManual.Checked = true;
                    pr = BindingEntity.GetType().GetProperty("ItemizedStateValue");
                    if (pr == null) {
                        return;
                    }
                    // The stored count replaces the box text in its ToString form.
                    this.NumberBoxManual.Text = pr.GetValue(BindingEntity, null).ToString();
                    break;
            }
        }

        /// <summary>
        /// コントロールの変更値をエンティティに更新します。（独自処理）
        /// </summary>
        private void DataBindControlToEntity() {
            ItemizedStateType itemizedStateType;
            int itemizedValue = 0;
            // Any state other than All or Over50 is treated as Manual.
            if (this.RadioButtonAll.Checked) {
                itemizedStateType = ItemizedStateType.All;
            }
            else if (this.RadioButtonOver50.Checked) {
                itemizedStateType = ItemizedStateType.Over50;
            }
            else {
                itemizedStateType = ItemizedStateType.Manual;
                // Convert.ToInt32 throws on empty or non-numeric text, so CheckItem should have
                // passed first; for the other two options the value written stays 0.
                itemizedValue = Convert.ToInt32(this.NumberBoxManual.Text);
            }

            // ItemizedState
            PropertyInfo pr = BindingEntity.GetType().GetProperty("ItemizedStateType");
            if (pr == null) {
                return;
            }

            pr.SetValue(BindingEntity, itemizedStateType, null);

            // If ItemizedStateValue is missing, the type has already been written and only the
            // count is skipped.
            pr = BindingEntity.GetType().GetProperty("ItemizedStateValue");
            if (pr == null) {
                return;
            }

            pr.SetValue(BindingEntity, itemizedValue, null);
        }
    }
}
