/*
 * Builds a generic numeric from–to code-range search condition for H5300. The caller supplies the
 * KomokuID_Cond and label, so a single class can back several such conditions. Like the
 * fixed-label items, it stores the length and IME mode at construction and applies them to the
 * PelrinixSearchCondition control in Initialize. SetValue is empty.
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
	class SearchItemTKbn : SearchConditionItem
	{
		int m_MaxCodeLength;
		ImeMode m_DefaultImeMode;

		/// <summary>
		/// Here id and text come from the caller and are stored as given, whereas the sibling items
		/// hard-code them.
		/// </summary>
		public SearchItemTKbn(KomokuID_Cond id, string text, int maxCodeLength,
			ImeMode defaultImeMode)
		{
			this.Text = text;
			this.DisplayType = ControlType.CodeFromTo;
			this.KomokuID_Cond = id;
			m_MaxCodeLength = maxCodeLength;
			m_DefaultImeMode = defaultImeMode;
		}

		public override void Initialize(
			PelrinixSearchCondition control)
		{
			control.RangeCodeSetImeMode = m_DefaultImeMode;
			// For example, maxCodeLength 5 yields RangeCodeMaxCodeLength 7 and
			// RangeCodeLimitLength 5.
			control.RangeCodeMaxCodeLength = m_MaxCodeLength + 2;
			control.RangeCodeLimitLength = m_MaxCodeLength;
			control.RangeCodeFilterCodeTextFlags = AllowTextFlags.Num;
			control.RangeCodeFillZeroFlag = true;
			control.RangeCodeTrimEndMode = true;
			control.RangeCodeTrimStartMode = true;
			// This is applied last, after all the range code settings, and it holds focus on the
			// control until validation passes.
			control.AutoValidate = AutoValidate.EnablePreventFocusChange;
		}

		public override void SetValue(PelrinixSearchCondition control, IBusinessEntityBase source)
		{
		}
	}
}
