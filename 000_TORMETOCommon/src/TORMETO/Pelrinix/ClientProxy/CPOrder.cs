using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 注文書の印字の設定（注文書を発行するプログラムに共通、プログラムID "Order" の保存条件）のクライアントプロキシです。
    /// </summary>
    public class CPOrder : CPPelrinixBase
    {
        /// <summary>注文書の設定を保存するプログラムID</summary>
        private const string OrderProgramId = "Order";

        /// <summary>
        /// 注文書の設定を読みます。保存がなければ、空の設定を一つ返します。
        /// </summary>
        public override BusinessEntityResult<List<BEAMC>> LoadPelrinixApp(string callerId)
        {
            BusinessEntityResult<List<BEAMC>> result = this.Invoke(callerId, () => new BCPelrinixApp().Load(OrderProgramId));
            if (result.Status == BusinessStatus.Ok && (result.Target == null || result.Target.Count == 0))
            {
                result.Target = new List<BEAMC>() { new BEAMC() { ProgramId = OrderProgramId, ConditionNo = 0 } };
            }
            return result;
        }

        /// <summary>
        /// 注文書の設定を保存します。
        /// </summary>
        public override BusinessResult SavePelrinixApp(string callerId, List<BEAMC> amcList)
        {
            foreach (BEAMC amc in amcList)
            {
                amc.ProgramId = OrderProgramId;
            }
            return this.Invoke(callerId, () => new BCPelrinixApp().Save(OrderProgramId, amcList));
        }
    }
}
