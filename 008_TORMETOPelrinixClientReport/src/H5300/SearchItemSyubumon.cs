/*
 * Defines the "主担当部門" (main department in charge) search condition for H5300 as a numeric from–to
 * code range tied to KomokuID024. Its code matches the person-in-charge item except for the label
 * and item ID. The stored length and IME mode reach the PelrinixSearchCondition control only when
 * Initialize runs. SetValue does nothing with source.
 */
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.UIParts;
using TORMETO.Pelrinix.UIParts.OutputCondition;
using TORMETO.ClientTemplates;
using TORMETO.OutputTools;
using TORMETO.BusinessEntity;
using TORMETO.Pelrinix.Tools;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.ClientProxy;
using System.Windows.Forms;

namespace TORMETO.Pelrinix.Client.Report.H5300
{
	class SearchItemSyubumon : SearchConditionItem
	{

		/// <summary>
		/// Captured at construction and used only by Initialize to size the range code inputs.
		/// </summary>
		int m_MaxCodeLength;
		ImeMode m_DefaultImeMode;

		public SearchItemSyubumon(int maxCodeLength,
			ImeMode defaultImeMode)
		{
			this.Text = "主担当部門";
			this.DisplayType = ControlType.CodeFromTo;
			this.KomokuID_Cond = KomokuID_Cond.KomokuID024;
			m_MaxCodeLength = maxCodeLength;
			m_DefaultImeMode = defaultImeMode;
		}

		public override void Initialize(
			PelrinixSearchCondition control)
		{
			control.RangeCodeSetImeMode = m_DefaultImeMode;
			// With maxCodeLength 4, the control allows a code length of 6 but has a limit length
			// of 4; the +2 applies only to RangeCodeMaxCodeLength.
			control.RangeCodeMaxCodeLength = m_MaxCodeLength + 2;
			control.RangeCodeLimitLength = m_MaxCodeLength;
			control.RangeCodeFilterCodeTextFlags = AllowTextFlags.Num;
			// Combined with the numeric-only filter and trimming at both ends, the control is set
			// to zero-fill range codes.
			control.RangeCodeFillZeroFlag = true;
			control.RangeCodeTrimEndMode = true;
			control.RangeCodeTrimStartMode = true;
			control.AutoValidate = AutoValidate.EnablePreventFocusChange;
		}

		public override void SetValue(PelrinixSearchCondition control, IBusinessEntityBase source)
		{
		}
	}
}
