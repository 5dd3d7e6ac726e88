/*
 * Defines the "主担当者" (main person in charge) search condition for H5300 as a numeric from–to code
 * range tied to KomokuID023. The constructor only stores the code length and IME mode. Initialize
 * later copies them onto the shared PelrinixSearchCondition control, so the constructor arguments
 * decide that control's input limits. SetValue is empty and reads nothing from source.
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
	class SearchItemSyuTantosya : SearchConditionItem
	{

		/// <summary>
		/// Read only in Initialize, where it sets both the control's limit length and, plus two,
		/// its maximum code length.
		/// </summary>
		int m_MaxCodeLength;
		ImeMode m_DefaultImeMode;

		public SearchItemSyuTantosya(int maxCodeLength,
			ImeMode defaultImeMode)
		{
			this.Text = "主担当者";
			this.DisplayType = ControlType.CodeFromTo;
			this.KomokuID_Cond = KomokuID_Cond.KomokuID023;
			m_MaxCodeLength = maxCodeLength;
			m_DefaultImeMode = defaultImeMode;
		}

		public override void Initialize(
			PelrinixSearchCondition control)
		{
			control.RangeCodeSetImeMode = m_DefaultImeMode;
			// The maximum code length is two more than the limit length. With maxCodeLength 6,
			// RangeCodeMaxCodeLength becomes 8 while RangeCodeLimitLength stays 6.
			control.RangeCodeMaxCodeLength = m_MaxCodeLength + 2;
			control.RangeCodeLimitLength = m_MaxCodeLength;
			control.RangeCodeFilterCodeTextFlags = AllowTextFlags.Num;
			control.RangeCodeFillZeroFlag = true;
			control.RangeCodeTrimEndMode = true;
			control.RangeCodeTrimStartMode = true;
			// In WinForms, this keeps focus on the control when validation fails, so the user
			// can't tab away from an invalid code.
			control.AutoValidate = AutoValidate.EnablePreventFocusChange;
		}

		public override void SetValue(PelrinixSearchCondition control, IBusinessEntityBase source)
		{
		}
	}
}
