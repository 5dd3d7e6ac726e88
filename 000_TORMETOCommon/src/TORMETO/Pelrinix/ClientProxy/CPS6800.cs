/*
 * Both methods clone the record request condition and run a new BCS6800 on the clone through the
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
    /// 発生記録請求一覧表のクライアントプロキシです。
    /// </summary>
    public class CPS6800 : CPPelrinixBase
    {
        /// <summary>
        /// 発生記録請求一覧表の行を計算します（isOutput が true なら印刷用の行）。条件はビジネスコンポーネントに複製して渡します。
        /// </summary>
        public virtual BusinessEntityResult<List<BES6800>> CalculateOutput(string callerId, BES6800Condition condition, bool isOutput)
        {
            // Clone is taken before Invoke, so a null condition throws here.
            BES6800Condition target = condition.Clone();
            return this.Invoke(callerId, () => new BCS6800().CalculateOutput(target, isOutput));
        }

        /// <summary>
        /// 会社口座の発生記録請求データにする記録請求を読みます。
        /// </summary>
        public virtual BusinessEntityResult<List<BES6800>> ReadOutput(string callerId, BES6800Condition condition, BEBankAccountInformation bankAccountInfo)
        {
            // bankAccountInfo is not cloned, so the component gets the caller's object.
            BES6800Condition target = condition.Clone();
            return this.Invoke(callerId, () => new BCS6800().ReadOutput(target, bankAccountInfo));
        }
    }
}
