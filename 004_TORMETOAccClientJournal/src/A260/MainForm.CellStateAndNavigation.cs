// **********************************************
// 入出金伝票
// プログラムＩＤ	：	A260
// *********************************************

using System.Windows.Forms;

using TORMETO.BaseFramework;
using TORMETO.ApplicationIntegration;
using TORMETO.ClientProxy;
using TORMETO.ClientProxy.MessageUtility;
using TORMETO.Controls;
using TORMETO.UITools;
using TORMETO.ReportOutput.Plugin;
using TORMETO.BusinessEntity;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.UIParts;
using TORMETO.Acc.ClientProxy;
using TORMETO.Acc.ClTools;


namespace TORMETO.Acc.Client.Journal.A260
{
	/// <summary>
	/// メインフォーム
	/// </summary>
	public partial class MainForm : TORMETO.Acc.ClTools.JournalCommonClientBase
    
	{


        /// <summary>
        /// 自動表示前の判定メソッド
        /// </summary>
        /// <returns></returns>
        private bool IsEnableAutoRef()
        {
            //20081006add
            if (Controller == null || m_BEInputSlip == null || TableInput.InputRow < 0)
            {
                // Without a controller, a slip, or a current input row there is no row to test, so
                // auto display is refused.
                return false;
            }
            // Auto display is allowed only while the input table holds focus, the current row has
            // no amount, Kmk, Hojo, Sho, Bu or tax class set on either side, and the controller
            // has at least one stored entry to show.
            if (TableInput.ContainsFocus
                && ((m_BEInputSlip.DataList[TableInput.InputRow].DrMoney == 0
                && m_BEInputSlip.DataList[TableInput.InputRow].CrMoney == 0
                && m_BEInputSlip.DataList[TableInput.InputRow].DrKmkId == 0
                && m_BEInputSlip.DataList[TableInput.InputRow].CrKmkId == 0
                && m_BEInputSlip.DataList[TableInput.InputRow].DrHojoId == 0
                && m_BEInputSlip.DataList[TableInput.InputRow].CrHojoId == 0
                && m_BEInputSlip.DataList[TableInput.InputRow].DrShoId == 0
                && m_BEInputSlip.DataList[TableInput.InputRow].CrShoId == 0
                && m_BEInputSlip.DataList[TableInput.InputRow].DrBuId  == 0
                && m_BEInputSlip.DataList[TableInput.InputRow].CrBuId == 0
                && m_BEInputSlip.DataList[TableInput.InputRow].DrTaxClassId == 0
                && m_BEInputSlip.DataList[TableInput.InputRow].CrTaxClassId == 0) && Controller.AutoList.Count > 0))
            {
                // A single nonzero field refuses auto display; for example, a row with only
                // DrMoney 1000 returns false even when AutoList has entries. Only a negative
                // InputRow is rejected above, so the index must already be within DataList.
                return true;
            }
            // Also reached when the focus is outside the input table, even if the row is empty.
            return false;
        }

        #region オンライン時値取得
        /// <summary>オンライン時に入力したコードと同じ意味を持つ、参照前の入力値を取得するメソッド
        /// <para>行削除を行った場合に、Viewの削除行の後に入力値がない時は、
        ///       一つ上の行の値が入ってしまう問題を回避する </para></summary>
        /// <param name="cellName"></param>
        /// <param name="newCellValue"></param>
        /// <returns></returns>
        /// <remarks> 20080414 add</remarks>
        private object GetOnLineValue(string cellName, object newCellValue)
        {
            // A non-empty value typed by the user is returned unchanged; only a null or empty
            // value falls through to the recovery from the cached slip.
            object retObj = newCellValue;
            // The test uses the value's text, so a value whose text is only a space counts as
            // typed input and is returned as it is.
            if (newCellValue != null && !string.IsNullOrEmpty(newCellValue.ToString()))
            {
                return retObj;
            }
            // 行削除を行い、行数が0の場合はコードが無い時
            if (this.TableView.DataRowCount == 0)
            {
                // With no rows in the view there is no cached slip to copy a value from.
                return newCellValue;
            }
            //キャッシュされている伝票から、値を取得する
            CashInputSlip cashSlip = this.CashInputSlipList[(int)this.TableView.Rows[this.TableView.DataRowCount - 1].Tag];
            // Each branch maps one cell name to the matching master lookup; a cell name not listed
            // here, or a lookup that finds nothing, leaves the original empty value in place.
            if (cellName == "MgrCode")
            {
                // Every branch reads the slip behind the last data row of the view, found by the
                // number in that row's Tag, not the slip of the row being edited. Here the Mgr id
                // becomes its code.
                TORMETO.Acc.BusinessEntity.BEMgr bem = Controller.JournalMasters.GetMgr(cashSlip.InputSlip.Header.MgrId, false);
                if (bem != null)
                {
                    retObj = bem.Code;
                }
            }
            else if (cellName == "DrKmkCode")
            {
                // Kmk, Hojo, Sho, Bu and remark values are read from the first detail of that slip
                // only.
                TORMETO.Acc.BusinessEntity.BEKmk bek = Controller.JournalMasters.GetKmk(cashSlip.InputSlip.DataList[0].DrKmkId, false);
                if (bek != null)
                {
                    retObj = bek.Code;
                }
            }
            else if (cellName == "CrKmkCode")
            {
                TORMETO.Acc.BusinessEntity.BEKmk bek = Controller.JournalMasters.GetKmk(cashSlip.InputSlip.DataList[0].CrKmkId, false);
                if (bek != null)
                {
                    retObj = bek.Code;
                }
            }
            else if (cellName == "DrHojoCode" || cellName == "DrCyuCode")
            {
                // Hojo and Cyu cells use the same Hojo id and the same lookup, so both receive the
                // same code.
                TORMETO.Acc.BusinessEntity.BEHojoSimple behj = Controller.JournalMasters.GetHojo(cashSlip.InputSlip.DataList[0].DrHojoId);
                if (behj != null)
                {
                    retObj = behj.Code;
                }
            }
            else if (cellName == "CrHojoCode" || cellName == "CrCyuCode")
            {
                TORMETO.Acc.BusinessEntity.BEHojoSimple behj = Controller.JournalMasters.GetHojo(cashSlip.InputSlip.DataList[0].CrHojoId);
                if (behj != null)
                {
                    retObj = behj.Code;
                }
            }
            else if (cellName == "DrShoCode")
            {
                // The Sho id also goes through GetHojo, so Sho codes come from the same lookup as
                // Hojo codes.
                TORMETO.Acc.BusinessEntity.BEHojoSimple behj = Controller.JournalMasters.GetHojo(cashSlip.InputSlip.DataList[0].DrShoId);
                if (behj != null)
                {
                    retObj = behj.Code;
                }
            }
            else if (cellName == "CrShoCode")
            {
                TORMETO.Acc.BusinessEntity.BEHojoSimple behj = Controller.JournalMasters.GetHojo(cashSlip.InputSlip.DataList[0].CrShoId);
                if (behj != null)
                {
                    retObj = behj.Code;
                }
            }
            else if (cellName == "DrBuCode")
            {
                // The Bu id is turned into its code the same way as the Kmk ids above.
                TORMETO.Acc.BusinessEntity.BEBu beb = Controller.JournalMasters.GetBu(cashSlip.InputSlip.DataList[0].DrBuId, false);
                if(beb != null)
                {
                    retObj = beb.Code;
                }
            }
            else if (cellName == "CrBuCode")
            {
                TORMETO.Acc.BusinessEntity.BEBu beb = Controller.JournalMasters.GetBu(cashSlip.InputSlip.DataList[0].CrBuId, false);
                if (beb != null)
                {
                    retObj = beb.Code;
                }
            }
            else if (cellName == "RemText")
            {
                // An empty summary on the cached slip keeps the incoming value instead of
                // replacing it with an empty string.
                string remText = cashSlip.InputSlip.DataList[0].Summary;
                if (!string.IsNullOrEmpty(remText))
                {
                    retObj = remText;
                }
            }
            // The result is the incoming value unless one of the branches found a code or remark
            // to replace it.
            return retObj;

        }
        #endregion



        #region コントロールの入力制御を行うメソッド
        /// <summary>指定行のセルの使用状態を更新する（入力データを基に更新を行う）</summary>
        /// <param name="row">行番号</param>
        private void ControlCellsEnabled(int row)
        {
            //------------------------
            // 行の初期化
            //------------------------
            TableInput.BodyColumns.GetCell("DrKmkCode").Enabled = true;
            // The always-available cells are enabled first; the blocks below then switch
            // individual cells off, so they must run after this reset.
            TableInput.BodyColumns.GetCell("RemCode").Enabled = true;
            TableInput.BodyColumns.GetCell("RemText").Enabled = true;
            TableInput.BodyColumns.GetCell("CrKmkCode").Enabled = true;
            TableInput.BodyColumns.GetCell("Number1").Enabled = true;
            TableInput.BodyColumns.GetCell("Number2").Enabled = true;
            // MgrCode and Date stay enabled for every row; none of the blocks below turns them
            // off.
            TableInput.BodyColumns.GetCell("MgrCode").Enabled = true;
            TableInput.BodyColumns.GetCell("Date").Enabled = true;
            // This enabling is provisional: the numbering-mode block below sets the final state of
            // JournalNum.
            TableInput.BodyColumns.GetCell("JournalNum").Enabled = true;
            TableInput.BodyColumns.GetCell("Money").Enabled = true;

            // A zero Kmk id means no debit Kmk is chosen yet, so every cell that depends on it is
            // disabled.
            if (m_BEInputSlip.DataList[row].DrKmkId != 0)
            {
                // The Kmk master entry decides which of the debit cells the Kmk accepts.
                BEKmk drKmk = Controller.JournalMasters.GetKmk(m_BEInputSlip.DataList[row].DrKmkId, true);
                // If the lookup finds no Kmk, the dependent cells keep whatever state they had
                // from the previous row.
                if (drKmk != null)
                {
                    // Sho is not set here; the Hojo block at the end decides it from the chosen
                    // Hojo.
                    TableInput.BodyColumns.GetCell("DrHojoCode").Enabled = JournalCommonTools.GetHojoEnabled(drKmk);
                    TableInput.BodyColumns.GetCell("DrCyuCode").Enabled = JournalCommonTools.GetCyuEnabled(drKmk);
                    TableInput.BodyColumns.GetCell("DrTaxClassCode").Enabled = JournalCommonTools.GetTaxClassEnabled(drKmk);
                    // Bu cells are touched only when Bu management is on; with it off their state
                    // is left as it was.
                    if (Controller.XComp.Comp.BuManageMode != BuManageMode.NotManage)
                    {
                        TableInput.BodyColumns.GetCell("DrBuCode").Enabled = JournalCommonTools.GetBuEnabled(drKmk, Controller.XComp.Comp);
                    }
                }
            }
            else
            {
                // These cells are turned off even if a previous row had enabled them.
                TableInput.BodyColumns.GetCell("DrHojoCode").Enabled = false;
                TableInput.BodyColumns.GetCell("DrCyuCode").Enabled = false;
                // Sho is disabled here as well, and the Hojo check further down sets it again from
                // the chosen Hojo.
                TableInput.BodyColumns.GetCell("DrShoCode").Enabled = false;
                TableInput.BodyColumns.GetCell("DrTaxClassCode").Enabled = false;

                if (Controller.XComp.Comp.BuManageMode != BuManageMode.NotManage)
                {
                    TableInput.BodyColumns.GetCell("DrBuCode").Enabled = false;
                }
                
            }
            // The credit side applies the same rules to its own cells.
            if (m_BEInputSlip.DataList[row].CrKmkId != 0)
            {
                BEKmk crKmk = Controller.JournalMasters.GetKmk(m_BEInputSlip.DataList[row].CrKmkId, true);
                if (crKmk != null)
                {
                    // Sho is again left to the Hojo block at the end.
                    TableInput.BodyColumns.GetCell("CrHojoCode").Enabled = JournalCommonTools.GetHojoEnabled(crKmk);
                    TableInput.BodyColumns.GetCell("CrCyuCode").Enabled = JournalCommonTools.GetCyuEnabled(crKmk);
                    TableInput.BodyColumns.GetCell("CrTaxClassCode").Enabled = JournalCommonTools.GetTaxClassEnabled(crKmk);
                    if (Controller.XComp.Comp.BuManageMode != BuManageMode.NotManage)
                    {
                        TableInput.BodyColumns.GetCell("CrBuCode").Enabled = JournalCommonTools.GetBuEnabled(crKmk, Controller.XComp.Comp);
                    }
                }
            }
            else
            {
                // As on the debit side, every dependent credit cell is turned off when no credit
                // Kmk is chosen.
                TableInput.BodyColumns.GetCell("CrHojoCode").Enabled = false;
                TableInput.BodyColumns.GetCell("CrCyuCode").Enabled = false;
                TableInput.BodyColumns.GetCell("CrShoCode").Enabled = false;
                TableInput.BodyColumns.GetCell("CrTaxClassCode").Enabled = false;

                if (Controller.XComp.Comp.BuManageMode != BuManageMode.NotManage)
                {
                    TableInput.BodyColumns.GetCell("CrBuCode").Enabled = false;
                }
            }

            //------------------------
            // 伝票番号
            //------------------------
            if (Controller.XComp.Comp.JournalNumberMode == JournalNumberMode.Manually)
            {
                // JournalNum is enabled only under manual numbering; in every other mode it is
                // disabled, overriding the reset above.
                TableInput.BodyColumns.GetCell("JournalNum").Enabled = true;
            }
            else
            {
                TableInput.BodyColumns.GetCell("JournalNum").Enabled = false;
            }

            //------------------------
            // 部門
            //------------------------
            if (Controller.XComp.Comp.BuManageMode != BuManageMode.NotManage && Controller.MgrId == 0)
            {
                // This comes after the Kmk blocks and overrides them: with Bu management on but no
                // Mgr chosen, neither Bu cell can be used.
                TableInput.BodyColumns.GetCell("DrBuCode").Enabled = false;
                TableInput.BodyColumns.GetCell("CrBuCode").Enabled = false;
            }

            //------------------------
            // 補助・小口（補助が選択されていない場合、小口は無効）
            //------------------------
            if (m_BEInputSlip.DataList[row].DrHojoId > 0)
            {
                // Sho is enabled only when the Hojo is found and allows Sho; this replaces the
                // false set in the Kmk-zero block.
                BEHojo bhj = Controller.JournalMasters.GetHojo(m_BEInputSlip.DataList[row].DrHojoId);
                TableInput.BodyColumns.GetCell("DrShoCode").Enabled = bhj != null && JournalCommonTools.GetShoEnabled(bhj);
            }
            else
            {
                // Without a debit Hojo, debit Sho is always disabled.
                TableInput.BodyColumns.GetCell("DrShoCode").Enabled = false;
            }

            // The credit Sho follows the same rule from the credit Hojo.
            if (m_BEInputSlip.DataList[row].CrHojoId > 0)
            {
                BEHojo bhj = Controller.JournalMasters.GetHojo(m_BEInputSlip.DataList[row].CrHojoId);
                TableInput.BodyColumns.GetCell("CrShoCode").Enabled = bhj != null && JournalCommonTools.GetShoEnabled(bhj);
            }
            else
            {
                // Without a credit Hojo, credit Sho is always disabled.
                TableInput.BodyColumns.GetCell("CrShoCode").Enabled = false;
            }



        }
        #endregion

        #region 自動コード参照結果に応じたポジション移動メソッド
        /// <summary>次のフォーカスセル名称を取得する</summary>
        /// <param name="row">編集中の行番号</param>
        /// <param name="focusedCellName">フォーカスセル名称</param>
        /// <param name="direction">方向(true:レコード開始方向へ、false:レコード終了方向へ)</param>
        /// <returns>次のフォーカス行</returns>
        private string GetNextFocusCellName(int row, string focusedCellName, bool direction)
        {

            // An empty result means no specific next cell is chosen, leaving the move to the
            // caller's default.
            string nextFocus = string.Empty;

            //借方科目・貸方科目情報を取得
            BEKmk drKmk = Controller.JournalMasters.GetKmk(m_BEInputSlip.DataList[row].DrKmkId, true);
            // Both Kmk are looked up even when their ids are zero, because the flags below are
            // computed before any branch is chosen.
            BEKmk crKmk = Controller.JournalMasters.GetKmk(m_BEInputSlip.DataList[row].CrKmkId, true);
          
            //各科目の消費税区分入力可か？
            bool isShouhizeiMustDr = JournalCommonTools.GetTaxClassEnabled(drKmk);
            // These tax class flags feed every forward and backward rule below.
            bool isShouhizeiMustCr = JournalCommonTools.GetTaxClassEnabled(crKmk);

            //部門の有無をチェックするメッセージを表示するか？
            bool isBuMustDr = (JournalCommonTools.GetBuEnabled(drKmk, Controller.XComp.Comp) && Controller.MgrId != 0);
            // Requiring a Mgr keeps this in line with ControlCellsEnabled, which disables both Bu
            // cells when MgrId is 0.
            bool isBuMustCr = (JournalCommonTools.GetBuEnabled(crKmk, Controller.XComp.Comp) && Controller.MgrId != 0);


            // In the code, true gives the following cell in input order (for example MgrCode to
            // Date, DrKmkCode to CrKmkCode) and false gives an earlier cell.
            if (direction) //レコード開始方向へ
            {
                if (focusedCellName == "MgrCode")
                {
                    // Date always follows MgrCode, whatever the IsFixItemSet state.
                    nextFocus = "Date";
                }
                else if (focusedCellName == "Date")
                {
                    //固定項目が設定されている場合は未設定の固定項目をさがす
                    if (IsFixItemSet())
                    {
                        // Without IsFixItemSet the result stays empty and the caller's usual move
                        // applies.
                        nextFocus = GetNotSetFixItemCellName(focusedCellName);
                    }
                }
                else if (focusedCellName == "JournalNum")
                {
                    //固定項目が設定されている場合は未設定の固定項目をさがす
                    if (IsFixItemSet())
                    {
                        // JournalNum follows the same rule as Date.
                        nextFocus = GetNotSetFixItemCellName(focusedCellName);
                    }
                }
                else if (focusedCellName == "DrKmkCode")
                {
                    //固定項目が設定されている場合は未設定の固定項目をさがす
                    if (IsFixItemSet())
                    {
                        // The IsFixItemSet search wins and returns before the Kmk is even checked.
                        return GetNotSetFixItemCellName(focusedCellName);
                    }
                    // With no debit Kmk found there is nothing to route by, so the empty result is
                    // returned.
                    if(drKmk == null)
                    {
                        // Every later test reads the Kmk's counts, so a missing Kmk stops here.
                        return nextFocus;
                    }


                    // With at most one Hojo and one Cyu the Hojo and Cyu cells are skipped; a
                    // single Cyu can still lead to Sho when its Hojo has more than one Sho.
                    if (drKmk.HojoCount <= 1 && drKmk.CyuCount <= 1)
                    {
                        //借方の補助科目が小口選択不可の場合、小口を入力不可
                        if (drKmk.CyuCount == 1)
                        {
                            // Reached with exactly one Cyu; the Hojo currently set on the debit
                            // side decides whether a Sho choice is needed.
                            BEHojo bhj = Controller.JournalMasters.GetHojo(GetHojoId(DrCrMode.Dr));
                            // Sho is offered only when the Hojo has more than one Sho; with one or
                            // none, the order goes on to tax class.
                            if (bhj != null && bhj.ShoCount > 1)
                            {
                                return "DrShoCode";
                            }
                        }
                        // Forward order after the debit side is tax class, then Bu, then the
                        // credit Kmk; the tax class step is skipped when the setting says so.
                        if (isShouhizeiMustDr && !Controller.RefAndInputSetting.IsSkipTaxClass)
                        {
                            // For example, a Kmk with no Hojo and no Cyu that allows tax class,
                            // with IsSkipTaxClass off, goes here; with IsSkipTaxClass on and debit
                            // Bu required, it goes to DrBuCode.
                            nextFocus = "DrTaxClassCode";
                        }
                        else if (isBuMustDr)
                        {
                            nextFocus = "DrBuCode";
                        }
                        else
                        {
                            // No further debit cell needs input, so the move goes to the credit
                            // side.
                            nextFocus = "CrKmkCode";
                        }
                    }
                    else if (drKmk.CyuCount > 1)
                    {
                        // When there are several Cyu, Cyu is chosen even if there are also several
                        // Hojo.
                        nextFocus = "DrCyuCode";
                    }
                    else
                    {
                        // Reached when HojoCount is above one and CyuCount is at most one.
                        nextFocus = "DrHojoCode";
                    }

                }
                else if (focusedCellName == "CrKmkCode")
                {
                    //固定項目が設定されている場合は未設定の固定項目をさがす
                    if (IsFixItemSet())
                    {
                        // The credit side also lets the IsFixItemSet search win first.
                        return GetNotSetFixItemCellName(focusedCellName);
                    }
                    if(crKmk == null)
                    {
                        return nextFocus;
                    }

                    // The credit side follows the same order as the debit side, but its last step
                    // goes to Money instead of the credit Kmk.
                    if (crKmk.HojoCount <= 1 && crKmk.CyuCount <= 1)
                    {
                        //貸方の補助科目が小口選択不可の場合、小口を入力不可
                        if (crKmk.CyuCount == 1)
                        {
                            // As on the debit side, a Cyu Hojo with more than one Sho sends the
                            // move to Sho.
                            BEHojo bhj = Controller.JournalMasters.GetHojo(GetHojoId(DrCrMode.Cr));
                            if (bhj != null && bhj.ShoCount > 1)
                            {
                                return "CrShoCode";
                            }
                        }

                        if (isShouhizeiMustCr && !Controller.RefAndInputSetting.IsSkipTaxClass)
                        {
                            nextFocus = "CrTaxClassCode";
                        }
                        else if (isBuMustCr)
                        {
                            nextFocus = "CrBuCode";
                        }
                        else
                        {
                            // Money is the last cell of the credit side, after which the row is
                            // finished.
                            nextFocus = "Money";
                        }
                    }
                    else if (crKmk.CyuCount > 1)
                    {
                        nextFocus = "CrCyuCode";
                    }
                    else
                    {
                        nextFocus = "CrHojoCode";
                    }
                }
                else if (focusedCellName == "DrHojoCode" ||
                         focusedCellName == "DrCyuCode")
                {

                    //固定項目が設定されている場合は未設定の固定項目をさがす
                    if (IsFixItemSet())
                    {
                        return GetNotSetFixItemCellName(focusedCellName);
                    }

                    //借方補助科目で小口選択可の場合は、小口コードを借方のフォーカスセルにする
                    BEHojo bhj = Controller.JournalMasters.GetHojo(GetHojoId(DrCrMode.Dr));
                    // When no Hojo is set for the side being left, Sho is skipped and the order
                    // carries on at tax class.
                    if (bhj != null && bhj.HojoType == HojoType.Cyu && bhj.ShoCount > 1)
                    {
                        // Unlike the Kmk branch, this also requires the Hojo to be of type Cyu
                        // before moving to Sho.
                        return "DrShoCode";
                    }
                    if (isShouhizeiMustDr && !Controller.RefAndInputSetting.IsSkipTaxClass)
                    {
                        nextFocus = "DrTaxClassCode";
                    }
                    else if (isBuMustDr)
                    {
                        nextFocus = "DrBuCode";
                    }
                    else
                    {
                        nextFocus = "CrKmkCode";
                    }


                }
                else if (focusedCellName == "CrHojoCode" ||
                         focusedCellName == "CrCyuCode")
                {

                    //固定項目が設定されている場合は未設定の固定項目をさがす
                    if (IsFixItemSet())
                    {
                        return GetNotSetFixItemCellName(focusedCellName);
                    }

                    //貸方補助科目で小口選択可の場合は、小口コードを借方のフォーカスセルにする
                    BEHojo bhj = Controller.JournalMasters.GetHojo(GetHojoId(DrCrMode.Cr));
                    // The credit Hojo or Cyu cell uses the same type and count test.
                    if (bhj != null && bhj.HojoType == HojoType.Cyu && bhj.ShoCount > 1)
                    {
                        return "CrShoCode";
                    }
                    if (isShouhizeiMustCr && !Controller.RefAndInputSetting.IsSkipTaxClass)
                    {
                        nextFocus = "CrTaxClassCode";
                    }
                    else if (isBuMustCr)
                    {
                        nextFocus = "CrBuCode";
                    }
                    else
                    {
                        nextFocus = "Money";
                    }

                }
                else if (focusedCellName == "DrShoCode")
                {
                    //固定項目が設定されている場合は未設定の固定項目をさがす
                    if (IsFixItemSet())
                    {
                        return GetNotSetFixItemCellName(focusedCellName);
                    }

                    
                    // After Sho the order carries on at tax class, then Bu, then the next side.
                    if (isShouhizeiMustDr && !Controller.RefAndInputSetting.IsSkipTaxClass)
                    {
                        // Sho leads to the same tax class, Bu, next-side order as the Kmk branch.
                        nextFocus = "DrTaxClassCode";
                    }
                    else if (isBuMustDr)
                    {
                        nextFocus = "DrBuCode";
                    }
                    else
                    {
                        nextFocus = "CrKmkCode";
                    }


                }
                else if (focusedCellName == "CrShoCode")
                {
                    //固定項目が設定されている場合は未設定の固定項目をさがす
                    if (IsFixItemSet())
                    {
                        return GetNotSetFixItemCellName(focusedCellName);
                    }

                    // After credit Sho, the order ends at Money when neither tax class nor Bu is
                    // needed.
                    if (isShouhizeiMustCr && !Controller.RefAndInputSetting.IsSkipTaxClass)
                    {
                        nextFocus = "CrTaxClassCode";
                    }
                    else if (isBuMustCr)
                    {
                        nextFocus = "CrBuCode";
                    }
                    else
                    {
                        nextFocus = "Money";
                    }
                }
                else if (focusedCellName == "DrTaxClassCode")
                {
                    //固定項目が設定されている場合は未設定の固定項目をさがす
                    if (IsFixItemSet())
                    {
                        // Here the IsFixItemSet result is assigned, not returned, which has the
                        // same effect because nothing else is assigned afterwards.
                        nextFocus = GetNotSetFixItemCellName(focusedCellName);
                    }
                    else if (isBuMustDr)
                    {
                        // After tax class only Bu can still be needed on the debit side.
                        nextFocus = "DrBuCode";
                    }
                    else
                    {
                        nextFocus = "CrKmkCode";
                    }
                }
                else if (focusedCellName == "CrTaxClassCode")
                {
                    //固定項目が設定されている場合は未設定の固定項目をさがす
                    if (IsFixItemSet())
                    {
                        nextFocus = GetNotSetFixItemCellName(focusedCellName);
                    }
                    else if (isBuMustCr)
                    {
                        nextFocus = "CrBuCode";
                    }
                    else
                    {
                        // With no credit Bu required, the move goes straight to Money.
                        nextFocus = "Money";
                    }
                }
                else if (focusedCellName == "DrBuCode")
                {
                    //固定項目が設定されている場合は未設定の固定項目をさがす
                    if (IsFixItemSet())
                    {
                        // With no IsFixItemSet search the result stays empty, so the caller's
                        // usual move applies after a Bu cell.
                        nextFocus = GetNotSetFixItemCellName(focusedCellName);
                    }
                }
                else if (focusedCellName == "CrBuCode")
                {
                    //固定項目が設定されている場合は未設定の固定項目をさがす
                    if (IsFixItemSet())
                    {
                        nextFocus = GetNotSetFixItemCellName(focusedCellName);
                    }
                }

                else if (focusedCellName == "Money")
                {
                    //摘要入力オプションが[摘要コードで入力する]の場合は、
                    //摘要コード入力セルへ戻る
                    if (!Controller.RefAndInputSetting.IsInputRemByCode)
                    {
                        // When remarks are entered as text, Money leads to RemText; with remark
                        // codes the result stays empty.
                        nextFocus = "RemText";
                    }
                }


            }
            else //レコード終了方向へ
            {
                // Moving back from MgrCode keeps the focus on MgrCode, as it is the first cell.
                if (focusedCellName == "MgrCode")
                {
                    //固定項目設定×、または、小口移動設定の場合は次のセルにしない
                    nextFocus = "MgrCode";
                }
                // This is a separate if, not an else-if, so for Date it runs after the MgrCode
                // check; both move backward to MgrCode.
                if (focusedCellName == "Date" )
                {
                    //固定項目設定×、または、小口移動設定の場合は次のセルにしない
                    nextFocus = "MgrCode";
                }
                    //借方科目から起動した場合、借方科目入力画面へ戻る
                else if (focusedCellName == "CrKmkCode" )
                {
                    // Moving back from the credit Kmk goes to the last debit cell only when debit
                    // Bu is not required and the tax class is skipped in both directions;
                    // otherwise the default move is left.
                    if (!isBuMustDr )
                    {
                        //固定項目設定×、支消優先オプションが無効、
                        //借方の消費税区分可の場合は次のセルにしない
                        if (isShouhizeiMustDr && Controller.RefAndInputSetting.IsSkipTaxClass
                            && !Controller.RefAndInputSetting.OnlyForwardSkipTaxClass)
                        {
                            // Backward order on the debit side is Sho or Cyu, then Hojo, then Kmk;
                            // Sho is chosen when the Hojo has any Sho.
                            if (drKmk != null && drKmk.CyuCount > 0)
                            {
                                // Moving back only needs the Hojo to have at least one Sho, while
                                // moving forward needs more than one.
                                BEHojo bhj = Controller.JournalMasters.GetHojo(GetHojoId(DrCrMode.Dr));
                                if (bhj != null && bhj.ShoCount > 0)
                                {
                                    nextFocus = "DrShoCode";
                                }
                                else
                                {
                                    nextFocus = "DrCyuCode";
                                }
                            }
                            else if (drKmk != null && drKmk.HojoCount > 0)
                            {
                                // Reached when the Kmk has no Cyu but has Hojo.
                                nextFocus = "DrHojoCode";
                            }
                            else
                            {
                                // With neither Hojo nor Cyu, the move goes straight back to the
                                // debit Kmk.
                                nextFocus = "DrKmkCode";
                            }
                        }
                        
                        
                    }
                }
                else if (focusedCellName == "DrHojoCode" || focusedCellName == "DrCyuCode")
                {
                    //固定項目設定×、支消優先オプションが無効、
                    //借方の消費税区分可の場合は次のセルにしない
                    nextFocus = "DrKmkCode";
                }
                else if (focusedCellName == "CrHojoCode" || focusedCellName == "CrCyuCode")
                {
                    //固定項目設定×、支消優先オプションが無効、
                    //借方の消費税区分可の場合は次のセルにしない
                    nextFocus = "CrKmkCode";
                }

                else if (focusedCellName == "DrTaxClassCode")
                {
                    // From tax class backward, Hojo is checked before Cyu, the reverse of the
                    // order used when leaving the credit Kmk.
                    if (drKmk != null && drKmk.HojoCount > 0)
                    {
                        // With both Hojo and Cyu, Hojo is chosen here, while leaving the credit
                        // Kmk backward prefers Cyu.
                        nextFocus = "DrHojoCode";
                    }
                    else if (drKmk != null && drKmk.CyuCount > 0)
                    {
                        BEHojo bhj = Controller.JournalMasters.GetHojo(GetHojoId(DrCrMode.Dr));
                        if (bhj != null && bhj.ShoCount > 0)
                        {
                            nextFocus = "DrShoCode";
                        }
                        else
                        {
                            nextFocus = "DrCyuCode";
                        }
                    }
                    else
                    {
                        // A Kmk without Hojo or Cyu, or no Kmk at all, sends the move back to the
                        // debit Kmk.
                        nextFocus = "DrKmkCode";
                    }
                }
                else if (focusedCellName == "CrTaxClassCode")
                {
                    // The credit tax class cell mirrors the debit one.
                    if (crKmk != null && crKmk.HojoCount > 0)
                    {
                        nextFocus = "CrHojoCode";
                    }
                    else if (crKmk != null && crKmk.CyuCount > 0)
                    {
                        BEHojo bhj = Controller.JournalMasters.GetHojo(GetHojoId(DrCrMode.Cr));
                        if (bhj != null && bhj.ShoCount > 0)
                        {
                            nextFocus = "CrShoCode";
                        }
                        else
                        {
                            nextFocus = "CrCyuCode";
                        }
                    }
                    else
                    {
                        nextFocus = "CrKmkCode";
                    }
                }
                else if (focusedCellName == "DrBuCode")
                {
                    //支消優先オプションが無効
                    if (isShouhizeiMustDr
                        && (!Controller.RefAndInputSetting.IsSkipTaxClass || Controller.RefAndInputSetting.OnlyForwardSkipTaxClass))
                    {
                        // Tax class comes first when the Kmk allows it and it is not skipped, or
                        // is skipped only in the forward direction.
                        nextFocus = "DrTaxClassCode";
                    }
                    else if (drKmk != null && drKmk.HojoCount > 0)
                    {
                        nextFocus = "DrHojoCode";
                    }
                    else if (drKmk != null && drKmk.CyuCount > 0)
                    {
                        BEHojo bhj = Controller.JournalMasters.GetHojo(GetHojoId(DrCrMode.Dr));
                        if (bhj != null && bhj.ShoCount > 0)
                        {
                            nextFocus = "DrShoCode";
                        }
                        else
                        {
                            nextFocus = "DrCyuCode";
                        }
                    }
                    else
                    {
                        // Falling through every test, including a missing Kmk, leads back to
                        // DrKmkCode.
                        nextFocus = "DrKmkCode";
                    }
                }
                else if (focusedCellName == "CrBuCode")
                {
                    //支消優先オプションが無効
                    if (isShouhizeiMustCr
                        && (!Controller.RefAndInputSetting.IsSkipTaxClass || Controller.RefAndInputSetting.OnlyForwardSkipTaxClass))
                    {
                        // The credit Bu cell applies the same tests to the credit Kmk.
                        nextFocus = "CrTaxClassCode";
                    }
                    else if (crKmk != null && crKmk.HojoCount > 0)
                    {
                        nextFocus = "CrHojoCode";
                    }
                    else if (crKmk != null && crKmk.CyuCount > 0)
                    {
                        BEHojo bhj = Controller.JournalMasters.GetHojo(GetHojoId(DrCrMode.Cr));
                        if (bhj != null && bhj.ShoCount > 0)
                        {
                            nextFocus = "CrShoCode";
                        }
                        else
                        {
                            nextFocus = "CrCyuCode";
                        }
                    }
                    else
                    {
                        // A missing credit Kmk also ends at CrKmkCode.
                        nextFocus = "CrKmkCode";
                    }
                }

                else if (focusedCellName == "RemText")
                {
                    //摘要入力オプションが[摘要コードで入力する]の場合は、
                    //摘要コード入力セルは終了方向へいかない
                    if (!Controller.RefAndInputSetting.IsInputRemByCode)
                    {
                        // When remarks are entered as text, moving back from RemText lands on
                        // Money; with remark codes the result stays empty.
                        nextFocus = "Money";
                    }
                }
                else if (focusedCellName == "Money")
                {
                    // Moving back from Money mirrors leaving the credit Kmk: the credit side is
                    // searched only when credit Bu is not required and the tax class is skipped
                    // both ways.
                    if (!isBuMustCr)
                    {
                        //支消優先オプションが無効、借方の消費税区分可の場合は次のセルにしない
                        if (isShouhizeiMustCr && Controller.RefAndInputSetting.IsSkipTaxClass
                            && !Controller.RefAndInputSetting.OnlyForwardSkipTaxClass)
                        {
                            // Like the debit tax class rule, Hojo is checked before Cyu here.
                            if (crKmk != null && crKmk.HojoCount > 0)
                            {
                                nextFocus = "CrHojoCode";
                            }
                            else if (crKmk != null && crKmk.CyuCount > 0)
                            {
                                BEHojo bhj = Controller.JournalMasters.GetHojo(GetHojoId(DrCrMode.Cr));
                                if (bhj != null && bhj.ShoCount > 0)
                                {
                                    nextFocus = "CrShoCode";
                                }
                                else
                                {
                                    nextFocus = "CrCyuCode";
                                }
                            }
                            else
                            {
                                // With no Hojo or Cyu on the credit Kmk, the move goes back to the
                                // credit Kmk cell.
                                nextFocus = "CrKmkCode";
                            }
                        }
                    }
                }

            }

            // An empty string comes back when no branch applied, for example for a cell name not
            // listed above.
            return nextFocus;
        }
        #endregion


        #region 貸借区分から貸方・借方入力値を取得するメソッド
        /// <summary>貸借区分に応じた摘要用定数値を取得する</summary>
        /// <param name="drCr">貸借区分</param>
        /// <returns>貸借区分に対応する摘要用定数値</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoArgumentException">貸借区分に想定していない値が渡された場合にスローする</exception>
        private IDrCrDefine GetDrCrDefine(DrCrMode drCr)
        {
            // Returns the stored definition for the debit or credit side; any other value throws
            // instead of falling back to a default.
            switch (drCr)
            {
                // The two sides keep separate definitions in m_DrDefine and m_CrDefine.
                case DrCrMode.Dr:
                    return m_DrDefine;
                case DrCrMode.Cr:
                    return m_CrDefine;
                default:
                    // Any value other than Dr or Cr is rejected with an exception.
                    throw new TORMETO.BaseFramework.TormetoArgumentException("想定していない貸借区分が渡されました。");
            }
        }
        #endregion
	}
}
