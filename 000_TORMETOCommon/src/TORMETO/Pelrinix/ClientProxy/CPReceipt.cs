/*
 * Keeps receipt print settings under the fixed program ID "Receipt". Both LoadPelrinixApp and
 * SavePelrinixApp override the base so that saved conditions are read and written under that ID,
 * whatever the caller. callerId still selects the call context set by Invoke.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 領収書の印字の設定（領収書を発行するプログラムに共通、プログラムID "Receipt" の保存条件）のクライアントプロキシです。
    /// </summary>
    public class CPReceipt : CPPelrinixBase
    {
        /// <summary>領収書の設定を保存するプログラムID</summary>
        private const string ReceiptProgramId = "Receipt";

        /// <summary>
        /// 領収書の設定を読みます。保存がなければ、空の設定を一つ返します。
        /// </summary>
        public override BusinessEntityResult<List<BEAMC>> LoadPelrinixApp(string callerId)
        {
            BusinessEntityResult<List<BEAMC>> result = this.Invoke(callerId, () => new BCPelrinixApp().Load(ReceiptProgramId));
            // Only a successful, empty load is replaced, with one BEAMC carrying ProgramId
            // "Receipt" and ConditionNo 0. An error result is returned untouched.
            if (result.Status == BusinessStatus.Ok && (result.Target == null || result.Target.Count == 0))
            {
                result.Target = new List<BEAMC>() { new BEAMC() { ProgramId = ReceiptProgramId, ConditionNo = 0 } };
            }
            return result;
        }

        /// <summary>
        /// 領収書の設定を保存します。
        /// </summary>
        public override BusinessResult SavePelrinixApp(string callerId, List<BEAMC> amcList)
        {
            return this.Invoke(callerId, () => new BCPelrinixApp().Save(ReceiptProgramId, amcList));
        }
    }
}
