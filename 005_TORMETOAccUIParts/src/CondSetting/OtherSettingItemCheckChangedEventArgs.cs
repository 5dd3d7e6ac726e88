/*
 * Event data carrying an item's checked state and its item type.
 */
using System;

namespace TORMETO.Acc.UIParts.CondSetting {
    public class OtherSettingItemCheckChangedEventArgs : EventArgs {
        /// <summary>
        /// Internal setters mean only this assembly fills in these values.
        /// </summary>
        public bool Checked { get; internal set; }
        public OtherSettingItemType Item { get; internal set; }
    }
}
