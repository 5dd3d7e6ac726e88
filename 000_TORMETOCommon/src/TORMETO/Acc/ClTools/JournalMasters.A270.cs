/*
 * Classifies an account by the kinds of journal it can appear in, combining a flag from the
 * account's expansion settings with the company product's cash-flow rules.
 */
using System;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.ClTools
{
    /// <summary>仕訳に使う科目の種類（A270: 通常仕訳の科目か、資金繰の科目か）</summary>
    [Flags]
    public enum JournalKmkAttribute
    {
        /// <summary>なし</summary>
        None = 0,
        /// <summary>振替（通常仕訳）に使える科目</summary>
        Journal = 0x01,
        /// <summary>資金繰（CF 直接法・間接法）の科目</summary>
        CashFlow = 0x02,
    }

    public partial class JournalMasters
    {
        /// <summary>科目の種類（JournalKmkAttribute）を返します。科目がなければ None です。</summary>
        public JournalKmkAttribute GetKmkAttribute(int kmkId)
        {
            // The lookup includes locked accounts, so a locked account is still classified.
            var kmk = this.GetKmk(kmkId, true);
            var attribute = JournalKmkAttribute.None;
            if (kmk == null)
            {
                return attribute;
            }
            if (kmk.IsExpansionType(KmkExpansionFlags.仕訳使用可))
            {
                attribute |= JournalKmkAttribute.Journal;
            }
            // Either cash-flow check sets the flag; an account allowed in journals and in one
            // cash-flow method returns Journal | CashFlow, which is value 3.
            if (RelationalKmkTool.CanSetReferenceCfDirectKmk(this.Comp.ProductType, kmk)
                || RelationalKmkTool.CanSetReferenceCfIndirectKmk(this.Comp.ProductType, kmk))
            {
                attribute |= JournalKmkAttribute.CashFlow;
            }
            return attribute;
        }

        /// <summary>科目に事業（部門）を入力するか（JournalCommonTools.GetBuEnabled）</summary>
        public bool HasBuFromKmk(int kmkId)
        {
            return JournalCommonTools.GetBuEnabled(this.GetKmk(kmkId, true), this.Comp);
        }
    }
}
