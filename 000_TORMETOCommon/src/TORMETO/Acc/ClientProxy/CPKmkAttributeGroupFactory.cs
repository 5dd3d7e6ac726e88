/*
 * Each Create call returns a new CPKmkAttributeGroup, and nothing is cached or shared between
 * them.
 */
namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// [科目属性グループ] のクライアント プロキシを作成します。
    /// </summary>
    public class CPKmkAttributeGroupFactory
    {
        public static CPKmkAttributeGroup Create()
        {
            return new CPKmkAttributeGroup();
        }
    }
}
