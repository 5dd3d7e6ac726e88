/*
 * Create builds a new CPDealInitialSetting every time it is called, with no caching or sharing.
 */
namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// CPDealInitialSetting のクライアント プロキシを作成します。
    /// </summary>
    public class CPDealInitialSettingFactory
    {
        public static CPDealInitialSetting Create()
        {
            return new CPDealInitialSetting();
        }
    }
}
