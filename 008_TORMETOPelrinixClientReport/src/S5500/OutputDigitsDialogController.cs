/*
 * Maps the single customer-digits setting of a BES5500Condition to and from the output-digits
 * dialog. CreateDigitsItems reads the condition's display digits and width digits into one item at
 * index 0. SetSetting writes the edited values back by looking up that index.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.UIParts.Dialogs;

namespace TORMETO.Pelrinix.Client.Report.S5500
{
    /// <summary>
    /// 出力桁数ダイアログの疎通クラスです。
    /// </summary>
    /// <remarks>
    /// 出力桁数ダイアログの疎通クラスです。
    /// </remarks>
    public class OutputDigitsDialogController : PelrinixSingleSpaceDigitsDialogControllerBase<BES5500Condition>
    {
        /// <summary>
        /// This index ties the one item that CreateDigitsItems yields to the row that SetSetting
        /// reads back, so both methods must use the same value.
        /// </summary>
        private const int TorihikisakiIndex = 0;
        /// ----------------------------------------------------------------
        /// <summary>
        ///     出力桁数ダイアログの疎通クラスのインスタンスを
        ///     初期化します。</summary>
        /// ----------------------------------------------------------------
        public OutputDigitsDialogController(BES5500Condition condition, BESysInfo sysInfo) : base(condition, sysInfo) { }

        /// <summary>
        /// This is an iterator, so Condition is read when the caller enumerates the result, not
        /// when the method is called. It yields exactly one item.
        /// </summary>
        public override IEnumerable<IPelrinixOutputDigitsItem> CreateDigitsItems()
        {
            {
                var target = new TorihikisakiDigitsItem(TorihikisakiIndex);
                target.Digits = Condition.TorihikisakiDisplayDigits;
                target.Length = Condition.TorihikisakiWidthDigits;
                yield return target;
            }
        }

        public override void SetSetting(IEnumerable<PelrinixOutputDigitsItemBase> items)
        {
            // ToDictionary throws if two items share an Index, and the lookups below throw
            // KeyNotFoundException if no item has index 0.
            var rows = items.ToDictionary(
                target => target.Index);
            Condition.TorihikisakiDisplayDigits = rows[TorihikisakiIndex].Digits;
            Condition.TorihikisakiWidthDigits = rows[TorihikisakiIndex].Length;
        }
    }
}
