/*
 * Reads the paper titles for one program id, forwarding the id and lock flag to a new BCPaperTitle
 * inside CPInProcess.Call. SyncCache and the Begin/End pairs are in CPPaperTitle.Async.cs.
 */
using System.Collections.Generic;
using TORMETO.Acc.BusinessComponent;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// [帳票タイトル] のビジネス コンポーネントをプロセス内で呼び出します。
    /// </summary>
    public partial class CPPaperTitle
    {
        /// <summary>処理の帳票タイトルを取得します。</summary>
        public virtual BusinessEntityResult<List<BEPaperTitle>> Get(string callerId, string programId, bool withUpdlock)
        {
            return CPInProcess.Call(callerId, () => new BCPaperTitle().Get(programId, withUpdlock));
        }
    }
}
