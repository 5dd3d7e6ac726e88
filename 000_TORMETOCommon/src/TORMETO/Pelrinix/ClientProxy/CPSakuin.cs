using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 索引（締日と締日の期間の履歴）のクライアントプロキシです。
    /// </summary>
    public class CPSakuin : CPPelrinixBase
    {
        /// <summary>業務と締日が等しい締日を探します。</summary>
        public virtual BusinessEntityResult<List<BESMB>> FindSmb(string callerId, BESakuinCondition condition)
        {
            return this.Invoke(callerId, () => new BCPelrinixMaster().FindSmb(condition.SystemKubun, condition.Shimebi));
        }

        /// <summary>締日の期間の履歴を新しいものから探します。</summary>
        public virtual BusinessEntityResult<List<BESMBR>> FindSmbr(string callerId, BESakuinCondition condition)
        {
            return this.Invoke(callerId, () => new BCPelrinixMaster().FindSmbr(condition));
        }
    }
}
