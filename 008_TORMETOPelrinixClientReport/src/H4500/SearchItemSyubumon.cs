/*
 * Builds the single-limit search condition for the main department, keyed to
 * KomokuID_Cond.KanriKbn4. The constructor stores the code length and IME mode. Initialize applies
 * them to the range code inputs of the PelrinixSearchCondition it receives, and SetValue leaves
 * that control unchanged.
 */
using System.Windows.Forms;

using Controls = TORMETO.Controls;
using TORMETO.Pelrinix.UIParts.OutputCondition;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.Client.Report.H4500
{
	// 検索条件（主担当部門）項目
	internal class SearchItemSyubumon : SearchConditionItem
	{
		// 検索可能なコードの最大長
		private int m_MaxCodeLength;

		// コントロールのデフォルトのImeの状態
		private ImeMode m_DefaultImeMode;

		// 検索条件（主担当部門）項目を初期化します。
		public SearchItemSyubumon(int maxCodeLength, ImeMode defaultImeMode)
		{
			this.Text = "主担当部門";
			this.DisplayType = TORMETO.Pelrinix.UIParts.OutputCondition.ControlType.SingeLimit;
			// This item differs from the main person item only in this ID and its label.
			this.KomokuID_Cond = TORMETO.Pelrinix.BusinessEntity.KomokuID_Cond.KanriKbn4;
			this.m_MaxCodeLength = maxCodeLength;
			this.m_DefaultImeMode = defaultImeMode;
		}

		// 検索条件項目を初期化します。
		public override void Initialize(PelrinixSearchCondition control)
		{
			// [範囲指定（開始／終了）コントロール]の設定
			control.RangeCodeSetImeMode = this.m_DefaultImeMode;
			// The maximum length is two above the limit length: maxCodeLength 4 gives 6 and 4.
			control.RangeCodeMaxCodeLength = this.m_MaxCodeLength + 2;
			control.RangeCodeLimitLength = this.m_MaxCodeLength;
			control.RangeCodeFilterCodeTextFlags = Controls.AllowTextFlags.Numeric;
			// Zero fill and trimming at both ends are switched on for the entered codes.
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
