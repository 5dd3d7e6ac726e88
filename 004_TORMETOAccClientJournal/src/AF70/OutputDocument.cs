/*
 * Builds BEPayJournalOutputEntity records for text-file output. Before each record is written, its
 * own TextFormat becomes the text file creator's format. Three converters produce the records: a
 * header with company, row count and creation date; one data record per journal pay entry, which
 * resolves debit and credit master IDs into codes and names; and a record with management and
 * department codes. Because the format is reloaded per record, one output can mix these layouts.
 */
using System.Collections.Generic;
using TORMETO.UITools;
using TORMETO.Controls;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.EBTool;
using TORMETO.Acc.ClTools;
using TORMETO.OutputTools;

namespace TORMETO.Acc.Client.Journal.AF70
{
    public class OutputDocument : AccOutputDocument
    {

        /// <summary>
        /// 印刷処理(テキストファイル作成)
        /// </summary>
        protected override void OnBeginRecord(TORMETO.OutputTools.DocumentContext context)
        {
            // Every record must be a BEPayJournalOutputEntity. For any other type the cast yields
            // null, and reading TextFormat below then throws.
            BEPayJournalOutputEntity entity = context.Record as BEPayJournalOutputEntity;

            //テキスト出力項目の設定
            this.TextFileCreator.TextFormat.Items.Clear();
            // The items are cleared first so the previous record's layout does not carry over,
            // because AddRange only appends.
            this.TextFileCreator.TextFormat.Items.AddRange(entity.TextFormat);
        }

        public BEPayJournalOutputEntity ConvertForPrint_PHAHeader(BEComp comp,
            int inputRowCount, List<TextItem> textItems)
        {
            // Today's date is read once and cast to int for CreateDate.
            TORMETO.BaseFramework.IntDate nowDate = TORMETO.BaseFramework.IntDate.Today;

            // OperationCode, DenpNum and InputProgramClass are constants, and inputRowCount passes
            // through unchanged. IdentifyApplication is 0 only when ApplicationConfig.AppId equals
            // "Psc20" exactly (case-sensitive string ==); any other id gives 1.
            return new BEPayJournalOutputEntity()
            {
                TextFormat = textItems,
                CompCode = comp.Code,
                CompName = comp.Name,
                OperationCode = 10,                                     // 操作コード
                CreateDate = (int)nowDate,                              // 作成日的日付（YYYYMMDD)
                DenpNum = 0,                                            // 伝票枚数
                InputRowCount = inputRowCount,                          // 行数
                InputProgramClass = "50",                               // 入力プログラム区分
                IdentifyApplication = ApplicationConfig.AppId == "Psc20" ? 0 : 1    // 識別用アプリケーション
            };
        }

        /// <summary>
        /// Makes one data record per journal entry. LineNumber is copied from the entry, and each
        /// ID is turned into code and name through the JournalMasters lookups.
        /// </summary>
        public BEPayJournalOutputEntity ConvertForPrint_PHAData(BEJournalPay entry,
            JournalMasters masters, List<TextItem> textItems)
        {
            BEPayJournalOutputEntity entity = new BEPayJournalOutputEntity();
            entity.TextFormat = textItems;
            entity.LineNumber = entry.LineNumber;
            entity.TaxCalcMode = 1;

            // 借方
            BEKmk kmk = masters.GetKmk(entry.DrKmkId, false);
            // A master that isn't found leaves its code and name at null, so a missing debit
            // account gives null DrKmkCode and DrKmkName rather than an error.
            if (kmk != null)
            {
                entity.DrKmkCode = kmk.Code;                // 科目コード
                entity.DrKmkName = kmk.Name;                // 科目名
            }

            BEHojo hojo = masters.GetHojo(entry.DrHojoId);
            if (hojo != null)
            {
                entity.DrHojoCode = hojo.Code;              // 補助科目コード
                entity.DrHojoName = hojo.Name;              // 補助科目名
            }
            // Both the sub-account and the Sho entry are resolved through the same GetHojo lookup,
            // using different IDs.
            BEHojo sho = masters.GetHojo(entry.DrShoId);
            if (sho != null)
            {
                entity.DrShoCode = sho.Code;                // 相手科目コード
                entity.DrShoName = sho.Name;                // 相手科目名
            }

            // For the tax class only the code is copied; no name is stored.
            BETaxClass taxClass = masters.GetTaxClass(entry.DrTaxClassId);
            if (taxClass != null)
            {
                entity.DrTaxClassCode = taxClass.Code;      // 税区分コード
            }
            // Amounts are fixed at zero on both sides; no money value is taken from the entry.
            entity.DrMoney = 0;                             // 本体金額
            entity.DrTaxMoney = 0;                          // 消費税額

            // 貸方
            kmk = masters.GetKmk(entry.CrKmkId, false);
            // The credit side mirrors the debit side and reuses the same variables. Each one is
            // reassigned before its null check, so a debit match can't fill a credit field.
            if (kmk != null)
            {
                entity.CrKmkCode = kmk.Code;                // 科目コード
                entity.CrKmkName = kmk.Name;                // 科目名
            }

            hojo = masters.GetHojo(entry.CrHojoId);
            if (hojo != null)
            {
                entity.CrHojoCode = hojo.Code;              // 補助科目コード
                entity.CrHojoName = hojo.Name;              // 補助科目名
            }
            sho = masters.GetHojo(entry.CrShoId);
            if (sho != null)
            {
                entity.CrShoCode = sho.Code;                // 相手科目コード
                entity.CrShoName = sho.Name;                // 相手科目名
            }

            taxClass = masters.GetTaxClass(entry.CrTaxClassId);
            if (taxClass != null)
            {
                entity.CrTaxClassCode = taxClass.Code;      // 税区分コード
            }
            entity.CrMoney = 0;                             // 本体金額
            entity.CrTaxMoney = 0;                          // 消費税額

            return entity;
        }

        /// <summary>
        /// mgr and bu are dereferenced directly, so both must be non-null, unlike the data
        /// converter, which tolerates missing masters.
        /// </summary>
        public BEPayJournalOutputEntity ConvertForPrint_PHB(BEMgr mgr, BEBu bu, List<TextItem> textItems)
        {
            return new BEPayJournalOutputEntity()
            {
                TextFormat = textItems,
                MgrCode = mgr.Code,         // 管理コード
                MgrName = mgr.Name,         // 管理名
                BuCode = bu.Code,           // 部門コード
                BuName = bu.Name            // 部門名
            };
        }
    }

    /// <summary>
    /// One flat entity serves all three record kinds. Each converter fills only its own subset, and
    /// every other property keeps its default: null for strings, 0 for numbers.
    /// </summary>
    public class BEPayJournalOutputEntity : BusinessEntityBase
    {
        /// <summary>テキスト出力形式</summary>
        public List<TextItem> TextFormat { get; set; }

        /// <summary>会社コード</summary>
        public string CompCode { get; set; }
        /// <summary>会社名称</summary>
        public string CompName { get; set; }

        /// <summary>操作コード</summary>
        public int OperationCode { get; set; }
        /// <summary>作成日</summary>
        public int CreateDate { get; set; }
        /// <summary>伝票枚数</summary>
        public int DenpNum { get; set; }
        /// <summary>行数</summary>
        public int InputRowCount { get; set; }
        /// <summary>入力プログラム区分</summary>
        public string InputProgramClass { get; set; }
        /// <summary>識別用アプリケーション</summary>
        public int IdentifyApplication { get; set; }

        /// <summary>行No</summary>
        public int LineNumber { get; set; }

        /// <summary>管理コード</summary>
        public string MgrCode { get; set; }
        /// <summary>管理名</summary>
        public string MgrName { get; set; }
        /// <summary>部門コード</summary>
        public string BuCode { get; set; }
        /// <summary>部門名</summary>
        public string BuName { get; set; }

        /// <summary>消費税計算区分</summary>
        public int TaxCalcMode { get; set; }

        /// <summary>借方科目コード</summary>
        public string DrKmkCode { get; set; }
        /// <summary>借方科目名</summary>
        public string DrKmkName { get; set; }
        /// <summary>借方補助科目コード</summary>
        public string DrHojoCode { get; set; }
        /// <summary>借方補助科目名</summary>
        public string DrHojoName { get; set; }
        /// <summary>借方相手科目コード</summary>
        public string DrShoCode { get; set; }
        /// <summary>借方相手科目名</summary>
        public string DrShoName { get; set; }
        /// <summary>借方税区分コード</summary>
        public string DrTaxClassCode { get; set; }
        /// <summary>借方金額</summary>
        public decimal DrMoney { get; set; }
        /// <summary>借方消費税額</summary>
        public decimal DrTaxMoney { get; set; }

        /// <summary>貸方科目コード</summary>
        public string CrKmkCode { get; set; }
        /// <summary>貸方科目名</summary>
        public string CrKmkName { get; set; }
        /// <summary>貸方補助科目コード</summary>
        public string CrHojoCode { get; set; }
        /// <summary>貸方補助科目名</summary>
        public string CrHojoName { get; set; }
        /// <summary>貸方相手科目コード</summary>
        public string CrShoCode { get; set; }
        /// <summary>貸方相手科目名</summary>
        public string CrShoName { get; set; }
        /// <summary>貸方税区分コード</summary>
        public string CrTaxClassCode { get; set; }
        /// <summary>貸方金額</summary>
        public decimal CrMoney { get; set; }
        /// <summary>貸方消費税額</summary>
        public decimal CrTaxMoney { get; set; }
    }
}
