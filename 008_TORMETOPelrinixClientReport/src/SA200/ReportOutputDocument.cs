/*
 * Drives the SA200 report-layout output by hooking the output engine's per-record and per-item
 * callbacks. SetMeisaiRowType queues extra row types on a detail record's AnyRowTypes.
 * OnBeforeRecordOutput tests the detail row together with those extras and sets NextPage when they
 * are rejected. OnAfterRecordOutput replays the queued rows as inserted copies and adds blank
 * separator rows. OnBeginItemPrint fills the third-key heading, a stock caption and the
 * Key3CodeMei cell from the first BESA200Condition in the header. Both record-level hooks return
 * at once for MultiDuplicate output, so no extra, blank or line rows are added there.
 */
using System;
using System.Collections.Generic;
using TORMETO.OutputTools;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Tools;
using TORMETO.Pelrinix.ClTools;

using TORMETO.Pelrinix.Common;


namespace TORMETO.Pelrinix.Client.Report.SA200
{
    /// <summary>
    /// SA200 商品別在庫一覧表：レポートODを実現するクラスです。
    /// </summary>
    internal class ReportOutputDocument : SA200OutputDocumentBase
    {
        #region 制御メソッド

        /// <summary>
        /// 制御メソッド
        /// </summary>
        /// <param name="context"></param>
        protected override void SetMeisaiRowType(DocumentContext context)
        {
            // Every hook here reads the condition at index 0 of the header list, so the header
            // must hold at least one BESA200Condition.
            BESA200Condition condition_2 = ((List<BESA200Condition>)context.Header)[0];
            SA200OutputEntity data_2 = context.Record as SA200OutputEntity;

            //商品
            if (condition_2.SysInfo.ZaikoKanri == RevOnOffType.ON || (int)condition_2.Order == 137)
            {
                // Extra rows are queued only under the same gate OnBeginItemPrint uses for the
                // third-key title (stock management ON or Order 137), and only when the third key
                // is Syohin.
                if (condition_2.Key3 == KomokuID.Syohin) //商品
                {
                    // The second product name row is queued only when its flag is set and the
                    // record actually has a second name, so an empty name costs no row.
                    if (condition_2.IsSyohinMei2 && !string.IsNullOrEmpty(data_2.SyohinMei2))
                    {
                        data_2.AnyRowTypes.Add("RowDefault_SyohinMei2");
                    }

                    // Any of the three flags can queue the row, but only KikakuKataban is tested
                    // for content: with IsColor set and an empty KikakuKataban, no
                    // RowDefault_Kikaku row is added.
                    if (condition_2.IsKikaku || condition_2.IsColor || condition_2.IsSize)
                    {
                        if (!string.IsNullOrEmpty(data_2.KikakuKataban))
                        {
                            data_2.AnyRowTypes.Add("RowDefault_Kikaku");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// レコードをデータレイアウトレベルで未確定印字する直前に呼び出される制御メソッド
        /// </summary>
        /// <param name="context">DocumentContext</param>
        protected override void OnBeforeRecordOutput(DocumentContext context)
        {
            //多部数印刷時は何もしない
            if (context.OutputType == OutputType.MultiDuplicate)
            {
                return;
            }

            SA200OutputEntity data = (SA200OutputEntity)context.Record;

            if (data.DataKubun == BESA200.DataKubunType.Meisai)  //明細
            {
                // A copy is taken so that adding RowType leaves the record's own AnyRowTypes
                // unchanged, since OnAfterRecordOutput later replays that list as inserted rows.
                List<string> sortTypes = new List<string>(data.AnyRowTypes);
                sortTypes.Add(data.RowType);

                // The detail row and its queued extras are tested as one group; for example
                // RowType plus RowDefault_SyohinMei2 and RowDefault_Kikaku are three rows checked
                // together.
                if (!context.IsPrintAbleRow(sortTypes))
                {
                    // Setting NextPage and returning before any row is inserted leaves the whole
                    // group for the engine to place on the next page.
                    context.NextPage = true;
                    return;
                }
            }
            else if (data.DataKubun == BESA200.DataKubunType.KeiKei ||
                data.DataKubun == BESA200.DataKubunType.KeiKeiKei)  //キー計
            {
                // Totals of both key levels get a RowKeiLine row, a copy of the record with only
                // RowType replaced, inserted from the before-output hook.
                this.InsertRow(new SA200OutputEntity(data) { RowType = "RowKeiLine" });
            }
        }

        /// <summary>
        /// 差込項目の出力値確定前に呼び出される制御メソッドです。
        /// </summary>
        /// <param name="context">DocumentContext</param>
        protected override void OnBeginItemPrint(DocumentContext context)
        {
            // The base handling runs first, so the values set below for the named items replace
            // whatever it assigned.
            base.OnBeginItemPrint(context);

            BESA200Condition condition = ((List<BESA200Condition>)context.Header)[0];
            SA200OutputEntity data = (SA200OutputEntity)context.Record;

            // Items without a name keep whatever the base produced.
            if (PelrinixStringTool.IsNullOrEmpty(context.Item.Name))
            {
                return;
            }

            switch (context.Item.OutputClass)
            {
                case OutputClass.Text:
                    switch (context.Item.Name)
                    {
                        case "Key3Title"://3キータイトル
                            string title = string.Empty;
                            // Six spaces are prefixed to every title; for example "商  品" becomes
                            // six spaces followed by "商  品".
                            string space = string.Empty.PadLeft(6);//左側揃えが不自然な為、補正

                            // Under the third-key gate the title follows Key3: Syohin gives "商
                            // 品", value 146 gives "ロットNo  ", any other key uses SysInfo.GetName;
                            // outside the gate the heading is "倉  庫".
                            if (condition.SysInfo.ZaikoKanri == RevOnOffType.ON || (int)condition.Order == 137)
                            {
                                if (condition.Key3 == KomokuID.Syohin)
                                {
                                    title = space + "商  品";
                                }
                                else if ((int)condition.Key3 == 146)
                                {
                                    title = space + "ロットNo  ";
                                }
                                else
                                {
                                    title = space + condition.SysInfo.GetName(condition.Key3, true);
                                }
                            }
                            else
                            {
                                title = space + "倉  庫";
                            }
                            context.Item.Value = title;
                            break;
                        case "ZaikosuCaption2":
                            // With IsKariSyukaZansu the caption reads "F(D+E)"; otherwise "F"
                            // followed by three spaces.
                            if (condition.IsKariSyukaZansu)
                            {
                                context.Item.Value = "F(D+E)";
                            }
                            else
                            {
                                context.Item.Value = "F   ";
                            }
                            break;
                    }
                    break;


                case OutputClass.Data:
                    // Branches are tested in order and the first match wins: warehouse mode (stock
                    // management OFF and Order 138), then product keys Syohin1 to Syohin5, then
                    // value 146, then the base product name.
                    if (context.Item.Name == "Key3CodeMei")
                    {
                        //倉庫の時
                        if (condition.SysInfo.ZaikoKanri == RevOnOffType.OFF && (int)condition.Order == 138)
                        {
                            string displayText2 = KomokuEdit.GetDisplayDigitText(data.Key3Mei, condition.SokoDisplayDigits);
                            // The warehouse branch passes KomokuID.Key3Soko to EditCode rather
                            // than condition.Key3, with the name first passed through
                            // GetDisplayDigitText using SokoDisplayDigits.
                            context.Item.Value = KomokuEdit.EditCode(KomokuID.Key3Soko, condition.SysInfo, data.Key3Code, displayText2);
                        }
                        //商品の時（商品マスタ）
                        else if (condition.Key3 == KomokuID.Syohin1 ||
                            condition.Key3 == KomokuID.Syohin2 ||
                            condition.Key3 == KomokuID.Syohin3 ||
                            condition.Key3 == KomokuID.Syohin4 ||
                            condition.Key3 == KomokuID.Syohin5)
                        {

                            // Product-class keys use SyohinKubunDisplayDigits for the name instead
                            // of the warehouse setting.
                            string displayText2 = KomokuEdit.GetDisplayDigitText(data.Key3Mei, condition.SyohinKubunDisplayDigits);
                            context.Item.Value = KomokuEdit.EditCode(condition.Key3, condition.SysInfo, data.Key3Code, displayText2);
                        }
                        //ロット(4)
                        else if ((int)condition.Key3 == 146)
                        {
                            // A code that is empty or only spaces prints "管理外"; otherwise the code
                            // is passed to EditCode as both code and display text.
                            if (string.IsNullOrEmpty(data.Key3Code.Trim()))
                            {
                                context.Item.Value = "管理外";
                            }
                            else
                            {
                                context.Item.Value = KomokuEdit.EditCode(condition.Key3, condition.SysInfo, data.Key3Code, data.Key3Code);
                            }
                        }
                        else
                        {
                            // Every other key, including plain Syohin, falls back to
                            // GetMeisaiSyohinMei from the base class.
                            context.Item.Value = GetMeisaiSyohinMei(context);
                        }
                    }
                    break;
            }
        }

        #endregion

        #region OnAfterRecordOutput

        /// <summary>
        /// レコードをデータレイアウトレベルで印字確定後に呼び出される制御メソッド
        /// </summary>
        /// <param name="context">DocumentContext</param>
        protected override void OnAfterRecordOutput(DocumentContext context)
        {
            //多部数印刷時は何もしない
            if (context.OutputType == OutputType.MultiDuplicate)
            {
                return;
            }

            BESA200Condition condition = ((List<BESA200Condition>)context.Header)[0];
            SA200OutputEntity dataRow = context.Record as SA200OutputEntity;
            // The next record is only peeked at here; null at the end of data means no trailing
            // blank row is added.
            SA200OutputEntity dataNext = context.PeekNextRecord() as SA200OutputEntity;

            if (dataRow.DataKubun == BESA200.DataKubunType.Meisai)  
            {
                // Extra rows are inserted in the order SetMeisaiRowType queued them, each a copy
                // of the detail with only RowType changed.
                dataRow.AnyRowTypes.ForEach((type) => {
                    InsertRow(new SA200OutputEntity(dataRow) { RowType = type });
                });

                // With RowMargin 1 a blank row separates consecutive details only; the last detail
                // before a total or the end of data gets none.
                if (condition.RowMargin == 1)
                {
                    if (dataNext != null && dataNext.DataKubun == BESA200.DataKubunType.Meisai)
                    {
                        this.InsertRow(new SA200OutputEntity(dataRow) { RowType = "RowBlank" });
                    }
                }

                // Details end here so the total-row rule below never applies to them.
                return;
            }

            // After a KeiMei or KeiKei row a blank row is added only when the next record is a
            // detail or a KeiMei; KeiKeiKei rows never get one.
            if (dataRow.DataKubun == BESA200.DataKubunType.KeiMei ||
                dataRow.DataKubun == BESA200.DataKubunType.KeiKei)  
            {
                if (dataNext != null)
                {
                    if ((dataNext.DataKubun == BESA200.DataKubunType.Meisai)
                        || (dataNext.DataKubun == BESA200.DataKubunType.KeiMei))
                    {
                        this.InsertRow(new SA200OutputEntity(dataRow) { RowType = "RowBlank" });
                    }
                }
                return;
            }
        }

        #endregion
    }
}
