namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// [科目属性] のクライアント プロキシを作成します。
    /// </summary>
    public class CPKmkAttributeFactory
    {
        public static CPKmkAttribute Create()
        {
            return new CPKmkAttribute();
        }
    }
}
