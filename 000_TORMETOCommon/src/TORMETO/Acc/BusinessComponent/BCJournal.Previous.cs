/*
 * Reads from the previous year's data area named in the current company record. OpenPreviousArea
 * first reads that name in the current area, then opens a new session on the named area. The
 * data-access calls that follow in GetPreviousMasters and FindPreviousNeighbor therefore read the
 * previous area. Each public method returns early with the error already set when the area cannot
 * be opened.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.DataAccess;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DataAccess;

namespace TORMETO.Acc.BusinessComponent
{
    /// <summary>
    /// 前年データ領域（会社情報の前年度領域名）の伝票とマスタを読みます。
    /// 前年度領域が設定されていない、または開けないときは、エラー コード（ClTool.PreviousAreaNotSetErrorCode ほか）のエラーです。
    /// </summary>
    public partial class BCJournal
    {
        /// <summary>前年データ領域の法人情報とマスタを返します。</summary>
        public virtual BusinessEntityResult<BEPreviousAreaMasters> GetPreviousMasters()
        {
            var result = new BusinessEntityResult<BEPreviousAreaMasters>();
            if (!OpenPreviousArea(result))
            {
                return result;
            }
            BEComp comp = new DAComp().Select(false, true).FirstOrDefault();
            // Account users are keyed by ID. The common user list is then filtered to IDs that
            // also have an accounting record, so users without accounting rights are left out of
            // AreaUsers.
            Dictionary<int, BEAccAreaUser> accUsers = new DAAccAreaUser().SelectWrapper(new BEAccAreaUserCondition()).ToDictionary(user => user.Id);
            result.Target = new BEPreviousAreaMasters
            {
                XComp = comp == null ? null : new BEXComp
                {
                    Comp = comp,
                    MonthRanges = new DAMonthRange().Select(new BEMonthRangeCondition { ByCache = true }),
                    ApprovalSeals = new DAApprovalSeal().Select(new BEApprovalSealCondition { ByCache = true }),
                },
                AreaUsers = new DACommonAreaUser().Select(new BECommonAreaUserCondition(), false)
                    .Where(user => accUsers.ContainsKey(user.Id))
                    .Select(user => BEAreaUser.CreateBEAreaUser(user, accUsers[user.Id]))
                    .ToList(),
                InputUsers = CreateDAJournal().GetInputUserList(),
                InTranNameList = new DAInTranName().Select(new BEInTranNameCondition(), false),
                LabelList = new DALabel().Select(new BELabelCondition(), false),
                MgrList = new DAMgr().Select(new BEMgrCondition()),
                BuList = new DABu().Select(new BEBuCondition()),
                KmkList = new DAKmk().SelectJoinKmk(new BEKmkCondition()),
                HojoList = new DAHojo().Select(new BEHojoCondition()),
            };
            // A missing company record in the previous area sets the not-found error. Target is
            // still returned with whatever lists were read.
            if (result.Target.XComp == null)
            {
                SetPreviousAreaError(result, ClTool.PreviousAreaNotFoundErrorCode);
            }
            return result;
        }

        /// <summary>前年データ領域で、条件に合う次の伝票を取得します。</summary>
        public virtual BusinessEntityResult<BEInputSlip> FindPreviousNeighbor(BEInputSlipCondition condition)
        {
            var result = new BusinessEntityResult<BEInputSlip>();
            if (!OpenPreviousArea(result))
            {
                return result;
            }
            // The sign of the neighbor result is dropped, and 0 means no neighboring journal. Read
            // then loads the journal from the previous-area session.
            int headerId = Math.Abs(CreateDAJournal().SelectNeighbor(condition));
            result.Target = headerId == 0 ? null : this.Read(headerId);
            return result;
        }

        /// <summary>今の領域の会社情報から前年度領域を引いて、その領域を開きます。開けなければエラーを入れて false。</summary>
        private bool OpenPreviousArea(BusinessResult result)
        {
            // The company record is read in the current area to get the previous area's name,
            // before any session switch.
            OpenDataSession(SessionBehavior.OpenIfNot);
            BEComp comp = new DAComp().Select(false, false).FirstOrDefault();
            if (comp == null || string.IsNullOrEmpty(comp.PreviousAreaName))
            {
                SetPreviousAreaError(result, ClTool.PreviousAreaNotSetErrorCode);
                return false;
            }
            try
            {
                // AlwaysNewOpen with no transaction opens a separate read session on the previous
                // area. The probe Select turns a missing or incomplete area into an exception,
                // which is caught and reported as not found.
                OpenDataSessionViaSystem(SessionBehavior.AlwaysNewOpen, TransactionBehavior.None, comp.PreviousAreaName);
                // 領域の表がなければ（前年度領域がない・作りかけ）ここで分かります。
                new DAComp().Select(false, false);
            }
            catch (Exception)
            {
                SetPreviousAreaError(result, ClTool.PreviousAreaNotFoundErrorCode);
                return false;
            }
            return true;
        }

        private static void SetPreviousAreaError(BusinessResult result, string errorCode)
        {
            result.Status = BusinessStatus.Error;
            result.ErrorCode = errorCode;
            // The message is built from the error code alone, with an empty second argument.
            result.ErrorMessage = ClTool.GetPreviousAreaErrorMessage(errorCode, string.Empty);
        }
    }
}
