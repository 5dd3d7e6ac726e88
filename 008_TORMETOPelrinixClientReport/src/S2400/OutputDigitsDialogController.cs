/*
 * Builds the digit-setting items for the report's output width dialog from the stored condition
 * values, and writes the edited values back to the same condition. CreateDigitsItems yields items
 * lazily in a fixed order, each tagged with an index constant. The name, second-name and
 * Kikaku/Kataban items are nested in one group whose LengthGroups lists their three indices
 * together. SetSetting finds the edited items by the same constants, so the constants tie the two
 * methods together. The Soko item is created and read back only when ZaikoKanri is 評価する.
 */
using System.Collections.Generic;
using System.Linq;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.UIParts.Dialogs;


namespace TORMETO.Pelrinix.Client.Report.S2400
{
    /// <summary>
    /// 帳票出力桁数設定の桁数設定アイテムごとの処理を行います。
    /// </summary>
    public class OutputDigitsDialogController : PelrinixSingleSpaceDigitsDialogControllerBase<BES2400Condition>
    {
        /// <summary>
        /// Each constant is the Index an item is created with and the key SetSetting uses to find
        /// it, so the values must stay unique and identical in both places.
        /// </summary>
        private const int TorihikisakiIndex = 0;

        private const int SyohinGroupIndex = 1;

        private const int SyohinMeiIndex = 2;
        
        private const int SyohinMei2Index = 3;

        private const int KikakuKatabanIndex = 4;

        private const int BumonIndex = 5;

        private const int TantosyaIndex = 6;

        private const int SyohinKubunIndex = 7;

        private const int SokoIndex = 8;

        private const int ProjectIndex = 9;

        private const int SonotaIndex = 10;

        public OutputDigitsDialogController(BES2400Condition condition, BESysInfo sysInfo)
            : base(condition, sysInfo)
        {
        }

        /// <summary>
        /// Because this is an iterator, Condition and SysInfo values are read when enumeration
        /// reaches each item, not when the method is called.
        /// </summary>
        public override IEnumerable<IPelrinixOutputDigitsItem> CreateDigitsItems()
        {
            yield return new TorihikisakiDigitsItem(TorihikisakiIndex)
                        {
                            Digits = Condition.TorihikisakiDisplayDigits,
                            Length = Condition.TorihikisakiWidthDigits
                        };

            // The group itself (index 1) carries no condition values and is never read by
            // SetSetting; only its three children are.
            var syohinGroup = new SyohinDigitsItemGroup(SyohinGroupIndex);
            // Only the name item gets a Length, taken from SyohinInfoWidthDigits, which is the
            // single width stored for the whole product group.
            var syohinMei = new SyohinMeiDigitsItem(SyohinMeiIndex, true, 256)
            {
                Digits = Condition.SyohinMeiDisplayDigits,
                Length = Condition.SyohinInfoWidthDigits
            };

            var syohinMei2 = new SyohinMei2DigitsItem(SyohinMei2Index, SysInfo.SyohinMei2Mei, 36, true)
            {
                Digits = Condition.SyohinMei2DisplayDigits,

            };
            var kikakuKataban = new KikakuKatabanDigitsItem(KikakuKatabanIndex, SysInfo.KikakuMei, true, true)
            {
                Digits = Condition.KikakuKatabanDisplayDigits,
            };
            syohinGroup.Items.Add(syohinMei);
            syohinGroup.Items.Add(syohinMei2);
            syohinGroup.Items.Add(kikakuKataban);
            // Indices 2, 3 and 4 are listed as one length group; on write-back, only the name
            // item's Length is kept, because the condition has no separate width for the second
            // name or Kikaku/Kataban.
            syohinGroup.LengthGroups.Add(new List<int> { SyohinMeiIndex, SyohinMei2Index, KikakuKatabanIndex });
            yield return syohinGroup;

            yield return new BumonDigitsItem(BumonIndex)
            {
                Digits = Condition.BumonDisplayDigits,
                Length = Condition.BumonWidthDigits
            };
            yield return new TantosyaDigitsItem(TantosyaIndex)
            {
                Digits = Condition.TantosyaDisplayDigits,
                Length = Condition.TantosyaWidthDigits
            };
            yield return new SyohinKubunDigitsItem(SyohinKubunIndex)
            {
                Digits = Condition.SyohinKubunDisplayDigits,
                Length = Condition.SyohinKubunWidthDigits
            };
            // When ZaikoKanri is anything else, no Soko item is yielded and enumeration goes
            // straight from index 7 to index 9.
            if(Condition.SysInfo.ZaikoKanri == RevOnOffType.評価する)
            {
                yield return new SokoDigitsItem(SokoIndex)
                {
                    Digits = Condition.SokoDisplayDigits,
                    Length = Condition.SokoWidthDigits
                };
            }
            yield return new ProjectDigitsItem(ProjectIndex, this.SysInfo.ProjectMei)
            {
                Digits = Condition.ProjectDisplayDigits,
                Length = Condition.ProjectWidthDigits
            };
            // Digits is fixed at 0, and SetSetting reads back only this item's Length.
            yield return new SonotaDigitsItem(SonotaIndex)
            {
                Digits = 0,
                Length = Condition.SonotaWidthDigits
            };
        }

        public override void SetSetting(IEnumerable<PelrinixOutputDigitsItemBase> items)
        {
            // ToDictionary throws if two items share an Index, and each lookup below throws
            // KeyNotFoundException if an index is absent. The caller must therefore pass every
            // created item, including the three inside the product group.
            var itemDictionary = items.ToDictionary(target => target.Index);

            Condition.TorihikisakiDisplayDigits = itemDictionary[TorihikisakiIndex].Digits;
            Condition.TorihikisakiWidthDigits = itemDictionary[TorihikisakiIndex].Length;
            Condition.SyohinMeiDisplayDigits = itemDictionary[SyohinMeiIndex].Digits;
            Condition.SyohinInfoWidthDigits = itemDictionary[SyohinMeiIndex].Length;
            Condition.SyohinMei2DisplayDigits = itemDictionary[SyohinMei2Index].Digits;
            Condition.KikakuKatabanDisplayDigits = itemDictionary[KikakuKatabanIndex].Digits;
            Condition.BumonDisplayDigits = itemDictionary[BumonIndex].Digits;
            Condition.BumonWidthDigits = itemDictionary[BumonIndex].Length;
            Condition.TantosyaDisplayDigits = itemDictionary[TantosyaIndex].Digits;
            Condition.TantosyaWidthDigits = itemDictionary[TantosyaIndex].Length;
            Condition.SyohinKubunDisplayDigits = itemDictionary[SyohinKubunIndex].Digits;
            Condition.SyohinKubunWidthDigits = itemDictionary[SyohinKubunIndex].Length;
            // Without this guard, the lookup of index 8 would throw whenever no Soko item was
            // created.
            if(this.SysInfo.ZaikoKanri == RevOnOffType.評価する)
            {
                Condition.SokoDisplayDigits = itemDictionary[SokoIndex].Digits;
                Condition.SokoWidthDigits = itemDictionary[SokoIndex].Length ;
            }
            Condition.ProjectDisplayDigits = itemDictionary[ProjectIndex].Digits;
            Condition.ProjectWidthDigits = itemDictionary[ProjectIndex].Length;
            Condition.SonotaWidthDigits = itemDictionary[SonotaIndex].Length;
        }

        public override IEnumerable<string> CreateInformationMessages()
        {
            // The Sonota message is appended after all base messages.
            return base.CreateInformationMessages().Concat(new[] { InformationMessages.Sonota });
        }
    }
}
