/*
 * Reads system management information by calling Get on a new BCPelrinixSysInfo inside the
 * inherited Invoke with the caller ID; it takes no condition.
 */
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// システム管理情報のクライアントプロキシです。
    /// </summary>
    public class CPSysInfo : CPPelrinixBase
    {
        /// <summary>
        /// システム管理情報を読みます。
        /// </summary>
        public virtual BusinessEntityResult<BESysInfo> Get(string callerId)
        {
            return this.Invoke(callerId, () => new BCPelrinixSysInfo().Get());
        }
    }
}
