namespace TORMETO.BaseFramework
{
    public static partial class StringTool
    {
        /// <summary>金額を 3 桁ごとにカンマで区切った文字にします（例: -1234567 → "-1,234,567"）。</summary>
        public static string FromMoney(decimal money)
        {
            return money.ToString("#,##0.##########");
        }
    }
}
