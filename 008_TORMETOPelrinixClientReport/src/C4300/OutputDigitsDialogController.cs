/*
 * Builds the digit-setting items for the C4300 dialog from a BEC4300Condition and writes the
 * edited values back into it. CreateDigitsItems seeds a customer item and a product group (product
 * name, product name 2, spec/model number) from the condition. SetSetting reads the values back by
 * the same index constants, so the indexes used when creating and saving must stay in step.
 * SetSetting expects the group's child items to arrive as separate entries keyed by their own
 * index.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows.Forms;

using TORMETO.Pelrinix.UIParts.Dialogs;

using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.UIParts;
using TORMETO.Pelrinix.Tools;

namespace TORMETO.Pelrinix.Client.Report.C4300 {
    /// <summary>桁数指定画面クラスです。</summary>
    public class OutputDigitsDialogController : PelrinixSingleSpaceDigitsDialogControllerBase<BEC4300Condition> {

        #region インデックス

        /// <summary>取引先のインデックス</summary>
        private const int TorihikisakiIndex = 0;

        /// <summary>商品名グループのインデックス</summary>
        private const int SyohinGroupIndex = 1;
        /// <summary>品名のインデックス</summary>
        private const int SyohinMeiIndex = 2;
        /// <summary>品名2のインデックス</summary>
        private const int SyohinMei2Index = 3;
        /// <summary>規格型番のインデックス</summary>
        private const int KikakuKatabanIndex = 4;

        #endregion

        /// <summary>コンストラクタです。</summary>
        /// <param name="condition">抽出条件</param>
        /// <param name="sysInfo">システム情報</param>
        public OutputDigitsDialogController(BEC4300Condition condition, BESysInfo sysInfo)
            : base(condition, sysInfo) {
        }

        /// <summary>桁数指定項目の集合を生成します。</summary>
        /// <returns>桁数指定項目の集合</returns>
        public override IEnumerable<IPelrinixOutputDigitsItem> CreateDigitsItems() {

            // The method is an iterator, so each item is built, and the condition values read,
            // only when the caller enumerates it.
            yield return new TorihikisakiDigitsItem(TorihikisakiIndex) {
                Digits = this.Condition.TorihikisakiDisplayDigits,
                Length = this.Condition.TorihikisakiWidthDigits,
            };

            // LengthGroups holds indexes 2, 3 and 4, the three items of this group, as one list.
            // Of these, only the product-name item gets a Length from the condition.
            var group =
                new SyohinDigitsItemGroup(SyohinGroupIndex) {
                    Items = {
                        new SyohinMeiDigitsItem(SyohinMeiIndex, true, 256) {
                            // SetSetting later reads the product-info width back from this same
                            // item (index 2).
                            Digits = this.Condition.SyohinMeiDisplayDigits,
                            Length = this.Condition.SyohinInfoWidthDigits,
                        },
                        new SyohinMei2DigitsItem(SyohinMei2Index, this.SysInfo.SyohinMei2Mei, 36, true) {
                            Digits = this.Condition.SyohinMei2DisplayDigits,
                        },
                        new KikakuKatabanDigitsItem(KikakuKatabanIndex, this.SysInfo.KikakuMei, true, true) {
                            Digits = this.Condition.KikakuKatabanDisplayDigits,
                        },
                    },
                    LengthGroups = {
                        new List<int>() { 2, 3, 4, },
                    },
                };
            // The group itself carries index 1, which SetSetting never reads.
            yield return group;
        }

        /// <summary>抽出条件に設定を保存します。</summary>
        /// <param name="items">桁数指定項目の集合</param>
        public override void SetSetting(IEnumerable<PelrinixOutputDigitsItemBase> items) {

            // ToDictionary throws ArgumentException if two items share an Index. Each lookup below
            // throws KeyNotFoundException if index 0, 2, 3 or 4 is absent.
            var dic =
                items.ToDictionary((target) => {
                    return target.Index;
                });

            // 取引先コードの表示桁数
            base.Condition.TorihikisakiDisplayDigits = dic[TorihikisakiIndex].Digits;
            // 取引先コードの幅
            base.Condition.TorihikisakiWidthDigits = dic[TorihikisakiIndex].Length;

            // 商品情報の表示桁数
            base.Condition.SyohinMeiDisplayDigits = dic[SyohinMeiIndex].Digits;
            // 商品情報の幅
            base.Condition.SyohinInfoWidthDigits = dic[SyohinMeiIndex].Length;

            // 品名2の表示桁数
            base.Condition.SyohinMei2DisplayDigits = dic[SyohinMei2Index].Digits;

            // 規格型番の表示桁数
            base.Condition.KikakuKatabanDisplayDigits = dic[KikakuKatabanIndex].Digits;
        }
    }
}
