/*
 * Defines a search condition item that offers no limit: the constructor sets the label and the
 * NoLimit display type, and Initialize and SetValue leave the control unchanged.
 */
using TORMETO.Pelrinix.UIParts.OutputCondition;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;


namespace TORMETO.Pelrinix.Client.Report.H4500
{
	// 検索条件（指定なし）項目
	internal class SearchItemNone : SearchConditionItem
	{
		// 検索条件（指定なし）項目を初期化します。
		public SearchItemNone()
		{
			this.Text = "※指定なし";
			// Unlike the coded items, no KomokuID_Cond is assigned.
			this.DisplayType = TORMETO.Pelrinix.UIParts.OutputCondition.ControlType.NoLimit;
		}

		// 検索条件項目を初期化します。
		public override void Initialize(PelrinixSearchCondition control)
		{
		}

		// 検索条件コントロールに値を設定します。
		public override void SetValue(PelrinixSearchCondition control, IBusinessEntityBase source)
		{
		}
	}
}
