/*
 * Builds error code strings by joining a table name, a three-digit function number and a
 * three-digit error number, and reads three characters back out of such a string.
 * GetErrorCodeString calls the two internal lookup methods in that order. Each lookup is a switch
 * with no default, so an enum value without a case gives an empty string, and the code comes out
 * shorter. The tables do not keep their values unique or in numeric order, so when adding a case,
 * search the whole switch for the digits, not just the nearby cases.
 */
using System;
using System.Linq;
using System.Text;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// Holds only constants, so every result depends on the arguments alone and no call order or
    /// setup is needed.
    /// </summary>
    public static class ErrorCode
    {
        private const string ErrorMessageSingle = "単一指定の";
        private const string ErrorMessageIndividual = "範囲・個別指定の";
        private const string DoubleBreak = "\r\n\r\n";
        
        /// <summary>
        /// Returns the three characters at index 8 to 10, whatever they are. A null argument throws
        /// NullReferenceException, and a string shorter than 11 characters throws
        /// ArgumentOutOfRangeException from Substring.
        /// </summary>
        public static string GetConstraintCode(string errorCode)
        {
            // For a code built by GetErrorCodeString, these are the error digits only when the
            // table name has five characters: "ABCDE" + "050" + "004" gives "ABCDE050004", and
            // Substring(8, 3) gives "004". For any other name length the slice covers other
            // characters.
            return errorCode.Substring(8, 3);
        }

        /// <summary>
        /// Example: FunctionType.Find with ErrorType.NotUpdate and "JournalLabel" gives
        /// "JournalLabel" + "050" + "004" = "JournalLabel050004".
        /// </summary>
        public static string GetErrorCodeString(FunctionType function, ErrorType error, string tableName)
        {
            StringBuilder sb = new StringBuilder();
            // Appending a null string adds nothing, so a null table name leaves only the six
            // digits.
            sb.Append(tableName);
            // The order (table, function, error) fixes the layout: when both lookups match, the
            // last three characters are the error number and the three before them are the
            // function number.
            sb.Append(GetFunctionNumberString(function));
            // If either lookup has no case it adds nothing. FunctionType.Find with an unmapped
            // error gives "JournalLabel050", so counting positions from the end no longer finds
            // the fields.
            sb.Append(GetErrorCodeNumberString(error));
            return sb.ToString();
        }

        #region Non Public

        /// <summary>
        /// Each case assigns a fixed three-digit string, zero-padded. The switch has no default, so
        /// any FunctionType value without a case, including an integer cast to the enum, returns an
        /// empty string.
        /// </summary>
        internal static string GetFunctionNumberString(FunctionType function)
        {
            // The starting value, returned unchanged when no case matches.
            string functionNumber = string.Empty;
            switch (function)
            {
                // Create opens the table at 010. The basic operations step by ten (Modify 020,
                // Erase 030, ChangeCode 040), and variants take the next units digit, as
                // ModifyHeader 021 and ChangeExtendedCode 041 do.
                case FunctionType.Create:
                    functionNumber = "010";
                    break;
                case FunctionType.Modify:
                    functionNumber = "020";
                    break;
                case FunctionType.ModifyHeader:
                    functionNumber = "021";
                    break;
                case FunctionType.Erase:
                    functionNumber = "030";
                    break;
                // ChangeCode 040 and ChangeExtendedCode 041 are joined by ModifySection 042, which
                // appears much further down.
                case FunctionType.ChangeCode:
                    functionNumber = "040";
                    break;
                case FunctionType.ChangeExtendedCode:
                    functionNumber = "041";
                    break;
                // The find family covers 050 to 055 here. FindPrevious 058 and
                // FindPreviousNeighbor 059 appear elsewhere in the switch, and 056 and 057 have no
                // case.
                case FunctionType.Find:
                    functionNumber = "050";
                    break;
                case FunctionType.FindSimple:
                    functionNumber = "051";
                    break;
                case FunctionType.FindIdList:
                    functionNumber = "052";
                    break;
                case FunctionType.FindNeighbor:
                    functionNumber = "053";
                    break;
                case FunctionType.FindHeader:
                    functionNumber = "054";
                    break;
                case FunctionType.FindBankTransferIdList:
                    functionNumber = "055";
                    break;
                // The get family uses 060, 061, 062 and 064 here, with GetPrevious 065 further
                // down; no case returns 063.
                case FunctionType.Get:
                    functionNumber = "060";
                    break;
                case FunctionType.GetSimple:
                    functionNumber = "061";
                    break;
                case FunctionType.GetHeader:
                    functionNumber = "062";
                    break;
                case FunctionType.GetOriginal:
                    functionNumber = "064";
                    break;
                // Counts take the 070 rank: 070 for GetCount and 071 for GetDataCount.
                case FunctionType.GetCount:
                    functionNumber = "070";
                    break;
                case FunctionType.GetDataCount:
                    functionNumber = "071";
                    break;
                // Calc 080 starts a run through 084 that includes output reading and the two Nts
                // calculations.
                case FunctionType.Calc:
                    functionNumber = "080";
                    break;
                case FunctionType.ReadOutput:
                    functionNumber = "081";
                    break;
                case FunctionType.ReadOutputBankTransfer:
                    functionNumber = "082";
                    break;
                case FunctionType.CalculateNts:
                    functionNumber = "083";
                    break;
                case FunctionType.CalculateNtsKobetsu:
                    functionNumber = "084";
                    break;
                // From Lock on, the values step by whole tens: Lock 090, UnLock 100, IsLocking
                // 110, SyncCache 120.
                case FunctionType.Lock:
                    functionNumber = "090";
                    break;
                case FunctionType.UnLock:
                    functionNumber = "100";
                    break;
                case FunctionType.IsLocking:
                    functionNumber = "110";
                    break;
                case FunctionType.SyncCache:
                    functionNumber = "120";
                    break;
                // Expand 300 opens the 300 range, which has cases in several places in the switch:
                // 301 to 308, 310 to 315, 317, 350 to 353, 359, 360 to 368, 371 to 372, 374 to 377
                // and 380 to 382.
                case FunctionType.Expand:
                    functionNumber = "300";
                    break;
                case FunctionType.GetMasterLock:
                    functionNumber = "301";
                    break;
                case FunctionType.FindList:
                    functionNumber = "302";
                    break;
                // FindPrevious is listed among the 300 values but returns 058, inside the find
                // range; the order of the cases does not follow the digits.
                case FunctionType.FindPrevious:
                    functionNumber = "058";
                    break;
                // The list functions continue 303 to 307 here. 308 goes to GetRetroactionList far
                // below, and 309 has no case.
                case FunctionType.GetHistryList:
                    functionNumber = "303";
                    break;
                case FunctionType.GetKmkHojoList:
                    functionNumber = "304";
                    break;
                case FunctionType.GetBalanceList:
                    functionNumber = "305";
                    break;
                case FunctionType.GetPatternList:
                    functionNumber = "306";
                    break;
                case FunctionType.GetBudgetList:
                    functionNumber = "307";
                    break;
                // The ForText variants take 371 and 372, apart from the lists above; 373 has no
                // case, and 374 onward are assigned near the end.
                case FunctionType.GetBalanceListForText:
                    functionNumber = "371";
                    break;
                case FunctionType.GetPastZanListForText:
                    functionNumber = "372";
                    break;
                // 310 to 313 cover the master-count and common-hojo lookups. 315 follows, and 317
                // is used for the cached simple list.
                case FunctionType.GetContainMasterCount:
                    functionNumber = "310";
                    break;
                case FunctionType.GetCommonHojoList:
                    functionNumber = "311";
                    break;
                case FunctionType.GetCommonHojoSimpleList:
                    functionNumber = "312";
                    break;
                case FunctionType.GetCommonBu:
                    functionNumber = "313";
                    break;
                case FunctionType.GetBankTransferList:
                    functionNumber = "314";
                    break;
                case FunctionType.GetReserveAnnounceList:
                    functionNumber = "315";
                    break;
                case FunctionType.GetCommonHojoSimpleListCache:
                    functionNumber = "317";
                    break;
                // Returns 350. GetLastUkagaiDate further down also returns "350", so the function
                // part alone cannot tell these two apart.
                case FunctionType.GetLastJournalDate:
                    functionNumber = "350";
                    break;
                case FunctionType.GetInputModuleName:
                    functionNumber = "351";
                    break;
                // 352 here is followed by GetCommonMgr 359, then 400, then back to 353 for
                // GetInputBudgetMonth.
                case FunctionType.GetHighestApprovalLevel:
                    functionNumber = "352";
                    break;
                case FunctionType.GetCommonMgr:
                    functionNumber = "359";
                    break;
                // 400 is the only function value from 400 to 449, and FindOutputCandidate 450 is
                // the only other value below 500.
                case FunctionType.GetBalanceBroughtForward:
                    functionNumber = "400";
                    break;
                case FunctionType.GetInputBudgetMonth:
                    functionNumber = "353";
                    break;
                case FunctionType.GetPrevious:
                    functionNumber = "065";
                    break;
                case FunctionType.FindOutputCandidate:
                    functionNumber = "450";
                    break;
                // Approve opens the 500 range at "500". UpdateDate further down returns the same
                // "500".
                case FunctionType.Approve:
                    functionNumber = "500";
                    break;
                // The Modify variants take 501 to 508, but not in listed order: 501, 502, 506,
                // 507, 508, then 503, 504, 505.
                case FunctionType.ModifyLabel:
                    functionNumber = "501";
                    break;
                case FunctionType.ModifyStamp:
                    functionNumber = "502";
                    break;
                case FunctionType.ModifyInTran:
                    functionNumber = "506";
                    break;
                case FunctionType.ModifyShikin:
                    functionNumber = "507";
                    break;
                case FunctionType.ModifyCf:
                    functionNumber = "508";
                    break;
                case FunctionType.ModifyReserveAnnounce:
                    functionNumber = "503";
                    break;
                case FunctionType.ModifyJournalNumber:
                    functionNumber = "504";
                    break;
                case FunctionType.ModifyNotes:
                    functionNumber = "505";
                    break;
                // ModifyEntry 510 through ModifyOutputTimeCount 518 skip 515 and 517.
                case FunctionType.ModifyEntry:
                    functionNumber = "510";
                    break;
                case FunctionType.ModifyTaxCategory:
                    functionNumber = "511";
                    break;
                case FunctionType.AddRem:
                    functionNumber = "512";
                    break;
                case FunctionType.ReflectRem:
                    functionNumber = "513";
                    break;
                case FunctionType.ChangeRem:
                    functionNumber = "514";
                    break;
                case FunctionType.ModifyExpression:
                    functionNumber = "516";
                    break;
                case FunctionType.ModifyOutputTimeCount:
                    functionNumber = "518";
                    break;
                // BatchCopyNts 531 is followed by the six _Private cases, which take 532 to 537 in
                // the order listed.
                case FunctionType.BatchCopyNts:
                    functionNumber = "531";
                    break;
                case FunctionType.ModifyNtsHeader_Private:
                    functionNumber = "532";
                    break;
                case FunctionType.ModifyNtsData_Private:
                    functionNumber = "533";
                    break;
                case FunctionType.ModifyNtsClass_Private:
                    functionNumber = "534";
                    break;
                case FunctionType.ModifyNtsCaption_Private:
                    functionNumber = "535";
                    break;
                case FunctionType.ModifyNtsItem_Private:
                    functionNumber = "536";
                    break;
                case FunctionType.ModifyNtsHfText_Private:
                    functionNumber = "537";
                    break;
                // BatchAdjust returns 684 although it sits among the 500 cases;
                // BatchCopyInventoryEdit right after it returns 544.
                case FunctionType.BatchAdjust:
                    functionNumber = "684";
                    break;
                case FunctionType.BatchCopyInventoryEdit:
                    functionNumber = "544";
                    break;
                // 601 and 602 here; BatchModify 603 and BatchModifyInTran 604 are assigned later
                // in the switch.
                case FunctionType.BatchCreate:
                    functionNumber = "601";
                    break;
                case FunctionType.BatchApprove:
                    functionNumber = "602";
                    break;
                // The code-length operations take 610 to 612 in a row.
                case FunctionType.ChangeCodeLength:
                    functionNumber = "610";
                    break;
                case FunctionType.InitializeCode:
                    functionNumber = "611";
                    break;
                case FunctionType.AdjustCodeLength:
                    functionNumber = "612";
                    break;
                // 650 to 660, with no case for 651 or 654. The tax-class pair 659/660 is mirrored
                // by the 8 percent pair 674/675 below.
                case FunctionType.CalculateDateZan:
                    functionNumber = "650";
                    break;
                case FunctionType.CalculateFromDataArea:
                    functionNumber = "652";
                    break;
                case FunctionType.UpdateCashFlowJournal:
                    functionNumber = "653";
                    break;
                case FunctionType.UpdateBankTransferState:
                    functionNumber = "655";
                    break;
                case FunctionType.ReflectKmkMoneyFromHojo:
                    functionNumber = "656";
                    break;
                case FunctionType.UpdateDistribution:
                    functionNumber = "657";
                    break;
                case FunctionType.UpdateDrCrMatchNumber:
                    functionNumber = "658";
                    break;
                case FunctionType.Update5PercentTaxClass:
                    functionNumber = "659";
                    break;
                case FunctionType.BatchUpdate5PercentTaxClass:
                    functionNumber = "660";
                    break;
                // 700 to 704 are consecutive. The batch delete group follows at 710 to 712, and
                // EraseRem is 721.
                case FunctionType.ReleaseMaster:
                    functionNumber = "700";
                    break;
                case FunctionType.BatchErase:
                    functionNumber = "701";
                    break;
                case FunctionType.BatchEraseEntry:
                    functionNumber = "702";
                    break;
                case FunctionType.Initialize:
                    functionNumber = "703";
                    break;
                case FunctionType.ClearMasterOrgId:
                    functionNumber = "704";
                    break;
                case FunctionType.BatchLogicalDelete:
                    functionNumber = "710";
                    break;
                case FunctionType.BatchPhysicalDelete:
                    functionNumber = "711";
                    break;
                case FunctionType.BatchEraseLogicalDeletedData:
                    functionNumber = "712";
                    break;
                case FunctionType.EraseRem:
                    functionNumber = "721";
                    break;
                // The erase operations on dates, users and combinations take 810 to 813, the only
                // function values in the 800s.
                case FunctionType.EraseDateZan:
                    functionNumber = "810";
                    break;
                case FunctionType.EraseReserveUser:
                    functionNumber = "811";
                    break;
                case FunctionType.EraseUser:
                    functionNumber = "812";
                    break;
                case FunctionType.EraseCombine:
                    functionNumber = "813";
                    break;
                // 900 and 901 are followed by 903 to 914; no case returns 902 or 915.
                case FunctionType.UpdateDataVersion:
                    functionNumber = "900";
                    break;
                case FunctionType.UpdateUseMode:
                    functionNumber = "901";
                    break;
                case FunctionType.UpdateState:
                    functionNumber = "903";
                    break;
                case FunctionType.FindLayout:
                    functionNumber = "904";
                    break;
                case FunctionType.FindEdit:
                    functionNumber = "905";
                    break;
                case FunctionType.FindNotes:
                    functionNumber = "906";
                    break;
                case FunctionType.ZanCalc:
                    functionNumber = "907";
                    break;
                case FunctionType.IsExist:
                    functionNumber = "908";
                    break;
                case FunctionType.CalcMonthly:
                    functionNumber = "909";
                    break;
                case FunctionType.IsExistMonthly:
                    functionNumber = "910";
                    break;
                case FunctionType.CalcSE:
                    functionNumber = "911";
                    break;
                case FunctionType.GetAxis:
                    functionNumber = "912";
                    break;
                case FunctionType.GetFundTradeKmk:
                    functionNumber = "913";
                    break;
                case FunctionType.ContainsMaster:
                    functionNumber = "914";
                    break;
                // 916 to 918 continue the 900 run, then 920 and 921; 919 and 922 have no case
                // here.
                case FunctionType.GetBudgetTable:
                    functionNumber = "916";
                    break;
                case FunctionType.GetKmkTotal:
                    functionNumber = "917";
                    break;
                case FunctionType.UpdateCF:
                    functionNumber = "918";
                    break;
                case FunctionType.UpdateOrgID:
                    functionNumber = "920";
                    break;
                case FunctionType.IsAreaUser:
                    functionNumber = "921";
                    break;
                // Transfer opens a run at 949 that goes through 954, ending with TransferUkagai.
                case FunctionType.Transfer:
                    functionNumber = "949";
                    break;
                case FunctionType.ReTransfer:
                    functionNumber = "950";
                    break;
                case FunctionType.UpdateAnnual:
                    functionNumber = "951";
                    break;
                case FunctionType.CreateCombinationArea:
                    functionNumber = "952";
                    break;
                case FunctionType.ReceiveCombinationData:
                    functionNumber = "953";
                    break;
                case FunctionType.TransferUkagai:
                    functionNumber = "954";
                    break;
                // Cancel 960 is the only value between 955 and 965; ClearPreviousAreaSetting 966
                // and 969 and 970 come later.
                case FunctionType.Cancel:
                    functionNumber = "960";
                    break;
                // Returns 308, inside the 300 list range, though it is listed among the last
                // cases.
                case FunctionType.GetRetroactionList:
                    functionNumber = "308";
                    break;
                case FunctionType.BatchModify:
                    functionNumber = "603";
                    break;
                case FunctionType.BatchModifyInTran:
                    functionNumber = "604";
                    break;
                // 923 fills the gap after IsAreaUser 921; BatchLock 924 and ContainsAreaUser 925
                // follow further down.
                case FunctionType.IsCarringOverMode:
                    functionNumber = "923";
                    break;
                case FunctionType.ModifySection:
                    functionNumber = "042";
                    break;
                case FunctionType.ModifyConnectionItem:
                    functionNumber = "521";
                    break;
                case FunctionType.BatchLock:
                    functionNumber = "924";
                    break;
                case FunctionType.ClearPreviousAreaSetting:
                    functionNumber = "966";
                    break;
                case FunctionType.ContainsAreaUser:
                    functionNumber = "925";
                    break;
                // 990 is the highest function value in the table.
                case FunctionType.Plugin:
                    functionNumber = "990";
                    break;
                // Copy and the layout-version pair take 661 to 663; UpdateLayout_Internal is 673.
                case FunctionType.Copy:
                    functionNumber = "661";
                    break;
                case FunctionType.UpdateLayoutVersion:
                    functionNumber = "662";
                    break;
                case FunctionType.BatchUpdateLayoutVersion:
                    functionNumber = "663";
                    break;
                case FunctionType.UpdateLayout_Internal:
                    functionNumber = "673";
                    break;
                // The Initial Mgr, BuGroupId and KmkGroup modifications take 522, 523, 525 and
                // 526; 524 has no case, and 527 to 529 appear further down.
                case FunctionType.ModifyInitMgr:
                    functionNumber = "522";
                    break;
                case FunctionType.ModifyBuGroupId:
                    functionNumber = "523";
                    break;
                case FunctionType.CreateKmkGroup:
                    functionNumber = "525";
                    break;
                case FunctionType.ModifyKmkGroup:
                    functionNumber = "526";
                    break;
                // The order here is 723 and then 722; the budget erase cases later add 724 and
                // 725.
                case FunctionType.EraseAllConnectedBu:
                    functionNumber = "723";
                    break;
                case FunctionType.BatchEraseKmkWindLock:
                    functionNumber = "722";
                    break;
                // The balance-existence checks use 929, 930, 932, 934 and 935. ExistsBudget takes
                // 933 near the end, and 931 has no case.
                case FunctionType.ExistsKmkZan:
                    functionNumber = "929";
                    break;
                case FunctionType.ExistsHojoZan:
                    functionNumber = "930";
                    break;
                case FunctionType.ExistsKmkZanMonthly:
                    functionNumber = "932";
                    break;
                case FunctionType.ExistsHojoZanMonthly:
                    functionNumber = "934";
                    break;
                case FunctionType.ExistsShoZanMonthly:
                    functionNumber = "935";
                    break;
                case FunctionType.ModifyBSKmk:
                    functionNumber = "539";
                    break;
                case FunctionType.Reconstitute:
                    functionNumber = "669";
                    break;
                // The simulation returns 368 in the 300 range, while the two transfer executions
                // that follow take 670 and 671.
                case FunctionType.CalcTransferSimulation:
                    functionNumber = "368";
                    break;
                case FunctionType.ExecuteTransfer:
                    functionNumber = "670";
                    break;
                case FunctionType.ExecuteAggregateTransfer:
                    functionNumber = "671";
                    break;
                // Budget lookups take 360 and 362 to 367, with GetBudgetDate 367 listed after the
                // 600 cases; 361 has no case.
                case FunctionType.GetBudgetNumberDate:
                    functionNumber = "360";
                    break;
                case FunctionType.GetBudgetHighestApprovalLevel:
                    functionNumber = "362";
                    break;
                case FunctionType.GetLastMonthBudgetDate:
                    functionNumber = "363";
                    break;
                case FunctionType.GetBudgetInputUserList:
                    functionNumber = "364";
                    break;
                case FunctionType.GetBudgetApprovalUserList:
                    functionNumber = "365";
                    break;
                case FunctionType.GetMaxBudgetNumber:
                    functionNumber = "366";
                    break;
                // CopyBudget, AoutReflectBudget and UpdateMonthBudgetDate_Internal take 666 to
                // 668, next to ReflectItemizeMoney 665 and UpdateBudgetDate 664 below.
                case FunctionType.CopyBudget:
                    functionNumber = "666";
                    break;
                case FunctionType.AoutReflectBudget:
                    functionNumber = "667";
                    break;
                case FunctionType.UpdateMonthBudgetDate_Internal:
                    functionNumber = "668";
                    break;
                case FunctionType.BudgetCheckApproval:
                    functionNumber = "928";
                    break;
                case FunctionType.GetBudgetDate:
                    functionNumber = "367";
                    break;
                case FunctionType.ModifyBudget:
                    functionNumber = "528";
                    break;
                case FunctionType.UpdateBudgetDate:
                    functionNumber = "664";
                    break;
                case FunctionType.ReflectItemizeMoney:
                    functionNumber = "665";
                    break;
                case FunctionType.EraseBudget:
                    functionNumber = "724";
                    break;
                case FunctionType.CancelApproval_Internal:
                    functionNumber = "529";
                    break;
                case FunctionType.BatchCopyFootNote:
                    functionNumber = "527";
                    break;
                case FunctionType.ModifyBusinessAnalysisElement:
                    functionNumber = "543";
                    break;
                case FunctionType.MoveBudget_Internal:
                    functionNumber = "672";
                    break;
                case FunctionType.BatchEraseBudget:
                    functionNumber = "725";
                    break;
                case FunctionType.ExistsBudget:
                    functionNumber = "933";
                    break;
                case FunctionType.GetLastUkagaiDate:
                    functionNumber = "350";
                    break;
                // The Ukagai number and condition operations take 380 to 382 in a row.
                case FunctionType.GetUkagaiNumber:
                    functionNumber = "380";
                    break;
                case FunctionType.GetCondition:
                    functionNumber = "381";
                    break;
                case FunctionType.RepairUkagaiNumber:
                    functionNumber = "382";
                    break;
                case FunctionType.UpdateDate:
                    functionNumber = "500";
                    break;
                // The 8 percent pair takes 674 and 675, and BudgetCopyToFinancialStatements 676
                // follows.
                case FunctionType.Update8PercentTaxClass:
                    functionNumber = "674";
                    break;
                case FunctionType.BatchUpdate8PercentTaxClass:
                    functionNumber = "675";
                    break;
                case FunctionType.BudgetCopyToFinancialStatements:
                    functionNumber = "676";
                    break;
                // Returns 540, between ModifyBSKmk 539 and ChangeLinkDetailId 545.
                case FunctionType.CreateMasterLock:
                    functionNumber = "540";
                    break;
                case FunctionType.FirstBudgetApproveCheck:
                    functionNumber = "969";
                    break;
                case FunctionType.BatchCreateContainer_Internal:
                    functionNumber = "970";
                    break;
                // 374 to 377 are spread over the last cases: GetPreviousInputUserList,
                // GetDuplicateData, GetCandidate and GetUsedReceivedEInvoiceIdList.
                case FunctionType.GetPreviousInputUserList:
                    functionNumber = "374";
                    break;
                case FunctionType.FindPreviousNeighbor:
                    functionNumber = "059";
                    break;
                case FunctionType.ChangeLinkDetailId:
                    functionNumber = "545";
                    break;
                case FunctionType.GetDuplicateData:
                    functionNumber = "375";
                    break;
                case FunctionType.GetCandidate:
                    functionNumber = "376";
                    break;
                // Returns 687; no case returns 685 or 686.
                case FunctionType.BatchUpdateTransactionIndividual:
                    functionNumber = "687";
                    break;
                case FunctionType.GetUsedReceivedEInvoiceIdList:
                    functionNumber = "377";
                    break;

            }
            // Either the matched three-digit string or the empty string; GetErrorCodeString
            // appends it without checking.
            return functionNumber;
        }

        /// <summary>
        /// Same shape as the function table: fixed three-digit strings and no default, so an
        /// ErrorType value without a case returns an empty string.
        /// </summary>
        internal static string GetErrorCodeNumberString(ErrorType error)
        {
            string errorNumber = string.Empty;
            switch (error)
            {
                // The first block takes 001 to 005 and then 007; no case returns 006.
                case ErrorType.CodeUnique:
                    errorNumber = "001";
                    break;
                case ErrorType.Lock:
                    errorNumber = "002";
                    break;
                case ErrorType.Exist:
                    errorNumber = "003";
                    break;
                case ErrorType.NotUpdate:
                    errorNumber = "004";
                    break;
                case ErrorType.RefBy:
                    errorNumber = "005";
                    break;
                case ErrorType.RefTo:
                    errorNumber = "007";
                    break;
                case ErrorType.ExCodeUnique:
                    errorNumber = "008";
                    break;
                case ErrorType.NameUnique:
                    errorNumber = "009";
                    break;
                // IdUnique continues the run at 010, followed by the lock and mode errors up to
                // 022 at OldVersion.
                case ErrorType.IdUnique:
                    errorNumber="010";
                    break;
                case ErrorType.MasterLock:
                    errorNumber = "011";
                    break;
                case ErrorType.RefMasterLock:
                    errorNumber = "012";
                    break;
                case ErrorType.BuManageMode :
                    errorNumber = "013";
                    break;
                case ErrorType.DeletedAreaUser:
                    errorNumber = "014";
                    break;
                case ErrorType.DeletedCalculatePattern:
                    errorNumber = "015";
                    break;
                case ErrorType.ChainCompTerm:
                    errorNumber = "016";
                    break;
                case ErrorType.ExistsDataArea:
                    errorNumber = "017";
                    break;
                case ErrorType.NotAreaUser:
                    errorNumber = "018";
                    break;
                case ErrorType.CompanyChainId :
                    errorNumber = "019";
                    break;            
                case ErrorType.NotChief:
                    errorNumber = "020";
                    break;
                case ErrorType.DataAreaStatus:
                    errorNumber = "021";
                    break;
                // 022 is followed in the listing by the 300 range; 023 to 025 are assigned later,
                // under Locked, MgrGroupManageMode and InvalidKmkId.
                case ErrorType.OldVersion:
                    errorNumber = "022";
                    break;
                // CommonHojo opens the 300 range at 300. 300 to 308 run in order, then 311 to 313
                // and 316.
                case ErrorType.CommonHojo:
                    errorNumber = "300";
                    break;
                case ErrorType.Consistency:
                    errorNumber = "301";
                    break;
                case ErrorType.Unsetting:
                    errorNumber = "302";
                    break;
                case ErrorType.ConnectionKmk:
                    errorNumber = "303";
                    break;
                case ErrorType.JournalLockDate:
                    errorNumber = "304";
                    break;
                case ErrorType.UnusedKmk:
                    errorNumber = "305";
                    break;
                case ErrorType.ExistsJournalData:
                    errorNumber = "306";
                    break;
                case ErrorType.OtherUserLogOn:
                    errorNumber = "307";
                    break;
                case ErrorType.OtherUserLogOn2:
                    errorNumber = "308";
                    break;
                case ErrorType.CodeLength:
                    errorNumber = "311";
                    break;
                case ErrorType.WriteTempFile:
                    errorNumber = "312";
                    break;
                case ErrorType.ReadTempFile:
                    errorNumber = "313";
                    break;
                case ErrorType.RefMasterLockUpdateArea:
                    errorNumber = "316";
                    break;
                // 320 to 323 form one block, followed by 341 to 345.
                case ErrorType.JournalDateRestriction:
                    errorNumber = "320";
                    break;
                case ErrorType.InvalidRemBudgetManagement:
                    errorNumber = "321";
                    break;
                case ErrorType.InvalidHojoBudgetManagement:
                    errorNumber = "322";
                    break;
                case ErrorType.LockLabelAndInTranName:
                    errorNumber = "323";
                    break;
                case ErrorType.ExistsKmk:
                    errorNumber = "341";
                    break;
                case ErrorType.TaxClass:
                    errorNumber = "342";
                    break;
                case ErrorType.KmkHasHojo:
                    errorNumber = "343";
                    break;
                case ErrorType.RefMasterLockCorporation:
                    errorNumber = "344";
                    break;
                case ErrorType.RefMasterLockBu:
                    errorNumber = "345";
                    break;
                // 499 is the only error value between 345 and 501. The ErrorType.Exception case
                // further down maps to 900.
                case ErrorType.UnknownDBConstraints:
                    errorNumber = "499";
                    break;
                // ChangeItem opens the 500 range at 501. The run 501 to 511 has no 508 gap, but
                // 512 and 515 are skipped.
                case ErrorType.ChangeItem:
                    errorNumber = "501";
                    break;
                case ErrorType.DeleteState:
                    errorNumber = "502";
                    break;
                case ErrorType.UnAuthority:
                    errorNumber = "503";
                    break;
                case ErrorType.LowLevelAuthority:
                    errorNumber = "504";
                    break;
                case ErrorType.KmkAttributePL:
                    errorNumber = "505";
                    break;
                case ErrorType.DeleteItem:
                    errorNumber = "506";
                    break;
                case ErrorType.RefChanged:
                    errorNumber = "507";
                    break;
                case ErrorType.ModifiedCalculatePattern:
                    errorNumber = "508";
                    break;
                case ErrorType.DeleteAdministrator:
                    errorNumber = "509";
                    break;
                case ErrorType.LogOn:
                    errorNumber = "510";
                    break;
                case ErrorType.DBUsed:
                    errorNumber = "511";
                    break;
                case ErrorType.WrongAdd:
                    errorNumber = "513";
                    break;
                case ErrorType.UsedProductionCost:
                    errorNumber = "514";
                    break;
                case ErrorType.BankBranchIdAccountKindAccountNumberUnique:
                    errorNumber = "516";
                    break;
                case ErrorType.BankTransferHojoUnionId:
                    errorNumber = "517";
                    break;
                case ErrorType.CircularReference:
                    errorNumber = "518";
                    break;
                case ErrorType.JournalNumberUnique:
                    errorNumber = "519";
                    break;
                case ErrorType.DataVersion:
                    errorNumber = "520";
                    break;
                case ErrorType.ExemptEnterprises:
                    errorNumber = "521";
                    break;
                case ErrorType.LedgerTypeAndKmk:
                    errorNumber = "523";
                    break;
                case ErrorType.DisagreementHojoUnionId:
                    errorNumber = "524";
                    break;
                case ErrorType.RegisteredBankTransfer:
                    errorNumber = "525";
                    break;
                case ErrorType.ChangeCodeLengthCommonHojo:
                    errorNumber = "526";
                    break;
                case ErrorType.ChangeKmkAttribute:
                    errorNumber = "527";
                    break;
                case ErrorType.TransferNotAddKmkAttribute:
                    errorNumber = "528";
                    break;
                // Returns 543, listed between 528 and 529. BudgetAuthority further down also
                // returns "543", so the error part does not separate the two.
                case ErrorType.TransferNotChangeKmkAttribute:
                    errorNumber = "543";
                    break;
                case ErrorType.UnspecifiedLockId:
                    errorNumber = "529";
                    break;
                case ErrorType.SetReferenceMasterLock:
                    errorNumber = "530";
                    break;
                case ErrorType.ExistsUnappliedTaxData:
                    errorNumber = "531";
                    break;
                case ErrorType.UnspecifiedKmkId:
                    errorNumber = "532";
                    break;
                case ErrorType.UnspecifiedInputSlipData:
                    errorNumber = "533";
                    break;
                // 537 to 540 here. SameTransferSourceAndDestination and NotExistTransferHojo later
                // return 538 and 539 again, so each of those two digit strings belongs to two
                // cases.
                case ErrorType.DuplicateKmkAttribute:
                    errorNumber = "537";
                    break;
                case ErrorType.KmkWindLockUnique:
                    errorNumber = "538";
                    break;
                case ErrorType.RelationalKmkReference:
                    errorNumber = "539";
                    break;
                case ErrorType.ChildKmk:
                    errorNumber = "540";
                    break;
                case ErrorType.FootNotesUnique :
                    errorNumber = "541";
                    break;
                case ErrorType.BudgetUnique :
                    errorNumber = "542";
                    break;
                case ErrorType.BudgetAuthority :
                    errorNumber = "543";
                    break;
                case ErrorType.RelationalTargetList:
                    errorNumber = "544";
                    break;
                case ErrorType.BEHojoOrg:
                    errorNumber = "545";
                    break;
                // 900 is the only error value in the 900s.
                case ErrorType.Exception :
                    errorNumber = "900";
                    break;
                // These three take 023 to 025, continuing the low block that ended at OldVersion
                // 022.
                case ErrorType.Locked :
                    errorNumber = "023";
                    break;
                case ErrorType.MgrGroupManageMode :
                    errorNumber = "024";
                    break;
                case ErrorType.InvalidKmkId :
                    errorNumber = "025";
                    break;
                // 534 to 536 fill the run between UnspecifiedInputSlipData 533 and
                // DuplicateKmkAttribute 537.
                case ErrorType.UsedAreaUser:
                    errorNumber = "534";
                    break;
                case ErrorType.Unused:
                    errorNumber = "535";
                    break;
                case ErrorType.ChangeDecimalPlaces:
                    errorNumber = "536";
                    break;
                case ErrorType.SameTransferSourceAndDestination:
                    errorNumber = "538";
                    break;
                case ErrorType.NotExistTransferHojo:
                    errorNumber = "539";
                    break;
                // The budget and business-analysis errors take 546 to 560 in order; 561 to 563
                // have no case.
                case ErrorType.BudgetUnAuthority:
                    errorNumber = "546";
                    break;
                case ErrorType.BudgetItemizeItemMonth:
                    errorNumber = "547";
                    break;
                case ErrorType.NotExistItemizeItem:
                    errorNumber = "548";
                    break;
                case ErrorType.BudgetItemizeItemMoney:
                    errorNumber = "549";
                    break;
                case ErrorType.NotExistBudgetSorce:
                    errorNumber = "550";
                    break;
                case ErrorType.BudgeDate:
                    errorNumber = "551";
                    break;
                case ErrorType.ApprovalRankCompare:
                    errorNumber = "552";
                    break;
                case ErrorType.CollectionBudgetDate:
                    errorNumber = "553";
                    break;
                case ErrorType.BeginningBalanceKmkGroupLevel:
                    errorNumber = "554";
                    break;
                case ErrorType.BudgetReflectMoney:
                    errorNumber = "555";
                    break;
                case ErrorType.BudgetCopy:
                    errorNumber = "556";
                    break;
                case ErrorType.BudgetKmk:
                    errorNumber = "557";
                    break;
                case ErrorType.BusinessAnalysisElementEntryDuplicate:
                    errorNumber = "558";
                    break;
                case ErrorType.BusinessAnalysisElementEntryRefTo_Update:
                    errorNumber = "559";
                    break;
                case ErrorType.BusinessAnalysisElementEntryRefTo_Erase:
                    errorNumber = "560";
                    break;
                // The listing goes 564, 566, 565 and then 567 to 578 in order.
                case ErrorType.MoveToMasterBudget:
                    errorNumber = "564";
                    break;
                case ErrorType.UkagaiNumberUnique:
                    errorNumber = "566";
                    break;
                case ErrorType.FootNotesExist:
                    errorNumber = "565";
                    break;
                case ErrorType.ModifyTransferredUkagai:
                    errorNumber = "567";
                    break;
                case ErrorType.DeleteTransferredUkagai:
                    errorNumber = "568";
                    break;
                case ErrorType.UkagaiItem:
                    errorNumber = "569";
                    break;
                case ErrorType.InputUkagaiDate:
                    errorNumber = "570";
                    break;
                case ErrorType.UniqueInventoryEdit:
                    errorNumber = "571";
                    break;
                case ErrorType.MasterCountLimit:
                    errorNumber = "572";
                    break;
                case ErrorType.UnspecifiedAllocationTempKmk:
                    errorNumber = "573";
                    break;
                case ErrorType.NotExistShikinKmk:
                    errorNumber = "574";
                    break;
                case ErrorType.ModifyKmkGroupLevel:
                    errorNumber = "575";
                    break;
                case ErrorType.NotExistBuEntry:
                    errorNumber = "576";
                    break;
                case ErrorType.UniqueMgrBuGroupBuId:
                    errorNumber = "577";
                    break;
                case ErrorType.UniqueKmkHojoIdItemCode:
                    errorNumber = "578";
                    break;
                // Returns 580; no case returns 579.
                case ErrorType.ApprovedJournal:
                    errorNumber = "580";
                    break;
                // 356 to 358 are the last cases, although their values belong to the 300 range and
                // no other error uses 346 to 355.
                case ErrorType.NotExistsInputSlip:
                    errorNumber = "356";
                    break;
                case ErrorType.NotExistsInputSlipDetail:
                    errorNumber = "357";
                    break;
                case ErrorType.NotValidFileUrl:
                    errorNumber = "358";
                    break;
            }
            // Either the matched string or the empty string for an unmapped ErrorType;
            // GetErrorCodeString appends it last.
            return errorNumber;
        }
        #endregion
    }
}
