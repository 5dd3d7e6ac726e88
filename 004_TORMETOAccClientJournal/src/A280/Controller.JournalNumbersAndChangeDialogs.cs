/*
 * Manages journal-number assignment and the basis- and amount-change dialogs for the allocation
 * input controller. Journal numbers are cached per allocation account key and manager/department
 * pair, drawn either from the server (network mode) or from the JournalNumber counter, and the
 * first number drawn for a pair is also kept in a separate "initial" dictionary. The search
 * handler turns the condition dialog's fields into m_SearchCondition, runs the find call and fills
 * the dialog's result list. Changing the allocation basis can rebuild the allocation rows from the
 * chosen basis, number them, recompute ratios and push them to the grid through
 * MainForm.UpdateDataList.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.Client.Journal.Common;
using TORMETO.Acc.ClientProxy;
using TORMETO.Acc.ClTools;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.UITools;

namespace TORMETO.Acc.Client.Journal.A280 {

    public partial class Controller : JournalControllerBase<A280InputEntity>, IDisposable {

        #region Method
        /// <summary>
        /// Builds allocation rows from the basis selected on inputAllocation; an AllocationBasisId
        /// of 0, an unknown id or a basis with no entries gives an empty list.
        /// </summary>
        private List<BEInputSlipAllocationData> CreateDataListFromAllocationBasis( BEInputAllocation inputAllocation ) {
            List<BEInputSlipAllocationData> dataList = new List<BEInputSlipAllocationData>();

            BEInputSlipAllocationData data;

            if(inputAllocation.AllocationBasisId == 0) {
                return dataList;
            }

            int number = 0;
            BEAllocationBasis allocationBasis = AllocationBasisList.Find( target => target.Id == inputAllocation.AllocationBasisId );
            if(allocationBasis != null && allocationBasis.AllocationBasisEntryList != null && allocationBasis.AllocationBasisEntryList.Count > 0) {
                // Entries with KmkId 0 carry the manager/department-level ratio; ToDictionary
                // throws if two such entries share a manager/department pair.
                Dictionary<ClTools.MgrBuUniqueKey, decimal> ratioDict = allocationBasis.AllocationBasisEntryList.Where( entry => entry.KmkId == 0 ).ToDictionary( target => new ClTools.MgrBuUniqueKey( target.MgrId, target.BuId ), target => target.ManualRatio );
                // Counts entries per manager/department pair, so a pair with one entry can be told
                // apart from a pair split further by account.
                Dictionary<ClTools.MgrBuUniqueKey, int> countDict = allocationBasis.AllocationBasisEntryList.GroupBy( entry => new ClTools.MgrBuUniqueKey( entry.MgrId, entry.BuId ) ).ToDictionary( target => target.Key, target => target.Count() );
                allocationBasis.AllocationBasisEntryList.ForEach( entry => {
                    ClTools.MgrBuUniqueKey key = new ClTools.MgrBuUniqueKey( entry.MgrId, entry.BuId );

                    // A row is emitted when its pair has only one entry, or when the entry names
                    // an account; the KmkId 0 header of a split pair gives no row of its own.
                    // Example: pair (1,2) with entries {Kmk 0, 60}, {Kmk 10, 30}, {Kmk 11, 70}
                    // gives two rows, both with BuRatio 60 in manual mode and KmkRatio 30 and 70.
                    bool singleFlag = countDict[key] == 1;
                    if(singleFlag || entry.KmkId != 0) {
                        number++;
                        data = new BEInputSlipAllocationData();
                        data.MgrId = entry.MgrId;
                        data.BuId = entry.BuId;
                        data.MatchBuId = entry.BuId;
                        // A single-entry pair takes the account, sub-account and sub-item from the
                        // input allocation itself; a split pair takes them from its basis entry.
                        data.KmkId = singleFlag ? inputAllocation.KmkId : entry.KmkId;
                        data.HojoId = singleFlag ? inputAllocation.HojoId : entry.HojoId;
                        data.ShoId = singleFlag ? inputAllocation.ShoId : entry.ShoId;
                        // Line numbers count only emitted rows, starting at 1.
                        data.LineNumber = number;

                        if(inputAllocation.AllocationBasis == AllocationBasis.Manual) {
                            // Manual mode needs a KmkId 0 entry for every emitted pair, because
                            // the indexer throws on a missing key. The account ratio is set only
                            // for account entries whose department ratio is nonzero.
                            data.BuRatio = ratioDict[key];
                            if(entry.KmkId != 0 && data.BuRatio != decimal.Zero) {
                                data.KmkRatio = entry.ManualRatio;
                            }
                        }
                        else {
                            // In calculated mode only the account ratio is filled, from the basis
                            // entry's calculated ratio; BuRatio keeps its default.
                            data.KmkRatio = entry.CalculationRatio;
                        }
                        dataList.Add( data );
                    }
                } );
            }
            return dataList;
        }

        /// <summary>
        /// Marks the allocation header as Input and leaves every row's TempKmkInTranType at None,
        /// whatever the temp-account mode is.
        /// </summary>
        private void SetInTran( BEInputAllocation beInputAllocation ) {
            beInputAllocation.InTranType = InTranType.Input;
            beInputAllocation.DataList.ForEach( data => {
                if(beInputAllocation.AllocationTempKmkUseMode == AllocationTempKmkUseMode.Use) {
                    data.TempKmkInTranType = InTranType.None;
                }
                else {
                    data.TempKmkInTranType = InTranType.None;
                }
            } );
        }
        /// <summary>
        /// Resets the header and every row to None.
        /// </summary>
        private void ClearInTran( BEInputAllocation beInputAllocation ) {
            beInputAllocation.InTranType = InTranType.None;
            beInputAllocation.DataList.ForEach( data => {
                data.TempKmkInTranType = InTranType.None;
            } );
        }

        // 抽出ボタン押された時の処理
        private void ConditionDialog_OnBeginSerch( object sender, OnBeginSerchEventArgs e ) {

            //共有の抽出条件
            m_SearchCondition.DateCollection[0] = e.FindCondition.CalcDateFrom;
            // Each id condition below follows one rule: an id of 0 switches the operator from
            // Equal to EqualOrMore, widening the match to ids of 0 or more instead of one exact
            // id.
            m_SearchCondition.DateCollection[1] = e.FindCondition.CalcDateTo;
            m_SearchCondition.MgrId = e.FindCondition.MgrCondition.MgrId;
            if(m_SearchCondition.MgrId == 0) {
                m_SearchCondition.MgrIdOperator = WhereQueryOperator.EqualOrMore;
            }
            else {
                m_SearchCondition.MgrIdOperator = WhereQueryOperator.Equal;
            }
            m_SearchCondition.BuId = e.FindCondition.Bu1.BuId;
            if(m_SearchCondition.BuId == 0) {
                m_SearchCondition.BuIdOperator = WhereQueryOperator.EqualOrMore;
            }
            else {
                m_SearchCondition.BuIdOperator = WhereQueryOperator.Equal;
            }

            m_SearchCondition.KmkId = e.FindCondition.Kmk1;
            if(m_SearchCondition.KmkId == 0) {
                m_SearchCondition.KmkIdOperator = WhereQueryOperator.EqualOrMore;
            }
            else {
                m_SearchCondition.KmkIdOperator = WhereQueryOperator.Equal;
            }

            m_SearchCondition.HojoId = e.FindCondition.Hojo1;
            if(m_SearchCondition.HojoId == 0) {
                m_SearchCondition.HojoIdOperator = WhereQueryOperator.EqualOrMore;
            }
            else {
                m_SearchCondition.HojoIdOperator = WhereQueryOperator.Equal;
            }

            m_SearchCondition.ShoId = e.FindCondition.Sho1;
            if(m_SearchCondition.ShoId == 0) {
                m_SearchCondition.ShoIdOperator = WhereQueryOperator.EqualOrMore;
            }
            else {
                m_SearchCondition.ShoIdOperator = WhereQueryOperator.Equal;
            }

            m_SearchCondition.AllocationBasisId = e.FindCondition.AllocationBasis;
            if(m_SearchCondition.AllocationBasisId == 0) {
                m_SearchCondition.AllocationBasisIdOperator = WhereQueryOperator.EqualOrMore;
            }
            else {
                m_SearchCondition.AllocationBasisIdOperator = WhereQueryOperator.Equal;
            }

            m_SearchCondition.Summary = e.FindCondition.Rem;
            // An empty summary uses EqualOrMore, while a non-empty one is matched with Like.
            m_SearchCondition.SummaryOperator = string.IsNullOrEmpty( m_SearchCondition.Summary ) ? WhereQueryOperator.EqualOrMore : WhereQueryOperator.Like;

            BusinessEntityResult<List<BEInputSlipAllocation>> result = CPJournalAllocationFactory.Create().Find( ClientInfo.CallerId, m_SearchCondition );
            // On a failed find the error is shown over the condition dialog and the result list is
            // left untouched.
            if(result.Status == BusinessStatus.Error) {
                TormetoBusinessErrorBox.Show( m_ConditionDialog, result, MainForm.ProgramName );
                return;
            }

            // Set only when a row is actually added, so the no-data message also appears when
            // every found record is filtered out below.
            bool existsTarget = false;
            if(result.Target.Count > 0) {
                result.Target.ForEach( target => {

                    // 操作権限のある場合のみリストに表示する
                    if(target.MgrLockType == MasterLockType.None && target.BuLockType == MasterLockType.None && target.KmkLockType == MasterLockType.None) {
                        // Date text follows the company calendar setting, Western year or era
                        // year.
                        string date = XComp.Comp.KoyomiMode == KoyomiMode.Seireki
                        ? target.Date.ToSeirekiString( "{0:yyyy}年{0,2:%M}月{0,2:%d}日" )
                        : target.Date.ToWarekiString( "{0:%g}{0,2:%y}年{0,2:%M}月{0,2:%d}日" );

                        BEAllocationBasis foundBasis = AllocationBasisList.Find( delegate ( BEAllocationBasis allocationBasis ) {
                            return allocationBasis.Id == target.AllocationBasisId;
                        } );
                        string basis = foundBasis != null ? foundBasis.Name : string.Empty;

                        BEKmk inKmk = JournalMasters.GetKmk( target.KmkId, false );
                        if(inKmk == null) {
                            // Returning here leaves only this lambda, so a record whose account is
                            // not found is skipped and the loop goes on.
                            return;
                        }
                        string taxClass = string.Empty;
                        List<string> strings = new List<string>();
                        strings.Add( date );
                        strings.Add( basis );
                        strings.Add( inKmk.Name );
                        // Batch mode adds tax-class and fund-trade columns between the account
                        // name and the summary, so the column order must match the dialog's list
                        // in that mode.
                        if(IsBatchAllocation) {
                            BETaxClass tax = JournalMasters.GetTaxClass( target.TaxClassId );
                            if(tax == null) {
                                // A record whose tax class is not found is skipped like a missing
                                // account.
                                return;
                            }

                            // Fund-trade records get the fund label; all others get that label
                            // with a negating prefix.
                            string fundTrade = target.FundTradeMode ? "資金" : string.Format( "非{0}", "資金" );
                            taxClass = tax.Name;

                            strings.Add( taxClass );
                            strings.Add( fundTrade );
                        }
                        strings.Add( target.Summary );

                        // The sort item carries the raw values next to the display strings so the
                        // list can be sorted by date rather than by formatted text.
                        InputSlipAllocationSortItem item = new InputSlipAllocationSortItem( target.Date, basis, inKmk.Name, target.Summary, taxClass, target.FundTradeMode );
                        m_ConditionDialog.AddSearchResultListItem( strings.ToArray(), new InputSlipAllocationInfo( target.Id, item ) );
                        existsTarget = true;
                    }
                } );
            }
            if(!existsTarget) {
                TormetoMessageBox.ShowInformation( m_ConditionDialog, "条件にあったデータはありません。", m_ConditionDialog.Text );
            }
        }

        /// <summary>
        /// Stores a journal number for the pair under the currently selected allocation account
        /// key; 0 is ignored and an existing entry is overwritten.
        /// </summary>
        public void SetJournalNumberDictionary( int mgrId, int buId, int journalNumber ) {
            if(journalNumber == 0) {
                return;
            }

            MgrBuUniqueKey key = CreateJournalNumberUniqueKey( mgrId, buId );
            Dictionary<MgrBuUniqueKey, int> dictionary = GetJournalNumbersDictionary( SelectedAllocationKmkUniqueKey );
            if(dictionary.ContainsKey( key )) {
                dictionary[key] = journalNumber;
            }
            else {
                dictionary.Add( key, journalNumber );
            }
        }

        /// <summary>
        /// Convenience overloads that default to the selected allocation account key and to a
        /// non-initializing draw.
        /// </summary>
        public int GetJournalNumber( IntDate date, int mgrId, int buId ) {
            return GetJournalNumber( SelectedAllocationKmkUniqueKey, date, mgrId, buId );
        }

        public int GetJournalNumber( AllocationKmkUniqueKey key, IntDate date, int mgrId, int buId ) {
            return GetJournalNumber( key, date, mgrId, buId, false );
        }

        /// <summary>
        /// Returns -1 when no account is set and 0 when the split mode needs a manager or
        /// department that is 0. Otherwise a cached number is reused, and a new one is drawn only
        /// in monthly numbering mode; in any other mode an uncached pair gives 0.
        /// </summary>
        public int GetJournalNumber( AllocationKmkUniqueKey key, IntDate date, int mgrId, int buId, bool initializing ) {

            // 科目なし時は採番しない
            if(key.IsEmpty) {
                return -1;
            }

            if(AllocationSplitMode == AllocationSplitMode.Mgr && mgrId == 0 ||
                AllocationSplitMode == AllocationSplitMode.Bu && buId == 0) {
                return 0;
            }

            // 振替科目毎仕訳番号群
            Dictionary<MgrBuUniqueKey, int> dictionary = GetJournalNumbersDictionary( key );
            MgrBuUniqueKey jKey = CreateJournalNumberUniqueKey( mgrId, buId );
            int number = 0;
            if(dictionary.ContainsKey( jKey )) {
                number = dictionary[jKey];
            }
            else if(Comp.JournalNumberMode == JournalNumberMode.Monthly) {

                // A number drawn successfully is cached for the pair so later lookups for the same
                // manager/department reuse it instead of drawing again.
                number = GetNextJournalNumber( date, initializing );
                // A failed draw (-1) is not cached, so the next lookup for the pair tries again.
                if(number >= 0) {
                    dictionary.Add( jKey, number );
                }

                // 採番前(初期表示のみ)の仕訳番号を保持する
                SetInitJournalNumber( key, jKey, number );
            }
            return number;
        }

        /// <summary>
        /// The fiscal month containing the date picks the counter. A network draw goes through the
        /// server, except while initializing, when the local counter is used so merely showing a
        /// screen does not use up server numbers.
        /// </summary>
        public int GetNextJournalNumber( IntDate date, bool initializing ) {

            // 基本情報の会計月別
            int month = MonthRangeTool.GetContainMonth( XComp.MonthRanges, date );

            if(IsNetwork && !initializing) {
                return GetNextJournalNumber_Network( month );
            }
            else {
                return GetNextJournalNumber_StandAlone( month );
            }
        }

        /// <summary>
        /// Overrides the base hook as a non-initializing draw.
        /// </summary>
        public override int GetNextJournalNumber( IntDate date ) {
            return GetNextJournalNumber( date, false );
        } 

        /// <summary>
        /// Asks the server to advance and return the counter for the month; -1 after an error has
        /// been shown.
        /// </summary>
        private int GetNextJournalNumber_Network( int month ) {
            BEJournalNumberModifyCondition condition = BEJournalNumberModifyCondition.CreateModifyCondition( Comp.JournalNumberMode, Comp.JournalNumberAutoMode, LogOnUser, 0, this.NumberType );
            condition.Month = month;

            BusinessIntResult result = CPJournalNumberFactory.Create().ModifyNumber( ClientInfo.CallerId, condition, Comp.JournalNumberMode, Comp.JournalNumberAutoMode );
            if(result.Status == BusinessStatus.Error) {
                TormetoBusinessErrorBox.Show( MainForm, result, MainForm.ProgramName );
                return -1;
            }
            return result.BusinessValue;
        }

        /// <summary>
        /// Uses the controller's JournalNumber field as a running counter: when it is 0 the next
        /// number is read from the stored numbering record for the month, afterwards it is just
        /// incremented and passed through AdjustJournalNumber. Example: field 0, server next number
        /// 15 gives 15, the next call gives 16 after adjustment.
        /// </summary>
        private int GetNextJournalNumber_StandAlone( int month ) {
            if(JournalNumber == 0) {
                BusinessEntityResult<List<BEJournalNumber>> numberResult = CPJournalNumberFactory.Create().Find( ClientInfo.CallerId, BEJournalNumberCondition.CreateCondition( Comp, LogOnUser, 0, this.NumberType ) );
                if(numberResult.Status == BusinessStatus.Error) {
                    TormetoBusinessErrorBox.Show( MainForm, numberResult, MainForm.ProgramName );
                    return -1;
                }
                BEJournalNumber target = numberResult.Target[0];
                JournalNumber = target.GetNextNubmer( month, Comp.JournalNumberMode );
            }
            else {
                JournalNumber = JournalCommonTools.AdjustJournalNumber( ++JournalNumber );
            }
            return JournalNumber;

        }

        /// <summary>
        /// Records the number shown before real numbering for the pair. Empty keys, failed draws
        /// and pairs the split mode leaves unnumbered are skipped, the same guards as in
        /// GetJournalNumber, so both dictionaries stay keyed alike.
        /// </summary>
        private void SetInitJournalNumber( AllocationKmkUniqueKey key, MgrBuUniqueKey mgrBuKey, int number ) {
            if(key.IsEmpty) {
                return;
            }
            if(number < 0) {
                return;
            }

            if(AllocationSplitMode == AllocationSplitMode.Mgr && mgrBuKey.MgrId == 0 ||
                AllocationSplitMode == AllocationSplitMode.Bu && mgrBuKey.BuId == 0) {
                return;
            }

            Dictionary<MgrBuUniqueKey, int> initJournalNumbersDictionary = GetInitJournalNumbersDictionary( key );
            if(initJournalNumbersDictionary.ContainsKey( mgrBuKey )) {
                initJournalNumbersDictionary[mgrBuKey] = number;
            }
            else {
                initJournalNumbersDictionary.Add( mgrBuKey, number );
            }
        }

        public int GetInitJournalNumber( BEInputAllocation inputAllocation ) {
            return GetInitJournalNumber( new AllocationKmkUniqueKey( inputAllocation ), inputAllocation.MgrId, inputAllocation.BuId );
        }

        public int GetInitJournalNumber( int mgrId, int buId ) {
            return GetInitJournalNumber( SelectedAllocationKmkUniqueKey, mgrId, buId );
        }

        /// <summary>
        /// Returns 0 for an empty key, a missing dictionary or a pair never drawn, so callers
        /// cannot tell those cases apart from a stored 0.
        /// </summary>
        public int GetInitJournalNumber( AllocationKmkUniqueKey key, int mgrId, int buId ) {
            if(key.IsEmpty) {
                return 0;
            }

            Dictionary<MgrBuUniqueKey, int> dictionary = GetInitJournalNumbersDictionary( key );
            if(dictionary == null) {
                return 0;
            }

            MgrBuUniqueKey mKey = CreateJournalNumberUniqueKey( mgrId, buId );
            if(dictionary.ContainsKey( mKey )) {
                return dictionary[mKey];
            }
            return 0;
        }

        /// <summary>
        /// Resets the local counter only in network mode, so the next initializing draw reads the
        /// stored number again instead of continuing from a stale value; in stand-alone mode the
        /// counter keeps running.
        /// </summary>
        private void ClearJournalNumber() {
            if(!IsNetwork) {
                return;
            }

            JournalNumber = 0;
        }

        /// <summary>
        /// Sends a specific number for the date's month to the server's numbering record; 0 and
        /// stand-alone mode do nothing, and an error is only shown, not returned.
        /// </summary>
        private void ModifyJournalNumber( IntDate date, int journalNumber ) {
            if(journalNumber == 0) {
                return;
            }
            if(!IsNetwork) {
                return;
            }

            BEJournalNumberModifyCondition condition = BEJournalNumberModifyCondition.CreateModifyCondition( Comp.JournalNumberMode, Comp.JournalNumberAutoMode, LogOnUser, 0, this.NumberType );
            condition.Month = MonthRangeTool.GetContainMonth( XComp.MonthRanges, date );
            condition.Number = journalNumber;

            BusinessIntResult result = CPJournalNumberFactory.Create().ModifyNumber( ClientInfo.CallerId, condition, Comp.JournalNumberMode, Comp.JournalNumberAutoMode );
            if(result.Status == BusinessStatus.Error) {
                TormetoBusinessErrorBox.Show( MainForm, result, MainForm.ProgramName );
            }
        }

        /// <summary>
        /// 配賦基準変更画面開く
        /// </summary>
        public bool ShowAllocationBasisChangeDialog() {
            // Basis fields are copied into the dialog and copied back only on OK, so cancelling
            // leaves the allocation as it was. The basis id is exchanged only in batch mode.
            using(AllocationBasisChangeDialog<A280InputEntity> dialog = new AllocationBasisChangeDialog<A280InputEntity>( InputProgramClass, this )) {
                if(IsBatchAllocation) {
                    dialog.AllocationBasisId = m_BEInputAllocation.AllocationBasisId;
                }
                dialog.AllocationBasis = m_BEInputAllocation.AllocationBasis;
                dialog.CalcKmkId = m_BEInputAllocation.CalcKmkId;
                dialog.CalcHojoId = m_BEInputAllocation.CalcHojoId;
                dialog.CalcShoId = m_BEInputAllocation.CalcShoId;
                dialog.CalculationCode = m_BEInputAllocation.CalculationCode;
                dialog.CalcDateFrom = m_BEInputAllocation.CalcPeriodFrom;
                dialog.CalcDateTo = m_BEInputAllocation.CalcPeriodTo;
                dialog.JournalClassFrom = m_BEInputAllocation.JournalClassCalcFrom;
                dialog.JournalClassTo = m_BEInputAllocation.JournalClassCalcTo;
                if(dialog.ShowDialog( MainForm ) != DialogResult.OK) {
                    return false;
                }

                if(IsBatchAllocation) {
                    m_BEInputAllocation.AllocationBasisId = dialog.AllocationBasisId;
                }
                m_BEInputAllocation.AllocationBasis = dialog.AllocationBasis;
                m_BEInputAllocation.CalcKmkId = dialog.CalcKmkId;
                m_BEInputAllocation.CalcHojoId = dialog.CalcHojoId;
                m_BEInputAllocation.CalcShoId = dialog.CalcShoId;
                m_BEInputAllocation.CalculationCode = dialog.CalculationCode;
                m_BEInputAllocation.CalcPeriodFrom = dialog.CalcDateFrom;
                m_BEInputAllocation.CalcPeriodTo = dialog.CalcDateTo;
                m_BEInputAllocation.JournalClassCalcFrom = dialog.JournalClassFrom;
                m_BEInputAllocation.JournalClassCalcTo = dialog.JournalClassTo;

                List<BEInputSlipAllocationData> dataList = null;
                // In batch mode a chosen basis replaces the rows with ones built from that basis,
                // and journal numbers are assigned to the new rows before ratios are computed.
                if(IsBatchAllocation && m_BEInputAllocation.AllocationBasisId != 0) {
                    dataList = CreateDataListFromAllocationBasis( m_BEInputAllocation );

                    SetJournalNumber( m_BEInputAllocation, dataList );
                }

                // Calculated bases recompute ratios, on the rebuilt rows if any or else on the
                // rows currently in the grid.
                if(m_BEInputAllocation.AllocationBasis != AllocationBasis.Manual) {
                    if(dataList == null) {
                        dataList = MainForm.GetDataList();
                    }
                    DefineRatioByCalc( dataList, m_BEInputAllocation, true );
                }

                // データリスト更新 => GUI更新
                if(dataList != null) {
                    MainForm.UpdateDataList( this.SelectedAllocationKmkUniqueKey, dataList );
                }

                return true;
            }
        }

        /// <summary>
        /// 金額変更画面開く
        /// </summary>
        public bool ShowMoneyChangeDialog() {
            // The dialog receives the tax class, calculation mode and rounding of the current
            // allocation so it can recompute tax from the amounts entered.
            using(AllocationMoneyChangeDialog dialog = new AllocationMoneyChangeDialog( JournalMasters.GetTaxClass( this.m_BEInputAllocation.TaxClassId ), m_BEInputAllocation.TaxCalcMode, GetTaxRoundType(), ClientInfo, Comp )) {
                dialog.Money = m_BEInputAllocation.Money;
                dialog.TaxMoney = m_BEInputAllocation.TaxMoney;
                dialog.TaxOrgMoney = this.m_BEInputAllocation.TaxOrgMoney;
                // Cancel returns false with all three amounts unchanged.
                if(dialog.ShowDialog( MainForm ) != DialogResult.OK) {
                    return false;
                }

                // 値を取る
                this.m_BEInputAllocation.TaxOrgMoney = dialog.TaxOrgMoney;
                m_BEInputAllocation.Money = dialog.Money;
                m_BEInputAllocation.TaxMoney = dialog.TaxMoney;

                return true;
            }
        }

        /// <summary>
        /// Picks the rounding mode from the most specific master that sets one: sub-item, then
        /// sub-account, then account, then the company default. The sub-item is checked only when
        /// the sub-account exists, and neither when the account is missing. Example: account
        /// Round-up, sub-account NotSet, no sub-item gives Round-up.
        /// </summary>
        public TaxRoundType GetTaxRoundType( int kmkId, int hojoId, int shoId ) {
            BEKmk kmk = JournalMasters.GetKmk( kmkId, false );
            if(kmk != null) {
                BEHojo hojo = JournalMasters.GetHojo( hojoId );
                if(hojo != null) {
                    BEHojo sHojo = JournalMasters.GetHojo( shoId );
                    if(sHojo != null) {
                        if(sHojo.TaxRoundMode != TaxRoundType.NotSet) {
                            return sHojo.TaxRoundMode;
                        }
                    }
                    if(hojo.TaxRoundMode != TaxRoundType.NotSet) {
                        return hojo.TaxRoundMode;
                    }
                }
                if(kmk.TaxRoundMode != TaxRoundType.NotSet) {
                    return kmk.TaxRoundMode;
                }
            }
            return Comp.TaxRoundMode;
        }

        /// <summary>
        /// Without a selected allocation key the rounding falls back to Refuse instead of reading
        /// the masters.
        /// </summary>
        private TaxRoundType GetTaxRoundType() {
            if(IsNullOrEmptySelectedKey()) {
                return TaxRoundType.Refuse;
            }
            return GetTaxRoundType( m_BEInputAllocation.KmkId, m_BEInputAllocation.HojoId, m_BEInputAllocation.ShoId );
        }
        #endregion
    }
}
