/*
 * Maps the S4D00 report condition to and from the digit-setting dialog's items. CreateDigitsItems
 * reads display digits and widths from the condition into items tagged with fixed indexes, and
 * nests the three product-name items in a group whose members share one width. SetSetting receives
 * the edited items, finds each one by its index and writes the values back into the same
 * condition. The literal indexes passed to the item constructors must stay equal to the index
 * constants, because SetSetting looks items up by those constants.
 */
using System.Collections.Generic;
using System.Linq;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.UIParts.Dialogs;

namespace TORMETO.Pelrinix.Client.Report.S4D00
{
    /// <summary>
    /// 桁数指定画面のコントローラです。
    /// </summary>
    public class OutputDigitsDialogController : PelrinixSingleSpaceDigitsDialogControllerBase<BES4D00Condition>
    {
        #region インデックス指定子
        /// <summary>
        /// Index keys shared by the items CreateDigitsItems builds and the lookups in SetSetting;
        /// SyohinGroupIndex is never read back, only the group's members are.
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
        #endregion

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="condition">条件指示</param>
        /// <param name="sysInfo">システム情報</param>
        public OutputDigitsDialogController(BES4D00Condition condition, BESysInfo sysInfo) : base(condition, sysInfo)
        {
        }

        /// <summary>
        /// 桁指定項目の作成をします。
        /// </summary>
        /// <returns>桁指定項目</returns>
        public override IEnumerable<IPelrinixOutputDigitsItem> CreateDigitsItems()
        {
            // Because this is an iterator, the items are built from the condition's current values
            // each time the result is enumerated, not when the method is called.
            yield return new TorihikisakiDigitsItem(0) {Digits = this.Condition.TorihikisakiDisplayDigits, Length = this.Condition.TorihikisakiWidthDigits};

            // グループ化をしておきます。
            var syohinGrp = new SyohinDigitsItemGroup(1);
            // Only this member gets a Length from the condition; the LengthGroups entry below ties
            // members 3 and 4 to it, and SetSetting writes back only this member's Length, as
            // SyohinInfoWidthDigits.
            syohinGrp.Items.Add(new SyohinMeiDigitsItem(2, true, 256) { Digits = this.Condition.SyohinMeiDisplayDigits, Length = this.Condition.SyohinInfoWidthDigits });
            syohinGrp.Items.Add(new SyohinMei2DigitsItem(3, this.SysInfo.SyohinMei2Mei, 36, true) { Digits = this.Condition.SyohinMei2DisplayDigits });
            syohinGrp.Items.Add(new KikakuKatabanDigitsItem(4, this.SysInfo.KikakuMei, true, true) { Digits = this.Condition.KikakuKatabanDisplayDigits });
            // 商品に合わせた桁揃えをします。
            syohinGrp.LengthGroups.Add(new List<int>() { 2, 3, 4 });

            // The group goes out as a single item, so the items passed to SetSetting must include
            // members 2, 3 and 4 on their own, or the dictionary lookups for them throw.
            yield return syohinGrp;

            yield return new BumonDigitsItem(5) { Digits = this.Condition.BumonDisplayDigits, Length = this.Condition.BumonWidthDigits };
            yield return new TantosyaDigitsItem(6) { Digits = this.Condition.TantosyaDisplayDigits, Length = this.Condition.TantosyaWidthDigits };
            yield return new TorihikisakiKubunDigitsItem(7) { Digits = this.Condition.TorihikisakiKubunDisplayDigits, Length = this.Condition.TorihikisakiKubunWidthDigits };
            yield return new SyohinKubunDigitsItem(8) {Digits = this.Condition.SyohinKubunDisplayDigits, Length = this.Condition.SyohinKubunWidthDigits};
            yield return new TekiyoDigitsItem(9) {Digits = this.Condition.TekiyoDisplayDigits, Length = this.Condition.TekiyoWidthDigits};

            // Digits is fixed at 0, and SetSetting reads back only this item's Length.
            yield return new SonotaDigitsItem(SonotaIndex) { Digits = 0, Length = this.Condition.SonotaWidthDigits };
        }

        /// <summary>
        /// 条件指示に設定をします。
        /// </summary>
        /// <param name="items">桁指定項目一覧</param>
        public override void SetSetting(IEnumerable<PelrinixOutputDigitsItemBase> items)
        {
            // ToDictionary throws if two items share an Index, and each indexer below throws
            // KeyNotFoundException when an index is missing, so the items must have distinct
            // indexes and include 0 and 2 through 10.
            var itemsDictionary = items.ToDictionary(target => target.Index);

            this.Condition.TorihikisakiDisplayDigits = itemsDictionary[TorihikisakiIndex].Digits;
            this.Condition.TorihikisakiWidthDigits = itemsDictionary[TorihikisakiIndex].Length;
            
            this.Condition.SyohinMeiDisplayDigits = itemsDictionary[SyohinMeiIndex].Digits;
            this.Condition.SyohinInfoWidthDigits = itemsDictionary[SyohinMeiIndex].Length;

            // SyohinMei2 and KikakuKataban store only Digits; their width follows
            // SyohinInfoWidthDigits through the length group.
            this.Condition.SyohinMei2DisplayDigits = itemsDictionary[SyohinMei2Index].Digits;
            this.Condition.KikakuKatabanDisplayDigits = itemsDictionary[KikakuKatabanIndex].Digits;

            this.Condition.BumonDisplayDigits = itemsDictionary[BumonIndex].Digits;
            this.Condition.BumonWidthDigits = itemsDictionary[BumonIndex].Length;

            this.Condition.TantosyaDisplayDigits = itemsDictionary[TantosyaIndex].Digits;
            this.Condition.TantosyaWidthDigits = itemsDictionary[TantosyaIndex].Length;

            this.Condition.TorihikisakiKubunDisplayDigits = itemsDictionary[TorihikisakiKubunIndex].Digits;
            this.Condition.TorihikisakiKubunWidthDigits = itemsDictionary[TorihikisakiKubunIndex].Length;

            this.Condition.SyohinKubunDisplayDigits = itemsDictionary[SyohinKubunIndex].Digits;
            this.Condition.SyohinKubunWidthDigits = itemsDictionary[SyohinKubunIndex].Length;

            this.Condition.TekiyoDisplayDigits = itemsDictionary[TekiyoIndex].Digits;
            this.Condition.TekiyoWidthDigits = itemsDictionary[TekiyoIndex].Length;

            this.Condition.SonotaWidthDigits = itemsDictionary[SonotaIndex].Length;
        }

        /// <summary>
        /// Adds the Sonota message after the messages supplied by the base class.
        /// </summary>
        public override IEnumerable<string> CreateInformationMessages()
        {
            return base.CreateInformationMessages().Concat(new[] { InformationMessages.Sonota });
        }
    }
}
