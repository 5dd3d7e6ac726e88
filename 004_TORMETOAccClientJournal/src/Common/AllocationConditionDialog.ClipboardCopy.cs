/*
 * Copies the dialog's current allocation entry to the clipboard as tab-separated text, and checks
 * the range of amounts read back from pasted clipboard data. SetClipboardInputSlipList reads the
 * shared m_BEInputAllocation and writes a header row of item names. It then writes one data row,
 * turning each debit and credit master id into a code and a name through AllocationMasters. The
 * finished text goes to ClipboardHelper. The two static validators take an already parsed amount
 * and report whether it lies inside the allowed range for an ordinary amount or for a tax amount.
 */
using System;
using System.Text;

using System.Windows.Forms;
using System.Collections.Generic;

using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.UITools;

using TORMETO.Acc.UIParts;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClTools;

namespace TORMETO.Acc.Client.Journal.Common
{
    public partial class AllocationConditionDialog<T> : TormetoDialog where T : class, ICloneable, new()
    {
        #region 仕訳情報クリップボードへ格納
        /// <summary>
        /// データをクリップボードへ出力する
        /// </summary>
        void SetClipboardInputSlipList()
        {
            // With no allocation loaded the method returns before building anything, so the
            // clipboard keeps whatever it held before.
            if (m_BEInputAllocation == null) { return; }

            StringBuilder clipboardText = new StringBuilder();
            DataObject dataObject = new DataObject();

            // データの出力 
            List<string> itemNameList = GetClipboardHeaderItemNameList();
            // IndexOf finds the first position of each name. A name found before the last position
            // is followed by a tab, and the final name closes the header row with
            // Environment.NewLine. An empty list writes no header line at all.
            itemNameList.ForEach(item =>
            {
                if (itemNameList.IndexOf(item) < itemNameList.Count - 1)
                {
                    clipboardText.Append(item + "\t");
                }
                else
                {
                    clipboardText.Append(item + System.Environment.NewLine);
                }
            }
            );

            // 借方科目
            string drKamokuCode = "";
            string drKamokuName = "";
            // An id of 0 means the field is unset, so the code and name stay empty strings. They
            // also stay empty when the master lookup returns null, so the row always has the same
            // number of columns whichever fields are filled.
            if (m_BEInputAllocation.DrKmkId != 0)
            {
                BEKmk drKamoku = AllocationMasters.GetKmk(m_BEInputAllocation.DrKmkId, false);
                if (drKamoku != null)
                {
                    drKamokuCode = drKamoku.Code;
                    drKamokuName = drKamoku.Name;
                }
            }
            // 貸方科目
            string crKamokuCode = "";
            string crKamokuName = "";
            if (m_BEInputAllocation.CrKmkId != 0)
            {
                BEKmk crKamoku = AllocationMasters.GetKmk(m_BEInputAllocation.CrKmkId, false);
                if (crKamoku != null)
                {
                    crKamokuCode = crKamoku.Code;
                    crKamokuName = crKamoku.Name;
                }
            }

            // 借方補助
            string drHojoCode = "";
            string drHojoName = "";
            if (m_BEInputAllocation.DrHojoId != 0)
            {
                BEHojo drHojo = AllocationMasters.GetHojo(m_BEInputAllocation.DrHojoId);
                if (drHojo != null)
                {
                    drHojoCode = drHojo.Code;
                    drHojoName = drHojo.Name;
                }
            }
            // 貸方補助
            string crHojoCode = "";
            string crHojoName = "";
            if (m_BEInputAllocation.CrHojoId != 0)
            {
                BEHojo crHojo = AllocationMasters.GetHojo(m_BEInputAllocation.CrHojoId);
                if (crHojo != null)
                {
                    crHojoCode = crHojo.Code;
                    crHojoName = crHojo.Name;
                }
            }

            // 借方枝番
            string drShoCode = "";
            string drShoName = "";
            // Branch-number ids are resolved with GetHojo as well, the same lookup used for the
            // sub-account columns above; only the id field read differs.
            if (m_BEInputAllocation.DrShoId != 0)
            {
                BEHojo drSho = AllocationMasters.GetHojo(m_BEInputAllocation.DrShoId);
                if (drSho != null)
                {
                    drShoCode = drSho.Code;
                    drShoName = drSho.Name;
                }
            }
            // 貸方枝番
            string crShoCode = "";
            string crShoName = "";
            if (m_BEInputAllocation.CrShoId != 0)
            {
                BEHojo crSho = AllocationMasters.GetHojo(m_BEInputAllocation.CrShoId);
                if (crSho != null)
                {
                    crShoCode = crSho.Code;
                    crShoName = crSho.Name;
                }
            }

            // 借方税区分
            string drTaxClassCode = "";
            string drTaxClassName = "";
            // Tax-class codes and names come from GetTaxClass, and zero or not-found ids again
            // leave both columns empty.
            if (m_BEInputAllocation.DrTaxClassId != 0)
            {
                BETaxClass drTaxClass = AllocationMasters.GetTaxClass(m_BEInputAllocation.DrTaxClassId);
                if (drTaxClass != null)
                {
                    drTaxClassCode = drTaxClass.Code;
                    drTaxClassName = drTaxClass.Name;
                }
            }
            // 貸方税区分
            string crTaxClassCode = "";
            string crTaxClassName = "";
            if (m_BEInputAllocation.CrTaxClassId != 0)
            {
                BETaxClass crTaxClass = AllocationMasters.GetTaxClass(m_BEInputAllocation.CrTaxClassId);
                if (crTaxClass != null)
                {
                    crTaxClassCode = crTaxClass.Code;
                    crTaxClassName = crTaxClass.Name;
                }
            }

            // 借方部門
            string drBuCode = "";
            string drBuName = "";
            if (m_BEInputAllocation.DrBuId != 0)
            {
                // Departments are looked up with GetBu, which takes the same extra false argument
                // that GetKmk receives for accounts.
                BEBu drBu = AllocationMasters.GetBu(m_BEInputAllocation.DrBuId, false);
                if (drBu != null)
                {
                    drBuCode = drBu.Code;
                    drBuName = drBu.Name;
                }
            }
            // 貸方部門
            string crBuCode = "";
            string crBuName = "";
            if (m_BEInputAllocation.CrBuId != 0)
            {
                BEBu crBu = AllocationMasters.GetBu(m_BEInputAllocation.CrBuId, false);
                if (crBu != null)
                {
                    crBuCode = crBu.Code;
                    crBuName = crBu.Name;
                }
            }

            // The data row is written in a fixed order: the debit block of amounts, codes and
            // names, then the same block for credit, then summary, two blank columns, label and
            // entry type. F0 writes an amount with no decimal places and no group separators, so
            // 15000 appears as "15000", not "15,000".
            clipboardText.Append(m_BEInputAllocation.DrMoney.ToString("F0") + "\t");          // 借方金額
            clipboardText.Append(m_BEInputAllocation.DrTaxMoney.ToString("F0") + "\t");       // 借方消費税
            clipboardText.Append(m_BEInputAllocation.DrTaxOrgMoney.ToString("F0") + "\t");    // 借方消費税(内税時本体価格)
            clipboardText.Append(drKamokuCode + "\t");                                       // 借方科目コード
            clipboardText.Append(drKamokuName + "\t");                                       // 借方科目名称
            clipboardText.Append(drHojoCode + "\t");                                         // 借方補助科目コード
            clipboardText.Append(drHojoName + "\t");                                         // 借方補助科目名称
            clipboardText.Append(drShoCode + "\t");                                          // 借方枝番コード
            clipboardText.Append(drShoName + "\t");                                          // 借方枝番名称
            clipboardText.Append(drTaxClassCode + "\t");                                     // 借方課税区分コード
            clipboardText.Append(drTaxClassName + "\t");                                     // 借方課税区分名称
            clipboardText.Append(drBuCode + "\t");                                           // 借方部門コード
            clipboardText.Append(drBuName + "\t");                                           // 借方部門名称
            // The tax calculation mode is cast to int, so the column holds the enum's numeric
            // value rather than its name; a reader of this text has to map the number back.
            clipboardText.Append((int)m_BEInputAllocation.DrTaxCalcMode + "\t");            // 借方消費税計算方法
            clipboardText.Append(m_BEInputAllocation.CrMoney.ToString("F0") + "\t");          // 貸方金額
            clipboardText.Append(m_BEInputAllocation.CrTaxMoney.ToString("F0") + "\t");       // 貸方消費税
            clipboardText.Append(m_BEInputAllocation.CrTaxOrgMoney.ToString("F0") + "\t");    // 貸方消費税(内税時本体価格)
            clipboardText.Append(crKamokuCode + "\t");                                       // 貸方科目コード
            clipboardText.Append(crKamokuName + "\t");                                       // 貸方科目名称
            clipboardText.Append(crHojoCode + "\t");                                         // 貸方補助科目コード
            clipboardText.Append(crHojoName + "\t");                                         // 貸方補助科目名称
            clipboardText.Append(crShoCode + "\t");                                          // 貸方枝番コード
            clipboardText.Append(crShoName + "\t");                                          // 貸方枝番名称
            clipboardText.Append(crTaxClassCode + "\t");                                     // 貸方課税区分コード
            clipboardText.Append(crTaxClassName + "\t");                                     // 貸方課税区分名称
            clipboardText.Append(crBuCode + "\t");                                           // 貸方部門コード
            clipboardText.Append(crBuName + "\t");                                           // 貸方部門名称
            clipboardText.Append((int)m_BEInputAllocation.CrTaxCalcMode + "\t");            // 貸方消費税計算方法
            // The summary is appended as it is. A tab or line break inside it would shift the
            // following columns or start a new row, since nothing here escapes it.
            clipboardText.Append(m_BEInputAllocation.JournalSummary + "\t");                 // 摘要
            // Slip type and tax input class are written as empty columns. Each still gets its tab,
            // so every later column keeps its position.
            clipboardText.Append(string.Empty + "\t");                                       // 伝票種別
            clipboardText.Append(string.Empty + "\t");                                       // 消費税入力区分
            // The label id is written with its default ToString, followed by the label text.
            clipboardText.Append(m_BEInputAllocation.LabelId.ToString() + "\t");             // 付箋ID
            clipboardText.Append(m_BEInputAllocation.LabelString + "\t");                     // 付箋文字列
            // The last column ends with Environment.NewLine instead of a tab, closing the single
            // data row. The entry type is written as its integer value, like the tax calculation
            // modes.
            clipboardText.Append((int)m_BEInputAllocation.JournalInTranType + System.Environment.NewLine);                  // 仕訳種別

            // The whole text is placed in one DataObject. It is then handed, together with this
            // dialog and the controller's client info, to ClipboardHelper, which performs the
            // clipboard write.
            dataObject.SetData(clipboardText.ToString());
            ClipboardHelper.SetDataObject(dataObject, this, m_Controller.ClientInfo);
        }
        #endregion

        #region クリップボードから読み込んだデータのバリデートを行う
        /// <summary>
        ///　クリップボードから読み込んだ金額をバリデートします。
        /// </summary>
        private static bool ValidatePasteMoney(decimal money)
        {
            // Both bounds are inclusive. The upper bound allows eleven nines and the lower bound
            // ten nines with a minus sign, so 99999999999 passes while 100000000000 fails, and
            // -9999999999 passes while -10000000000 fails.
            return -9999999999m <= money && money <= 99999999999m;
        }

        /// <summary>
        ///　クリップボードから読み込んだ消費税額をバリデートします。
        /// </summary>
        private static bool ValidatePasteTaxMoney(decimal money)
        {
            // The tax amount range is one digit narrower on each side than the ordinary amount
            // range. 9999999999 and -999999999 pass, while 10000000000 and -1000000000 fail.
            return -999999999m <= money && money <= 9999999999m;
        }
        #endregion
    }
}
