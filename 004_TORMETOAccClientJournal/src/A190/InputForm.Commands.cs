/*
 * Copies, pastes, inserts and deletes journal entry rows on the input form, and runs its menu
 * commands. The rows are held in m_BEAuto.DataList, the grid in Table, and two per-row setting
 * lists, m_TaxCalcModeSettingInfoList and m_InTranSettings. Copying writes the chosen entries to
 * the clipboard as tab-separated text under a header line. Pasting reads that text back, resolving
 * each master code for the debit side and the credit side. Insert, delete and paste change the
 * data list, the two setting lists and the table together, so a row index means the same row in
 * each. After a change, the form recalculates amounts, refreshes the tax-mode caption shown by
 * RefreshCalcInfo and marks itself changed through Controller.BeginChanged.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.UIParts.CalculateInfo;
using TORMETO.Acc.UIParts.Dialogs;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.UITools;

namespace TORMETO.Acc.Client.Journal.A190
{
    public partial class InputForm : EntityInputForm
    {
        #region PasteCopy

        /// <summary>
        /// Defines the clipboard columns, 34 in order: 14 debit columns, 14 credit columns, then
        /// summary, two numbers, label, label note and internal-transaction type. Copy writes
        /// values in this order, and paste reads them by a fixed column offset. Paste also keeps
        /// only rows with exactly this many columns and skips a first line equal to these names
        /// joined by tabs. A change to the count or the order must therefore be made in all three
        /// places.
        /// </summary>
        List<string> GetClipboardHeaderItemNameList()
        {
            return new List<string> {"借方金額",  
                                                  "借方消費税額",
                                                  "借方自動計算消費税額", 
                                                  "借方主科目コード",
                                                  "借方主科目名",
                                                  "借方補助・中科目コード",
                                                  "借方補助・中科目名", 
                                                  "借方小科目コード",
                                                  "借方小科目名", 
                                                  "借方税区分コード",
                                                  "借方税区分名", 
                                                  TextFileHeaderName.DrBuCode,
                                                  TextFileHeaderName.DrBuName, 
                                                  "借方税計算モード", 
                                                  "貸方金額",
                                                  "貸方消費税額",
                                                  "貸方自動計算消費税額", 
                                                  "貸方主科目コード",
                                                  "貸方主科目名",
                                                  "貸方補助・中科目コード",
                                                  "貸方補助・中科目名",
                                                  "貸方小科目コード",
                                                  "貸方小科目名",
                                                  "貸方税区分コード",
                                                  "貸方税区分名",
                                                  TextFileHeaderName.CrBuCode,
                                                  TextFileHeaderName.CrBuName,
                                                  "貸方税計算モード",
                                                  "摘要文",
                                                  "数字１",
                                                  "数字２",
                                                  "フセン",
                                                  "フセン注意書き",
                                                  "内部取引区分"};
        }

        /// <summary>
        /// Builds one tab-separated text block with a header line, then one line per entry, and
        /// places it on the clipboard. Master IDs are turned back into codes and names, so the text
        /// can be read by GetClipboardAutoList or by a spreadsheet.
        /// </summary>
        void SetClipboardAutoList(List<BEAutoEntry> beInputSlipDataList)
        {
            // A null list returns without touching the clipboard. An empty list still writes the
            // header line.
            if (beInputSlipDataList == null) return;
            StringBuilder clipboardText = new StringBuilder();
            // クリップボードにセットする項目の候補を事前に確保しておく。
            DataObject hashTable = new DataObject();
            List<string> itemNameList = GetClipboardHeaderItemNameList();
            //項目名を結合する。
            itemNameList.ForEach(item =>
            {
                // Each header name ends with a tab except the last, which ends the line.
                if (itemNameList.IndexOf(item) < (itemNameList.Count - 1))
                    clipboardText.Append(item + "\t");
                else
                    clipboardText.Append(item + Environment.NewLine);
            });

            // オブジェクトの項目を結合する。
            beInputSlipDataList.ForEach(beAutoEntry =>
             {
                 //借方主科目
                 string drKmkCode = string.Empty;
                 string drKmkName = string.Empty;
                 // An ID of 0 means no account is set. If the ID is 0 or the lookup returns null,
                 // both the code and the name stay empty, and the columns are written blank. The
                 // other masters below follow the same pattern.
                 if (beAutoEntry.DrKmkId != 0)
                 {
                     BEKmk beDrKmk = Controller.JournalMasters.GetKmk(beAutoEntry.DrKmkId, true);
                     if (beDrKmk != null)
                     {
                         drKmkCode = beDrKmk.Code;
                         drKmkName = beDrKmk.Name;
                     }
                 }

                 //貸方主科目
                 string crKmkCode = string.Empty;
                 string crKmkName = string.Empty;
                 if (beAutoEntry.CrKmkId != 0)
                 {
                     BEKmk beCrKmk = Controller.JournalMasters.GetKmk(beAutoEntry.CrKmkId, true);
                     if (beCrKmk != null)
                     {
                         crKmkCode = beCrKmk.Code;
                         crKmkName = beCrKmk.Name;
                     }
                 }

                 //借方補助科目
                 string drHojCode = string.Empty;
                 string drHojName = string.Empty;
                 if (beAutoEntry.DrHojoId != 0)
                 {
                     // Here the sub-account is found by ID alone. The paste side finds it by code
                     // within the main account (GetHojoSimple(code, kmkId)).
                     BEHojoSimple beDrHojoSimple = Controller.JournalMasters.GetHojoSimple(beAutoEntry.DrHojoId);
                     if (beDrHojoSimple != null)
                     {
                         drHojCode = beDrHojoSimple.Code;
                         drHojName = beDrHojoSimple.Name;
                     }
                 }

                 //貸方補助科目
                 string crHojCode = string.Empty;
                 string crHojName = string.Empty;
                 if (beAutoEntry.CrHojoId != 0)
                 {
                     BEHojoSimple beCrHojoSimple = Controller.JournalMasters.GetHojoSimple(beAutoEntry.CrHojoId);
                     if (beCrHojoSimple != null)
                     {
                         crHojCode = beCrHojoSimple.Code;
                         crHojName = beCrHojoSimple.Name;
                     }
                 }

                 //借方中科目
                 string drChuCode = string.Empty;
                 string drChuName = string.Empty;
                 if (beAutoEntry.DrShoId != 0)
                 {

                     // DrShoId is resolved through the same GetHojoSimple call as the sub-account.
                     // On paste, that column is resolved with GetHojoSimpleSho under the
                     // sub-account.
                     BEHojoSimple beDrChuSimple = Controller.JournalMasters.GetHojoSimple(beAutoEntry.DrShoId);
                     if (beDrChuSimple != null)
                     {
                         drChuCode = beDrChuSimple.Code;
                         drChuName = beDrChuSimple.Name;
                     }
                 }

                 //貸方中科目
                 string crChuCode = string.Empty;
                 string crChuName = string.Empty;
                 if (beAutoEntry.CrShoId != 0)
                 {
                     BEHojoSimple beCrChuSimple = Controller.JournalMasters.GetHojoSimple(beAutoEntry.CrShoId);
                     if (beCrChuSimple != null)
                     {
                         crChuCode = beCrChuSimple.Code;
                         crChuName = beCrChuSimple.Name;
                     }
                 }

                 //借方消費税区分
                 string drZeiCode = string.Empty;
                 string drZeiName = string.Empty;
                 if (beAutoEntry.DrTaxClassId != 0)
                 {
                     BETaxClass beDrTaxClass = Controller.JournalMasters.GetTaxClass(beAutoEntry.DrTaxClassId);
                     if (beDrTaxClass != null)
                     {
                         drZeiCode = beDrTaxClass.Code;
                         drZeiName = beDrTaxClass.Name;
                     }
                 }

                 //貸方消費税区分
                 string crZeiCode = string.Empty;
                 string crZeiName = string.Empty;
                 if (beAutoEntry.CrTaxClassId != 0)
                 {
                     BETaxClass beCrTaxClass = Controller.JournalMasters.GetTaxClass(beAutoEntry.CrTaxClassId);
                     if (beCrTaxClass != null)
                     {
                         crZeiCode = beCrTaxClass.Code;
                         crZeiName = beCrTaxClass.Name;
                     }
                 }

                 //借方部門
                 string drBuCode = string.Empty;
                 string drBuName = string.Empty;
                 if (beAutoEntry.DrBuId != 0)
                 {
                     // The department lookup passes true, as the account lookups above do. On
                     // paste, the department is looked up by code together with Controller.MgrId.
                     BEBu beDrBu = Controller.JournalMasters.GetBu(beAutoEntry.DrBuId, true);
                     if (beDrBu != null)
                     {
                         drBuCode = beDrBu.Code;
                         drBuName = beDrBu.Name;
                     }
                 }

                //貸方部門
                string crBuCode = string.Empty;
                string crBuName = string.Empty;
                if (beAutoEntry.CrBuId != 0)
                {
                    BEBu beCrBu = Controller.JournalMasters.GetBu(beAutoEntry.CrBuId, true);
                    if (beCrBu != null)
                    {
                        crBuCode = beCrBu.Code;
                        crBuName = beCrBu.Name;
                    }
                }

                // "F0" writes the amount with no decimal places, for example 1500 becomes "1500",
                // so decimal.TryParse on paste reads it as a whole number.
                clipboardText.Append(beAutoEntry.DrMoney.ToString("F0") + "\t");                               //借方金額
                // The two tax-amount columns are always written empty. Paste steps past them with
                // col += 3 after reading the amount.
                clipboardText.Append("\t");                                                                    //借方消費税額
                clipboardText.Append("\t");                                                                    //借方自動計算消費税額
                clipboardText.Append(drKmkCode + "\t");                                                        //借方主科目コード
                clipboardText.Append(drKmkName + "\t");                                                        //借方主科目名
                clipboardText.Append(drHojCode + "\t");                                                        //借方補助科目コード
                clipboardText.Append(drHojName + "\t");                                                        //借方補助科目名
                clipboardText.Append(drChuCode + "\t");                                                        //借方中科目コード
                clipboardText.Append(drChuName + "\t");	                                                       //借方中科目名
                clipboardText.Append(drZeiCode + "\t");                                                        //借方消費税区分コード
                clipboardText.Append(drZeiName + "\t");                                                        //借方消費税区分名
                clipboardText.Append(drBuCode + "\t");                                                         //借方部門コード
                clipboardText.Append(drBuName + "\t");                                                         //借方部門名
                // The enum is written as its integer value. Paste reads it back with int.TryParse
                // and casts it to TaxCalcMode.
                clipboardText.Append(((int)beAutoEntry.DrTaxCalcMode).ToString() + "\t");                      //借方税計算モード
                clipboardText.Append(beAutoEntry.CrMoney.ToString("F0") + "\t");                               //貸方金額
                clipboardText.Append("\t");                                                                    //貸方消費税額
                clipboardText.Append("\t");                                                                    //貸方自動計算消費税額
                clipboardText.Append(crKmkCode + "\t");                                                        //貸方主科目コード
                clipboardText.Append(crKmkName + "\t");                                                        //貸方主科目名
                clipboardText.Append(crHojCode + "\t");                                                        //貸方補助科目コード
                clipboardText.Append(crHojName + "\t");                                                        //貸方補助科目名
                clipboardText.Append(crChuCode + "\t");                                                        //貸方中科目コード
                clipboardText.Append(crChuName + "\t");                                                        //貸方中科目名
                clipboardText.Append(crZeiCode + "\t");                                                        //貸方消費税区分コード
                clipboardText.Append(crZeiName + "\t");                                                        //貸方消費税区分名
                clipboardText.Append(crBuCode + "\t");                                                         //貸方部門コード
                clipboardText.Append(crBuName + "\t");                                                         //貸方部門名
                clipboardText.Append(((int)beAutoEntry.CrTaxCalcMode).ToString() + "\t");                      //貸方税計算モード
                clipboardText.Append(beAutoEntry.Summary + "\t");                                              //摘要
                clipboardText.Append(beAutoEntry.Number1 + "\t");                                              //数字１
                clipboardText.Append(beAutoEntry.Number2 + "\t");                                              //数字２
                // LabelId is written even when it is 0. UpdateLabelIcon treats 0 as no label.
                clipboardText.Append(beAutoEntry.LabelId.ToString() + "\t");                                   //フセン
                clipboardText.Append(beAutoEntry.LabelString + "\t");                                          //フセン注釈
                // The last column ends the line, so every entry line, including the last one, is
                // followed by a line break. GetClipboardAutoList depends on this, because it never
                // reads the piece after the final break.
                clipboardText.Append(((int)beAutoEntry.InTranType).ToString() + Environment.NewLine);         //内部取引区分
            });
            // The whole block is stored as one string and handed to ClipboardHelper together with
            // this form and the client info.
            hashTable.SetData(clipboardText.ToString());
            ClipboardHelper.SetDataObject(hashTable, this, Controller.ClientInfo);
        }

        /// <summary>
        /// Parses clipboard text in the layout from SetClipboardAutoList into new entries. Each
        /// value is checked against the masters and the entity validators, so only values valid for
        /// this company are kept. Rows that cannot be parsed are dropped, so the result may hold
        /// fewer entries than there are lines.
        /// </summary>
        List<BEAutoEntry> GetClipboardAutoList()
        {
            List<BEAutoEntry> beInputSlipDataList = new List<BEAutoEntry>();
            // If the clipboard holds no text, an empty list is returned.
            ClipboardViewer view = CommandManager.ClipboardViewer;

            //クリップボードに値がなければ処理終了
            if (!view.HasText)
                return beInputSlipDataList;

            // クリップボードの中身から改行区切りで取得
            string wordText = view.Text;

            StringBuilder itemNameLine = new StringBuilder();
            List<string> itemNameList = GetClipboardHeaderItemNameList();
            //項目名を結合する。
            itemNameList.ForEach(item =>
            {
                // Unlike the copy side, this line has no trailing newline, because it is compared
                // with a line that has already been split on Environment.NewLine.
                if (itemNameList.IndexOf(item) < (itemNameList.Count - 1))
                    itemNameLine.Append(item + "\t");
                else
                    itemNameLine.Append(item);
            });

            // クリップボードの中身から改行区切りで取得
            string[] rowItems = { Environment.NewLine };
            string[] colitems = { "\t" };

            // StringSplitOptions.None keeps empty pieces. This holds the row count in step with
            // the line breaks, and on the column split it keeps blank columns, so the offsets stay
            // correct.
            string[] rowTexts = wordText.Split(rowItems, StringSplitOptions.None);

            // Splitting on the copy's Environment.NewLine leaves one more piece than there are line
            // breaks, and that final piece is never parsed. For "A" + NewLine + "B" + NewLine the split
            // gives ["A","B",""], and rows A and B are read. A last line with no trailing break is not read.
            for (int row = 0; row < rowTexts.Length - 1; row++)
            {
                // ヘッダ項目名をスキップ
                if (row == 0 && rowTexts[row] == itemNameLine.ToString())
                    continue;

                //タブ区切りで取得
                string[] colTexts = rowTexts[row].Split(colitems, StringSplitOptions.None);

                // A line with any other column count is skipped without notice. For example, an
                // empty line splits into one column and is skipped.
                if (colTexts.Length == itemNameList.Count)
                {
                    int col = 0;

                    // The entry starts at its defaults. Any column that fails to parse, validate
                    // or resolve leaves its field at that default.
                    BEAutoEntry beSlipData = new BEAutoEntry();

                    decimal decimalTemp;
                    decimalTemp = 0;
                    int intTemp = 0;
                    BEKmk beKmk = null;
                    BEHojoSimple beHojoSimple = null;
                    BEHojoSimple beChuSimple = null;
                    BETaxClass beTaxClass = null;
                    BEBu beBu = null;


                    //借方金額
                    if (decimal.TryParse(colTexts[col], out decimalTemp) &&
                        BEAutoEntry.ValidateDrMoney(decimalTemp, false, decimalTemp))
                    {
                        // The amount is kept only if it parses as a decimal and ValidateDrMoney
                        // accepts it.
                        beSlipData.DrMoney = decimalTemp;
                    }
                    // 項目数分取得
                    col += 3;

                    //借方主科目
                    beKmk = null;
                    // The debit account is resolved by the code in column 3. beKmk then decides
                    // the sub-account, tax-class and department lookups for the debit side.
                    beKmk = Controller.JournalMasters.GetKmk(colTexts[col], true);
                    if (beKmk != null)
                    {
                        beSlipData.DrKmkId = beKmk.Id;
                    }
                    // 項目数分取得
                    col += 2;

                    //借方補助科目
                    beHojoSimple = null;
                    if (beKmk != null)
                    {
                        // The sub-account code in column 5 is looked up only when the account has
                        // sub-accounts or middle accounts. Without a resolved account, it stays 0.
                        if (beKmk.HojoCount > 0 || beKmk.CyuCount > 0)
                        {
                            beHojoSimple = Controller.JournalMasters.GetHojoSimple(colTexts[col], beKmk.Id);
                            if (beHojoSimple != null)
                            {
                                beSlipData.DrHojoId = beHojoSimple.Id;
                            }
                        }
                    }
                    // 項目数分取得
                    col += 2;

                    //借方中科目
                    beChuSimple = null;
                    if (beHojoSimple != null)
                    {
                        if (beHojoSimple.ShoCount > 0)
                        {
                            // The code in column 7 is resolved under the resolved sub-account, and
                            // only when that sub-account has children (ShoCount > 0).
                            beChuSimple = Controller.JournalMasters.GetHojoSimpleSho(colTexts[col], beHojoSimple.Id);
                            if (beChuSimple != null)
                            {
                                beSlipData.DrShoId = beChuSimple.Id;
                            }
                        }
                    }
                    // 項目数分取得
                    col += 2;

                    //借方消費税区分
                    beTaxClass = null;
                    if (beKmk != null)
                    {
                        beTaxClass = Controller.JournalMasters.GetTaxClass(colTexts[col]);
                        // The tax-class code in column 9 is kept only when it is valid together
                        // with the resolved account under the client's collation. A failed check
                        // leaves DrTaxClassId at 0, and this later clears the whole debit side.
                        if (beTaxClass != null && JournalCommonTools.ValidateKmkTaxClassCombination(beKmk, beTaxClass, Controller.ClientInfo.Collation))
                        {
                            beSlipData.DrTaxClassId = beTaxClass.Id;
                        }
                    }
                    // 項目数分取得
                    col += 2;

                    //借方部門
                    beBu = null;
                    // GetBuEnabled(beKmk) decides whether the department code in column 11 is
                    // read. A code that does not resolve under Controller.MgrId leaves DrBuId at
                    // 0.
                    if (GetBuEnabled(beKmk) == true)
                    {
                        beBu = Controller.JournalMasters.GetBu(colTexts[col], true, Controller.MgrId);
                        if (beBu != null)
                        {
                            beSlipData.DrBuId = beBu.Id;
                        }
                    }
                    // 項目数分取得
                    col += 2;

                    // 借方消費税モード区分
                    if (int.TryParse(colTexts[col], out intTemp)
                        && BEInputSlipData.ValidateDrTaxCalcMode((TaxCalcMode)intTemp, false, (TaxCalcMode)intTemp))
                    {
                        // The integer in column 13 is cast to TaxCalcMode and kept only if
                        // ValidateDrTaxCalcMode accepts it.
                        beSlipData.DrTaxCalcMode = (TaxCalcMode)intTemp;
                    }
                    // 項目数分取得
                    col++;

                    //貸方金額
                    if (decimal.TryParse(colTexts[col], out decimalTemp) &&
                        BEAutoEntry.ValidateCrMoney(decimalTemp, false, decimalTemp))
                    {
                        // The credit amount from column 14 follows the same rule as the debit
                        // amount. Columns 15 and 16 are skipped.
                        beSlipData.CrMoney = decimalTemp;
                    }
                    // 項目数分取得
                    col += 3;

                    //貸方主科目
                    beKmk = null;
                    // beKmk is looked up again from column 17, so the credit sub-account,
                    // tax-class and department checks use the credit account, not the debit one.
                    beKmk = Controller.JournalMasters.GetKmk(colTexts[col], true);
                    if (beKmk != null)
                    {
                        beSlipData.CrKmkId = beKmk.Id;
                    }
                    // 項目数分取得
                    col += 2;

                    //貸方補助科目
                    beHojoSimple = null;
                    if (beKmk != null)
                    {
                        if (beKmk.HojoCount > 0 || beKmk.CyuCount > 0)
                        {
                            beHojoSimple = Controller.JournalMasters.GetHojoSimple(colTexts[col], beKmk.Id);
                            if (beHojoSimple != null)
                            {
                                beSlipData.CrHojoId = beHojoSimple.Id;
                            }
                        }
                    }
                    // 項目数分取得
                    col += 2;

                    //貸方中科目
                    beChuSimple = null;
                    if (beHojoSimple != null)
                    {
                        if (beHojoSimple.ShoCount > 0)
                        {
                            // The credit middle account comes from column 21, resolved under the
                            // credit sub-account, in the same way as on the debit side.
                            beChuSimple = Controller.JournalMasters.GetHojoSimpleSho(colTexts[col], beHojoSimple.Id);
                            if (beChuSimple != null)
                            {
                                beSlipData.CrShoId = beChuSimple.Id;
                            }
                        }
                    }
                    // 項目数分取得
                    col += 2;

                    //貸方消費税区分
                    beTaxClass = null;
                    if (beKmk != null)
                    {
                        beTaxClass = Controller.JournalMasters.GetTaxClass(colTexts[col]);
                        if (beTaxClass != null && JournalCommonTools.ValidateKmkTaxClassCombination(beKmk, beTaxClass, Controller.ClientInfo.Collation))
                        {
                            // The credit tax class from column 23 must match the credit account.
                            // If it does not, CrTaxClassId stays 0, and the credit side is cleared
                            // below.
                            beSlipData.CrTaxClassId = beTaxClass.Id;
                        }
                    }
                    // 項目数分取得
                    col += 2;

                    //貸方部門
                    beBu = null;
                    if (GetBuEnabled(beKmk) == true)
                    {
                        beBu = Controller.JournalMasters.GetBu(colTexts[col], true, Controller.MgrId);
                        if (beBu != null)
                        {
                            beSlipData.CrBuId = beBu.Id;
                        }
                    }
                    // 項目数分取得
                    col += 2;

                    // 貸方消費税モード区分
                    if (int.TryParse(colTexts[col], out intTemp)
                        && BEInputSlipData.ValidateCrTaxCalcMode((TaxCalcMode)intTemp, false, (TaxCalcMode)intTemp))
                    {
                        // The credit tax calculation mode is read from column 27. After this step,
                        // col is 28, the summary column.
                        beSlipData.CrTaxCalcMode = (TaxCalcMode)intTemp;
                    }
                    // 項目数分取得
                    col++;

                    //摘要
                    if (BEAutoEntry.ValidateSummary(colTexts[col], false,
                        colTexts[col]))
                    {
                        // The summary in column 28 and the two number columns after it are kept as
                        // text when their validators accept them.
                        beSlipData.Summary = colTexts[col];
                    }
                    // 項目数分取得
                    col++;

                    //数字１
                    if (BEInputSlipData.ValidateNumber1(colTexts[col], false,
                        colTexts[col]))
                    {
                        beSlipData.Number1 = colTexts[col];
                    }
                    // 項目数分取得
                    col++;


                    //数字２
                    if (BEInputSlipData.ValidateNumber2(colTexts[col], false,
                        colTexts[col]))
                    {
                        beSlipData.Number2 = colTexts[col];
                    }
                    // 項目数分取得
                    col++;

                    //フセン
                    if (int.TryParse(colTexts[col], out intTemp) &&
                        Controller.LabelList.Exists(label => label.Id == intTemp))
                    {
                        // The label must parse and match an ID in Controller.LabelList. Only then
                        // is its note in column 32 read. Both branches move col to 33. With a
                        // valid label, col becomes 32 and then 33. Otherwise, the else branch
                        // gives 32 and the next increment gives 33.
                        beSlipData.LabelId = intTemp;

                        // 項目数分取得
                        col++;

                        //フセン注釈
                        if (BEInputSlipData.ValidateLabelString(colTexts[col], false,
                            colTexts[col]))
                        {
                            beSlipData.LabelString = colTexts[col];
                        }
                    }
                    else
                        col++;

                    // 項目数分取得
                    col++;

                    //内部取引区分
                    if (int.TryParse(colTexts[col], out intTemp) &&
                        BEInputSlipData.ValidateInTranType((InTranType)intTemp, false,
                        (InTranType)intTemp))
                    {
                        // The integer in column 33 is cast to InTranType and kept if
                        // ValidateInTranType accepts it.
                        beSlipData.InTranType = (InTranType)intTemp;
                    }

                    //-----------------------------------------------
                    //今回の貼り付けで無効となる組み合わせはそれぞれクリアする
                    //------------------------------------------------
                    //借方
                    if (beSlipData.DrTaxClassId == 0)
                    {
                        // Without a tax class, the debit account, sub-account, middle account and
                        // department are all cleared. For example, a pasted account with an
                        // invalid tax class ends up with none of these set, but keeps its amount
                        // and tax mode.
                        beSlipData.DrKmkId = 0;
                        beSlipData.DrHojoId = 0;
                        beSlipData.DrShoId = 0;
                        beSlipData.DrBuId = 0;
                    }

                    //貸方
                    if (beSlipData.CrTaxClassId == 0)
                    {
                        // The credit side is cleared in the same way when no credit tax class
                        // survived.
                        beSlipData.CrKmkId = 0;
                        beSlipData.CrHojoId = 0;
                        beSlipData.CrShoId = 0;
                        beSlipData.CrBuId = 0;
                    }

                    // 該当行に挿入
                    beInputSlipDataList.Add(beSlipData);
                }
            }
            // The entries are returned in clipboard line order. Their LineNumber is not set here;
            // OnLinePaste assigns it.
            return beInputSlipDataList;
        }

        #endregion


        #region Control

        /// <summary>
        /// When the form was not launched by the client, the code text box is returned. Otherwise,
        /// the code-set master list is returned.
        /// </summary>
        Control GetCodeEditControl()
        {
            if (!Controller.IsLaunchedByClient)
                return LabeledTextBoxCode;
            else
                return CodeSetMasterList;
        }

        /// <summary>
        /// Maps a grid cell name to its side. Only the six debit code cells give Dr, and only the
        /// six credit code cells give Cr. Any other name, including name cells, gives None.
        /// </summary>
        DrCrMode GetDrCrMode(string cellName)
        {
            if (cellName == "DrKmkCode" ||
                cellName == "DrHojoCode" ||
                cellName == "DrCyuCode" ||
                cellName == "DrShoCode" ||
                cellName == "DrBuCode" ||
                cellName == "DrTaxClassCode")
                return DrCrMode.Dr;

            if (cellName == "CrKmkCode" ||
                cellName == "CrHojoCode" ||
                cellName == "CrCyuCode" ||
                cellName == "CrShoCode" ||
                cellName == "CrBuCode" ||
                cellName == "CrTaxClassCode")
                return DrCrMode.Cr;

            return DrCrMode.None;
        }

        #endregion

        #region Command

        void OnSelectAll()
        {
            // The selected area starts at the top-left corner and covers HeadColumns.Count columns
            // by DataRowCount rows.
            Table.SelectedArea = new Rectangle(0, 0, Table.HeadColumns.Count, Table.DataRowCount);
            if ((Table.BodyColumns.Count > 0) && (Table.DataRowCount > 0))
            {
                // The grid scrolls to the first cell only when it has body columns and data rows.
                Table.EnsureColumnVisible(new Point(0, 0));
            }
        }


        /// <summary>
        /// Inserts a blank entry above the selected row. The data list, both setting lists and the
        /// table row are shifted at the same index, so later rows keep matching settings.
        /// </summary>
        void OnLineInsert()
        {
            int row = Table.SelectedArea.Top;

            BackupLastFocus();

            Table.BeginInsertRow(row);

            // Removing one entry before inserting keeps DataList at the same length. Entries from
            // row downward move down one place, and the entry at index 998 is dropped.
            m_BEAuto.DataList.RemoveAt(998);//最終行を退避している 再配置
            m_BEAuto.DataList.Insert(row, new BEAutoEntry());

            // 行数などを更新する。
            m_BEAuto.SetEntryLineNumber();

            // Both setting lists get a new item at the selected top row, so they stay aligned with
            // DataList.
            m_TaxCalcModeSettingInfoList.InsertItem(Table.SelectedArea.Top);
            m_InTranSettings.Insert(Table.SelectedArea.Top);

            Table.CommitInsertRow();

            // Row 999 is removed after the insert is committed.
            Table.RemoveRow(999);//サマリ

            RestoreLastFocus();

            RefreshCalcInfo();

            // 更新状態
            if (Controller != null && !InputUndoState)
                Controller.BeginChanged();
        }

        /// <summary>
        /// Deletes the selected rows, after a confirmation when that option is on. Each removed
        /// entry is replaced by a blank one at the end, so DataList keeps its length.
        /// </summary>
        void OnLineDelete()
        {
            // 伝票明細行を削除しても良いか、確認メッセージを表示する。
            if (Controller.IsLineDeleteByConfirming)
            {
                bool AlwaysCheckOnLineDelete;

                // A false return cancels the delete. The "always confirm" choice from the dialog
                // is saved back to Controller.IsLineDeleteByConfirming, so it changes whether the
                // next delete asks.
                bool cancelRow = JournalCommonTools.ShowConfirmLineDeleteMessage(
                    this, Controller.ProgramName, out AlwaysCheckOnLineDelete);

                Controller.IsLineDeleteByConfirming = AlwaysCheckOnLineDelete;

                if (!cancelRow)
                {
                    return;
                }
            }

            BackupLastFocus();

            // 選択行の先頭のデータ行位置
            int rowIndex = Table.SelectedArea.Top;

            // The loop runs from the bottom selected row up to the top. For example, with top 3
            // and height 2, i is 4 and then 3.
            for (int i = rowIndex + Table.SelectedArea.Height - 1; i >= rowIndex; i--)
            {
                Table.RemoveRow(i);
                // Each pass removes one table row and raises DataRowCount by one, in step with the
                // blank entry appended to DataList below.
                Table.DataRowCount++;

                // Entries are always removed at the top index. Each removal moves the next
                // selected entry into that slot, so height removals clear the whole block, for
                // example rows 3 and 4 in two passes.
                m_BEAuto.DataList.RemoveAt(rowIndex);
                m_BEAuto.DataList.Add(new BEAutoEntry());

                // The setting lists are removed at i. Working bottom-up, each index still points
                // at its original row when it is removed.
                m_TaxCalcModeSettingInfoList.RemoveItem(i);
                m_InTranSettings.Remove(i);
            }

            // 行数などを更新する。
            m_BEAuto.SetEntryLineNumber();

            // 更新状態
            if (Controller != null && !InputUndoState)
                Controller.BeginChanged();


            // Amounts are recalculated only after all rows are removed and renumbered.
            CalcMoney();
            RestoreLastFocus();
            RefreshCalcInfo();

        }

        void OnLineCopy()
        {
            List<BEAutoEntry> backupEntryList = new List<BEAutoEntry>();

            // GetRange takes the selected entries (Y for Height rows) into a new list for
            // serialising. The selection must lie within DataList.
            backupEntryList.AddRange(m_BEAuto.DataList.GetRange(Table.SelectedArea.Y, Table.SelectedArea.Height));

            //クリップボードに値を格納
            SetClipboardAutoList(backupEntryList);
        }

        /// <summary>
        /// Replaces entries from the selected row with the rows parsed from the clipboard.
        /// </summary>
        void OnLinePaste()
        {
            // 最後に編集していた箇所にフォーカスを再設定するためにバックアップ。
            BackupLastFocus();
            // The pending cell input is validated and focus leaves the grid before any entry is
            // replaced.
            Table.ValidateInputCellValue();
            FocusOut();

            // クリップボードに格納された値を取得する
            List<BEAutoEntry> entryList = GetClipboardAutoList();

            // 現在選択されている行以外は、貼り付けない
            int row = Table.SelectedArea.Y;
            BEAutoEntry autoEntry = null;
            // The loop stops at the end of DataList, at the end of the parsed entries, or when
            // IsEnableLinePaste rejects a row. An empty clipboard pastes nothing, but the refresh
            // and change marking below still run.
            for (int rows = row, copyCount = 0; rows < m_BEAuto.DataList.Count && copyCount < entryList.Count; rows++, copyCount++)
            {
                //仕訳データより明細数が大きかったら止める
                if (!IsEnableLinePaste(rows))
                    break;

                autoEntry = entryList[copyCount];
                // LineNumber is one-based. For example, three entries pasted at row 5 fill rows 5
                // to 7 with line numbers 6 to 8.
                autoEntry.LineNumber = rows + 1;
                m_BEAuto.DataList[rows] = autoEntry;
                // The tax-mode setting for the row is reset. The internal-transaction setting is
                // marked manual whenever the pasted type is not Normal.
                m_TaxCalcModeSettingInfoList.InitializeListItem(rows);

                //内部取引区分指定の再セット
                m_InTranSettings[rows].Manual = autoEntry.InTranType != InTranType.Normal;
            }
            // 追加行を再表示。
            Table.RefreshCellValues();

            // 以前編集していた箇所にフォーカスを再設定する。
            RestoreLastFocus();

            // テーブルに張り付いていたコードセットを有効にする。
            ControlCellsEnabled(Table.SelectedArea.Y);

            //メモリ金額を再計算する
            CalcMoney();

            // 計算料金情報を最新にする。
            RefreshCalcInfo();

            // 更新状態
            if (Controller != null)
                Controller.BeginChanged();
        }

        #endregion

        #region CommandCheck

        /// <summary>
        /// Applies a tax calculation mode to one side of every selected row, and starts input first
        /// when the state label is in the Intent state.
        /// </summary>
        void OnCommandTaxCalc(DrCrMode drCrMode, TaxCalcMode taxCalcMode)
        {
            // ラベル状態が『不明』の場合は、入力を開始してからコマンドを実行する。
            if (StateLabel.State == LabelStateType.Intent)
            {
                bool isStartedEdit = true;
                // EnterInput can clear the flag passed by ref. In that case, the command stops
                // before anything changes.
                Controller.EnterInput(ref isStartedEdit);
                if (isStartedEdit == false)
                {
                    return;
                }
            }

            // 更新状態
            if (!InputUndoState)
                Controller.BeginChanged();

            // 選択行を取得する
            int startRow = Table.SelectedArea.Y;
            int rowsCount = Table.SelectedArea.Height;

            // 選択されている各行を更新。
            for (int rows = 0; rows < rowsCount; rows++)
            {
                // The final true argument records the mode as a manual setting for each row.
                ChangeTaxCalcMode(startRow + rows, drCrMode, taxCalcMode, true);
            }

            // 計算料金情報を最新にする。
            if (rowsCount > 1)
            {
                // The caption is refreshed once more after a multi-row change. ChangeTaxCalcMode
                // has already refreshed it on each row.
                RefreshCalcInfo();
            }
        }

        void OnInputSetting()
        {
            // 入力設定画面を表示する。
            using (AccRefAndInpSettingDialog dlg = new AccRefAndInpSettingDialog(
                Controller.ClientInfo.ProgramId, m_RefAndInputSetting, Controller.Comp, Controller.ClientInfo))
            {
                // Only OK updates m_RefAndInputSetting and saves it to the profile. Cancel leaves
                // the current setting unchanged, and the dialog is disposed either way.
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    // 戻り値が ok なら入出力設定を取得し、プロファイルに設定する。
                    m_RefAndInputSetting = dlg.RefAndInputSetting;

                    JournalProfile.SetRefAndInputSetting(Controller.ClientInfo, m_RefAndInputSetting);
                }
            }
        }

        void OnInitBuSetting()
        {
            Controller.ShowInitialBuDialog();
        }

        void OnDisplayStyle(DisplaySlipStyle style)
        {
            // The new style is saved to the profile, and then the table is rebuilt. The focus is
            // saved before the rebuild and restored after it, so the edit position survives.
            this.DisplayRowCountType = style;

            ClCommonProfile.SetDisplayRowCountType(Controller.ClientInfo, DisplayRowCountType);

            BackupLastFocus();
            FocusOut();
            InitializeTable();
            CalcMoney();
            RestoreLastFocus();
        }

        void OnLabel()
        {
            ShowLabelDialog(Table.SelectedArea.Y);
        }

        void OnInTran()
        {
            ShowInTranDialog(Table.SelectedArea.Y);
        }

        /// <summary>
        /// Insert is enabled only for a single selected row, outside the Intent state, and when
        /// IsEnableInsertFunction allows it.
        /// </summary>
        void UpdateLineInsert(TormetoCommandItem item)
        {
            if (Table.SelectedArea.Height == 1
                && LabelState != LabelStateType.Intent
                && IsEnableInsertFunction())
                item.Enabled = true;
            else
                item.Enabled = false;
        }

        /// <summary>
        /// Delete is enabled for any selection of at least one row outside the Intent state.
        /// </summary>
        void UpdateLineDelete(TormetoCommandItem item)
        {
            if (Table.SelectedArea.Height >= 1
                && LabelState != LabelStateType.Intent)
                item.Enabled = true;
            else
                item.Enabled = false;
        }

        /// <summary>
        /// Copy needs only a selection of at least one row. The Intent state does not block it.
        /// </summary>
        void UpdateLineCopy(TormetoCommandItem item)
        {
            if (Table.SelectedArea.Height >= 1)
                item.Enabled = true;
            else
                item.Enabled = false;
        }

        /// <summary>
        /// Paste needs a single selected row, a state other than Intent, and text on the clipboard.
        /// </summary>
        void UpdateLinePaste(TormetoCommandItem item)
        {
            if (Table.SelectedArea.Height == 1
                && LabelState != LabelStateType.Intent
                && CommandManager.ClipboardViewer.HasText)
                item.Enabled = true;
            else
                item.Enabled = false;
        }

        void UpdateRef(TormetoCommandItem item)
        {
            // QA#39386、43584対応

            // Ctrlキー＋入力が押下された！かつ
            //リモートかつ参照ボタンにフォーカスがある 場合は、
            // Enableを有効にする。

            if (Controller.IsLaunchedByClient &&
                CodeSetMasterList.Focused)
                item.Enabled = true;

        }

        /// <summary>
        /// Both display-style items are always enabled. Only the item matching DisplayRowCountType
        /// is checked.
        /// </summary>
        void UpdateDisplayStyleNormal(TormetoCommandItem item)
        {
            item.Enabled = true;
            item.Checked = (DisplayRowCountType == DisplaySlipStyle.STANDARD);
        }

        void UpdateDisplayStyleV12(TormetoCommandItem item)
        {
            item.Enabled = true;
            item.Checked = (DisplayRowCountType == DisplaySlipStyle.V12);
        }

        /// <summary>
        /// The item is unchecked when there is no controller.
        /// </summary>
        void UpdateLineDeleteByConfirming(TormetoCommandItem item)
        {
            item.Checked = (Controller != null && Controller.IsLineDeleteByConfirming);
        }

        /// <summary>
        /// The label and internal-transaction commands each work on exactly one selected row.
        /// </summary>
        void UpdateLineLabel(TormetoCommandItem item)
        {
            if (Table.SelectedArea.Height == 1)
                item.Enabled = true;
            else
                item.Enabled = false;
        }

        void UpdateLineInTran(TormetoCommandItem item)
        {
            if (Table.SelectedArea.Height == 1)
                item.Enabled = true;
            else
                item.Enabled = false;
        }

        /// <summary>
        /// Sets the icon index for the Label cell. A LabelId of 0 gives -1; otherwise, the index is
        /// one less than the ID, for example label 3 shows icon 2.
        /// </summary>
        void UpdateLabelIcon(int row)
        {
            if (m_BEAuto.DataList[row].LabelId == 0)
                Table.SetCellValue(row, "Label", -1);//ラベルがついていない時は「-1」を格納
            else
                Table.SetCellValue(row, "Label", m_BEAuto.DataList[row].LabelId - 1);//-1していることに注意
        }

        void UpdateInTranIcon(int row)
        {
            // The icon index for the internal-transaction cell comes from the row's InTranType
            // through JournalCommonTools.
            Table.SetCellValue(row, "InTranName",
                JournalCommonTools.GetInTranImageIndex(m_BEAuto.DataList[row].InTranType));
        } 

        #endregion

        /// <summary>
        /// Shows a warning when the code matches an existing code. Under case-insensitive
        /// collation, it shows an error when a code differs only in letter case.
        /// </summary>
        void SetGuideLabel(string code)
        {
            if (Controller.CheckCodeUnique(code) == false)
            {
                GuideLabelCode.Text = "登録済みのコードと重複しています。";
                GuideLabelCode.IconType = TormetoGuideLabel.Icons.WARN;
                GuideLabelCode.Visible = true;
            }
            else
            {
                // The case check runs only under case-insensitive collation. A false result from
                // CheckCodeDifferentCase counts as a conflict.
                bool CaseConflictError = false;
                if (Controller.ClientInfo.Collation == DatabaseCollationType.CASE_INSENSITIVE)
                {
                    CaseConflictError = !Controller.CheckCodeDifferentCase(code);
                }

                if (CaseConflictError)
                {
                    GuideLabelCode.Text = "大文字小文字のみが異なるコードが登録されています。";
                    GuideLabelCode.IconType = TormetoGuideLabel.Icons.ERR;
                }
                // With no conflict, the label is hidden and its text is left as it was.
                GuideLabelCode.Visible = CaseConflictError;
            }          
        }

        void RefreshCalcInfo()
        {
            // Shows the debit mode in caption slot 0 and the credit mode in slot 1, but only for a
            // single selected row. Unknown, and any selection of more or fewer rows, shows blank
            // padding.
            if (Table.SelectedArea.Height == 1)
            {
                int selectedRow = Table.SelectedArea.Y;

                // 借方
                if (m_BEAuto.DataList[selectedRow].DrTaxCalcMode == TaxCalcMode.Unknown)
                {
                    // 何も明示していない場合は、全角スペースで埋める
                    CalculateInfo.SetText(0, "【 借方 : " + "　　　　　　" + " 】");
                }
                else
                {
                    CalculateInfo.SetText(0,
                        "【 借方 : " + TermTool.GetEnumFieldText(
                        m_BEAuto.DataList[selectedRow].DrTaxCalcMode) + " 】");
                }

                // 貸方
                if (m_BEAuto.DataList[selectedRow].CrTaxCalcMode == TaxCalcMode.Unknown)
                {
                    // 何も明示していない場合は、全角スペースで埋める
                    CalculateInfo.SetText(1, "【 貸方 : " + "　　　　　　" + " 】");
                }
                else
                {
                    CalculateInfo.SetText(1,
                        "【 貸方 : " + TermTool.GetEnumFieldText(
                        m_BEAuto.DataList[selectedRow].CrTaxCalcMode) + " 】");
                }
            }
            else
            {
                // Both slots are blanked, so no row's mode is shown for a multi-row or empty
                // selection.
                CalculateInfo.SetText(0, "【 借方 : " + "　　　　　　" + " 】");
                CalculateInfo.SetText(1, "【 貸方 : " + "　　　　　　" + " 】");
            }
        }

        /// <summary>
        /// 税計算モードの設定分情報を更新。
        /// </summary>
        /// <param name="row">対象行インデックス</param>
        /// <param name="drCrMode">対象貸借区分</param>
        /// <param name="taxCalcMode">変更する税計算モード</param>
        /// <param name="onCommand">コマンド実行時の振る舞いを切り替えるか</param>
        void ChangeTaxCalcMode(
            int row,
            DrCrMode drCrMode,
            TaxCalcMode taxCalcMode,
            bool onCommand)
        {
            switch (drCrMode)
            {
                case DrCrMode.Dr:
                    // Only when onCommand is true is the manual flag changed: it is set for any
                    // mode other than Unknown and cleared for Unknown. When onCommand is false,
                    // only the mode is written.
                    if (onCommand)
                    {
                        // 【 借方 】が初期値設定以外になったら、設定を残す。
                        m_TaxCalcModeSettingInfoList[row].IsManualSetting_Dr =
                            (taxCalcMode != TaxCalcMode.Unknown) ? true : false;
                    }
                    m_BEAuto.DataList[row].DrTaxCalcMode = taxCalcMode;
                    break;

                case DrCrMode.Cr:
                    if (onCommand)
                    {
                        // 【 貸方 】が初期値設定以外になったら、設定を残す。
                        m_TaxCalcModeSettingInfoList[row].IsManualSetting_Cr =
                            (taxCalcMode != TaxCalcMode.Unknown) ? true : false;
                    }
                    // The credit branch writes CrTaxCalcMode and, for commands, the credit manual
                    // flag, in the same way as the debit branch.
                    m_BEAuto.DataList[row].CrTaxCalcMode = taxCalcMode;
                    break;

                // DrCrMode.None or any other value throws before the row or the caption is
                // changed.
                default:
                    // ここに来ることは想定しない。
                    throw new TormetoArgumentException("不正な貸借区分が指定されました。");
            }
            // 計算料金情報を最新にする。
            RefreshCalcInfo();
        }
    }
}
