/*
 * Builds and reads back the items of the output-digits dialog for the H4D00 report condition.
 * CreateDigitsItems yields eight top-level items covering indexes 0 to 10, with the three product
 * items nested in one group. Each item is seeded with display digits and widths from the
 * condition, and SetSetting writes the edited values back to the same fields by index. The index
 * constants tie the two methods together, so an item created under one index must be read back
 * under the same one. CreateInformationMessages appends the Sonota message to the base messages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Tools;
using TORMETO.Pelrinix.UIParts.Dialogs;

namespace TORMETO.Pelrinix.Client.Report.H4D00
{
    public class OutputDigitsDialogController : PelrinixSingleSpaceDigitsDialogControllerBase<BEH4D00Condition>
    {
        public OutputDigitsDialogController(BEH4D00Condition condition, BESysInfo sysInfo)
            : base(condition, sysInfo)
        {
        }

        /// <summary>
        /// [0]得意先名
        /// [1]商品情報
        ///  [2]商品名
        ///  [3]商品名２
        ///  [4]規格型番
        /// [5]部門名
        /// [6]担当者名/入力者名
        /// [7]得意先区分名
        /// [8]商品区分名
        /// [9]摘要
        /// [10]その他
        /// </summary>
        /// <returns></returns>
        public override IEnumerable<IPelrinixOutputDigitsItem> CreateDigitsItems()
        {
            yield return new TorihikisakiDigitsItem(TorihikisakiIndex)
            {
                Digits = Condition.TorihikisakiDisplayDigits,
                Length = Condition.TorihikisakiWidthDigits
            };

            // The product group uses index 1 and holds the product name, second product name and
            // Kikaku items at indexes 2 to 4.
            var g = new SyohinDigitsItemGroup(SyohinGroupIndex);

            // Only the product name item carries a Length; the other two group members get display
            // digits alone.
            g.Items.Add(new SyohinMeiDigitsItem(SyohinMeiIndex, isLimitBytes: true, limitBytes: 256)
            {
                Digits = Condition.SyohinMeiDisplayDigits,
                Length = Condition.SyohinInfoWidthDigits
            });

            // The second product name item takes its caption from SysInfo.SyohinMei2Mei. The
            // Kikaku item takes SysInfo.KikakuMei and is created with isEditable set to false.
            g.Items.Add(new SyohinMei2DigitsItem(SyohinMei2Index, SysInfo.SyohinMei2Mei, 36, isLimitBytes: true)
            {
                Digits = Condition.SyohinMei2DisplayDigits
            });

            g.Items.Add(new KikakuKatabanDigitsItem(KikakuKatabanIndex, SysInfo.KikakuMei, isLimitBytes: true, isEditable: false)
            {
                Digits = Condition.KikakuKatabanDisplayDigits
            });


            // Puts indexes 2, 3 and 4 together as one length group of the product group.
            g.LengthGroups.Add(new List<int>() { SyohinMeiIndex, SyohinMei2Index, KikakuKatabanIndex });

            yield return g;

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


            yield return new TorihikisakiKubunDigitsItem(TorihikisakiKubunIndex)
            {
                Digits = Condition.TorihikisakiKubunDisplayDigits,
                Length = Condition.TorihikisakiKubunWidthDigits
            };


            yield return new SyohinKubunDigitsItem(SyohinKubunIndex)
            {
                Digits = Condition.SyohinKubunDisplayDigits,
                Length = Condition.SyohinKubunWidthDigits
            };


            yield return new TekiyoDigitsItem(TekiyoIndex)
            {
                Digits = Condition.TekiyoDisplayDigits,
                Length = Condition.TekiyoWidthDigits
            };


            // Sonota's display digits are fixed at 0, so only its length is offered and saved.
            yield return new SonotaDigitsItem(SonotaIndex)
            {
                Digits = 0,
                Length = Condition.SonotaWidthDigits
            };
        }

        public override void SetSetting(IEnumerable<PelrinixOutputDigitsItemBase> items)
        {
            // Keys the items by Index. ToDictionary throws if two items share an index, and each
            // lookup below throws KeyNotFoundException when an index is absent. So the collection
            // must contain index 0 and indexes 2 to 10; the group index 1 is never read.
            var d = items.ToDictionary(target => target.Index);

            Condition.TorihikisakiDisplayDigits = d[TorihikisakiIndex].Digits;
            Condition.TorihikisakiWidthDigits = d[TorihikisakiIndex].Length;


            Condition.SyohinMeiDisplayDigits = d[SyohinMeiIndex].Digits;
            // SyohinInfoWidthDigits comes from the product name item only, matching the single
            // Length set in CreateDigitsItems; the other two product items give back display
            // digits only.
            Condition.SyohinInfoWidthDigits = d[SyohinMeiIndex].Length;

            Condition.SyohinMei2DisplayDigits = d[SyohinMei2Index].Digits;

            Condition.KikakuKatabanDisplayDigits = d[KikakuKatabanIndex].Digits;


            Condition.BumonDisplayDigits = d[BumonIndex].Digits;
            Condition.BumonWidthDigits = d[BumonIndex].Length;


            Condition.TantosyaDisplayDigits = d[TantosyaIndex].Digits;
            Condition.TantosyaWidthDigits = d[TantosyaIndex].Length;

            Condition.TorihikisakiKubunDisplayDigits = d[TorihikisakiKubunIndex].Digits;
            Condition.TorihikisakiKubunWidthDigits = d[TorihikisakiKubunIndex].Length;


            Condition.SyohinKubunDisplayDigits = d[SyohinKubunIndex].Digits;
            Condition.SyohinKubunWidthDigits = d[SyohinKubunIndex].Length;


            Condition.TekiyoDisplayDigits = d[TekiyoIndex].Digits;
            Condition.TekiyoWidthDigits = d[TekiyoIndex].Length;

            Condition.SonotaWidthDigits = d[SonotaIndex].Length;
        }

        public override IEnumerable<string> CreateInformationMessages()
        {
            return base.CreateInformationMessages().Concat(new[] { InformationMessages.Sonota });
        }

        /// <summary>
        /// Index values follow the order in the CreateDigitsItems summary and must stay unique,
        /// because SetSetting keys the items by them.
        /// </summary>
        private const int TorihikisakiIndex = 0;

        private const int SyohinGroupIndex = 1;

        private const int SyohinMeiIndex = 2;

        private const int SyohinMei2Index = 3;

        private const int KikakuKatabanIndex = 4;

        private const int BumonIndex = 5;

        private const int TantosyaIndex = 6;

        private const int TorihikisakiKubunIndex = 7;

        private const int SyohinKubunIndex = 8;

        private const int TekiyoIndex = 9;

        private const int SonotaIndex = 10;
    }
}
