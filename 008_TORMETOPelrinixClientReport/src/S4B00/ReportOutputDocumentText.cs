/*
 * Fills in or blanks single fields of each record just before a text output item is written, using
 * the BES4B00Condition held in ClientState. A first chain, matched on item name, replaces key code
 * and key name values. Keys are blanked on total rows. When lot keys are involved, values are
 * taken from SyohinCode or from another key's name. Product-name keys are cut down to the text
 * after the code. A second chain sets decimal formats from SysInfo. A final block, used only when
 * InjiTypeSyohin is set, formats or blanks the quantity and average price fields.
 */
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using static TORMETO.Pelrinix.BusinessEntity.BES4B00;
using TORMETO.Pelrinix.ClTools;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.S4B00
{
    class ReportOutputDocumentText : TORMETO.OutputTools.OutputDocument
    {
        /// <summary>
        /// Only items whose Name is matched below are changed; every other item keeps the value and
        /// format it already has.
        /// </summary>
        protected override void OnBeginItem(DocumentContext context)
        {
            var condition = context.ClientState as BES4B00Condition;
            var data = context.Record as S4B00OutputEntity;

            if (context.Item.Name == "ShireKamoku")
            {
                context.Item.Value = (int)data.ShireKamoku;
            }
            else if (context.Item.Name == "Key1Code")
            {
                // On a KikanTotal row the Key1 code and both Key1 names are written blank.
                if (data.DataKubun == DataKubunType.KikanTotal)
                {
                    context.Item.Value = string.Empty;
                }
                else if (condition.Key1ContainsLotKey)
                {
                    // When Key1 includes the lot key, SyohinCode is printed in place of Key1Code.
                    context.Item.Value = data.SyohinCode;
                }
                //11.4.0 IF1611-003_No17 Start
                else if (condition.Key1 == KomokuID.ZeiKubun)
                {
                    // A ZeiKubun key is rewritten through KomokuEdit.AdjustZeiritsuText with
                    // SysInfo; in every other case Key1Code keeps its bound value.
                    context.Item.Value = KomokuEdit.AdjustZeiritsuText(data.Key1Code, condition.SysInfo, false);
                }
                //11.4.0 IF1611-003_No17 End
            }
            else if (context.Item.Name == "Key1Mei1")
            {
                if (data.DataKubun == DataKubunType.KikanTotal)
                {
                    context.Item.Value = string.Empty;
                }
            }
            else if (context.Item.Name == "Key1Mei2")
            {
                if (data.DataKubun == DataKubunType.KikanTotal)
                {
                    context.Item.Value = string.Empty;
                }
                else if (condition.Key1 == KomokuID.SyohinMei)
                {
                    // This keeps the text after the first SyohinKeta characters plus one more. For
                    // example, with SyohinKeta 5, "ABCDE-XYZ" (length 9) gives Substring(6) =
                    // "XYZ". A code of length 5 or less gives an empty string, so Substring never
                    // starts past the end.
                    if (data.Key1Code.Length > condition.SysInfo.SyohinKeta)
                        context.Item.Value = data.Key1Code.Substring(condition.SysInfo.SyohinKeta + 1);
                    else
                        context.Item.Value = string.Empty;
                }
                else if (condition.Key1 == KomokuID.LotKigenDate)
                {
                    // An empty LotLimit prints blank; otherwise the date is written in its integer
                    // form.
                    if (data.LotLimit == IntDate.Empty)
                        context.Item.Value = string.Empty;
                    else
                        context.Item.Value = (int)data.LotLimit;
                }
            }
            else if (context.Item.Name == "Key2Code")
            {
                // Key2 fields are blank on both KikanTotal and Key1Total rows.
                if (data.DataKubun == DataKubunType.KikanTotal || data.DataKubun == DataKubunType.Key1Total)
                {
                    context.Item.Value = string.Empty;
                }
                else if (condition.Key2ContainsLotKey)
                {
                    context.Item.Value = data.SyohinCode;
                }
                //11.4.0 IF1611-003_No17 Start
                else if (condition.Key2 == KomokuID.ZeiKubun)
                {
                    context.Item.Value = KomokuEdit.AdjustZeiritsuText(data.Key2Code, condition.SysInfo, false);
                }
                //11.4.0 IF1611-003_No17 End
            }
            else if (context.Item.Name == "Key2Mei1")
            {
                if (data.DataKubun == DataKubunType.KikanTotal || data.DataKubun == DataKubunType.Key1Total)
                {
                    context.Item.Value = string.Empty;
                }
                else if (condition.Key2ContainsLotKey)
                {
                    // When Key1 is the lot key or contains it, the name comes from Key1Mei1;
                    // otherwise it comes from Key2Mei1.
                    context.Item.Value = (condition.Key1 == KomokuID.LotKey || condition.Key1ContainsLotKey) ? data.Key1Mei1 : data.Key2Mei1;
                }
            }
            else if (context.Item.Name == "Key2Mei2")
            {
                if (data.DataKubun == DataKubunType.KikanTotal || data.DataKubun == DataKubunType.Key1Total)
                {
                    context.Item.Value = string.Empty;
                }
                else if (condition.Key2 == KomokuID.SyohinMei)
                {
                    // If Key1 is lot-based, the whole Key2Code is printed; otherwise the same trim
                    // as for Key1Mei2 applies.
                    if (condition.Key1 == KomokuID.LotKey || condition.Key1ContainsLotKey)
                        context.Item.Value = data.Key2Code;
                    else
                        context.Item.Value = (data.Key2Code.Length > condition.SysInfo.SyohinKeta) ? data.Key2Code.Substring(condition.SysInfo.SyohinKeta + 1) : string.Empty;
                }
                else if (condition.Key2 == KomokuID.LotKigenDate)
                {
                    if (data.LotLimit == IntDate.Empty)
                        context.Item.Value = string.Empty;
                    else
                        context.Item.Value = (int)data.LotLimit;
                }
            }
            else if (context.Item.Name == "Key3Code")
            {
                // The Key3 code is blank on Kanrigai rows, whose Key3Mei1 gets a fixed label below
                // instead.
                if (data.DataKubun == DataKubunType.Kanrigai)
                {
                    context.Item.Value = string.Empty;
                }
                else if (condition.Key3ContainsLotKey)
                {
                    context.Item.Value = data.SyohinCode;
                }
                //11.4.0 IF1611-003_No17 Start
                else if (condition.Key3 == KomokuID.ZeiKubun)
                {
                    context.Item.Value = KomokuEdit.AdjustZeiritsuText(data.Key3Code, condition.SysInfo, false);
                }
                //11.4.0 IF1611-003_No17 End
            }
            else if (context.Item.Name == "Key3Mei1")
            {
                if (data.DataKubun == DataKubunType.Kanrigai)
                {
                    context.Item.Value = "管  理  外";
                }
                else if (data.DataKubun == DataKubunType.Total)
                {
                    // Total rows show Key2TotalCaption padded by StringTool.PadRightSpace to 10,
                    // wrapped in the bracket and suffix; Key1Total rows do the same with
                    // Key1TotalCaption.
                    context.Item.Value = "【" + StringTool.PadRightSpace(data.Key2TotalCaption, 10) + "計】";
                }
                else if (data.DataKubun == DataKubunType.Key1Total)
                {
                    context.Item.Value = "【" + StringTool.PadRightSpace(data.Key1TotalCaption, 10) + "計】";
                }
                else if (data.DataKubun == DataKubunType.KikanTotal)
                {
                    context.Item.Value = "【期 間  合 計】";
                }
                else if (condition.Key3ContainsLotKey)
                {
                    // The name comes from the first lot-based key level, checked in order:
                    // Key1Mei1, then Key2Mei1, and otherwise Key3Mei1.
                    if (condition.Key1 == KomokuID.LotKey || condition.Key1ContainsLotKey)
                    {
                        context.Item.Value = data.Key1Mei1;
                    }
                    else if (condition.Key2 == KomokuID.LotKey || condition.Key2ContainsLotKey)
                    {
                        context.Item.Value = data.Key2Mei1;
                    }
                    else
                    {
                        context.Item.Value = data.Key3Mei1;
                    }
                }
            }
            else if (context.Item.Name == "Key3Mei2")
            {
                // Unlike the other key name items, Key3Mei2 does not check DataKubun, so total and
                // Kanrigai rows follow the same rules as detail rows.
                if (condition.Key3 == KomokuID.SyohinMei)
                {
                    // If Key1 or Key2 is lot-based, the full Key3Code is printed; otherwise it is
                    // trimmed after SyohinKeta + 1 characters, as for Key1Mei2.
                    if (condition.Key1 == KomokuID.LotKey
                        || condition.Key1ContainsLotKey
                        || condition.Key2 == KomokuID.LotKey
                        || condition.Key2ContainsLotKey)
                    {
                        context.Item.Value = data.Key3Code;
                    }
                    else if (data.Key3Code.Length > condition.SysInfo.SyohinKeta)
                    {
                        context.Item.Value = data.Key3Code.Substring(condition.SysInfo.SyohinKeta + 1);
                    }
                    else
                    {
                        context.Item.Value = string.Empty;
                    }
                }
                else if (condition.Key3 == KomokuID.LotKigenDate)
                {
                    if (data.LotLimit == IntDate.Empty)
                        context.Item.Value = string.Empty;
                    else
                        context.Item.Value = (int)data.LotLimit;
                }
            }
            else if (context.Item.Name == "DataKubun")
            {
                // Writes the numeric value of the DataKubun enum rather than its name.
                context.Item.Value = (int)data.DataKubun;
            }

            //商品項目 少数キータグ追加
            if (context.Item.Name == "SyohinKomoku1")
            {
                // This chain runs separately from the value chain above. With
                // SyohinKomoku1SyosuKeta = 2 the format becomes "{0:f2}", a fixed-point number
                // with two decimals.
                context.Item.Format = $"{{0:f{condition.SysInfo.SyohinKomoku1SyosuKeta}}}";
            }
            else if (context.Item.Name == "SyohinKomoku2")
            {
                context.Item.Format = $"{{0:f{condition.SysInfo.SyohinKomoku2SyosuKeta}}}";
            }
            else if (context.Item.Name == "SyohinKomoku3")
            {
                context.Item.Format = $"{{0:f{condition.SysInfo.SyohinKomoku3SyosuKeta}}}";
            }
            //仕入単位項目 少数キータグ追加
            else if (context.Item.Name == "ShireKomoku1")
            {
                // The ShireKomoku items follow the same pattern, each using its own decimal count
                // from SysInfo.
                context.Item.Format = $"{{0:f{condition.SysInfo.ShireKomoku1SyosuKeta}}}";
            }
            else if (context.Item.Name == "ShireKomoku2")
            {
                context.Item.Format = $"{{0:f{condition.SysInfo.ShireKomoku2SyosuKeta}}}";
            }
            else if (context.Item.Name == "ShireKomoku3")
            {
                context.Item.Format = $"{{0:f{condition.SysInfo.ShireKomoku3SyosuKeta}}}";
            }
            //指定項目 少数キータグ追加
            if (condition.InjiTypeSyohin)
            {
                // This block runs after both chains above, so it can override the value or format
                // they set.
                if (context.Item.Name == "Nyukasu" ||
                    context.Item.Name == "Henpinsu" ||
                    context.Item.Name == "JunShiresu")
                {
                    // Rows with KanrigaiFlag 1, or with a MasterKubun of None or Direct, format
                    // quantities using MaxSuryoKeta. A value of -1 becomes 0, giving "{0:f0}",
                    // while MaxSuryoKeta 3 gives "{0:f3}".
                    if (data.KanrigaiFlag == 1)
                    {
                        //11.4.0 IF1611-003_No28 Start
                        //商品項目数量小数キー = -1の場合、0で設定する
                        context.Item.Format = $"{{0:f{((int)data.MaxSuryoKeta == -1 ? 0 : (int)data.MaxSuryoKeta)}}}";
                        //11.4.0 IF1611-003_No28 End
                    }
                    else if (data.MasterKubun == MasterType.None || data.MasterKubun == MasterType.Direct)
                    {
                        //11.4.0 IF1611-003_No28 Start
                        //商品項目数量小数キー = -1の場合、0で設定する
                        context.Item.Format = $"{{0:f{((int)data.MaxSuryoKeta == -1 ? 0 : (int)data.MaxSuryoKeta)}}}";
                        //11.4.0 IF1611-003_No28 End
                    }
                    else
                    {
                        // Any other MasterKubun leaves the quantity blank.
                        context.Item.Value = string.Empty;
                    }
                }
                else if (context.Item.Name == "HeikinTanka")
                {
                    // The value is blanked when the three counts add up to zero, for example 5 +
                    // (-5) + 0. The format is still set afterwards, with a MaxTankaKeta of -1
                    // mapped to 0.
                    if (data.Nyukasu + data.Henpinsu + data.TorihikisakiKaisu == 0)
                    {
                        context.Item.Value = string.Empty;
                    }
                    //11.4.0 IF1611-003_No28 Start
                    //商品項目単価小数キー = -1の場合、0で設定する
                    context.Item.Format = $"{{0:f{((int)data.MaxTankaKeta == -1 ? 0 : (int)data.MaxTankaKeta)}}}";
                    //11.4.0 IF1611-003_No28 End
                }
            }

        }
    }
}
