using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 自社名（帳票に印字する社名）のクライアントプロキシです。
    /// </summary>
    public class CPC1200 : CPPelrinixBase
    {
        /// <summary>帳票ごとの自社名を読みます。</summary>
        public virtual BusinessEntityResult<BESyamei> Find(string callerId, BESyameiCondition condition)
        {
            return this.Invoke(callerId, () => new BCH6200().FindSyamei(condition));
        }
    }
}
