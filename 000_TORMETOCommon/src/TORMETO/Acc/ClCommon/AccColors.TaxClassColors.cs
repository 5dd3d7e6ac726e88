/*
 * Tax class text colors for journal elements. The warning color is used when the date is outside
 * the tax class's period, or, when checked, when the tax class's side conflicts with the element's
 * side. The debit and credit helpers look up the tax class from the master container and pass
 * their side to GetForeColor.
 */
using System.Drawing;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.BusinessEntity.Journal.ReceivedJournal;
using TORMETO.BaseFramework;
using TORMETO.Controls;

namespace TORMETO.Acc.ClCommon
{
    public static partial class AccColors
    {
        /// <summary>税区分の文字色（設定ファイルの名前 TaxClass.*）。取引日に使えない税区分、貸借の合わない税区分は注意の色です。</summary>
        public static partial class TaxClassColors
        {
            /// <summary>注意を促す税区分の文字色</summary>
            public static Color WarningForeColor
            {
                get { return GetColor("TaxClass.WarningForeColor", Color.Red); }
            }

            /// <summary>借方の仕訳要素の税区分の文字色</summary>
            public static Color GetDrForeColor(BEJournalElements elements, IntDate date, IInputSlipRefMasterContainer masterContainer, bool checkDrCrMode = true)
            {
                // A tax class not found by the container yields null, which GetForeColor turns
                // into the default row color.
                return GetForeColor(masterContainer.GetTaxClass(elements.TaxClassId), date, DrCrMode.Dr, checkDrCrMode);
            }

            /// <summary>貸方の仕訳要素の税区分の文字色</summary>
            public static Color GetCrForeColor(BEJournalElements elements, IntDate date, IInputSlipRefMasterContainer masterContainer, bool checkDrCrMode = true)
            {
                return GetForeColor(masterContainer.GetTaxClass(elements.TaxClassId), date, DrCrMode.Cr, checkDrCrMode);
            }

            /// <summary>税区分の文字色（checkDrCrMode のときは税区分の貸借区分と貸借も比べます）</summary>
            public static Color GetForeColor(BETaxClass taxClass, IntDate date, DrCrMode side, bool checkDrCrMode)
            {
                // Unlike the slip cells, which return Color.Empty, this returns the normal table
                // row color.
                if (taxClass == null)
                {
                    return DefaultLabelStyle.TableRowForeColor;
                }
                // A tax class with DrCrMode None fits both sides. Example: a credit-only tax class
                // on a debit element is a warning when checkDrCrMode is true, while with false
                // only the period is checked.
                if (IsOutOfPeriod(taxClass, date)
                    || (checkDrCrMode && taxClass.DrCrMode != DrCrMode.None && taxClass.DrCrMode != side))
                {
                    return WarningForeColor;
                }
                return DefaultLabelStyle.TableRowForeColor;
            }

            /// <summary>日付が税区分の使用開始日～使用終了日（空は制限なし）の外か</summary>
            public static bool IsOutOfPeriod(BETaxClass taxClass, IntDate date)
            {
                // A null tax class or an empty date is never out of period.
                if (taxClass == null || date.IsEmpty())
                {
                    return false;
                }
                // Strict comparisons keep the start and end dates themselves inside the period; an
                // empty bound is not checked.
                return (!taxClass.StartDate.IsEmpty() && date < taxClass.StartDate)
                    || (!taxClass.EndDate.IsEmpty() && taxClass.EndDate < date);
            }
        }
    }
}
