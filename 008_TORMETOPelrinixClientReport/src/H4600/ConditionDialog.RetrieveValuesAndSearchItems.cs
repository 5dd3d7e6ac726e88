/*
 * Gathers the H4600 condition dialog's inputs into the report controller and builds the lists that
 * the dialog's detailed-search rows and user pickers use. RetrieveFormItemValues uses the current
 * ProgramKey to fill one slot of ConditionCollection (slot 0, 1, 2 or 3). It then writes the
 * shared print settings into every slot and finally copies slot 0's values into InvoiceCondition.
 * CreateSearchConditionItems fills SearchItemList and the two user combo boxes, and the
 * placeholder entry it puts first fixes the index offset that RetrieveFormItemValues relies on.
 * Changing the title list selection reads the screen into the controller, records the new title
 * number and then reinitialises the form.
 */
using System;
using System.Collections.Generic;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Tools;
using TORMETO.Pelrinix.UIParts.OutputCondition;

namespace TORMETO.Pelrinix.Client.Report.H4600
{
    partial class ConditionDialog : PelrinixReportConditionDialogBase
    {
        /// <summary>
        /// 画面の操作データを帳票用コントローラに適用する
        /// </summary>
        protected override void RetrieveFormItemValues()
        {
            // Called first so the copy-count box holds its completed value before the loop below
            // parses its NumberText with short.Parse for every condition.
            LabeledNumberBoxBusu.CompleteValue();
            // ProgramKey decides which ConditionCollection slot gets the report-specific inputs.
            // H460001 fills slot 0, H460002 fills slot 1 and mirrors its shared fields into slot
            // 0, H460003 fills slot 2, and any other key falls through to slot 3.
            if (this.ReportController.CurrentCondition.ProgramKey == "H460001")
            {//請求書
             #region 請求書
                this.ReportController.ConditionCollection[0].UriagebiFrom = RangeDateUri.FromIntDate;
                this.ReportController.ConditionCollection[0].UriagebiTo = RangeDateUri.ToIntDate;

                // An empty slip-number box becomes 0 and any other text goes through int.Parse.
                // For example, a From of "120" with an empty To stores 120 and 0.
                this.ReportController.ConditionCollection[0].UriageDenpyoNoFrom = PelrinixStringTool.IsNullOrEmpty(RangeNumberBoxDenNo.TextFrom) ? 0 : int.Parse(RangeNumberBoxDenNo.TextFrom);
                this.ReportController.ConditionCollection[0].UriageDenpyoNoTo = PelrinixStringTool.IsNullOrEmpty(RangeNumberBoxDenNo.TextTo) ? 0 : int.Parse(RangeNumberBoxDenNo.TextTo);

                // Department codes are copied exactly as the range control returns them, without
                // the TrimEnd applied to the customer and delivery codes further down.
                this.ReportController.ConditionCollection[0].UriageTantoBumonFrom = RangeCodeSetUriBumon.FromCodeText;
                this.ReportController.ConditionCollection[0].UriageTantoBumonTo = RangeCodeSetUriBumon.ToCodeText;

                // The combo box index is cast straight to the enum, so the order of the combo
                // items has to follow the enum's numeric values; index 0 becomes the member valued
                // 0.
                this.ReportController.ConditionCollection[0].UriageJun = (BEInvoiceCondition.OutputOrderType)LabeledComboBoxOrderUri.SelectedIndex;
                this.ReportController.ConditionCollection[0].Integrate = CheckBoxUnifyUri.Checked;

                this.ReportController.ConditionCollection[0].TargetSlip = (BEInvoiceCondition.TargetSlipType)LabeledComboBoxTargetDenUri.SelectedIndex;
                // IsSendChokusosaki is written to InvoiceCondition directly here because the copy
                // from slot 0 at the end of the method does not include this field.
                this.ReportController.InvoiceCondition.IsSendChokusosaki = CheckBoxSendChokusosakiUri.Checked;
                this.ReportController.ConditionCollection[0].IsSendChokusosaki = CheckBoxSendChokusosakiUri.Checked;
                // In this branch the input-date range and the user filter go into slot 0 only.
                this.ReportController.ConditionCollection[0].InputFrom = RangeDateInputDateUri.FromIntDate;
                this.ReportController.ConditionCollection[0].InputTo = RangeDateInputDateUri.ToIntDate;

                // Index 0 of the user combo box is the placeholder entry added in
                // CreateSearchConditionItems and stores 0. Any other index is shifted down by one
                // to reach the matching UserList entry, so index 3 reads UserList[2].
                if (LabeledComboBoxUserUri.SelectedIndex != 0)
                {
                    // Id is narrowed to short before it is widened to int, so only its low 16 bits
                    // reach InputUserId.
                    this.ReportController.ConditionCollection[0].InputUserId = (int)(short)this.ReportController.UserList[LabeledComboBoxUserUri.SelectedIndex - 1].Id;
                }
                else
                {
                    this.ReportController.ConditionCollection[0].InputUserId = 0;
                }
                this.ReportController.ConditionCollection[0].OutputOldSeino = CheckBoxOutputOldSeino.Checked;
                this.ReportController.ConditionCollection[0].OutputOldYamato = CheckBoxOutputOldYamato.Checked;

                #endregion
            }
            else if (this.ReportController.CurrentCondition.ProgramKey == "H460002")
            {
                #region 受注書
                this.ReportController.ConditionCollection[1].JuchubiFrom = RangeDateJuc.FromIntDate;
                this.ReportController.ConditionCollection[1].JuchubiTo = RangeDateJuc.ToIntDate;

                // Order numbers follow the same rule as the slip numbers: empty text becomes 0,
                // and otherwise int.Parse supplies the value stored in slot 1.
                this.ReportController.ConditionCollection[1].JuchuNoFrom = PelrinixStringTool.IsNullOrEmpty(RangeNumberBoxJucNo.TextFrom) ? 0 : int.Parse(RangeNumberBoxJucNo.TextFrom);
                this.ReportController.ConditionCollection[1].JuchuNoTo = PelrinixStringTool.IsNullOrEmpty(RangeNumberBoxJucNo.TextTo) ? 0 : int.Parse(RangeNumberBoxJucNo.TextTo);

                this.ReportController.ConditionCollection[1].JuchuTantoBumonFrom = RangeCodeSetJucBumon.FromCodeText;
                this.ReportController.ConditionCollection[1].JuchuTantoBumonTo = RangeCodeSetJucBumon.ToCodeText;
                this.ReportController.ConditionCollection[1].JuchuJun = (BEInvoiceCondition.OutputOrderType)LabeledComboBoxOrderJuc.SelectedIndex;
                // Slot 0 gets the order report's Integrate as well as slot 1, because
                // InvoiceCondition.Integrate is copied from slot 0 after the loop below.
                this.ReportController.ConditionCollection[0].Integrate = CheckBoxUnifyJuc.Checked;
                this.ReportController.ConditionCollection[1].Integrate = CheckBoxUnifyJuc.Checked;

                // This is the same index-to-enum cast as in the invoice branch, and the
                // order-report combo supplies the value for both slot 0 and slot 1.
                this.ReportController.ConditionCollection[0].TargetSlip = (BEInvoiceCondition.TargetSlipType)LabeledComboBoxTargetDenJuc.SelectedIndex;
                this.ReportController.ConditionCollection[1].TargetSlip = (BEInvoiceCondition.TargetSlipType)LabeledComboBoxTargetDenJuc.SelectedIndex;
                this.ReportController.InvoiceCondition.IsSendChokusosaki = CheckBoxSendChokusosakiJuc.Checked;
                this.ReportController.ConditionCollection[0].IsSendChokusosaki = CheckBoxSendChokusosakiJuc.Checked;
                this.ReportController.ConditionCollection[1].IsSendChokusosaki = CheckBoxSendChokusosakiJuc.Checked;
                this.ReportController.ConditionCollection[0].InputFrom = RangeDateInputDateJuc.FromIntDate;
                this.ReportController.ConditionCollection[1].InputFrom = RangeDateInputDateJuc.FromIntDate;
                this.ReportController.ConditionCollection[0].InputTo = RangeDateInputDateJuc.ToIntDate;
                this.ReportController.ConditionCollection[1].InputTo = RangeDateInputDateJuc.ToIntDate;

                // This uses the same placeholder offset as the invoice branch: index 0 stores 0 in
                // both slots, and otherwise UserList[index - 1] supplies the id.
                if (LabeledComboBoxUserJuc.SelectedIndex != 0)
                {
                    this.ReportController.ConditionCollection[0].InputUserId = (int)(short)this.ReportController.UserList[LabeledComboBoxUserJuc.SelectedIndex - 1].Id;
                    this.ReportController.ConditionCollection[1].InputUserId = (int)(short)this.ReportController.UserList[LabeledComboBoxUserJuc.SelectedIndex - 1].Id;
                }
                else
                {
                    this.ReportController.ConditionCollection[0].InputUserId = 0;
                    this.ReportController.ConditionCollection[1].InputUserId = 0;
                }
                #endregion
            }
            else
            {
                // Only the exact key H460003 takes the per-customer branch, and every key not
                // matched above lands in the ChokusosakiCode branch for slot 3.
                if (this.ReportController.CurrentCondition.ProgramKey == "H460003")
                {
                    #region 得意先別請求・受注書
                    // The detailed-search group's Checked state is stored as slot 2's
                    // SelectItemLock.
                    this.ReportController.ConditionCollection[2].SelectItemLock = SearchConditionCollection.Checked;

                    // The selected SearchConditionItem of each of the five search rows is turned
                    // into a KomokuID by SearchConditionItemToKomokuID, and an unrecognised
                    // KomokuID_Cond becomes KomokuID.NONE.
                    this.ReportController.ConditionCollection[2].SelectItem1 =
                            SearchConditionItemToKomokuID((SearchConditionItem)SearchConditionCollection[0].LabeledComboSelectedItem);
                    this.ReportController.ConditionCollection[2].SelectItem2 =
                        SearchConditionItemToKomokuID((SearchConditionItem)SearchConditionCollection[1].LabeledComboSelectedItem);
                    this.ReportController.ConditionCollection[2].SelectItem3 =
                        SearchConditionItemToKomokuID((SearchConditionItem)SearchConditionCollection[2].LabeledComboSelectedItem);
                    this.ReportController.ConditionCollection[2].SelectItem4 =
                        SearchConditionItemToKomokuID((SearchConditionItem)SearchConditionCollection[3].LabeledComboSelectedItem);
                    this.ReportController.ConditionCollection[2].SelectItem5 =
                        SearchConditionItemToKomokuID((SearchConditionItem)SearchConditionCollection[4].LabeledComboSelectedItem);

                    // A row whose item is NONE stores empty From and To strings, so any code text
                    // left in that row's range controls is ignored; otherwise the range text is
                    // copied as is. Rows 2 to 5 repeat this, with SelectItemN paired with
                    // SearchConditionCollection[N-1].
                    if (this.ReportController.ConditionCollection[2].SelectItem1 == KomokuID.NONE)
                    {
                        this.ReportController.ConditionCollection[2].SelectFrom1 = string.Empty;
                        this.ReportController.ConditionCollection[2].SelectTo1 = string.Empty;
                    }
                    else
                    {
                        this.ReportController.ConditionCollection[2].SelectFrom1 = SearchConditionCollection[0].RangeCodeFromCodeText;
                        this.ReportController.ConditionCollection[2].SelectTo1 = SearchConditionCollection[0].RangeCodeToCodeText;
                    }

                    if (this.ReportController.ConditionCollection[2].SelectItem2 == KomokuID.NONE)
                    {
                        this.ReportController.ConditionCollection[2].SelectFrom2 = string.Empty;
                        this.ReportController.ConditionCollection[2].SelectTo2 = string.Empty;
                    }
                    else
                    {
                        this.ReportController.ConditionCollection[2].SelectFrom2 = SearchConditionCollection[1].RangeCodeFromCodeText;
                        this.ReportController.ConditionCollection[2].SelectTo2 = SearchConditionCollection[1].RangeCodeToCodeText;
                    }

                    if (this.ReportController.ConditionCollection[2].SelectItem3 == KomokuID.NONE)
                    {
                        this.ReportController.ConditionCollection[2].SelectFrom3 = string.Empty;
                        this.ReportController.ConditionCollection[2].SelectTo3 = string.Empty;
                    }
                    else
                    {
                        this.ReportController.ConditionCollection[2].SelectFrom3 = SearchConditionCollection[2].RangeCodeFromCodeText;
                        this.ReportController.ConditionCollection[2].SelectTo3 = SearchConditionCollection[2].RangeCodeToCodeText;
                    }

                    if (this.ReportController.ConditionCollection[2].SelectItem4 == KomokuID.NONE)
                    {
                        this.ReportController.ConditionCollection[2].SelectFrom4 = string.Empty;
                        this.ReportController.ConditionCollection[2].SelectTo4 = string.Empty;
                    }
                    else
                    {
                        this.ReportController.ConditionCollection[2].SelectFrom4 = SearchConditionCollection[3].RangeCodeFromCodeText;
                        this.ReportController.ConditionCollection[2].SelectTo4 = SearchConditionCollection[3].RangeCodeToCodeText;
                    }

                    if (this.ReportController.ConditionCollection[2].SelectItem5 == KomokuID.NONE)
                    {
                        this.ReportController.ConditionCollection[2].SelectFrom5 = string.Empty;
                        this.ReportController.ConditionCollection[2].SelectTo5 = string.Empty;
                    }
                    else
                    {
                        this.ReportController.ConditionCollection[2].SelectFrom5 = SearchConditionCollection[4].RangeCodeFromCodeText;
                        this.ReportController.ConditionCollection[2].SelectTo5 = SearchConditionCollection[4].RangeCodeToCodeText;
                    }

                    // The twelve CodeSetKobetsu codes are stored with trailing spaces removed by
                    // TrimEnd, while leading spaces are kept.
                    this.ReportController.ConditionCollection[2].TokuisakiCode1 = CodeSetKobetsu1.CodeText.TrimEnd();
                    this.ReportController.ConditionCollection[2].TokuisakiCode2 = CodeSetKobetsu2.CodeText.TrimEnd();
                    this.ReportController.ConditionCollection[2].TokuisakiCode3 = CodeSetKobetsu3.CodeText.TrimEnd();
                    this.ReportController.ConditionCollection[2].TokuisakiCode4 = CodeSetKobetsu4.CodeText.TrimEnd();
                    this.ReportController.ConditionCollection[2].TokuisakiCode5 = CodeSetKobetsu5.CodeText.TrimEnd();
                    this.ReportController.ConditionCollection[2].TokuisakiCode6 = CodeSetKobetsu6.CodeText.TrimEnd();
                    this.ReportController.ConditionCollection[2].TokuisakiCode7 = CodeSetKobetsu7.CodeText.TrimEnd();
                    this.ReportController.ConditionCollection[2].TokuisakiCode8 = CodeSetKobetsu8.CodeText.TrimEnd();
                    this.ReportController.ConditionCollection[2].TokuisakiCode9 = CodeSetKobetsu9.CodeText.TrimEnd();
                    this.ReportController.ConditionCollection[2].TokuisakiCode10 = CodeSetKobetsu10.CodeText.TrimEnd();
                    this.ReportController.ConditionCollection[2].TokuisakiCode11 = CodeSetKobetsu11.CodeText.TrimEnd();
                    this.ReportController.ConditionCollection[2].TokuisakiCode12 = CodeSetKobetsu12.CodeText.TrimEnd();
                    #endregion
                }
                else
                {
                    #region 直送先別請求書・受注書
                    // The twelve delivery codes for slot 3 get the same trailing-space trim as the
                    // customer codes.
                    this.ReportController.ConditionCollection[3].ChokusosakiCode1 = CodeSetChokusoKobetsu1.CodeText.TrimEnd();
                    this.ReportController.ConditionCollection[3].ChokusosakiCode2 = CodeSetChokusoKobetsu2.CodeText.TrimEnd();
                    this.ReportController.ConditionCollection[3].ChokusosakiCode3 = CodeSetChokusoKobetsu3.CodeText.TrimEnd();
                    this.ReportController.ConditionCollection[3].ChokusosakiCode4 = CodeSetChokusoKobetsu4.CodeText.TrimEnd();
                    this.ReportController.ConditionCollection[3].ChokusosakiCode5 = CodeSetChokusoKobetsu5.CodeText.TrimEnd();
                    this.ReportController.ConditionCollection[3].ChokusosakiCode6 = CodeSetChokusoKobetsu6.CodeText.TrimEnd();
                    this.ReportController.ConditionCollection[3].ChokusosakiCode7 = CodeSetChokusoKobetsu7.CodeText.TrimEnd();
                    this.ReportController.ConditionCollection[3].ChokusosakiCode8 = CodeSetChokusoKobetsu8.CodeText.TrimEnd();
                    this.ReportController.ConditionCollection[3].ChokusosakiCode9 = CodeSetChokusoKobetsu9.CodeText.TrimEnd();
                    this.ReportController.ConditionCollection[3].ChokusosakiCode10 = CodeSetChokusoKobetsu10.CodeText.TrimEnd();
                    this.ReportController.ConditionCollection[3].ChokusosakiCode11 = CodeSetChokusoKobetsu11.CodeText.TrimEnd();
                    this.ReportController.ConditionCollection[3].ChokusosakiCode12 = CodeSetChokusoKobetsu12.CodeText.TrimEnd();
                    #endregion
                }
            }

            // The loop runs over every condition in the collection, not only the slot filled
            // above. As a result the format, output type, copy count, Okuribi, Koguchi, title
            // index and the five Kiji texts end up identical in all slots.
            this.ReportController.ConditionCollection.ForEach(condition =>
            {//個別帳票
                // Format indices 0 to 6 map directly to PrintType 1 to 7, and from index 7 on,
                // FormatList[index - 7].ray_rayno plus 101 is used. For example, index 2 gives
                // PrintType 3, and index 9 reads FormatList[2] and gives 106 if its ray_rayno is
                // 5.
                if (LabeledComboBoxFormat.SelectedIndex + 1 <= 7)
                {
                    condition.PrintType = (short)(LabeledComboBoxFormat.SelectedIndex + 1);
                }
                else
                {
                    condition.PrintType = (short)(this.ReportController.FormatList[LabeledComboBoxFormat.SelectedIndex - 7].ray_rayno + 101);
                }

                // The radio button position is cast straight to OutputCategoryType, so the order
                // of the buttons has to follow the enum values.
                condition.OutputCategoryType = (TORMETO.BaseFramework.OutputCategoryType)RadioOutputType.SelectedIndex;
                condition.BaseOutputCount = short.Parse(LabeledNumberBoxBusu.NumberText);

                condition.IsOnlyThisForm = CheckBoxFormat.Checked;

                // An empty send date stays IntDate.Empty, and otherwise the control's IntDate is
                // copied.
                if (LabeledDateOkuribi.IntDate == TORMETO.BaseFramework.IntDate.Empty)
                {
                    condition.Okuribi = TORMETO.BaseFramework.IntDate.Empty;
                }
                else
                {
                    condition.Okuribi = LabeledDateOkuribi.IntDate;
                }

                // An empty Koguchi box becomes 0, and otherwise the text is parsed with
                // short.Parse, so "3" stores 3.
                if (LabeledNumberBoxKoguchi.Text != string.Empty)
                {
                    condition.Koguchi = short.Parse(LabeledNumberBoxKoguchi.Text);
                }
                else
                {
                    condition.Koguchi = 0;
                }

                condition.OutputCompanyName = CheckBoxOutputCompanyName.Checked;
                // The title list position is stored as SelectedIndex. After the loop, slot 0's
                // copy is cast to BEInvoice.OkuriType, and
                // SelectedIndexChangedTitlesLabeledListBox also turns it into TitleNo.
                condition.SelectedIndex = LabeledListBoxOutputCondition.SelectedIndex;
                condition.Kiji1 = LabeledTextBoxKiji1.Text;
                condition.Kiji2 = LabeledTextBoxKiji2.Text;
                condition.Kiji3 = LabeledTextBoxKiji3.Text;
                condition.Kiji4 = LabeledTextBoxKiji4.Text;
                condition.Kiji5 = LabeledTextBoxKiji5.Text;
                condition.OutputOldSeino = CheckBoxOutputOldSeino.Checked;
                condition.OutputOldYamato = CheckBoxOutputOldYamato.Checked;
            });


            // InvoiceCondition takes these values from slot 0 only. The loop made most of them
            // equal in every slot, but Integrate is whatever the ProgramKey branch above left in
            // slot 0.
            this.ReportController.InvoiceCondition.Integrate = this.ReportController.ConditionCollection[0].Integrate;
            // The title list position doubles as the OkuriType enum value, so position 1 becomes
            // the OkuriType member valued 1.
            this.ReportController.InvoiceCondition.OkuriType = (BEInvoice.OkuriType)ReportController.ConditionCollection[0].SelectedIndex;
            this.ReportController.InvoiceCondition.OutputCompanyName = ReportController.ConditionCollection[0].OutputCompanyName;
            this.ReportController.InvoiceCondition.Okuribi = this.ReportController.ConditionCollection[0].Okuribi;
            this.ReportController.InvoiceCondition.Kiji1 = ReportController.ConditionCollection[0].Kiji1;
            this.ReportController.InvoiceCondition.Kiji2 = ReportController.ConditionCollection[0].Kiji2;
            this.ReportController.InvoiceCondition.Kiji3 = ReportController.ConditionCollection[0].Kiji3;
            this.ReportController.InvoiceCondition.Kiji4 = ReportController.ConditionCollection[0].Kiji4;
            this.ReportController.InvoiceCondition.Kiji5 = ReportController.ConditionCollection[0].Kiji5;
            this.ReportController.InvoiceCondition.Koguchi = this.ReportController.ConditionCollection[0].Koguchi;
            this.ReportController.InvoiceCondition.OutputOldSeino = ReportController.ConditionCollection[0].OutputOldSeino;
            this.ReportController.InvoiceCondition.OutputOldYamato = ReportController.ConditionCollection[0].OutputOldYamato;
        }

        /// <summary>
        /// Selects the row at TitleNo in the given list box, the reverse of the selection-change
        /// logic below, which writes a newly chosen row into TitleNo.
        /// </summary>
        protected void TitleNameSet(UIParts.ListBox.PelrinixLabeledListBox labeledfListBoxTitles)
        {
            labeledfListBoxTitles.SelectedIndex = (int)this.ReportController.TitleNo;
        }

        #region 得意先別出力

        /// <summary>
        /// '詳細検索グループ
        /// </summary>
        private void CreateSearchConditionItems()
        {
            //検索項目を作成
            SearchItemList = new List<SearchConditionItem>
            {
                new SearchItemNone(),
                new SearchItemTokui(((PelrinixOutputControllerBase)this.ReportController).SysInfo.TokuisakiKeta,((PelrinixOutputControllerBase)this.ReportController).KomokuItemImeMode.TokuisakiCode),
                new SearchItemSyubumon(((PelrinixOutputControllerBase)this.ReportController).SysInfo.BumonKeta, ((PelrinixOutputControllerBase)this.ReportController).KomokuItemImeMode.BumonCode),
                new SearchItemSyuTantosya(((PelrinixOutputControllerBase)this.ReportController).SysInfo.TantosyaKeta, ((PelrinixOutputControllerBase)this.ReportController).KomokuItemImeMode.TantousyaCode),
                new SearchItemTKbn(KomokuID_Cond.CUST1,((PelrinixOutputControllerBase)this.ReportController).SysInfo.TokuisakiKubun1Mei, ((PelrinixOutputControllerBase)this.ReportController).SysInfo.TokuisakiKubunKeta, ((PelrinixOutputControllerBase)this.ReportController).KomokuItemImeMode.TokuisakiKubunCode),
                new SearchItemTKbn(KomokuID_Cond.CUST2,((PelrinixOutputControllerBase)this.ReportController).SysInfo.TokuisakiKubun2Mei, ((PelrinixOutputControllerBase)this.ReportController).SysInfo.TokuisakiKubunKeta, ((PelrinixOutputControllerBase)this.ReportController).KomokuItemImeMode.TokuisakiKubunCode),
                new SearchItemTKbn(KomokuID_Cond.CUST3,((PelrinixOutputControllerBase)this.ReportController).SysInfo.TokuisakiKubun3Mei, ((PelrinixOutputControllerBase)this.ReportController).SysInfo.TokuisakiKubunKeta, ((PelrinixOutputControllerBase)this.ReportController).KomokuItemImeMode.TokuisakiKubunCode),
                new SearchItemTKbn(KomokuID_Cond.CUST4,((PelrinixOutputControllerBase)this.ReportController).SysInfo.TokuisakiKubun4Mei, ((PelrinixOutputControllerBase)this.ReportController).SysInfo.TokuisakiKubunKeta, ((PelrinixOutputControllerBase)this.ReportController).KomokuItemImeMode.TokuisakiKubunCode),
                new SearchItemTKbn(KomokuID_Cond.CUST5,((PelrinixOutputControllerBase)this.ReportController).SysInfo.TokuisakiKubun5Mei, ((PelrinixOutputControllerBase)this.ReportController).SysInfo.TokuisakiKubunKeta, ((PelrinixOutputControllerBase)this.ReportController).KomokuItemImeMode.TokuisakiKubunCode),
            };

            // SearchItemList above holds nine entries: SearchItemNone, SearchItemTokui,
            // SearchItemSyubumon, SearchItemSyuTantosya and a SearchItemTKbn for each of CUST1 to
            // CUST5, built from SysInfo's Keta values and the controller's KomokuItemImeMode. Each
            // user combo box is cleared and then gets the placeholder at index 0 followed by each
            // UserList NameCache in list order.
            LabeledComboBoxUserUri.Items.Clear();
            LabeledComboBoxUserUri.Items.Add("※指定なし");
            this.ReportController.UserList.ForEach(beUser =>
            {
                LabeledComboBoxUserUri.Items.Add(beUser.NameCache);
            });

            // The order-side combo is rebuilt the same way, so both combos share identical indices
            // and the same UserList[index - 1] lookup works for each.
            LabeledComboBoxUserJuc.Items.Clear();
            LabeledComboBoxUserJuc.Items.Add("※指定なし");
            this.ReportController.UserList.ForEach(beUser =>
            {
                LabeledComboBoxUserJuc.Items.Add(beUser.NameCache);
            });

        }

        /// <summary>
        /// Maps each KomokuID to the KomokuID_Cond member of the same name, the reverse of
        /// SearchConditionItemToKomokuID, and any value outside the nine listed cases returns NONE.
        /// </summary>
        private KomokuID_Cond KomokuIdToKomokuID_Cond(KomokuID id)
        {
            switch (id)
            {
                case KomokuID.NONE:
                    return KomokuID_Cond.NONE;
                case KomokuID.TOKUI:
                    return KomokuID_Cond.TOKUI;
                case KomokuID.BUMON:
                    return KomokuID_Cond.BUMON;
                case KomokuID.TANTO:
                    return KomokuID_Cond.TANTO;
                case KomokuID.CUST1:
                    return KomokuID_Cond.CUST1;
                case KomokuID.CUST2:
                    return KomokuID_Cond.CUST2;
                case KomokuID.CUST3:
                    return KomokuID_Cond.CUST3;
                case KomokuID.CUST4:
                    return KomokuID_Cond.CUST4;
                case KomokuID.CUST5:
                    return KomokuID_Cond.CUST5;
                default:
                    return KomokuID_Cond.NONE;
            }
        }

        /// <summary>
        /// Reads the item's KomokuID_Cond and returns the KomokuID of the same name. Unmatched
        /// values return NONE, which RetrieveFormItemValues treats as an unused search row with
        /// empty From and To.
        /// </summary>
        private KomokuID SearchConditionItemToKomokuID(SearchConditionItem item)
        {
            switch (item.KomokuID_Cond)
            {
                case KomokuID_Cond.NONE:
                    return KomokuID.NONE;
                case KomokuID_Cond.TOKUI:
                    return KomokuID.TOKUI;
                case KomokuID_Cond.BUMON:
                    return KomokuID.BUMON;
                case KomokuID_Cond.TANTO:
                    return KomokuID.TANTO;
                case KomokuID_Cond.CUST1:
                    return KomokuID.CUST1;
                case KomokuID_Cond.CUST2:
                    return KomokuID.CUST2;
                case KomokuID_Cond.CUST3:
                    return KomokuID.CUST3;
                case KomokuID_Cond.CUST4:
                    return KomokuID.CUST4;
                case KomokuID_Cond.CUST5:
                    return KomokuID.CUST5;
                default:
                    return KomokuID.NONE;
            }
        }

        /// <summary>
        /// List.Find returns the first SearchItemList entry with the given KomokuID_Cond, or null
        /// when none matches. The null case is replaced by a new SearchItemNone, so callers always
        /// receive an item.
        /// </summary>
        private SearchConditionItem GetSearchItemList(KomokuID_Cond ID)
        {
            SearchConditionItem searchConditionItem =
                SearchItemList.Find(target => { return target.KomokuID_Cond == ID; });
            if (searchConditionItem == null)
            {
                searchConditionItem = new SearchItemNone();
            }

            return searchConditionItem;
        }
        #endregion

        #region タイトルの選択変更
        /// <summary>
        /// Passes the dialog's own title list box to the shared selection-change logic.
        /// </summary>
        private void LabeledListBoxOutputCondition_SelectedIndexChanged(object sender, EventArgs e)
        {
            SelectedIndexChangedTitlesLabeledListBox(LabeledListBoxOutputCondition);
        }

        protected override void SelectedIndexChangedTitlesLabeledListBox(UIParts.ListBox.PelrinixLabeledListBox labeledfListBoxTitles)
        {
            // Nothing happens when the row already equals TitleNo or when SelectedIndex is -1 (no
            // row selected), so reselecting the current title neither rereads nor reinitialises
            // the form.
            if (labeledfListBoxTitles.SelectedIndex == this.ReportController.TitleNo || labeledfListBoxTitles.SelectedIndex == -1)
            {
                return;
            }

            // The screen is read into the controller before TitleNo changes, so the inputs entered
            // under the old title are kept, and InitializeFormItemValues runs only after the new
            // TitleNo is set.
            RetrieveFormItemValues();
            // The new row goes into slot 0's SelectedIndex through a short cast, and TitleNo is
            // then taken from that stored value.
            this.ReportController.ConditionCollection[0].SelectedIndex = (int)(short)labeledfListBoxTitles.SelectedIndex;
            this.ReportController.TitleNo = (short)this.ReportController.ConditionCollection[0].SelectedIndex;
            InitializeFormItemValues();
            // m_IsOkButtonClicked is set to false after every title switch that gets past the
            // early return.
            this.m_IsOkButtonClicked = false;
        }
        #endregion
    }
}
