/*
 * Builds the SQL text for the general ledger queries. The CreateSelectPart methods return SELECT
 * heads over the journal, cash-flow-adjusted journal, budget and auto-transfer tables.
 * AppendWherePhraseSelectIdList and AppendWherePhraseSelectIdListForMatch turn a
 * BEGeneralLedgerIdListCondition into conditions and parameters inside a WhereQueryBuilder that
 * the caller supplies. The constructor fills column-name arrays and dictionaries, which these
 * builders index by FindKmkType or CFCalcType, so their element order is part of the contract.
 * CreateFindPartSubQuery builds a second query over the JD1/JR1 aliases with the match builder and
 * copies its parameters into the outer builder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// 総勘定元帳のデータアクセスクラスです
    /// </summary>
    [ExceptionContext("帳票", "DAREP", ServerLayerType.DataAccess)]
    [LoggingContext]
    [SessionContext(SessionMode.FullAuto)]
    internal partial class DAGeneralLedger : System.ContextBoundObject
    {
        #region メンバ変数
        // 科目および補助項目・集計科目のIDのリストです
        private string[] m_ColumnNameArray;
        private string[] m_BudgetColumnNameArray;
        private string[] m_MatchColumnNameArray;
        private string[] m_KmkColumnNameArray;
        private string[] m_TaxKmkColumnNameArray;
        /// <summary>
        /// The Kmk, Tax, Hojo and Sho arrays are parallel: the same (int)FindKmkType index picks
        /// the journal-data column at [0] and the JournalShikin column at [1] in each of them.
        /// </summary>
        private string[] m_HojoColumnNameArray;
        private string[] m_ShoColumnNameArray;
        private string[] m_CfKmkColumnName;
        private string[] m_CfCyuColumnName;
        private string[] m_CfShoColumnName;
        // CF類推訂正時に使用した科目IDリストのDictionaryです
        private Dictionary<CFCalcType, List<string>> m_CfColumnNameDict;
        // CF類推訂正時に交互仕訳の項目と入れ替えて使用した科目IDリスト
        private Dictionary<CFCalcType, List<string>> m_CfNeighborColumnNameDict;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタです
        /// </summary>
        public DAGeneralLedger()
        {
            // Each array lists its columns in account, sub-account, sho order, so a position means
            // the same level in the journal, budget and match arrays.
            m_ColumnNameArray = new string[]{"JD.KmkId","JD.HojoId","JD.ShoId"};
            m_BudgetColumnNameArray = new string[]{"BD.KmkId","BD.CyuId","BD.ShoId"};
            m_MatchColumnNameArray = new string[]{"JD.MatchKmkId","JD.MatchHojoId","JD.MatchShoId"};

            // Five account columns exist here, but the Tax, Hojo and Sho arrays have only two
            // entries each. A kmkType index above 1 is therefore valid for this array alone.
            m_KmkColumnNameArray = new string[]{"JD.KmkId","JS.ShikinKmkId","JS.ShomiId","JS.KikinId","JS.SubKikinId"};
            m_TaxKmkColumnNameArray = new string[]{"JD.TaxKmkId","JS.TaxShikinKmkId"};
            m_HojoColumnNameArray = new string[]{"JD.HojoId","JS.ShikinCyuId"};
            m_ShoColumnNameArray = new string[]{"JD.ShoId","JS.ShikinShoId"};
            
            // 資金繰り表のときだけ使用するカラム名リスト
            m_CfKmkColumnName = new string[]{"JS.CfDirectKmkId","JS.CfIndirectKmkId","JS.CfDirectTaxKmkId","JS.CfIndirectTaxKmkId","JS.CfAdjustmentKmkId"};
            // All three m_Cf arrays use the same order: direct, indirect, direct tax, indirect
            // tax, adjustment. The dictionaries below hold nine columns per CFCalcType: account,
            // cyu and sho, then the match trio, then the tax trio. In the neighbor dictionary the
            // middle trio is replaced by literal "0" for Direct and by the adjustment columns for
            // InDirect, so positions must stay aligned with m_CfColumnNameDict.
            m_CfCyuColumnName = new string[]{"JS.CfDirectCyuId","JS.CfIndirectCyuId","JS.CfDirectTaxCyuId","JS.CfIndirectTaxCyuId","JS.CfAdjustmentCyuId"};
            m_CfShoColumnName = new string[]{"JS.CfDirectShoId","JS.CfIndirectShoId","JS.CfDirectTaxShoId","JS.CfIndirectTaxShoId","CfAdjustmentShoId"};

            // 資金繰り表計算訂正での交換クエリに使用するカラム名
            m_CfColumnNameDict = new Dictionary<CFCalcType, List<string>>
                                {
                                    {CFCalcType.Direct, new List<string>{"JS.CfDirectKmkId","JS.CfDirectCyuId","JS.CfDirectShoId","JS.MatchCfDirectKmkId","JS.MatchCfDirectCyuId","JS.MatchCfDirectShoId","JS.CfDirectTaxKmkId","JS.CfDirectTaxCyuId","JS.CfDirectTaxShoId"}},
                                    {CFCalcType.InDirect, new List<string>{"JS.CfIndirectKmkId","JS.CfIndirectCyuId","JS.CfIndirectShoId","JS.MatchCfIndirectKmkId","JS.MatchCfIndirectCyuId","JS.MatchCfIndirectShoId","JS.CfIndirectTaxKmkId","JS.CfIndirectTaxCyuId","JS.CfIndirectTaxShoId"}}
                                };
            // 資金繰り表計算訂正で、項目と交互仕訳の項目を入れ替えて使用するカラム名
            m_CfNeighborColumnNameDict = new Dictionary<CFCalcType, List<string>>
                                {
                                    {CFCalcType.Direct, new List<string>{"JS.CfDirectKmkId","JS.CfDirectCyuId","JS.CfDirectShoId","0","0","0","JS.CfDirectTaxKmkId","JS.CfDirectTaxCyuId","JS.CfDirectTaxShoId"}},
                                    {CFCalcType.InDirect, new List<string>{"JS.CfIndirectKmkId","JS.CfIndirectCyuId","JS.CfIndirectShoId","JS.CfAdjustmentKmkId","JS.CfAdjustmentCyuId","JS.CfAdjustmentShoId","JS.CfIndirectTaxKmkId","JS.CfIndirectTaxCyuId","JS.CfIndirectTaxShoId"}}
                                };
        }
        #endregion

        #region 総勘定元帳用データ取得

        /// <summary>
        /// 総勘定元帳用データIDリスト取得のSELECT句の前半部分を作成します
        /// </summary> 
        /// <returns>SELECT句の前半部分</returns>
        protected string CreateSelectPartQuerySelectIdList()
        {
            StringBuilder selectPart = new StringBuilder();
            // JournalRem and JournalShikin are outer joins, so journal lines without a remark or
            // shikin row are kept, with null columns. The shikin join also matches DrCrMode, so
            // each line joins only to the row for its own debit or credit side. DateClass in the
            // output is the stored value divided by 100, unlike the raw JD.DateClass used in the
            // WHERE range.
            selectPart.Append("SELECT JD.BuId AS BuId, JD.HeaderId AS HeaderId, JD.Id AS Id, JD.DateClass / 100 AS DateClass, JD.Number AS Number, JD.LineNumber AS LineNumber, JD.MgrId AS MgrId, JS.Id AS ShikinId FROM JournalData AS JD LEFT OUTER JOIN JournalRem AS JR ON (JD.HeaderId = JR.HeaderId AND JD.LineNumber = JR.LineNumber)");
            selectPart.Append(" LEFT OUTER JOIN JournalShikin AS JS ON (JD.HeaderId = JS.HeaderId AND JD.LineNumber = JS.LineNumber AND JD.DrCrMode = JS.DrCrMode)");

            return selectPart.ToString();
        }

        /// <summary>
        /// Gives the same aliases in the same order as the journal ID list head, so the results
        /// share one shape. DateClass comes from JD.Date instead of a divided DateClass, and
        /// ShikinId is the constant -1 because this table set has no shikin join.
        /// </summary>
        protected string CreateSelectPartQuerySelectCFIdList()
        {
            StringBuilder selectPart = new StringBuilder();
            selectPart.Append("SELECT JD.BuId AS BuId, JD.HeaderId AS HeaderId, JD.Id AS Id, JD.Date AS DateClass, JD.Number AS Number, JD.LineNumber AS LineNumber, JD.MgrId AS MgrId, -1 AS ShikinId FROM CashFlowAdjustedJournalData AS JD LEFT OUTER JOIN CashFlowAdjustedJournalRem AS JR ON (JD.HeaderId = JR.HeaderId AND JD.LineNumber = JR.LineNumber)");

            return selectPart.ToString();
        }

        /// <summary>
        /// 総勘定元帳用予算IDリスト取得のSELECT句の前半部分を作成します
        /// </summary> 
        /// <returns>SELECT句の前半部分</returns>
        protected string CreateSelectPartQuerySelectBudgetIdList(YearMonthType budgetCalc)
        {
            StringBuilder selectPart = new StringBuilder();
            // The two heads differ only in the DateClass source: the header's BudgetDate for
            // yearly budgets, and the data row's MonthBudgetDate otherwise. Id, Number and
            // LineNumber are 0 so the output matches the journal ID list aliases.
            if (budgetCalc == YearMonthType.Year)
            {
                // BudgetDataType = 0 sits in the ON clause rather than in a WHERE. Headers with no
                // matching data row therefore still appear, with null BD columns and a null
                // HeaderId.
                selectPart.Append("SELECT BH.BuId AS BuId, BD.BudgetHeaderId AS HeaderId, (0)AS Id, BH.BudgetDate AS DateClass, (0) AS Number, (0) AS LineNumber, BH.MgrId AS MgrId, 0 AS ShikinId FROM BudgetHeader AS BH LEFT OUTER JOIN BudgetData AS BD ON (BH.Id = BD.BudgetHeaderId AND BD.BudgetDataType = 0)");
            }
            else
            {
                selectPart.Append("SELECT BH.BuId AS BuId, BD.BudgetHeaderId AS HeaderId, (0)AS Id, BD.MonthBudgetDate AS DateClass, (0) AS Number, (0) AS LineNumber, BH.MgrId AS MgrId, 0 AS ShikinId FROM BudgetHeader AS BH LEFT OUTER JOIN BudgetData AS BD ON (BH.Id = BD.BudgetHeaderId AND BD.BudgetDataType = 0)");
            }

            return selectPart.ToString();
        }

        /// <summary>
        /// 自動振替用IDリスト取得のSELECT句の前半部分を作成します
        /// </summary> 
        /// <returns>SELECT句の前半部分</returns>
        protected string CreateSelectPartQuerySelectTransferIdList()
        {
            StringBuilder selectPart = new StringBuilder();
            // Mgr and Bu are inner joins, so journal lines whose manager or department row is
            // missing are dropped. Hojo, HojoUnion, Kmk and BankTransfer are left joins that keep
            // the line, with null codes. BankTransferId and HojoUnionId are output as the constant
            // 0, not read from the joined tables.
            selectPart.Append("SELECT Bu.Id AS buId, JD.HeaderId AS HeaderId, JD.Id AS DataId, JD.DrCrMode AS DrCrMode, JD.MatchKmkId AS MatchKmkId, JD.MatchHojoId AS MatchHojoId, JD.BankTransferState AS BankTransferState, Kmk.Code AS KmkCode, 0 AS BankTransferId, 0 AS HojoUnionId, HojoUnion.Code AS HojoCode, Mgr.Code AS MgrCode, Bu.Code AS BuCode, JD.DateClass / 100 AS DateClass, JD.Number AS Number, JD.LineNumber AS LineNumber FROM JournalData AS JD LEFT OUTER JOIN JournalRem AS JR ON (JD.HeaderId = JR.HeaderId AND JD.LineNumber = JR.LineNumber) INNER JOIN Mgr ON (JD.MgrId = Mgr.Id) INNER JOIN Bu ON (JD.BuId = Bu.Id)");
            selectPart.Append(" LEFT JOIN Hojo AS Hojo ON (JD.HojoId = Hojo.Id)");
            selectPart.Append(" LEFT JOIN HojoUnion AS HojoUnion ON  (Hojo.HojoUnionId = HojoUnion.Id)");
            selectPart.Append(" LEFT JOIN Kmk AS Kmk ON (JD.KmkId = Kmk.Id)");
            selectPart.Append(" LEFT JOIN BankTransfer AS BankTransfer ON (HojoUnion.Id = BankTransfer.HojoUnionId)");

            return selectPart.ToString();
        }

        /// <summary>
        /// 総勘定元帳用データEntity取得のSELECT句の前半部分を作成します
        /// </summary> 
        /// <param name="cFCalcType">CF計算時のみに使用: 直接法のデータか間接法のデータか</param>
        /// <returns>SELECT句の前半部分</returns>
        protected string CreateSelectPartQuerySelectZanData(CFCalcType cFCalcType)
        {
            // 直接か間接に応じて表示用の科目IDを決定する
            int indexValue = (cFCalcType == CFCalcType.Direct) ? 0 : 1;

            StringBuilder selectPart = new StringBuilder();
            // Picks columns by offset from indexValue (0 for direct, 1 for indirect). +2 selects
            // the tax column, and the adjustment column is always [4]. For indirect that is [1]
            // CfIndirectKmkId, [3] CfIndirectTaxKmkId and [4] CfAdjustmentKmkId. The three
            // m_Cf*ColumnName arrays must keep the same order for these offsets to line up.
            selectPart.AppendFormat("SELECT JD.BuId AS BuId, JS.Id AS ShikinId, JD.DrCrMode AS DrCrMode, JD.Money AS Money, JD.TaxMoney AS TaxMoney, {0} AS KmkId, {1} AS TaxKmkId, {2} AS AdjustmentKmkId, {3} AS CyuId, {4} AS TaxCuyId, {5} AS AdjustmentCyuId, {6} AS ShoId, {7} AS TaxShoId, {8} AS AdjustmentShoId, JS.CfReplaceClass AS CfReplaceClass FROM JournalData AS JD LEFT OUTER JOIN JournalRem AS JR ON (JD.HeaderId = JR.HeaderId AND JD.LineNumber = JR.LineNumber)", m_CfKmkColumnName[indexValue], m_CfKmkColumnName[indexValue + 2], m_CfKmkColumnName[4], m_CfCyuColumnName[indexValue], m_CfCyuColumnName[indexValue + 2], m_CfCyuColumnName[4], m_CfShoColumnName[indexValue], m_CfShoColumnName[indexValue + 2], m_CfShoColumnName[4]);
            // The same DrCrMode-matched shikin join as in the ID list head. The JS column picks
            // above refer to this alias, so the join must stay in the FROM.
            selectPart.Append(" LEFT OUTER JOIN JournalShikin AS JS ON (JD.HeaderId = JS.HeaderId AND JD.LineNumber = JS.LineNumber AND JD.DrCrMode = JS.DrCrMode)");

            return selectPart.ToString();
        }

        /// <summary>
        /// Fills the columns the cash-flow-adjusted tables lack with constants. The CASTs give
        /// TaxMoney and CfReplaceClass a definite decimal and smallint type instead of a bare
        /// integer literal.
        /// </summary>
        protected string CreateSelectPartQuerySelectCFZanData()
        {
            StringBuilder selectPart = new StringBuilder();
            selectPart.Append("SELECT JD.BuId AS BuId, -1 AS ShikinId, JD.DrCrMode AS DrCrMode, JD.Money AS Money, CAST(0 as decimal) AS TaxMoney, JD.KmkId AS KmkId, 0 AS TaxKmkId, 0 AS AdjustmentKmkId, JD.HojoId AS CyuId, 0 AS TaxCyuId, 0 AS AdjustmentCyuId, JD.ShoId AS ShoId, 0 AS AdjustmentShoId, 0 AS TaxShoId, CAST(0 as smallint) AS CfReplaceClass FROM CashFlowAdjustedJournalData AS JD LEFT OUTER JOIN CashFlowAdjustedJournalRem AS JR ON (JD.HeaderId = JR.HeaderId AND JD.LineNumber = JR.LineNumber)");

            return selectPart.ToString();        
        }

        /// <summary>
        /// 総勘定元帳用データ取得のWHERE句を作成します
        /// </summary> 
        /// <param name="whereQuery">WHERE句文字列を作成するためのクラス</param>        
        /// <param name="beCondition">噛み合わせ候補取得時の検索条件</param>        
        /// <param name="notAddBuIdPart">部門条件を付与しない？</param>
        /// <param name="kmkType">科目の指定対象</param>        
        /// <param name="isMatchData">噛み合わせ用データ取得用の検索？</param>        
        protected void AppendWherePhraseSelectIdList(WhereQueryBuilder whereQuery, BEGeneralLedgerIdListCondition beCondition, bool notAddBuIdPart, FindKmkType kmkType, bool isMatchData)
        {
            // 条件値の日付を整数値に直す
            int fromDateClass = BEJournalTool.GetDateClass(beCondition.CalcDateFrom, beCondition.JournalClassFrom);
            // Both ends are converted with the same BEJournalTool.GetDateClass rule, and the
            // AppendRange call below makes the range inclusive at both ends (true, true).
            int toDateClass = BEJournalTool.GetDateClass(beCondition.CalcDateTo, beCondition.JournalClassTo);

            // 締日の条件部分を作成する
            whereQuery.AppendRange("JD.DateClass", new BERangeCondition<int>(fromDateClass,true,toDateClass,true));

            // An empty KmkIdList adds no account condition at all, so every account in the range
            // qualifies.
            if(beCondition.KmkIdList.Count > 0)
            {
                // (int)kmkType indexes the column name arrays, so the FindKmkType values must
                // follow the array order. The tax array has only two entries (JD.TaxKmkId,
                // JS.TaxShikinKmkId), so only Kmk and Shikin take this branch.
                if (!beCondition.IsInTax && (kmkType == FindKmkType.Normal || kmkType == FindKmkType.Shikin))
                {
                    // 科目配列内のIDをループして、科目ID/税抜科目IDのどちらかにマッチしているかどうかを調べる
                    // 科目と税抜科目IDを連結して科目IDリストを作る

                    StringBuilder sb = new StringBuilder();

                    // Each ID gets its own parameter named from the chosen column with '.'
                    // replaced by '_' and a running index. For example, with index 0 (JD.KmkId)
                    // and KmkIdList {10, 20}, the placeholders are @JD_KmkId0 and @JD_KmkId1,
                    // bound to 10 and 20 as Int32.
                    int valueCount = 0;
                    foreach (int value in beCondition.KmkIdList)
                    {
                        if (valueCount != 0)
                        {
                            sb.Append(", ");
                        }

                        sb.AppendFormat("@{0}{1}", m_KmkColumnNameArray[(int)kmkType].Replace('.', '_'), valueCount.ToString());
                        whereQuery.Parameters.Add(DatabaseFactory.CreateParameter(string.Format("@{0}", m_KmkColumnNameArray[(int)kmkType].Replace('.', '_')) + valueCount.ToString(), System.Data.DbType.Int32, value));
                        valueCount++;
                    }

                    // Both IN lists reuse the same placeholder string. For the example above this
                    // appends " AND ((JD.KmkId IN (@JD_KmkId0, @JD_KmkId1)) OR (JD.TaxKmkId IN
                    // (@JD_KmkId0, @JD_KmkId1)))", so one set of parameters serves both columns.
                    whereQuery.AppendQueryFormat(" AND (({0} IN ({2})) OR ({1} IN ({2})))", m_KmkColumnNameArray[(int)kmkType], m_TaxKmkColumnNameArray[(int)kmkType], sb);
                }
                else
                {
                    // The plain IN filter is used on the column chosen by kmkType when amounts are
                    // viewed tax-inclusive or when the target is neither Kmk nor Shikin.
                    whereQuery.AppendCollection(m_KmkColumnNameArray[(int)kmkType], beCondition.KmkIdList);
                }

                // For Shikin, the condition on JS.ShikinReplaceClass is also added, but only when
                // accounts were given.
                if (kmkType == FindKmkType.Shikin)
                {
                    // 消身取引条件を追加
                    whereQuery.Append<bool>("JS.ShikinReplaceClass", true);
                }
            }

            // A HojoId of zero or less means no sub-account filter. With IsInTax false and kmkType
            // Shikin, the match is on either ShikinCyuId or TaxShikinCyuId. The ID is formatted
            // into the SQL text, not passed as a parameter.
            if (beCondition.HojoId > 0)
            {
                if(!beCondition.IsInTax && kmkType == FindKmkType.Shikin)
                {
                    // 相手を見るのが消身　かつ　税込で見る場合は消身と税消身どちらかにマッチしたものを見る
                    whereQuery.AppendSubQuery(string.Format(" (JS.ShikinCyuId = ({0})) OR (JS.TaxShikinCyuId = ({0}))", beCondition.HojoId));
                }
                else
                {
                    // Otherwise the filter uses the single column at the kmkType index, JD.HojoId
                    // or JS.ShikinCyuId.
                    whereQuery.Append<int>(m_HojoColumnNameArray[(int)kmkType], beCondition.HojoId);
                }
            }
            // Same rule as HojoId above, applied to the sho level and the Sho column array.
            if (beCondition.ShoId > 0)
            {
                if (!beCondition.IsInTax && kmkType == FindKmkType.Shikin)
                {
                    // 相手を見るのが消身　かつ　税込で見る場合は消身と税消身どちらかにマッチしたものを見る
                    whereQuery.AppendSubQuery(string.Format(" (JS.ShikinShoId  = ({0})) OR (JS.TaxShikinShoId = ({0}))", beCondition.ShoId));
                }
                else
                {
                    whereQuery.Append<int>(m_ShoColumnNameArray[(int)kmkType], beCondition.ShoId);
                }
            }

            // When notAddBuIdPart is true, no department or manager condition is added. The prefix
            // "Match" is inserted or left out of the column name according to isMatchData.
            if (!notAddBuIdPart)
            {
                // 部門条件を付与する
                // 噛合せデータ取得時は部門条件だけ変更するため、カラム名を変数化しておく
                string matchKey = (isMatchData) ? string.Empty : "Match";

                // Order matters here. An empty BuIdList falls back to the manager filter only when
                // MgrId is non-zero, and an empty list with MgrId 0 adds no organisation filter.
                // One department uses equality, and several use an IN list.
                if (beCondition.BuIdList.Count == 0 && beCondition.MgrId != 0)
                {
                    whereQuery.Append<int>("JD.MgrId", beCondition.MgrId);
                }
                else if(beCondition.BuIdList.Count == 1)
                {
                    whereQuery.Append<int>("JD." + matchKey + "BuId", beCondition.BuIdList[0]);
                }
                else if(beCondition.BuIdList.Count > 1)
                {
                    whereQuery.AppendCollection("JD."+ matchKey + "BuId",beCondition.BuIdList);
                }
            }

            // ここから該当データに限る（伝票番号や相手科目等）の条件
            if (beCondition.UsedDetails)
            {
                // ここから該当データに限る条件の場合

                // 伝票番号で絞り込む
                whereQuery.AppendRange("JD.Number", new BERangeCondition<int>(beCondition.JournalNumFrom, true, beCondition.JournalNumTo, true));

                // 噛合せデータ取得時は相手科目のカラム名を変数化しておく
                string matchKey = (isMatchData) ? "Match" : string.Empty;

                // 該当データ科目が指定された場合
                if (beCondition.IsSpecifiedMatchKmk)
                {
                    // AppendNull with false is used here, whereas the empty-summary case below
                    // passes true. The match data prefix applies to TaxClassId as well as to the
                    // account, Hojo and Sho columns.
                    whereQuery.AppendNull("JD." + matchKey + "TaxClassId", false);
                }
                // Each detail filter is independent and is skipped when its value is empty or not
                // positive, so any combination can be given.
                if (beCondition.MatchKmkIdList.Count != 0)
                {
                    whereQuery.AppendCollection("JD." + matchKey + "KmkId", beCondition.MatchKmkIdList);
                }
                if (beCondition.MatchHojoId > 0)
                {
                    whereQuery.Append<int>("JD." + matchKey + "HojoId", beCondition.MatchHojoId);
                }
                if (beCondition.MatchShoId > 0)
                {
                    whereQuery.Append<int>("JD." + matchKey + "ShoId", beCondition.MatchShoId);
                }
            }

            // IsRemEmpty takes precedence: when it is set, Rem1 and Rem2 are ignored entirely.
            if (beCondition.IsRemEmpty)
            {
                // 摘要にNULLを設定されている場合、摘要が設定されていないデータに限る
                whereQuery.AppendNull("JR.Summary", true);
            }
            else
            {
                // ここから自由摘要の検索
                bool remcond1 = !string.IsNullOrEmpty(beCondition.Rem1);
                bool remcond2 = !string.IsNullOrEmpty(beCondition.Rem2);

                // The non-short-circuit & is harmless here, since both operands are plain bools
                // already computed.
                if (remcond1 & remcond2)
                {
                    // 摘要が二件設定されている場合
                    string remCondKey = string.Empty;

                    // RemType decides whether both LIKE terms must hold (AND) or either one is
                    // enough (OR).
                    switch (beCondition.RemType)
                    {
                        case RemType.And:
                            remCondKey = "AND";
                            break;
                        case RemType.Or:
                            remCondKey = "OR";
                            break;
                    }

                    whereQuery.AppendQueryFormat(" AND ((JR.Summary LIKE @Summary1) {0} (JR.Summary LIKE @Summary2))", remCondKey);
                    // User text is escaped with EscapeLikeString before it is wrapped in '%', so
                    // wildcard characters typed by the user are matched literally and the term
                    // matches anywhere in the summary. For example, Rem1 "rent" becomes "%rent%"
                    // after escaping. The parameter length is 258.
                    whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@Summary1", System.Data.DbType.String, 258, "%" + DatabaseFactory.EscapeLikeString(beCondition.Rem1) + "%"));
                    whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@Summary2", System.Data.DbType.String, 258, "%" + DatabaseFactory.EscapeLikeString(beCondition.Rem2) + "%"));

                }
                else if (remcond1)
                {
                    // 摘要一件目のみ設定されている場合
                    whereQuery.AppendQuery(" AND (JR.Summary LIKE @Summary1)");
                    whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@Summary1", System.Data.DbType.String, 258, "%" + DatabaseFactory.EscapeLikeString(beCondition.Rem1) + "%"));
                }
                else if (remcond2)
                {
                    // 摘要二件目のみ設定されている場合
                    whereQuery.AppendQuery(" AND (JR.Summary LIKE @Summary1)");
                    // When only Rem2 is given it is still bound to @Summary1, so the SQL text is
                    // the same as in the Rem1-only case.
                    whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@Summary1", System.Data.DbType.String, 258, "%" + DatabaseFactory.EscapeLikeString(beCondition.Rem2) + "%"));
                }
            }

            // A null LabelSetting skips both label conditions. The ID condition is added only when
            // there are IDs or IncludeNoLabel is set.
            if (beCondition.LabelSetting != null)
            {
                if (beCondition.LabelSetting.IdList.Count > 0 || beCondition.LabelSetting.IncludeNoLabel)
                {
                    if (beCondition.LabelSetting.IncludeNoLabel)
                    {
                        // The ints are lifted to int? so that a null entry can be appended,
                        // letting the condition also cover rows with no label.
                        List<int?> condList = new List<int?>();
                        condList.AddRange(beCondition.LabelSetting.IdList.Select(id => (int?)id));
                        condList.Add(null);
                        whereQuery.AppendCollection("JR.LabelId", condList, true);
                    }
                    else
                    {
                        whereQuery.AppendCollection("JR.LabelId", beCondition.LabelSetting.IdList, true);
                    }
                }
                if (!string.IsNullOrEmpty(beCondition.LabelSetting.Text))
                {
                    // Independent of the ID list: a label text condition can be combined with the
                    // label ID condition.
                    whereQuery.AppendLike("JR.LabelString", beCondition.LabelSetting.Text, 30);
                }
            }

            // Registered lines are always included. Deleted lines are added only when IsDelLine is
            // set, and the state filter is appended last, after the InTranType filter.
            List<JournalState> states = new List<JournalState>();
            states.Add(JournalState.Registered);
            if (beCondition.IsDelLine)
            {
                states.Add(JournalState.Deleted);
            }
            // 区分で絞り込む
            if (beCondition.IsInTranType && beCondition.InTranTypeList.Count > 0)
            {
                // The transaction-type filter needs both the flag and a non-empty list; either
                // alone adds nothing.
                whereQuery.AppendCollection("JR.InTranType", beCondition.InTranTypeList);
            }
            whereQuery.AppendCollection("JD.State", states);
        }

        /// <summary>
        /// 噛合せ条件の絞込みにおいて、AppendWherePhraseSelectIdListとは独立した部分
        /// </summary> 
        /// <param name="whereQuery">WHERE句文字列を作成するためのクラス</param>        
        /// <param name="beCondition">噛み合わせ候補取得時の検索条件</param>        
        /// <param name="notAddBuIdPart">部門条件を付与しない？</param>
        /// <returns>絞り込み用のクエリ</returns>
        private string CreateFindPartSubQuery(WhereQueryBuilder whereQuery, BEGeneralLedgerIdListCondition beCondition, bool notAddBuIdPart)
        {
            // Selects HeaderId, DrCrMatchNumber and DrCrMode from JD1/JR1. The aliases differ from
            // JD/JR so that this query can be nested in an outer query that uses JD and JR.
            StringBuilder findPartSubQuery = new StringBuilder();
            findPartSubQuery.Append(@"SELECT JD1.HeaderId AS HeaderId, JD1.DrCrMatchNumber AS DrCrMatchNumber, JD1.DrCrMode AS DrCrMode");
            findPartSubQuery.Append(" FROM JournalData AS JD1 LEFT OUTER JOIN JournalRem AS JR1 ON (JD1.HeaderId = JR1.HeaderId AND JD1.LineNumber = JR1.LineNumber)");

            if (beCondition != null)
            {
                // The inner builder is given findPartSubQuery itself, so the WHERE text it appends
                // lands directly in the returned string.
                WhereQueryBuilder findWhereQuery = new WhereQueryBuilder(findPartSubQuery);
                AppendWherePhraseSelectIdListForMatch(findWhereQuery, beCondition, notAddBuIdPart);


                // Only the parameters are carried over to the outer builder. The SQL text stays in
                // findPartSubQuery, so the caller must embed the returned string in the same
                // command as whereQuery.
                whereQuery.Parameters.AddRange(findWhereQuery.Parameters);
            }

            // With a null beCondition the result is the bare SELECT/FROM with no WHERE conditions.
            return findPartSubQuery.ToString();
        }

        /// <summary>
        /// 仕訳サーチの噛合せ条件で二段階絞込み検索のためのクエリ取得のWHERE句を作成します
        /// </summary> 
        /// <param name="whereQuery">WHERE句文字列を作成するためのクラス</param>        
        /// <param name="beCondition">噛み合わせ候補取得時の検索条件</param>        
        /// <param name="notAddBuIdPart">部門条件を付与しない？</param>
        protected void AppendWherePhraseSelectIdListForMatch(WhereQueryBuilder whereQuery, BEGeneralLedgerIdListCondition beCondition, bool notAddBuIdPart)
        {
            // 条件値の日付を整数値に直す
            int fromDateClass = BEJournalTool.GetDateClass(beCondition.CalcDateFrom, beCondition.JournalClassFrom);
            // Same inclusive date range as the main builder, but on the JD1 alias.
            int toDateClass = BEJournalTool.GetDateClass(beCondition.CalcDateTo, beCondition.JournalClassTo);

            // 締日の条件部分を作成する
            whereQuery.AppendRange("JD1.DateClass", new BERangeCondition<int>(fromDateClass, true, toDateClass, true));

            // The roles are swapped compared with AppendWherePhraseSelectIdList. The searched
            // accounts filter JD1.MatchKmkId here, and MatchKmkIdList filters JD1.KmkId further
            // down.
            if (beCondition.KmkIdList.Count > 0)
            {
                whereQuery.AppendCollection("JD1.MatchKmkId", beCondition.KmkIdList);
                // When accounts are given, MatchTaxClassId also gets the AppendNull check with
                // false.
                whereQuery.AppendNull("JD1.MatchTaxClassId", false);
            }
            if (beCondition.HojoId > 0)
            {
                whereQuery.Append<int>("JD1.MatchHojoId", beCondition.HojoId);
            }

            if (beCondition.ShoId > 0)
            {
                whereQuery.Append<int>("JD1.MatchShoId", beCondition.ShoId);
            }

            // ここから該当データに限る（伝票番号や相手科目等）の条件
            if (beCondition.UsedDetails)
            {
                // 伝票番号で絞り込む
                whereQuery.AppendRange("JD1.Number", new BERangeCondition<int>(beCondition.JournalNumFrom, true, beCondition.JournalNumTo, true));
                

                // 該当データ科目が指定された場合
                if (beCondition.IsSpecifiedMatchKmk)
                {
                    // The detail block mirrors the main builder with the match data prefix already
                    // resolved: TaxClassId, KmkId, HojoId and ShoId of JD1 itself.
                    whereQuery.AppendNull("JD1.TaxClassId", false);
                }
                if (beCondition.MatchKmkIdList.Count != 0)
                {
                    whereQuery.AppendCollection("JD1.KmkId", beCondition.MatchKmkIdList);
                }
                if (beCondition.MatchHojoId > 0)
                {
                    whereQuery.Append<int>("JD1.HojoId", beCondition.MatchHojoId);
                }
                if (beCondition.MatchShoId > 0)
                {
                    whereQuery.Append<int>("JD1.ShoId", beCondition.MatchShoId);
                }
                
            }

            // Same precedence as the main builder: the manager only when the department list is
            // empty and MgrId is non-zero. Departments are matched against JD1.MatchBuId.
            if (!notAddBuIdPart)
            {
                // 部門条件を付与する
                if (beCondition.BuIdList.Count == 0 && beCondition.MgrId != 0)
                {
                    whereQuery.Append<int>("JD1.MgrId", beCondition.MgrId);
                }
                else if (beCondition.BuIdList.Count == 1)
                {
                    whereQuery.Append<int>("JD1.MatchBuId", beCondition.BuIdList[0]);
                }
                else if (beCondition.BuIdList.Count > 1)
                {
                    whereQuery.AppendCollection("JD1.MatchBuId", beCondition.BuIdList);
                }
            }

            // Unlike the main builder, the empty-summary condition applies only when UsedDetails
            // is also set. Otherwise the Rem1/Rem2 text search runs even if IsRemEmpty is true.
            if (beCondition.UsedDetails && beCondition.IsRemEmpty)
            {
                // 摘要にNULLを設定されている場合、摘要が設定されていないデータに限る
                whereQuery.AppendNull("JR1.Summary",true);
            }
            else
            {
                // ここから自由摘要の検索
                bool remcond1 = !string.IsNullOrEmpty(beCondition.Rem1);
                bool remcond2 = !string.IsNullOrEmpty(beCondition.Rem2);

                if (remcond1 & remcond2)
                {
                    // 摘要が二件設定されている場合
                    string remCondKey = string.Empty;

                    switch (beCondition.RemType)
                    {
                        case RemType.And:
                            remCondKey = "AND";
                            break;
                        case RemType.Or:
                            remCondKey = "OR";
                            break;
                    }

                    // The names @Summary1_1 and @Summary1_2 differ from the main builder's
                    // @Summary1 and @Summary2. CreateFindPartSubQuery merges these parameters into
                    // the outer builder's collection, so the two sets must not share a name.
                    whereQuery.AppendQueryFormat(" AND ((JR1.Summary LIKE @Summary1_1) {0} (JR1.Summary LIKE @Summary1_2))", remCondKey);
                    whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@Summary1_1", System.Data.DbType.String, 258, "%" + DatabaseFactory.EscapeLikeString(beCondition.Rem1) + "%"));
                    whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@Summary1_2", System.Data.DbType.String, 258, "%" + DatabaseFactory.EscapeLikeString(beCondition.Rem2) + "%"));
                }
                else if (remcond1)
                {
                    // 摘要一件目のみ設定されている場合
                    whereQuery.AppendQuery(" AND (JR1.Summary LIKE @Summary1_1)");
                    whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@Summary1_1", System.Data.DbType.String, 258, "%" + DatabaseFactory.EscapeLikeString(beCondition.Rem1) + "%"));
                }
                else if (remcond2)
                {
                    // 摘要二件目のみ設定されている場合
                    whereQuery.AppendQuery(" AND (JR1.Summary LIKE @Summary1_1)");
                    // As in the main builder, Rem2 alone is bound to the first parameter name,
                    // @Summary1_1.
                    whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@Summary1_1", System.Data.DbType.String, 258, "%" + DatabaseFactory.EscapeLikeString(beCondition.Rem2) + "%"));
                }
            }

            // Same label logic as the main builder, on the JR1 alias.
            if (beCondition.LabelSetting != null)
            {
                if (beCondition.LabelSetting.IdList.Count > 0 || beCondition.LabelSetting.IncludeNoLabel)
                {
                    if (beCondition.LabelSetting.IncludeNoLabel)
                    {
                        List<int?> condList = new List<int?>();
                        condList.AddRange(beCondition.LabelSetting.IdList.Select(id => (int?)id));
                        condList.Add(null);
                        whereQuery.AppendCollection("JR1.LabelId", condList, true);
                    }
                    else
                    {
                        whereQuery.AppendCollection("JR1.LabelId", beCondition.LabelSetting.IdList, true);
                    }
                }
                if (!string.IsNullOrEmpty(beCondition.LabelSetting.Text))
                {
                    whereQuery.AppendLike("JR1.LabelString", beCondition.LabelSetting.Text, 30);
                }
            }

            // Same state rule: always Registered, plus Deleted when IsDelLine is set.
            List<JournalState> states = new List<JournalState>();
            states.Add(JournalState.Registered);
            if (beCondition.IsDelLine)
            {
                states.Add(JournalState.Deleted);
            }
            // 区分で絞り込む
            if (beCondition.IsInTranType && beCondition.InTranTypeList.Count > 0)
            {
                whereQuery.AppendCollection("JR1.InTranType", beCondition.InTranTypeList);
            }
            // The state condition on JD1.State is appended last, after the optional JR1.InTranType
            // filter.
            whereQuery.AppendCollection("JD1.State", states);
        }
        #endregion
    }
}
