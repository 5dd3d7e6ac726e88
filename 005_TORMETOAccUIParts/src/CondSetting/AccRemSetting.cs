/*
 * A user control for entering two remark values in two AccRemCodeSet children and choosing, with a
 * two-item radio button, whether a match needs both values or either one. BindData moves data
 * between the controls and BindingEntity by reflection over the properties RemType, RemString1 and
 * RemString2, in that order, and stops at the first one the entity lacks. Each child is bound to
 * the same entity before the parent writes its own RemString value, so the parent's write comes
 * last. ClientProcess and MaxLabelLength are pushed to both children. CheckItem requires at least
 * one non-empty remark unless SelfCheckItemFunc overrides it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.UITools;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.UIParts.CodeSet;
using TORMETO.Acc.UIParts.Accessor;
using System.Windows.Forms;
using TORMETO.Acc.ClCommon.UIAccessor.Entity;

namespace TORMETO.Acc.UIParts.CondSetting
{
    /// <summary>
    /// 摘要属性選択コンポーネントクラスです。
    /// </summary>
    [ToolboxBitmap(@"..\..\Image\ComponentBitmap\Cond.bmp")]
    public partial class AccRemSetting : UserControlBase
        , IAccDataBinding
    {
        /// <summary>
        /// Backing store for ClientProcess. The setter also hands the value to both children, so
        /// they stay in step only when it is assigned through that property.
        /// </summary>
        private IClientProcess m_ClientProcess;

        /// <summary>
        /// BindingEntityプロパティのデフォルト値を取得します。
        /// </summary>
        /// <returns>BindingEntityプロパティのデフォルト値</returns>
        [DefaultValue(typeof(Object), "null")]
        [Browsable(false)]
        public Object BindingEntity { get; set; }

        #region IAccDataBinding メンバ

        /// <summary>
        /// Controlの表示内容をBindingEntityプロパティに束縛されているオブジェクトにバインドする際（直訳です Ｔ＿Ｔ）や
        /// BindingEntityにより束縛されているオブジェクトの表示内容をControlにバインドする際等に使用する。
        /// </summary>
        /// <param name="direction">Controlとのバインド方向</param>
        public void BindData(DataBindingDirection direction)
        {
            // Directions other than these two are ignored. BindingEntity must be non-null, because
            // both private methods call GetType on it.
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
        public AccRemSetting()
        {
            // InitializeComponent must run first, because every pass-through property below
            // dereferences the child controls it creates.
            InitializeComponent();
            //初期化
            this.ProgramName = String.Empty;
            this.MessageCaption = String.Empty;
            // Without a delegate, CheckItem applies its own rule that at least one remark is
            // required.
            this.SelfCheckItemFunc = null;
        }

        /// <summary>
        /// ControlTextプロパティの設定値を返す操作と設定する操作を取得／設定します。
        /// </summary>
        /// <returns>コントロールのテキスト</returns>
        [Category("ACC")]
        [Description("コントロールのテキストを設定します。")]
        [DefaultValue(typeof(String), "摘要選択の設定(&R)")]
        public String ControlText
        {
            get
            {
                // Line holds the heading text; nothing is stored here.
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
        #region 摘要１、摘要２

        /// <summary>
        /// 摘要１(IF)
        /// </summary>
        /// <returns>摘要１</returns>
        [Browsable(true)]
        [Category("ACC")]
        [Description("摘要１テキストエディットの半角ベースで表示可能な文字数を設定します。 "
           + "表示可能な値の範囲は1～260で、デフォルトは36です。 テキストボックスの幅はこの文字数と現在のフォントから計算されます。")]
        [DefaultValue(typeof(Int32), "36")]
        public Int32 Rem1EditMaxTextLength
        {
            get
            {
                // The value is stored only in the first child; reads and writes go straight to it.
                return this.EditCodeSetRem1.EditMaxTextLength;
            }
            set
            {
                this.EditCodeSetRem1.EditMaxTextLength = value;
            }
        }

        /// <summary>
        /// 摘要２(IF)
        /// </summary>
        /// <returns>摘要２</returns>
        [Browsable(true)]
        [Category("ACC")]
        [Description("摘要２テキストエディットの半角ベースで表示可能な文字数を設定します。 "
           + "表示可能な値の範囲は1～260で、デフォルトは36です。 テキストボックスの幅はこの文字数と現在のフォントから計算されます。")]
        [DefaultValue(typeof(Int32), "36")]
        public Int32 Rem2EditMaxTextLength
        {
            get
            {
                // Same pass-through for the second child.
                return this.EditCodeSetRem2.EditMaxTextLength;
            }
            set
            {
                this.EditCodeSetRem2.EditMaxTextLength = value;
            }
        }

        /// <summary>
        /// 摘要１(IF)
        /// </summary>
        /// <returns>摘要１</returns>
        [Browsable(true)]
        [Category("ACC")]
        [Description("摘要１コードエディットの半角ベースで表示可能な文字数を設定します。 "
           + "表示可能な値の範囲は1～260で、デフォルトは6です。 テキストボックスの幅はこの文字数と現在のフォントから計算されます。")]
        [DefaultValue(typeof(Int32), "6")]
        public Int32 Rem1CodeMaxTextLength
        {
            get
            {
                // The code width also belongs to the child, and this property keeps no copy.
                return this.EditCodeSetRem1.CodeMaxTextLength;
            }
            set
            {
                this.EditCodeSetRem1.CodeMaxTextLength = value;
            }
        }

        /// <summary>
        /// 摘要２(IF)
        /// </summary>
        /// <returns>摘要２</returns>
        [Browsable(true)]
        [Category("ACC")]
        [Description("摘要２コードエディットの半角ベースで表示可能な文字数を設定します。 "
           + "表示可能な値の範囲は1～260で、デフォルトは6です。 テキストボックスの幅はこの文字数と現在のフォントから計算されます。")]
        [DefaultValue(typeof(Int32), "6")]
        public Int32 Rem2CodeMaxTextLength
        {
            get
            {
                return this.EditCodeSetRem2.CodeMaxTextLength;
            }
            set
            {
                this.EditCodeSetRem2.CodeMaxTextLength = value;
            }
        }

        /// <summary>
        /// ラベルテキストの表示用最大文字数を取得／設定
        /// </summary>
        /// <returns>ラベルテキストの表示用最大文字数</returns>
        private Int32 m_MaxLabelLength = 12;
        /// <summary>
        /// The field starts at 12, matching the LabelMaxTextLength the designer gives both
        /// children. The getter returns the field, so a child changed directly can differ from what
        /// this property reports.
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
                this.EditCodeSetRem1.LabelMaxTextLength = this.m_MaxLabelLength;
                // Both children get the same value, so the two rows share one label width.
                this.EditCodeSetRem2.LabelMaxTextLength = this.m_MaxLabelLength;
            }
        }
        #region 初期化用プロパティ

        /// <summary>
        /// 共通クラスの情報を取得／設定
        /// </summary>
        [Browsable(false)]
        public IClientProcess ClientProcess
        {
            get
            {
                return this.m_ClientProcess;
            }
            set
            {
                this.m_ClientProcess = value;
                // Assigning here replaces the value in both children, null included.
                this.EditCodeSetRem1.ClientProcess = this.m_ClientProcess;
                this.EditCodeSetRem2.ClientProcess = this.m_ClientProcess;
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
        #endregion
        #region private メソッド

        /// <summary>
        /// Entityを使って画面情報を更新する
        /// </summary>
        private void DataBindEntityToControl()
        {
            // RemType is checked first; if the entity lacks it, neither the radio button nor the
            // remark fields are updated.
            System.Reflection.PropertyInfo info = this.BindingEntity.GetType().GetProperty("RemType");
            if (info == null)
            {
                return;
            }
            // The unboxing cast needs the stored value to be an int or an enum based on int, or it
            // throws InvalidCastException. The number becomes the radio index: 0 selects the first
            // item, whose text asks for both remarks, and 1 selects the second, which asks for
            // either.
            this.MultiRadioButton.SelectedIndex = (int)info.GetValue(this.BindingEntity, null);

            info = this.BindingEntity.GetType().GetProperty("RemString1");
            if (info == null)
            {
                return;
            }
            // The child gets the same entity object, so it reads from and later writes to this
            // entity. This is the only place the children's BindingEntity is set, so an
            // EntityToControl bind has to come before a ControlToEntity bind.
            this.EditCodeSetRem1.BindingEntity = this.BindingEntity;
            this.EditCodeSetRem1.BindData(DataBindingDirection.EntityToControl);
            // This overwrites whatever the child's own binding put in EditText, so RemString1 on
            // the entity wins. A null value is shown as an empty string.
            this.EditCodeSetRem1.EditText = Convert.ToString(info.GetValue(this.BindingEntity, null));

            // A missing RemString2 stops here, so the second field and both message captions keep
            // their previous values.
            info = this.BindingEntity.GetType().GetProperty("RemString2");
            if (info == null)
            {
                return;
            }
            this.EditCodeSetRem2.BindingEntity = this.BindingEntity;
            this.EditCodeSetRem2.BindData(DataBindingDirection.EntityToControl);
            // As with the first field, the entity's RemString2 replaces what the child's own
            // binding displayed, and null shows as an empty string.
            this.EditCodeSetRem2.EditText = Convert.ToString(info.GetValue(this.BindingEntity, null));

            // Captions are copied only at the end, so they reach the children only when all three
            // properties exist. A later change to MessageCaption is not passed on until the next
            // EntityToControl bind.
            this.EditCodeSetRem1.MessageCaption = this.MessageCaption;
            this.EditCodeSetRem2.MessageCaption = this.MessageCaption;
        }

        /// <summary>
        /// Entityを使って条件クラス情報を更新する
        /// </summary>
        private void DataBindControlToEntity()
        {
            // Same order as the opposite direction: if RemType is missing, nothing is written.
            System.Reflection.PropertyInfo info = this.BindingEntity.GetType().GetProperty("RemType");
            if (info == null)
            {
                return;
            }
            // The radio index is cast straight to RemType, so index 0 becomes the RemType value
            // numbered 0 and index 1 the one numbered 1. The radio items must therefore stay in
            // the same order as those enum values. SetValue throws if the property cannot hold a
            // RemType.
            info.SetValue(this.BindingEntity, (RemType)this.MultiRadioButton.SelectedIndex, null);

            info = this.BindingEntity.GetType().GetProperty("RemString1");
            if (info == null)
            {
                return;
            }
            // The child writes its own data to the shared entity first. The SetValue that follows
            // stores EditText in RemString1, so if the child also writes that property, this value
            // is the one kept.
            this.EditCodeSetRem1.BindData(DataBindingDirection.ControlToEntity);
            info.SetValue(this.BindingEntity, this.EditCodeSetRem1.EditText, null);

            info = this.BindingEntity.GetType().GetProperty("RemString2");
            if (info == null)
            {
                return;
            }
            // Same order for the second field: the child writes first, then RemString2 receives
            // its EditText.
            this.EditCodeSetRem2.BindData(DataBindingDirection.ControlToEntity);
            info.SetValue(this.BindingEntity, this.EditCodeSetRem2.EditText, null);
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
            if (this.SelfCheckItemFunc != null)
            {
                // A supplied delegate replaces the built-in rule and its message entirely.
                return this.SelfCheckItemFunc();
            }

            // Only two empty remarks fail. For example, "abc" in the first field and "" in the
            // second passes, and a null EditText counts as empty.
            if (String.IsNullOrEmpty(this.EditCodeSetRem1.EditText)
                && String.IsNullOrEmpty(this.EditCodeSetRem2.EditText))
            {
                //摘要を指定してください。
                if (showMessageBox)
                {
                    // The message appears only on request; false is returned either way.
                    TormetoMessageBox.ShowExclamation(this, "摘要を指定してください。", this.MessageCaption);
                }
                return false;
            }

            // true when at least one remark has text; the radio choice is never checked.
            return true;
        }

        #endregion

    }
}
