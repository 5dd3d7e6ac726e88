/*
 * Reads the closing-day list for condition.smb_sys through CPPelrinixRef, then narrows that list
 * in memory when the condition asks for a single closing day.
 */
using System.Collections.Generic;
using System.Linq;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 締日のクライアントプロキシです。
    /// </summary>
    public class CPSMB : CPPelrinixBase
    {
        /// <summary>締日を読みます（条件の締日が 0 でなければその締日だけ）。</summary>
        public virtual BusinessEntityResult<List<BESMB>> Find(string callerId, BESMBCondition condition)
        {
            BusinessEntityResult<List<BESMB>> result = new CPPelrinixRef().GetSmbList(callerId, condition.smb_sys);
            // Zero means all: smb_smb 20 keeps only the rows whose smb_smb is 20, and a null
            // Target is returned unchanged.
            if (result.Target != null && condition.smb_smb != 0)
            {
                result.Target = result.Target.Where(s => s.smb_smb == condition.smb_smb).ToList();
            }
            return result;
        }
    }
}
