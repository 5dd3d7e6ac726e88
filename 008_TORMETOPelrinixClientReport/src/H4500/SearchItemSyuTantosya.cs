/*
 * Builds the single-limit search condition for the main person in charge, keyed to
 * KomokuID_Cond.KanriKbn3. The constructor only stores the code length and IME mode. Initialize
 * later copies them onto the range code inputs of the given PelrinixSearchCondition, so a control
 * must be passed to it. SetValue ignores the entity and leaves the control as it is.
 */
using System.Windows.Forms;

using Controls = TORMETO.Controls;
using TORMETO.Pelrinix.UIParts.OutputCondition;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;


namespace TORMETO.Pelrinix.Client.Report.H4500
{
	// 検索条件（主担当者）項目
	internal class SearchItemSyuTantosya : SearchConditionItem
	{
		// 検索可能なコードの最大長
		private int m_MaxCodeLength;

		// コントロールのデフォルトのImeの状態
		private ImeMode m_DefaultImeMode;

		// 検索条件（主担当者）項目を初期化します。
		public SearchItemSyuTantosya(int maxCodeLength, ImeMode defaultImeMode)
		{
			this.Text = "主担当者";
			this.DisplayType = TORMETO.Pelrinix.UIParts.OutputCondition.ControlType.SingeLimit;
			this.KomokuID_Cond = TORMETO.Pelrinix.BusinessEntity.KomokuID_Cond.KanriKbn3;
			// Kept until Initialize, which derives both length settings from it.
			this.m_MaxCodeLength = maxCodeLength;
			this.m_DefaultImeMode = defaultImeMode;
		}

		// 検索条件項目を初期化します。
		public override void Initialize(PelrinixSearchCondition control)
		{
			// [範囲指定（開始／終了）コントロール]の設定
			control.RangeCodeSetImeMode = this.m_DefaultImeMode;
			// The input takes two characters more than the limit length: with maxCodeLength 6,
			// this is 8 while the limit stays 6.
			control.RangeCodeMaxCodeLength = this.m_MaxCodeLength + 2;
			control.RangeCodeLimitLength = this.m_MaxCodeLength;
			control.RangeCodeFilterCodeTextFlags = Controls.AllowTextFlags.Numeric;
			control.RangeCodeFillZeroFlag = true;
			control.RangeCodeTrimEndMode = true;
			control.RangeCodeTrimStartMode = true;
			// With this WinForms setting, focus cannot leave the control while its validation
			// fails.
			control.AutoValidate = AutoValidate.EnablePreventFocusChange;
		}

		// 検索条件コントロールに値を設定します。
		public override void SetValue(PelrinixSearchCondition control, IBusinessEntityBase source)
		{
		}
	}
}
