/*
 * License forms numbered 0 to 2, with None as 0, the value of an unset field.
 */
namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 顧客ライセンスの形態です。
    /// </summary>
    public enum CustomerLicenseMode
    {
        None = 0,
        Purchased = 1,
        /// <summary>ライセンス管理サーバーで随時確認する契約（最新の情報に更新できる）</summary>
        Online = 2,
    }
}
