/*
 * Three collection methods, 0 to 2, each with alias spellings; default(PaymentMethod) is Syukin.
 */
namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 回収方法（得意先の代金の受け取り方）です。
    /// </summary>
    public enum PaymentMethod
    {
        /// <summary>集金</summary>
        Syukin = 0,
        /// <summary>
        /// 手渡, Teiwataseishikyu and Fun all equal Syukin (0).
        /// </summary>
        手渡 = Syukin, Teiwataseishikyu = Syukin,
        // H5200 の名前（別名）：回収方法の集金
        Fun = Syukin,
        /// <summary>郵送</summary>
        Yuusou = 1,
        Yu = Yuusou, Yubin = Yuusou, 郵送 = Yuusou,
        /// <summary>他（振込など）</summary>
        Ta = 2,
        Sonota = Ta, 他 = Ta,
    }
}
