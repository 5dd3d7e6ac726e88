/*
 * Maps the H2500 condition's display and width settings to and from the items of a digits dialog.
 * CreateDigitsItems builds one trading-partner item plus a product group holding product name,
 * product name 2 and spec items, each tagged with an index constant and seeded from the condition.
 * SetSetting receives the edited items, looks each one up by that index and writes the values back
 * into the same condition.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.UIParts.Dialogs;

namespace TORMETO.Pelrinix.Client.Report.H2500
{
    /// <summary>
    /// H2500の桁数設定ダイアログのコントローラ
    /// </summary>
    public class OutputDigitsDialogController : PelrinixDifferSpaceDigitsDialogControllerBase<BEH2500Condition>
    {
        /// <summary>
        /// These indexes tie each dialog item to its condition fields, and they must stay unique
        /// because SetSetting keys a dictionary on them.
        /// </summary>
        private const int TorihikisakiIndex = 0;
        private const int SyohinGroupIndex = 1;
        private const int SyohinMeiIndex = 2;
        private const int SyohinMei2Index = 3;
        private const int KikakuKatabanIndex = 4;

        public OutputDigitsDialogController(BEH2500Condition condition, BESysInfo sysInfo)
            : base(condition, sysInfo)
        {
        }

        /// <summary>
        /// 設定項目を作成します。
        /// </summary>
        public override IEnumerable<IPelrinixOutputDigitsItem> CreateDigitsItems()
        {
            // Because this method is an iterator, the condition values are read when the sequence
            // is enumerated, not when the method is called.
            yield return new TorihikisakiDigitsItem(TorihikisakiIndex) { Digits = this.Condition.TorihikisakiDisplayDigits, Length = this.Condition.TorihikisakiWidthDigits, };
            yield return new SyohinDigitsItemGroup(SyohinGroupIndex)
            {
                Items =
                    {
                        new SyohinMeiDigitsItem(SyohinMeiIndex, true, 40) { Digits = this.Condition.SyohinMeiDisplayDigits, Length = this.Condition.SyohinMeiWidthDigits },
                        new SyohinMei2DigitsItem(SyohinMei2Index, SysInfo.SyohinMei2Mei, 256, false) {Digits = this.Condition.SyohinMei2DisplayDigits},
                        new KikakuKatabanDigitsItem(KikakuKatabanIndex, SysInfo.KikakuMei, false, true) { Digits = this.Condition.KikakuKatabanDisplayDigits }
                    },
            };
        }

        /// <summary>
        /// 設定された値を保存します。
        /// </summary>
        public override void SetSetting(IEnumerable<PelrinixOutputDigitsItemBase> items)
        {
            // ToDictionary throws if two items share an index, and each lookup below throws
            // KeyNotFoundException if index 0, 2, 3 or 4 is missing; the group index 1 is never
            // read.
            var indexDigitsItems = items.ToDictionary(target => target.Index);
            this.Condition.TorihikisakiDisplayDigits = indexDigitsItems[TorihikisakiIndex].Digits;
            this.Condition.TorihikisakiWidthDigits = indexDigitsItems[TorihikisakiIndex].Length;
            this.Condition.SyohinMeiDisplayDigits = indexDigitsItems[SyohinMeiIndex].Digits;
            this.Condition.SyohinMeiWidthDigits = indexDigitsItems[SyohinMeiIndex].Length;
            // Only the trading-partner and product-name items store a Length, matching the items
            // that were created with one; the remaining two save Digits only.
            this.Condition.SyohinMei2DisplayDigits = indexDigitsItems[SyohinMei2Index].Digits;
            this.Condition.KikakuKatabanDisplayDigits = indexDigitsItems[KikakuKatabanIndex].Digits;
        }
    }
}
