/*
 * Builds a single-limit search condition whose condition ID and label come from the caller, so one
 * class can serve several general-purpose category conditions. The constructor stores these with
 * the code length and IME mode. Initialize applies the length and IME settings to the range code
 * inputs, and SetValue does nothing.
 */
using System.Windows.Forms;

using Controls = TORMETO.Controls;
using TORMETO.Pelrinix.UIParts.OutputCondition;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.Client.Report.H4500
{
	// 汎用区分詳細マスタテーブル検索条件コントロール
	internal class SearchItemTKbn : SearchConditionItem
	{
		// 検索可能なコードの最大長
		private int m_MaxCodeLength;

		// コントロールのデフォルトのImeの状態
		private ImeMode m_DefaultImeMode;

		// 検索条件（汎用一区分..）項目を初期化します。
		public SearchItemTKbn(KomokuID_Cond id, string text, int maxCodeLength, ImeMode defaultImeMode)
		{
			this.Text = text;
			this.DisplayType = TORMETO.Pelrinix.UIParts.OutputCondition.ControlType.SingeLimit;
			// The caller's ID is stored unchecked; no default applies.
			this.KomokuID_Cond = id;
			this.m_MaxCodeLength = maxCodeLength;
			this.m_DefaultImeMode = defaultImeMode;
		}

		// 検索条件項目を初期化します。
		public override void Initialize(PelrinixSearchCondition control)
		{
			// [範囲指定（開始／終了）コントロール]の設定
			control.RangeCodeSetImeMode = this.m_DefaultImeMode;
			// The maximum length is the limit plus two: maxCodeLength 3 gives 5 and 3.
			control.RangeCodeMaxCodeLength = this.m_MaxCodeLength + 2;
			control.RangeCodeLimitLength = this.m_MaxCodeLength;
			// Only the Numeric flag is set for the code text filter.
			control.RangeCodeFilterCodeTextFlags = Controls.AllowTextFlags.Numeric;
			control.RangeCodeFillZeroFlag = true;
			control.RangeCodeTrimEndMode = true;
			control.RangeCodeTrimStartMode = true;
			control.AutoValidate = AutoValidate.EnablePreventFocusChange;
		}

		// 検索条件コントロールに値を設定します。
		public override void SetValue(PelrinixSearchCondition control, IBusinessEntityBase source)
		{
		}
	}
}
