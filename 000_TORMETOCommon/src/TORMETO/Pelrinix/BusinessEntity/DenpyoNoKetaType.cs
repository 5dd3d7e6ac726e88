/*
 * Defines two digit-count settings: 0 for six-digit and 1 for eight-digit slip numbers. All other
 * members are aliases of one of the two.
 */
namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 伝票番号の桁数（システム管理情報）です。６桁が既定、８桁が拡張です。呼び出し側が使う名前ごとに別名を持ちます。
    /// </summary>
    public enum DenpyoNoKetaType
    {
        /// <summary>６桁（999999 まで）</summary>
        Six = 0,
        /// <summary>
        /// Every name on these four lines equals Six (0), including names that do not mention six,
        /// such as Negative, S or PelrinixSettei.
        /// </summary>
        Keta6 = Six, Normal = Six, Zenkaku = Six, Roku = Six, SixDigits = Six, Ketasu6 = Six, SixKeta = Six,
        Ribit6 = Six, Def6 = Six, ktk6keta = Six, c6Keta = Six, Type6Keta = Six, TYPE6 = Six, SixDegit = Six,
        OnGye6Digit = Six, N6Ketsu = Six, Ketasu6Keta = Six, Ket6 = Six, DenpyoNoKeta6 = Six, PelrinixSettei = Six,
        TY = Six, S = Six, X7 = Six, 桁数6 = Six, Rev4 = Six, Negative = Six, N2BiteSaiban = Six, ZeroOneSanShift = Six,

        /// <summary>８桁（99999999 まで）</summary>
        Eight = 1,
        /// <summary>
        /// These five names equal Eight (1).
        /// </summary>
        Eight8Digits = Eight, Keta8 = Eight, Hachi = Eight, EightKeta = Eight, Long = Eight,
        // S6C00 の名前（別名・別の版の値）：６桁
        TY_6 = Six,
        // H7600 の名前（別名・別の版の値）：６桁、８桁
        _6桁 = Six,
        /// <summary>
        /// _8桁 is the only name in the trailing groups that equals Eight; the rest are Six.
        /// </summary>
        _8桁 = Eight,
        // H6300 の名前（別名・別の版の値）：６桁
        _6ketaType = Six,
        // H5100 の名前（別名・別の版の値）：６桁
        Roku_Keta = Six,
    }
}
