/*
 * Builds the digit-setting items for the output digits dialog from the current SF300 output
 * condition, and writes the values the user edits back into that condition. CreateDigitsItems
 * yields a single group holding three items. Each item's Index comes from the constants below, and
 * SetSetting later finds the edited items by those same indices, so both methods must keep using
 * the same constants.
 */
namespace TORMETO.Pelrinix.Client.Report.SF300
{
    #region Using 句

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using TORMETO.Pelrinix.BusinessEntity;
    using TORMETO.Pelrinix.UIParts.Dialogs;

    #endregion

    /// <summary>
    /// 集計ﾏｽﾀ別表数字出力定義ダイアログコントローラ
    /// </summary>
    public class OutputDigitsDialogController :
        PelrinixSingleSpaceDigitsDialogControllerBase<BESF300Condition>
    {
        /// <summary>
        /// These indices are shared by CreateDigitsItems and SetSetting, and each must be unique
        /// because SetSetting builds a dictionary keyed by Index.
        /// </summary>
        private const int SyohinGroupIndex = 0;
        private const int SyohinMeiIndex = 1;
        private const int SyohinMei2Index = 2;
        private const int KikakuKatabanIndex = 3;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="condition">出力条件</param>
        /// <param name="sysInfo">システム情報</param>
        public OutputDigitsDialogController(BESF300Condition condition, BESysInfo sysInfo)
            : base(condition, sysInfo)
        {
        }

        /// <summary>
        /// ディジット項目群を作成します。
        /// </summary>
        /// <returns>ディジット項目群</returns>
        public override IEnumerable<IPelrinixOutputDigitsItem> CreateDigitsItems()
        {
            var syohinGroup = new SyohinDigitsItemGroup(SyohinGroupIndex);

            // Only this item carries a Length, taken from SyohinInfoWidthDigits, and SetSetting
            // reads that Length back into the same field.
            var syohinMeiItem = new SyohinMeiDigitsItem(SyohinMeiIndex, true, 256)
            {
                Digits = Condition.SyohinMeiDisplayDigits,
                Length = Condition.SyohinInfoWidthDigits
            };

            var syohinMei2Item = new SyohinMei2DigitsItem(
                SyohinMei2Index, SysInfo.SyohinMei2Mei, 36, true)
            {
                Digits = Condition.SyohinMei2DisplayDigits
            };

            var kikakuKatabanItem = new KikakuKatabanDigitsItem(
                KikakuKatabanIndex, SysInfo.KikakuMei, true, true)
            {
                Digits = Condition.KikakuKatabanDisplayDigits
            };

            syohinGroup.Items.Add(syohinMeiItem);
            syohinGroup.Items.Add(syohinMei2Item);
            syohinGroup.Items.Add(kikakuKatabanItem);
            // Registers all three item indices together as one length group inside the product
            // group.
            syohinGroup.LengthGroups.Add(new List<int> {
                SyohinMeiIndex, SyohinMei2Index, KikakuKatabanIndex });

            yield return syohinGroup;
        }

        /// <summary>
        /// ディジット指定値を取得した出力項目群によって更新します。
        /// </summary>
        /// <param name="items">出力項目群</param>
        public override void SetSetting(IEnumerable<PelrinixOutputDigitsItemBase> items)
        {
            // ToDictionary throws if two items share an Index, and the indexer lookups below throw
            // KeyNotFoundException if any of the three indices is missing from items.
            Dictionary<int, PelrinixOutputDigitsItemBase> targetItems =
                items.ToDictionary(target => target.Index);

            Condition.SyohinMeiDisplayDigits = targetItems[SyohinMeiIndex].Digits;
            Condition.SyohinInfoWidthDigits = targetItems[SyohinMeiIndex].Length;
            Condition.SyohinMei2DisplayDigits = targetItems[SyohinMei2Index].Digits;
            Condition.KikakuKatabanDisplayDigits = targetItems[KikakuKatabanIndex].Digits;
        }
    }
}
