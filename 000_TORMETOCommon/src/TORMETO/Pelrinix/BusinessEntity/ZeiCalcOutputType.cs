/*
 * How a row's consumption tax is output: 0 none, 1 outside tax, 2 inside tax, 3 both, 4
 * tax-exempt, 5 breakdown, 6 tax amount only. The report-specific aliases each equal 0, 1, 2, 3 or
 * 5. Nothing aliases 4 or 6.
 */
namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 行の消費税の出し方（出さない・外税・内税・両方）です。帳票ごとに呼び名が違うものは別名です。
    /// </summary>
    public enum ZeiCalcOutputType
    {
        /// <summary>消費税を出さない</summary>
        None = 0,
        Nashi = None, eNone = None, Nonprint = None, UchiZeiNaiNoToru = None, Empty = None,

        /// <summary>外税（税抜の金額に消費税を別に出す。明細で計算）</summary>
        Sotozei = 1,
        Out = Sotozei, SotozeiPrint = Sotozei, GokeiSotoOnly = Sotozei, ShohizeiCalculateOnMeisai = Sotozei, Settomei = Sotozei,

        /// <summary>内税（税込の金額の内の消費税を出す。伝票で計算）</summary>
        Uchizei = 2,
        In = Uchizei, UchizeiPrint = Uchizei, UchiZeiOnly = Uchizei, eUchi = Uchizei, UchiZeigaku = Uchizei, SotoZeiTakasyo = Uchizei,
        ShohizeiCalculateOnDenpyo = Uchizei, Settoden = Uchizei, Dentou = Uchizei, UchiZeiGoukei = Uchizei,

        /// <summary>外税と内税の両方</summary>
        Gokei = 3,
        /// <summary>
        /// All names on these two lines equal 3, so a check against Gokei also matches them.
        /// </summary>
        Both = Gokei, AllPrint = Gokei, eUchiAndSoto = Gokei, UchizeiPrintOutSum = Gokei, KingakuNashi = Gokei, SotoZeiNoToru = Gokei,
        Setto = Gokei, InZeikomiInZei = Gokei,

        /// <summary>非課税</summary>
        Hikazei = 4,

        /// <summary>消費税の内訳（消費税額・単位区分１）</summary>
        SyohiZei = 5,
        SyohiZeiuchiwake = SyohiZei, SyohiZeiTaniKubun1 = SyohiZei,

        /// <summary>消費税額だけ</summary>
        Shouhizeigaku = 6,
    }
}
