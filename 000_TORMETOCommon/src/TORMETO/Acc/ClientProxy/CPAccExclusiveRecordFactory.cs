/*
 * Hands out a new CPAccExclusiveRecord on each call, and no instance is cached.
 */
namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// 会計の排他制御のクライアント プロキシを作成します。
    /// </summary>
    public class CPAccExclusiveRecordFactory
    {
        public static CPAccExclusiveRecord Create()
        {
            return new CPAccExclusiveRecord();
        }
    }
}
