/*
 * Provides two lookups keyed by SystemKubun and Shimebi: closing days, which are delegated to
 * CPSMB, and closing-day history from CPPelrinixRef, which is sorted and capped in memory.
 */
using System.Collections.Generic;
using System.Linq;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 索引（締日・締日の履歴）のクライアントプロキシです。
    /// </summary>
    public class CPSakuin : CPPelrinixBase
    {
        /// <summary>締日を読みます（条件の締日が 0 でなければその締日だけ）。</summary>
        public virtual BusinessEntityResult<List<BESMB>> FindSmb(string callerId, BESakuinCondition condition)
        {
            // A Shimebi of 0 becomes smb_smb 0, so CPSMB.Find returns every closing day for the
            // system.
            return new CPSMB().Find(callerId, new BESMBCondition() { smb_sys = condition.SystemKubun, smb_smb = condition.Shimebi });
        }

        /// <summary>締日の履歴を新しい順に読みます（HyojiKensu が 0 でなければその件数まで）。</summary>
        public virtual BusinessEntityResult<List<BESMBR>> FindSmbr(string callerId, BESakuinCondition condition)
        {
            BusinessEntityResult<List<BESMBR>> result = new CPPelrinixRef().GetSmbrList(callerId, condition.SystemKubun, condition.Shimebi);
            if (result.Target != null)
            {
                // Rows are sorted by the integer ToInt gives for smbr_eseiymd, largest first; ties
                // keep the order GetSmbrList returned.
                IEnumerable<BESMBR> list = result.Target.OrderByDescending(r => r.smbr_eseiymd.ToInt());
                // With HyojiKensu 3 and five rows, the three largest are kept; a count of zero or
                // less keeps all of them.
                result.Target = (condition.HyojiKensu > 0 ? list.Take(condition.HyojiKensu) : list).ToList();
            }
            return result;
        }
    }
}
