namespace TORMETO.Pelrinix.ClTools
{
    public static partial class KomokuEdit
    {
        /// <summary>税率ごとの内訳の見出し（税抜の額と消費税）</summary>
        public const string ZeiUchiwakeCaption = "【税率別内訳】 税抜額・消費税";

        /// <summary>税率ごとの内訳の見出し（税込の額と内消費税）</summary>
        public const string ZeiUchiwakeKomiCaption = "【税率別内訳】 税込額・内消費税";

        /// <summary>
        /// 税率ごとの内訳の行（税抜の額と消費税）。gokeigaku は内税を含む額、hasu1・hasu2 は税の端数の調整額です。
        /// </summary>
        public static string EditZeiUchiwakeText(decimal zeiRitsu, decimal gokeigaku, decimal sotoZei, decimal uchiZei,
            decimal hasu1, decimal hasu2, TORMETO.Pelrinix.BusinessEntity.TaxKind zeiSyubetsu, string keigenMark)
        {
            decimal zei = sotoZei + uchiZei + hasu1 + hasu2;
            return ZeiritsuText(zeiRitsu, zeiSyubetsu, keigenMark) + " 税抜 " + ClTool.GetDisplayString(gokeigaku - uchiZei, 0, NumericEditType.Kingaku, false, false).Trim()
                + " 消費税 " + ClTool.GetDisplayString(zei, 0, NumericEditType.Kingaku, false, false).Trim();
        }

        /// <summary>
        /// 税率ごとの内訳の行（税込の額と内消費税）。gokeigaku は内税を含む額、hasu1・hasu2 は税の端数の調整額です。
        /// </summary>
        public static string EditZeiUchiwakeKomiText(decimal zeiRitsu, decimal gokeigaku, decimal sotoZei, decimal uchiZei,
            decimal hasu1, decimal hasu2, TORMETO.Pelrinix.BusinessEntity.TaxKind zeiSyubetsu, string keigenMark)
        {
            decimal zei = sotoZei + uchiZei + hasu1 + hasu2;
            return ZeiritsuText(zeiRitsu, zeiSyubetsu, keigenMark) + " 税込 " + ClTool.GetDisplayString(gokeigaku + sotoZei + hasu1 + hasu2, 0, NumericEditType.Kingaku, false, false).Trim()
                + " 内消費税 " + ClTool.GetDisplayString(zei, 0, NumericEditType.Kingaku, false, false).Trim();
        }

        /// <summary>「10%対象」（軽減税率なら印を付けます。0% は非課税）</summary>
        private static string ZeiritsuText(decimal zeiRitsu, TORMETO.Pelrinix.BusinessEntity.TaxKind zeiSyubetsu, string keigenMark)
        {
            if (zeiRitsu == 0m)
            {
                return "非課税";
            }
            return zeiRitsu.ToString("0.#") + "%"
                + (zeiSyubetsu == TORMETO.Pelrinix.BusinessEntity.TaxKind.Keigen ? keigenMark : string.Empty) + "対象";
        }
    }
}
