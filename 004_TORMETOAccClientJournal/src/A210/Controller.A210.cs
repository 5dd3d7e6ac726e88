/*
 * Reads the previous-year area's company data and masters through the journal proxy, keeps them in
 * the Previous* properties, and publishes a JournalMasters built from them as
 * JournalMasters.PreviousMasters. A separate overload wraps one eDOC item in an array and passes
 * it on.
 */
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClientProxy;
using TORMETO.Acc.ClTools;
using TORMETO.BaseFramework;
using TORMETO.EDocIntegration.Models;

namespace TORMETO.Acc.Client.Journal.A210
{
    /// <summary>
    /// 振替伝票入力のコントローラのうち、ファイルが呼ぶのにどのファイルにもなかった部分です。
    /// </summary>
    public partial class Controller
    {
        /// <summary>保存先の設定のない電子証憑 1 件を取り除きます。</summary>
        private void RemoveEDocItemsByUploadSettingIsNull(DocumentItem removeItem)
        {
            this.RemoveEDocItemsByUploadSettingIsNull(new[] { removeItem });
        }

        /// <summary>
        /// 前年データ領域の法人情報とマスタを読み、前期の伝票の表示に使うマスタ（JournalMasters.PreviousMasters）を作ります。
        /// 固定マスタ（取引区分名・付箋）は loadFixMaster のときだけ読み直します。
        /// </summary>
        private BusinessResult LoadPreviousMaster(bool loadFixMaster)
        {
            BusinessEntityResult<BEPreviousAreaMasters> result = CPJournalFactory.Create().GetPreviousMasters(ClientInfo.CallerId);
            if (result.Status == BusinessStatus.Error)
            {
                // On error, every Previous* property, PreviousMasters and PreviousAreaErrorMessage
                // keep their earlier values.
                return result;
            }
            BEPreviousAreaMasters masters = result.Target;
            PreviousXComp = masters.XComp;
            PreviousAreaUsers = masters.AreaUsers;
            PreviousInputUsers = masters.InputUsers;
            // The null check makes the first call load the fixed lists even when loadFixMaster is
            // false.
            if (loadFixMaster || PreviousInTranNameList == null)
            {
                PreviousInTranNameList = masters.InTranNameList;
                PreviousLabelList = masters.LabelList;
            }
            PreviousMgrList = masters.MgrList;
            PreviousBuList = masters.BuList;
            PreviousKmkList = masters.KmkList;
            PreviousHojoList = masters.HojoList;

            JournalMasters previous = new JournalMasters(ClientInfo);
            // The tax class and Rem lists are the current ones, not previous-year lists.
            previous.Initialize(PreviousKmkList, null, PreviousHojoList, PreviousBuList, TaxClassList, RemList, PreviousMgrList, null);
            JournalMasters.PreviousMasters = previous;
            // The message is cleared only on this success path.
            PreviousAreaErrorMessage = string.Empty;
            return result;
        }
    }
}
