/*
 * Holds every selectable balance output item alongside the currently chosen output targets, which
 * are keyed by Name. It turns these into checkable list-box items and replaces the chosen set from
 * what the dialog returns. SetValue rebuilds the targets from the output items whose target Name
 * matches a checked item's Key, keeping the output item order. OutputTargets then reports that
 * rebuilt set.
 */
namespace TORMETO.Pelrinix.Client.Report.Balance
{
	using TORMETO.Pelrinix.BusinessEntity;
	using TORMETO.Pelrinix.UIParts;
	using TORMETO.Pelrinix.UIParts.ListBox;
	using System.Collections.Generic;
	using System.Linq;

	/// <summary>
	/// 残高一覧表の出力項目ダイアログのコントローラクラスです。
	/// </summary>
	public class BalanceOutputItemDialogController
	{
		/// <summary>
		/// 出力項目のコレクション。
		/// </summary>
		private readonly List<PelrinixControlItem<IBalanceOutputTarget>> m_OutputItems;

		/// <summary>
		/// 出力対象のコレクション。
		/// </summary>
		private Dictionary<string, IBalanceOutputTarget> m_OutputTargets;

		/// <summary>
		/// <see cref="TORMETO.Pelrinix.Client.Report.Balance.BalanceOutputItemDialogController" /> クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="outputItems">出力項目のコレクション。</param>
		/// <param name="outputTargets">出力対象のコレクション。</param>
		public BalanceOutputItemDialogController(IEnumerable<PelrinixControlItem<IBalanceOutputTarget>> outputItems,
			IEnumerable<IBalanceOutputTarget> outputTargets)
		{
			// Copies the items so that later changes to the caller's sequence do not affect this
			// controller.
			this.m_OutputItems = outputItems.ToList();
			// Throws ArgumentException on duplicate target Names and ArgumentNullException on a
			// null Name.
			this.m_OutputTargets = outputTargets.ToDictionary(target => target.Name);
		}

		/// <summary>
		/// 出力対象。
		/// </summary>
		public IEnumerable<IBalanceOutputTarget> OutputTargets
		{
			get
			{
				// Enumeration order follows the dictionary, not the order of the output items.
				return this.m_OutputTargets.Values;
			}
		}

		/// <summary>
		/// 残高一覧表の出力項目のリストアイテムの一覧を生成します。
		/// </summary>
		/// <returns>出力項目のリストアイテムの一覧。</returns>
		public IEnumerable<PelrinixListBoxItem> CreateOutputItems()
		{
			// An item is checked when its target Name is among the chosen targets. For example,
			// with items A, B and C and targets {B}, only B is checked.
			return this.m_OutputItems.Select(target => new PelrinixListBoxItem(target.Target.Name, target.Text, this.m_OutputTargets.ContainsKey(target.Target.Name)));
		}

		/// <summary>
		/// 出力項目の情報を設定します。
		/// </summary>
		/// <param name="checkedItems">出力項目のリストアイテムの一覧。</param>
		public void SetValue(IEnumerable<PelrinixListBoxItem> checkedItems)
		{
			// 一旦チェックを全部外す。
			this.m_OutputTargets.Clear();

			// チェックがされていない時は存在しない項目を保持させる。
			if (!checkedItems.Any())
			{
				// The dictionary cleared above stays empty, so OutputTargets yields nothing.
				return;
			}

			// 出力項目を新規作成する。
			this.m_OutputTargets = this.m_OutputItems
				.Where(target => checkedItems.Any(item => item.Key == target.Target.Name))
				.ToDictionary(target => target.Target.Name, target => target.Target);
		}
	}
}
