/*
 * Reads and saves the last printed slip number through BCC1100, running each call through the base
 * Invoke.
 */
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 伝票の発行番号の管理（C1100、最終印刷伝票No）のクライアントプロキシです。
    /// </summary>
    public class CPC1100 : CPPelrinixBase
    {
        /// <summary>最終印刷伝票No を読みます。</summary>
        public virtual BusinessEntityResult<BEC1100> Get(string callerId)
        {
            return this.Invoke(callerId, () => new BCC1100().Get());
        }

        /// <summary>最終印刷伝票No を保存します。</summary>
        public virtual BusinessResult Update(string callerId, BEC1100 c1100)
        {
            // Passes a clone, so the business component works on its own copy and the caller's
            // object is not handed on.
            BEC1100 target = (BEC1100)c1100.Clone();
            return this.Invoke(callerId, () => new BCC1100().Update(target));
        }
    }
}
