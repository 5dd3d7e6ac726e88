/*
 * Connects the H6500 condition to a digits dialog. CreateDigitsItems exposes the customer name's
 * display digits and width as a single item at index 0. SetSetting writes the edited values back
 * into the same condition object.
 */
using System.Collections.Generic;
using System.Linq;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.UIParts.Dialogs;

namespace TORMETO.Pelrinix.Client.Report.H6500
{
    /// <summary>
    /// 債権明細表の出力条件の桁数設定ダイアログのコントローラです。
    /// </summary>
    public class OutputDigitsDialogController : PelrinixSingleSpaceDigitsDialogControllerBase<BEH6500Condition>
    {
        // 桁数の値のインデックス
        private const int TorihikisakiIndex = 0;

        public OutputDigitsDialogController(BEH6500Condition condition, BESysInfo sysInfo) : base(condition, sysInfo)
        {
        }

        /// <summary>
        /// 桁数設定項目を作成して返します。
        /// </summary>
        /// <returns>桁数設定項目</returns>
        public override IEnumerable<IPelrinixOutputDigitsItem> CreateDigitsItems()
        {
            // Digits carries TorihikisakiDisplayDigits and Length carries TorihikisakiWidthDigits,
            // and SetSetting maps them back the same way.
            var dpc = new TorihikisakiDigitsItem(TorihikisakiIndex) { Digits = Condition.TorihikisakiDisplayDigits, Length = Condition.TorihikisakiWidthDigits };

            // Because this method is an iterator, the item is built only when the caller
            // enumerates the result.
            yield return dpc;
        }

        /// <summary>
        /// 桁数項目の設定を反映します。
        /// </summary>
        /// <param name="items">桁数項目</param>
        public override void SetSetting(IEnumerable<PelrinixOutputDigitsItemBase> items)
        {
            // Items are keyed by Index. A duplicate index makes ToDictionary throw, and a missing
            // index 0 makes the lookups below throw KeyNotFoundException.
            var dpcs = items.ToDictionary(target => target.Index);

            Condition.TorihikisakiDisplayDigits = dpcs[TorihikisakiIndex].Digits;
            Condition.TorihikisakiWidthDigits = dpcs[TorihikisakiIndex].Length;
        }
    }
}
