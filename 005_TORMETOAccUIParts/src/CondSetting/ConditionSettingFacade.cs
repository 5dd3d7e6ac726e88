/*
 * Defines two event-argument classes that carry the newly selected monthly-transition type and
 * comparison type when those selections change in the aggregation-condition control; each exposes
 * one auto-property.
 */
using System;
using System.IO.IsolatedStorage;
using System.Windows.Forms;

using TORMETO.Acc.BusinessEntity;
using System.Diagnostics.CodeAnalysis;

namespace TORMETO.Acc.UIParts.CondSetting 
{
    #region 集計条件設定・公開イベント引数
    #region 回転対象
    /// <summary>
    /// 集計条件設定コントロールの選択された回転対象が変更された時のイベント引数のクラスです。
    /// </summary>
    public class SelectedCalcPeriodMonthlyTypeChangedEventArgs : EventArgs
    {
        ///<summary>
        /// 新しい月次推移区分を取得します。
        /// </summary>
        public CalcPeriodMonthlyType CalcPeriodMonthlyType
        {
            get;
            // The internal setter lets only code in this assembly fill the value before raising
            // the event, so handlers elsewhere can only read it.
            internal set;
        }
    }
    #endregion
    #region 比較対象
    /// <summary>
    /// 集計条件設定コントロールの選択された比較対象が変更された時のイベント引数のクラスです。
    /// </summary>
    public class SelectedCalcPeriodCopareChangedEventArgs : EventArgs
    {
        ///<summary>
        /// 新しい比較区分を取得します。
        /// </summary>
        public CalcPeriodCompareType CalcPeriodCompareType
        {
            get;
            // If the raising code never assigns it, handlers see the enum's default (zero) value.
            internal set;
        }
    }
    #endregion
    #endregion
}
