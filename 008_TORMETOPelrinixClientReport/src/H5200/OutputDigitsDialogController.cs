/*
 * Supplies and stores the single digit setting for the H5200 dialog. CreateDigitsItems seeds one
 * item at index 0 from the condition's TorihikisakiDisplayDigits and TorihikisakiWidthDigits, and
 * SetSetting writes the edited values back into the same condition, which
 * H5200LayoutEditor.AdjustItems reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.Controls;


namespace TORMETO.Pelrinix.Client.Report.H5200
{
    public class OutputDigitsDialogController : PelrinixSingleSpaceDigitsDialogControllerBase<BEH5200Condition>
    {
        private const int TorihikisakiIndex = 0;

        /// <summary>“ь·р
        /// </summary>
        /// <param name="condition">HigҢ{нс¶ёніk</param>
        /// <param name="sysInfo">hҐ©€№Ф©ˆqHigҢ{</param>
        public OutputDigitsDialogController(BEH5200Condition condition, BESysInfo sysInfo) :
            base(condition, sysInfo)
        {
        }

        #region ƒCƒ“ƒ^Ғ[ƒtƒFѓCѓXѓЉѓ`

        /// <summary>ѓAѓCѓeѓАѓЉѓXѓgқҘ©€№Ф©
        /// </summary>
        public override IEnumerable<IPelrinixOutputDigitsItem> CreateDigitsItems()
        {
            yield return new TorihikisakiDigitsItem(TorihikisakiIndex)
            {
                Digits = this.Condition.TorihikisakiDisplayDigits,
                Length = this.Condition.TorihikisakiWidthDigits,
            };
        }

        /// <summary>“в †УЩ·р
        /// </summary>
        public override void SetSetting(IEnumerable<PelrinixOutputDigitsItemBase> items)
        {
            // Items are keyed by Index: a duplicate Index makes ToDictionary throw
            // ArgumentException, and a missing index 0 makes the lookup throw KeyNotFoundException
            // before the condition changes.
            Dictionary<int, PelrinixOutputDigitsItemBase> dic = items.ToDictionary(target => target.Index);

            this.Condition.TorihikisakiDisplayDigits = dic[TorihikisakiIndex].Digits;
            this.Condition.TorihikisakiWidthDigits = dic[TorihikisakiIndex].Length;
        }
        #endregion
    }
}
