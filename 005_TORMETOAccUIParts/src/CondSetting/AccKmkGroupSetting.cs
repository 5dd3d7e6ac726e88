/*
 * Binds one group-ID condition between a host entity and a pick dialog through reflection. An
 * EntityToControl binding reads the entity's ConditionData and KmkGroup properties and builds a
 * fresh AccKmkGroupSettingDialog seeded with the ID and the condition's two lists. The button then
 * opens that dialog and shows the chosen group's name in the label. A ControlToEntity binding
 * writes the dialog's KmkGroupId back to the entity's KmkGroup property. Order matters: the dialog
 * field stays null until an EntityToControl binding has got past all its early returns.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using TORMETO.BaseFramework;
using TORMETO.OutputTools;
using TORMETO.Controls;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.UIParts.Dialogs;

namespace TORMETO.Acc.UIParts.CondSetting
{
    /// <summary>
    /// 科目グループ条件設定コンポーネントクラス
    /// </summary>
    [ToolboxBitmap(@"..\..\Image\ComponentBitmap\Cond.bmp")]
    public partial class AccKmkGroupSetting : UserControlBase, IAccDataBinding
    {
        /// <summary>
        /// 科目グループ条件設定ダイアログ
        /// </summary>
        private AccKmkGroupSettingDialog m_SettingDialog;

        /// <summary>
        /// 科目グループ条件設定コンポーネントクラス
        /// </summary>
        public AccKmkGroupSetting()
        {
            this.InitializeComponent();
            // Both caption and program name start as empty strings rather than null.
            ProgramName = string.Empty;
            MessageCaption = string.Empty;
        }

        #region "ボタンイベント"
        /// <summary>
        /// 科目グループボタン押下時処理
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void ButtonKmk_Click(object sender, EventArgs e)
        {
            // The dialog is created only inside DataBindEntityToControl, so until that binding has
            // run, pressing the button does nothing.
            if (m_SettingDialog == null) {
                return;
            }

            // The dialog is modal and on OK keeps the chosen group ID in KmkGroupId, which the
            // ToEntity binding reads back. OK with nothing chosen leaves the label as it was.
            if (m_SettingDialog.ShowDialog(this) == DialogResult.OK && m_SettingDialog.KmkGroup != null)
            {
                this.LabelKmk.Text = m_SettingDialog.KmkGroup.Name;
            }
        }

        #endregion

        #region IAccDataBinding メンバ

        /// <summary>
        /// 対象のクラス
        /// </summary>
        [DefaultValue(typeof(object), "null")]
        [Browsable(false)]
        public object BindingEntity { get; set; }

        /// <summary>
        /// コントロールと対象クラスのデータ連携の実行方向の種類
        /// コントロール上の値と対象クラスのプロパティ値について、互いの内容を取り込みます。
        /// </summary>
        /// <param name="direction">データ連携方向</param>
        public void BindData(DataBindingDirection direction)
        {
            // Any direction value other than these two matches no case and does nothing.
            switch (direction)
            {
                case DataBindingDirection.ControlToEntity:
                    {
                        this.DataBindControlToEntity();
                        break;
                    }
                case DataBindingDirection.EntityToControl:
                    {
                        this.DataBindEntityToControl();
                        break;
                    }
            }
        }

        /// <summary>
        /// メッセージキャプション
        /// </summary>
        [Browsable(false)]
        public string MessageCaption { get; set; }

        /// <summary>
        /// プログラムＩＤ(画面ＩＤ)
        /// </summary>
        [Browsable(false)]
        public string ProgramName { get; set; }
        #endregion

        /// <summary>
        /// 対象クラスのプロパティよりコントロールの値を設定
        /// </summary>
        private void DataBindEntityToControl()
        {
            // The properties are looked up by name, so any entity type works if it has public
            // properties named ConditionData and KmkGroup. A missing property, or a ConditionData
            // value of another type, ends the binding quietly and keeps whatever dialog existed
            // before.
            System.Reflection.PropertyInfo prop =
                  this.BindingEntity.GetType().GetProperty("ConditionData");
            if (prop == null) return;

            ConditionData condData = prop.GetValue(this.BindingEntity, null) as ConditionData;
            if (condData == null) return;

            prop = null;
            prop = this.BindingEntity.GetType().GetProperty("KmkGroup");
            if (prop == null) return;

            // Each binding replaces the dialog, so the AddRange calls below start from a new
            // dialog instead of appending to the previous dialog's lists.
            this.m_SettingDialog = new AccKmkGroupSettingDialog();
            // Convert.ToInt32 turns a null property value into 0 and also accepts other numeric
            // types or numeric strings; for example, a long 5 or the string "5" both become 5.
            this.m_SettingDialog.KmkGroupId = Convert.ToInt32(prop.GetValue(this.BindingEntity, null));
            this.m_SettingDialog.KmkList.AddRange(condData.KmkList);
            this.m_SettingDialog.KmkGroupList.AddRange(condData.KmkGroupList);

        }

        /// <summary>
        /// コントロールの値より対象クラスのプロパティへ値を設定
        /// </summary>
        private void DataBindControlToEntity()
        {
            System.Reflection.PropertyInfo prop;
            //科目グループＩＤ
            prop = this.BindingEntity.GetType().GetProperty("KmkGroup");
            if (prop == null) return;
            // The value is written as an int, so KmkGroup must accept an int. It is the ID seeded
            // by the last EntityToControl binding unless the dialog changed it.
            prop.SetValue(this.BindingEntity, this.m_SettingDialog.KmkGroupId, null);
        }

    }
}
