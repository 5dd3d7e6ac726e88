/*
 * Both methods clone the transfer condition and run a new BCS6700 on the clone through the
 * inherited Invoke with the caller id. CalculateOutput forwards isOutput unchanged, and ReadOutput
 * forwards the company bank account information as given.
 */
using System.Collections.Generic;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 振込一覧表・振込依頼書のクライアントプロキシです。
    /// </summary>
    public class CPS6700 : CPPelrinixBase
    {
        /// <summary>
        /// 振込一覧表の行を計算します（isOutput が true なら印刷用の行）。条件はビジネスコンポーネントに複製して渡します。
        /// </summary>
        public virtual BusinessEntityResult<List<BES6700>> CalculateOutput(string callerId, BES6700Condition condition, bool isOutput)
        {
            // Clone is taken before Invoke, so a null condition throws here.
            BES6700Condition target = condition.Clone();
            return this.Invoke(callerId, () => new BCS6700().CalculateOutput(target, isOutput));
        }

        /// <summary>
        /// 会社口座の振込データにする振込を読みます。
        /// </summary>
        public virtual BusinessEntityResult<List<BES6700>> ReadOutput(string callerId, BES6700Condition condition, BEBankAccountInformation bankAccountInfo)
        {
            // bankAccountInfo is not cloned, so the component gets the caller's object.
            BES6700Condition target = condition.Clone();
            return this.Invoke(callerId, () => new BCS6700().ReadOutput(target, bankAccountInfo));
        }
    }
}
