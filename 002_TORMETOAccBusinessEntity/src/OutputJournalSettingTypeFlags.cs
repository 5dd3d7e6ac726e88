using TORMETO.BaseFramework;
using System;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 仕訳処理区分
    /// </summary>
    [Flags]
    public enum OutputJournalSettingTypeFlags
    {
        /// <summary>指定なし(どちらも選ばない)</summary>
        NonJournalSetting = 0,
        /// <summary>
        /// 集計仕訳を転送済みに変更する
        /// </summary>
        [EnumFieldText("集計仕訳を転送済みに変更する")]
        CalcJournal = 1,
        /// <summary>
        /// 支払伝票を作成する
        /// </summary>
        [EnumFieldText("支払伝票を作成する")]
        PaymentSlip = 2,
        /// <summary>CalcJournal の別名</summary>
        CumulativeJournalTransfer = CalcJournal,
        /// <summary>PaymentSlip の別名</summary>
        MakeDebtSlip = PaymentSlip
    }
}
