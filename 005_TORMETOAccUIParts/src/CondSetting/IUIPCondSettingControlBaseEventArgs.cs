using System;

using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework.Bank;
using TORMETO.Acc.UIParts.Dialogs;

namespace TORMETO.Acc.UIParts.CondSetting {
    /// <summary>
    /// 選択された科目が変わったときのイベント引数
    /// </summary>
    public class SelectedKmkChangedEventArgs : EventArgs {
        /// <summary>現在選択されている科目</summary>
        public BEKmk SelectedKmk { get; internal set; }
    }

    /// <summary>
    /// 選択された補助科目が変わったときのイベント引数
    /// </summary>
    public class SelectedHojoChangedEventArgs : EventArgs {
        /// <summary>現在選択されている補助科目</summary>
        public BEHojo SelectedHojo { get; internal set; }
        /// <summary>現在選択されている補助科目マスタシンプル版</summary>
        public BEHojoSimple SelectedHojoSimple { get; internal set; }
    }

    /// <summary>
    /// 選択された部門が変わったときのイベント引数
    /// </summary>
    public class SelectedBuChangedEventArgs : EventArgs {
        /// <summary>現在選択されている部門</summary>
        public BEBuEx SelectedBuEx { get; internal set; }
    }

    /// <summary>
    /// 選択された税区分が変わったときのイベント引数
    /// </summary>
    public class SelectedTaxClassChangedEventArgs : EventArgs {
        /// <summary>現在選択されている税区分</summary>
        public BETaxClass SelectedTaxClass { get; internal set; }
    }

    /// <summary>
    /// 選択された金融機関口座が変わったときのイベント引数
    /// </summary>
    public class SelectedBankAccountChangedEventArgs : EventArgs {
        /// <summary>現在選択されている金融機関口座</summary>
        public BEBankAccount SelectedBankAccount { get; internal set; }
    }

    /// <summary>
    /// 摘要が変更されたときのイベント引数
    /// </summary>
    public class RemTextChangedEventArgs : EventArgs {
        /// <summary>入力中の摘要</summary>
        public String RemText { get; internal set; }
    }

    /// <summary>
    /// 選択された外貨が変わったときのイベント引数
    /// </summary>
    public class SelectedForeignCurrencyChangedEventArgs : EventArgs {
        /// <summary>現在選択されている外貨</summary>
        public BEForeignCurrency SelectedForeignCurrency { get; internal set; }
    }

    /// <summary>
    /// 選択された資金化項目が変わったときのイベント引数
    /// </summary>
    public class SelectedCashFlowItemChangedEventArgs : EventArgs {
        /// <summary>現在選択されている資金化項目</summary>
        public BECashFlowItem SelectedCashFlowItem { get; internal set; }
    }

    /// <summary>
    /// 選択されたファイナンス項目が変わったときのイベント引数
    /// </summary>
    public class SelectedFinancingItemChangedEventArgs : EventArgs {
        /// <summary>現在選択されているファイナンス項目</summary>
        public BEFinancingItem SelectedFinancingItem { get; internal set; }
    }
}
