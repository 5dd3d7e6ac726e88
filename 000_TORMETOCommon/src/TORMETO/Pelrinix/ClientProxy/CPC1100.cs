using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 便利帳票の設定（C1100、プログラムID "C1100" の保存条件）のクライアントプロキシ
    /// </summary>
    public class CPC1100 : CPPelrinixBase
    {
        /// <summary>便利帳票の設定を保存するプログラムID</summary>
        private const string ConveniProgramId = "C1100";

        /// <summary>
        /// 便利帳票の設定を読みます。保存がないか読めなければ、空の設定です。
        /// </summary>
        public virtual BusinessEntityResult<BEConveniCondition> Get(string callerId)
        {
            BusinessEntityResult<List<BEAMC>> loaded = this.Invoke(callerId, () => new BCPelrinixApp().Load(ConveniProgramId));
            BusinessEntityResult<BEConveniCondition> result = new BusinessEntityResult<BEConveniCondition>() { Status = loaded.Status, Target = new BEConveniCondition() };
            if (loaded.Status == BusinessStatus.Error)
            {
                result.ErrorCode = loaded.ErrorCode;
                result.ErrorMessage = loaded.ErrorMessage;
                return result;
            }
            BEAMC amc = loaded.Target == null ? null : loaded.Target.Find(a => a.ConditionNo == 0);
            if (amc != null)
            {
                result.Target = amc.ReadData<BEConveniCondition>();
            }
            return result;
        }
    }
}
