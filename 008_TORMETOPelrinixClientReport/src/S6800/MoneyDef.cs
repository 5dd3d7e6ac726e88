/*
 * Holds the amount limits for the S6800 output: TransferMoneyMax caps each row amount at 10
 * integer digits and TransferMoneyTotalMax caps the total at 12; ExecuteOutput compares both with
 * greater-than.
 */
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using System;

namespace TORMETO.Pelrinix.Client.Report.S6800
{
    /// <summary>
    /// 共通金額定義
    /// </summary>
    internal static class MoneyDef
    {
        public const int MoneyLength = 10;//RAW明細データ部0710-請求金額
        public const int MoneyLength_TransferData = 10;//発生記録請求データレコード方1
        public static readonly Decimal TransferMoneyMax = 9999999999.00m;//請求書作成の締め 金額10桁 9999999999.00
        public static readonly Decimal TransferMoneyMin = 1m;//請求書取込の締め 金額に1以上
        public static readonly Decimal TransferMoneyTotalMax = 999999999999.00m;//請求書作成の締め 合計金額12桁 999999999999.00
    }
}
