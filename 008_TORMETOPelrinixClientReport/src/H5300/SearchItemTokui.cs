/*
 * Defines the "得意先コード" (customer code) search condition for H5300 as a numeric from–to range tied
 * to KomokuID001. The code length and IME mode passed in are kept until Initialize, which writes
 * them, together with a numeric filter, zero-fill and trimming, onto the shared
 * PelrinixSearchCondition control. SetValue is empty, so nothing is read from source.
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
	class SearchItemTokui : SearchConditionItem
	{
		/// <summary>
		/// Only Initialize reads this; changing it after Initialize has run does not affect a
		/// control that is already configured.
		/// </summary>
		int m_MaxCodeLength;
		ImeMode m_DefaultImeMode;

		public SearchItemTokui(int maxCodeLength,
			ImeMode defaultImeMode)
		{
			this.Text = "得意先コード";
			this.DisplayType = ControlType.CodeFromTo;
			this.KomokuID_Cond = KomokuID_Cond.KomokuID001;
			m_MaxCodeLength = maxCodeLength;
			m_DefaultImeMode = defaultImeMode;
		}

		public override void Initialize(
			PelrinixSearchCondition control)
		{
			control.RangeCodeSetImeMode = m_DefaultImeMode;
			// The two length settings differ by two. For a length of 8, the control gets a maximum
			// of 10 and a limit of 8.
			control.RangeCodeMaxCodeLength = m_MaxCodeLength + 2;
			control.RangeCodeLimitLength = m_MaxCodeLength;
			control.RangeCodeFilterCodeTextFlags = AllowTextFlags.Num;
			control.RangeCodeFillZeroFlag = true;
			control.RangeCodeTrimEndMode = true;
			control.RangeCodeTrimStartMode = true;
			control.AutoValidate = AutoValidate.EnablePreventFocusChange;
		}

		/// <summary>
		/// Left empty, so the control's range values are not filled from the business entity.
		/// </summary>
		public override void SetValue(PelrinixSearchCondition control, IBusinessEntityBase source)
		{
		}
	}
}
