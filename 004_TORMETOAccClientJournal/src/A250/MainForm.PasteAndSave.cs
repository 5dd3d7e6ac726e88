/*
 * Copies the journal rows shown on this screen to the clipboard as tab-separated text and pastes
 * one such line back as a new row. It also handles save, search (aggregation) and undo. The copy
 * side writes a header line from GetClipboardHeaderItemNameList and then one 28-field line per
 * entity. The paste side takes the fields back by position in the same order. It accepts a line
 * only when its field count equals the header list count, so the column order in
 * SetClipboardInputSlipList and GetClipboardInputSlipList must change together. Pasted codes are
 * resolved through Controller.JournalMasters and checked against the form's current MainKmk,
 * MainHojo and MainBu. The tax fields are then cleared or recalculated to keep the row consistent.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using TORMETO.UITools;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.UIParts;

namespace TORMETO.Acc.Client.Journal.A250
{
    public partial class MainForm : JournalCommonClientBase
    {
        #region イベント・ハンドラ
        /// <summary>
        /// 画面で選択されている内容をクリップボードに保存
        /// </summary>
        /// <param name="displayEntityList"></param>
        private void SetClipboardInputSlipList(List<DisplayEntity_A250> displayEntityList)
        {
            // A null list leaves the clipboard untouched; an empty list still writes the header
            // line on its own.
            if (displayEntityList == null) return;

            StringBuilder clipboardText = new StringBuilder();
            DataObject clipboardData = new DataObject();
            // The same header list is rebuilt on paste, where it is used to detect and skip this
            // header line and to check the field count.
            List<string> itemNameList = GetClipboardHeaderItemNameList();
            itemNameList.ForEach(item =>
            {
                // Every header item but the last is followed by a tab, and the last by a newline,
                // so the header ends exactly where the first data line starts.
                if (itemNameList.IndexOf(item) < (itemNameList.Count - 1))
                {
                    clipboardText.Append(item + "\t");
                }
                else
                {
                    clipboardText.Append(item + Environment.NewLine);
                }
            });

            //科目コード、科目名、補助コード、補助名、枝番コード、枝番名、部門桁数
            int kmkCodeLength = Controller.XComp.Comp.KmkCodeLength;
            int kmkNameLength = 14;
            // One column carries either kind of sub-account code, so its width is the larger of
            // the two code lengths. For example, 4 and 6 give a six-character column.
            int hojoCodeLength = System.Math.Max(Controller.XComp.Comp.HojoCodeLength, Controller.XComp.Comp.CyuCodeLength);
            int hojoNameLength = 14;
            int shoCodeLength = Controller.XComp.Comp.ShoCodeLength;
            int buCodeLength = Controller.XComp.Comp.BuCodeLength;
            int buNameLength = 40;

            //消費税区分コード桁数
            int taxCodeLength = 2;
            int taxNameLength = 14;

            // Each entity becomes exactly one line of 28 tab-separated fields, ending with a
            // newline.
            displayEntityList.ForEach(displayEntity =>
            {
                // Blank rows are written as runs of asterisks sized to each column's width. On
                // paste, the asterisk in the debit/credit field fails int.TryParse, so pasting a
                // blank line returns null.
                if (displayEntity.SlipState == SlipState.None)//空白行
                {
                    clipboardText.Append(string.Empty.PadLeft(taxCodeLength, '*') + "\t");//0消費税区分コード
                    clipboardText.Append(string.Empty.PadLeft(taxNameLength, '*') + "\t");//1消費税区分名
                    clipboardText.Append(string.Empty.PadLeft(buCodeLength, '*') + "\t");//2部門コード
                    clipboardText.Append(string.Empty.PadLeft(buNameLength, '*') + "\t");//3部門名
                    clipboardText.Append("*" + "\t");//4消費税計算
                    clipboardText.Append("*" + "\t");//5貸借
                    // Eight asterisks match the eight characters of the yyyyMMdd date written for
                    // real rows.
                    clipboardText.Append("********" + "\t");//6日付
                    clipboardText.Append(string.Empty.PadLeft(5, '*') + "\t");//7伝票番号
                    clipboardText.Append(string.Empty.PadLeft(kmkCodeLength, '*') + "\t");//8科目コード
                    clipboardText.Append(string.Empty.PadLeft(kmkNameLength, '*') + "\t");//9科目名
                    clipboardText.Append(string.Empty.PadLeft(hojoCodeLength, '*') + "\t");//10補助コード
                    clipboardText.Append(string.Empty.PadLeft(hojoNameLength, '*') + "\t");//11補助名
                    clipboardText.Append(string.Empty.PadLeft(shoCodeLength, '*') + "\t");//12枝番コード
                    clipboardText.Append(string.Empty.PadLeft(hojoNameLength, '*') + "\t");//13枝番名
                    clipboardText.Append(string.Empty.PadLeft(taxCodeLength, '*') + "\t");//14相手消費税区分コード
                    clipboardText.Append(string.Empty.PadLeft(taxNameLength, '*') + "\t");//15相手消費税区分
                    clipboardText.Append(string.Empty.PadLeft(buCodeLength, '*') + "\t");//16相手部門コード
                    clipboardText.Append(string.Empty.PadLeft(buNameLength, '*') + "\t");//17相手部門名
                    clipboardText.Append("*" + "\t");//18相手消費税計算
                    // The money column is 11 characters wide and the tax columns are 10, matching
                    // the digit limits in ValidatePasteMoney and ValidatePasteTaxMoney.
                    clipboardText.Append(string.Empty.PadLeft(11, '*') + "\t");//19金額
                    clipboardText.Append(string.Empty.PadLeft(10, '*') + "\t");//20消費税額
                    clipboardText.Append(string.Empty.PadLeft(10, '*') + "\t");//21消費税元額
                    clipboardText.Append(string.Empty.PadLeft(256, '*') + "\t");//22摘要
                    clipboardText.Append(string.Empty.PadLeft(6, '*') + "\t");//23備考1
                    clipboardText.Append(string.Empty.PadLeft(23, '*') + "\t");//24備考2
                    // This extra field keeps blank rows at 28 fields, because real rows write both
                    // the label id and the label string.
                    clipboardText.Append("*\t");
                    clipboardText.Append(string.Empty.PadLeft(30, '*') + "\t");//25ラベル名
                    clipboardText.Append("*" + Environment.NewLine);//26通貨種
                }
                else
                {
                    // Although named "main", these locals are filled from MatchKmkId. A zero id or
                    // an account the masters cannot find leaves both code and name empty.
                    string mainKmkCode = string.Empty;
                    string mainKmkName = string.Empty;

                    if (displayEntity.MatchKmkId != 0)
                    {
                        BEKmk kmk = Controller.JournalMasters.GetKmk(displayEntity.MatchKmkId, false);

                        if (kmk != null)
                        {
                            mainKmkCode = kmk.Code;
                            mainKmkName = kmk.Name;
                        }
                    }

                    string mainHojoCode = string.Empty;
                    string mainHojoName = string.Empty;
                    string mainShoCode = string.Empty;
                    string mainShoName = string.Empty;

                    // The sub-account and branch lookups are nested: the branch (MatchShoId) is
                    // looked up only when the sub-account itself was found, so a missing
                    // sub-account empties both columns.
                    if (displayEntity.MatchHojoId != 0)
                    {
                        BEHojo mainHojo = Controller.JournalMasters.GetHojo(displayEntity.MatchHojoId);

                        if (mainHojo != null)
                        {
                            mainHojoCode = mainHojo.Code;
                            mainHojoName = mainHojo.Name;

                            BEHojo mainSho = Controller.JournalMasters.GetHojo(displayEntity.MatchShoId);
                            if (mainSho != null)
                            {
                                mainShoCode = mainSho.Code;
                                mainShoName = mainSho.Name;
                            }
                        }
                    }

                    // The tax class and department are resolved separately for the main and match
                    // sides. In each case a zero id or a failed lookup gives empty code and name
                    // fields rather than an exception.
                    string mainTaxClassCode = string.Empty;
                    string mainTaxClassName = string.Empty;

                    if (displayEntity.MainTaxClassId != 0)
                    {
                        BETaxClass classTmp = Controller.JournalMasters.GetTaxClass(displayEntity.MainTaxClassId);

                        if (classTmp != null)
                        {
                            mainTaxClassCode = classTmp.Code;
                            mainTaxClassName = classTmp.Name;
                        }
                    }

                    string matchTaxClassCode = string.Empty;
                    string matchTaxClassName = string.Empty;

                    if (displayEntity.MatchTaxClassId != 0)
                    {
                        BETaxClass classTmp = Controller.JournalMasters.GetTaxClass(displayEntity.MatchTaxClassId);

                        if (classTmp != null)
                        {
                            matchTaxClassCode = classTmp.Code;
                            matchTaxClassName = classTmp.Name;
                        }
                    }

                    string mainBuCode = string.Empty;
                    string mainBuName = string.Empty;

                    if (displayEntity.MainBuId != 0)
                    {
                        BEBu mainBu = Controller.JournalMasters.GetBu(displayEntity.MainBuId, false);

                        if (mainBu != null)
                        {
                            mainBuCode = mainBu.Code;
                            mainBuName = mainBu.Name;
                        }
                    }

                    string matchBuCode = string.Empty;
                    string matchBuName = string.Empty;

                    if (displayEntity.MatchBuId != 0)
                    {
                        BEBu matchBu = Controller.JournalMasters.GetBu(displayEntity.MatchBuId, false);

                        if (matchBu != null)
                        {
                            matchBuCode = matchBu.Code;
                            matchBuName = matchBu.Name;
                        }
                    }

                    // Column order here is the contract that GetClipboardInputSlipList reads by
                    // position. Code and name pairs take two fields each, and the paste side skips
                    // the name field.
                    clipboardText.Append(mainTaxClassCode + "\t");//0消費税区分コード
                    clipboardText.Append(mainTaxClassName + "\t");//1消費税区分名
                    clipboardText.Append(mainBuCode + "\t");//2部門コード
                    clipboardText.Append(mainBuName + "\t");//3部門名
                    // Enum values are written as their integers so that paste can read them back
                    // with int.TryParse and a cast.
                    clipboardText.Append(((int)displayEntity.MainTaxCalcMode).ToString() + "\t");//4消費税計算
                    clipboardText.Append(((int)displayEntity.MainDrCrMode).ToString() + "\t");//5貸借
                    // The date is written as an eight-digit yyyyMMdd number, which paste parses as
                    // an int and casts to IntDate.
                    clipboardText.Append(displayEntity.Date.ToSeirekiString("yyyyMMdd") + "\t");//6日付
                    clipboardText.Append(displayEntity.JournalNumber.ToString() + "\t");//7伝票番号
                    clipboardText.Append(mainKmkCode + "\t");//8科目コード
                    clipboardText.Append(mainKmkName + "\t");//9科目名
                    clipboardText.Append(mainHojoCode + "\t");//10補助コード
                    clipboardText.Append(mainHojoName + "\t");//11補助名
                    clipboardText.Append(mainShoCode + "\t");//12枝番コード
                    clipboardText.Append(mainShoName + "\t");//13枝番名
                    clipboardText.Append(matchTaxClassCode + "\t");//14相手消費税区分コード
                    clipboardText.Append(matchTaxClassName + "\t");//15相手消費税区分
                    clipboardText.Append(matchBuCode + "\t");//16相手部門コード
                    clipboardText.Append(matchBuName + "\t");//17相手部門名
                    clipboardText.Append(((int)displayEntity.MatchTaxCalcMode).ToString() + "\t");//18相手消費税計算
                    // F0 writes the amounts with no decimal places, which suits the
                    // decimal.TryParse used on paste.
                    clipboardText.Append(displayEntity.Money.ToString("F0") + "\t");//19金額
                    clipboardText.Append(displayEntity.TaxMoney.ToString("F0") + "\t");//20消費税額
                    clipboardText.Append(displayEntity.TaxOrgMoney.ToString("F0") + "\t");//21消費税元額
                    clipboardText.Append(displayEntity.Summary + "\t");//22摘要
                    clipboardText.Append(displayEntity.Number1 + "\t");//23備考1
                    clipboardText.Append(displayEntity.Number2 + "\t");//24備考2
                    // The label id and the label string take two separate fields. The inline
                    // numbering repeats 25 for both, so the last field is really the 28th.
                    clipboardText.Append(displayEntity.LabelId.ToString() + "\t");//25ラベル名
                    clipboardText.Append(displayEntity.LabelString + "\t");//25ラベル文字列
                    // The currency type is the last field and ends the line with a newline instead
                    // of a tab.
                    clipboardText.Append(((int)displayEntity.InTranType).ToString() + Environment.NewLine);//26通貨種
                }
            });

            // The whole text, header plus all rows, is placed in a single DataObject as its text
            // data.
            clipboardData.SetData(clipboardText.ToString());

            // The actual clipboard write is delegated to ClipboardHelper, which is given this form
            // and the client info.
            ClipboardHelper.SetDataObject(clipboardData, this, Controller.ClientInfo);
        }

        /// <summary>
        /// 金額の入力範囲を検証する
        /// </summary>
        /// <param name="money">検証する金額</param>
        /// <returns></returns>
        private static bool ValidatePasteMoney(decimal money)
        {
            // The range is at most ten digits when negative and eleven when positive. For example,
            // 99999999999 passes but 100000000000 fails, so the paste leaves Money at its default.
            return (-9999999999 <= money && money <= 99999999999);
        }

        /// <summary>
        /// 消費税額の入力範囲を検証する
        /// </summary>
        /// <param name="money">検証する金額</param>
        /// <returns></returns>
        private static bool ValidatePasteTaxMoney(decimal money)
        {
            // The tax range is one digit narrower than the money range: -999999999 to 9999999999.
            return (-999999999 <= money && money <= 9999999999);
        }

        /// <summary>
        /// クリップボードの内容を貼り付け
        /// </summary>
        /// <returns></returns>
        private DisplayEntity_A250 GetClipboardInputSlipList()
        {
            // Null is the "nothing pasted" result for empty clipboard text, a field count that
            // does not match, or an invalid debit/credit field.
            DisplayEntity_A250 displayEntity = null;

            ClipboardViewer clipboardViewer = CommandManager.ClipboardViewer;

            //クリップボードにデータがない場合はbreak
            if (!clipboardViewer.HasText) return displayEntity;

            // Only text content is read, through the command manager's ClipboardViewer, not the
            // DataObject written by the copy method.
            string clipboardText = clipboardViewer.Text;

            // The header is rebuilt without the trailing newline, because Split removes the line
            // separators before the comparison.
            StringBuilder itemNameLine = new StringBuilder();
            List<string> itemNameList = GetClipboardHeaderItemNameList();
            itemNameList.ForEach(item =>
            {
                if (itemNameList.IndexOf(item) < (itemNameList.Count - 1))
                {
                    itemNameLine.Append(item + "\t");
                }
                else
                {
                    itemNameLine.Append(item);
                }
            });

            // クリップボードの値を改行デリミタで文字配列に変換
            string[] cbTextLines = clipboardText.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);

            if (cbTextLines.Length > 0)
            {
                //変換した文字配列の0番がヘッダと一致していた場合は次の行を取得
                int i = 0;
                if (cbTextLines[i] == itemNameLine.ToString() && cbTextLines.Length > 1)
                {
                    i = 1;
                }
                // 配列の1行目を仕訳項目のタブデリミタで文字配列に変換
                string[] cbValues = cbTextLines[i].Split(new string[] { "\t" }, StringSplitOptions.None);

                // 変換した配列が仕訳項目の項目数と一致することを
                //確認し、表の入力行に貼り付け
                if (cbValues.Length == itemNameList.Count)
                {
                    displayEntity = new DisplayEntity_A250();
                    // position walks the 28 fields in copy order. It advances by 2 past each code
                    // and name pair and by 1 past single fields, giving indices 0, 2, 4, 5, 6, 7,
                    // 8, 10, 12, 14, 16, 18, 19, 20, 21, 22, 23, 24, 25, 26, 27.
                    int position = 0;

                    decimal numTemp;
                    numTemp = 0;
                    int intTemp = 0;
                    BEKmk mainKmk = null;
                    BEHojo matchHojo = null;
                    BETaxClass taxClassTemp = null;
                    BEBu buTemp = null;

                    //消費税区分
                    taxClassTemp = null;
                    // The main-side tax class is looked up by its code and must also fit the
                    // form's current MainKmk, not the account pasted in field 8.
                    taxClassTemp = Controller.JournalMasters.GetTaxClass(cbValues[position]);
                    if (taxClassTemp != null
                        && JournalCommonTools.ValidateKmkTaxClassCombination(MainKmk, taxClassTemp, Controller.ClientInfo.Collation))
                    {
                        displayEntity.MainTaxClassId = taxClassTemp.Id;
                    }
                    // The skipped field holds the tax class name, which is informational only;
                    // pasting rebuilds names from the masters.
                    position += 2;

                    //部門
                    buTemp = null;

                    // The main department is taken only when departments are enabled for the
                    // form's account and IsSetMainBu accepts it. It may be overwritten later by
                    // the form's own MainBu.
                    if (JournalCommonTools.GetBuEnabled(MainKmk, Controller.XComp.Comp))
                    {
                        buTemp = Controller.JournalMasters.GetBu(cbValues[position], true, Controller.MgrId);
                        if (buTemp != null && IsSetMainBu(buTemp))
                        {
                            displayEntity.MainBuId = buTemp.Id;
                        }
                    }
                    position += 2;

                    //消費税計算
                    if (int.TryParse(cbValues[position], out intTemp) && BEInputSlipData.ValidateCrTaxCalcMode((TaxCalcMode)intTemp, false, (TaxCalcMode)intTemp))
                    {
                        displayEntity.MainTaxCalcMode = (TaxCalcMode)intTemp;
                    }
                    position += 1;

                    //貸借区分
                    if (int.TryParse(cbValues[position], out intTemp) && BEInputSlip.ValidateDrCrMode((DrCrMode)intTemp, false, (DrCrMode)intTemp))
                    {
                        displayEntity.MainDrCrMode = (DrCrMode)intTemp;
                    }
                    else
                    {
                        // Of all the fields, only the debit/credit mode rejects the whole paste
                        // when it fails. Every other invalid field just keeps its default value.
                        return null;
                    }
                    position += 1;

                    //日付
                    IntDate validDate = Controller.XComp.Comp.StartDate;
                    // An unparsable or invalid date, such as eight asterisks, silently leaves
                    // validDate at the company start date, and no message is shown.
                    if (int.TryParse(cbValues[position], out intTemp) && BEInputSlipHeader.ValidateDate((IntDate)intTemp, false, intTemp))
                    {
                        validDate = (IntDate)intTemp;
                        //会計期間外の場合は、会計開始日へ
                        if (validDate < Controller.XComp.Comp.StartDate || Controller.XComp.Comp.EndDate < validDate)
                        {
                            //メッセージを表示
                            TormetoMessageBox.ShowInformation(this, "期間外の仕訳のため会計期間内の日付に調整して貼り付けられます。", ProgramName);
                            // A date outside the fiscal period is moved to the company start date
                            // after an information message.
                            validDate = Controller.XComp.Comp.StartDate;
                        }
                        //伝票日付範囲外の場合はメッセージ
                        else if (RangeDate.FromIntDate > validDate || RangeDate.ToIntDate < validDate)
                        {
                            // A date inside the fiscal period but outside the screen's date range
                            // is kept as it is; the user is only told about it.
                            TormetoMessageBox.ShowInformation(this, "伝票日付が伝票日付範囲外に設定されています。", ProgramName);
                        }
                    }

                    displayEntity.Date = validDate;
                    position += 1;

                    //伝票番号
                    displayEntity.JournalNumber = 0;
                    // The copied slip number is never reused; the pasted row always starts with
                    // journal number 0.
                    position += 1;

                    //科目
                    mainKmk = null;
                    // The account code in field 8 fills MatchKmkId. mainKmk here is the pasted
                    // account and is separate from the form's MainKmk property.
                    mainKmk = Controller.JournalMasters.GetKmk(cbValues[position], true);
                    if (mainKmk != null)
                    {
                        displayEntity.MatchKmkId = mainKmk.Id;
                    }
                    position += 2;

                    //補助
                    matchHojo = null;

                    // A sub-account is looked up only when the pasted account has either kind of
                    // sub-account, and the lookup is scoped to that account's id.
                    if (mainKmk != null && (mainKmk.HojoCount > 0 || mainKmk.CyuCount > 0))
                    {
                        matchHojo = Controller.JournalMasters.GetHojo(cbValues[position], mainKmk.Id);
                        if (matchHojo != null)
                        {
                            displayEntity.MatchHojoId = matchHojo.Id;
                        }
                    }
                    position += 2;

                    //枝番
                    if (matchHojo != null && matchHojo.ShoCount > 0)
                    {
                        // The branch is resolved only under a sub-account that was found and has
                        // branches.
                        BEHojo sho = Controller.JournalMasters.GetSho(cbValues[position], matchHojo.Id);
                        if (sho != null)
                        {
                            displayEntity.MatchShoId = sho.Id;
                        }
                    }
                    position += 2;

                    taxClassTemp = null;

                    //消費税区分
                    if (mainKmk != null)
                    {
                        // The match-side tax class is validated against the pasted account, so it
                        // stays 0 whenever the account lookup failed.
                        taxClassTemp = Controller.JournalMasters.GetTaxClass(cbValues[position]);
                        if (taxClassTemp != null
                            && JournalCommonTools.ValidateKmkTaxClassCombination(mainKmk, taxClassTemp, Controller.ClientInfo.Collation))
                        {
                            displayEntity.MatchTaxClassId = taxClassTemp.Id;
                        }
                    }
                    position += 2;

                    buTemp = null;

                    //部門
                    if (JournalCommonTools.GetBuEnabled(mainKmk, Controller.XComp.Comp))
                    {
                        // Unlike the main side, the match department needs no IsSetMainBu check;
                        // it only needs to exist and be enabled for the pasted account.
                        buTemp = Controller.JournalMasters.GetBu(cbValues[position], true, Controller.MgrId);
                        if (buTemp != null)
                        {
                            displayEntity.MatchBuId = buTemp.Id;
                        }
                    }
                    position += 2;

                    //消費税計算
                    if (int.TryParse(cbValues[position], out intTemp) && BEInputSlipData.ValidateCrTaxCalcMode((TaxCalcMode)intTemp, false, (TaxCalcMode)intTemp))
                    {
                        displayEntity.MatchTaxCalcMode = (TaxCalcMode)intTemp;
                    }
                    position += 1;

                    //金額
                    if (decimal.TryParse(cbValues[position], out numTemp) && BEInputSlipData.ValidateDrMoney(numTemp, false, numTemp) &&
                        ValidatePasteMoney(numTemp))
                    {
                        // Money must pass both the business-entity check and ValidatePasteMoney.
                        // If it fails it stays at its default, which then blocks the two tax
                        // fields below.
                        displayEntity.Money = numTemp;
                    }
                    position += 1;

                    //消費税額
                    if (displayEntity.Money != 0 && decimal.TryParse(cbValues[position], out numTemp) && BEInputSlipData.ValidateDrTaxMoney(numTemp, false, numTemp) &&
                        ValidatePasteTaxMoney(numTemp))
                    {
                        // Tax amounts are read only once Money is non-zero, so money has to be
                        // parsed first.
                        displayEntity.TaxMoney = numTemp;
                    }
                    position += 1;

                    //消費税元額
                    if (displayEntity.Money != 0 && decimal.TryParse(cbValues[position], out numTemp) && BEInputSlipData.ValidateDrTaxOrgMoney(numTemp, false, numTemp) &&
                        ValidatePasteTaxMoney(numTemp))//他の金額と同じ桁数にあわせる
                    {
                        // The original tax amount uses the tax-money range, one digit narrower
                        // than the main money range.
                        displayEntity.TaxOrgMoney = numTemp;
                    }
                    position += 1;

                    //摘要
                    if (BEInputSlipData.ValidateSummary(cbValues[position], false, cbValues[position]))
                    {
                        // Summary, Number1, Number2 and the label string are kept only when their
                        // validators accept the raw text.
                        displayEntity.Summary = cbValues[position];
                    }
                    position += 1;

                    //備考1
                    if (BEInputSlipData.ValidateNumber1(cbValues[position], false, cbValues[position]))
                    {
                        displayEntity.Number1 = cbValues[position];
                    }
                    position += 1;

                    //備考2
                    if (BEInputSlipData.ValidateNumber2(cbValues[position], false, cbValues[position]))
                    {
                        displayEntity.Number2 = cbValues[position];
                    }
                    position += 1;

                    //ラベルID・ラベル文字列
                    if (int.TryParse(cbValues[position], out intTemp) &&
                        Controller.LabelList.Exists(label => { return label.Id == intTemp; }))
                    {
                        // A label id is accepted only when it matches an entry in
                        // Controller.LabelList.
                        displayEntity.LabelId = intTemp;
                    }
                    position += 1;

                    //ラベル文字列
                    if (BEInputSlipData.ValidateLabelString(cbValues[position], false, cbValues[position]))
                    {
                        displayEntity.LabelString = cbValues[position];
                    }
                    position += 1;

                    //通貨種別
                    if (int.TryParse(cbValues[position], out intTemp) &&
                        Controller.InTranNameList.Exists(inTran => { return inTran.Id == intTemp; }))
                    {
                        displayEntity.InTranType = (InTranType)intTemp;
                        // Any currency type other than Auto marks the currency setting as manual.
                        displayEntity.InTranSetting.Manual = displayEntity.InTranType != InTranType.Auto;
                    }
                    position += 1;
                }
            }

            // From here the parsed row is normalized against the form's context, and some pasted
            // values are cleared or recalculated.
            if (displayEntity != null)
            {
                // The main account and sub-account always come from the form, never from the
                // clipboard; a missing MainHojo gives 0.
                displayEntity.MainKmkId = MainKmk.Id;
                displayEntity.MainHojoId = MainHojo != null ? MainHojo.Id : 0;
                // A specific, non-group department selected on the form overrides any main
                // department taken from the clipboard.
                if (MainBu.BuId != 0 && !MainBu.IsGroup)
                {
                    displayEntity.MainBuId = MainBu.BuId;
                }

                BETaxClass mainTaxClass = Controller.JournalMasters.GetTaxClass(displayEntity.MainTaxClassId);
                BETaxClass matchTaxClass = Controller.JournalMasters.GetTaxClass(displayEntity.MatchTaxClassId);
                BETaxClass taxClass = null;
                BEKmk mainKmk = Controller.JournalMasters.GetKmk(displayEntity.MainKmkId, false);
                BEKmk matchKmk = Controller.JournalMasters.GetKmk(displayEntity.MatchKmkId, false);
                BEKmk kmk = null;
                BEHojo hojo = null;
                // The effective tax calculation mode comes from both tax classes and both side
                // modes. UseMainTaxCalcMode then decides whose account, tax class and sub-account
                // drive the recalculation below. If neither branch applies, kmk and taxClass stay
                // null.
                displayEntity.TaxCalcMode = GetValidTaxCalcMode(mainTaxClass, matchTaxClass, displayEntity.MainTaxCalcMode, displayEntity.MatchTaxCalcMode);
                if (mainTaxClass != null && UseMainTaxCalcMode(mainTaxClass, matchTaxClass, displayEntity.MainTaxCalcMode, displayEntity.MatchTaxCalcMode))
                {
                    kmk = mainKmk;
                    taxClass = mainTaxClass;
                    hojo = Controller.JournalMasters.GetHojo(displayEntity.MainHojoId);
                }
                else if (matchTaxClass != null && !UseMainTaxCalcMode(mainTaxClass, matchTaxClass, displayEntity.MainTaxCalcMode, displayEntity.MatchTaxCalcMode))
                {
                    kmk = matchKmk;
                    taxClass = matchTaxClass;
                    hojo = Controller.JournalMasters.GetHojo(displayEntity.MatchHojoId);
                }

                //科目が未存在もしくは科目区分不不整合
                if (displayEntity.MatchKmkId == 0)
                {
                    // The clears cascade. With no match account, the main tax class is cleared;
                    // that in turn triggers the next block, which also clears every match field
                    // and both tax amounts, leaving date, money and text fields.
                    displayEntity.MainTaxClassId = 0;
                    displayEntity.MainBuId = 0;
                }

                // Without a main tax class, the whole counterpart side is dropped and the tax
                // amounts are reset, but Money is kept.
                if (displayEntity.MainTaxClassId == 0)
                {
                    displayEntity.MainBuId = 0;
                    displayEntity.MatchKmkId = 0;
                    displayEntity.MatchHojoId = 0;
                    displayEntity.MatchShoId = 0;
                    displayEntity.MatchBuId = 0;
                    displayEntity.MatchTaxClassId = 0;

                    //金額クリア
                    displayEntity.TaxMoney = 0;
                    displayEntity.TaxOrgMoney = 0;
                }

                // Without a match tax class, the counterpart account details and tax amounts are
                // cleared.
                if (displayEntity.MatchTaxClassId == 0)
                {
                    displayEntity.MatchKmkId = 0;
                    displayEntity.MatchHojoId = 0;
                    displayEntity.MatchShoId = 0;
                    displayEntity.MatchBuId = 0;

                    //金額クリア
                    displayEntity.TaxMoney = 0;
                    displayEntity.TaxOrgMoney = 0;
                }

                // For a zero-percent tax class or a mode of None, any non-zero tax amount causes
                // Money to be cleared too. For example, Money 1000 with TaxMoney 80 ends as 0, 0,
                // 0.
                if (JournalCommonTools.IsZeroPercentTaxClass(taxClass)
                    || displayEntity.TaxCalcMode == TaxCalcMode.None)
                {
                    // Money is kept when both tax amounts are already zero.
                    if (displayEntity.TaxMoney != 0 || displayEntity.TaxOrgMoney != 0)
                    {
                        //金額クリア
                        displayEntity.Money = 0;
                        displayEntity.TaxMoney = 0;
                        displayEntity.TaxOrgMoney = 0;
                    }
                }

                //消費税科目
                if (JournalCommonTools.IsConsumptionTaxKmk(Controller.JournalMasters.GetKmk(displayEntity.MatchKmkId, false)))
                {
                    //金額クリア
                    displayEntity.TaxMoney = 0;
                    displayEntity.TaxOrgMoney = 0;
                }
                else if (kmk != null && displayEntity.Money != 0 && displayEntity.TaxCalcMode != TaxCalcMode.None)
                {
                    // Rounding comes from the chosen side's account and sub-account, with the
                    // company's rounding mode passed in as well.
                    TaxRoundType taxRoundType = JournalCommonTools.GetTaxRoundMode(kmk, hojo, Controller.XComp.Comp.TaxRoundMode);
                    TaxCalcMode calcMode = displayEntity.TaxCalcMode;
                    // When Both applies and the match side was chosen, the tax is computed as
                    // tax-inclusive (Inner).
                    if (calcMode == TaxCalcMode.Both && kmk == matchKmk)//相手科目側で計算する場合は内税扱いにする
                    {
                        calcMode = TaxCalcMode.Inner;
                    }
                    // The pasted tax amounts are kept only when they equal this recalculated
                    // value.
                    decimal taxMoney = JournalCommonTools.CalcTaxMoney(displayEntity.Money, taxClass, calcMode, taxRoundType, Controller.Comp);

                    // A different original amount replaces both TaxOrgMoney and TaxMoney with the
                    // calculated tax, so any manual adjustment in the pasted TaxMoney is lost.
                    if (displayEntity.TaxOrgMoney != taxMoney)
                    {
                        displayEntity.TaxOrgMoney = taxMoney;
                        displayEntity.TaxMoney = displayEntity.TaxOrgMoney;
                    }
                }
            }

            return displayEntity;
        }
        #endregion イベント・ハンドラ

        #region メソッド
        /// <summary>
        /// 保存処理
        /// </summary>
        /// <returns>保存が開始されたかどうか</returns>
        private bool OnSave()
        {
            // The cause is set before validation so it is already in place for anything
            // ValidateInputRow triggers.
            m_RegistCause = RegistCause.RegistFunc;

            Table.ValidateInputRow();

            // The result is whatever m_SaveSuccess holds after ValidateInputRow returns; this
            // method does not assign it.
            return m_SaveSuccess;
        }

        /// <summary>
        /// 集計処理
        /// </summary>
        private void OnSearch()
        {
            AccLog.Start("A250検索開始", "A250MainForm", "OnSearch", "開始");
            // Aggregation is refused while an asynchronous registration is running, and the table
            // is left untouched.
            if (Controller.AsyncRegistorType != AsyncRegistorType.None)
            {
                TormetoMessageBox.ShowExclamation(this, "登録中のため集計を開始することはできません。", Controller.ClientInfo.Caption);
                return;
            }

            this.Cursor = Cursors.WaitCursor;

            // The date range is always searched as Between over the screen's from and to dates,
            // stored in slots 0 and 1.
            Controller.SearchCondition.DateCollection[0] = RangeDate.FromIntDate;
            Controller.SearchCondition.DateCollection[1] = RangeDate.ToIntDate;
            Controller.SearchCondition.DateOperator = WhereQueryOperator.Between;
            Controller.SearchCondition.KmkId = MainKmk == null ? 0 : MainKmk.Id;
            Controller.SearchCondition.HojoId = MainHojo == null ? 0 : MainHojo.Id;
            // A zero id switches the matching filter off with the Nothing operator. The department
            // id is not set here, so its existing value decides that filter.
            if (Controller.SearchCondition.HojoId == 0)
            {
                Controller.SearchCondition.HojoIdOperator = WhereQueryOperator.Nothing;
            }
            if (Controller.SearchCondition.BuId == 0)
            {
                Controller.SearchCondition.BuIdOperator = WhereQueryOperator.Nothing;
            }
            AccLog.Lap("OnSearch 1");

            // The rows, row count, cell values and per-line totals are reset before
            // Controller.Search, so the new results do not mix with old ones.
            Table.Rows.Clear();
            Table.DataRowCount = 0;
            Table.ClearCellValues(false);

            m_LineTotalMoneyList = new List<LineTotalInfo>();

            AccLog.Lap("OnSearch 2");
            Controller.Search();

            // The wait cursor is restored here only when no calculation is in progress; otherwise
            // it is left as it is.
            if (!m_IsCalclating)
            {
                this.Cursor = Cursors.Default;
            }
            AccLog.End("A250MainForm", "OnSearch", "開始");
        }

        /// <summary>
        /// 入力を元に戻す
        /// </summary>
        private void OnUndo()
        {
            // The cell focus moves only when the undo succeeded and the table is on its insert
            // row.
            if (Controller.Undo(true) && Table.IsInsertingRow)
            {
                // Focus returns to the Date cell of the insert row.
                SetCellFocus(Table.InsertRowIndex, "Date");
            }
        }
        #endregion メソッド
    }
}
