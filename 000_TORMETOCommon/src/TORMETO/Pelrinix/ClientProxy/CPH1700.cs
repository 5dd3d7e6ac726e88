/*
 * CPH1700 reads the margin groups of a form type through BCH1700.FindYoshiGroup, handing it the
 * object returned by Clone inside a lambda that runs under the base class Invoke.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 帳票設定マスター（余白グループ）のクライアントプロキシ
    /// </summary>
    public class CPH1700 : CPPelrinixBase
    {
        /// <summary>
        /// 条件の種類の余白グループを読みます。
        /// </summary>
        public virtual BusinessEntityResult<List<BEMasterYoshiGroup>> Find(string callerId, BEMasterYoshiGroupCondition condition)
        {
            // Clone's result is cast to BEMasterYoshiGroupCondition; if Clone returns any other
            // type, the cast throws InvalidCastException before Invoke is reached.
            BEMasterYoshiGroupCondition target = (BEMasterYoshiGroupCondition)condition.Clone();
            return this.Invoke(callerId, () => new BCH1700().FindYoshiGroup(target));
        }
    }
}
