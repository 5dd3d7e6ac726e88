/*
 * Base layout logic for the H3300 documents. SetRowType picks a RowType for each record from its
 * DataKubun; detail records go through SetMeisaiRowType, which can also queue extra rows in
 * AnyRowTypes for the derived documents to insert. OnBeginItemCommon fills header texts and
 * cancels or formats body items, while OnBeginItemPrint and OnBeginItemExcel add print-only and
 * Excel-only values. Every hook reads the condition as the first element of context.Header, so the
 * header must be a List<BEH3300Condition> with at least one entry. Database output takes simpler
 * paths: a fixed sheet name, RowDefault for details and no page breaks.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.H3300 {
    /// <summary>
    /// レポート：受注残高一覧表の出力物定義クラス
    /// </summary>
    internal class H3300OutputDocumentBase : PelrinixReportOutputDocumentBase<BEH3300Condition> {
        /// <summary>
        /// ページを開始するとき
        /// </summary>
        protected override void OnBeginPage (DocumentContext context) {
            // The base setup runs first, so the sheet name assigned below for database output is
            // the last one this method sets.
            base.OnBeginPage (context);
            // Only database output gets this fixed sheet name; other output types keep the sheet
            // name left by the base call.
            if (context.OutputType == OutputType.DataBase) {
                context.SheetName = "受注集計表";
            }
        }

        /// <summary>
        /// 行タイプ設定
        /// </summary>
        protected override void SetRowType (DocumentContext context) {
            H3300OutputEntity data = context.Record as H3300OutputEntity;
            // Cleared first so that extra rows from an earlier pass on the same record do not
            // carry over; only SetMeisaiRowType adds to the list again.
            data.AnyRowTypes.Clear ();

            // Each listed DataKubun maps to one RowType; a value not listed falls to default and
            // leaves RowType as it was.
            switch (data.DataKubun) {
                case BEH3300.DataKubunType.Calced:
                    data.RowType = H3300RowType.RowKey2;
                    break;

                case BEH3300.DataKubunType.MeisaiWait:
                case BEH3300.DataKubunType.MeisaiReserve:
                    // Both detail kinds share one rule set, which also depends on the condition
                    // and the output type.
                    SetMeisaiRowType (context);
                    break;

                case BEH3300.DataKubunType.Key2Total:
                    data.RowType = H3300RowType.RowKey2Total;
                    break;

                case BEH3300.DataKubunType.Key1Total:
                    data.RowType = H3300RowType.RowKey1Total;
                    break;

                case BEH3300.DataKubunType.KikanTotal:
                    data.RowType = H3300RowType.RowKikanTotal;
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// 明細：行タイプを設定
        /// </summary>
        protected virtual void SetMeisaiRowType (DocumentContext context) {
            var header = context.Header as List<BEH3300Condition>;
            var data = context.Record as H3300OutputEntity;
            // Only the first condition in the header is used; an empty header list would throw
            // here.
            var condition = header[0];
            // Database output gets one plain row with no extra lines, so the checks below are
            // skipped.
            if (context.OutputType == OutputType.DataBase) {
                data.RowType = H3300RowType.RowDefault;
                return;
            }

            // True when the condition enables the second product name and the record has a
            // non-empty one.
            var isNameMeisho = (condition.IsSyohinMei2 && !PelrinixStringTool.IsNullOrEmpty (data.SyohinMei2));
            // True when at least one enabled attribute has a value, e.g. IsColor set with a
            // non-empty Color is enough even if KikakuKataban is empty.
            var isEmptyKikaku = (condition.IsKikaku && !PelrinixStringTool.IsNullOrEmpty (data.KikakuKataban)) ||
                (condition.IsColor && !PelrinixStringTool.IsNullOrEmpty (data.Color)) ||
                (condition.IsSize && !PelrinixStringTool.IsNullOrEmpty (data.Size));
            // Extra rows apply only when the third key is KomokuID.Syohin; any other Key3 gets a
            // single RowDefault row.
            if (condition.Key3 == KomokuID.Syohin) {
                data.RowType = H3300RowType.RowDefault_Syohin;
                if (isNameMeisho) {
                    data.AnyRowTypes.Add (H3300RowType.RowSyohinMei2);

                }
                if (isEmptyKikaku) {
                    data.AnyRowTypes.Add (H3300RowType.RowKikakuKataban);
                }
                // When neither extra line applies, RowBlank is queued instead, so a Syohin detail
                // always gets at least one extra row: no SyohinMei2 and no attributes gives
                // RowDefault_Syohin followed by RowBlank.
                if (data.AnyRowTypes.Count == 0) {
                    data.AnyRowTypes.Add (H3300RowType.RowBlank);
                }
            } else {
                data.RowType = H3300RowType.RowDefault;
            }
        }

        #region item
        /// <summary>
        /// Common items receive header texts, and Body items have amount and quantity columns
        /// cancelled or formatted according to the record's MasterKubun, KanrigaiFlag and
        /// SuryoKeta.
        /// </summary>
        protected override void OnBeginItemCommon (DocumentContext context) {
            base.OnBeginItemCommon (context);

            var header = context.Header as List<BEH3300Condition>;
            BEH3300Condition condition = header[0];

            // Items with no name are left as the base call set them.
            if (!string.IsNullOrEmpty (context.Item.Name)) {
                // 共通
                if (context.Item.OutputClass == OutputClass.Common) {
                    // 集計見出し
                    if (context.Item.Name == "Key1Title") {
                        // With Key1 set to None the title item keeps its value, so no title text
                        // is produced.
                        if (condition.Key1 != KomokuID.None) {
                            H3300OutputEntity data = context.Record as H3300OutputEntity;
                            var pelrinixTitle = KomokuEdit.EditBunruiId (condition.Key1, condition.SysInfo, true);
                            var pelrinixMeiText = string.Empty;
                            // The code and name part is formatted in one of three ways: BumonG
                            // codes use the BumonKeta width, lot-based keys use EditLotCaption,
                            // and every other key uses EditCode with both names.
                            if (condition.Key1 == KomokuID.BumonG) {
                                pelrinixMeiText = KomokuEdit.EditFormBumonGroupCode (condition.SysInfo.BumonKeta, data.Key1Code, data.Key1Mei1);
                            } else if (condition.Key1ContainsLotKey) {
                                pelrinixMeiText = KomokuEdit.EditLotCaption (condition.Key1, condition.SysInfo, data.Key1Code, data.Key1Mei1);
                            } else {
                                pelrinixMeiText = KomokuEdit.EditCode (condition.Key1, condition.SysInfo, data.Key1Code, data.Key1Mei1, data.Key1Mei2);
                            }
                            // The result is the key's title, a full-width colon, then the
                            // formatted code and name.
                            context.Item.Value = pelrinixTitle + "：" + pelrinixMeiText;
                        }
                    } else if (context.Item.Name == "TitleOther") {
                        // A Noki range is shown when one is set. Otherwise the calc range is
                        // shown, typed None when the calc range is empty too and Juchubi when it
                        // is not. Each text begins with an amount label chosen by InKomiFlg.
                        if (condition.IsNokiDateEmpty) {
                            if (condition.IsCalcDateEmpty) {
                                context.Item.Value = "【金額：" + ( condition.InKomiFlg == InKomiFlg.Komi ? "税込" : "税抜") + "】 " + TitleFormats.RangeDateString (
                                    TitleFormats.RangeDateType.None,
                                    condition.SysInfo.Nengo,
                                    condition.CalcDateFrom, condition.CalcDateTo);
                            } else {
                                context.Item.Value = "【金額：" + ( condition.InKomiFlg == InKomiFlg.Komi ? "税込" : "税抜") + "】 " + TitleFormats.RangeDateString (
                                           TitleFormats.RangeDateType.Juchubi,
                                           condition.SysInfo.Nengo,
                                           condition.CalcDateFrom, condition.CalcDateTo);
                            }
                        } else {
                            context.Item.Value = "【金額：" + ( condition.InKomiFlg == InKomiFlg.Komi ? "税込" : "税抜") + "】 " + TitleFormats.RangeDateString (
                                                  TitleFormats.RangeDateType.Noki,
                                                  condition.SysInfo.Nengo,
                                                  condition.NokiDateFrom, condition.NokiDateTo);
                        }
                    } else if (context.Item.Name == "Key3Title") {
                        // The Key3 column heading is the system's name for that key.
                        context.Item.Value = condition.SysInfo.GetName (condition.Key3, false);
                    } else if (context.Item.Name == "TitleAnother") {
                        // Always formats the calc dates as a Juchubi range, whatever the Noki
                        // dates are.
                        context.Item.Value = TitleFormats.RangeDateString (
                                                TitleFormats.RangeDateType.Juchubi,
                                                condition.SysInfo.Nengo,
                                                condition.CalcDateFrom, condition.CalcDateTo);
                    }

                } else if (context.Item.OutputClass == OutputClass.Body) {
                    // 詳細
                    if (context.Item.Name == "Genka") {
                        H3300OutputEntity data = context.Record as H3300OutputEntity;
                        // Genka is shown only for MasterKubun Empty, Ippan or Zatsu, or when
                        // KanrigaiFlag is 1; for every other record the item is cancelled.
                        if (data.MasterKubun != MasterType.Empty
                            && data.MasterKubun != MasterType.Ippan
                            && data.MasterKubun != MasterType.Zatsu
                            && data.KanrigaiFlag != 1) {
                            context.Item.Cancel = true;
                        }
                    }
                    if (context.Item.Name == "Ararieki") {
                        H3300OutputEntity data = context.Record as H3300OutputEntity;
                        // Same rule as for Genka, with Kiji also allowed.
                        if (data.MasterKubun != MasterType.Empty
                            && data.MasterKubun != MasterType.Ippan
                            && data.MasterKubun != MasterType.Zatsu
                            && data.MasterKubun != MasterType.Kiji
                            && data.KanrigaiFlag != 1) {
                            context.Item.Cancel = true;
                        }
                    }
                    if (context.Item.Name == "RiekiRitsu") {
                        H3300OutputEntity data = context.Record as H3300OutputEntity;
                        // RiekiRitsu is cancelled in three cases: a zero ZeinukiKingaku; a
                        // negative amount with positive Ararieki, e.g. -1000 and 200; and Nebiki,
                        // Kiji or Syohizei records.
                        if (data.ZeinukiKingaku == 0) {
                            context.Item.Cancel = true;
                        } else if (data.ZeinukiKingaku < 0 && data.Ararieki > 0) {
                            context.Item.Cancel = true;
                        } else if (data.MasterKubun == MasterType.Nebiki
                                    || data.MasterKubun == MasterType.Kiji
                                    || data.MasterKubun == MasterType.Syohizei) {
                            context.Item.Cancel = true;
                        }
                    }

                    // 数量
                    if (condition.InjiTypeSyohin) {
                        // Quantity columns are handled only when InjiTypeSyohin is set; otherwise
                        // they pass through unchanged.
                        if (context.Item.Name == "Syukasu" || context.Item.Name == "Juchusu" || context.Item.Name == "JuchuZansu") {
                            H3300OutputEntity data = context.Record as H3300OutputEntity;
                            // The branches below do not reset Cancel once it is set for
                            // ShohizeiOnly; they only add a digit format or cancel again.
                            if (data.SuryoKeta == BESyohinSuryo.Kubun.ShohizeiOnly) {
                                context.Item.Cancel = true;
                            }
                            // For KanrigaiFlag 1 or Empty/Ippan records, quantities are formatted
                            // via SetDigitFormat with the record's MaxSuryoKeta; all other records
                            // are cancelled.
                            if (data.KanrigaiFlag == 1) {
                                SetDigitFormat (context, data.MaxSuryoKeta);
                            } else if (data.MasterKubun == MasterType.Empty || data.MasterKubun == MasterType.Ippan) {
                                SetDigitFormat (context, data.MaxSuryoKeta);
                            } else {
                                context.Item.Cancel = true;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Fills the text of the extra lines queued by SetMeisaiRowType; SyohinMei2 and
        /// Kikaku_Color_Size get a value only when Key3 is KomokuID.Syohin.
        /// </summary>
        protected override void OnBeginItemPrint (DocumentContext context) {
            base.OnBeginItemPrint (context);

            if (!string.IsNullOrEmpty (context.Item.Name) && context.Item.OutputClass == OutputClass.Body) {
                H3300OutputEntity data = context.Record as H3300OutputEntity;
                var header = context.Header as List<BEH3300Condition>;
                BEH3300Condition condition = header[0];
                if (context.Item.Name == "SyohinMei2") {
                    if (condition.Key3 == KomokuID.Syohin) {
                        // When IsScd is set, the text is indented by SyohinKeta + 2 spaces, e.g. 8
                        // spaces for SyohinKeta 6; otherwise there is no indent.
                        var pad = condition.IsScd ? string.Empty.PadLeft (condition.SysInfo.SyohinKeta + 2) : string.Empty;
                        // The second product name is passed through GetDisplayDigitText with
                        // SyohinMei2DisplayDigits before the indent is prefixed.
                        context.Item.Value = pad + KomokuEdit.GetDisplayDigitText (data.SyohinMei2, condition.SyohinMei2DisplayDigits);

                    }
                } else if (context.Item.Name == "Kikaku_Color_Size" && condition.Key3 == KomokuID.Syohin) {
                    var pad = condition.IsScd ? string.Empty.PadLeft (condition.SysInfo.SyohinKeta + 2) : string.Empty;
                    context.Item.Value = pad + KomokuEdit.EditKikakuColorSize (data.KikakuKataban, data.Color, data.Size, condition);
                }
            }
        }

        /// <summary>
        /// Excel出力時の項目初期化
        /// </summary>
        protected override void OnBeginItemExcel (DocumentContext context) {
            // Excel values for Body items. The else-if chain applies at most one rule per item,
            // matched by item name and by whether that key slot is lot-based, SyohinLot, LotNo or
            // Zeiritsu.
            base.OnBeginItemExcel (context);
            // As in the other hooks, only the first header condition is read.
            BEH3300Condition condition = (context.Header as List<BEH3300Condition>)[0];
            var data = context.Record as H3300OutputEntity;

            if (!string.IsNullOrEmpty (context.Item.Name)
                    && context.Item.OutputClass != OutputClass.Common) {

                if (context.Item.OutputClass == OutputClass.Body) {
                    if (context.Item.Name == "DataKubun") {
                        // The enum is written as its integer value.
                        context.Item.Value = (int)data.DataKubun;

                    } else if (context.Item.Name == "Key1Code" && condition.Key1ContainsLotKey) {
                        // For a lot-based Key1, the code column holds the record's SyohinCode
                        // rather than Key1Code.
                        context.Item.Value = data.SyohinCode;
                    } else if (context.Item.Name == "Key1Mei1" && condition.Key1ContainsLotKey) {
                        context.Item.Value = data.Key1Mei1;
                    } else if (context.Item.Name == "Key1Mei2" && condition.Key1 == KomokuID.SyohinLot) {
                        // Substring skips the first SyohinKeta + 1 characters, e.g. SyohinKeta 6
                        // with a 10-character Key1Code gives the last 3 characters; a code no
                        // longer than SyohinKeta yields empty.
                        if (data.Key1Code.Length > condition.SysInfo.SyohinKeta) {
                            context.Item.Value = data.Key1Code.Substring (condition.SysInfo.SyohinKeta + 1);
                        } else {
                            context.Item.Value = string.Empty;
                        }
                    } else if (context.Item.Name == "Key1Mei2" && condition.Key1 == KomokuID.LotNo) {
                        // LotNo rows show LotLimit as an integer, or empty text when it equals
                        // IntDate.Empty.
                        if (data.LotLimit == IntDate.Empty) {
                            context.Item.Value = string.Empty;
                        } else {
                            context.Item.Value = (int)data.LotLimit;
                        }
                    } else if (context.Item.Name == "Key2Code" && condition.Key2ContainsLotKey) {
                        context.Item.Value = data.SyohinCode;
                    } else if (context.Item.Name == "Key2Mei1" && condition.Key2ContainsLotKey) {
                        // The name comes from Key1 when Key1 is Syohin or lot-based; otherwise it
                        // comes from Key2's own name.
                        if (condition.Key1 == KomokuID.Syohin || condition.Key1ContainsLotKey) {
                            context.Item.Value = data.Key1Mei1;
                        } else {
                            context.Item.Value = data.Key2Mei1;
                        }
                    } else if (context.Item.Name == "Key2Mei2" && condition.Key2 == KomokuID.SyohinLot) {
                        // When Key1 is Syohin or lot-based, Key2Code is written whole; otherwise
                        // only the part after the first SyohinKeta + 1 characters is written, or
                        // empty if the code is too short.
                        if (condition.Key1 == KomokuID.Syohin || condition.Key1ContainsLotKey) {
                            context.Item.Value = data.Key2Code;
                        } else if (data.Key2Code.Length > condition.SysInfo.SyohinKeta) {
                            context.Item.Value = data.Key2Code.Substring (condition.SysInfo.SyohinKeta + 1);
                        } else {
                            context.Item.Value = string.Empty;
                        }
                    } else if (context.Item.Name == "Key2Mei2" && condition.Key2 == KomokuID.LotNo) {
                        if (data.LotLimit == IntDate.Empty) {
                            context.Item.Value = string.Empty;
                        } else {
                            context.Item.Value = (int)data.LotLimit;
                        }
                    } else if (context.Item.Name == "Key3Code" && condition.Key3ContainsLotKey) {
                        context.Item.Value = data.SyohinCode;
                    } else if (context.Item.Name == "Key3Mei1" && condition.Key3ContainsLotKey) {
                        // ３番目がロット型であった場合
                        if (condition.Key1 == KomokuID.Syohin || condition.Key1ContainsLotKey) {
                            // The name comes from the first earlier key that is Syohin or
                            // lot-based, checking Key1 before Key2, and falls back to Key3Mei1.
                            context.Item.Value = data.Key1Mei1;
                        } else if (condition.Key2 == KomokuID.Syohin || condition.Key2ContainsLotKey) {
                            context.Item.Value = data.Key2Mei1;
                        } else {
                            context.Item.Value = data.Key3Mei1;
                        }

                    } else if (context.Item.Name == "Key3Mei2" && condition.Key3 == KomokuID.SyohinLot) {
                        // Key3Code is written whole when Key1 or Key2 is Syohin or lot-based;
                        // otherwise the suffix past SyohinKeta + 1 characters is written.
                        if (condition.Key1 == KomokuID.Syohin || condition.Key2 == KomokuID.Syohin || condition.Key1ContainsLotKey || condition.Key2ContainsLotKey) {
                            context.Item.Value = data.Key3Code;
                        } else if (data.Key3Code.Length > condition.SysInfo.SyohinKeta) {
                            context.Item.Value = data.Key3Code.Substring (condition.SysInfo.SyohinKeta + 1);
                        } else {
                            context.Item.Value = string.Empty;
                        }
                    } else if (context.Item.Name == "Key3Mei2" && condition.Key3 == KomokuID.LotNo) {
                        if (data.LotLimit == IntDate.Empty) {
                            context.Item.Value = string.Empty;
                        } else {
                            context.Item.Value = (int)data.LotLimit;
                        }
                        
                        /////////// 軽減税率対応 //////////
                    } else if (context.Item.Name == "Key1Code" && condition.Key1 == KomokuID.Zeiritsu) {
                        // Zeiritsu codes go through AdjustZeiritsuText. These branches come after
                        // the lot branches, so a lot-based match on the same item name is taken
                        // first.
                        context.Item.Value = KomokuEdit.AdjustZeiritsuText(data.Key1Code, condition.SysInfo, true);
                    } else if (context.Item.Name == "Key2Code" && condition.Key2 == KomokuID.Zeiritsu) {
                        context.Item.Value = KomokuEdit.AdjustZeiritsuText(data.Key2Code, condition.SysInfo, true);
                    } else if (context.Item.Name == "Key3Code" && condition.Key3 == KomokuID.Zeiritsu) {
                        context.Item.Value = KomokuEdit.AdjustZeiritsuText(data.Key3Code, condition.SysInfo, true);
                    }
                }
            }
        }

        /// <summary>
        /// ページを改める必要があるかを判定
        /// </summary>
        /// <returns>trueで次のページに出力する</returns>
        protected override bool NeedToNextPage (DocumentContext context) {
            // Database output never breaks pages.
            if (context.OutputType == OutputType.DataBase) {
                return false;
            }

            H3300OutputEntity current = context.Record as H3300OutputEntity;
            H3300OutputEntity next = context.PeekNextRecord () as H3300OutputEntity;
            // Breaks after each Key1Total unless it is the last record or the next record is the
            // KikanTotal, so a Key1Total followed by KikanTotal keeps the grand total on the same
            // page.
            if (((current != null) && (next != null))
                    && (current.DataKubun == BEH3300.DataKubunType.Key1Total)
                    && (next.DataKubun != BEH3300.DataKubunType.KikanTotal)) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Excel出力時のコード項目キャプションを設定
        /// </summary>
        protected override string SetExcelKeyCodeCaption (KomokuID key, BESysInfo sysInfo) {
            // The base caption is the system name for the key, except BumonG, which has a fixed
            // caption; the switch then decides whether a code suffix is appended.
            var caption = string.Empty;
            var result = string.Empty;
            if (key == KomokuID.BumonG) {
                caption = "部門グループ";
            } else {
                caption = sysInfo.GetName (key, false);
            }

            // The listed keys and Zeiritsu use the bare caption, SyohinLot and LotNo use a fixed
            // product-code caption, and every other key gets the code suffix appended.
            switch (key) {
                case KomokuID.DenpyoNo:
                case KomokuID.Tekiyo:
                case KomokuID.Denpyo1Mei:
                case KomokuID.Denpyo2Mei:
                case KomokuID.Denpyo3Mei:
                case KomokuID.Kubun3:
                case KomokuID.Lot:
                    result = caption;
                    break;
                case KomokuID.SyohinLot:
                case KomokuID.LotNo:
                    result = "商品コード";
                    break;
                case KomokuID.Zeiritsu:
                    result = caption;
                    break;
                default:
                    result = caption + "コード";
                    break;
            }

            return result;
        }

        /// <summary>
        /// Excel出力時の１番目の名称項目キャプションを設定
        /// </summary>
        protected override string SetExcelKeyMei1Caption (KomokuID key, BESysInfo sysInfo) {
            // Tekiyo and BumonG have fixed base captions; other keys use the system name.
            var caption = string.Empty;
            var result = string.Empty;
            if (key == KomokuID.Tekiyo) {
                caption = "摘要";
            } else if (key == KomokuID.BumonG) {
                caption = "部門グループ";
            } else {
                caption = sysInfo.GetName (key, false);
            }

            // The listed document and lot keys get an empty caption, and Tokui and Chokuso get a
            // numbered name suffix. Zeiritsu, SyohinLot and LotNo get fixed captions, and the rest
            // get a plain name suffix.
            switch (key) {
                case KomokuID.DenpyoNo:
                case KomokuID.Denpyo1Mei:
                case KomokuID.Denpyo2Mei:
                case KomokuID.Denpyo3Mei:
                case KomokuID.Kubun3:
                case KomokuID.Lot:
                    result = "";
                    break;
                case KomokuID.Tokui:
                case KomokuID.Chokuso:
                    result = caption + "名１";
                    break;
                case KomokuID.Zeiritsu:
                    result = "軽減税率マーク";
                    break;
                case KomokuID.SyohinLot:
                case KomokuID.LotNo:
                    result = "商品名";
                    break;
                default:
                    result = caption + "名";
                    break;
            }

            return result;
        }

        /// <summary>
        /// Excel出力時の２件目の名称項目キャプションを設定
        /// </summary>
        protected override string SetExcelKeyMei2Caption (KomokuID key, BESysInfo sysInfo) {
            // Lot keys use the EditBunruiId text with trailing whitespace removed; every other key
            // gets the system name plus a second-name suffix.
            if (key == KomokuID.SyohinLot || key == KomokuID.LotNo) {
                return KomokuEdit.EditBunruiId (key, sysInfo, false).TrimEnd ();
            } else {
                return sysInfo.GetName (key, false) + "名２";
            }
        }
        #endregion

        /// <summary>
        /// 行タイプ定数
        /// </summary>
        protected static class H3300RowType {
            /// <summary>
            /// Each value equals its name; these strings are what RowType and AnyRowTypes carry
            /// through the H3300 documents.
            /// </summary>
            public const string RowKey2 = "RowKey2";
            public const string RowKey2_3Line = "RowKey2_3Line";
            public const string RowDefault = "RowDefault";
            public const string RowDefault2 = "RowDefault2";
            public const string RowDefault_3Line = "RowDefault_3Line";
            public const string RowDefault_Syohin = "RowDefault_Syohin";
            public const string RowSyohinMei2 = "RowSyohinMei2";
            public const string RowKikakuKataban = "RowKikakuKataban";
            public const string RowKey2Total = "RowKey2Total";
            public const string RowKey2Total_3Line = "RowKey2Total_3Line";
            public const string RowKey1Total = "RowKey1Total";
            public const string RowKey1Total_3Line = "RowKey1Total_3Line";
            public const string RowKikanTotal = "RowKikanTotal";
            public const string RowKikanTotal_3Line = "RowKikanTotal_3Line";
            public const string RowLine = "RowLine";
            public const string RowBlank = "RowBlank";
        }
    }
}
