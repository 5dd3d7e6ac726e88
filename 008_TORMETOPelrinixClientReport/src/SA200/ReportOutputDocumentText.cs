/*
 * Formats SA200's text output one item at a time, with no per-record hook. It takes its
 * BESA200Condition from context.ClientState rather than from the header list, so that state must
 * hold the condition for every item. By item name it blanks or replaces key codes and names in
 * specific warehouse and lot cases, and prints total captions in brackets. It also builds numeric
 * format strings from each record's digit counts. Unnamed items and names not listed keep their
 * values.
 */
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Tools;
using TORMETO.BaseFramework;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.SA200
{
    /// <summary>
    /// SA200 商品別在庫一覧表：テキストODを実現するクラスです。
    /// </summary>
    internal class ReportOutputDocumentText : OutputDocument
    {
        /// <summary>
        /// 差込項目の出力値確定前に呼び出される制御メソッドです。
        /// </summary>
        /// <param name="context">DocumentContext</param>
        protected override void OnBeginItem(DocumentContext context)
        {
            BESA200Condition condition = context.ClientState as BESA200Condition;
            SA200OutputEntity data = (SA200OutputEntity)context.Record;

            if (!string.IsNullOrEmpty(context.Item.Name))
            {
                switch (context.Item.Name)
                {
                    // Key1Code is blanked and Key1Mei set to "倉庫計" under the same test: stock
                    // management OFF, Order 137 and CalcType SokoGokei.
                    case "Key1Code":  // 第一キーコード
                        //在庫管理でOFF かつ 集計順位が137 かつ集計タイプが1のとき
                        if ((condition.SysInfo.ZaikoKanri == RevOnOffType.OFF) &&
                            (int)condition.Order == 137 &&
                            (condition.CalcType == SokoCalcType.SokoGokei))
                        {
                            context.Item.Value = string.Empty;
                            break;
                        }
                        break;
                    case "Key1Mei":  // 第一キー名称
                        //在庫管理でOFF かつ 集計順位が137 かつ集計タイプが1のとき
                        if ((condition.SysInfo.ZaikoKanri == RevOnOffType.OFF) &&
                            (int)condition.Order == 137 &&
                            (condition.CalcType == SokoCalcType.SokoGokei))
                        {
                            context.Item.Value = "倉庫計";
                            break;
                        }
                        break;
                    // Only detail and KeiKei rows with an empty or all-space Key2Code are
                    // replaced, and only with stock management OFF, Order 138 and Key1 value 146.
                    case "Key2Code":  // 第二キーコード
                        //在庫管理でOFF かつ 集計順位が138 かつ第一キーがロットのとき
                        if ((condition.SysInfo.ZaikoKanri == RevOnOffType.OFF) &&
                            (int)condition.Order == 138 &&
                            (int)condition.Key1 == 146 &&
                            (data.DataKubun == BESA200.DataKubunType.Meisai || data.DataKubun == BESA200.DataKubunType.KeiKei) &&
                            string.IsNullOrEmpty(data.Key2Code.Trim()))
                        {
                            context.Item.Value = "管理外";
                            break;
                        }
                        break;
                    case "Key3Code":  // 第三キーコード
                        // The two tests in this case cannot both hold: the first needs stock
                        // management ON or Order 137, the second needs stock management OFF and
                        // Order 138.
                        if ((condition.SysInfo.ZaikoKanri == RevOnOffType.ON || (int)condition.Order == 137) && (int)condition.Key3 == 146)
                        {
                            if (data.DataKubun == BESA200.DataKubunType.Meisai && string.IsNullOrEmpty(data.Key3Code.Trim()))
                            {
                                context.Item.Value = "管理外";
                                return;
                            }
                        }
                        if ((condition.SysInfo.ZaikoKanri == RevOnOffType.OFF) && (int)condition.Order == 138 && (int)condition.Key1 == 146)
                        {
                            // In that mode KeiKei rows have Key3Code emptied, while other rows
                            // keep theirs.
                            if (data.DataKubun == BESA200.DataKubunType.KeiKei)
                            {
                                context.Item.Value = "";
                            }
                        }
                        break;
                    case "Key3Mei":  // 第三キー名称
                        switch (data.DataKubun)
                        {
                            case BESA200.DataKubunType.KeiKei:
                                // Example: caption "ABC" is passed with width 10 to
                                // StringTool.PadRightSpace, and the result is wrapped as "【" +
                                // result + "計】"; other row kinds keep their value.
                                context.Item.Value = "【" + StringTool.PadRightSpace(data.Key2KeiCaption, 10) + "計】";
                                break;
                            case BESA200.DataKubunType.KeiKeiKei:
                                context.Item.Value = "【" + StringTool.PadRightSpace(data.Key1KeiCaption, 10) + "計】";
                                break;
                        }
                        break;
                    case "DataKubun":  // データ区分
                        // The enum is written as its integer value.
                        context.Item.Value = (int)data.DataKubun;
                        break;
                    case "KikakuKataban": // 規格型番
                    case "Color":  // カラー
                    case "Size":  // サイズ
                        // Under the gate the three attribute columns are blanked on both total
                        // levels; details keep their values.
                        if (((condition.SysInfo.ZaikoKanri == RevOnOffType.ON || (int)condition.Order == 137) &&
                             (data.DataKubun == BESA200.DataKubunType.KeiKei || data.DataKubun == BESA200.DataKubunType.KeiKeiKei)))
                        {
                            context.Item.Value = string.Empty; ;
                            break;
                        }
                        break;
                    case "KurikoshiZaiko":
                        // The digit count comes from the record: MaxSuryoKeta 2 builds "{0:f2}",
                        // so 12.5 prints as 12.50.
                        context.Item.Format = "{0:f" + (int)data.MaxSuryoKeta + "}";
                        break;
                    case "ZaikoTanka":
                        // Only details show a unit price, formatted with TankaKeta digits; every
                        // total row gets an empty value.
                        if (data.DataKubun == BESA200.DataKubunType.Meisai)
                        {
                            context.Item.Format = "{0:f" + (int)data.TankaKeta + "}";
                        }
                        else
                        {
                            context.Item.Value = string.Empty;
                        }
                        break;
                    case "Nyukasu":
                    case "Syukasu":
                    case "Genpinsu":
                    case "Zaikosu":
                    case "HachuZansu":
                    case "JuchuZansu":
                    case "KariSyukasu":
                        // All quantity columns share MaxSuryoKeta, the same digit count as the
                        // carried-over stock column.
                        context.Item.Format = "{0:f" + (int)data.MaxSuryoKeta + "}";
                        break;
                    case "ZaikoKingaku":
                        // Amounts print with no decimals, for example 1234.6 as 1235.
                        context.Item.Format = "{0:0}";
                        break;
                    case "ZaikoTsukisu":
                        // Months of stock always print with one decimal, for example 2.04 as 2.0.
                        context.Item.Format = "{0:f1}";
                        break;
                }
            }
        }
    }
}
