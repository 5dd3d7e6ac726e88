using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 仕訳検索条件エンティティ
    /// </summary>
    [Serializable]
    public class JournalCondition : BusinessEntityBase
    {
        #region 【定数部】

        /// <summary>
        /// These captions name the fields in messages and labels, so changing one changes the text
        /// the user sees.
        /// </summary>
        public const string DrMoneyCaption    = "借方金額";
        public const string CrMoneyCaption    = "貸方金額";
        public const string DrKmkCaption      = "借方主科目";
        public const string CrKmkCaption      = "貸方主科目";
        public const string DrHojoCaption     = "借方補助・中科目";
        public const string CrHojoCaption     = "貸方補助・中科目";
        public const string DrShoCaption      = "借方小科目";
        public const string CrShoCaption      = "貸方小科目";
        /// <summary>
        /// The department captions are built from the TermTool term at type initialisation, so they
        /// are static readonly rather than const.
        /// </summary>
        public static readonly string DrBuCaption = string.Format("借方{0}", TermTool.事業);
        public static readonly string CrBuCaption = string.Format("貸方{0}", TermTool.事業);
        public const string DrTaxCaption      = "借方税区分";
        public const string CrTaxCaption      = "貸方税区分";
        public const string RemCaptioon       = "摘要";
        public const string Number1Caption    = "数字１";
        public const string Number2Caption    = "数字２";

        #endregion

        /// <summary>
        /// 別インスタンスと同じ内容にする。
        /// </summary>
        /// <param name="obj"></param>
        public void CopyTo(JournalCondition obj)
        {
            base.CopyTo(obj);
        }

        /// <summary>
        /// 複製
        /// </summary>
        /// <returns></returns>
        public new JournalCondition Clone()
        {
            return (JournalCondition)base.Clone();
        }

        /// <summary>
        /// 借方金額
        /// </summary>
        public decimal DrMoney { get; set; }

        /// <summary>
        /// 貸方金額
        /// </summary>
        public decimal CrMoney { get; set; }

        /// <summary>
        /// 借方主科目ID
        /// </summary>
        public int DrKmk { get; set; }

        /// <summary>
        /// 貸方主科目ID
        /// </summary>
        public int CrKmk { get; set; }

        /// <summary>
        /// 借方補助・中科目
        /// </summary>
        public int DrHojo { get; set; }

        /// <summary>
        /// 貸方補助・中科目
        /// </summary>
        public int CrHojo { get; set; }

        /// <summary>
        /// 借方小科目ID
        /// </summary>
        public int DrSho { get; set; }

        /// <summary>
        /// 貸方小科目ID
        /// </summary>
        public int CrSho { get; set; }

        /// <summary>
        /// 借方部門ID
        /// </summary>
        public int DrBu { get; set; }

        /// <summary>
        /// 貸方部門ID
        /// </summary>
        public int CrBu { get; set; }

        /// <summary>
        /// 借方税区分
        /// </summary>
        public int DrTax { get; set; }

        /// <summary>
        /// 貸方税区分
        /// </summary>
        public int CrTax { get; set; }

        /// <summary>
        /// 摘要
        /// </summary>
        public string Rem { get; set; }

        /// <summary>
        /// 数字１
        /// </summary>
        public string Number1 { get; set; }

        /// <summary>
        /// 数字２
        /// </summary>
        public string Number2 { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public JournalCondition()
        {
            // The three text filters start as empty strings, so consumers can read them without a
            // null check.
            this.Rem = string.Empty;
            this.Number1 = string.Empty;
            this.Number2 = string.Empty;
        }
    }
}
