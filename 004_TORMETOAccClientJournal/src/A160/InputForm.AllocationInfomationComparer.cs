/*
 * Orders allocation entries by the tax class of each entry's selected allocation source, for use
 * as an IComparer when sorting. Compare looks up both tax classes through the stored masters, cast
 * to JournalMasters. Standard-rate classes come before reduced-rate ones. Within the same rate
 * mode, the class with the newer start date comes first.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using TORMETO.Acc.ClTools;
using TORMETO.Acc.ClTools.ExDataClient;
using TORMETO.ApplicationIntegration;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.TypeLibrary;
using TORMETO.UITools;
using TORMETO.ZmBaseFramework;
using TORMETO.Acc.BusinessEntity;
using TORMETO.AppIntegration;
using TORMETO.Acc.ClientProxy;
using TORMETO.Acc.Journal.A160;

namespace TORMETO.Acc.Client.Journal.A160
{
    /// <summary>
    /// 入力画面
    /// </summary>
    public partial class InputForm : EntityInputForm
    {

        /// <summary>
        /// 税区分比較クラス
        /// </summary>
        private class AllocationInfomationComparer : IComparer<AllocationInfomation>
        {
            #region インスタンス変数
            /// <summary>
            /// 各種マスタを管理するオブジェクト
            /// </summary>
            private Masters m_Masters;
            #endregion インスタンス変数

            /// <summary>
            /// コンストラクタ
            /// </summary>
            /// <param name="masters"></param>
            public AllocationInfomationComparer(Masters masters)
            {
                // Kept for every later Compare call; it must be a JournalMasters, since Compare
                // casts it on each call and an invalid cast would throw.
                m_Masters = masters;
            }
            /// <summary>
            /// 比較
            /// </summary>
            /// <param name="x"></param>
            /// <param name="y"></param>
            /// <returns></returns>
            public int Compare(AllocationInfomation x, AllocationInfomation y)
            {
                // Each side's tax class is found by the tax class ID of its selected allocation
                // source; the rate mode and start date tested below come from these two lookups.
                BETaxClass taxXClass = ((JournalMasters)m_Masters).GetTaxClass(x.SelectedSourceInfomation.AllocationSource.TaxClassId);
                BETaxClass taxYClass = ((JournalMasters)m_Masters).GetTaxClass(y.SelectedSourceInfomation.AllocationSource.TaxClassId);

                //// ① 軽減税率/標準税率で並び替える
                //// 軽減税率でない税区分を上位に並び替える。
                if (taxXClass.ReducedTaxRateMode == false && taxYClass.ReducedTaxRateMode == true)
                {
                    // x is standard rate and y is reduced, so x sorts earlier.
                    return -1;
                }
                if (taxXClass.ReducedTaxRateMode == true && taxYClass.ReducedTaxRateMode == false)
                {
                    return 1;
                }

                //// ② 適用開始日の新しい順に並び替える
                //// 適用開始日がより新しい （＝日付が大きい）税区分を上位に並び替える。
                if (taxXClass.StartDate.CompareTo(taxYClass.StartDate) > 0)
                {
                    // A later start date sorts earlier, giving newest-first order within the same
                    // rate mode.
                    return -1;
                }
                if (taxXClass.StartDate.CompareTo(taxYClass.StartDate) < 0)
                {
                    return 1;
                }
                // Same rate mode and same start date count as equal, so a sort may leave such
                // entries in any relative order.
                return 0;
            }
        }
    }
}
