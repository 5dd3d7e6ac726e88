/*
 * Adjusts each printed item of a text-layout record just before it is output, branching on the
 * item name. The condition in ClientState decides which key columns hold lot keys, tax rates, spec
 * codes or lot limits. The record's DataKubun blanks key columns that do not apply to subtotal,
 * total or MRow lines and supplies the captions for those lines. Numeric items get a fixed-point
 * format whose decimal count comes from the condition's SysInfo or from the record's maximum digit
 * counts. Most name branches return once their item is handled, and any item that is not matched
 * keeps the value and format it already had.
 */
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.BusinessEntity;
using static TORMETO.Pelrinix.BusinessEntity.BEH4B00;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.UIParts;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.H4B00
{
    internal class ReportOutputDocumentText : OutputDocument
    {
        protected override void OnBeginItem(DocumentContext context)
        {
            // Both casts are used below with no null check, so ClientState must be a
            // BEH4B00Condition and Record must be an H4B00OutputEntity.
            var state = context.ClientState as BEH4B00Condition;
            var entity = context.Record as H4B00OutputEntity;
            // MRow lines show no Key3 code. When Key3 contains a lot key, the product code is
            // shown instead; a tax-rate key is reformatted by KomokuEdit.AdjustZeiritsuText;
            // otherwise the value is left as is.
            if (context.Item.Name == "Key3Code")
            {
                if (entity.DataKubun == DataKubunType.MRow)
                {
                    context.Item.Value = string.Empty;
                }
                else if (state.Key3ContainsLotKey)
                {
                    context.Item.Value = entity.SyohinCode;
                }
                else if (state.Key3 == KomokuID.Zeiritsu)
                {
                    context.Item.Value = KomokuEdit.AdjustZeiritsuText(entity.Key3Code, state.SysInfo, false);
                }
                return;
            }

            if (context.Item.Name == "Key1Code")
            {
                // The All line, which Key3Mei1 captions as the period total, carries no Key1
                // values.
                if (entity.DataKubun == DataKubunType.All)
                {
                    context.Item.Value = string.Empty;
                }
                else if (state.Key1ContainsLotKey)
                {
                    context.Item.Value = entity.SyohinCode;
                }
                else if (state.Key1 == KomokuID.Zeiritsu)
                {
                    context.Item.Value = KomokuEdit.AdjustZeiritsuText(entity.Key1Code, state.SysInfo, false);
                }
                return;
            }

            if (context.Item.Name == "Key1Mei1")
            {
                if (entity.DataKubun == DataKubunType.All)
                {
                    context.Item.Value = string.Empty;
                }
                return;
            }

            if (context.Item.Name == "Key1Mei2")
            {
                if (entity.DataKubun == DataKubunType.All)
                {
                    context.Item.Value = string.Empty;
                }
                else if (state.Key1 == KomokuID.KikakuKataban)
                {
                    // For a spec/model-number key, the part after the product code is shown. With
                    // SyohinKeta 6 and Key1Code "ABC123-X01" (length 10), Substring(7) gives
                    // "X01". A code of length 7 yields an empty string, and a code of 6 characters
                    // or fewer leaves the item blank.
                    if (entity.Key1Code.Length > state.SysInfo.SyohinKeta)
                    {
                        context.Item.Value = entity.Key1Code.Substring(state.SysInfo.SyohinKeta + 1);
                    }
                    else
                    {
                        context.Item.Value = string.Empty;
                    }
                }
                else if (state.Key1 == KomokuID.LotLimit)
                {
                    // An empty lot limit prints blank; otherwise the date is written as its int
                    // value.
                    if (entity.LotLimit == IntDate.Empty)
                    {
                        context.Item.Value = string.Empty;
                    }
                    else
                    {
                        context.Item.Value = (int)entity.LotLimit;
                    }
                }
                return;
            }

            if (context.Item.Name == "Key2Code")
            {
                // Key2 columns are blank on the All line and on Key1Row subtotals.
                if (entity.DataKubun == DataKubunType.All ||
                    entity.DataKubun == DataKubunType.Key1Row)
                {
                    context.Item.Value = string.Empty;
                }
                else if (state.Key2ContainsLotKey)
                {
                    context.Item.Value = entity.SyohinCode;
                }
                else if (state.Key2 == KomokuID.Zeiritsu)
                {
                    context.Item.Value = KomokuEdit.AdjustZeiritsuText(entity.Key2Code, state.SysInfo, false);
                }
                return;
            }

            if (context.Item.Name == "Key2Mei1")
            {
                if (entity.DataKubun == DataKubunType.All ||
                    entity.DataKubun == DataKubunType.Key1Row)
                {
                    context.Item.Value = string.Empty;
                }
                else if (state.Key2ContainsLotKey)
                {
                    // With a lot key in Key2, the name comes from Key1Mei1 when Key1 is the
                    // product name or a lot key, and from Key2Mei1 otherwise. Other Key2 kinds
                    // leave the item unchanged.
                    if (state.Key1 == KomokuID.SyohinMei
                        || state.Key1ContainsLotKey)
                    {
                        context.Item.Value = entity.Key1Mei1;
                    }
                    else
                    {
                        context.Item.Value = entity.Key2Mei1;
                    }
                }
                return;
            }

            if (context.Item.Name == "Key2Mei2")
            {
                if (entity.DataKubun == DataKubunType.All ||
                    entity.DataKubun == DataKubunType.Key1Row)
                {
                    context.Item.Value = string.Empty;
                }
                else if (state.Key2 == KomokuID.KikakuKataban)
                {
                    // When Key1 already shows the product name or a lot key, the whole Key2Code is
                    // printed. Otherwise only the part after the first SyohinKeta characters plus
                    // one is printed, as for Key1Mei2.
                    if (state.Key1 == KomokuID.SyohinMei
                        || state.Key1ContainsLotKey)
                    {
                        context.Item.Value = entity.Key2Code;
                    }
                    else if (entity.Key2Code.Length > state.SysInfo.SyohinKeta)
                    {
                        context.Item.Value = entity.Key2Code.Substring(state.SysInfo.SyohinKeta + 1);
                    }
                    else
                    {
                        context.Item.Value = string.Empty;
                    }
                }
                else if (state.Key2 == KomokuID.LotLimit)
                {
                    if (entity.LotLimit == IntDate.Empty)
                    {
                        context.Item.Value = string.Empty;
                    }
                    else
                    {
                        context.Item.Value = (int)entity.LotLimit;
                    }
                }
                return;
            }

            if (context.Item.Name == "Key3Mei1")
            {
                if (entity.DataKubun == DataKubunType.MRow)
                {
                    // MRow lines get a fixed caption and return before any lot-key lookup.
                    context.Item.Value = "管  理  外";
                    return;
                }

                if (entity.DataKubun == DataKubunType.Key2Row)
                {
                    // Subtotal captions are passed through StringTool.PadRightSpace with width 10
                    // before being bracketed, so Key2Row and Key1Row lines share the same frame.
                    context.Item.Value = "【" + StringTool.PadRightSpace(entity.Key2TotalCaption, 10) + "計】";
                    return;
                }

                if (entity.DataKubun == DataKubunType.Key1Row)
                {
                    context.Item.Value = "【" + StringTool.PadRightSpace(entity.Key1TotalCaption, 10) + "計】";
                    return;
                }

                if (entity.DataKubun == DataKubunType.All)
                {
                    context.Item.Value = "【期 間  合 計】";
                    return;
                }

                // For a lot key in Key3, the name is taken from the first of Key1 or Key2 that is
                // the product name or a lot key, falling back to Key3Mei1.
                if (state.Key3ContainsLotKey)
                {
                    if (state.Key1 == KomokuID.SyohinMei
                        || state.Key1ContainsLotKey)
                    {
                        context.Item.Value = entity.Key1Mei1;
                    }
                    else if (state.Key2 == KomokuID.SyohinMei
                             || state.Key2ContainsLotKey)
                    {
                        context.Item.Value = entity.Key2Mei1;
                    }
                    else
                    {
                        context.Item.Value = entity.Key3Mei1;
                    }
                }
                return;
            }

            if (context.Item.Name == "Key3Mei2")
            {
                // Unlike Key3Mei1, no DataKubun check is made, so subtotal and total lines follow
                // the same rules. The full Key3Code is printed when Key1 or Key2 shows the product
                // name or a lot key.
                if (state.Key3 == KomokuID.KikakuKataban)
                {
                    if (state.Key1 == KomokuID.SyohinMei
                        || state.Key1ContainsLotKey
                        || state.Key2 == KomokuID.SyohinMei
                        || state.Key2ContainsLotKey)
                    {
                        context.Item.Value = entity.Key3Code;
                    }
                    else if (entity.Key3Code.Length > state.SysInfo.SyohinKeta)
                    {
                        context.Item.Value = entity.Key3Code.Substring(state.SysInfo.SyohinKeta + 1);
                    }
                    else
                    {
                        context.Item.Value = string.Empty;
                    }
                }
                else if (state.Key3 == KomokuID.LotLimit)
                {
                    if (entity.LotLimit == IntDate.Empty)
                    {
                        context.Item.Value = string.Empty;
                    }
                    else
                    {
                        context.Item.Value = (int)entity.LotLimit;
                    }
                }
                return;
            }

            if (context.Item.Name == "DataKubun")
            {
                // The enum is written as its integer value.
                context.Item.Value = (int)entity.DataKubun;
                return;
            }

            // 金額項目の桁数
            if (context.Item.Name == "SyohinKomoku1")
            {
                // The decimal count is spliced into a fixed-point format: SyohinKomoku1SyosuKeta 2
                // gives "{0:f2}", which prints 12.5 as "12.50". The next five items follow the
                // same pattern, each with its own SysInfo setting.
                context.Item.Format = "{0:f" + state.SysInfo.SyohinKomoku1SyosuKeta + "}";
                return;
            }

            if (context.Item.Name == "SyohinKomoku2")
            {
                context.Item.Format = "{0:f" + state.SysInfo.SyohinKomoku2SyosuKeta + "}";
                return;
            }

            if (context.Item.Name == "SyohinKomoku3")
            {
                context.Item.Format = "{0:f" + state.SysInfo.SyohinKomoku3SyosuKeta + "}";
                return;
            }

            if (context.Item.Name == "UriageKomoku1")
            {
                context.Item.Format = "{0:f" + state.SysInfo.UriageKomoku1SyosuKeta + "}";
                return;
            }

            if (context.Item.Name == "UriageKomoku2")
            {
                context.Item.Format = "{0:f" + state.SysInfo.UriageKomoku2SyosuKeta + "}";
                return;
            }

            if (context.Item.Name == "UriageKomoku3")
            {
                context.Item.Format = "{0:f" + state.SysInfo.UriageKomoku3SyosuKeta + "}";
                return;
            }

            // The remaining items are adjusted only when InjiTypeSyohin is set; otherwise they
            // keep their defaults.
            if (state.InjiTypeSyohin)
            {
                if (context.Item.Name == "Syukasu" ||
                    context.Item.Name == "Henpinsu" ||
                    context.Item.Name == "JunUriagesu" ||
                    context.Item.Name == "KariNohinsu")
                {
                    // Quantity decimals come from MaxSuryoKeta, with -1 treated as 0: -1 gives
                    // "{0:f0}" and 3 gives "{0:f3}". Only KanrigaiFlag 1 rows and Normal or Sonota
                    // masters print a quantity; all others are blanked.
                    if (entity.KanrigaiFlag == 1)
                    {
                        int keta = (int)entity.MaxSuryoKeta == -1 ? 0 : (int)entity.MaxSuryoKeta;
                        context.Item.Format = "{0:f" + keta + "}";
                    }
                    else if (entity.MasterKubun == MasterType.Normal ||
                        entity.MasterKubun == MasterType.Sonota)
                    {
                        int keta = (int)entity.MaxSuryoKeta == -1 ? 0 : (int)entity.MaxSuryoKeta;
                        context.Item.Format = "{0:f" + keta + "}";
                    }
                    else
                    {
                        context.Item.Value = string.Empty;
                    }
                    return;
                }

                if (context.Item.Name == "HeikinBaika")
                {
                    int keta = 0;

                    // When Syukasu, Henpinsu and TorihikisakiKaisu sum to zero, the value is
                    // blanked; the format is set from MaxTankaKeta in either case.
                    if ((entity.Syukasu + entity.Henpinsu + entity.TorihikisakiKaisu) == 0)
                    {
                        context.Item.Value = string.Empty;
                    }

                    keta = (int)entity.MaxTankaKeta == -1 ? 0 : (int)entity.MaxTankaKeta;
                    context.Item.Format = "{0:f" + keta + "}";
                    return;
                }

                if (context.Item.Name == "Genka")
                {
                    // Cost prints only for Normal, Sonota and MOrder masters or for KanrigaiFlag 1
                    // rows. When it is kept, control falls through to the later name checks, none
                    // of which match.
                    if (entity.MasterKubun != MasterType.Normal &&
                        entity.MasterKubun != MasterType.Sonota &&
                        entity.MasterKubun != MasterType.MOrder &&
                        entity.KanrigaiFlag != 1)
                    {
                        context.Item.Value = string.Empty;
                        return;
                    }
                }

                if (context.Item.Name == "Ararieki")
                {
                    // Gross profit adds Asshuku to the masters that show it.
                    if (entity.MasterKubun != MasterType.Normal &&
                        entity.MasterKubun != MasterType.Sonota &&
                        entity.MasterKubun != MasterType.MOrder &&
                        entity.MasterKubun != MasterType.Asshuku &&
                        entity.KanrigaiFlag != 1)
                    {
                        context.Item.Value = string.Empty;
                        return;
                    }
                }

                if (context.Item.Name == "RiekiRitsu")
                {
                    // The rate is blanked when ZeinukiKingaku is 0, or when it is negative while
                    // Ararieki is positive (for example -1000 with 200). After those checks, it is
                    // also blanked when the master is not Sonota, MOrder or Normal and
                    // KanrigaiFlag is not 1.
                    if (entity.ZeinukiKingaku == 0)
                    {
                        context.Item.Value = string.Empty;
                        return;
                    }

                    if (entity.ZeinukiKingaku < 0 && entity.Ararieki > 0)
                    {
                        context.Item.Value = string.Empty;
                        return;
                    }

                    if (entity.MasterKubun != MasterType.Sonota &&
                        entity.MasterKubun != MasterType.MOrder &&
                        entity.MasterKubun != MasterType.Normal &&
                        entity.KanrigaiFlag != 1)
                    {
                        context.Item.Value = string.Empty;
                    }
                }
            }
        }
    }
}
