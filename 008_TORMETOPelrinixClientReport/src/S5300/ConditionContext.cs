/*
 * Defines the selectable items for a report's search-condition control: a "none" entry and four
 * code-range entries, three with a fixed condition ID and label and one whose ID and label come
 * from the caller. Each range item keeps the maximum code length and IME mode passed to its
 * constructor, and Initialize later copies them onto a PelrinixSearchCondition together with the
 * same fixed input rules. The constructor must therefore run before Initialize. SetValue is empty
 * in every class here, so no item loads values from a business entity.
 */
using System;
using System.Windows.Forms;
using TORMETO.Pelrinix.UIParts.OutputCondition;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.Client.Report.S5300
{
    /// <summary>
    /// 検索条件0 指定なしの場合の項目
    /// </summary>
    class SearchItemNone : SearchConditionItem
    {
        /// <summary>
        /// Sets only the label and a non-range display type, so unlike the other items here it
        /// assigns no condition ID and configures no range inputs.
        /// </summary>
        public SearchItemNone()
        {
            this.Text = "※指定なし";
            this.DisplayType = ControlType.Other;
        }

        /// <summary>
        /// Left empty because this item has no code-range inputs to configure on the control.
        /// </summary>
        public override void Initialize(PelrinixSearchCondition control)
        {
            /* 処理なし */
        }

        /// <summary>
        /// Left empty; the source entity is ignored and the control's values stay as they are.
        /// </summary>
        public override void SetValue(PelrinixSearchCondition control, IBusinessEntityBase source)
        {
            /* 処理なし */
        }

    }

    /// <summary>
    /// 検索条件1 仕入先コード
    /// </summary>
    class SearchItemShire : SearchConditionItem
    {
        /// <summary>
        /// 最大コード長
        /// </summary>
        private int m_MaxCodeLength;

        /// <summary>
        /// 規定値
        /// </summary>
        private ImeMode m_DefaultImeMode;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SearchItemShire(int maxCodeLength, ImeMode defaultImeMode)
        {
            // The two stored fields are read only later by Initialize, so changing them after
            // construction affects only controls initialized afterwards.
            this.Text = "仕入先コード";
            this.DisplayType = ControlType.Range;
            this.KomokuID_Cond = KomokuID_Cond.SHIIRE_CODE;
            m_MaxCodeLength = maxCodeLength;
            m_DefaultImeMode = defaultImeMode;
        }

        #region SearchRange

        /// <summary>
        /// 初期化【SearchRange向け】
        /// </summary>
        public override void Initialize(PelrinixSearchCondition control)
        {
            // Pushes the stored settings onto the shared control, overwriting whatever a
            // previously selected item configured there.
            control.RangeCodeSetImeMode = m_DefaultImeMode;
            // The max length is set two above the limit length, e.g. a maxCodeLength of 5 gives
            // RangeCodeMaxCodeLength 7 and RangeCodeLimitLength 5.
            control.RangeCodeMaxCodeLength = m_MaxCodeLength + 2;
            control.RangeCodeLimitLength = m_MaxCodeLength;
            // Combines the letter and digit flags with a bitwise OR so both kinds of character are
            // accepted together.
            control.RangeCodeFilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.Alphabet | TORMETO.Controls.AllowTextFlags.Number;
            control.RangeCodeFillZeroFlag = true;
            control.RangeCodeTrimEndMode = true;
            control.RangeCodeTrimStartMode = true;
            // With EnablePreventFocusChange, WinForms validates implicitly when focus leaves a
            // child control and keeps focus there if validation fails.
            control.AutoValidate = AutoValidate.EnablePreventFocusChange;

        }

        public override void SetValue(PelrinixSearchCondition control, IBusinessEntityBase source)
        {
            /* 処理なし */
        }
        #endregion

    }


    /// <summary>
    /// 検索条件2 主担当部門
    /// </summary>
    class SearchItemSyubumon : SearchConditionItem
    {
        /// <summary>
        /// 最大コード長
        /// </summary>
        private int m_MaxCodeLength;
        /// <summary>
        /// 規定値
        /// </summary>
        private ImeMode m_DefaultImeMode;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SearchItemSyubumon(int maxCodeLength, ImeMode defaultImeMode)
        {
            // Same pattern as the supplier item; only the label and condition ID differ.
            this.Text = "主担当部門";
            this.DisplayType = ControlType.Range;
            this.KomokuID_Cond = KomokuID_Cond.BUMON_CODE;
            m_MaxCodeLength = maxCodeLength;
            m_DefaultImeMode = defaultImeMode;
        }

        #region SearchRange

        /// <summary>
        /// 初期化【SearchRange向け】
        /// </summary>
        public override void Initialize(PelrinixSearchCondition control)
        {
            // Identical settings to the supplier item, so a change to the input rules has to be
            // repeated in every range item's Initialize.
            control.RangeCodeSetImeMode = m_DefaultImeMode;
            control.RangeCodeMaxCodeLength = m_MaxCodeLength + 2;
            control.RangeCodeLimitLength = m_MaxCodeLength;
            control.RangeCodeFilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.Alphabet | TORMETO.Controls.AllowTextFlags.Number;
            control.RangeCodeFillZeroFlag = true;
            control.RangeCodeTrimEndMode = true;
            control.RangeCodeTrimStartMode = true;
            control.AutoValidate = AutoValidate.EnablePreventFocusChange;
        }
        /// <summary>
        /// Empty, so selecting this item never fills the range from an entity.
        /// </summary>
        public override void SetValue(PelrinixSearchCondition control, IBusinessEntityBase source)
        {
            /* 処理なし */
        }
        #endregion

    }

    /// <summary>
    /// 検索条件3 主担当者
    /// </summary>
    class SearchItemSyuTantosya : SearchConditionItem
    {
        /// <summary>
        /// 最大コード長
        /// </summary>
        private int m_MaxCodeLength;
        /// <summary>
        /// 規定値
        /// </summary>
        private ImeMode m_DefaultImeMode;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SearchItemSyuTantosya(int maxCodeLength, ImeMode defaultImeMode)
        {
            // Same pattern again, with the staff condition ID.
            this.Text = "主担当者";
            this.DisplayType = ControlType.Range;
            this.KomokuID_Cond = KomokuID_Cond.TANTOSYA_CODE;
            m_MaxCodeLength = maxCodeLength;
            m_DefaultImeMode = defaultImeMode;
        }

        #region SearchRange

        /// <summary>
        /// 初期化【SearchRange向け】
        /// </summary>
        public override void Initialize(PelrinixSearchCondition control)
        {
            // Uses this item's stored IME mode and code length; the remaining settings match the
            // other range items.
            control.RangeCodeSetImeMode = m_DefaultImeMode;
            control.RangeCodeMaxCodeLength = m_MaxCodeLength + 2;
            control.RangeCodeLimitLength = m_MaxCodeLength;
            control.RangeCodeFilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.Alphabet | TORMETO.Controls.AllowTextFlags.Number;
            control.RangeCodeFillZeroFlag = true;
            control.RangeCodeTrimEndMode = true;
            control.RangeCodeTrimStartMode = true;
            control.AutoValidate = AutoValidate.EnablePreventFocusChange;
        }
        public override void SetValue(PelrinixSearchCondition control, IBusinessEntityBase source)
        {
            /* 処理なし */
        }
        #endregion

    }

    /// <summary>
    /// 支払締日、支払区分用項目（汎用）
    /// </summary>
    class SearchItemSKbn : SearchConditionItem
    {
        /// <summary>
        /// 最大コード長
        /// </summary>
        private int m_MaxCodeLength;

        /// <summary>
        /// 規定値
        /// </summary>
        private ImeMode m_DefaultImeMode;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SearchItemSKbn(KomokuID_Cond id, string text, int maxCodeLength, System.Windows.Forms.ImeMode defaultImeMode)
        {
            // Label and condition ID are both supplied by the caller, so one class can back
            // several conditions, each built as its own instance.
            this.Text = text;
            this.DisplayType = ControlType.Range;
            this.KomokuID_Cond = id;
            m_MaxCodeLength = maxCodeLength;
            m_DefaultImeMode = defaultImeMode;
        }

        #region SearchRange

        /// <summary>
        /// 初期化【SearchRange向け】
        /// </summary>
        public override void Initialize(PelrinixSearchCondition control)
        {
            // Same range configuration as the fixed-ID items; only the constructor inputs vary
            // between instances.
            control.RangeCodeSetImeMode = m_DefaultImeMode;
            // The plus-two offset matches the other range items, keeping the max length two above
            // the limit.
            control.RangeCodeMaxCodeLength = m_MaxCodeLength + 2;
            control.RangeCodeLimitLength = m_MaxCodeLength;
            control.RangeCodeFilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.Alphabet | TORMETO.Controls.AllowTextFlags.Number;
            control.RangeCodeFillZeroFlag = true;
            control.RangeCodeTrimEndMode = true;
            control.RangeCodeTrimStartMode = true;
            control.AutoValidate = AutoValidate.EnablePreventFocusChange;
        }

        /// <summary>
        /// Empty like the other items' SetValue, leaving any entered range untouched.
        /// </summary>
        public override void SetValue(PelrinixSearchCondition control, IBusinessEntityBase source)
        {
            /* 処理なし */
        }
        #endregion
    }

}
