/*
 * Lets a digits dialog edit the trading-partner digit settings of an S6500 condition and writes
 * the results back into it. CreateDigitsItems loads one item at index 0 from
 * TorihikisakiDisplayDigits and TorihikisakiWidthDigits. SetSetting finds the returned item with
 * that same index and copies its Digits and Length back into those two properties. The dialog must
 * therefore return an item whose Index is 0.
 */
using System.Collections.Generic;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.Pelrinix.BusinessEntity;
using System.Linq;

namespace TORMETO.Pelrinix.Client.Report.S6500
{
    /// <summary>
    /// S6500用の表示桁数の設定を行います。
    /// </summary>
    public class OutputDigitsDialogController : PelrinixSingleSpaceDigitsDialogControllerBase<BES6500Condition>
    {
        /// <summary>
        /// CreateDigitsItems tags its item with this index and SetSetting looks it up again by the
        /// same value, so both must use this constant.
        /// </summary>
        private const int TorihikisakiIndex = 0;

        /// <summary>
        /// 初期化を行います。
        /// </summary>
        /// <param name="condition">画面表示条件。</param>
        /// <param name="sysInfo">システム情報。</param>
        public OutputDigitsDialogController(BES6500Condition condition, BESysInfo sysInfo)
            : base(condition, sysInfo)
        { }

        public override IEnumerable<IPelrinixOutputDigitsItem> CreateDigitsItems()
        {
            yield return new TorihikisakiDigitsItem(TorihikisakiIndex)
            {
                Digits = this.Condition.TorihikisakiDisplayDigits,
                Length = this.Condition.TorihikisakiWidthDigits
            };
        }

        public override void SetSetting(IEnumerable<PelrinixOutputDigitsItemBase> items)
        {
            // ToDictionary throws if two items share an Index. If no item has index 0, the lookups
            // below throw KeyNotFoundException.
            var map = items.ToDictionary(target => target.Index);

            this.Condition.TorihikisakiDisplayDigits = map[TorihikisakiIndex].Digits;
            this.Condition.TorihikisakiWidthDigits = map[TorihikisakiIndex].Length;
        }
    }
}
