/*
 * Chooses the product reference screen mode: 0 for all products, 1 for products with stock. All
 * the other names equal 0 and open the plain product mode. Only Zaiko selects 1.
 */
namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 商品の参照画面の種類です。
    /// 呼び出し側は一つの値をいくつかの名前で呼びます（別名は同じ値です）。
    /// </summary>
    public enum SakuinMasterTypeSms
    {
        /// <summary>商品</summary>
        Syohin = 0,
        Ipo = Syohin,
        SYOHIN = Syohin,
        Syouhin = Syohin,
        Shohin = Syohin,
        ShohinJohoMaster = Syohin,
        SyohinBeforeAfter2 = Syohin,
        SmsForSms = Syohin,
        TokuisakiHinban = Syohin,
        ZMST57_SAKUIN = Syohin,
        SyohinMaster = Syohin,
        bq_syohin = Syohin,
        KYOTSU = Syohin,
        ExceptA8ServiceSupporter = Syohin,
        Furikomi = Syohin,
        Yoyaku = Syohin,
        SMS_SHIZAI = Syohin,
        KyuyoMeisaiKoumokuMaster = Syohin,
        SyohinSakuin = Syohin,
        /// <summary>在庫のある商品</summary>
        Zaiko = 1,
    }
}
