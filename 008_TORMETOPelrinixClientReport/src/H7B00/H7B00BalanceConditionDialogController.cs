/*
 * Supplies the fixed choice lists for the balance report's condition dialog by overriding four
 * properties of the generic base controller. The constructor only passes its arguments on. The
 * start-key and end-key lists yield the same nine IDs. The output-range list has the same shape
 * but uses Kamoku where the key lists use KamokuKey. The order list offers two choices. Each
 * property is an iterator, so every enumeration produces the sequence again from the start.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Client.Report.Balance;

namespace TORMETO.Pelrinix.Client.Report.H7B00
{
    #region H7B00BalanceConditionDialogController

    /// <summary>
    /// 勘定科目一覧表条件画面コントローラ
    /// </summary>
    internal class H7B00BalanceConditionDialogController : BalanceConditionDialogControllerBase<H7B00BalanceCondition>
    {
        /// <summary>
        /// All four arguments are passed unchanged to the base controller.
        /// </summary>
        public H7B00BalanceConditionDialogController(H7B00BalanceCondition condition, BESysInfo sysInfo,
                IClientProcess clientInfo, KomokuItemImeMode komokuItemImeMode)
            : base(condition, sysInfo, clientInfo, komokuItemImeMode)
        {
        }

        /// <summary>
        /// 科目（開始）選択肢リストを作成します。
        /// </summary>
        /// <returns>選択肢リスト</returns>
        public override IEnumerable<KomokuID> Key1Items
        {
            get
            {
                // Three base IDs come first, followed by the six ExtBal entries.
                yield return KomokuID.MixRank;
                yield return KomokuID.KamokuKey;
                yield return KomokuID.KamokuFurikae;

                yield return KomokuID.ExtBal1;
                yield return KomokuID.ExtBal2;
                yield return KomokuID.ExtBal3;
                yield return KomokuID.ExtBal4;
                yield return KomokuID.ExtBal5;
                yield return KomokuID.ExtBal6;
            }
        }

        /// <summary>
        /// 科目（終了）選択肢リストを作成します。
        /// </summary>
        /// <returns>選択肢リスト</returns>
        public override IEnumerable<KomokuID> Key2Items
        {
            get
            {
                // Same nine IDs, in the same order, as Key1Items, so the start and end of a range
                // are chosen from one set. Changing one list without the other would let the two
                // choices differ.
                yield return KomokuID.MixRank;
                yield return KomokuID.KamokuKey;
                yield return KomokuID.KamokuFurikae;

                yield return KomokuID.ExtBal1;
                yield return KomokuID.ExtBal2;
                yield return KomokuID.ExtBal3;
                yield return KomokuID.ExtBal4;
                yield return KomokuID.ExtBal5;
                yield return KomokuID.ExtBal6;
            }
        }

        /// <summary>
        /// 並び順選択肢リストを作成します。
        /// </summary>
        /// <returns>選択肢リスト</returns>
        public override IEnumerable<KomokuID> OrderItems
        {
            get
            {
                // Only these two sort keys are offered.
                yield return KomokuID.Kamoku;
                yield return KomokuID.KamokuKana;
            }
        }

        /// <summary>
        /// 出力範囲選択肢リストを作成します。
        /// </summary>
        /// <returns>選択肢リスト</returns>
        public override IEnumerable<KomokuID> OutputRangeItems
        {
            get
            {
                yield return KomokuID.MixRank;
                // Kamoku appears here in place of the KamokuKey used in the key lists.
                yield return KomokuID.Kamoku;
                yield return KomokuID.KamokuFurikae;

                yield return KomokuID.ExtBal1;
                yield return KomokuID.ExtBal2;
                yield return KomokuID.ExtBal3;
                yield return KomokuID.ExtBal4;
                yield return KomokuID.ExtBal5;
                yield return KomokuID.ExtBal6;
            }
        }
    }

    #endregion
}
