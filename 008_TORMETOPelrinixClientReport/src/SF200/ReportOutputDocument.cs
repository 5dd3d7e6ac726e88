/*
 * Produces the SF200 transfer detail report by overriding hooks of the base output document. Each
 * record's DataKubun picks a row type, and detail records may also collect sub-row types for
 * product name 2 and for spec/color/size. In print output, those sub-rows plus separator-line and
 * blank rows are inserted around records, and page breaks are requested. In Excel output,
 * insertion and page-break logic is skipped; instead the sheet name, numeric cell values and
 * caption texts are set. Item hooks fill values by item name. Every key, padding and display-digit
 * decision is taken from the first condition in context.Header. AnyRowTypes, filled in SetRowType,
 * is read again by OnBeforeRecordOutput and OnAfterRecordOutput.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.SF200
{
    /// <summary>
    /// 移動明細表帳票の出力ドキュメントクラスです。
    /// </summary>
    internal class ReportOutputDocument :
        PelrinixReportOutputDocumentBase<BESF200Condition>
    {
        /// <summary>
        /// <see cref="ReportOutputDocument"/> クラスのインスタンスを初期化します。
        /// </summary>
        public ReportOutputDocument() {
        }

        /// <summary>
        /// ページ出力開始時の処理を実行します。
        /// </summary>
        /// <param name="context">
        /// 出力項目を提供する <see cref="DocumentContext"/>。
        /// </param>
        protected override void OnBeginPage(DocumentContext context) {
            // The base page handling runs first, so the Excel sheet name set next is not replaced
            // by it.
            base.OnBeginPage(context);
            if (context.OutputType == OutputType.Excel) {
                context.SheetName = "振替明細表";
            }
        }

        /// <summary>
        /// データの行数に従って実行される行タイプを設定する処理を実行します。
        /// </summary>
        /// <param name="context"> 
        /// 出力項目を提供する <see cref="DocumentContext"/>。
        /// </param>
        protected virtual void SetMeisaiRowType(DocumentContext context) {
            // Only header[0] is used, so the header list has to contain at least one condition.
            var header = context.Header as List<BESF200Condition>;
            SF200OutputEntity outputEntity = context.Record as SF200OutputEntity;

            // The name 2 type is added before the spec type, and OnAfterRecordOutput inserts rows
            // in list order. As a result the name 2 row always comes first under the detail.
            if (HasSyohinMei2Row(header[0], outputEntity.SyohinMei2)) {
                outputEntity.AnyRowTypes.Add(SF200RowType.RowDefault_SyohinMei2);
            }

            if (HasKikakuRow(header[0], outputEntity)) {
                outputEntity.AnyRowTypes.Add(SF200RowType.RowDefault_Kikaku);
            }
        }
        /// <summary>
        /// 帳票行タイプ設定時の処理を実行します。
        /// </summary>
        /// <param name="context">
        /// 出力項目を提供する <see cref="DocumentContext"/>。
        /// </param>
        protected override void SetRowType(DocumentContext context) {
            SF200OutputEntity outputEntity = context.Record as SF200OutputEntity;
            // Cleared for every record, before the switch, so sub-row types never carry over from
            // an earlier detail. Only Meisai records refill it.
            outputEntity.AnyRowTypes.Clear();
            // A DataKubun not listed here leaves RowType as it already was on the entity.
            switch (outputEntity.DataKubun) {
                //データ区分： ヘッダー行
                case BESF200.DataKubunType.Header:
                    outputEntity.RowType = SF200RowType.RowKey2;
                    break;
                //データ区分： 明細行
                case BESF200.DataKubunType.Meisai:
                    outputEntity.RowType = SF200RowType.RowDefault;
                    // Called after RowType is set, so the detail always has RowDefault plus zero,
                    // one or two sub-row types.
                    SetMeisaiRowType(context);
                    break;
                //データ区分： 小計行
                case BESF200.DataKubunType.SyoukeiKubun2:
                    outputEntity.RowType = SF200RowType.RowKey2Kei;
                    break;
                case BESF200.DataKubunType.SyoukeiKubun1:
                    outputEntity.RowType = SF200RowType.RowKey1Kei;
                    break;
            }
        }

        /// <summary>
        /// レコード出力前の処理を実行します。
        /// </summary>
        /// <param name="context">
        /// 出力項目を提供する <see cref="DocumentContext"/>。
        /// </param>
        protected override void OnBeforeRecordOutput(DocumentContext context) {
            // Excel output gets no fit check and no separator rows; the later hooks skip Excel in
            // the same way.
            if (context.OutputType == OutputType.Excel) {
                return;
            }

            SF200OutputEntity outputEntity = context.Record as SF200OutputEntity;
            // For the two subtotal kinds, a copy of the record with a separator-line row type
            // (RowKey2Line or RowKey1Line) is inserted via InsertRow from this hook.
            if (outputEntity.DataKubun == BESF200.DataKubunType.Meisai) {
                // The list is copied so the main row type can be included in the fit check without
                // adding it to AnyRowTypes, which OnAfterRecordOutput later inserts as extra rows.
                // Example: a detail with name 2 and spec checks [RowDefault_SyohinMei2,
                // RowDefault_Kikaku, RowDefault].
                List<string> rowTypes = new List<string>(outputEntity.AnyRowTypes);
                rowTypes.Add(outputEntity.RowType);
                // If the main row and all its sub-rows together fail IsPrintAbleRow, NextPage is
                // set.
                if (!context.IsPrintAbleRow(rowTypes)) {
                    context.NextPage = true;
                }
            } else if (outputEntity.DataKubun == BESF200.DataKubunType.SyoukeiKubun2) {
                //2軸ヘッダー行追加
                InsertRow(new SF200OutputEntity(outputEntity) {
                    RowType = SF200RowType.RowKey2Line
                });
            } else if (outputEntity.DataKubun == BESF200.DataKubunType.SyoukeiKubun1) {
                //1軸ヘッダー行追加
                InsertRow(new SF200OutputEntity(outputEntity) {
                    RowType = SF200RowType.RowKey1Line
                });
            }
        }

        /// <summary>
        /// 項目出力開始時の受け渡し処理を実行します。
        /// </summary>
        /// <param name="context">
        /// 出力項目を提供する <see cref="DocumentContext"/>。
        /// </param>
        protected override void OnBeginItemCommon(DocumentContext context) {
            // The base common handling runs first; the item values set below then take effect for
            // both print and Excel.
            base.OnBeginItemCommon(context);

            // Only named Table items are handled here; caption items are handled in the print and
            // Excel hooks.
            if (!PelrinixStringTool.IsNullOrEmpty(context.Item.Name) &&
                context.Item.OutputClass != OutputClass.None &&
                context.Item.OutputClass == OutputClass.Table) {
                var header = context.Header as List<BESF200Condition>;
                SF200OutputEntity outputEntity = context.Record as SF200OutputEntity;

                // Shows the opposite side of the transfer: with Key1 equal to TyoubaSokoKey1 it
                // shows NyukaSoko, otherwise SyukaSoko. The AiteSokoCaption items use the same
                // rule.
                if (context.Item.Name == "AiteSokoCode") {
                    if (header[0].Key1 == KomokuID.TyoubaSokoKey1) {
                        context.Item.Value = outputEntity.NyukaSoko;
                    } else {
                        context.Item.Value = outputEntity.SyukaSoko;
                    }
                } else if (context.Item.Name == "Suryo") {
                    // The number format comes from each record's own Keta fields, so the digit
                    // count can differ from row to row.
                    SetDigitFormat(context, outputEntity.SuryoKeta);
                } else if (context.Item.Name == "Tanka") {
                    SetDigitFormat(context, outputEntity.TankaKeta);
                } else if (context.Item.Name == "Irisu") {
                    SetDigitFormat(context, outputEntity.IrisuKeta);
                } else if (context.Item.Name == "Hakosu") {
                    SetDigitFormat(context, outputEntity.HakosuKeta);
                }
            }
        }

        /// <summary>
        /// 出力項目出力開始時の受け渡し処理を実行します。
        /// </summary>
        /// <param name="context">
        /// 出力項目を提供する <see cref="DocumentContext"/>。
        /// </param>
        protected override void OnBeginItemPrint(DocumentContext context) {
            base.OnBeginItemPrint(context);

            // This is read before the name check and used only by the branches below that need the
            // condition.
            var header = context.Header as List<BESF200Condition>;

            if (!PelrinixStringTool.IsNullOrEmpty(context.Item.Name)) {
                if (context.Item.OutputClass == OutputClass.None) {
                    if (context.Item.Name == "SokoTitle") {
                        SF200OutputEntity outputEntity = context.Record as SF200OutputEntity;
                        // The title is the bunrui text for Key1, the "：" separator, and then the
                        // record's Key1 code and name as formatted by EditCode.
                        string key =
                            KomokuEdit.EditBunruiId(header[0].Key1, header[0].SysInfo, true);
                        context.Item.Value = key + "：" +
                            KomokuEdit.EditCode(header[0].Key1, header[0].SysInfo,
                                outputEntity.Key1Code, outputEntity.Key1Mei1);
                    } else if (context.Item.Name == "TitleOther") {
                        // Prints the condition's calculated date range, formatted using the Nengo
                        // setting.
                        context.Item.Value =
                            KomokuEdit.EditDateFromTo(header[0].SysInfo.Nengo,
                                header[0].CalcDateFrom, header[0].CalcDateTo);
                    } else if (context.Item.Name == "AiteSokoCaption") {
                        // The caption names the other key: with Key1 equal to TyoubaSokoKey1 it
                        // shows the name of TyoubaSokoKey2, otherwise the name of TyoubaSokoKey1.
                        if (header[0].Key1 == KomokuID.TyoubaSokoKey1) {
                            context.Item.Value =
                                header[0].SysInfo.GetName(KomokuID.TyoubaSokoKey2, false);
                        } else {
                            context.Item.Value =
                                header[0].SysInfo.GetName(KomokuID.TyoubaSokoKey1, false);
                        }
                    } else if (context.Item.Name == "SyohinCaption") {
                        // When the product code is shown, SyohinKeta + 2 spaces are put in front.
                        // Example: SyohinKeta 13 gives 15 spaces. The same padding is used by the
                        // name 2 and spec captions and values, so they line up.
                        string padString = string.Empty;
                        if (header[0].IsScd) {
                            padString =
                                padString.PadLeft(header[0].SysInfo.SyohinKeta + 2);
                        }
                        context.Item.Value = padString + "商      品";
                    } else if (context.Item.Name == "Kikaku_Color_SizeCaption") {
                        string padString = string.Empty;
                        if (header[0].IsScd) {
                            padString =
                                padString.PadLeft(header[0].SysInfo.SyohinKeta + 2);
                        }
                        context.Item.Value = padString +
                            KomokuEdit.EditKikakuColorSizeCaption(
                                header[0].SysInfo.KikakuMei, header[0].SysInfo.ColorMei,
                                header[0].SysInfo.SizeMei, header[0]);
                    }
                } else if (context.Item.OutputClass == OutputClass.Table) {
                    SF200OutputEntity outputEntity = context.Record as SF200OutputEntity;
                    if (context.Item.Name == "Key2Title") {
                        // When Key2 is None, no value is assigned here, and the item keeps
                        // whatever the base hook set.
                        if (header[0].Key2 != KomokuID.None) {
                            context.Item.Value =
                                "■" +
                                KomokuEdit.EditCode(header[0].Key2, header[0].SysInfo, 
                                outputEntity.Key2Code,
                                outputEntity.Key2Mei1);
                        }
                    } else if (context.Item.Name == "SyohinMei") {
                        // Unlike the other product fields, the name is not prefixed with spaces;
                        // instead its display digits are widened by the pad. Example: IsScd,
                        // SyohinKeta 13 and SyohinMeiDisplayDigits 40 pass 55 to
                        // GetDisplayDigitText.
                        int padCount = header[0].IsScd ?
                            header[0].SysInfo.SyohinKeta + 2 : 0;
                        context.Item.Value =
                            KomokuEdit.GetDisplayDigitText(outputEntity.SyohinMei,
                            padCount + header[0].SyohinMeiDisplayDigits);
                    } else if (context.Item.Name == "SyohinMei2") {
                        string paddingText = string.Empty;
                        if (header[0].IsScd) {
                            paddingText =
                                paddingText.PadLeft(header[0].SysInfo.SyohinKeta + 2);
                        }
                        // The spaces are added outside GetDisplayDigitText, so only the name 2
                        // text itself is limited to SyohinMei2DisplayDigits.
                        context.Item.Value = paddingText + KomokuEdit.
                            GetDisplayDigitText(outputEntity.SyohinMei2,
                            header[0].SyohinMei2DisplayDigits);
                    } else if (context.Item.Name == "Kikaku_Color_Size") {
                        string paddingText = string.Empty;
                        if (header[0].IsScd) {
                            paddingText =
                                paddingText.PadLeft(header[0].SysInfo.SyohinKeta + 2);
                        }
                        // Only KikakuKataban goes through GetDisplayDigitText; Color and Size are
                        // passed to EditKikakuColorSize as they are.
                        context.Item.Value = paddingText + KomokuEdit.EditKikakuColorSize(
                            KomokuEdit.GetDisplayDigitText(outputEntity.KikakuKataban,
                            header[0].KikakuKatabanDisplayDigits),
                            outputEntity.Color, outputEntity.Size, header[0]);
                    }
                }
            }
        }

        /// <summary>
        /// Excel出力項目出力開始時の受け渡し処理を実行します。
        /// </summary>
        /// <param name="context">
        /// 出力項目を提供する <see cref="DocumentContext"/>。
        /// </param>
        protected override void OnBeginItemExcel(DocumentContext context) {
            base.OnBeginItemExcel(context);

            if (!PelrinixStringTool.IsNullOrEmpty(context.Item.Name)) {
                if (context.Item.OutputClass == OutputClass.None) {
                    if (context.Item.Name == "AiteSokoCaption") {
                        var header = context.Header as List<BESF200Condition>;
                        // Uses the same other-key rule as the print caption, but
                        // SetExcelKeyCodeCaption appends the code suffix to the name.
                        if (header[0].Key1 == KomokuID.TyoubaSokoKey1) {
                            context.Item.Value =
                                SetExcelKeyCodeCaption(KomokuID.TyoubaSokoKey2, header[0].SysInfo);
                        } else {
                            context.Item.Value =
                                SetExcelKeyCodeCaption(KomokuID.TyoubaSokoKey1, header[0].SysInfo);
                        }
                    }
                } else if (context.Item.OutputClass == OutputClass.Table) {
                    SF200OutputEntity outputEntity = context.Record as SF200OutputEntity;
                    if (context.Item.Name == "Furikaebi") {
                        // The enum and date values are cast to int, so the Excel cells receive
                        // numbers rather than names.
                        context.Item.Value = (int)outputEntity.Furikaebi;
                    } else if (context.Item.Name == "DataKubun") {
                        context.Item.Value = (int)outputEntity.DataKubun;
                    } else if (context.Item.Name == "LotLimit") {
                        // The object cast lets both branches of the conditional share one type. An
                        // empty date becomes an empty string instead of its int value.
                        context.Item.Value = outputEntity.LotLimit == IntDate.Empty ? (object)string.Empty : (int)outputEntity.LotLimit;
                    }
                }
            }
        }

        /// <summary>
        /// レコード出力処理完了時の後続処理を実行します。
        /// </summary>
        /// <param name="context">
        /// 出力項目を提供する <see cref="DocumentContext"/>。
        /// </param>
        protected override void OnAfterRecordOutput(DocumentContext context) {
            // Like OnBeforeRecordOutput, Excel output skips all row insertion.
            if (context.OutputType == OutputType.Excel) {
                return;
            }

            SF200OutputEntity dataRow = context.Record as SF200OutputEntity;

            if (dataRow.DataKubun == BESF200.DataKubunType.Meisai) {
                //行挿入
                dataRow.AnyRowTypes.ForEach(type => {
                    InsertRow(new SF200OutputEntity(dataRow) { RowType = type });
                });

            } else if (dataRow.DataKubun == BESF200.DataKubunType.Header ||
                dataRow.DataKubun == BESF200.DataKubunType.SyoukeiKubun2) {
                //次のレコード取得
                SF200OutputEntity nextSyosai = context.PeekNextRecord() as SF200OutputEntity;
                // The last record has no next record, so it never gets a blank row. Otherwise a
                // blank row follows a Header or SyoukeiKubun2 record only when the next record is
                // a Header or Meisai.
                if (nextSyosai != null) {
                    // 次のレコードがヘッダか明細の場合、空白行挿入
                    if (nextSyosai.DataKubun == BESF200.DataKubunType.Header ||
                        nextSyosai.DataKubun == BESF200.DataKubunType.Meisai) {
                        InsertRow(new SF200OutputEntity(dataRow)
                            { RowType = "RowBlank" });
                    }
                }
            }
        }

        /// <summary>
        /// 次の明細への改ページが必要かどうか調べます。
        /// </summary>
        /// <param name="context">
        /// 出力項目を提供する <see cref="DocumentContext"/>。
        /// </param>
        protected override bool NeedToNextPage(DocumentContext context) {

            // Excel output never breaks pages.
            if (context.OutputType == OutputType.Excel) {
                return false;
            }

            SF200OutputEntity curOutputEntity = context.Record as SF200OutputEntity;
            SF200OutputEntity nextOutputEntity = context.PeekNextRecord() as SF200OutputEntity;

            // A page break follows each SyoukeiKubun1 subtotal, except when it is the last record.
            // Either side failing the cast also yields no break.
            if (curOutputEntity != null && nextOutputEntity != null &&
               curOutputEntity.DataKubun == BESF200.DataKubunType.SyoukeiKubun1) {
                return true;
            }
            return false;
        }

        //Excelキー関連ヘッダ設定
        /// <summary>
        /// Excel出力キーのコードキャプションを設定します。
        /// </summary>
        /// <param name="key">
        /// <see cref="KomokuID"/> 。
        /// </param>
        /// <param name="sysInfo">
        /// <see cref="BESysInfo"/> 。
        /// </param>
        protected override string SetExcelKeyCodeCaption(KomokuID key, BESysInfo sysInfo) {
            // Builds the key's name, from GetName with false, followed by the literal code suffix.
            return sysInfo.GetName(key, false) + "コード";
        }

        /// <summary>
        /// Excel出力キーの名キャプションを設定します。
        /// </summary>
        /// <param name="key">
        /// <see cref="KomokuID"/> 。
        /// </param>
        /// <param name="sysInfo">
        /// <see cref="BESysInfo"/> 。
        /// </param>
        protected override string SetExcelKeyMei1Caption(KomokuID key, BESysInfo sysInfo) {
            // Same as the code caption, but with the name suffix.
            return sysInfo.GetName(key, false) + "名";
        }

        /// <summary>
        /// Excel出力キーの名２キャプションを設定します。
        /// </summary>
        /// <param name="key">
        /// <see cref="KomokuID"/> 。
        /// </param>
        /// <param name="sysInfo">
        /// <see cref="BESysInfo"/> 。
        /// </param>
        protected override string SetExcelKeyMei2Caption(KomokuID key, BESysInfo sysInfo) {
            // Same as the code caption, but with the name 2 suffix.
            return sysInfo.GetName(key, false) + "名２";
        }

        /// <summary>
        /// True only when name 2 output is enabled and the record actually has name 2 text; an
        /// empty value adds no row.
        /// </summary>
        private bool HasSyohinMei2Row(BESF200Condition condition, string syohinMei2) {
            return condition.IsSyohinMei2 && !string.IsNullOrEmpty(syohinMei2);
        }

        /// <summary>
        /// The nested checks amount to an OR: the result is true if any of spec, color or size is
        /// enabled and non-empty. Example: IsKikaku false, IsColor true with empty Color, and
        /// IsSize true with Size "L" gives true through the innermost return.
        /// </summary>
        private bool HasKikakuRow(BESF200Condition condition, SF200OutputEntity outputEntity) {
            if (!condition.IsKikaku || string.IsNullOrEmpty(outputEntity.KikakuKataban)) {
                if (!condition.IsColor || string.IsNullOrEmpty(outputEntity.Color)) {
                    return condition.IsSize && !string.IsNullOrEmpty(outputEntity.Size);
                }
            }

            return true;
        }

        /// <summary>
        /// 行タイプの定数を定義します。
        /// </summary>
        protected static class SF200RowType {

            /// <summary>
            /// 2軸ヘッダ行を示す行タイプの名称を表す値です。
            /// </summary>
            public const string RowKey2 = "RowKey2";
            /// <summary>
            /// 明細行を示す行タイプの名称を表す値です。
            /// </summary>
            public const string RowDefault = "RowDefault";
            /// <summary>
            /// 明細行(商品名2)を示す行タイプの名称を表す値です。
            /// </summary>
            public const string RowDefault_SyohinMei2 = "RowDefault_SyohinMei2";
            /// <summary>
            /// 明細行(規格)を示す行タイプの名称を表す値です。
            /// </summary>
            public const string RowDefault_Kikaku = "RowDefault_Kikaku";
            /// <summary>
            /// 2軸小計行を示す行タイプの名称を表す値です。
            /// </summary>
            public const string RowKey2Kei = "RowKey2Kei";
            /// <summary>
            /// 1軸小計行を示す行タイプの名称を表す値です。
            /// </summary>
            public const string RowKey1Kei = "RowKey1Kei";
            /// <summary>
            /// 2軸区切り線を示す行タイプの名称を表す値です。
            /// </summary>
            public const string RowKey2Line = "RowKey2Line";
            /// <summary>
            /// 1軸区切り線を示す行タイプの名称を表す値です。
            /// </summary>
            public const string RowKey1Line = "RowKey1Line";
        }
    }
}
