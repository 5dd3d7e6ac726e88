/*
 * Declares private delegate types inside the Controller partial class, each matching a call that
 * takes a caller ID and returns a wrapped business-entity result.
 */
using System.Collections.Generic;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClTools;
using TORMETO.BaseFramework;
using TORMETO.EDocIntegration;

namespace TORMETO.Acc.Client.Journal.A210 {
    /// <summary>
    /// コントローラークラス[出金／振替伝票（220）]
    /// </summary>
    public partial class Controller: JournalControllerBase<BEInputSlip> {
        #region デリゲート
        private delegate BusinessEntityResult<List<BECommonDataArea>> DataAreaDelegate(string callerId, BECommonDataAreaCondition beCondition);
        /// <summary>
        /// Unlike the other two delegates, this signature takes no condition object, only the
        /// caller ID.
        /// </summary>
        private delegate BusinessEntityResult<BEEDocUploadDataArea> UploadDataAreaDelegate(string callerId);
        private delegate BusinessEntityResult<List<BEEDocUploadSetting>> UploadSettingDelegate(string callerId, BEEDocUploadSettingCondition beCondition);
        #endregion
    }
}
