/*
 * Post-processes bank transfer request form details for journal output. The public entry points
 * first join headers to companies and details to master lists, then a core pass runs over the
 * details. Each detail gets its debit and credit transfer-target flags set when its sub-account
 * matches the chosen transfer source. Only details with at least one flag are kept, minus those
 * whose debit counterpart is not a transfer source and whose counterpart account is an excluded
 * account for the product type. The Previous variants match sub-accounts by code under a collation
 * instead of by union Id, and also require the account code to belong to the source's union.
 */
using System.Collections.Generic;
using System.Linq;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 振替依頼書ジャーナル出力処理での検索結果
    /// </summary>
    [System.Serializable]
    public class BIBankTransferRequestFormJournalResult : BusinessResult
    {
        /// <summary>
        /// 明細情報リスト
        /// </summary>
        public List<BEBankTransferRequestFormDetail> DetailList { get; set; }

        /// <summary>
        /// ヘッダー情報リスト
        /// </summary>
        public List<BEBankTransferRequestFormHeader> HeaderList { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BIBankTransferRequestFormJournalResult()
            : base()
        {
            // Both lists start empty so callers can add to them without a null check.
            this.DetailList = new List<BEBankTransferRequestFormDetail>();
            this.HeaderList = new List<BEBankTransferRequestFormHeader>();
        }

        /// <summary>
        /// ジャーナル出力用の後処理を実施
        /// </summary>
        /// <param name="detailList">明細情報リスト</param>
        /// <param name="transferList">振替元情報リスト</param>
        /// <param name="bankTransferId">振替情報Id</param>
        /// <param name="headerList">ヘッダー情報リスト</param>
        /// <param name="mgrList">会社リスト</param>
        /// <param name="kmkList">科目リスト</param>
        /// <param name="hojoList">補助リスト</param>
        /// <param name="taxClassList">税区分リスト</param>
        /// <param name="labelList">ラベルリスト</param>
        /// <param name="buList">部門リスト</param>
        /// <param name="productType">出力対象帳票</param>
        /// <returns>後処理後の明細リスト</returns>
        public static List<BEBankTransferRequestFormDetail> PostprocessingReadOutput(List<BEBankTransferRequestFormDetail> detailList, IList<BEBankTransfer> transferList, int bankTransferId, List<BEBankTransferRequestFormHeader> headerList, IList<BEMgr> mgrList, IList<BEKmk> kmkList, IList<BEHojo> hojoList, IList<BETaxClass> taxClassList, IList<BELabel> labelList, IList<BEBu> buList, NpcProductType productType)
        {
            // Headers get their company data before details are joined, since the detail join
            // takes headerList as input.
            BEBankTransferRequestFormHeaderExtension.Join(headerList, mgrList);
            // The Join fills in DrHojo, CrHojo, DrMatchHojo, DrMatchKmk and the other related
            // objects that the core pass reads.
            BEBankTransferRequestFormDetailExtension.Join(detailList, headerList, kmkList, hojoList, taxClassList, labelList, buList);

            // The join step is kept apart from the core so the Previous path can join against
            // old-period lists and still filter with its own core.
            return PostprocessingReadOutputCore(detailList, transferList, bankTransferId, productType);
        }

        /// <summary>
        /// ジャーナル出力用の後処理を実施
        /// </summary>
        /// <param name="detailList">明細情報リスト</param>
        /// <param name="transferList">振替元情報リスト</param>
        /// <param name="bankTransferId">振替情報Id</param>
        /// <param name="productType">出力対象帳票</param>
        /// <returns>後処理後の明細リスト</returns>
        private static List<BEBankTransferRequestFormDetail> PostprocessingReadOutputCore(List<BEBankTransferRequestFormDetail> detailList, IList<BEBankTransfer> transferList, int bankTransferId, NpcProductType productType)
        {
            // A new list is returned; detailList itself is not shrunk, although its elements get
            // their flags set.
            List<BEBankTransferRequestFormDetail> resultList = new List<BEBankTransferRequestFormDetail>();

            // 振替元情報を取得
            var transfer = transferList.FirstOrDefault(item => item.Id == bankTransferId);

            // ForEach with return inside the lambda skips the current detail only and goes on to
            // the next one.
            detailList.ForEach(detail =>
            {
                // 振替元と同じ補助でかつ振替対象の場合、振替元振替対象フラグをtrueにする
                if (detail.DrHojo.HojoUnionId == transfer.HojoUnionId && detail.DrHojo.BankTransferMode == BankTransferMode.BankTransfer)
                {
                    // Matching uses HojoUnionId, so sub-accounts sharing a union with the transfer
                    // source count as the same one.
                    detail.DrHojoTransferTarget = true;
                }

                // 振替元と同じ補助でかつ振替対象の場合、振替先振替対象フラグをtrueにする
                if (detail.CrHojo.HojoUnionId == transfer.HojoUnionId && detail.CrHojo.BankTransferMode == BankTransferMode.BankTransfer)
                {
                    // The credit side is checked on its own, so one detail can be flagged on both
                    // sides.
                    detail.CrHojoTransferTarget = true;
                }

                // 振替元の場合のみ、下記の処理を行う。
                if (!detail.DrHojoTransferTarget && !detail.CrHojoTransferTarget) return;

                // 振替相手は振替元の場合、個別設定の科目の名称列名で表示する状態にする。
                if (detail.DrHojo.HojoUnionId == transfer.HojoUnionId && detail.DrHojo.BankTransferMode == BankTransferMode.BankTransfer)
                {
                    // Applies when the debit counterpart's union is not in transferList or its
                    // mode is Unrelated. Example: if DrMatchHojo has union 7, no transfer has
                    // union 7, and DrMatchKmk is excluded for the product, the detail is dropped.
                    if (transferList.FirstOrDefault(item => item.HojoUnionId == detail.DrMatchHojo.HojoUnionId) is null || detail.DrMatchHojo.BankTransferMode == BankTransferMode.Unrelated)
                    {
                        // A null DrMatchKmk is never excluded, because IsRemoveKmk returns false
                        // for null.
                        if (IsRemoveKmk(detail.DrMatchKmk, productType)) return;
                    }
                }

                // Reached by a flagged detail on its credit side alone, or on its debit side when
                // the counterpart check above does not drop it.
                resultList.Add(detail);
            });

            // Details keep their input order.
            return resultList;
        }

        /// <summary>
        /// ジャーナル出力用の後処理を実施（旧決算対応）
        /// </summary>
        /// <param name="detailList">明細情報リスト</param>
        /// <param name="transferList">振替元情報リスト</param>
        /// <param name="bankTransferId">振替情報Id</param>
        /// <param name="headerList">ヘッダー情報リスト</param>
        /// <param name="mgrList">会社リスト</param>
        /// <param name="oldKmkList">旧決算科目リスト</param>
        /// <param name="oldHojoList">旧決算補助リスト</param>
        /// <param name="taxClassList">税区分リスト</param>
        /// <param name="labelList">ラベルリスト</param>
        /// <param name="buList">部門リスト</param>
        /// <param name="collationType">照合順序の種類</param>
        /// <param name="hojoList">補助リスト</param>
        /// <param name="kmkList">科目リスト</param>
        /// <param name="productType">出力対象帳票</param>
        /// <returns>後処理後の明細リスト</returns>
        public static List<BEBankTransferRequestFormDetail> PostprocessingReadOutputPrevious(List<BEBankTransferRequestFormDetail> detailList, IList<BEBankTransfer> transferList, int bankTransferId, List<BEBankTransferRequestFormHeader> headerList, IList<BEMgr> mgrList, IList<BEKmk> oldKmkList, IList<BEHojo> oldHojoList, IList<BETaxClass> taxClassList, IList<BELabel> labelList, IList<BEBu> buList, DatabaseCollationType collationType, IList<BEHojo> hojoList, IList<BEKmk> kmkList, NpcProductType productType)
        {
            // Same order as the current-period path: headers first, then details.
            BEBankTransferRequestFormHeaderExtension.Join(headerList, mgrList);
            // Details are joined to the old-period account and sub-account lists, so their Code
            // values come from the old period.
            BEBankTransferRequestFormDetailExtension.Join(detailList, headerList, oldKmkList, oldHojoList, taxClassList, labelList, buList);

            // The current-period kmkList and hojoList are passed on separately to build the
            // account-code lookup for the source's union.
            return PostprocessingReadOutputCorePrevious(detailList, transferList, bankTransferId, collationType, kmkList, hojoList, productType);
        }

        /// <summary>
        /// ジャーナル出力用の後処理を実施（旧決算対応）
        /// </summary>
        /// <param name="detailList">明細情報リスト</param>
        /// <param name="transferList">振替元情報リスト</param>
        /// <param name="bankTransferId">振替情報Id</param>
        /// <param name="collationType">照合順序の種類</param>
        /// <param name="kmkList">科目リスト</param>
        /// <param name="hojoList">補助リスト</param>
        /// <param name="productType">出力対象帳票</param>
        /// <returns>後処理後の明細リスト</returns>
        private static List<BEBankTransferRequestFormDetail> PostprocessingReadOutputCorePrevious(List<BEBankTransferRequestFormDetail> detailList, IList<BEBankTransfer> transferList, int bankTransferId, DatabaseCollationType collationType, IList<BEKmk> kmkList, IList<BEHojo> hojoList, NpcProductType productType)
        {
            // 振替元情報を取得
            var transfer = transferList.FirstOrDefault(item => item.Id == bankTransferId);

            // Filled in the same way as in the current-period core.
            var resultList = new List<BEBankTransferRequestFormDetail>();
            // Built from the current-period lists and keyed by HojoUnionId.
            var hojoUnionKmkCodeDictionary = HojoUnionKmkCodeListExtract(hojoList, kmkList);
            // The source's union must appear as a key; if no hojo in hojoList has that union, the
            // indexer throws KeyNotFoundException.
            var kmkCodeList = hojoUnionKmkCodeDictionary[transfer.HojoUnionId];

            // Returning from the lambda skips one detail, as in the current-period core.
            detailList.ForEach(detail =>
            {
                // 振替元と同じ補助でかつ振替対象の場合、振替元振替対象フラグをtrueにする
                if (StringTool.Equals(detail.DrHojo.Code, transfer.HojoCode, collationType) && detail.DrHojo.BankTransferMode == BankTransferMode.BankTransfer && kmkCodeList.Contains(detail.DrKmk.Code))
                {
                    // Besides the code and mode match, the debit account code must be in the
                    // source union's code list; Contains compares exactly, without the collation.
                    detail.DrHojoTransferTarget = true;
                }

                // 振替元と同じ補助でかつ振替対象の場合、振替先振替対象フラグをtrueにする
                if (StringTool.Equals(detail.CrHojo.Code, transfer.HojoCode, collationType) && detail.CrHojo.BankTransferMode == BankTransferMode.BankTransfer && kmkCodeList.Contains(detail.CrKmk.Code))
                {
                    // The credit side follows the same three conditions, using CrKmk.
                    detail.CrHojoTransferTarget = true;
                }

                // 振替元の場合のみ、下記の処理を行う。
                if (!detail.DrHojoTransferTarget && !detail.CrHojoTransferTarget) return;

                // 振替相手は振替元の場合、個別設定の科目の名称列名で表示する状態にする。
                if (StringTool.Equals(detail.DrHojo.Code, transfer.HojoCode, collationType) && detail.DrHojo.BankTransferMode == BankTransferMode.BankTransfer)
                {
                    // The counterpart is looked up in transferList by HojoCode under the same
                    // collation rather than by union Id.
                    if (transferList.FirstOrDefault(item => StringTool.Equals(detail.DrMatchHojo.Code, item.HojoCode, collationType)) is null || detail.DrMatchHojo.BankTransferMode == BankTransferMode.Unrelated)
                    {
                        // Dropped only when the counterpart account is excluded for the product
                        // type.
                        if (IsRemoveKmk(detail.DrMatchKmk, productType)) return;
                    }
                }

                // Kept details stay in their input order.
                resultList.Add(detail);
            });

            // Filtered details are returned.
            return resultList;
        }

        /// <summary>
        /// 指定の科目が消し込み除外の科目かどうか
        /// </summary>
        /// <param name="beKmk">対象とする科目</param>
        /// <param name="productType">製品の種類</param>
        /// <returns>消し込み除外科目であるかどうか</returns>
        internal static bool IsRemoveKmk(BEKmk beKmk, NpcProductType productType)
        {
            // A detail with no joined counterpart account is never dropped for this reason.
            if (beKmk is null) return false;

            // Each supported product type has its own rule set.
            switch (productType)
            {
                // Koeki20 rule.
                case NpcProductType.Koeki20:
                    // Delegates to the Koeki20 rule.
                    return IsRemoveKmk_Koeki20(beKmk);
                // Koeki62 rule.
                case NpcProductType.Koeki62:
                    // Delegates to the Koeki62 rule.
                    return IsRemoveKmk_Koeki62(beKmk);
                // Syafuku23 rule.
                case NpcProductType.Syafuku23:
                    // Delegates to the Syafuku23 rule.
                    return IsRemoveKmk_Syafuku23(beKmk);
                // Any other product type is rejected.
                default:
                    // Thrown instead of returning false, so an unsupported product type stops the
                    // whole post-processing.
                    throw new TormetoArgumentException("不正な製品種別が指定されました。");
            }
        }

        /// <summary>
        /// 指定の科目が消し込み除外の科目かどうか
        /// </summary>
        /// <param name="beKmk">対象とする科目</param>
        /// <returns>消し込み除外科目であるかどうか</returns>
        private static bool IsRemoveKmk_Koeki20(BEKmk beKmk)
        {
            // True when the account is in the product's attribute group named in the enum member,
            // or its KmkAttributeLinkNumber equals one of the four listed values.
            if (beKmk.IsGroupType(NpcKmkAttributeGroupType.Koeki20_貸借対照表_資産_流動資産_現金預金)
                || beKmk.KmkAttributeLinkNumber == 115100 || beKmk.KmkAttributeLinkNumber == 131100
                || beKmk.KmkAttributeLinkNumber == 133800 || beKmk.KmkAttributeLinkNumber == 133900) return true;

            // No group or number matched.
            return false;
        }

        /// <summary>
        /// 指定の科目が消し込み除外の科目かどうか
        /// </summary>
        /// <param name="beKmk">対象とする科目</param>
        /// <returns>消し込み除外科目であるかどうか</returns>
        private static bool IsRemoveKmk_Koeki62(BEKmk beKmk)
        {
            // Same shape as Koeki20, with the Koeki62 group and the same four link numbers.
            if (beKmk.IsGroupType(NpcKmkAttributeGroupType.Koeki62_貸借対照表_資産_流動資産_現金預金)
                || beKmk.KmkAttributeLinkNumber == 115100 || beKmk.KmkAttributeLinkNumber == 131100
                || beKmk.KmkAttributeLinkNumber == 133800 || beKmk.KmkAttributeLinkNumber == 133900) return true;

            // No group or number matched.
            return false;
        }

        /// <summary>
        /// 指定の科目が消し込み除外の科目かどうか
        /// </summary>
        /// <param name="beKmk">対象とする科目</param>
        /// <returns>消し込み除外科目であるかどうか</returns>
        private static bool IsRemoveKmk_Syafuku23(BEKmk beKmk)
        {
            // Same shape, with the Syafuku23 group and a different set of four link numbers.
            if (beKmk.IsGroupType(NpcKmkAttributeGroupType.Syafuku23_貸借対照表_資産_流動資産_現金預金)
                || beKmk.KmkAttributeLinkNumber == 118250 || beKmk.KmkAttributeLinkNumber == 131450
                || beKmk.KmkAttributeLinkNumber == 132800 || beKmk.KmkAttributeLinkNumber == 132900) return true;

            // No group or number matched.
            return false;
        }

        /// <summary>
        /// 補助統一IDをキーに、科目コードの配列を保持するDictionaryを作成する
        /// </summary>
        /// <param name="hojoList">補助リスト</param>
        /// <param name="kmkList">科目リスト</param>
        /// <returns>補助統一IDをキーに、科目コードの配列を保持するDictionary<int, List<string>></returns>
        internal static Dictionary<int, List<string>> HojoUnionKmkCodeListExtract(IList<BEHojo> hojoList, IList<BEKmk> kmkList)
        {
            // Used only as the out target of TryGetValue below.
            BEKmk kmk = null;

            // Keyed by account Id; duplicate Ids in kmkList make ToDictionary throw
            // ArgumentException.
            var kmkDictionary = kmkList.ToDictionary(t => t.Id);

            // Has one entry per distinct HojoUnionId in hojoList.
            var resultDictionary = new Dictionary<int, List<string>>();

            // Sub-accounts are grouped by union, so every sub-account sharing a union adds to one
            // code list.
            foreach (var group in hojoList.GroupBy(h => h.HojoUnionId))
            {
                // A new list per union.
                var kmkCodeList = new List<string>();

                // Goes through the union's sub-accounts in hojoList order.
                foreach (var hojo in group)
                {
                    // An unknown KmkId falls back to BEKmk.Empty. Example: union 5 holds
                    // sub-accounts on accounts 10 and 11, and only 10 (code "A") is in kmkList,
                    // giving ["A", BEKmk.Empty.Code].
                    var beKmk = kmkDictionary.TryGetValue(hojo.KmkId, out kmk) ? kmk : BEKmk.Empty;

                    // Duplicate codes are kept when several sub-accounts share one account.
                    kmkCodeList.Add(beKmk.Code);
                }

                // GroupBy yields each key only once, so Add never meets a duplicate key.
                resultDictionary.Add(group.Key, kmkCodeList);
            }

            // Each union's code list follows hojoList order.
            return resultDictionary;
        }
    }
}
