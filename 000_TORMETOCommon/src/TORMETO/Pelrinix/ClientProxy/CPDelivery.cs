using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 納品書の印字の設定（納品書を発行するプログラムに共通、プログラムID "Delivery" の保存条件）のクライアントプロキシ
    /// </summary>
    public class CPDelivery : CPPelrinixBase
    {
        /// <summary>納品書の設定を保存するプログラムID</summary>
        private const string DeliveryProgramId = "Delivery";

        /// <summary>
        /// 納品書の設定を読みます。保存がなければ、空の設定を一つ返します。
        /// </summary>
        public override BusinessEntityResult<List<BEAMC>> LoadPelrinixApp(string callerId)
        {
            BusinessEntityResult<List<BEAMC>> result = this.Invoke(callerId, () => new BCPelrinixApp().Load(DeliveryProgramId));
            if (result.Status == BusinessStatus.Ok && (result.Target == null || result.Target.Count == 0))
            {
                result.Target = new List<BEAMC>() { new BEAMC() { ProgramId = DeliveryProgramId, ConditionNo = 0 } };
            }
            return result;
        }

        /// <summary>
        /// 納品書の設定を保存します。
        /// </summary>
        public override BusinessResult SavePelrinixApp(string callerId, List<BEAMC> amcList)
        {
            return this.Invoke(callerId, () => new BCPelrinixApp().Save(DeliveryProgramId, amcList));
        }
    }
}
