/*
 * Tabular form of HP300OutputDocument that prints each record as a single row and inserts no rows.
 * OnAfterRecordOutput is empty, and SetRowType leaves AnyRowTypes empty while choosing one row
 * type, possibly three lines tall. The row type is chosen from the condition flags alone,
 * following the same rules as the tabular defaults in HP300LayoutEditor. For products, the code
 * and name move from the "Kanri_Code_Mei1" cell into the "Mei2" cell.
 */
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using System.Collections.Generic;

namespace TORMETO.Pelrinix.Client.Report.HP300
{
    class HP300OutputDocumentTable : HP300OutputDocument
    {
        /// <summary>
        /// Left empty so that neither the blank row nor the extra rows of the base are inserted.
        /// </summary>
        protected override void OnAfterRecordOutput(OutputTools.DocumentContext context)
        {
        }

        protected override void OnBeginItemPrint(OutputTools.DocumentContext context)
        {
            // The base fills every item first. These branches then overwrite its results: product
            // "Kanri_Code_Mei1" becomes null, and "Mei2", which the base nulls for products, gets
            // the code and name.
            base.OnBeginItemPrint(context);
            if (context.Item.OutputClass == OutputTools.OutputClass.Cell)
            {
                List<BEHP300Condition> header =
                    context.Header as List<BEHP300Condition>;
                BEHP300Condition condition = header[0];
                HP300OutputEntity record = context.Record as HP300OutputEntity;
                if (context.Item.Name == "Kanri_Code_Mei1")
                {
                    if (condition.ABCType == ABCType.Syohin)
                    {
                        context.Item.Value = null;
                    }
                }
                else if (context.Item.Name == "Mei2" && condition.ABCType == ABCType.Syohin)
                {
                    int itemDigits;
                    string kanriMei = "";
                    if (condition.IsScd)
                    {
                        itemDigits =
                            condition.SysInfo.SyohinKeta + 2 + 1;
                        kanriMei = record.JisekiKanriMark
                            + KomokuEdit.EditCode(KomokuID.Syohin,
                        condition.SysInfo, record.Key3Code, record.Key3Mei1);
                    }
                    else
                    {
                        itemDigits = 1;
                        kanriMei = record.JisekiKanriMark + record.Key3Mei1;
                    }
                    // Uses the same digit limit as the base's "Kanri_Code_Mei1":
                    // SyohinMeiDisplayDigits plus SyohinKeta + 2 + 1 when IsScd, or plus 1
                    // otherwise.
                    context.Item.Value = KomokuEdit.GetDisplayDigitText(kanriMei,
                        condition.SyohinMeiDisplayDigits + itemDigits);
                }
            }
        }



        protected override void SetRowType(OutputTools.DocumentContext context)
        {
            var dataRow = context.Record as HP300OutputEntity;
            List<BEHP300Condition> header =
                context.Header as List<BEHP300Condition>;
            BEHP300Condition condition = header[0];

            // The list is cleared and never filled, so the fit check in OnBeforeRecordOutput
            // measures only the single row.
            dataRow.AnyRowTypes.Clear();

            // True when the second name and at least one of color, kikaku or size are all shown,
            // which calls for the three-line row types.
            bool hasNinth3Lines = condition.IsSyohinMei2
                && (condition.IsColor || condition.IsKikaku || condition.IsSize);

            if (dataRow.DataKubun == BEHP300.DataKubunType.GokeiZenHan)
            {
                if (hasNinth3Lines)
                {
                    // Total rows switch to a three-line variant under the same condition as the
                    // detail rows.
                    dataRow.RowType = "RowKey2_3Line";
                }
                else
                {
                    dataRow.RowType = "RowKey2";
                }
            }
            else if (condition.ABCType == ABCType.TorihikisakiFirst)
            {
                dataRow.RowType = "RowDefault";
            }
            else
            {
                // Unlike the base, which checks the record's actual texts, this picks by flags
                // only, so a row with empty values still takes the taller layout. For example,
                // IsSyohinMei2 with IsSize gives RowDefault_3Line.
                if (hasNinth3Lines)
                {
                    dataRow.RowType = "RowDefault_3Line";
                }
                else if (condition.IsSyohinMei2
                    && !condition.IsColor && !condition.IsKikaku && !condition.IsSize)
                {
                    dataRow.RowType = "RowSyohinMei2";
                }
                else if (!condition.IsSyohinMei2 &&
                    (condition.IsColor || condition.IsKikaku || condition.IsSize))
                {
                    dataRow.RowType = "RowKikakuKataban";
                }
                else
                {
                    dataRow.RowType = "RowDefault";
                }
            }
        }
    }
}
