/*
 * Helpers for judging and confirming journal line entry. CheckJournalErrorMessage keeps only the
 * configured error messages that have an entry matching at least one line;
 * MatchesJournalErrorMessageEntry does the per-entry test, with 0 as a wildcard. The other methods
 * decide per-line settings: whether a tax class fits a kmk, which in-house transaction type a line
 * takes from its kmks, which image shows that type, and what tip the bu cell shows.
 * InTranImageOffset is shared state read by GetInTranImageIndex, so it must match the cell's image
 * list before any index is asked for.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.UITools;

namespace TORMETO.Acc.ClTools
{
    /// <summary>
    /// 仕訳の明細（自動仕訳、予約仕訳）の入力で使う判断と確認です。
    /// </summary>
    public static partial class JournalCommonTools
    {
        /// <summary>内部取引の画像がセルの画像リストで始まる位置（フセンの画像の後ろ）</summary>
        public static int InTranImageOffset { get; set; }

        /// <summary>
        /// 会計区分で使う伝票エラーメッセージのうち、明細のどれかが内容（借方・貸方の科目・補助・小科目、0 はどれでも）に当てはまるものを返します。
        /// </summary>
        /// <param name="mgrId">会計区分ID（伝票エラーメッセージの会計区分が 0 なら全会計区分で使います）</param>
        /// <param name="lines">明細</param>
        /// <param name="journalErrorMessageList">伝票エラーメッセージ</param>
        /// <param name="lineFilter">調べる明細の条件（null ならすべて）</param>
        public static List<BEJournalErrorMessage> CheckJournalErrorMessage(int mgrId, IEnumerable<IDrCrKmkAndHojo> lines,
            List<BEJournalErrorMessage> journalErrorMessageList, Predicate<IDrCrKmkAndHojo> lineFilter)
        {
            // Null lines are dropped before the filter runs, so the predicate never sees null. The
            // list is built once so every message's match test reuses it.
            List<IDrCrKmkAndHojo> targets = lines.Where(line => line != null && (lineFilter == null || lineFilter(line))).ToList();
            // A null message list gives an empty result. A message is kept only if UseMode is on,
            // its MgrId is 0 or equals mgrId, and any one of its entries matches any one target
            // line.
            return (journalErrorMessageList ?? new List<BEJournalErrorMessage>())
                .Where(message => message.UseMode && (message.MgrId == 0 || message.MgrId == mgrId)
                    && message.JournalErrorMessageEntryList != null
                    && message.JournalErrorMessageEntryList.Any(entry => targets.Any(line => MatchesJournalErrorMessageEntry(entry, line))))
                .ToList();
        }

        /// <summary>
        /// All six ids in the entry must match. An entry whose debit and credit kmk ids are both 0
        /// matches nothing, so a blank entry never acts as a match-all rule.
        /// </summary>
        private static bool MatchesJournalErrorMessageEntry(BEJournalErrorMessageEntry entry, IDrCrKmkAndHojo line)
        {
            // A 0 in the entry matches any value. For example, an entry with DrKmkId 100 and all
            // other ids 0 matches every line whose DrKmkId is 100.
            Func<int, int, bool> match = (pattern, value) => pattern == 0 || pattern == value;
            return (entry.DrKmkId != 0 || entry.CrKmkId != 0)
                && match(entry.DrKmkId, line.DrKmkId) && match(entry.DrHojoId, line.DrHojoId) && match(entry.DrShoId, line.DrShoId)
                && match(entry.CrKmkId, line.CrKmkId) && match(entry.CrHojoId, line.CrHojoId) && match(entry.CrShoId, line.CrShoId);
        }

        /// <summary>科目にその税区分を指定できるか（税区分を変えられる科目ならどの税区分も、変えられない科目なら科目の税区分だけ）</summary>
        public static bool ValidateKmkTaxClassCombination(BEKmk kmk, BETaxClass taxClass, DatabaseCollationType collation)
        {
            // A null kmk or tax class fails. Otherwise the pair passes when GetTaxClassEnabled is
            // true for the kmk, or when the tax class id equals the kmk's debit or credit tax
            // class id.
            return taxClass != null && kmk != null && (GetTaxClassEnabled(kmk) || taxClass.Id == kmk.DrTaxClassId || taxClass.Id == kmk.CrTaxClassId);
        }

        /// <summary>
        /// 行を削除してよいかを確かめます。削除してよいなら true。<paramref name="continueToConfirm"/> は次も確かめるか（「以後表示しない」を選ばなかったか）です。
        /// </summary>
        public static bool ShowConfirmLineDeleteMessage(IWin32Window owner, string caption, out bool continueToConfirm)
        {
            var dialog = new TormetoMessageBox(owner)
            {
                Text = string.Format("この{0}を削除してもよろしいですか？", "仕訳行"),
                Caption = caption,
                OptionChecked = false,
                OptionMessage = "以後、このメッセージを表示しない。(&A)",
            };
            // Both the answer and the checkbox are read after the modal dialog closes.
            // continueToConfirm is the inverse of the "do not show again" option.
            bool result = dialog.ShowQuestion(true);
            continueToConfirm = !dialog.OptionChecked;
            return result;
        }

        /// <summary>内部取引区分のセルの画像の位置（設定なしは画像なしの -1）</summary>
        public static int GetInTranImageIndex(InTranType inTranType)
        {
            // The three images follow InTranImageOffset in the order Bu, BuGroup, Mgr; an offset
            // of 4 gives 4, 5 and 6. Any other value, None included, gives -1.
            switch (inTranType)
            {
                case InTranType.Bu:
                    return InTranImageOffset;
                case InTranType.BuGroup:
                    return InTranImageOffset + 1;
                case InTranType.Mgr:
                    return InTranImageOffset + 2;
                default:
                    return -1;
            }
        }

        /// <summary>
        /// 借方・貸方の科目の初期内部取引区分から明細の内部取引区分を決めます（借方を優先します）。部門を管理しないときは会計間の取引だけです。
        /// </summary>
        public static InTranType GetInTran(BuManageMode buManageMode, BEKmk drKmk, BEKmk crKmk)
        {
            InTranType type = drKmk != null ? drKmk.InitInTranType : InTranType.None;
            // The credit kmk is consulted only when the debit side gives None, and a null debit
            // kmk counts as None.
            if (type == InTranType.None && crKmk != null)
            {
                type = crKmk.InitInTranType;
            }
            // Without bu management only the Mgr type survives; Bu and BuGroup both become None.
            if (buManageMode == BuManageMode.NotManage && (type == InTranType.Bu || type == InTranType.BuGroup))
            {
                return InTranType.None;
            }
            return type;
        }

        /// <summary>部門のセルのチップ（部門のコードと名称。科目に部門を入力できないときは空）</summary>
        public static string GetBuPopupText(int buId, int kmkId, BEComp comp, JournalMasters masters)
        {
            // A buId of 0 skips the lookup. The tip appears only when the bu is found and
            // GetBuEnabled allows a bu for the line's kmk under comp.
            BEBu bu = buId == 0 ? null : masters.GetBu(buId);
            if (bu == null || !GetBuEnabled(masters.GetKmk(kmkId), comp))
            {
                return string.Empty;
            }
            return bu.Code + " " + bu.Name;
        }
    }
}
