using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 社名登録のクライアントプロキシです。
    /// </summary>
    public class CPC1200 : CPPelrinixBase
    {
        /// <summary>
        /// 帳票の種類の社名を読みます。
        /// </summary>
        public virtual BusinessEntityResult<BESyamei> Find(string callerId, BESyameiCondition condition)
        {
            BESyameiCondition target = (BESyameiCondition)condition.Clone();
            return this.Invoke(callerId, () => new BCH6200().FindSyamei(target));
        }
    }
}
