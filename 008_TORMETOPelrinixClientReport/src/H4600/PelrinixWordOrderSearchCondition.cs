/*
 * Defines the search-condition items used by the condition dialog: one label-only "no condition"
 * item, four code-range items, and a small holder for an output flag and count. Each item's
 * constructor sets its caption, its display type and, for the range items, its KomokuID_Cond. The
 * range items also store a maximum code length and an IME mode, which are copied onto the
 * PelrinixSearchCondition control only when Initialize is called. SetValue is empty in every item,
 * so none of them reads anything from the business entity passed in. BEIsOutput is not referenced
 * by any item in this file.
 */
using System;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.UIParts.OutputCondition;

namespace TORMETO.Pelrinix.Client.Report.H4600
{
    /// <summary>
    /// "※指定なし"項目
    /// </summary>
    internal class SearchItemNone : SearchConditionItem
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SearchItemNone()
        {
            // The "no condition" item is only a label. It sets no KomokuID_Cond, and its
            // Initialize and SetValue do nothing, so choosing it leaves the control unconfigured.
            Text = "※指定なし";
            DisplayType = ControlType.Label;
        }

        /// <summary>
        /// SearchConditionItemの初期化
        /// </summary>
        /// <param name="control"></param>
        public override void Initialize(PelrinixSearchCondition control)
        {
        }

        /// <summary>
        /// 指定なし呼出時判別用変数取得
        /// </summary>
        /// <param name="control"></param>
        /// <param name="source"></param>
        public override void SetValue(PelrinixSearchCondition control, TORMETO.BaseFramework.IBusinessEntityBase source)
        {
        }
    }

    /// <summary>
    /// 得意先項目
    /// </summary>
    internal class SearchItemTokui : SearchConditionItem
    {
        /// <summary>
        /// 最大コード長
        /// </summary>
        private Int32 m_MaxCodeLength;
        /// <summary>
        /// 日本語入力モード
        /// </summary>
        ImeMode m_DefaultImeMode;

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        /// <param name="maxCodeLength"></param>
        /// <param name="defaultImeMode"></param>
        public SearchItemTokui(Int32 maxCodeLength, ImeMode defaultImeMode)
        {
            // The caption and condition ID are fixed for this item. The code length and IME mode
            // are only stored here and have no effect until Initialize copies them to the control.
            Text = "得意先コード";
            DisplayType = ControlType.Range;
            KomokuID_Cond = KomokuID_Cond.Tokuisaki;
            m_MaxCodeLength = maxCodeLength;
            m_DefaultImeMode = defaultImeMode;
        }

        /// <summary>
        /// SearchConditionItemの初期化
        /// </summary>
        /// <param name="control"></param>
        public override void Initialize(PelrinixSearchCondition control)
        {
            // FROM-TO
            control.RangeCodeSetImeMode = m_DefaultImeMode;
            // The control's max code length is always two more than its limit length. For example,
            // maxCodeLength 6 gives a max code length of 8 and a limit length of 6.
            control.RangeCodeMaxCodeLength = m_MaxCodeLength + 2;
            control.RangeCodeLimitLength = m_MaxCodeLength;
            // The filter, zero-fill and trim settings below are repeated word for word in all four
            // range items in this file. A change to one should be copied to the others, or the
            // range conditions will accept input differently.
            control.RangeCodeFilterCodeTextFlags = AllowTextFlags.HalfNumChar;
            control.RangeCodeFillZeroFlag = true;
            control.RangeCodeTrimEndMode = true;
            control.RangeCodeTrimStartMode = true;
            // With EnablePreventFocusChange, WinForms validates the control when it loses focus
            // and keeps the focus there if validation is cancelled.
            control.AutoValidate = AutoValidate.EnablePreventFocusChange;
        }

        /// <summary>
        /// 指定なし呼出時判別用変数取得
        /// </summary>
        /// <param name="control"></param>
        /// <param name="source"></param>
        public override void SetValue(PelrinixSearchCondition control, TORMETO.BaseFramework.IBusinessEntityBase source)
        {
        }
    }

    /// <summary>
    /// Range item for the main department in charge, identified by
    /// KomokuID_Cond.SyubumonKoukokuNaiyou. Its setup matches SearchItemTokui apart from the
    /// caption and the condition ID.
    /// </summary>
    internal class SearchItemSyubumon : SearchConditionItem
    {
        /// <summary>
        /// 最大コード長
        /// </summary>
        private Int32 m_MaxCodeLength;
        /// <summary>
        /// 日本語入力モード
        /// </summary>
        ImeMode m_DefaultImeMode;

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        /// <param name="maxCodeLength"></param>
        /// <param name="defaultImeMode"></param>
        public SearchItemSyubumon(Int32 maxCodeLength, ImeMode defaultImeMode)
        {
            Text = "主担当部門";
            DisplayType = ControlType.Range;
            KomokuID_Cond = KomokuID_Cond.SyubumonKoukokuNaiyou;
            m_MaxCodeLength = maxCodeLength;
            m_DefaultImeMode = defaultImeMode;
        }

        /// <summary>
        /// SearchConditionItemの初期化
        /// </summary>
        /// <param name="control"></param>
        public override void Initialize(PelrinixSearchCondition control)
        {
            // FROM-TO
            control.RangeCodeSetImeMode = m_DefaultImeMode;
            // The same plus-two rule applies here: a code length of 4 gives a max code length of 6
            // and a limit length of 4.
            control.RangeCodeMaxCodeLength = m_MaxCodeLength + 2;
            control.RangeCodeLimitLength = m_MaxCodeLength;
            control.RangeCodeFilterCodeTextFlags = AllowTextFlags.HalfNumChar;
            control.RangeCodeFillZeroFlag = true;
            control.RangeCodeTrimEndMode = true;
            control.RangeCodeTrimStartMode = true;
            control.AutoValidate = AutoValidate.EnablePreventFocusChange;
        }

        /// <summary>
        /// 指定なし呼出時判別用変数取得
        /// </summary>
        /// <param name="control"></param>
        /// <param name="source"></param>
        public override void SetValue(PelrinixSearchCondition control, TORMETO.BaseFramework.IBusinessEntityBase source)
        {
        }
    }

    /// <summary>
    /// Range item for the main person in charge, with condition ID SyuKoukokuTantosya. It is
    /// configured exactly like the other range items.
    /// </summary>
    internal class SearchItemSyuTantosya : SearchConditionItem
    {
        /// <summary>
        /// 最大コード長
        /// </summary>
        private Int32 m_MaxCodeLength;
        /// <summary>
        /// 日本語入力モード
        /// </summary>
        ImeMode m_DefaultImeMode;

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        /// <param name="maxCodeLength"></param>
        /// <param name="defaultImeMode"></param>
        public SearchItemSyuTantosya(Int32 maxCodeLength, ImeMode defaultImeMode)
        {
            Text = "主担当者";
            DisplayType = ControlType.Range;
            KomokuID_Cond = KomokuID_Cond.SyuKoukokuTantosya;
            m_MaxCodeLength = maxCodeLength;
            m_DefaultImeMode = defaultImeMode;
        }

        /// <summary>
        /// SearchConditionItemの初期化
        /// </summary>
        /// <param name="control"></param>
        public override void Initialize(PelrinixSearchCondition control)
        {
            // FROM-TO
            control.RangeCodeSetImeMode = m_DefaultImeMode;
            // The max length is kept two above the limit length, as in the other range items.
            control.RangeCodeMaxCodeLength = m_MaxCodeLength + 2;
            control.RangeCodeLimitLength = m_MaxCodeLength;
            control.RangeCodeFilterCodeTextFlags = AllowTextFlags.HalfNumChar;
            control.RangeCodeFillZeroFlag = true;
            control.RangeCodeTrimEndMode = true;
            control.RangeCodeTrimStartMode = true;
            control.AutoValidate = AutoValidate.EnablePreventFocusChange;
        }

        /// <summary>
        /// 指定なし呼出時判別用変数取得
        /// </summary>
        /// <param name="control"></param>
        /// <param name="source"></param>
        public override void SetValue(PelrinixSearchCondition control, TORMETO.BaseFramework.IBusinessEntityBase source)
        {
        }
    }

    /// <summary>
    /// Range item whose caption and condition ID are supplied by the caller. One class can
    /// therefore serve several range conditions that share the same code-input setup.
    /// </summary>
    internal class SearchItemTKbn : SearchConditionItem
    {
        /// <summary>
        /// 最大コード長
        /// </summary>
        private Int32 m_MaxCodeLength;
        /// <summary>
        /// 日本語入力モード
        /// </summary>
        ImeMode m_DefaultImeMode;

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        /// <param name="id"></param>
        /// <param name="text"></param>
        /// <param name="maxCodeLength"></param>
        /// <param name="defaultImeMode"></param>
        public SearchItemTKbn(KomokuID_Cond id, String text, Int32 maxCodeLength, ImeMode defaultImeMode)
        {
            // Unlike the other range items, Text and KomokuID_Cond are taken as given with no
            // check, so a null or empty text is stored unchanged.
            Text = text;
            DisplayType = ControlType.Range;
            KomokuID_Cond = id;
            m_MaxCodeLength = maxCodeLength;
            m_DefaultImeMode = defaultImeMode;
        }

        /// <summary>
        /// SearchConditionItemの初期化
        /// </summary>
        /// <param name="control"></param>
        public override void Initialize(PelrinixSearchCondition control)
        {
            // FROM-TO
            control.RangeCodeSetImeMode = m_DefaultImeMode;
            // These settings are the same as in the fixed range items. Instances differ only by
            // the caption and ID passed to the constructor.
            control.RangeCodeMaxCodeLength = m_MaxCodeLength + 2;
            control.RangeCodeLimitLength = m_MaxCodeLength;
            control.RangeCodeFilterCodeTextFlags = AllowTextFlags.HalfNumChar;
            control.RangeCodeFillZeroFlag = true;
            control.RangeCodeTrimEndMode = true;
            control.RangeCodeTrimStartMode = true;
            control.AutoValidate = AutoValidate.EnablePreventFocusChange;
        }

        /// <summary>
        /// 指定なし呼出時判別用変数取得
        /// </summary>
        /// <param name="control"></param>
        /// <param name="source"></param>
        public override void SetValue(PelrinixSearchCondition control, TORMETO.BaseFramework.IBusinessEntityBase source)
        {
        }
    }

    /// <summary>
    /// 出力制御判別用BEクラス
    /// </summary>
    internal class BEIsOutput
    {
        #region プロパティ定義
        /// <summary>
        /// An auto-property that stays false until a caller sets it.
        /// </summary>
        public Boolean IsOutput { get; set; }
        /// <summary>
        /// Int16 caps the count at 32767. The value stays 0 until set.
        /// </summary>
        public Int16 OutputCount { get; set; }
        # endregion

        #region コンストラクタ
        /// <summary>
        /// The constructor does nothing, so both properties keep their default values of false and
        /// 0.
        /// </summary>
        public BEIsOutput()
        {
        }
        #endregion
    }
}
