/*
 * Picks supplier (0) or payee (1) as the totalling key; Shire and Shiharai are the same two values
 * under shorter names.
 */
namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 仕入先を仕入先・支払先のどちらで集計するか（条件画面のラジオボタンの並び順）です。
    /// </summary>
    public enum InShireFlg
    {
        /// <summary>仕入先で集計</summary>
        Shiresaki = 0,

        /// <summary>支払先で集計</summary>
        Shiharaisaki = 1,

        // S4D00 の名前（別名・別の版の値）
        Shire = Shiresaki,
        Shiharai = Shiharaisaki,
    }
}
