using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 送り状の印字の設定（BEInvoiceCondition）のクライアントプロキシです。設定はプログラムをまたいで一つで、
    /// 保存条件の名前 "Invoice" に保存します。
    /// </summary>
    public class CPInvoice : CPPelrinixBase
    {
        /// <summary>送り状の設定の保存条件の名前</summary>
        public const string SettingKey = "Invoice";

        /// <summary>送り状の設定を読みます。保存がなければ、空の保存条件を一つ返します（既定の設定になります）。</summary>
        public override BusinessEntityResult<List<BEAMC>> LoadPelrinixApp(string callerId)
        {
            BusinessEntityResult<List<BEAMC>> result = this.Invoke(callerId, () => new BCPelrinixApp().LoadShared(SettingKey));
            if (result.Status == BusinessStatus.Ok && (result.Target == null || result.Target.Count == 0))
            {
                result.Target = new List<BEAMC>() { new BEAMC() { ProgramId = SettingKey, ConditionNo = 0 } };
            }
            return result;
        }

        /// <summary>送り状の設定を保存します。</summary>
        public override BusinessResult SavePelrinixApp(string callerId, List<BEAMC> amcList)
        {
            return this.Invoke(callerId, () => new BCPelrinixApp().SaveShared(SettingKey, amcList));
        }
    }
}
