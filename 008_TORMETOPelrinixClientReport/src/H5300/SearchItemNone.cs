/*
 * Represents the "※指定なし" (no condition) choice in the H5300 search conditions. It sets only its
 * label and ControlType.None, and both overrides are empty, so selecting it leaves the
 * PelrinixSearchCondition control unchanged.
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
	class SearchItemNone : SearchConditionItem
	{
		public SearchItemNone()
		{
			this.Text = "※指定なし";
			this.DisplayType = ControlType.None;
		}

		/// <summary>
		/// Left empty, so choosing this item applies no code length, filter or IME settings to the
		/// control.
		/// </summary>
		public override void Initialize(
			PelrinixSearchCondition control)
		{
		}

		public override void SetValue(PelrinixSearchCondition control, IBusinessEntityBase source)
		{
		}
	}
}
