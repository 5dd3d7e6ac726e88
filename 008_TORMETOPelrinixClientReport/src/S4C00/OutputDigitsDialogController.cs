/*
 * Moves the report condition's display-digit and width settings into dialog items and back again.
 * CreateDigitsItems builds one item per setting from Condition and SysInfo, tagging each with a
 * fixed index. SetSetting reads the edited items back by those same indices into the matching
 * Condition properties. The index constants are the only link between the two methods, so an item
 * added to one needs a matching entry in the other. The three Syohin items are yielded inside one
 * group but are read back one by one through their own indices.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.UIParts.Dialogs;

namespace TORMETO.Pelrinix.Client.Report.S4C00
{
    public class OutputDigitsDialogController : PelrinixSingleSpaceDigitsDialogControllerBase<BES4C00Condition>
    {
        // Index
        private const int TorihikisakiIndex = 0;
        /// <summary>
        /// The group itself carries index 1, which SetSetting never reads; only the indices of its
        /// member items are looked up.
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
        private const int ProjectIndex = 11;
        private const int SonotaIndex = 12;

        public OutputDigitsDialogController(BES4C00Condition condition, BESysInfo sysInfo)
            : base(condition, sysInfo)
        {
        }

        /// <summary>
        /// As an iterator, this reads Condition and SysInfo only while the sequence is being
        /// enumerated, so any change made to them before enumeration shows up in the items.
        /// </summary>
        public override IEnumerable<IPelrinixOutputDigitsItem> CreateDigitsItems()
        {
            // 取引先
            yield return new TorihikisakiDigitsItem(TorihikisakiIndex)
            {
                Digits = this.Condition.TorihikisakiDisplayDigits,
                Length = this.Condition.TorihikisakiWidthDigits
            };

            // 商品
            var syohinItem = new SyohinDigitsItemGroup(SyohinGroupIndex);

            var syohinMei = new SyohinMeiDigitsItem(SyohinMeiIndex, true, 256)
            {
                Digits = this.Condition.SyohinMeiDisplayDigits,
                Length = this.Condition.SyohinInfoWidthDigits
            };

            var syohinMei2 = new SyohinMei2DigitsItem(SyohinMei2Index, this.SysInfo.SyohinMei2Mei, 36, true)
            {
                Digits = this.Condition.SyohinMei2DisplayDigits
            };

            var kikakuKataban = new KikakuKatabanDigitsItem(KikakuKatabanIndex, this.SysInfo.KikakuMei, true, true)
            {
                Digits = this.Condition.KikakuKatabanDisplayDigits
            };

            syohinItem.Items.Add(syohinMei);
            syohinItem.Items.Add(syohinMei2);
            syohinItem.Items.Add(kikakuKataban);
            // The three members share one length group, and only SyohinMei is given a Length.
            // SetSetting stores that length as SyohinInfoWidthDigits, and the other two members
            // write back Digits only.
            syohinItem.LengthGroups.Add(new List<Int32> { SyohinMeiIndex, SyohinMei2Index, KikakuKatabanIndex });

            yield return syohinItem;

            // 部門
            yield return new BumonDigitsItem(BumonIndex)
            {
                Digits = this.Condition.BumonDisplayDigits,
                Length = this.Condition.BumonWidthDigits
            };

            // 担当者
            yield return new TantosyaDigitsItem(TantosyaIndex)
            {
                Digits = this.Condition.TantosyaDisplayDigits,
                Length = this.Condition.TantosyaWidthDigits
            };

            // 取引先区分
            yield return new TorihikisakiKubunDigitsItem(TorihikisakiKubunIndex)
            {
                Digits = this.Condition.TorihikisakiKubunDisplayDigits,
                Length = this.Condition.TorihikisakiKubunWidthDigits
            };

            // 商品区分
            yield return new SyohinKubunDigitsItem(SyohinKubunIndex)
            {
                Digits = this.Condition.SyohinKubunDisplayDigits,
                Length = this.Condition.SyohinKubunWidthDigits
            };

            // 摘要
            yield return new TekiyoDigitsItem(TekiyoIndex)
            {
                Digits = this.Condition.TekiyoDisplayDigits,
                Length = this.Condition.TekiyoWidthDigits
            };
            // This is a second KikakuKataban item with its own index, its own Key3 condition
            // properties and its own Length, unlike the grouped one. Its last constructor flag is
            // false, where the grouped item passes true.
            var L_KikakuKatablannn2 = new KikakuKatabanDigitsItem(KikakuKataban2Index, this.SysInfo.KikakuMei, true, false)
            {
                Digits = this.Condition.Key3KikakuKatabanDisplayDigits,
                Length = this.Condition.Key3KikakuKatabanWidthDigits
            };

            yield return L_KikakuKatablannn2;

            var L_ProjectItem = new ProjectDigitsItem(ProjectIndex, this.SysInfo.ProjectMei)
            {
                Digits = this.Condition.ProjectDisplayDigits,
                Length = this.Condition.ProjectWidthDigits
            };

            yield return L_ProjectItem;


            // Sonota always shows 0 digits; only its width can be edited, and SetSetting saves
            // only that width.
            var L_SonotaItem = new SonotaDigitsItem(SonotaIndex)
            {
                Digits = 0,//固定で0
                Length = this.Condition.SonotaWidthDigits
            };
            yield return L_SonotaItem;
        }

        /// <summary>
        /// Items must hold index 0 and every index from 2 to 12, or the dictionary lookup throws
        /// KeyNotFoundException, and a duplicate Index makes ToDictionary throw ArgumentException.
        /// For example, an item with Index 2, Digits 20 and Length 40 sets SyohinMeiDisplayDigits
        /// to 20 and SyohinInfoWidthDigits to 40.
        /// </summary>
        public override void SetSetting(IEnumerable<PelrinixOutputDigitsItemBase> items)
        {
            var list = items.ToDictionary<PelrinixOutputDigitsItemBase, int>(target => target.Index);

            // 取引先
            this.Condition.TorihikisakiDisplayDigits = list[TorihikisakiIndex].Digits;
            this.Condition.TorihikisakiWidthDigits = list[TorihikisakiIndex].Length;

            // 品名
            this.Condition.SyohinMeiDisplayDigits = list[SyohinMeiIndex].Digits;
            this.Condition.SyohinInfoWidthDigits = list[SyohinMeiIndex].Length;

            // 品名2
            this.Condition.SyohinMei2DisplayDigits = list[SyohinMei2Index].Digits;
            // 規格型番
            this.Condition.KikakuKatabanDisplayDigits = list[KikakuKatabanIndex].Digits;
            // 部門
            this.Condition.BumonDisplayDigits = list[BumonIndex].Digits;
            this.Condition.BumonWidthDigits = list[BumonIndex].Length;
            // 担当者
            this.Condition.TantosyaDisplayDigits = list[TantosyaIndex].Digits;
            this.Condition.TantosyaWidthDigits = list[TantosyaIndex].Length;

            // 取引先区分
            this.Condition.TorihikisakiKubunDisplayDigits = list[TorihikisakiKubunIndex].Digits;
            this.Condition.TorihikisakiKubunWidthDigits = list[TorihikisakiKubunIndex].Length;


            // 商品区分
            this.Condition.SyohinKubunDisplayDigits = list[SyohinKubunIndex].Digits;
            this.Condition.SyohinKubunWidthDigits = list[SyohinKubunIndex].Length;

            // 摘要
            this.Condition.TekiyoDisplayDigits = list[TekiyoIndex].Digits;
            this.Condition.TekiyoWidthDigits = list[TekiyoIndex].Length;

            // These values come from the second KikakuKataban item, not from the grouped one at
            // KikakuKatabanIndex.
            this.Condition.Key3KikakuKatabanDisplayDigits = list[KikakuKataban2Index].Digits;
            this.Condition.Key3KikakuKatabanWidthDigits = list[KikakuKataban2Index].Length;

            this.Condition.ProjectDisplayDigits = list[ProjectIndex].Digits;
            this.Condition.ProjectWidthDigits = list[ProjectIndex].Length;

            this.Condition.SonotaWidthDigits = list[SonotaIndex].Length;
        }

        /// <summary>
        /// Keeps the base messages in their order and adds the Sonota message at the end.
        /// </summary>
        public override IEnumerable<string> CreateInformationMessages()
        {
            return base.CreateInformationMessages().Concat(new string[]
            {
                InformationMessages.Sonota
            });
        }

    }
}
