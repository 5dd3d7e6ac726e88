/*
 * Wraps one line-level allowance or charge for table display, and joins its amount and reason with
 * a tab for copying; the isCharge flag fixed at construction chooses the amount's sign.
 */
using TORMETO.BaseFramework;
using TORMETO.BusinessEntity;

namespace TORMETO.EITool
{
    /// <summary>
    /// 単価調整の表示制御に用いるクラスです。
    /// </summary>
    internal class AllowanceChargeDisplayEntity
    {
        #region プロパティ

        private BELineLevelAllowanceOrCharge Source { get; }

        private bool IsCharge { get; }

        public object Amount
        {
            // Zero gives an empty cell, a charge keeps its amount and an allowance is negated, so
            // a charge of 250 shows 250; the object type lets one property hold either a string or
            // a decimal.
            get => this.Source.Amount == decimal.Zero ? string.Empty : this.IsCharge ? (object)this.Source.Amount : this.Source.Amount * decimal.MinusOne;
        }

        public string Reason
        {
            // A null or empty reason text falls back to the reason type code.
            get => string.IsNullOrEmpty(this.Source.Reason) ? this.Source.ReasonTypeCode : this.Source.Reason;
        }

        public string CopyData
        {
            // The copied amount is the shown one, so an allowance of 100 copies as -100.
            get => string.Join("\t",
                this.Amount.ToString(),
                this.Reason);
        }

        #endregion
        #region コンストラクタ

        public AllowanceChargeDisplayEntity(BELineLevelAllowanceOrCharge source, bool isCharge)
        {
            // Rejecting null here lets every getter read Source without a check.
            if (source == null)
            {
                throw new TormetoArgumentException("想定外の引数が指定されています。");
            }

            this.Source = source;
            this.IsCharge = isCharge;
        }

        #endregion
    }
}
