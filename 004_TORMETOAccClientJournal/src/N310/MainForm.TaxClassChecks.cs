#region Using Directives
using System.Collections.Generic;
using System.Windows.Forms;

#endregion

using DrCrMode = TORMETO.Acc.BusinessEntity.DrCrMode;
using InTranType = TORMETO.Acc.BusinessEntity.InTranType;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.Client.Journal.N310 {
	/// <summary>
	/// A310 仕訳帳入力 外部仕訳帳 画面基底クラス
	/// </summary>	
	public partial class MainForm : JournalCommonClientBase, TORMETO.ClientTemplates.OutputClients.IOutputMainForm {
		
        /// <summary>
        /// 振替伝票入力データチェック(日付と税区分)
        /// </summary> 
        /// <returns>False:チェック不正 True:正常</returns>
        public override bool CheckInputDateAndTaxClass<T>(T entity,ref bool isShowMessage)
        {
            // Any entity that is not a BEInputSlip, including null, fails the check at once, and
            // no question is shown.
            BEInputSlip slip = entity as BEInputSlip;

            if (slip == null)
            {
                return false;
            }

            // 会計カレンダーモードを退避
            KoyomiMode currentKoyomiMode = Controller.Comp.KoyomiMode;
            
            // メッセージ格納用
            string updating5PercentTaxClassErrorMessage = string.Empty;
            // This flag is set by the Exists scan below, and the message text is written inside
            // the same delegate. Because Exists stops at the first true, the text belongs to the
            // first matching line only.
            bool isShow5Percent = false;

            // 平成26年4月1日の5%→8%の税率変更に伴う税区分の入力チェックを行う
            // この改正は平成26年4月1日を跨る年度(期首<=20140401 &&  期末 >= 20140401)が対象
            // 伝票日付が平成26年4月1日より前の場合
            if (Controller.Comp.StartDate < 20140401
                && Controller.Comp.EndDate >= 20140401)
            {
                // 明細に税区分により8%を設定している場合
                isShow5Percent = slip.DataList.Exists(delegate(BEInputSlipData entry)
                {
                    // 8%を検索する
                     if (slip.Header.Date < 20140401) 
                     {
                         // Before the cutoff, a line matches when either its debit or its credit
                         // tax class is an 8% class. The trailing flags (false, true) are the only
                         // difference from the ConfirmCheckInputDateAndTax call used in the later
                         // branches, which pass (true, false).
                         if (JournalCommonTools.IsEightPercentTaxClass( Controller.JournalMasters.GetTaxClass(entry.DrTaxClassId)) 
                          || JournalCommonTools.IsEightPercentTaxClass(Controller.JournalMasters.GetTaxClass(entry.CrTaxClassId)))
                              {
                                // 貸借で8%の場合
                                // [伝票日付は平成26年4月1日より前のため5％の課税区分を8％で設定しています。
                                //  課税区分を5％に更新してください。よろしいですか？]メッセージをセット
                                  updating5PercentTaxClassErrorMessage = JournalCommonMessage.Question.ConfirmCheckInputDateAndTax("伝票日付",currentKoyomiMode,false, true);
                                  // Returning true makes Exists stop, so later lines are not
                                  // examined and the message stays as set here.
                                  return true;
                              }
                     }

                    // 伝票日付が平成26年4月1日以降の場合 
                    // 8%を検索する(貸借＆補助.税区分＆諸口.税区分)
                    else {
                        // On or after the cutoff, a 5% debit class is compared with the debit
                        // default of the most specific master the line points to. That is the Sho
                        // when DrShoId is non-zero, otherwise the Hojo when DrHojoId is non-zero,
                        // otherwise the Kmk. If that default is an 8% class, the line matches.
                        if (JournalCommonTools.IsFivePercentTaxClass(Controller.JournalMasters.GetTaxClass(entry.DrTaxClassId)))
                        {
                            if (entry.DrShoId != 0)
                            {
                                // Sho records are fetched through GetHojo, the same lookup used
                                // for Hojo. A null result skips the check for this side without
                                // matching.
                                BEHojo entity2 = Controller.JournalMasters.GetHojo(entry.DrShoId);
                                if (entity2 != null)
                                {
                                   if (JournalCommonTools.IsEightPercentTaxClass(Controller.JournalMasters.GetTaxClass(entity2.DrTaxClassId)))
                                    {
                                        updating5PercentTaxClassErrorMessage = JournalCommonMessage.Question.ConfirmCheckInputDateAndTax("伝票日付",currentKoyomiMode,true, false);
                                        return true;
                                    }
                                }
                            }
                            else if (entry.DrHojoId != 0)
                            {
                                BEHojo entity3 = Controller.JournalMasters.GetHojo(entry.DrHojoId);
                                if (entity3 != null)
                                {
                                    if (JournalCommonTools.IsEightPercentTaxClass(Controller.JournalMasters.GetTaxClass(entity3.DrTaxClassId)))
                                    {
                                        updating5PercentTaxClassErrorMessage = JournalCommonMessage.Question.ConfirmCheckInputDateAndTax("伝票日付",currentKoyomiMode, true, false);
                                        return true;
                                    }
                                }
                            }
                            else
                            {
                                // This is reached only when both DrShoId and DrHojoId are 0, so
                                // the account itself supplies the default class to compare
                                // against.
                                BEKmk entity3 = Controller.JournalMasters.GetKmk(entry.DrKmkId, false);
                                if (entity3 != null)
                                {
                                    if (JournalCommonTools.IsEightPercentTaxClass(Controller.JournalMasters.GetTaxClass(entity3.DrTaxClassId)))
                                    {
                                        updating5PercentTaxClassErrorMessage = JournalCommonMessage.Question.ConfirmCheckInputDateAndTax("伝票日付", currentKoyomiMode, true, false);
                                        return true;
                                    }
                                }
                            }
                        }
                        // The credit side is checked the same way, using the Cr ids and each
                        // master's CrTaxClassId. It still runs when the debit side had a 5% class
                        // that did not lead to a match.
                        if (JournalCommonTools.IsFivePercentTaxClass( Controller.JournalMasters.GetTaxClass(entry.CrTaxClassId))) 
                        {
                            if (entry.CrShoId != 0)
                            {
                                BEHojo entity4 = Controller.JournalMasters.GetHojo(entry.CrShoId);
                                if (entity4 != null)
                                {
                                    if (JournalCommonTools.IsEightPercentTaxClass(Controller.JournalMasters.GetTaxClass(entity4.CrTaxClassId)))
                                    {
                                        updating5PercentTaxClassErrorMessage = JournalCommonMessage.Question.ConfirmCheckInputDateAndTax("伝票日付",currentKoyomiMode,true, false);
                                        return true;
                                    }
                                }
                            }
                            else if (entry.CrHojoId != 0)
                            {
                                BEHojo entity5 = Controller.JournalMasters.GetHojo(entry.CrHojoId);
                                if (entity5 != null)
                                {
                                    if (JournalCommonTools.IsEightPercentTaxClass(Controller.JournalMasters.GetTaxClass(entity5.CrTaxClassId)))
                                    {
                                        updating5PercentTaxClassErrorMessage = JournalCommonMessage.Question.ConfirmCheckInputDateAndTax("伝票日付",currentKoyomiMode, true, false);
                                        return true;
                                    }
                                }
                            }
                            else 
                            {
                                BEKmk entity5 = Controller.JournalMasters.GetKmk(entry.CrKmkId, false);
                                if (entity5 != null)
                                {
                                    if (JournalCommonTools.IsEightPercentTaxClass(Controller.JournalMasters.GetTaxClass(entity5.CrTaxClassId)))
                                    {
                                        updating5PercentTaxClassErrorMessage = JournalCommonMessage.Question.ConfirmCheckInputDateAndTax("伝票日付",currentKoyomiMode, true, false);
                                        return true;
                                    }
                                }                        
                            }
                        }
                    }
                    
                         
                    // No rule matched for this line, so Exists moves on. A slip with no lines
                    // leaves the flag false and no question is asked.
                    return false;
                }); // Exists
            }

            // 5%→8%の税率変更
            if (isShow5Percent)
            {
                // 確認メッセージを出力
                // ※戻り値が false場合は処理を抜ける
                if (!ShowQuestionMessage(updating5PercentTaxClassErrorMessage, false)) return false;

                //  (ShowQuestionでメッセージを出力した場合は、基幹側のメッセージ出力を抑止する)
                isShowMessage = false;
             }

            // The reverse-charge pass runs only after the rate-change question was accepted or was
            // not needed. It reads the accounting period from Controller.XComp.Comp rather than
            // Controller.Comp.
            string applyReverseChargeTaxClassErrorMessage = string.Empty;
            bool isShowApplyReverseChargeMessage = false;

            // 平成27年10月1日リバースチャージ税率メッセージ対応
            if (Controller.XComp.Comp.StartDate < 20151001 && Controller.XComp.Comp.EndDate >= 20151001)
            {
                // 明細に税区分によりリバースチャージを設定している場合
                isShowApplyReverseChargeMessage = slip.DataList.Exists(delegate(BEInputSlipData entry)
                {
                    // Only slips dated before the reverse-charge cutoff can match. The debit class
                    // is tested first, then the credit class. The first reverse-charge class found
                    // decides the message, and the result of Is特定課税仕入 on that class is passed as
                    // the last argument.
                    if(slip.Header.Date < 20151001){
                        BETaxClass taxClassDr = Controller.JournalMasters.GetTaxClass(entry.DrTaxClassId);
                        bool isApplyReverseTaxClass = JournalCommonTools.IsReverseChargeTaxClass(taxClassDr);
                        if (isApplyReverseTaxClass) {
                            // [平成27年10月1日から特定課税仕入を行った場合の取扱いが変更されるため、対象となる仕訳については更新をお願いします。更新してよろしいですか？]
                            applyReverseChargeTaxClassErrorMessage = JournalCommonMessage.Question.ConfirmCheckInputDateAndTaxForReverseCharge("伝票日付", currentKoyomiMode, (TaxClassTool.Is特定課税仕入(taxClassDr)));
                            // Returning true ends the scan with this line's message.
                            return true;
                        }

                        // The credit class is reached only when the debit class is not a
                        // reverse-charge class.
                        BETaxClass taxClassCr = Controller.JournalMasters.GetTaxClass(entry.CrTaxClassId);
                        bool isApplyReverseTaxClassCr = JournalCommonTools.IsReverseChargeTaxClass(taxClassCr);
                        if (isApplyReverseTaxClassCr)
                        {
                            // [平成27年10月1日から特定課税仕入を行った場合の取扱いが変更されるため、対象となる仕訳については更新をお願いします。更新してよろしいですか？]
                            applyReverseChargeTaxClassErrorMessage = JournalCommonMessage.Question.ConfirmCheckInputDateAndTaxForReverseCharge("伝票日付", currentKoyomiMode, (TaxClassTool.Is特定課税仕入(taxClassCr)));
                            return true;
                        }
                    }
                    // Slips dated on or after the cutoff, and lines without reverse-charge
                    // classes, never match.
                    return false;
                }); // Exists
            }

            // リバースチャージ税区分の変更
            if (isShowApplyReverseChargeMessage)
            {
                // 確認メッセージを出力
                // ※戻り値が false場合は処理を抜ける
                if (!TORMETO.UITools.TormetoMessageBox.ShowQuestion(this, applyReverseChargeTaxClassErrorMessage, ProgramName, false)) return false;

                //  (ShowQuestionでメッセージを出力した場合は、基幹側のメッセージ出力を抑止する)
                isShowMessage = false;
            }

            // もし消費税改正の対象となる仕訳の場合は確認メッセージを表示する
            var msg = JournalCommonTools.CreateConsumptionTaxRevisionMessage(slip, Controller.JournalMasters);
            // The revision and invoice messages are built for the whole slip by
            // JournalCommonTools, and a null or empty string means there is nothing to ask. Unlike
            // the two scans above, this method does not gate these checks on the company period.
            if (!string.IsNullOrEmpty(msg))
            {
                // メッセージを出力
                // ※戻り値が false場合は処理を抜ける
                if (!ShowQuestionMessage(msg, false)) return false;

                // 基幹側のメッセージ出力を抑止
                isShowMessage = false;
            }

            // インボイス制度の対象となる仕訳の場合は確認メッセージを表示する
            var iTaxMessage = JournalCommonTools.CreateInvoiceTaxRevisionMessage(slip, Controller.JournalMasters);
            // The invoice question is asked last. Declining it returns false even when earlier
            // questions were accepted, and by then isShowMessage has already been cleared by any
            // earlier accepted question.
            if (!string.IsNullOrEmpty(iTaxMessage))
            {
                // メッセージを出力
                if (!ShowQuestionMessage(iTaxMessage, false)) return false;

                // 基幹側のメッセージ出力を抑止
                isShowMessage = false;
            }

            // True means the slip needed no question or every question shown was accepted.
            // isShowMessage keeps the caller's value only when no question was shown.
            return true;
        }


        /// <summary>
        ///  相手科目自動仕訳情報チェック
        /// </summary> 
        /// <returns>True：相手科目自動仕訳情報の対象 False：相手科目自動仕訳情報の対象じゃない</returns> 
        private bool ValidateAutoEntity(List<BEAutoEntry> dataList, ref DetailLineKmkType kmkType, ref DetailInputStyle kmkStyle)
        {

            // A null or empty list is not an auto-entry target. On this and every other false
            // return, the ref outputs are left as the caller passed them.
            if (dataList == null || dataList.Count == 0)
            {
                return false;
            }
            
            // The first element is the reference line that later lines are compared with. The loop
            // below skips entries by LineNumber 1 rather than by position 0.
            BEAutoEntry headEntity = dataList[0];

            //
            //入力行の貸借
            //

            BEKmk drKmkMaster = Controller.JournalMasters.GetKmk(headEntity.DrKmkId, false);
            BEKmk crKmkMaster = Controller.JournalMasters.GetKmk(headEntity.CrKmkId, false);

            // GetHojo is used for Sho ids as well. A null result is treated as a missing master in
            // the test below.
            BEHojo drHojoMaster = Controller.JournalMasters.GetHojo(headEntity.DrHojoId);
            BEHojo crHojoMaster = Controller.JournalMasters.GetHojo(headEntity.CrHojoId);

            //検索条件

            if (drKmkMaster == null || (drKmkMaster.HojoCount > 0 || drKmkMaster.CyuCount > 0) && drHojoMaster == null ||
                (drHojoMaster != null && drHojoMaster.ShoCount > 0) && Controller.JournalMasters.GetHojo(headEntity.DrShoId) == null ||

                crKmkMaster == null || (crKmkMaster.HojoCount > 0 || crKmkMaster.CyuCount > 0) && crHojoMaster == null ||
                (crHojoMaster != null && crHojoMaster.ShoCount > 0) && Controller.JournalMasters.GetHojo(headEntity.CrShoId) == null)
            {
                // Because && binds tighter than ||, a side fails in three cases: its Kmk is
                // missing; the Kmk has Hojo or Cyu entries but no Hojo is found; or the Hojo has
                // Sho entries but no Sho is found. An incomplete reference line makes the whole
                // list ineligible.
                return false;
            }

            // None and 0 are what the caller receives when no later line differs in a recognised
            // way. The method still returns true in that case.
            DetailLineKmkType lineKmkType = DetailLineKmkType.None;
            DetailInputStyle kmkTmpStyle = 0;

            // The scan walks later lines in list order. It stops at the first line that breaks the
            // pattern, or once a style has been chosen.
            foreach (var entity in dataList)
            {
                if (entity.LineNumber == 1)
                {
                    continue;
                }

                // The scan continues only while kmkTmpStyle equals DetailInputStyle.Normal. Once a
                // line assigns Dr or Cr, the next iteration stops and that line's result is kept.
                if (kmkTmpStyle != DetailInputStyle.Normal)
                {
                    break;
                }

                if (entity.LineNumber > 6)
                {
                    break;
                }

                //
                //行目の貸借
                //

                BEKmk drKmkMaster2 = Controller.JournalMasters.GetKmk(entity.DrKmkId, false);
                BEKmk crKmkMaster2 = Controller.JournalMasters.GetKmk(entity.CrKmkId, false);

                BEHojo drHojoMaster2 = Controller.JournalMasters.GetHojo(entity.DrHojoId);
                BEHojo crHojoMaster2 = Controller.JournalMasters.GetHojo(entity.CrHojoId);

                //検索条件

                if (drKmkMaster2 == null || crKmkMaster2 == null || drKmkMaster2.Id != drKmkMaster.Id ||
                    crKmkMaster2.Id != crKmkMaster.Id || 
                    ((drKmkMaster2.HojoCount > 0 || drKmkMaster2.CyuCount > 0) && drHojoMaster2 == null))
                {
                    // A later line must use the same debit and credit Kmk as the reference line,
                    // and must have a Hojo wherever its Kmk requires one. Otherwise the scan stops
                    // and the result found so far is returned.
                    break;
                }

                // The credit side of the later line has the same requirement: a Kmk with Hojo or
                // Cyu entries needs a Hojo.
                if (crKmkMaster2.HojoCount > 0 || crKmkMaster2.CyuCount > 0)
                {
                    if (crHojoMaster2 == null)
                    {
                        break;
                    }
                }
                

                // The four blocks below test combinations of the reference Kmks that cannot
                // overlap: only the credit side has Hojo/Cyu entries, only the debit side does,
                // the two sides are mixed (Hojo on one, Cyu on the other), or otherwise the same
                // kind is on both. At most one block assigns per line. When neither side has
                // entries, nothing is assigned and the scan moves on.
                if (drKmkMaster.HojoCount == 0  && drKmkMaster.CyuCount == 0)
                {
                    if (crKmkMaster.HojoCount != 0 || crKmkMaster.CyuCount != 0)
                    {
                        // If the credit Hojo differs from the reference, the result is Hojo when
                        // the reference credit Hojo is HojoType.Hojo, or Cyu when neither Hojo has
                        // Sho entries. For example, reference CrHojoId 10 of type Hojo against
                        // line CrHojoId 11 gives Hojo, Cr. If the Hojo is the same, a changed Sho
                        // under a Cyu that has Sho entries gives Sho, Cr.
                        if (headEntity.CrHojoId != entity.CrHojoId)
                        {
                            if (crHojoMaster.HojoType == HojoType.Hojo)
                            {
                                lineKmkType = DetailLineKmkType.Hojo;
                                kmkTmpStyle = DetailInputStyle.Cr;
                            }
                            else if (crHojoMaster.ShoCount == 0 && crHojoMaster2.ShoCount == 0)
                            {
                                lineKmkType = DetailLineKmkType.Cyu;
                                kmkTmpStyle = DetailInputStyle.Cr;
                            }
                        }
                        else  if (crHojoMaster.HojoType == HojoType.Cyu && crHojoMaster.ShoCount != 0 && headEntity.CrShoId != entity.CrShoId)
                        {
                            lineKmkType = DetailLineKmkType.Sho;
                            kmkTmpStyle = DetailInputStyle.Cr;
                        }
                    }
                }

                // This mirrors the block above for a debit Kmk that has Hojo/Cyu entries while the
                // credit Kmk has none. Results are tagged Dr.
                if(drKmkMaster.HojoCount != 0 || drKmkMaster.CyuCount != 0){
                    if (crKmkMaster.HojoCount == 0 && crKmkMaster.CyuCount == 0)
                    {
                        if (headEntity.DrHojoId != entity.DrHojoId)
                        {
                            if (drHojoMaster.HojoType == HojoType.Hojo)
                            {
                                lineKmkType = DetailLineKmkType.Hojo;
                                kmkTmpStyle = DetailInputStyle.Dr;
                            }
                            else if (drHojoMaster.ShoCount == 0 && drHojoMaster2.ShoCount == 0)
                            {
                                lineKmkType = DetailLineKmkType.Cyu;
                                kmkTmpStyle = DetailInputStyle.Dr;
                            }
                        }
                        else if (drHojoMaster.HojoType == HojoType.Cyu && drHojoMaster.ShoCount != 0 && headEntity.DrShoId != entity.DrShoId)
                        {
                            lineKmkType = DetailLineKmkType.Sho;
                            kmkTmpStyle = DetailInputStyle.Dr;
                        }
                    }
                }

                // In the mixed case, the branch follows the reference debit Hojo's type. With a
                // Hojo-type debit there are three outcomes. A changed credit Hojo gives Cyu on Cr,
                // unless either credit Hojo has Sho entries. A changed debit Hojo gives Hojo on
                // Dr, unless the credit Sho also changed. An unchanged pair with a changed credit
                // Sho gives Sho on Cr.
                if ((drKmkMaster.HojoCount != 0 && crKmkMaster.CyuCount != 0) || (drKmkMaster.CyuCount != 0  && crKmkMaster.HojoCount != 0))
                {
                    if (drHojoMaster.HojoType == HojoType.Hojo)
                    {
                        if (headEntity.DrHojoId == entity.DrHojoId && headEntity.CrHojoId != entity.CrHojoId)
                        {
                            if (crHojoMaster.ShoCount > 0 || crHojoMaster2.ShoCount > 0)
                            {
                                break;
                            }

                            lineKmkType = DetailLineKmkType.Cyu;
                            kmkTmpStyle = DetailInputStyle.Cr;
                        }
                        else if (headEntity.DrHojoId != entity.DrHojoId && headEntity.CrHojoId == entity.CrHojoId)
                        {
                            if (crHojoMaster.ShoCount > 0 && headEntity.CrShoId != entity.CrShoId)
                            {
                                break;
                            }

                            lineKmkType = DetailLineKmkType.Hojo;
                            kmkTmpStyle = DetailInputStyle.Dr;
                        }
                        else if (headEntity.DrHojoId == entity.DrHojoId && headEntity.CrHojoId == entity.CrHojoId && headEntity.CrShoId != entity.CrShoId)
                        {
                            lineKmkType = DetailLineKmkType.Sho;
                            kmkTmpStyle = DetailInputStyle.Cr;
                        }
                    }
                    else if (drHojoMaster.HojoType == HojoType.Cyu)
                    {
                        // With a Cyu-type debit the roles swap. A changed debit Hojo gives Cyu on
                        // Dr, unless either debit Hojo has Sho entries. A changed credit Hojo
                        // gives Hojo on Cr, unless the debit Sho also changed. An unchanged pair
                        // with a changed debit Sho gives Sho on Dr.
                        if (headEntity.DrHojoId != entity.DrHojoId && headEntity.CrHojoId == entity.CrHojoId)
                        {
                            if (drHojoMaster.ShoCount > 0 || drHojoMaster2.ShoCount > 0)
                            {
                                break;
                            }

                            lineKmkType = DetailLineKmkType.Cyu;
                            kmkTmpStyle = DetailInputStyle.Dr;
                        }
                        else if (headEntity.DrHojoId == entity.DrHojoId && headEntity.CrHojoId != entity.CrHojoId)
                        {
                            if (drHojoMaster.ShoCount > 0 && headEntity.DrShoId != entity.DrShoId)
                            {
                                break;
                            }

                            lineKmkType = DetailLineKmkType.Hojo;
                            kmkTmpStyle = DetailInputStyle.Cr;
                        }
                        else if (headEntity.DrHojoId == entity.DrHojoId && headEntity.CrHojoId == entity.CrHojoId && headEntity.DrShoId != entity.DrShoId)
                        {
                            lineKmkType = DetailLineKmkType.Sho;
                            kmkTmpStyle = DetailInputStyle.Dr;
                        }
                    }
                }
                else if ((drKmkMaster.CyuCount != 0 && crKmkMaster.CyuCount != 0) || (drKmkMaster.HojoCount != 0 && crKmkMaster.HojoCount != 0))
                {
                    // With the same kind on both sides, when only one side's Hojo changes, the
                    // other side's Sho must be unchanged if its Hojo has Sho entries. The type
                    // then comes from the reference Hojo's HojoType on the changed side. If that
                    // type is neither Hojo nor Cyu, lineKmkType keeps its previous value while the
                    // style is still set.
                    if (headEntity.DrHojoId == entity.DrHojoId && headEntity.CrHojoId != entity.CrHojoId)
                    {
                        if (drHojoMaster.ShoCount != 0 && headEntity.DrShoId != entity.DrShoId)
                        {
                            break;
                        }

                        if (crHojoMaster.HojoType == HojoType.Hojo)
                        {
                            lineKmkType = DetailLineKmkType.Hojo;
                        }
                        else if (crHojoMaster.HojoType == HojoType.Cyu)
                        {
                            lineKmkType = DetailLineKmkType.Cyu;
                        }

                        kmkTmpStyle = DetailInputStyle.Cr;
                    }
                    else if (headEntity.DrHojoId != entity.DrHojoId && headEntity.CrHojoId == entity.CrHojoId)
                    {
                        if (crHojoMaster.ShoCount != 0 && headEntity.CrShoId != entity.CrShoId)
                        {
                            break;
                        }

                        if (drHojoMaster.HojoType == HojoType.Hojo)
                        {
                            lineKmkType = DetailLineKmkType.Hojo;
                        }
                        else if (drHojoMaster.HojoType == HojoType.Cyu)
                        {
                            lineKmkType = DetailLineKmkType.Cyu;
                        }

                        kmkTmpStyle = DetailInputStyle.Dr;
                    }
                    else if (headEntity.DrHojoId == entity.DrHojoId && headEntity.CrHojoId == entity.CrHojoId)
                    {
                        // When both Hojos are unchanged, a change in both Sho ids stops the scan,
                        // and a change in exactly one gives Sho on that side. If neither Sho
                        // changed, nothing is assigned.
                        if (headEntity.DrShoId != entity.DrShoId && headEntity.CrShoId != entity.CrShoId)
                        {
                            break;
                        }
                        else if (headEntity.CrShoId == entity.CrShoId && headEntity.DrShoId != entity.DrShoId)
                        {
                            lineKmkType = DetailLineKmkType.Sho;
                            kmkTmpStyle = DetailInputStyle.Dr;
                        }
                        else if (headEntity.CrShoId != entity.CrShoId && headEntity.DrShoId == entity.DrShoId)
                        {
                            lineKmkType = DetailLineKmkType.Sho;
                            kmkTmpStyle = DetailInputStyle.Cr;
                        }
                    }
                }
               
            }

            // The ref outputs are written only here, after the scan, so every true return sets
            // both, even when they are still None and 0.
            kmkType = lineKmkType;
            kmkStyle = kmkTmpStyle;
            
            return true;
        }



        /// <summary>
        /// 明細Table初期化
        /// </summary>
        private void InitializeTable() 
        {
			// The table controller is created over this form's Table with the company settings
			// from Controller.XComp.Comp. It is initialised before the grid's own options below
			// are changed, and its reference is kept in m_TableController.
			m_TableController = new N310TableController( this.Table, Controller.XComp.Comp );
			m_TableController.InitializeTable();

			// 空行は自動的にNullで保持する
			this.Table.TableControl.LockedForNull = true;
            this.Table.TableControl.UpdateTable();
			
			//Tab Order　の制御
			SetRemCellsTabIndex();
		
			// Table テーブルのコントロールをアクセス不可にするのをオーバーライドメッソド
			this.Table.IsSelectControl = SelectTable;
        }
        
        /// <summary>
        /// 手書伝票 対応した科目の税区分を更新
        /// </summary>
        /// <param name="dataList"></param>
        private void UpdateTaxClassAndInTranCell(List<BEInputSlipData> dataList)
        {
            int rowIndex = 0;
            dataList.ForEach(delegate(BEInputSlipData data)
            {
                rowIndex = data.LineNumber - 1;

                // These five cells decide whether the grid row is visually blank. The Label cell
                // counts as empty when it is null or -1, and otherwise it must hold an integer
                // string for int.Parse.
                object remText = this.Table.TableControl.GetCellValue(rowIndex, "RemText");
                object drMoney = this.Table.TableControl.GetCellValue(rowIndex, "DrMoney");
                object crMoney = this.Table.TableControl.GetCellValue(rowIndex, "CrMoney");
                object labelValue = this.Table.TableControl.GetCellValue(rowIndex, "Label");
                object hojoText = this.Table.TableControl.GetCellValue(rowIndex, "HojoCyuShoText");

                if (remText == null || string.IsNullOrEmpty(remText.ToString()))
                {
                    if (drMoney == null || string.IsNullOrEmpty(drMoney.ToString()))
                    {
                        if (crMoney == null || string.IsNullOrEmpty(crMoney.ToString()))
                        {
                            if (labelValue == null || int.Parse(labelValue.ToString()) == -1)
                            {
                                if (hojoText == null || string.IsNullOrEmpty(hojoText.ToString()))
                                {
                                    // 選択中の行の場合
                                    if (rowIndex == this.Table.TableControl.SelectedArea.Y)
                                    {
                                        // A blank row still gets its tax classes recomputed when
                                        // four things hold: it is the top row of the selection,
                                        // the selection is one row high, both tax class ids are
                                        // non-zero and the controller allows edits.
                                        // AdjustTaxClassSingleLine indexes dataList by rowIndex,
                                        // so the list position must match LineNumber - 1.
                                        if (this.Table.TableControl.SelectedArea.Height == 1
                                           && data.DrTaxClassId != 0 && data.CrTaxClassId != 0
                                            && Controller.ModifiableEntity)
                                        {
                                            // 税区分を調整
                                            AdjustTaxClassSingleLine( LabeledDate.IntDate, dataList, rowIndex, Controller.JournalMasters);

                                            // After the adjustment, the codes shown are looked up
                                            // from data's DrTaxClassId and CrTaxClassId, and the
                                            // tax-handling icon is refreshed to match.
                                            this.Table.TableControl.SetCellValue(rowIndex, "DrTaxClassCode", 
                                                (Controller.JournalMasters.GetTaxClass(data.DrTaxClassId).Code));

                                            this.Table.TableControl.SetCellValue(rowIndex, "CrTaxClassCode", 
                                                (Controller.JournalMasters.GetTaxClass(data.CrTaxClassId).Code));
                                    
                                            // 税処理アイコンの更新
                                            this.UpdateInTranIcon(rowIndex);
                                    
                                            // Returning from the delegate only ends work on this
                                            // line; ForEach continues with the next one.
                                            return;
                                        }
                                    }

                                    // 税区分の表示内容をクリア
                                    this.Table.TableControl.SetCellValue(rowIndex, "DrTaxClassCode", (string.Empty));
                                    this.Table.TableControl.SetCellValue(rowIndex, "CrTaxClassCode", (string.Empty));

                                    // 仕訳処理の表示をクリア
                                    this.Table.TableControl.SetCellValue(rowIndex, "InTranName", (JournalCommonTools.GetInTranImageIndex(InTranType.None)));
                                    // Any other blank row has its tax class codes emptied and its
                                    // tax-handling cell set to the image index for
                                    // InTranType.None. The ids stored in data are not touched
                                    // here.
                                    return;
                                }
                            }
                        }
                    }
                }
                
                // A non-blank row shows codes only when both ids are non-zero. If either is 0, the
                // cells keep whatever they already held.
                if (data.DrTaxClassId != 0 && data.CrTaxClassId != 0)
                {
                    this.Table.TableControl.SetCellValue(rowIndex, "DrTaxClassCode", (Controller.JournalMasters.GetTaxClass(data.DrTaxClassId).Code));
                    this.Table.TableControl.SetCellValue(rowIndex, "CrTaxClassCode", (Controller.JournalMasters.GetTaxClass(data.CrTaxClassId).Code));

                    // 税処理アイコンの更新
                    this.UpdateInTranIcon(rowIndex);
                }

            }); // ForEach
        }
        
        /// <summary>
        /// 手書き伝票で仕訳明細を切り替えた場合は、税区分を適切に変更
        /// </summary>
        /// <param name="inputTargets"></param>
        /// <param name="rowIndex"></param>
        private void AdjustTaxClassSingleLine(IntDate date, List<BEInputSlipData> inputTargets, int rowIndex, IInputSlipRefMasterContainer masterContainer)
        {
            // The entity at rowIndex is changed in place. Its debit and credit classes are settled
            // independently by the same two-step rule.
            BEInputSlipData inputEntity = inputTargets[rowIndex];

            // 借方
            BETaxClass drTaxClass;
            
            // (1) rowIndex行以下から相手科目の補助を検索する
            int drRefHojoId = JournalCommonTools.FindReferenceHojoId<BEInputSlipData>(inputTargets, rowIndex, DrCrMode.Dr, masterContainer);
            
            // A result of 0 from FindReferenceHojoId means no reference Hojo was found. The
            // default class then comes from the line's own Sho, Hojo or Kmk masters.
            if (drRefHojoId == 0)
            {
                // (2) 無い場合はFromDrKmkId,DrHojo,DrSho補助から検索する
                int defaultDrTaxClassId = GetDefaultTaxClassId(DrCrMode.Dr, inputEntity.DrKmkId, inputEntity.DrHojoId, inputEntity.DrShoId);
                drTaxClass =  Controller.JournalMasters.GetTaxClass(defaultDrTaxClassId);
            }
            else
            {
                // 基準補助科目が在れば課税方法を切り替える
                drTaxClass = JournalCommonTools.SwitchTaxClassForInvoice(inputEntity.DrTaxClassId, date, drRefHojoId, masterContainer);
            }

            // A null result, from either GetTaxClass or SwitchTaxClassForInvoice, leaves
            // DrTaxClassId unchanged.
            if (drTaxClass != null)
            {
                inputEntity.DrTaxClassId = drTaxClass.Id;         
            }

            // 貸方
            BETaxClass crTaxClass;
            
            // (1) rowIndex行以下から相手科目の補助を検索する
            int crRefHojoId = JournalCommonTools.FindReferenceHojoId<BEInputSlipData>(inputTargets, rowIndex, DrCrMode.Cr, masterContainer);
            
            // The credit side repeats these steps with DrCrMode.Cr and the Cr ids, and does not
            // depend on the debit result.
            if (crRefHojoId == 0)
            {
                // (2) 無い場合はFromCrKmkId,CrHojo,CrSho補助から検索する
                int defaultCrTaxClassId = GetDefaultTaxClassId(DrCrMode.Cr, inputEntity.CrKmkId, inputEntity.CrHojoId, inputEntity.CrShoId);
                crTaxClass =  Controller.JournalMasters.GetTaxClass(defaultCrTaxClassId);
            }
            else
            {
                // 基準補助科目が在れば課税方法を切り替える
                crTaxClass = JournalCommonTools.SwitchTaxClassForInvoice(inputEntity.CrTaxClassId, date, crRefHojoId, masterContainer);
            }

            if (crTaxClass != null)
            {
                inputEntity.CrTaxClassId = crTaxClass.Id;         
            }
        }
        
        /// <summary>
        /// Returns the debit or credit default tax class id from the most specific master found:
        /// the Sho when GetHojo(shoId) finds one, else the Hojo, else the Kmk, else 0. For example,
        /// when no Sho is found but hojoId finds a Hojo, that Hojo's DrTaxClassId or CrTaxClassId
        /// is returned and the Kmk is never read.
        /// </summary>
        private int GetDefaultTaxClassId(DrCrMode targetDrCr, int kmkId, int hojoId, int shoId)
        {
            BEHojo shoEntity = Controller.JournalMasters.GetHojo(shoId);
            if (shoEntity != null)
            {
                return (targetDrCr == DrCrMode.Dr) ? shoEntity.DrTaxClassId : shoEntity.CrTaxClassId;
            }

            BEHojo hojoEntity = Controller.JournalMasters.GetHojo(hojoId);
            if (hojoEntity != null)
            {
                return (targetDrCr == DrCrMode.Dr) ? hojoEntity.DrTaxClassId : hojoEntity.CrTaxClassId;
            }

            // This uses the one-argument GetKmk, unlike the other Kmk lookups in this file, which
            // pass false.
            BEKmk kmkmaster = Controller.JournalMasters.GetKmk(kmkId);
            if (kmkmaster != null)
            {
                return (targetDrCr == DrCrMode.Dr) ? kmkmaster.DrTaxClassId : kmkmaster.CrTaxClassId;
            }

            // 0 signals that no master was found. AdjustTaxClassSingleLine passes it to
            // GetTaxClass and applies the result only when it is not null.
            return 0;
        }
    }
}
