namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 顧客ライセンスの形態です。
    /// </summary>
    public enum CustomerLicenseMode
    {
        None = 0,
        Purchased = 1,
    }
}
