/*
 * Builds the column items for an output-digits dialog from a BEH4C00Condition and writes the
 * edited values back into it. CreateDigitsItems yields one item per column, each tagged with one
 * of the index constants and seeded with the condition's display digits and width; the three
 * product columns are nested in a single group. SetSetting later receives the edited items, looks
 * each one up by that same index and copies its Digits and Length into the matching condition
 * properties. The constants are therefore the only link between the two methods.
 * CreateInformationMessages adds one message to those of the base class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.H4C00
{
	/// <summary>
	/// H4C00:
	/// </summary>
	public class OutputDigitsDialogController : PelrinixSingleSpaceDigitsDialogControllerBase<BEH4C00Condition>
	{
		// 桁数リストのインデックス
		private const int TorihikisakiIndex = 0;
		/// <summary>
		/// Index 1 tags the product group itself; SetSetting never reads it, only the indexes of
		/// the group's three members.
		/// </summary>
		private const int SyohinGroupIndex = 1;
		private const int SyohinMeiIndex = 2;
		private const int SyohinMei2Index = 3;
		private const int KikakuKatabanIndex = 4;
		private const int BumonIndex = 5;
		private const int TantosyaIndex = 6;
		private const int TorihikisakiKubunIndex = 7;
		private const int SyohinKubunIndex = 8;
		private const int TekiyoIndex = 9;
		private const int KikakuKataban2Index = 10;
		private const int ChokusosakiIndex = 11;
		private const int ProjectIndex = 12;
		private const int SonotaIndex = 13;
		/// <summary>
		/// Hands the condition and system info to the base class, which supplies the Condition and
		/// SysInfo used below.
		/// </summary>
		public OutputDigitsDialogController(BEH4C00Condition condition, BESysInfo sysInfo)
			: base(condition, sysInfo)
		{
		}

		/// <summary>
		/// Being an iterator, this reads the condition values when the sequence is enumerated, not
		/// when the method is called.
		/// </summary>
		public override IEnumerable<IPelrinixOutputDigitsItem> CreateDigitsItems()
		{
			yield return new TorihikisakiDigitsItem(TorihikisakiIndex)
			{
				Digits = this.Condition.TorihikisakiDisplayDigits,
				Length = this.Condition.TorihikisakiWidthDigits,
			};
			var syohinGroup = new SyohinDigitsItemGroup(SyohinGroupIndex);
			// Only the product name item gets a Length, taken from SyohinInfoWidthDigits; the
			// name-2 and spec items below set Digits only.
			var syohinMei = new SyohinMeiDigitsItem(SyohinMeiIndex, true, 256)
			{
				Digits = this.Condition.SyohinMeiDisplayDigits,
				Length = this.Condition.SyohinInfoWidthDigits,
			};

			// The item's caption comes from SysInfo.SyohinMei2Mei, alongside the limit and flag
			// given here.
			var syohinMei2 = new SyohinMei2DigitsItem(SyohinMei2Index, this.SysInfo.SyohinMei2Mei, 36, true)
			{
				Digits = this.Condition.SyohinMei2DisplayDigits
			};

			var kikakuKataban = new KikakuKatabanDigitsItem(KikakuKatabanIndex, this.SysInfo.KikakuMei, true, true)
			{
				Digits = this.Condition.KikakuKatabanDisplayDigits
			};
			syohinGroup.Items.Add(syohinMei);
			syohinGroup.Items.Add(syohinMei2);
			syohinGroup.Items.Add(kikakuKataban);
			// Places the three product indexes in one length group, in the same order they were
			// added to Items.
			syohinGroup.LengthGroups.Add(new List<Int32>() { SyohinMeiIndex, SyohinMei2Index, KikakuKatabanIndex });
			yield return syohinGroup;
			yield return new BumonDigitsItem(BumonIndex)
			{
				Digits = this.Condition.BumonDisplayDigits,
				Length = this.Condition.BumonWidthDigits,
			};
			yield return new TantosyaDigitsItem(TantosyaIndex)
			{
				Digits = this.Condition.TantosyaDisplayDigits,
				Length = this.Condition.TantosyaWidthDigits,
			};
			yield return new TorihikisakiKubunDigitsItem(TorihikisakiKubunIndex)
			{
				Digits = this.Condition.TorihikisakiKubunDisplayDigits,
				Length = this.Condition.TorihikisakiKubunWidthDigits,
			};
			yield return new SyohinKubunDigitsItem(SyohinKubunIndex)
			{
				Digits = this.Condition.SyohinKubunDisplayDigits,
				Length = this.Condition.SyohinKubunWidthDigits,
			};
			yield return new TekiyoDigitsItem(TekiyoIndex)
			{
				Digits = this.Condition.TekiyoDisplayDigits,
				Length = this.Condition.TekiyoWidthDigits,
			};
			// Reuses the spec item type under its own index with the Key3 condition properties,
			// passing false where the grouped spec item at index 4 passes true.
			yield return new KikakuKatabanDigitsItem(KikakuKataban2Index, this.SysInfo.KikakuMei, true, false)
					   {
						   Digits = this.Condition.Key3KikakuKatabanDisplayDigits,
						   Length = this.Condition.Key3KikakuKatabanWidthDigits,
					   };
			yield return new ChokusosakiDigitsItem(ChokusosakiIndex)
			{
				Digits = this.Condition.ChokusosakiDisplayDigits,
				Length = this.Condition.ChokusosakiWidthDigits,
			};
			yield return new ProjectDigitsItem(ProjectIndex, this.SysInfo.ProjectMei)
			{
				Digits = this.Condition.ProjectDisplayDigits,
				Length = this.Condition.ProjectWidthDigits,
			};
			// Digits is fixed at 0 and only the width comes from the condition.
			yield return new SonotaDigitsItem(SonotaIndex)
			{
				Digits = 0,
				Length = this.Condition.SonotaWidthDigits
			};
		}

		public override void SetSetting(IEnumerable<PelrinixOutputDigitsItemBase> items)
		{
			// ToDictionary throws when two items share an Index, and each lookup below throws if
			// an index is absent, so items must carry every index read here exactly once.
			var itemDic = items.ToDictionary(target => target.Index);
			this.Condition.TorihikisakiDisplayDigits = itemDic[TorihikisakiIndex].Digits;
			this.Condition.TorihikisakiWidthDigits = itemDic[TorihikisakiIndex].Length;
			this.Condition.SyohinMeiDisplayDigits = itemDic[SyohinMeiIndex].Digits;
			// The product name item's Length is the one width stored for the product group; the
			// name-2 and spec lengths are not written back.
			this.Condition.SyohinInfoWidthDigits = itemDic[SyohinMeiIndex].Length;
			this.Condition.SyohinMei2DisplayDigits = itemDic[SyohinMei2Index].Digits;
			this.Condition.KikakuKatabanDisplayDigits = itemDic[KikakuKatabanIndex].Digits;
			this.Condition.BumonDisplayDigits = itemDic[BumonIndex].Digits;
			this.Condition.BumonWidthDigits = itemDic[BumonIndex].Length;
			this.Condition.TantosyaDisplayDigits = itemDic[TantosyaIndex].Digits;
			this.Condition.TantosyaWidthDigits = itemDic[TantosyaIndex].Length;
			this.Condition.TorihikisakiKubunDisplayDigits = itemDic[TorihikisakiKubunIndex].Digits;
			this.Condition.TorihikisakiKubunWidthDigits = itemDic[TorihikisakiKubunIndex].Length;
			this.Condition.SyohinKubunDisplayDigits = itemDic[SyohinKubunIndex].Digits;
			this.Condition.SyohinKubunWidthDigits = itemDic[SyohinKubunIndex].Length;
			this.Condition.TekiyoDisplayDigits = itemDic[TekiyoIndex].Digits;
			this.Condition.TekiyoWidthDigits = itemDic[TekiyoIndex].Length;
			this.Condition.Key3KikakuKatabanDisplayDigits = itemDic[KikakuKataban2Index].Digits;
			this.Condition.Key3KikakuKatabanWidthDigits = itemDic[KikakuKataban2Index].Length;
			this.Condition.ChokusosakiDisplayDigits = itemDic[ChokusosakiIndex].Digits;
			this.Condition.ChokusosakiWidthDigits = itemDic[ChokusosakiIndex].Length;
			this.Condition.ProjectDisplayDigits = itemDic[ProjectIndex].Digits;
			this.Condition.ProjectWidthDigits = itemDic[ProjectIndex].Length;

			// Sonota's Digits is not stored, which matches the fixed 0 set in CreateDigitsItems.
			this.Condition.SonotaWidthDigits = itemDic[SonotaIndex].Length;
		}

		public override IEnumerable<String> CreateInformationMessages()
		{
			// Keeps the base messages in their order and appends the Sonota message last.
			return base.CreateInformationMessages().Concat(new String[] { InformationMessages.Sonota });
		}
	}
}
