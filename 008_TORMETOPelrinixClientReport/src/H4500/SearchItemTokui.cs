/*
 * Builds the single-limit customer code search condition, keyed to KomokuID_Cond.Code. The
 * constructor records the code length and IME mode. Initialize later sets the range code inputs of
 * the given PelrinixSearchCondition from them, and SetValue leaves the control untouched.
 */
using System.Windows.Forms;

using TORMETO.Pelrinix.UIParts.OutputCondition;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.Client.Report.H4500
{
	// 検索条件（得意先コード）項目
	internal class SearchItemTokui : SearchConditionItem
	{
		// 検索可能なコードの最大長
		private int m_MaxCodeLength;
		
		// コントロールのデフォルトのImeの状態
		private ImeMode m_DefaultImeMode;

		// 検索条件（得意先コード）項目を初期化します。
		public SearchItemTokui(int maxCodeLength, ImeMode defaultImeMode)
		{
			this.Text = "得意先コード";
			this.DisplayType = TORMETO.Pelrinix.UIParts.OutputCondition.ControlType.SingeLimit;
			// The condition ID is fixed here, not passed in by the caller.
			this.KomokuID_Cond = TORMETO.Pelrinix.BusinessEntity.KomokuID_Cond.Code;
			this.m_MaxCodeLength = maxCodeLength;
			this.m_DefaultImeMode = defaultImeMode;
		}

		// 検索条件項目を初期化します。
		public override void Initialize(PelrinixSearchCondition control)
		{
			// [範囲指定（開始／終了）コントロール]の設定
			control.RangeCodeSetImeMode = this.m_DefaultImeMode;
			// The maximum length is set two above the limit length: maxCodeLength 8 gives 10 and
			// 8.
			control.RangeCodeMaxCodeLength = this.m_MaxCodeLength + 2;
			control.RangeCodeLimitLength = this.m_MaxCodeLength;
			control.RangeCodeFilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.Numeric;
			control.RangeCodeFillZeroFlag = true;
			control.RangeCodeTrimEndMode = true;
			control.RangeCodeTrimStartMode = true;
			// A failed validation keeps focus on the control until the entry passes.
			control.AutoValidate = AutoValidate.EnablePreventFocusChange;
		}

		// 検索条件コントロールに値を設定します。
		public override void SetValue(PelrinixSearchCondition control, IBusinessEntityBase source)
		{
		}
	}
}
