/*
 * Carries the pair of items involved in a selection change as event data. A generic EventArgs
 * stores the newly selected item and the item being deselected once, in its constructor, and
 * exposes both read-only. Seven non-generic subclasses each fix the item type to one
 * output-condition type and only forward both arguments to the base constructor.
 */
using System;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.UIParts.CondSetting
{
	#region 科目指定用付属クラス
    /// <summary>
    /// 共通クラス
    /// </summary>
    public class SelectItemChangedEventArgs<T> : EventArgs
    {
        /// <summary>
        /// 新規選択されたアイテム
        /// </summary>
        private T m_NewItem;
        /// <summary>
        /// 選択解除になるアイテム
        /// </summary>
        private T m_OldItem;

        /// <summary>
        /// パラメータ付きコンストラクタ
        /// </summary>
        /// <param name="newItem">新規選択されたアイテム</param>
        /// <param name="oldItem">選択解除になるアイテム</param>
        public SelectItemChangedEventArgs(T newItem, T oldItem)
        {
            // Both values are stored as given with no check, so either may be null when T is a
            // reference type; there are no setters, so they stay fixed after construction.
            m_NewItem = newItem;
            m_OldItem = oldItem;
        }

        /// <summary>
        /// 新規選択されたアイテム
        /// </summary>
        public T NewItem
        {
            // Returns the item passed as newItem, the one now being selected.
            get 
            {
                return m_NewItem;
            }
        }

        /// <summary>
        /// 選択解除になるアイテム
        /// </summary>
        public T CurItem
        {
            // CurItem returns the stored old item, the one passing out of selection, not the newly
            // selected one.
            get 
            {
                return m_OldItem;
            }
        }     
    }


    /// <summary>
    /// 科目共通クラス
    /// </summary>
    public class KmkSelectItemChangedEventArgs : SelectItemChangedEventArgs<KmkOutputCondition>
    {
        /// <summary>
        /// Passes both KmkOutputCondition values through unchanged, so handlers read them as
        /// NewItem and CurItem.
        /// </summary>
        public KmkSelectItemChangedEventArgs(KmkOutputCondition newItem, KmkOutputCondition oldItem)
            : base(newItem, oldItem)
        {
        }
    }

	#endregion

	#region 補助指定用付属クラス
    /// <summary>
    /// 補助共通クラス
    /// </summary>
    public class HojoSelectItemChangedEventArgs : SelectItemChangedEventArgs<HojoOutputCondition>
    {
        /// <summary>
        /// Forwards both HojoOutputCondition values to the base unchanged.
        /// </summary>
        public HojoSelectItemChangedEventArgs(HojoOutputCondition newItem, HojoOutputCondition oldItem)
            : base(newItem, oldItem)
        {
        }
    }
	#endregion

	#region 部門指定用付属クラス
    /// <summary>
    /// 部門共通クラス
    /// </summary>
    public class BuSelectItemChangedEventArgs : SelectItemChangedEventArgs<BuOutputCondition>
    {
        /// <summary>
        /// Forwards both BuOutputCondition values to the base unchanged.
        /// </summary>
        public BuSelectItemChangedEventArgs(BuOutputCondition newItem, BuOutputCondition oldItem)
            : base(newItem, oldItem)
        {
        }
    }	
	#endregion

	#region 取引先指定用付属クラス
    /// <summary>
    /// 取引先共通クラス
    /// </summary>
    public class TransferSelectItemChangedEventArgs : SelectItemChangedEventArgs<TransferOutputCondition>
    {
        /// <summary>
        /// Forwards both TransferOutputCondition values to the base unchanged.
        /// </summary>
        public TransferSelectItemChangedEventArgs(TransferOutputCondition newItem, TransferOutputCondition oldItem)
            : base(newItem, oldItem)
        {
        }
    }	
	#endregion

	#region 外貨指定用付属クラス
    /// <summary>
    /// 外貨共通クラス
    /// </summary>
    public class ForeignCurrencySelectItemChangedEventArgs : SelectItemChangedEventArgs<ForeignCurrencyOutputCondition>
    {
        /// <summary>
        /// Forwards both ForeignCurrencyOutputCondition values to the base unchanged.
        /// </summary>
        public ForeignCurrencySelectItemChangedEventArgs(ForeignCurrencyOutputCondition newItem, ForeignCurrencyOutputCondition oldItem)
            : base(newItem, oldItem)
        {
        }
    }
	#endregion

	#region C/F指定用付属クラス
    /// <summary>
    /// C/F共通クラス
    /// </summary>
    public class CashFlowItemSelectItemChangedEventArgs : SelectItemChangedEventArgs<CashFlowItemOutputCondition>
    {
        /// <summary>
        /// Forwards both CashFlowItemOutputCondition values to the base unchanged.
        /// </summary>
        public CashFlowItemSelectItemChangedEventArgs(CashFlowItemOutputCondition newItem, CashFlowItemOutputCondition oldItem)
            : base(newItem, oldItem)
        {
        }
    }
	#endregion

	#region 入出力項目指定用付属クラス
    /// <summary>
    /// 入出力項目共通クラス
    /// </summary>
    public class FinancingItemSelectItemChangedEventArgs : SelectItemChangedEventArgs<FinancingItemOutputCondition>
    {
        /// <summary>
        /// Forwards both FinancingItemOutputCondition values to the base and adds no state of its
        /// own.
        /// </summary>
        public FinancingItemSelectItemChangedEventArgs(FinancingItemOutputCondition newItem, FinancingItemOutputCondition oldItem)
            : base(newItem, oldItem)
        {
            
        }
    }	
	#endregion

}
