/*
 * Formats per-tax-rate breakdown lines in two variants. They differ only in whether the base
 * amount shown excludes or includes tax. Both total the tax the same way and start with the rate
 * text from EditZeiSyubetsu.
 */
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClTools
{
    public static partial class KomokuEdit
    {
        /// <summary>税率ごとの内訳の見出し（税抜の額と消費税）</summary>
        public const string ZeiUchiwakeCaption = "［税率別内訳（税抜額・消費税）］";

        /// <summary>税率ごとの内訳の見出し（税込の額とうち消費税）</summary>
        public const string ZeiUchiwakeKomiCaption = "［税率別内訳（税込額・うち消費税）］";

        /// <summary>税率の表示（例「10%」）です。税率がなければ空白です。</summary>
        /// <param name="zeiRitsu">税率（％）</param>
        public static string EditZeiRitsu(decimal zeiRitsu)
        {
            // A zero rate gives four spaces so the column keeps its width. Otherwise 8 gives "
            // 8%", 10 gives " 10%" and 8.5 gives "8.5%".
            return zeiRitsu == 0m ? "    " : (zeiRitsu.ToString("0.##") + "%").PadLeft(4);
        }

        /// <summary>
        /// 税率ごとの内訳の１行（税率、税抜の対象額、消費税）です。内税の売上は消費税を引いて税抜にし、調整額を含めます。
        /// </summary>
        public static string EditZeiUchiwakeText(decimal zeiRitsu, decimal uriage, decimal sotoZei, decimal uchiZei, decimal hosei,
            decimal uchiHosei, TaxKind zeiSyubetsu, string keigenMark)
        {
            // The tax total is outside tax, plus inside tax, plus both adjustments. For example,
            // sotoZei 100, uchiZei 50, hosei 1 and uchiHosei 0 give 151.
            decimal zei = sotoZei + uchiZei + hosei + uchiHosei;
            // Sales already contain the inside tax and its adjustment, so both are taken off to
            // get the net base. For example, uriage 1100, uchiZei 100 and uchiHosei 0 give 1000.
            decimal zeinuki = uriage - uchiZei - uchiHosei;
            return string.Format("{0}対象 {1:#,0}円 消費税 {2:#,0}円", EditZeiSyubetsu(zeiRitsu, zeiSyubetsu, keigenMark), zeinuki, zei);
        }

        /// <summary>
        /// 税率ごとの内訳の１行（税率、税込の対象額、うち消費税）です。外税の売上は消費税を足して税込にし、調整額を含めます。
        /// </summary>
        public static string EditZeiUchiwakeKomiText(decimal zeiRitsu, decimal uriage, decimal sotoZei, decimal uchiZei, decimal hosei,
            decimal uchiHosei, TaxKind zeiSyubetsu, string keigenMark)
        {
            decimal zei = sotoZei + uchiZei + hosei + uchiHosei;
            // Inside tax is already in sales, so only outside tax and its adjustment are added.
            // For example, uriage 1000, sotoZei 100 and hosei 0 give 1100.
            decimal zeikomi = uriage + sotoZei + hosei;
            return string.Format("{0}対象 {1:#,0}円 うち消費税 {2:#,0}円", EditZeiSyubetsu(zeiRitsu, zeiSyubetsu, keigenMark), zeikomi, zei);
        }
    }
}
