/*
 * Builds the items shown in the SA700 output digits dialog from the condition and writes the
 * user's input back to it. CreateDigitsItems yields one product group holding three items, indexed
 * 1 to 3, and a further item at index 4 only when the lot option is on. SetSetting reads the
 * values back by those same indexes, so the constants here and the literal keys in SetSetting must
 * match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.Client.Report.SA700
{
	/// <summary>
	/// 出力桁数ダイアログのコントローラ
	/// </summary>
	public class OutputDigitsDialogController : PelrinixSingleSpaceDigitsDialogControllerBase<BESA700Condition>
	{
		/// <summary>
		/// 出力桁数ダイアログのコントローラークラスの新しいインスタンスを初期化する。
		/// </summary>
		/// <param name="condition">条件</param>
		/// <param name="sysInfo">システム情報</param>
		public OutputDigitsDialogController(BESA700Condition condition, BESysInfo sysInfo)
			: base(condition, sysInfo)
		{ }
		
		/// <summary>
		/// 出力桁数ダイアログに表示する項目を作成します。
		/// </summary>
		public override IEnumerable<IPelrinixOutputDigitsItem> CreateDigitsItems()
		{
			// These indexes become the dictionary keys in SetSetting. The group itself takes 0,
			// which SetSetting never reads.
			const int SyohinGroupIndex = 0;
			const int SyohinMeiIndex = 1;
			const int SyohinMei2Index = 2;
			const int KikakuKatabanIndex = 3;
			const int SonotaIndex = 4;

			var syohinGroup = new SyohinDigitsItemGroup(SyohinGroupIndex);
			// Only this item carries a Length, filled from SyohinInfoWidthDigits, and SetSetting
			// reads the shared width back from index 1 alone.
			syohinGroup.Items.Add(new SyohinMeiDigitsItem(SyohinMeiIndex, true, 256)
			{
				Digits = this.Condition.SyohinMeiDisplayDigits,
				Length = this.Condition.SyohinInfoWidthDigits
			});
			syohinGroup.Items.Add(new SyohinMei2DigitsItem(SyohinMei2Index, this.SysInfo.SyohinMei2Mei, 36, true)
			{
				Digits = this.Condition.SyohinMei2DisplayDigits
			});
			syohinGroup.Items.Add(new KikakuKatabanDigitsItem(KikakuKatabanIndex, this.SysInfo.KikakuMei, true, true)
			{
				Digits = this.Condition.KikakuKatabanDisplayDigits
			});
			// Registers indexes 1, 2 and 3 together as one length group of the product group.
			syohinGroup.LengthGroups.Add(new List<int>(){ SyohinMeiIndex, SyohinMei2Index, KikakuKatabanIndex });

			// Because this is an iterator, the condition and SysInfo are read when the result is
			// enumerated, not when the method is called.
			yield return syohinGroup;


			// Index 4 is produced under the same lot-option test that guards table[4] in
			// SetSetting. Its Digits is fixed at 0, so only its Length matters.
			if (this.SysInfo.LotOption == OnOffType.On)
			{
				// ロット管理の場合
				yield return new SonotaDigitsItem(SonotaIndex)
								{
									Digits = 0,
									Length = this.Condition.SonotaWidthDigits
								};
			}
		}
		
		/// <summary>
		/// 出力桁数ダイアログの入力値を条件に設定します。
		/// </summary>
		/// <param name="items">桁数設定アイテムとユーザの入力値</param>
		public override void SetSetting(IEnumerable<PelrinixOutputDigitsItemBase> items)
		{
			// ToDictionary throws if two items share an Index, and the indexers below throw if a
			// key is absent.
			var table = items.ToDictionary((target) => target.Index);
			// Example: if item 1 comes back with Digits 20 and Length 40, then
			// SyohinMeiDisplayDigits becomes 20 and SyohinInfoWidthDigits becomes 40.
			this.Condition.SyohinMeiDisplayDigits = table[1].Digits;
			this.Condition.SyohinMei2DisplayDigits = table[2].Digits;
			this.Condition.KikakuKatabanDisplayDigits = table[3].Digits;
			this.Condition.SyohinInfoWidthDigits = table[1].Length;
			if (this.SysInfo.LotOption == OnOffType.On)
			{
				this.Condition.SonotaWidthDigits = table[4].Length;
			}
		}
	}
}
