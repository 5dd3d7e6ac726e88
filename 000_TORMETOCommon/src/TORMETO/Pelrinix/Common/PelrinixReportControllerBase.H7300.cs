using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.Common
{
    public abstract partial class PelrinixReportControllerBase<T>
    {
        /// <summary>
        /// 項目列（集計項目）の列幅を初期状態に戻します。
        /// </summary>
        public virtual void RestoreDefaultWidth()
        {
            if (this.KomokuColumnList == null)
            {
                return;
            }
            foreach (KomokuItem item in this.KomokuColumnList)
            {
                item.ColumnWidth = KomokuItem.DefaultColumnWidth;
            }
        }
    }
}
