/*
 * Gives the per-rate breakdown a purchase-side name, Shire, that reads and writes the same stored
 * value as Uriage.
 */
namespace TORMETO.Pelrinix.BusinessEntity
{
    public partial class BEZeiritsuUchiwake
    {
        /// <summary>仕入（外税は税抜、内税は税込）。仕入の帳票での <see cref="Uriage"/> の呼び名です。</summary>
        public decimal Shire
        {
            get { return this.Uriage; }
            set { this.Uriage = value; }
        }
    }
}
