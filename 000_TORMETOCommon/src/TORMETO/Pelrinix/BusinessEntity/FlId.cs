/*
 * Defines radio-button positions: -1 for unset, 0 for the first button and 1 for the second.
 */
namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 帳票の２択の区分（科目：買掛金／未払金、仕入／仕入以外、仕入先／部門）。値は画面のラジオボタンの位置です。
    /// 呼び出し側が使う名前ごとに別名を持ちます。
    /// </summary>
    public enum FlId
    {
        /// <summary>未設定</summary>
        Empty = -1,

        /// <summary>１つ目（位置 0）</summary>
        IdZero = 0,
        /// <summary>
        /// All names up to IdOne equal 0, so Kaikake and Shire compare equal even though they
        /// belong to different forms.
        /// </summary>
        _0 = IdZero,
        _0可視 = IdZero,
        Kaikake = IdZero,
        KAIKAKE = IdZero,
        KaikakeZan = IdZero,
        Shire = IdZero,
        SHIRE = IdZero,
        Shiresaki = IdZero,

        /// <summary>２つ目（位置 1）</summary>
        IdOne = 1,
        /// <summary>
        /// These names equal 1, so Uriage and Bumon share that value with Miharai.
        /// </summary>
        _1 = IdOne,
        _1可視 = IdOne,
        Miharai = IdOne,
        MikakeZan = IdOne,
        ShireIgai = IdOne,
        Uriage = IdOne,
        Bumon = IdOne,
    }
}
