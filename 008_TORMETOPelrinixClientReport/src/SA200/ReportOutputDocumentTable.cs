/*
 * Drives the SA200 table-layout output. SetRowType assigns each record one RowType from its
 * DataKubun and from whether three-line mode applies: the third key is a product printed with both
 * the second name and a Kikaku, Color or Size column. It also empties AnyRowTypes so no extra rows
 * follow. OnBeginItemPrint then fills the third-key heading, a stock caption and two name cells,
 * Key3CodeMei1 and Key3CodeMei2, which split the product name from its sub-data. Both methods read
 * the first BESA200Condition of the header list, which must therefore hold at least one entry.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.OutputTools;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Tools;
using TORMETO.Pelrinix.ClTools;

namespace TORMETO.Pelrinix.Client.Report.SA200
{
    /// <summary>
    /// SA200 商品別在庫一覧表：テーブルODを実現するクラスです。
    /// </summary>
    internal class ReportOutputDocumentTable : SA200OutputDocumentBase
    {
        #region 制御メソッド

        /// <summary>
        /// 差込項目の出力値確定前に呼び出される制御メソッドです。
        /// </summary>
        /// <param name="context">DocumentContext</param>
        protected override void OnBeginItemPrint(DocumentContext context)
        {
            // Base handling runs first, so the values set below for the named items overwrite its
            // result.
            base.OnBeginItemPrint(context);

            BESA200Condition condition = ((List<BESA200Condition>)context.Header)[0];
            SA200OutputEntity data = (SA200OutputEntity)context.Record;

            // Unnamed items are left as the base produced them.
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

                            // Unlike the report layout, the title has no leading spaces and value
                            // 146 has no wording of its own; it goes through SysInfo.GetName like
                            // any other non-Syohin key.
                            if (condition.SysInfo.ZaikoKanri == RevOnOffType.ON ||
                                (int)condition.Order == 137)
                            {
                                if (condition.Key3 == KomokuID.Syohin)
                                {
                                    title = "商  品";
                                }
                                else
                                {
                                    title = condition.SysInfo.GetName(condition.Key3, true);
                                }
                            }
                            else
                            {
                                title = "倉  庫";
                            }
                            context.Item.Value = title;
                            break;
                        case "ZaikosuCaption2":
                            // The unpadded "F" here differs from the report layout's "F" with
                            // three trailing spaces.
                            if (condition.IsKariSyukaZansu)
                            {
                                context.Item.Value = "F(D+E)";
                            }
                            else
                            {
                                context.Item.Value = "F";
                            }
                            break;
                    }
                    break;
                case OutputClass.Data:
                    // Key3CodeMei1 holds the product name only when the third key is Syohin under
                    // the stock-management/Order-137 gate and at least one of IsSyohinMei2,
                    // IsKikaku, IsColor, IsSize is set; in every other case it is emptied.
                    if (context.Item.Name == "Key3CodeMei1")
                    {
                        //サブデータを表示するかどうかの判断
                        if ((condition.SysInfo.ZaikoKanri == RevOnOffType.ON || (int)condition.Order == 137) &&
                            condition.Key3 == KomokuID.Syohin)
                        {
                            //データを表示する場合
                            if (condition.IsSyohinMei2 || condition.IsKikaku || condition.IsColor || condition.IsSize)
                            {
                                context.Item.Value = GetMeisaiSyohinMei(context);
                            }
                            //サブデータを表示しない場合
                            else
                            {
                                context.Item.Value = string.Empty;
                            }
                        }
                        else
                        {
                            context.Item.Value = string.Empty;
                        }
                    }
                    else if (context.Item.Name == "Key3CodeMei2")
                    {
                        //倉庫の時
                        if (condition.SysInfo.ZaikoKanri == RevOnOffType.OFF && (int)condition.Order == 138) 
                        {
                            string displayText2 = KomokuEdit.GetDisplayDigitText(data.Key3Mei, condition.SokoDisplayDigits);
                            context.Item.Value = KomokuEdit.EditCode(KomokuID.Key3Soko, condition.SysInfo, data.Key3Code, displayText2);
                        }
                        //商品の時（商品マスタ）
                        else if (condition.Key3 == KomokuID.Syohin1 ||
                            condition.Key3 == KomokuID.Syohin2 ||
                            condition.Key3 == KomokuID.Syohin3 ||
                            condition.Key3 == KomokuID.Syohin4 ||
                            condition.Key3 == KomokuID.Syohin5)
                        {
                            //商品区分のため別途桁表示
                            string displayText2 = KomokuEdit.GetDisplayDigitText(data.Key3Mei, condition.SyohinKubunDisplayDigits);
                            context.Item.Value = KomokuEdit.EditCode(condition.Key3, condition.SysInfo, data.Key3Code, displayText2);
                        }
                        //商品の時（データを表示する場合）
                        else if (condition.Key3 == KomokuID.Syohin &&
                            (condition.IsKikaku || condition.IsColor || condition.IsSize))
                        {
                            // Example: Key3 Syohin with IsKikaku on and the warehouse test failing
                            // gives Key3CodeMei1 from GetMeisaiSyohinMei and Key3CodeMei2 from
                            // GetMeisaiKikakuKatabanColorSize.
                            context.Item.Value = GetMeisaiKikakuKatabanColorSize(context);
                        }
                        //ロット(4)
                        else if ((int)condition.Key3 == 146)
                        {
                            // A lot code that is empty or only spaces prints "管理外"; otherwise the
                            // code is passed to EditCode as both code and display text.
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
                            // Any key not matched above, including Syohin without
                            // Kikaku/Color/Size flags, shows the product name from the base class.
                            context.Item.Value = GetMeisaiSyohinMei(context);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// 行種類を特定する為の値をセットします。
        /// </summary>
        protected override void SetRowType(DocumentContext context)
        {
            //多部数印刷時は何もしない
            if (context.OutputType == OutputType.MultiDuplicate)
            {
                // For MultiDuplicate output the base decides the row type, and AnyRowTypes is left
                // as it was.
                base.SetRowType(context);
                return;
            }

            var data = ((SA200OutputEntity)context.Record);
            var condition = ((List<BESA200Condition>)context.Header)[0];

            //第三キーが商品の場合
            bool isKeySyohin3Line = ((condition.SysInfo.ZaikoKanri == RevOnOffType.ON || (int)condition.Order == 137) &&
                                    condition.Key3 == KomokuID.Syohin);

            //印刷項目として「商品名2」と「規格・カラー・サイズ」の両方がONになっている場合
            if (isKeySyohin3Line)
            {
                // The flag is first set by the Syohin gate, then narrowed here: three-line rows
                // are used only when IsSyohinMei2 and at least one of IsKikaku, IsColor, IsSize
                // are on.
                isKeySyohin3Line = condition.IsSyohinMei2 &&
                                   (condition.IsKikaku || condition.IsColor || condition.IsSize);
            }

            // This method never queues extra rows, so after it the record's AnyRowTypes is empty
            // and the record prints as a single row of its RowType.
            data.AnyRowTypes.Clear();

            // DataKubun values not listed below keep whatever RowType they already had.
            switch (data.DataKubun)
            {
                // Total and key-name rows map directly: KeiKei to RowKey2Kei, KeiMei to RowKey2,
                // KeiKeiKei to RowKey1Kei, each with _3Line appended in three-line mode.
                case BESA200.DataKubunType.KeiKei:
                    if (isKeySyohin3Line)
                    {
                        data.RowType = "RowKey2Kei_3Line";
                    }
                    else
                    {
                        data.RowType = "RowKey2Kei";
                    }
                    break;

                case BESA200.DataKubunType.KeiMei:
                    if (isKeySyohin3Line)
                    {
                        data.RowType = "RowKey2_3Line";
                    }
                    else
                    {
                        data.RowType = "RowKey2";
                    }
                    break;

                case BESA200.DataKubunType.Meisai:
                    if (isKeySyohin3Line)
                    {
                        data.RowType = "RowDefault_3Line";
                    }
                    else
                    {
                        // The gate is tested again because isKeySyohin3Line was narrowed. Example:
                        // Syohin key with only IsSyohinMei2 on leaves isKeySyohin3Line false, and
                        // a detail gets RowDefault_SyohinMei2.
                        if ((condition.SysInfo.ZaikoKanri == RevOnOffType.ON || (int)condition.Order == 137) &&
                            condition.Key3 == KomokuID.Syohin)
                        {
                            if (condition.IsSyohinMei2)
                            {
                                data.RowType = "RowDefault_SyohinMei2";
                            }
                            else
                            {
                                data.RowType = "RowDefault";
                            }
                        }
                        else
                        {
                            data.RowType = "RowDefault";
                        }
                    }
                    break;

                case BESA200.DataKubunType.KeiKeiKei:
                    if (isKeySyohin3Line)
                    {
                        data.RowType = "RowKey1Kei_3Line";
                    }
                    else
                    {
                        data.RowType = "RowKey1Kei";
                    }
                    break;
            }
        }

        #endregion
    }
}
