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
        /// <summary>
        /// 集計仕訳を転送済みに変更する
        /// </summary>
        [EnumFieldText("集計仕訳を転送済みに変更する")]
        CalcJournal = 1,
        /// <summary>
        /// 支払伝票を作成する
        /// </summary>
        [EnumFieldText("支払伝票を作成する")]
        PaymentSlip = 2
    }
}
