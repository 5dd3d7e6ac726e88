/*
 * Links general-ledger detail rows in place to their journal header, Shikin and CashFlow records
 * and master data. It does this by turning each supplied list into a dictionary once and then
 * resolving every detail's ids against those dictionaries. Headers are matched on a composite
 * string of journal id, Previous flag, source type and date, and Shikin and CashFlow records on
 * journal id, debit/credit mode and line number. Master data is keyed on Id, and a detail flagged
 * Previous reads Mgr, Bu, Hojo and match-account data from the prior-year dictionaries instead. A
 * missing header, Shikin or CashFlow leaves null, while missing master data leaves an empty
 * placeholder object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 総勘定元帳データ返却用のBEのExtensionクラスです。
    /// </summary>
    public static class BEGeneralLedgerDataExtension
    {
        /// <summary>
        /// ディクショナリを参照しBEを関連付けます。
        /// </summary>
        /// <param name="detailList">明細情報リスト</param>
        /// <param name="headerList">伝票ヘッダ情報リスト</param>
        /// <param name="shikinList">資金繰り情報リスト</param>
        /// <param name="cashFlowList">資金繰り伝票情報リスト</param>
        /// <param name="mgrList">管理情報リスト</param>
        /// <param name="buList">部門情報リスト</param>
        /// <param name="kmkList">勘定科目情報リスト</param>
        /// <param name="hojoList">補助情報リスト</param>
        /// <param name="taxClassList">課税区分情報リスト</param>
        /// <param name="labelList">ラベル情報リスト</param>
        /// <param name="previousMgrList">管理情報前年用リスト</param>
        /// <param name="previousBuList">部門情報前年用リスト</param>
        /// <param name="previousKmkList">勘定科目情報前年用リスト</param>
        /// <param name="previousHojoList">補助情報前年用リスト</param>
        public static void Join(this List<BEGeneralLedgerData> detailList, List<BEGeneralLedgerHeader> headerList,
            List<BEGeneralLedgerShikin> shikinList, List<BEGeneralLedgerCashFlow> cashFlowList, IList<BEMgr> mgrList,
            IList<BEBu> buList, IList<BEKmk> kmkList, IList<BEHojoSimple> hojoList, IList<BETaxClass> taxClassList,
            IList<BELabel> labelList, IList<BEMgr> previousMgrList, IList<BEBu> previousBuList,
            IList<BEKmk> previousKmkList, IList<BEHojoSimple> previousHojoList)
        {
            // Builds the header key from the id, the Previous flag, the numeric SourceType and the
            // date, joined by hyphens. For example, id 15, previous false and a SourceType that
            // casts to 2 give "15-False-2-" followed by the date's string form. The dictionary is
            // keyed from each header's Date, but the lookup passes the detail's BudgetDate, so
            // both values must render identically for a header to be found.
            Func<int, bool, GeneralLedgerSourceType, TORMETO.BaseFramework.IntDate, string> GetHeaderKey = (id, previous, SourceType, date) => $"{id}-{previous}-{(int)SourceType}-{date}";
            Func<int, int, int, string> GetShikinKey = (id, drCr, lineNumber) =>
            {
                StringBuilder key = new StringBuilder();

                key.Append(id.ToString());
                key.Append("-");
                key.Append(drCr.ToString());
                key.Append("-");
                key.Append(lineNumber.ToString());

                return key.ToString();
            };

            //ディクショナリを作成
            Dictionary<string, BEGeneralLedgerHeader> header_D = headerList.ToDictionary(k => GetHeaderKey(k.JournalHeaderId, k.Previous, k.SourceType, k.Date));
            // ToDictionary throws ArgumentException when two records produce the same key, so each
            // of these lists may hold at most one record per key. A null list makes it throw
            // ArgumentNullException.
            Dictionary<string, BEGeneralLedgerShikin> shikin_D = shikinList.ToDictionary(k => GetShikinKey(k.JournalHeaderId, (int)k.DrCrMode, k.LineNumber));
            Dictionary<string, BEGeneralLedgerCashFlow> cash_D = cashFlowList.ToDictionary(k => GetShikinKey(k.JournalHeaderId, (int)k.DrCrMode, k.LineNumber));
            // Current-year master lists are indexed by Id. A duplicate Id throws, and unlike the
            // prior-year lists they are not null-checked.
            Dictionary<int, BEKmk> kmk_D = kmkList.ToDictionary(k => k.Id);
            Dictionary<int, BEHojoSimple> hojo_D = hojoList.ToDictionary(k => k.Id);
            Dictionary<int, BELabel> label_D = labelList.ToDictionary(k => k.Id);
            Dictionary<int, BETaxClass> taxClass_D = taxClassList.ToDictionary(k => k.Id);
            Dictionary<int, BEMgr> mgr_D = mgrList.ToDictionary(k => k.Id);
            Dictionary<int, BEBu> bu_D = buList.ToDictionary(k => k.Id);

            //NULLチェック
            Dictionary<int, BEKmk> previousKmk_D = previousKmkList != null ? previousKmkList.ToDictionary(target => target.Id) : new Dictionary<int, BEKmk>();
            // A null prior-year list becomes an empty dictionary. In that case every prior-year
            // lookup misses and a Previous detail receives empty placeholders instead of an
            // exception.
            Dictionary<int, BEHojoSimple> previousHojo_D = previousHojoList != null ? previousHojoList.ToDictionary(target => target.Id) : new Dictionary<int, BEHojoSimple>();
            Dictionary<int, BEBu> previousBu_D = previousBuList != null ? previousBuList.ToDictionary(target => target.Id) : new Dictionary<int, BEBu>();
            Dictionary<int, BEMgr> previousMgr_D = previousMgrList != null ? previousMgrList.ToDictionary(target => target.Id) : new Dictionary<int, BEMgr>();

            // 参照渡し用のダミーオブジェクト
            BEGeneralLedgerHeader head = null;
            // These out variables are declared outside the lambda and captured, so every lookup in
            // every iteration overwrites the same locals. TryGetValue sets them to null on a miss,
            // which is why each assignment only takes the value through the ternary when the
            // lookup succeeded.
            BEGeneralLedgerShikin shikin = null;
            BEGeneralLedgerCashFlow cash = null;
            BEKmk kmk = null;
            BEHojoSimple hojo = null;
            BEHojoSimple sho = null;
            BETaxClass tax = null;
            BELabel label = null;
            BEMgr mgr = null;
            BEBu bu = null;

            // Mutates each detail object in place, and an empty detail list leaves everything
            // untouched. Assigned master objects are the same instances held in the input lists,
            // so many details can point at one BEKmk or BEHojoSimple, and changing it through one
            // detail shows on all.
            detailList.ForEach((detail) =>
            {
                //伝票ヘッダ情報をセット
                detail.Header = header_D.TryGetValue(GetHeaderKey(detail.JournalHeaderId, detail.Previous, detail.SourceType,detail.BudgetDate), out head) ? head : null;
                //資金繰り情報をセット（データがなければnull）
                detail.Shikin = shikin_D.TryGetValue(GetShikinKey(detail.JournalHeaderId, (int)detail.DrCrMode, detail.LineNumber), out shikin) ? shikin : null;

                // Only Journal-sourced details look up a CashFlow record. Details of other source
                // types keep whatever CashFlow value they already carried, and a non-null one
                // still goes through the linking block below.
                if (detail.SourceType == GeneralLedgerSourceType.Journal)
                {
                    // 通常振替伝票の時のみ
                    //資金繰り伝票情報をセット（データがなければnull）
                    detail.CashFlow = cash_D.TryGetValue(GetShikinKey(detail.JournalHeaderId, (int)detail.DrCrMode, detail.LineNumber), out cash) ? cash : null;
                }

                // Shikin sub-links always use the current-year kmk_D and hojo_D, even when the
                // detail is flagged Previous. A missed account creates a fresh BEKmk per field,
                // while a missed Hojo shares the single BEHojoSimple.Empty instance.
                if (detail.Shikin != null)
                {
                    //資金繰り勘定科目情報をセット（データがなければ空のBEKmkをセット）
                    detail.Shikin.ShikinKmk = kmk_D.TryGetValue(detail.Shikin.ShikinKmkId, out kmk) ? kmk : new BEKmk();
                    //資金繰り中補助情報をセット（データがなければ空のBEHojoSimpleをセット）
                    detail.Shikin.ShikinCyu = hojo_D.TryGetValue(detail.Shikin.ShikinCyuId, out hojo) ? hojo : BEHojoSimple.Empty;
                    //資金繰り小補助情報をセット（データがなければ空のBEHojoSimpleをセット）
                    detail.Shikin.ShikinSho = hojo_D.TryGetValue(detail.Shikin.ShikinShoId, out sho) ? sho : BEHojoSimple.Empty;
                    //相手科目資金繰り勘定科目情報をセット（データがなければ空のBEKmkをセット）
                    detail.Shikin.MatchShikinKmk = kmk_D.TryGetValue(detail.Shikin.MatchShikinKmkId, out kmk) ? kmk : new BEKmk();
                    //相手科目資金繰り中補助情報をセット（データがなければ空のBEHojoSimpleをセット）
                    detail.Shikin.MatchShikinCyu = hojo_D.TryGetValue(detail.Shikin.MatchShikinCyuId, out hojo) ? hojo : BEHojoSimple.Empty;
                    //相手科目資金繰り小補助情報をセット（データがなければ空のBEHojoSimpleをセット）
                    detail.Shikin.MatchShikinSho = hojo_D.TryGetValue(detail.Shikin.MatchShikinShoId, out sho) ? sho : BEHojoSimple.Empty;
                    //資金繰り課税区分勘定科目情報をセット（データがなければ空のBEKmkをセット）
                    detail.Shikin.TaxShikinKmk = kmk_D.TryGetValue(detail.Shikin.TaxShikinKmkId, out kmk) ? kmk : new BEKmk();
                    //資金繰り課税区分中補助情報をセット（データがなければ空のBEHojoSimpleをセット）
                    detail.Shikin.TaxShikinCyu = hojo_D.TryGetValue(detail.Shikin.TaxShikinCyuId, out hojo) ? hojo : BEHojoSimple.Empty;
                    //資金繰り課税区分小補助情報をセット（データがなければ空のBEHojoSimpleをセット）
                    detail.Shikin.TaxShikinSho = hojo_D.TryGetValue(detail.Shikin.TaxShikinShoId, out sho) ? sho : BEHojoSimple.Empty;
                    //消費税勘定科目情報をセット（データがなければ空のBEKmkをセット）
                    detail.Shikin.Shomi = kmk_D.TryGetValue(detail.Shikin.ShomiId, out kmk) ? kmk : new BEKmk();
                    //期勘定科目情報をセット（データがなければ空のBEKmkをセット）
                    detail.Shikin.Kikin = kmk_D.TryGetValue(detail.Shikin.KikinId, out kmk) ? kmk : new BEKmk();
                    //補助期勘定科目情報をセット（データがなければ空のBEKmkをセット）
                    detail.Shikin.SubKikin = kmk_D.TryGetValue(detail.Shikin.SubKikinId, out kmk) ? kmk : new BEKmk();
                }

                // CashFlow sub-links follow the same rules as the Shikin block: current-year
                // dictionaries only, a new BEKmk for each missed account and the shared
                // BEHojoSimple.Empty for a missed Hojo. The single hojo variable receives both Cyu
                // and Sho lookups, which works because each result is assigned before the next
                // lookup overwrites it.
                if (detail.CashFlow != null)
                {
                    //資金繰り文書勘定科目情報をセット（データがなければ空のBEKmkをセット）
                    detail.CashFlow.CfKmk = kmk_D.TryGetValue(detail.CashFlow.CfKmkId, out kmk) ? kmk : new BEKmk();
                    //資金繰り文書中補助情報を検索しセット（データがなければ空のBEHojoSimpleをセット）
                    detail.CashFlow.CfCyu = hojo_D.TryGetValue(detail.CashFlow.CfCyuId, out hojo) ? hojo : BEHojoSimple.Empty;
                    //資金繰り文書小補助情報をセット（データがなければ空のBEHojoSimpleをセット）
                    detail.CashFlow.CfSho = hojo_D.TryGetValue(detail.CashFlow.CfShoId, out hojo) ? hojo : BEHojoSimple.Empty;
                    //相手科目資金繰り文書科目情報をセット（データがなければ空のBEKmkをセット）
                    detail.CashFlow.MatchCfKmk = kmk_D.TryGetValue(detail.CashFlow.MatchCfKmkId, out kmk) ? kmk : new BEKmk();
                    //相手科目資金繰り文書中補助情報を検索しセット（データがなければ空のBEHojoSimpleをセット）
                    detail.CashFlow.MatchCfCyu = hojo_D.TryGetValue(detail.CashFlow.MatchCfCyuId, out hojo) ? hojo : BEHojoSimple.Empty;
                    //相手科目資金繰り文書小補助情報をセット（データがなければ空のBEHojoSimpleをセット）
                    detail.CashFlow.MatchCfSho = hojo_D.TryGetValue(detail.CashFlow.MatchCfShoId, out hojo) ? hojo : BEHojoSimple.Empty;
                    //資金繰り文書課税区分勘定科目情報をセット（データがなければ空のBEKmkをセット）
                    detail.CashFlow.CfTaxKmk = kmk_D.TryGetValue(detail.CashFlow.CfTaxKmkId, out kmk) ? kmk : new BEKmk();
                    //資金繰り文書課税区分中補助情報を検索しセット（データがなければ空のBEHojoSimpleをセット）
                    detail.CashFlow.CfTaxCyu = hojo_D.TryGetValue(detail.CashFlow.CfTaxCyuId, out hojo) ? hojo : BEHojoSimple.Empty;
                    //資金繰り文書課税区分小補助情報をセット（データがなければ空のBEHojoSimpleをセット）
                    detail.CashFlow.CfTaxSho = hojo_D.TryGetValue(detail.CashFlow.CfTaxShoId, out hojo) ? hojo : BEHojoSimple.Empty;
                    //入出金調整勘定科目情報をセット（データがなければ空のBEKmkをセット）
                    detail.CashFlow.CfAdjustmentKmk = kmk_D.TryGetValue(detail.CashFlow.CfAdjustmentKmkId, out kmk) ? kmk : new BEKmk();
                    //入出金調整中補助情報を検索しセット（データがなければ空のBEHojoSimpleをセット）
                    detail.CashFlow.CfAdjustmentCyu = hojo_D.TryGetValue(detail.CashFlow.CfAdjustmentCyuId, out hojo) ? hojo : BEHojoSimple.Empty;
                    //入出金調整小補助情報をセット（データがなければ空のBEHojoSimpleをセット）
                    detail.CashFlow.CfAdjustmentSho = hojo_D.TryGetValue(detail.CashFlow.CfAdjustmentShoId, out hojo) ? hojo : BEHojoSimple.Empty;
                }

                // The Previous flag selects which master dictionaries serve Mgr, Bu, Hojo, Sho,
                // MatchBu, MatchKmk, MatchHojo and MatchSho. TaxClass, MatchTaxClass and Label
                // come from the current-year dictionaries in both branches. On a miss, Mgr gets a
                // new BEMgr, while MatchKmk gets the shared BEKmk.Empty rather than the new BEKmk
                // used in the Shikin and CashFlow blocks.
                if (!detail.Previous)
                {
                    //管理情報をセット（データがなければ空のBEMgrをセット）
                    detail.Mgr = mgr_D.TryGetValue(detail.MgrId, out mgr) ? mgr : new BEMgr();
                    //部門情報をセット（データがなければ空のBEBuをセット）
                    detail.Bu = bu_D.TryGetValue(detail.BuId, out bu) ? bu : BEBu.Empty;
                    //中補助情報をセット（データがなければ空のBEHojoSimpleをセット）
                    detail.Hojo = hojo_D.TryGetValue(detail.HojoId, out hojo) ? hojo : BEHojoSimple.Empty;
                    //小補助情報をセット（データがなければ空のBEHojoSimpleをセット）
                    detail.Sho = hojo_D.TryGetValue(detail.ShoId, out sho) ? sho : BEHojoSimple.Empty;
                    //課税区分情報をセット（データがなければ空のBETaxClassをセット）
                    detail.TaxClass = taxClass_D.TryGetValue(detail.TaxClassId, out tax) ? tax : BETaxClass.Empty;
                    //相手科目部門情報をセット（データがなければ空のBEBuをセット）
                    detail.MatchBu = bu_D.TryGetValue(detail.MatchBuId, out bu) ? bu : BEBu.Empty;
                    //相手科目勘定科目情報をセット（データがなければ空のBEKmkをセット）
                    detail.MatchKmk = kmk_D.TryGetValue(detail.MatchKmkId, out kmk) ? kmk : BEKmk.Empty;
                    //相手科目中補助情報をセット（データがなければ空のBEHojoSimpleをセット）
                    detail.MatchHojo = hojo_D.TryGetValue(detail.MatchHojoId, out hojo) ? hojo : BEHojoSimple.Empty;
                    //相手科目小補助情報をセット（データがなければ空のBEHojoSimpleをセット）
                    detail.MatchSho = hojo_D.TryGetValue(detail.MatchShoId, out sho) ? sho : BEHojoSimple.Empty;
                    //相手科目課税区分情報をセット（データがなければ空のBETaxClassをセット）
                    detail.MatchTaxClass = taxClass_D.TryGetValue(detail.MatchTaxClassId, out tax) ? tax : BETaxClass.Empty;
                    //ラベル情報をセット（データがなければ空のBELabelをセット）
                    detail.Label = label_D.TryGetValue(detail.LabelId, out label) ? label : BELabel.Empty;
                }
                else
                {
                    //管理情報をセット（データがなければ空のBEMgrをセット）
                    detail.Mgr = previousMgr_D.TryGetValue(detail.MgrId, out mgr) ? mgr : new BEMgr();
                    //部門情報をセット（データがなければ空のBEBuをセット）
                    detail.Bu = previousBu_D.TryGetValue(detail.BuId, out bu) ? bu : BEBu.Empty;
                    //中補助情報をセット（データがなければ空のBEHojoSimpleをセット）
                    detail.Hojo = previousHojo_D.TryGetValue(detail.HojoId, out hojo) ? hojo : BEHojoSimple.Empty;
                    //小補助情報をセット（データがなければ空のBEHojoSimpleをセット）
                    detail.Sho = previousHojo_D.TryGetValue(detail.ShoId, out sho) ? sho : BEHojoSimple.Empty;
                    //課税区分情報をセット（データがなければ空のBETaxClassをセット）
                    detail.TaxClass = taxClass_D.TryGetValue(detail.TaxClassId, out tax) ? tax : BETaxClass.Empty;
                    //相手科目部門情報をセット（データがなければ空のBEBuをセット）
                    detail.MatchBu = previousBu_D.TryGetValue(detail.MatchBuId, out bu) ? bu : BEBu.Empty;
                    //相手科目勘定科目情報をセット（データがなければ空のBEKmkをセット）
                    detail.MatchKmk = previousKmk_D.TryGetValue(detail.MatchKmkId, out kmk) ? kmk : BEKmk.Empty;
                    //相手科目中補助情報をセット（データがなければ空のBEHojoSimpleをセット）
                    detail.MatchHojo = previousHojo_D.TryGetValue(detail.MatchHojoId, out hojo) ? hojo : BEHojoSimple.Empty;
                    //相手科目小補助情報をセット（データがなければ空のBEHojoSimpleをセット）
                    detail.MatchSho = previousHojo_D.TryGetValue(detail.MatchShoId, out sho) ? sho : BEHojoSimple.Empty;
                    //相手科目課税区分情報をセット（データがなければ空のBETaxClassをセット）
                    detail.MatchTaxClass = taxClass_D.TryGetValue(detail.MatchTaxClassId, out tax) ? tax : BETaxClass.Empty;
                    //ラベル情報をセット（データがなければ空のBELabelをセット）
                    detail.Label = label_D.TryGetValue(detail.LabelId, out label) ? label : BELabel.Empty;
                }
            });
        }
    }
}
