/*
 * Builds the entries of an output-digits dialog from a BEH7600Condition and writes the edited
 * values back into that condition. CreateDigitsItems yields two top-level items: a Torihikisaki
 * item and a group that holds the SyohinMei, SyohinMei2 and KikakuKataban items, each seeded from
 * the condition. SetSetting takes the edited items, finds each one by its Index and copies Digits,
 * plus Length where the item was given one, back into the condition. The Index constants are the
 * only link between the two methods, so both sides must use the same values.
 */
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.UIParts.Dialogs;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORMETO.Pelrinix.Client.Report.H7600
{
    public class OutputDigitsDialogController : PelrinixSingleSpaceDigitsDialogControllerBase<BEH7600Condition>
    {
        /// <summary>
        /// SetSetting finds items by these Index values, so each must be unique: ToDictionary there
        /// throws on a duplicate Index.
        /// </summary>
        private const int TorihikisakiIndex = 0;
        private const int SyohinGroupIndex = 1;
        private const int SyohinMeiIndex = 2;
        private const int SyohinMei2Index = 3;
        private const int KikakuKatabanIndex = 4;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public OutputDigitsDialogController(BEH7600Condition condition, BESysInfo sysInfo)
            : base(condition, sysInfo)
        {
        }

        /// <summary>
        /// ディジット指定生成
        /// </summary>
        public override IEnumerable<IPelrinixOutputDigitsItem> CreateDigitsItems()
        {
            // This item is seeded with both Digits and Length, and SetSetting reads both back from
            // index 0.
            var torihikisakiItem = new TorihikisakiDigitsItem(TorihikisakiIndex)
            {
                Digits = this.Condition.TorihikisakiDisplayDigits,
                Length = this.Condition.TorihikisakiWidthDigits,
            };
            yield return torihikisakiItem;

            // The group at index 1 holds no value of its own, and SetSetting never reads index 1.
            var syohinGroupItem = new SyohinDigitsItemGroup(SyohinGroupIndex);

            // In the group, only SyohinMei is given a Length, which matches the one width value
            // SetSetting writes back for the group.
            var syohinMeiItem = new SyohinMeiDigitsItem(SyohinMeiIndex, true, 40)
            {
                Digits = this.Condition.SyohinMeiDisplayDigits,
                Length = this.Condition.SyohinMeiWidthDigits,
            };

            // Only Digits is seeded here and on the next item, so only Digits is copied back for
            // indexes 3 and 4.
            var syohinMei2Item = new SyohinMei2DigitsItem(SyohinMei2Index, this.SysInfo.SyohinMei2Mei, 256, false)
            {
                Digits = this.Condition.SyohinMei2DisplayDigits,
            };

            var kikakuKatabanItem = new KikakuKatabanDigitsItem(KikakuKatabanIndex, this.SysInfo.KikakuMei, false, true)
            {
                Digits = this.Condition.KikakuKatabanDisplayDigits,
            };

            syohinGroupItem.Items.Add(syohinMeiItem);
            syohinGroupItem.Items.Add(syohinMei2Item);
            syohinGroupItem.Items.Add(kikakuKatabanItem);
            // Only index 2 is listed, so SyohinMei2 and KikakuKataban belong to no length group.
            syohinGroupItem.LengthGroups.Add(
                new List<int>()
                {
                    SyohinMeiIndex //商品名の長さが桁数と連動するグループに設定。
                }
            );

            yield return syohinGroupItem;
        }

        /// <summary>
        /// ディジット指定反映
        /// </summary>
        public override void SetSetting(IEnumerable<PelrinixOutputDigitsItemBase> items)
        {
            // The items must include the inner group members under indexes 0, 2, 3 and 4. A
            // missing index makes a lookup below throw KeyNotFoundException.
            var itemDic = items.ToDictionary(target => target.Index);

            this.Condition.TorihikisakiDisplayDigits = itemDic[TorihikisakiIndex].Digits;
            this.Condition.TorihikisakiWidthDigits = itemDic[TorihikisakiIndex].Length;

            this.Condition.SyohinMeiDisplayDigits = itemDic[SyohinMeiIndex].Digits;
            this.Condition.SyohinMeiWidthDigits = itemDic[SyohinMeiIndex].Length;

            this.Condition.SyohinMei2DisplayDigits = itemDic[SyohinMei2Index].Digits;

            this.Condition.KikakuKatabanDisplayDigits = itemDic[KikakuKatabanIndex].Digits;
        }
    }
}
