/*
 * Moves the print-digit and column-width settings of a BEH2600Condition into dialog items and back
 * again. CreateDigitsItems reads Condition and SysInfo and builds one item per setting, with the
 * three product-name entries nested under one group item. SetSetting takes the edited items,
 * matches them by their Index constants, and writes digits and widths back into the same Condition
 * instance. The index constants are the only link between the two methods, so each one must stay
 * unique and mean the same entry on both sides.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.UIParts.Dialogs;

namespace TORMETO.Pelrinix.Client.Report.H2600 {
    /// <summary>
    /// チェックリスト印刷表示桁数
    /// </summary>
    public class OutputDigitsDialogController : PelrinixSingleSpaceDigitsDialogControllerBase<BEH2600Condition> {
        /// <summary>取引先コードの表示桁のインデックス値</summary>
        private const int TorihikisakiIndex = 0;

        /// <summary>商品群コードの表示桁のインデックス値</summary>
        private const int SyohinGroupIndex = 1;

        /// <summary>商品名の表示桁のインデックス値</summary>
        private const int SyohinMeiIndex = 2;

        /// <summary>商品名２の表示桁のインデックス値</summary>
        private const int SyohinMei2Index = 3;

        /// <summary>規格型番の表示桁のインデックス値</summary>
        private const int KikakuKatabanIndex = 4;

        /// <summary>部門表示設定コントロールのインデックス値</summary>
        private const int BumonIndex = 5;

        /// <summary>担当者表示設定コントロールのインデックス値</summary>
        private const int TantosyaIndex = 6;

        /// <summary>取引先区分表示設定コントロールのインデックス値</summary>
        private const int TorihikisakiKubunIndex = 7;

        /// <summary>商品区分表示設定コントロールのインデックス値</summary>
        private const int SyohinKubunIndex = 8;

        /// <summary>摘要の表示桁のインデックス値</summary>
        private const int YokenIndex = 9;

        /// <summary>ProjectNoの表示桁のインデックス値</summary>
        private const int ProjectIndex = 10;

        /// <summary>その他の表示桁のインデックス値</summary>
        private const int SonotaIndex = 11;

        public OutputDigitsDialogController(BEH2600Condition condition, BESysInfo sysInfo) : base(condition, sysInfo) {
        }

        /// <summary>
        /// This is an iterator, so items are built lazily and each enumeration creates fresh items
        /// from Condition's values at that moment. The order is index 0, then the group at 1, then
        /// 5 through 11.
        /// </summary>
        public override IEnumerable<IPelrinixOutputDigitsItem> CreateDigitsItems() {

            // 取引先表示桁
            var torihikisakiItem = new TorihikisakiDigitsItem(TorihikisakiIndex) {
                Digits = Condition.TorihikisakiDisplayDigits,
                Length = Condition.TorihikisakiWidthDigits
            };
            yield return torihikisakiItem;

            // 商品群表示桁
            var syohinGroupItem = new SyohinDigitsItemGroup(SyohinGroupIndex) {
                Items = {
                    new SyohinMeiDigitsItem(SyohinMeiIndex, isLimitBytes: true, limitBytes: 256) { // PCAdata.INF_SyohinGroup.szSyohinMei  60 → 256
                        Digits = Condition.SyohinMeiDisplayDigits,
                        Length = Condition.SyohinInfoWidthDigits
                    },
                    new SyohinMei2DigitsItem(SyohinMei2Index, meiPCAdataLength: SysInfo.SyohinMei2Mei, dbMaxLength: 36) { // PCAdata.MST_Syohin.szSyohinMei2  36
                        Digits = Condition.SyohinMei2DisplayDigits
                    },
                    new KikakuKatabanDigitsItem(KikakuKatabanIndex, meiPCAdataLength: SysInfo.KikakuMei, isLimitBytes: true) {
                        Digits = Condition.KikakuKatabanDisplayDigits
                    }
                }
            };
            // Ties indices 2, 3 and 4 into one length group. Only the product-name item at index 2
            // gets a Length, taken from SyohinInfoWidthDigits, and SetSetting saves that shared
            // width back from index 2 alone.
            syohinGroupItem.LengthGroups.Add(new List<int> { SyohinMeiIndex, SyohinMei2Index, KikakuKatabanIndex });
            yield return syohinGroupItem;

            // 部門表示桁
            var bumonItem = new BumonDigitsItem(BumonIndex) {
                Digits = Condition.BumonDisplayDigits,
                Length = Condition.BumonWidthDigits
            };
            yield return bumonItem;

            // 担当者表示桁
            var tantosyaItem = new TantosyaDigitsItem(TantosyaIndex) {
                Digits = Condition.TantosyaDisplayDigits,
                Length = Condition.TantosyaWidthDigits
            };
            yield return tantosyaItem;

            // 取引先区分表示桁
            var torihikisakiKubunItem = new TorihikisakiKubunDigitsItem(TorihikisakiKubunIndex) {
                Digits = Condition.TorihikisakiKubunDisplayDigits,
                Length = Condition.TorihikisakiKubunWidthDigits
            };
            yield return torihikisakiKubunItem;

            // 商品区分表示桁
            var syohinKubunItem = new SyohinKubunDigitsItem(SyohinKubunIndex) {
                Digits = Condition.SyohinKubunDisplayDigits,
                Length = Condition.SyohinKubunWidthDigits
            };
            yield return syohinKubunItem;

            // 摘要表示桁
            var yokenItem = new YokenDigitsItem(YokenIndex) {
                Digits = Condition.YokenDisplayDigits,
                Length = Condition.YokenWidthDigits
            };
            yield return yokenItem;

            // Project表示桁
            var projectItem = new ProjectDigitsItem(ProjectIndex, SysInfo.ProjectMei) {
                Digits = Condition.ProjectDisplayDigits,
                Length = Condition.ProjectWidthDigits
            };
            yield return projectItem;

            // その他表示桁
            var sonotaItem = new SonotaDigitsItem(SonotaIndex) {
                Digits = 0,
                Length = Condition.SonotaWidthDigits
            };
            // The "other" item always starts with zero digits, and SetSetting stores only its
            // Length, so any digits value it carries is never saved.
            yield return sonotaItem;
        }

        public override void SetSetting(IEnumerable<PelrinixOutputDigitsItemBase> items) {
            // ToDictionary throws if two items share an Index, and each lookup below throws
            // KeyNotFoundException if an index is missing. The items passed in must therefore
            // include the nested product items 2, 3 and 4 under their own indices, while the
            // group's index 1 is never read.
            var dic = items.ToDictionary(target => target.Index);
            Condition.TorihikisakiDisplayDigits = dic[TorihikisakiIndex].Digits;
            Condition.SyohinMeiDisplayDigits = dic[SyohinMeiIndex].Digits;
            Condition.SyohinMei2DisplayDigits = dic[SyohinMei2Index].Digits;
            Condition.KikakuKatabanDisplayDigits = dic[KikakuKatabanIndex].Digits;
            Condition.BumonDisplayDigits = dic[BumonIndex].Digits;
            Condition.TantosyaDisplayDigits = dic[TantosyaIndex].Digits;
            Condition.TorihikisakiKubunDisplayDigits = dic[TorihikisakiKubunIndex].Digits;
            Condition.SyohinKubunDisplayDigits = dic[SyohinKubunIndex].Digits;
            Condition.YokenDisplayDigits = dic[YokenIndex].Digits;
            Condition.ProjectDisplayDigits = dic[ProjectIndex].Digits;

            // Widths are saved for nine entries. Index 2's width stands for the whole product
            // group, 3 and 4 have no width field, and 11 gets its width here even though its
            // digits are not stored.
            Condition.TorihikisakiWidthDigits = dic[TorihikisakiIndex].Length;
            Condition.SyohinInfoWidthDigits = dic[SyohinMeiIndex].Length;
            Condition.BumonWidthDigits = dic[BumonIndex].Length;
            Condition.TantosyaWidthDigits = dic[TantosyaIndex].Length;
            Condition.TorihikisakiKubunWidthDigits = dic[TorihikisakiKubunIndex].Length;
            Condition.SyohinKubunWidthDigits = dic[SyohinKubunIndex].Length;
            Condition.YokenWidthDigits = dic[YokenIndex].Length;
            Condition.ProjectWidthDigits = dic[ProjectIndex].Length;
            Condition.SonotaWidthDigits = dic[SonotaIndex].Length;
        }

        public override IEnumerable<string> CreateInformationMessages() {
            // Appends the notice for the "other" column after the messages the base class returns,
            // keeping their order.
            return base.CreateInformationMessages().Concat(new[] { InformationMessages.Sonota });
        }
    }
}
