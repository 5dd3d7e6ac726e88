/*
 * A user control with two combo boxes, one for the vertical axis and one for the horizontal axis,
 * under a heading line, which takes part in the shared binding scheme through IAccDataBinding.
 * BindData sends each direction to a private method that looks up a ConditionData property on
 * BindingEntity by reflection; the entity-to-control path empties both combo boxes. CheckItem
 * requires each combo box to have items and a selection, or hands the whole decision to
 * SelfCheckItemFunc when one is set. ControlText, the two max-length properties and MaxLabelLength
 * pass straight through to the child controls.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.UITools;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.UIParts.CodeSet;
using TORMETO.Acc.UIParts.Accessor;
using TORMETO.Acc.ClCommon.UIAccessor;
using TORMETO.Acc.ClCommon.UIAccessor.Entity;

namespace TORMETO.Acc.UIParts.CondSetting
{
    [ToolboxBitmap(@"..\..\Image\ComponentBitmap\Cond.bmp")]
    public partial class AccRemAttSetting : UserControlBase
        , IAccDataBinding
    {
        /// <summary>
        /// BindingEntityプロパティのデフォルト値を取得します。
        /// </summary>
        /// <returns>BindingEntityプロパティのデフォルト値</returns>
        [DefaultValue(typeof(Object), "null")]
        [Browsable(false)]
        public Object BindingEntity { get; set; }

        #region IAccDataBinding メンバ

        /// <summary>
        /// IAccDataBindingを実装した後、Controlの表示内容をBindingEntityプロパティに束縛されているオブジェクトにバインドする際（直訳です Ｔ＿Ｔ）や
        /// BindingEntityにより束縛されているオブジェクトの表示内容をControlにバインドする際等に使用する。
        /// </summary>
        /// <param name="direction">Controlとのバインド方向</param>
        public void BindData(DataBindingDirection direction)
        {
            // Any direction other than the two handled cases falls through and does nothing. Both
            // private methods call GetType on BindingEntity, so it must be non-null before either
            // direction is bound.
            switch (direction)
            {
                case DataBindingDirection.ControlToEntity:
                    this.DataBindControlToEntity();
                    break;
                case DataBindingDirection.EntityToControl:
                    this.DataBindEntityToControl();
                    break;
            }

        }
        #endregion

        /// <summary>
        /// 汎用メッセージタイトル
        /// </summary>
        [Browsable(false)]
        public String MessageCaption { get; set; }

        /// <summary>
        /// 摘要属性選択コンポーネントクラスのコンストラクトです。
        /// </summary>
        public AccRemAttSetting()
        {
            // InitializeComponent creates the child controls, and ControlText, the max-length
            // properties and MaxLabelLength all dereference them, so none of these may be used
            // before this call.
            InitializeComponent();
            //初期化
            this.ProgramName = String.Empty;
            this.MessageCaption = String.Empty;
            // With no delegate, CheckItem runs its own combo-box checks.
            this.SelfCheckItemFunc = null;
        }

        /// <summary>
        /// ControlTextプロパティの設定値を返す操作と設定する操作を取得／設定します。
        /// </summary>
        /// <returns>コントロールのテキスト</returns>
        [Category("ACC")]
        [Description("コントロールのテキストを設定します。")]
        [DefaultValue(typeof(String), "摘要属性(&R)")]
        public String ControlText
        {
            get
            {
                // The heading text is held only by the Line control; nothing is stored in this
                // class.
                return this.Line.Text;
            }
            set
            {
                this.Line.Text = value;
            }
        }
        #region プロパティ

        /// <summary>
        /// プログラム名を取得／設定
        /// </summary>
        /// <returns>プログラム名</returns>
        [Browsable(false)]
        public String ProgramName
        {
            get;
            set;
        }
        #region 縦軸摘要、横軸摘要

        /// <summary>
        /// 縦軸摘要編集コンボボックスの表示用最大文字数を取得／設定
        /// </summary>
        /// <returns>縦軸摘要編集コンボボックスの表示用最大文字数</returns>
        [Browsable(true)]
        [Category("ACC")]
        [Description("縦軸テキストエディットの半角ベースで表示可能な文字数を設定します。 "
           + "表示可能な値の範囲は1～260で、デフォルトは36です。 テキストボックスの幅はこの文字数と現在のフォントから計算されます。")]
        [DefaultValue(typeof(Int32), "40")]
        public Int32 RemAttVerticalMaxTextLength
        {
            get
            {
                // No copy is kept here; the value lives in the vertical combo box, which the
                // designer sets to 40, the same number as the DefaultValue attribute.
                return this.LabeledComboBoxRemAttVer.MaxTextLength;
            }
            set
            {
                this.LabeledComboBoxRemAttVer.MaxTextLength = value;
            }
        }

        /// <summary>
        /// 横軸摘要編集コンボボックスの表示用最大文字数を取得／設定
        /// </summary>
        /// <returns>横軸摘要編集コンボボックスの表示用最大文字数</returns>
        [Browsable(true)]
        [Category("ACC")]
        [Description("横軸テキストエディットの半角ベースで表示可能な文字数を設定します。 "
           + "表示可能な値の範囲は1～260で、デフォルトは36です。 テキストボックスの幅はこの文字数と現在のフォントから計算されます。")]
        [DefaultValue(typeof(Int32), "40")]
        public Int32 RemAttHorizonMaxTextLength
        {
            get
            {
                // Pass-through to the horizontal combo box, also set to 40 by the designer.
                return this.LabeledComboBoxRemAttHor.MaxTextLength;
            }
            set
            {
                this.LabeledComboBoxRemAttHor.MaxTextLength = value;
            }
        }

        /// <summary>
        /// ラベルテキストの表示用最大文字数を取得／設定
        /// </summary>
        /// <returns>ラベルテキストの表示用最大文字数</returns>
        private Int32 m_MaxLabelLength = 12;
        /// <summary>
        /// The getter returns the stored field rather than asking the children, so it reports the
        /// last value set here. The field starts at 12, the value the designer gives both combo
        /// boxes, so they agree until a child is changed directly.
        /// </summary>
        [Category("ACC")]
        [Description("ラベル幅を設定します。")]
        [DefaultValue(typeof(Int32), "12")]
        public Int32 MaxLabelLength
        {
            get
            {
                return this.m_MaxLabelLength;
            }
            set
            {
                this.m_MaxLabelLength = value;
                // 基礎項目
                this.LabeledComboBoxRemAttHor.MaxLabelLength = this.m_MaxLabelLength;
                // Both combo boxes get the same value, so the two rows share one label width.
                this.LabeledComboBoxRemAttVer.MaxLabelLength = this.m_MaxLabelLength;
            }
        }
        #endregion

        #region セルフチェック用プロパティ
        /// <summary>
        /// セルフチェック処理を実装したメソッドを取得／設定
        /// </summary>
        [Browsable(false)]
        public Func<Boolean> SelfCheckItemFunc
        {
            get;
            set;
        }

        #endregion
        #endregion

        #region private メソッド

        /// <summary>
        /// Entityを使って画面情報を更新する
        /// </summary>
        private void DataBindEntityToControl()
        {
            System.Reflection.PropertyInfo wKeyInfo = null;
            // The entity is inspected by reflection, so any object with a public property named
            // ConditionData is accepted; without one the method returns before touching the
            // controls.
            wKeyInfo = this.BindingEntity.GetType().GetProperty("ConditionData");
            if (wKeyInfo == null)
            {
                return;
            }
            // The as-cast yields null when the property holds null or a value that is not a
            // ConditionData, and that case also leaves the controls untouched.
            ConditionData wCondition = wKeyInfo.GetValue(this.BindingEntity, null) as ConditionData;

            if (wCondition == null)
            {
                return;
            }

            //各コントロールへForm項目を設定
            LabeledComboBoxRemAttVer.Items.Clear();
            // Both lists are emptied, leaving no item to select. A later CheckItem without a
            // delegate therefore returns false at the vertical-axis check unless items are added
            // in between.
            LabeledComboBoxRemAttHor.Items.Clear();
        }

        /// <summary>
        /// Entityを使って条件クラス情報を更新する
        /// </summary>
        private void DataBindControlToEntity()
        {
            System.Reflection.PropertyInfo wKeyInfo = null;
            // Same reflection lookup as the opposite direction; a missing ConditionData property
            // ends the method.
            wKeyInfo = this.BindingEntity.GetType().GetProperty("ConditionData");
            if (wKeyInfo == null)
            {
                return;
            }
            ConditionData wCondition = wKeyInfo.GetValue(this.BindingEntity, null) as ConditionData;
        }

        #endregion
        #region セルフチェック用メソッド

        /// <summary>
        /// 指定した項目の妥当性チェックを行います。
        /// </summary>
        /// <returns>妥当性チェックにより入力不備があるかどうか。</returns>
        public Boolean CheckItem(Boolean showMessageBox)
        {
            // 指定チェック
            if (SelfCheckItemFunc != null)
            {
                // A supplied delegate replaces the built-in checks completely, message boxes
                // included, and its result is returned as is.
                return SelfCheckItemFunc();
            }
            // Each axis is valid only when its list is not empty and an item is selected. The
            // vertical axis is checked first, so with both unset only the vertical-axis message
            // appears before false is returned.
            if (LabeledComboBoxRemAttVer.Items.Count == 0
                || LabeledComboBoxRemAttVer.SelectedIndex == -1)
            {
                if (showMessageBox)
                {
                    // 縦軸摘要属性を指定してください。
                    TormetoMessageBox.Show(this, "縦軸摘要属性を指定してください。",
                        this.MessageCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                // false marks the input as incomplete whether or not the message was shown.
                return false;
            }

            if (LabeledComboBoxRemAttHor.Items.Count == 0
                || LabeledComboBoxRemAttHor.SelectedIndex == -1)
            {
                if (showMessageBox)
                {
                    // 横軸摘要属性を指定してください。
                    TormetoMessageBox.Show(this, "横軸摘要属性を指定してください。",
                        this.MessageCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                return false;
            }
            // Reached only when both axes have a selection.
            return true;
        }
        #endregion
    }
}
