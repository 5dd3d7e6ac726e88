/*
 * Adds to the form two checks and an update-kind enum. IsUsedAutomatic accepts a BEAuto only when
 * all three lock types are MasterLockType.None, its MgrId is 0 or Controller.MgrId, and its
 * DataList holds exactly one entry whose debit or credit account equals m_DisplayEntity.MainKmkId.
 * When MainBuId is nonzero, that side's department must also be 0 or equal MainBuId. For example,
 * with MainBuId 5, an entry with CrBuId 3 fails on the credit side. UpdateLineTotalMoneyType names
 * three kinds of update to the line money totals: register, delete and register after an
 * asynchronous error.
 */
using System.Windows.Forms;
using TORMETO.Controls;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.UIParts.Dialogs;

namespace TORMETO.Acc.Client.Journal.A250
{
    /// <summary>
    /// 現金入力画面
    /// </summary>
    ///
    public partial class MainForm : TORMETO.Acc.ClTools.JournalCommonClientBase
    {
        #region ローカル メソッド

        /// <summary>
        /// 主たる部門であるか否か判定します
        /// </summary>
        /// <param name="target">判定対象</param>
        /// <returns>判定結果（true:主たる部門, false:主たる部門以外)</returns>
        private bool IsMainBu(BEBuGroup target)
        {
            // Only the ids are compared, so any group whose Id equals MainBu.BuId counts as main.
            // A null target throws NullReferenceException here.
            return target.Id == MainBu.BuId;
        }

        /// <summary>
        /// 使用可能な連動登録か判定します
        /// </summary>
        /// <param name="auto">判定対象</param>
        /// <returns>使用可能か</returns>
        private bool IsUsedAutomatic(BEAuto auto)
        {
            //ロック対象がすべて対象外の場合
            return auto.BuLockType == MasterLockType.None
                && auto.KmkLockType == MasterLockType.None
                && auto.MgrLockType == MasterLockType.None
                //担当者がすべて or 自分の場合
                && (auto.MgrId == 0 || auto.MgrId == Controller.MgrId)
                //連動登録データが1件のみで
                && (auto.DataList.Count == 1 && auto.DataList.Exists(entry =>
                        //部門が指定されている場合
                         m_DisplayEntity.MainBuId != 0
                        //科目のみ存在している時か，科目と部門が一致した時
                        ? (entry.DrKmkId == m_DisplayEntity.MainKmkId && (entry.DrBuId == 0 || entry.DrBuId == m_DisplayEntity.MainBuId))
                       || (entry.CrKmkId == m_DisplayEntity.MainKmkId && (entry.CrBuId == 0 || entry.CrBuId == m_DisplayEntity.MainBuId))
                        //科目のみ存在している時
                        : (entry.DrKmkId == m_DisplayEntity.MainKmkId)
                       || (entry.CrKmkId == m_DisplayEntity.MainKmkId)));
        }
        #endregion

        /// <summary>
        /// 現金行金額集計情報の更新内容を表す列挙体
        /// </summary>
        private enum UpdateLineTotalMoneyType
        {
            /// <summary>
            /// 現金行金額集計情報を登録
            /// </summary>
            Register,
            /// <summary>
            /// 現金行金額集計情報を削除
            /// </summary>
            Delete,
            /// <summary>
            /// 現金行金額集計情報を登録(非同期処理エラー)
            /// </summary>
            AsyncError
        }
    }
}
