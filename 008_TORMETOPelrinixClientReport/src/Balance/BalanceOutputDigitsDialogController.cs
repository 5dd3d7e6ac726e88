/*
 * Exposes the balance report condition's Torihikisaki display digits and width to the digits
 * dialog as one item, and writes edited values back. CreateDigitsItems yields a single item at
 * index 0, with TorihikisakiDisplayDigits as Digits and TorihikisakiWidthDigits as Length.
 * SetSetting looks up the item carrying that same index and copies both values back, so both sides
 * must agree on the index.
 */
namespace TORMETO.Pelrinix.Client.Report.Balance
{
	using TORMETO.Pelrinix.BusinessEntity;
	using TORMETO.Pelrinix.Tools;
	using TORMETO.Pelrinix.UIParts.Dialogs;
	using System.Collections.Generic;
	using System.Linq;

	/// <summary>
	/// 残高一覧表の表示桁数ダイアログのコントローラクラスです。
	/// </summary>
	public class BalanceOutputDigitsDialogController
		: PelrinixSingleSpaceDigitsDialogControllerBase<BalanceConditionBase>
	{
		/// <summary>
		/// 取引先のインデックス
		/// </summary>
		private const int TorihikisakiIndex = 0;

		/// <summary>
		/// <see cref="TORMETO.Pelrinix.Client.Report.Balance.BalanceOutputDigitsDialogController" /> クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="condition">帳票印刷条件。</param>
		/// <param name="sysInfo">販売管理のシステム情報。</param>
		public BalanceOutputDigitsDialogController(BalanceConditionBase condition, BESysInfo sysInfo)
			: base(condition, sysInfo)
		{
		}

		/// <summary>
		/// 表示桁数ダイアログに表示する表示桁数項目を生成します。
		/// </summary>
		/// <returns>表示桁数項目のコレクション。</returns>
		public override IEnumerable<IPelrinixOutputDigitsItem> CreateDigitsItems()
		{
			// Because this is an iterator, Condition is read when the result is enumerated, not
			// when the method is called.
			yield return new TorihikisakiDigitsItem(TorihikisakiIndex)
			{
				Digits = this.Condition.TorihikisakiDisplayDigits,
				Length = this.Condition.TorihikisakiWidthDigits
			};
		}

		/// <summary>
		/// 桁数情報を設定します。
		/// </summary>
		/// <param name="items">表示桁数ダイアログで設定した桁数情報。</param>
		public override void SetSetting(IEnumerable<PelrinixOutputDigitsItemBase> items)
		{
			// ToDictionary throws ArgumentException if two items share an Index.
			var itemsDictionary = items.ToDictionary(target => target.Index);

			// Throws KeyNotFoundException when no item with index 0 is passed in.
			this.Condition.TorihikisakiDisplayDigits = itemsDictionary[TorihikisakiIndex].Digits;
			this.Condition.TorihikisakiWidthDigits = itemsDictionary[TorihikisakiIndex].Length;
		}
	}
}
