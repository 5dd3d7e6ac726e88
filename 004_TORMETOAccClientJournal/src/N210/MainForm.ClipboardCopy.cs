/*
 * Copies allocation records to the clipboard as tab-separated text with a header row, and checks
 * pasted amounts against fixed ranges. The copy method writes the header names from
 * GetClipboardHeaderItemNameList, then writes one row per record. Each row turns the record's
 * numeric IDs into code and name pairs through the controller's JournalMasters lookups. The
 * finished text goes into a DataObject, which ClipboardHelper places on the clipboard. The two
 * static validators are separate range checks for pasted money and tax money values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using TORMETO.UITools;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClTools;

namespace TORMETO.Acc.Client.Journal.N210
{
    ///
    /// <summary>
    /// MainForm の概要の説明です。
    /// </summary>
    ///
    public partial class MainForm : JournalCommonClientBase
    {
        #region "クリップボード"

        /// <summary>
        /// クリップボードにCSV形式にして配賦対象データを配置します。
        /// </summary>
        /// <param name="dataList">配賦対象データのリスト</param>
        private void SetClipboardInputSlipAllocationDataList(List<BEInputSlipAllocationData> dataList)
        {
            // A null or empty list returns before any DataObject is built, so the clipboard keeps
            // whatever it held before.
            if (dataList == null || !dataList.Any())
            {
                return;
            }

            // The whole text, header included, is built in one buffer so that a single clipboard
            // write carries every row.
            var clipboardText = new StringBuilder();
            var dataObject = new DataObject();

            // ヘッダーを追加
            var headerItemNameList = this.GetClipboardHeaderItemNameList();
            // Each header name except the last is followed by a tab, and the last is followed by a
            // newline. This makes the header one line whose cells line up with the row columns
            // below.
            headerItemNameList.ForEach(item =>
            {
                // The item's position is found with IndexOf and compared with the last index
                // (Count - 1) to choose between the tab and the newline.
                if (headerItemNameList.IndexOf(item) < (headerItemNameList.Count - 1))
                {
                    clipboardText.Append(item + "\t");
                }
                else
                {
                    clipboardText.Append(item + Environment.NewLine);
                }
            });

            // 値を追加
            dataList.ForEach(beInputSlipAllocationData =>
            {
                // An ID of 0 means no department is set. In that case, and also when the lookup
                // returns null, the code and name cells stay empty instead of failing.
                var departmentCode = string.Empty;
                var departmentName = string.Empty;
                if (beInputSlipAllocationData.MgrId != 0)
                {
                    var department = ((JournalMasters)this.Controller.JournalMasters).GetMgr(beInputSlipAllocationData.MgrId, false);
                    if (department != null)
                    {
                        departmentCode = department.Code;
                        departmentName = department.Name;
                    }
                }
                // The division lookup uses the same rule: a zero ID or a null result leaves both
                // cells empty.
                var divisionCode = string.Empty;
                var divisionName = string.Empty;
                if (beInputSlipAllocationData.BuId != 0)
                {
                    var division = ((JournalMasters)this.Controller.JournalMasters).GetBu(beInputSlipAllocationData.BuId, false);
                    if (division != null)
                    {
                        divisionCode = division.Code;
                        divisionName = division.Name;
                    }
                }

                // Debit and credit accounts are each resolved through GetKmk, called directly on
                // JournalMasters without the cast that the other lookups use.
                var drKmkCode = string.Empty;
                var drKmkName = string.Empty;
                if (beInputSlipAllocationData.DrKmkId != 0)
                {
                    var drKmk = this.Controller.JournalMasters.GetKmk(beInputSlipAllocationData.DrKmkId, false);
                    if (drKmk != null)
                    {
                        drKmkCode = drKmk.Code;
                        drKmkName = drKmk.Name;
                    }
                }
                var crKmkCode = string.Empty;
                var crKmkName = string.Empty;
                if (beInputSlipAllocationData.CrKmkId != 0)
                {
                    var crKmk = this.Controller.JournalMasters.GetKmk(beInputSlipAllocationData.CrKmkId, false);
                    if (crKmk != null)
                    {
                        crKmkCode = crKmk.Code;
                        crKmkName = crKmk.Name;
                    }
                }

                // Debit and credit Hojo IDs are resolved through GetHojo, which takes only the ID,
                // unlike GetMgr, GetBu and GetKmk.
                var drHojoCode = string.Empty;
                var drHojoName = string.Empty;
                if (beInputSlipAllocationData.DrHojoId != 0)
                {
                    var drHojo = ((JournalMasters)this.Controller.JournalMasters).GetHojo(beInputSlipAllocationData.DrHojoId);
                    if (drHojo != null)
                    {
                        drHojoCode = drHojo.Code;
                        drHojoName = drHojo.Name;
                    }
                }
                var crHojoCode = string.Empty;
                var crHojoName = string.Empty;
                if (beInputSlipAllocationData.CrHojoId != 0)
                {
                    var crHojo = ((JournalMasters)this.Controller.JournalMasters).GetHojo(beInputSlipAllocationData.CrHojoId);
                    if (crHojo != null)
                    {
                        crHojoCode = crHojo.Code;
                        crHojoName = crHojo.Name;
                    }
                }

                // DrShoId and CrShoId are also resolved through GetHojo, and their results fill
                // the second pair of sub-code columns on each side.
                var drHojo2Code = string.Empty;
                var drHojo2Name = string.Empty;
                if (beInputSlipAllocationData.DrShoId != 0)
                {
                    var drHojo2 = ((JournalMasters)this.Controller.JournalMasters).GetHojo(beInputSlipAllocationData.DrShoId);
                    if (drHojo2 != null)
                    {
                        drHojo2Code = drHojo2.Code;
                        drHojo2Name = drHojo2.Name;
                    }
                }

                var crHojo2Code = string.Empty;
                var crHojo2Name = string.Empty;
                if (beInputSlipAllocationData.CrShoId != 0)
                {
                    var crHojo2 = ((JournalMasters)this.Controller.JournalMasters).GetHojo(beInputSlipAllocationData.CrShoId);
                    if (crHojo2 != null)
                    {
                        crHojo2Code = crHojo2.Code;
                        crHojo2Name = crHojo2.Name;
                    }
                }

                // Tax classes are looked up by ID, and each side has its own code and name pair.
                var drTaxClassCode = string.Empty;
                var drTaxClassName = string.Empty;
                if (beInputSlipAllocationData.DrTaxClassId != 0)
                {
                    var drTaxClass = ((JournalMasters)this.Controller.JournalMasters).GetTaxClass(beInputSlipAllocationData.DrTaxClassId);
                    if (drTaxClass != null)
                    {
                        drTaxClassCode = drTaxClass.Code;
                        drTaxClassName = drTaxClass.Name;
                    }
                }
                var crTaxClassCode = string.Empty;
                var crTaxClassName = string.Empty;
                if (beInputSlipAllocationData.CrTaxClassId != 0)
                {
                    var crTaxClass = ((JournalMasters)this.Controller.JournalMasters).GetTaxClass(beInputSlipAllocationData.CrTaxClassId);
                    if (crTaxClass != null)
                    {
                        crTaxClassCode = crTaxClass.Code;
                        crTaxClassName = crTaxClass.Name;
                    }
                }

                // MatchBuId is resolved through GetBu, the same lookup as the division, and fills
                // the two columns that follow Summary.
                var matchBuCode = string.Empty;
                var matchBuName = string.Empty;
                if (beInputSlipAllocationData.MatchBuId != 0)
                {
                    var crTaxClass = ((JournalMasters)this.Controller.JournalMasters).GetBu(beInputSlipAllocationData.MatchBuId, false);
                    if (crTaxClass != null)
                    {
                        matchBuCode = crTaxClass.Code;
                        matchBuName = crTaxClass.Name;
                    }
                }

                // The cells below follow a fixed order: department, division, journal number, the
                // two ratios, the debit block, the credit block, summary, match unit, label and
                // transaction type. That makes 35 cells, and every cell except the last ends with
                // a tab.
                clipboardText.Append(departmentCode + "\t");
                clipboardText.Append(departmentName + "\t");
                clipboardText.Append(divisionCode + "\t");
                clipboardText.Append(divisionName + "\t");
                clipboardText.Append(beInputSlipAllocationData.JournalNumber.ToString() + "\t");
                // Ratios are written with two decimals, so a ratio of 33.3333 becomes "33.33". The
                // decimal separator follows the current culture.
                clipboardText.Append(beInputSlipAllocationData.BuRatio.ToString("F2") + "\t");
                clipboardText.Append(beInputSlipAllocationData.KmkRatio.ToString("F2") + "\t");
                // Amounts are written with no decimals, so an amount of 1500.00 becomes "1500".
                clipboardText.Append(beInputSlipAllocationData.DrMoney.ToString("F0") + "\t");
                clipboardText.Append(beInputSlipAllocationData.DrTaxMoney.ToString("F0") + "\t");
                clipboardText.Append(beInputSlipAllocationData.DrTaxOrgMoney.ToString("F0") + "\t");
                clipboardText.Append(drKmkCode + "\t");
                clipboardText.Append(drKmkName + "\t");
                clipboardText.Append(drHojoCode + "\t");
                clipboardText.Append(drHojoName + "\t");
                clipboardText.Append(drHojo2Code + "\t");
                clipboardText.Append(drHojo2Name + "\t");
                clipboardText.Append(drTaxClassCode + "\t");
                clipboardText.Append(drTaxClassName + "\t");
                clipboardText.Append(beInputSlipAllocationData.CrMoney.ToString("F0") + "\t");
                clipboardText.Append(beInputSlipAllocationData.CrTaxMoney.ToString("F0") + "\t");
                clipboardText.Append(beInputSlipAllocationData.CrTaxOrgMoney.ToString("F0") + "\t");
                clipboardText.Append(crKmkCode + "\t");
                clipboardText.Append(crKmkName + "\t");
                clipboardText.Append(crHojoCode + "\t");
                clipboardText.Append(crHojoName + "\t");
                clipboardText.Append(crHojo2Code + "\t");
                clipboardText.Append(crHojo2Name + "\t");
                clipboardText.Append(crTaxClassCode + "\t");
                clipboardText.Append(crTaxClassName + "\t");
                // If Summary or LabelString is null, it is written as an empty cell, because
                // string concatenation treats null as empty.
                clipboardText.Append(beInputSlipAllocationData.Summary + "\t");
                clipboardText.Append(matchBuCode + "\t");
                clipboardText.Append(matchBuName + "\t");
                clipboardText.Append(beInputSlipAllocationData.LabelId.ToString() + "\t");
                clipboardText.Append(beInputSlipAllocationData.LabelString + "\t");
                // The transaction type is written as its underlying integer, not as its enum name.
                // The newline after it ends the row.
                clipboardText.Append(((int)beInputSlipAllocationData.InTranType).ToString() + Environment.NewLine);
            });

            // The text is stored in the DataObject as string data. The next call then puts it on
            // the clipboard.
            dataObject.SetData(clipboardText.ToString());
            // The form and the client info go along with the data object.
            ClipboardHelper.SetDataObject(dataObject, this, this.Controller.ClientInfo);
        }
        /// <summary>
        /// 貼付け時の入力チェッ
        /// </summary>
        /// <param name="money">金額</param>
        private static bool ValidatePasteMoney(decimal money)
        {
            // Both bounds are inclusive, and the positive bound allows one more digit than the
            // negative one. So 99999999999 passes, 100000000000 fails, and -9999999999 passes.
            return (decimal)-9999999999 <= money && money <= (decimal)99999999999;
        }

        /// <summary>
        /// 貼付け時の入力チェッ
        /// </summary>
        /// <param name="taxMoney">消費税額</param>
        private static bool ValidatePasteTaxMoney(decimal taxMoney)
        {
            // Tax money has bounds one digit narrower than money: -999999999 through 9999999999
            // inclusive, so 10000000000 fails.
            return (decimal)-999999999 <= taxMoney && taxMoney <= (decimal)9999999999;
        }
        #endregion
    }
}
