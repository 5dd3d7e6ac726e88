/*
 * Lookups that input slip details need: a read-only BEComp, records by id, children of a Kmk or
 * Cyu, the common Bu of a Mgr, and a tax class existence test.
 */
using System.Collections.Generic;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 記文詳細に必要なマスタ類の参照コレクションインターフェース
    /// </summary>
    public interface IInputSlipRefMasterContainer
    {
        BEComp Comp
        {
            get;
        }

        BEMgr GetMgr(int id);  
        BEBu GetBu(int id);
        BEKmk GetKmk(int id);
        BEHojoSimple GetHojo(int id);        
        IEnumerable<BEHojoSimple> FindChildHojo(int kmkId);
        IEnumerable<BEHojoSimple> FindChildSho(int cyuId);
        BETaxClass GetTaxClass(int id);
        BEBu GetCommonBu(int mgrId);
        bool ContaintsTaxClass(int id);
    }
}
