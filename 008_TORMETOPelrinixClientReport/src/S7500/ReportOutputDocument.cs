/*
 * Shapes each S7500 record while the output engine lays out the document. It names the Excel
 * sheet, fills the page title and calculation date, tags each record with a row type from its data
 * kind, and writes that kind as an integer into Excel. For printed non-tabular output with
 * addresses on, it inserts one or two extra address rows after each customer header record. The
 * first condition in the header list decides the title.
 */
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.OutputTools;
using System.Collections.Generic;
namespace TORMETO.Pelrinix.Client.Report.S7500
{
    public class ReportOutputDocument : PelrinixReportOutputDocumentBase<BES7500Condition>
    {
        /// <summary>
        /// Kept so that OnAfterRecordOutput can check the tabular option, which the header
        /// conditions do not carry.
        /// </summary>
        private readonly OutputConditionEx m_OutputCondition;

        public ReportOutputDocument(OutputConditionEx outputCondition)
        {
            this.m_OutputCondition = outputCondition;
        }

        protected override void OnBeginPage(DocumentContext context)
        {
            List<BES7500Condition> header = context.Header as List<BES7500Condition>;
            object record = context.Record;
            // The sheet name uses the same program-key test as the controller's MakeEDocSummary.
            if (context.OutputType == OutputType.Excel)
                context.SheetName = header[0].ProgramKey == "S750001" ? "買掛金の明細表" : "未払金の明細表";
            base.OnBeginPage(context);
        }

        protected override void SetRowType(DocumentContext context)
        {
            object header = context.Header;
            S7500OutputEntity record = context.Record as S7500OutputEntity;
            // Kinds other than these three leave RowType as it was.
            switch (record.DataKubun)
            {
                case BES7500.DataKubunType.TorihikisakiDetailHeadColumn:
                    record.RowType = "RowDefault";
                    break;
                case BES7500.DataKubunType.TorihikisakiNashi:
                    record.RowType = "RowSonota";
                    break;
                case BES7500.DataKubunType.TorihikisakiGokei:
                    record.RowType = "RowTotal";
                    break;
            }
        }

        protected override void OnBeginItemPrint(DocumentContext context)
        {
            base.OnBeginItemPrint(context);
            if (string.IsNullOrEmpty(context.Item.Name))
                return;
            List<BES7500Condition> header = context.Header as List<BES7500Condition>;
            OutputClass outputClass1 = context.Item.OutputClass;
            if (outputClass1 != OutputClass.Character)
                return;
            string name = context.Item.Name;
            // Title gets the report title chosen by program key, and TitleOther gets the first
            // condition's CalcDate. Every other character item keeps what the base set.
            if (!(name == "Title"))
            {
                if (!(name == "TitleOther"))
                    return;
            }
            else
            {
                context.Item.Value = (object)(header[0].ProgramKey == "S750001" ? "買掛金の明細表" : "未払金の明細表");
                return;
            }
            context.Item.Value = (object)header[0].CalcDate;
        }

        protected override void OnBeginItemExcel(DocumentContext context)
        {
            base.OnBeginItemExcel(context);
            if (string.IsNullOrEmpty(context.Item.Name))
                return;
            OutputClass outputClass = context.Item.OutputClass;
            // Only an integer item named DataKubun is filled, using the enum's numeric value.
            if (outputClass != OutputClass.Integer || !(context.Item.Name == "DataKubun"))
                return;
            S7500OutputEntity record = context.Record as S7500OutputEntity;
            context.Item.Value = (object)(int)record.DataKubun;
        }

        protected override void OnAfterRecordOutput(DocumentContext context)
        {
            if (context.OutputType == OutputType.Excel)
                return;
            List<BES7500Condition> header = context.Header as List<BES7500Condition>;
            S7500OutputEntity record = context.Record as S7500OutputEntity;
            // Extra rows are added only for printed, non-tabular output with addresses on, and
            // only after a customer header row.
            if (this.m_OutputCondition.OtherOutputCondition.IsTabular || !header[0].IsJyusyo || record.DataKubun != BES7500.DataKubunType.TorihikisakiDetailHeadColumn)
                return;
            // The first inserted copy is marked as an address row and carries the text lines that
            // AddEntityList set.
            S7500OutputEntity outputEntity = new S7500OutputEntity(record) { RowType = "RowJyusyo" };
            this.InsertRow((IPelrinixOutputEntity)outputEntity);
            // A second address row is added only when both the second name and the second address
            // line exist. It moves Torihikisaki4 into Torihikisaki3 because, in that case,
            // AddEntityList put the second address line in Torihikisaki4.
            if (PelrinixStringTool.IsNullOrEmpty(record.TorihikisakiMei2) || PelrinixStringTool.IsNullOrEmpty(record.Jyusyo2))
                return;
            S7500OutputEntity entity = new S7500OutputEntity(record)
            {
                RowType = "RowJyusyo",
                Torihikisaki3 = record.Torihikisaki4
            };
            this.InsertRow((IPelrinixOutputEntity)entity);
        }

        /// <summary>
        /// Names for the RowType values that SetRowType and OnAfterRecordOutput assign; both write
        /// the same strings as literals.
        /// </summary>
        protected static class S7500RowType
        {
            public const string RowDefault = "RowDefault";
            public const string RowJyusyo = "RowJyusyo";
            public const string RowSonota = "RowSonota";
            public const string RowTotal = "RowTotal";
        }
    }
}
