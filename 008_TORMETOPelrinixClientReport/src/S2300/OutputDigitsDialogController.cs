/*
 * Builds the output-digits dialog items from a BES2300Condition and copies the edited values back
 * into it. CreateDigitsItems lazily yields the item list, and SetSetting, called when OK is
 * pressed, writes the edited values back. The index constants tie each created item to the
 * condition fields it updates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.UIParts.Dialogs;
namespace TORMETO.Pelrinix.Client.Report.S2300
{
    public class OutputDigitsDialogController : PelrinixDifferSpaceDigitsDialogControllerBase<BES2300Condition>
    {
        /// <summary>
        /// Indexes run 0 to 4, each one more than the last, and must stay unique because SetSetting
        /// looks items up by Index.
        /// </summary>
        private const int TorihikisakiIndex = 0;

        private const int SyohinGroupIndex = TorihikisakiIndex + 1;

        private const int SyohinMeiIndex = SyohinGroupIndex + 1;

        private const int SyohinMei2Index = SyohinMeiIndex + 1;

        private const int KikakuKatabanIndex = SyohinMei2Index + 1;

        #region "コンストラクター"
        /// <summary>
        /// コンストラクター
        /// </summary>
        public OutputDigitsDialogController(BES2300Condition condition, BESysInfo sysInfo)
            : base(condition, sysInfo)
        {
        }
        #endregion

        #region オーバーライド メソッド
        #region public

        /// <summary>
        /// 入力設定から桁数設定項目を生成する
        /// </summary>
        public override IEnumerable<IPelrinixOutputDigitsItem> CreateDigitsItems()
        {
            yield return new TorihikisakiDigitsItem(TorihikisakiIndex)
            {
                Digits = this.Condition.TorihikisakiDisplayDigits,
                Length = this.Condition.TorihikisakiWidthDigits,
            };

            // The three name and spec items sit inside this group's Items, not at the top level of
            // the sequence.
            yield return new SyohinDigitsItemGroup(SyohinGroupIndex)
            {
                Items =
                {
                    new SyohinMeiDigitsItem(SyohinMeiIndex, true, 40)
                    {
                        Digits = this.Condition.SyohinMeiDisplayDigits,
                        Length = this.Condition.SyohinMeiWidthDigits
                    },
                    new SyohinMei2DigitsItem(SyohinMei2Index, this.SysInfo.SyohinMei2Mei, 256, false)
                    {
                        Digits = this.Condition.SyohinMei2DisplayDigits
                    },
                    new KikakuKatabanDigitsItem(KikakuKatabanIndex, this.SysInfo.KikakuMei, false, true)
                    {
                        Digits = this.Condition.KikakuKatabanDisplayDigits
                    }
                }
            };
        }
        /// <summary>
        /// OK押下時の入力設定への反映
        /// </summary>
        /// <param name="items"></param>
        public override void SetSetting(IEnumerable<PelrinixOutputDigitsItemBase> items)
        {
            // ToDictionary throws on a duplicate Index, and each lookup below throws
            // KeyNotFoundException if its index is absent, so items must contain indexes 0, 2, 3
            // and 4; the group's index 1 is never read.
            var dict = items.ToDictionary(target => target.Index);

            this.Condition.TorihikisakiDisplayDigits = dict[TorihikisakiIndex].Digits;
            // Only Torihikisaki and SyohinMei write Length back, matching the only two items
            // created with Length set.
            this.Condition.TorihikisakiWidthDigits = dict[TorihikisakiIndex].Length;

            this.Condition.SyohinMeiDisplayDigits = dict[SyohinMeiIndex].Digits;
            this.Condition.SyohinMeiWidthDigits = dict[SyohinMeiIndex].Length;

            this.Condition.SyohinMei2DisplayDigits = dict[SyohinMei2Index].Digits;


            this.Condition.KikakuKatabanDisplayDigits = dict[KikakuKatabanIndex].Digits;
        }
        #endregion
        #endregion
    }
}
