/*
 * Decides, for each record of a delivery note printed in customer order or in product order, which
 * template rows are printed and where extra lines go. Each class overrides three hooks of
 * H2500OutputDocumentBase. SetMeisaiRowType sets the record's RowType from its MasterKubun and
 * adds optional follow-on row names to AnyRowTypes, using option flags from the first
 * BEH2500Condition in context.Header. OnBeforeRecordOutput can request a page break or insert a
 * rule-line row ahead of a record. OnAfterRecordOutput inserts the AnyRowTypes rows and blank
 * separators after it through InsertRow. Both output hooks read the RowType and AnyRowTypes that
 * SetMeisaiRowType fills, and both do nothing for Excel output.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.OutputTools;
using DataKubunType = TORMETO.Pelrinix.BusinessEntity.BEH2500.DataKubunType;

namespace TORMETO.Pelrinix.Client.Report.H2500 {
    /// <summary>
    /// 納品書（得意先順）出力クラス
    /// </summary>
    internal class ReportOutputDocumentTokui : H2500OutputDocumentBase {

        /// <summary>
        /// 明細行タイプを決め打ちするための処理
        /// </summary>
        /// <param name="context">コンテキクスト</param>
        protected override void SetMeisaiRowType(DocumentContext context) {
            // Header must be a non-empty List<BEH2500Condition> and Record an H2500OutputEntity;
            // with the as casts, any other type gives null, and the indexing or member access
            // below then throws. next may be null, and each use of it below checks for that.
            var bes = context.Header as List<BEH2500Condition>;
            var data = context.Record as H2500OutputEntity;
            var next = context.PeekNextRecord() as H2500OutputEntity;

            // Only the first condition is read, so any further conditions in the list do not
            // affect the row type.
            var be = bes[0];
            // The SyohinMei2 row is added before the master-kind checks, so it applies to every
            // kind and sits first in AnyRowTypes, ahead of any Kikaku or RowBlank entry added
            // below.
            var hasSyohinMei2 = HasSyohinMei2Row(be, data.SyohinMei2);
            var hasKikaku = HasKikakuRow(be, data);

            if (hasSyohinMei2) {
                data.AnyRowTypes.Add("RowDefault_SyohinMei2");
            }

            // Each listed MasterKubun maps to one RowDefault_ template; a kind not listed here
            // leaves RowType unchanged by this method.
            if (data.MasterKubun == MasterType.Shohin) {
                // 商品
                data.RowType = "RowDefault_GeneralCommodity";
                if (hasKikaku) {
                    data.AnyRowTypes.Add("RowDefault_Kikaku");
                }
            } else if (data.MasterKubun == MasterType.Daibunrui) {
                // 粗利
                data.RowType = "RowDefault_CoarseCommerce";
            } else if (data.MasterKubun == MasterType.Shobunrui) {
                // 雑伝
                data.RowType = "RowDefault_PettyCharge";
            } else if (data.MasterKubun == MasterType.Waribiki) {
                // 値引
                data.RowType = "RowDefault_Discount";
            } else if (data.MasterKubun == MasterType.Setsumei) {
                // 説明（品区が説明かつ数量に値あり）
                data.RowType = "RowDefault_Article";
                // A Setsumei record with a quantity is printed as a set item. For example, Suryo 3
                // gives RowDefault_Set, plus Kikaku when hasKikaku is true, while Suryo 0 stays
                // RowDefault_Article.
                if (data.Suryo != 0) {
                    // セット品
                    data.RowType = "RowDefault_Set";
                    if (hasKikaku) {
                        data.AnyRowTypes.Add("RowDefault_Kikaku");
                    }
                } else if (next != null && next.DataKubun == DataKubunType.TekiyouIchi &&
                    data.HeaderId != next.HeaderId && be.IsZeiRitsu && be.IsZeiRitsuBetsuUchiwake && !(be.IsGokei)) {
                    // 次データが但し書きデータかつ伝票が異なる
                    // かつ「税率計の表示のみ」かつ「納品書を伝表毎に作成しない」オプション未チェック
                    // の場合に、空行を挿入する。
                    data.AnyRowTypes.Add("RowBlank");
                }
            }
        }

        /// <summary>
        /// 明細行出力前処理
        /// </summary>
        /// <param name="context">コンテキスト</param>
        protected override void OnBeforeRecordOutput(DocumentContext context) {
            // For Excel output no page break is requested and no rule-line row is inserted.
            if (context.OutputType == OutputType.Excel) {
                // Excel出力時はなにもしない
                return;
            }
            var data = context.Record as H2500OutputEntity;
            // Despite its name, next holds the previous record here, so every check below compares
            // with the record printed before this one, and null means there is none. SumPage,
            // SumKomoku and SumGokei always get a RowTotalLine before them, while SumShokei,
            // SumCurrency and SumShohinKei get one only when the previous record is not the same
            // subtotal kind or its Page variant.
            var next = context.PeekPreviousRecord() as H2500OutputEntity;
            var be = (context.Header as List<BEH2500Condition>)[0];

            if (data.DataKubun == DataKubunType.TekiyouIchi) {
                // 但し書きデータの場合、
                // 伝票毎に範囲設定されている罫線を描画するため、
                // 罫線の高さ（量）を考慮して改頁処理が必要となる。
                // 具体的には、「AnyRowTypes（高さ設定する行）＋RowType（但し書きデータ本体）」の高さを
                // 合わせた高さを得られるように改頁するかどうかを判定する必要がある。
                var types = new List<string>(data.AnyRowTypes);
                types.Add(data.RowType);
                // When IsPrintAbleRow returns false for the combined list of follow-on rows plus
                // body row, setting NextPage requests a page break before this record.
                if (!context.IsPrintAbleRow(types)) {
                    // 改頁する
                    context.NextPage = true;
                }
            } else if (data.DataKubun == DataKubunType.ShokeiTaxRate ||
                (be.IsGokei && data.DataKubun == DataKubunType.KeiRateTotal)) {
                // 税率内訳の税率計 or 税率計を伝表合計する場合の伝票合計行（または合計行）前データが税率計もしくは伝票合計行（または合計行）以外なら
                // 罫線を挿入する為の行を挿入する。
                if (next == null || (
                    next.DataKubun != DataKubunType.ShokeiTaxRate &&
                    next.DataKubun != DataKubunType.SumDenpyoNormal &&
                    next.DataKubun != DataKubunType.KeiRateTotal)) {
                    // The line is inserted only at the start of a run. If the previous record is
                    // ShokeiTaxRate, SumDenpyoNormal or KeiRateTotal, none is added, so two
                    // consecutive ShokeiTaxRate records get a single RowDenpyoTotalLine before the
                    // first.
                    InsertRow(new H2500OutputEntity(data) { RowType = "RowDenpyoTotalLine" });
                }
            } else if (data.DataKubun == DataKubunType.SumDenpyoIncome) {
                // 但し書き伝票合計行場合、前データが伝票欄が明細行以外なら
                // 罫線を挿入する為の行を挿入する。
                if (next == null || (
                    next.DataKubun != DataKubunType.ShokeiTaxRate &&
                    next.DataKubun != DataKubunType.SumDenpyoNormal &&
                    next.DataKubun != DataKubunType.KeiRateTotal &&
                    next.DataKubun != DataKubunType.SumDenpyoZakka &&
                    next.DataKubun != DataKubunType.SumDenpyoIncome)) {
                    // For SumDenpyoIncome, SumDenpyoZakka and SumDenpyoIncome also count as
                    // continuing the run, so the line is skipped after any of those five kinds.
                    InsertRow(new H2500OutputEntity(data) { RowType = "RowDenpyoTotalLine" });
                }
            } else if (data.DataKubun == DataKubunType.SumPage ||
                data.DataKubun == DataKubunType.SumKomoku ||
                data.DataKubun == DataKubunType.SumGokei ||
                (data.DataKubun == DataKubunType.SumShokei && (next == null || (
                    next.DataKubun != DataKubunType.SumShokei &&
                    next.DataKubun != DataKubunType.SumShokeiPage))) ||
                (data.DataKubun == DataKubunType.SumCurrency && (next == null || (
                    next.DataKubun != DataKubunType.SumCurrency &&
                    next.DataKubun != DataKubunType.SumCurrencyPage))) ||
                (data.DataKubun == DataKubunType.SumShohinKei && (next == null || (
                    next.DataKubun != DataKubunType.SumShohinKei &&
                    next.DataKubun != DataKubunType.SumShohinKeiPage)))) {
                // 小計行

                // DataKubunが合計:40、または
                //                  品区小計:33、通貨別小計:23などの小計で
                //                  前データがない、もしくは同じ小計・ページ小計以外の場合
                InsertRow(new H2500OutputEntity(data) { RowType = "RowTotalLine" });
            }
        }

        /// <summary>
        /// 明細行出力後処理
        /// </summary>
        /// <param name="context">コンテキスト</param>
        protected override void OnAfterRecordOutput(DocumentContext context) {
            // Excel output gets neither follow-on rows nor blank separators.
            if (context.OutputType == OutputType.Excel) {
                // Excel出力時はなにもしない
                return;
            }
            var dataRow = context.Record as H2500OutputEntity;
            // next may be null for the last record, and each use below checks it.
            var next = context.PeekNextRecord() as H2500OutputEntity;

            // In this class only TekiyouIchi records have their AnyRowTypes inserted: one
            // InsertRow per entry, in list order, each a new entity built from dataRow with
            // RowType set to that entry.
            if (dataRow.DataKubun == DataKubunType.TekiyouIchi) {
                // 但し書き場合、
                // 行タイプがある場合はそちらも出力する。
                dataRow.AnyRowTypes.ForEach(type => InsertRow(new H2500OutputEntity(dataRow) { RowType = type }));
                // A blank separator follows a TekiyouIchi record only when a Normal record comes
                // next; a following total or another TekiyouIchi gets none.
                if (next != null && next.DataKubun == DataKubunType.Normal) {
                    // 但し書き、次データが明細データなら、空行行を挿入
                    InsertRow(new H2500OutputEntity(dataRow) { RowType = "RowBlank" });
                }
            } else if (dataRow.DataKubun == DataKubunType.Normal ||
                dataRow.DataKubun == DataKubunType.KeiRateTotal ||
                dataRow.DataKubun == DataKubunType.SumDenpyoZakka ||
                dataRow.DataKubun == DataKubunType.SumDenpyoIncome ||
                dataRow.DataKubun == DataKubunType.ShokeiTaxRate ||
                dataRow.DataKubun == DataKubunType.SumDenpyoNormal ||
                dataRow.DataKubun == DataKubunType.SumKomoku ||
                dataRow.DataKubun == DataKubunType.SumKomokuPage ||
                dataRow.DataKubun == DataKubunType.SumCurrency ||
                dataRow.DataKubun == DataKubunType.SumCurrencyPage) {
                // 明細、税率計、伝表合計、小計or小計ページ
                // 場合、
                if (next != null) {
                    // 次データが明細か但し書きの場合、空行を挿入する
                    if (next.DataKubun == DataKubunType.Normal
                        || next.DataKubun == DataKubunType.TekiyouIchi) {
                        // For these detail and total kinds, a blank row is inserted only when a
                        // Normal or TekiyouIchi record follows; the last record gets none.
                        InsertRow(new H2500OutputEntity(dataRow) { RowType = "RowBlank" });
                    }
                }
            }
        }
    }

    /// <summary>
    /// 納品書（商品順）出力クラス
    /// </summary>
    internal class ReportOutputDocumentSyohin : H2500OutputDocumentBase {

        /// <summary>
        /// 明細行タイプを決め打ちするための処理
        /// </summary>
        /// <param name="context">コンテキクスト</param>
        protected override void SetMeisaiRowType(DocumentContext context) {
            // The preconditions match the customer-order class: Header must hold at least one
            // BEH2500Condition, and only the first is read.
            var bes = context.Header as List<BEH2500Condition>;
            var data = context.Record as H2500OutputEntity;

            var be = bes[0];
            var hasSyohinMei2 = HasSyohinMei2Row(be, data.SyohinMei2);
            var hasKikaku = HasKikakuRow(be, data);
            // hasKey3 is true when PelrinixStringTool.IsNullOrEmpty is false for Key3Mei2.
            // hasVoucherNo also needs the IsMitNo2 option, so DenpyoNo2 is ignored when that
            // option is off.
            var hasKey3 = !PelrinixStringTool.IsNullOrEmpty(data.Key3Mei2);
            var hasVoucherNo = be.IsMitNo2 && !PelrinixStringTool.IsNullOrEmpty(data.DenpyoNo2);

            if (data.MasterKubun == MasterType.Shohin) {
                // 商品
                data.RowType = "RowDefault_GeneralCommodity";
                // With a Kikaku row the order of AnyRowTypes is fixed. hasKey3 with hasSyohinMei2
                // gives Mei2, SyohinMei2, Kikaku; hasKey3 alone gives Mei2, Kikaku; hasSyohinMei2
                // alone gives SyohinMei2_2, Kikaku; neither gives Kikaku2 alone.
                if (hasKikaku) {
                    // 規格ありの場合
                    if (hasKey3) {
                        data.AnyRowTypes.Add("RowDefault_Mei2");
                        if (hasSyohinMei2) {
                            data.AnyRowTypes.Add("RowDefault_SyohinMei2");
                        }
                        data.AnyRowTypes.Add("RowDefault_Kikaku");
                    } else {
                        if (hasSyohinMei2) {
                            data.AnyRowTypes.Add("RowDefault_SyohinMei2_2");
                            data.AnyRowTypes.Add("RowDefault_Kikaku");
                        } else {
                            data.AnyRowTypes.Add("RowDefault_Kikaku2");
                        }
                    }
                } else {
                    // 規格ない場合
                    if (be.InjiTypeSyohin || hasVoucherNo) {
                        // 品名１２、品名
                        // または
                        // 伝票番号
                        // の場合
                        if (hasSyohinMei2) {
                            // When both SyohinMei2 and Key3Mei2 are present, Mei2 comes before
                            // SyohinMei2; with SyohinMei2 alone, the single SyohinMei2_2 row is
                            // used instead.
                            if (hasKey3) {
                                // 管理欄２に値が入っていた場合、以下の通り出力
                                data.AnyRowTypes.Add("RowDefault_Mei2");
                                data.AnyRowTypes.Add("RowDefault_SyohinMei2");
                            } else {
                                data.AnyRowTypes.Add("RowDefault_SyohinMei2_2");
                            }
                        } else {
                            // 管理欄２に値が入っていた場合
                            if (hasVoucherNo || hasKey3) {
                                // A voucher number alone is enough here. For example, IsMitNo2
                                // set, DenpyoNo2 present, and no SyohinMei2 or Key3Mei2 give
                                // AnyRowTypes of just RowDefault_Mei2.
                                data.AnyRowTypes.Add("RowDefault_Mei2");
                            }
                        }
                    }
                }
            } else {
                // For master kinds other than Shohin, Daibunrui, Shobunrui and Waribiki, RowType
                // is not set here, yet the extra-row rules below still run for them.
                if (data.MasterKubun == MasterType.Daibunrui) {
                    // 粗利
                    data.RowType = "RowDefault_CoarseCommerce";
                } else if (data.MasterKubun == MasterType.Shobunrui) {
                    // 雑伝
                    data.RowType = "RowDefault_PettyCharge";
                } else if (data.MasterKubun == MasterType.Waribiki) {
                    // 値引
                    data.RowType = "RowDefault_Discount";
                }

                // 商品と同じ処理
                if (be.InjiTypeSyohin || hasVoucherNo) {
                    // These rules repeat the no-Kikaku Shohin branch, so the same flags produce
                    // the same AnyRowTypes whatever the master kind.
                    if (hasSyohinMei2) {
                        // 管理欄２に値が入っていた場合、以下の通り出力
                        if (hasKey3) {
                            data.AnyRowTypes.Add("RowDefault_Mei2");
                            data.AnyRowTypes.Add("RowDefault_SyohinMei2");
                        } else {
                            data.AnyRowTypes.Add("RowDefault_SyohinMei2_2");
                        }
                    } else {
                        // 管理欄２に値が入っていた場合
                        if (hasVoucherNo || hasKey3) {
                            data.AnyRowTypes.Add("RowDefault_Mei2");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 明細行出力前処理
        /// </summary>
        /// <param name="context">コンテキスト</param>
        protected override void OnBeforeRecordOutput(DocumentContext context) {
            if (context.OutputType == OutputType.Excel) {
                // Excel出力時はなにもしない
                return;
            }
            var data = context.Record as H2500OutputEntity;
            // prev may be null for the first record. Unlike the customer-order class, this one
            // inserts RowKeyTotalLine before SumPage, SumKomoku, SumShokei and SumCurrency
            // records, and RowTotalLine only before SumGokei and SumShohinKei. SumShokei,
            // SumCurrency and SumShohinKei are skipped when the previous record is the same kind
            // or its Page variant.
            var prev = context.PeekPreviousRecord() as H2500OutputEntity;

            if (data.DataKubun == DataKubunType.TekiyouIchi) {
                // 但し書きデータの場合、
                // 伝票毎に範囲設定されている罫線を描画するため、
                // 罫線の高さ（量）を考慮して改頁処理が必要となる。
                // 具体的には、「AnyRowTypes（高さ設定する行）＋RowType（但し書きデータ本体）」の高さを
                // 合わせた高さを得られるように改頁するかどうかを判定する必要がある。
                var types = new List<string>(data.AnyRowTypes);
                // As in the customer-order class, the body row type is appended to a new list so
                // that AnyRowTypes itself stays unchanged for OnAfterRecordOutput.
                types.Add(data.RowType);
                // A false result from IsPrintAbleRow for the combined list sets NextPage,
                // requesting a page break before this record.
                if (!context.IsPrintAbleRow(types)) {
                    // 改頁する
                    context.NextPage = true;
                }
            } else if (data.DataKubun == DataKubunType.SumPage ||
                data.DataKubun == DataKubunType.SumKomoku ||
                // 資料区分が品区小計 or 通貨別小計で、前データが無い or 範囲となる前データじゃない
                (data.DataKubun == DataKubunType.SumShokei && (prev == null || (
                      prev.DataKubun != DataKubunType.SumShokei &&
                      prev.DataKubun != DataKubunType.SumShokeiPage))) ||
                (data.DataKubun == DataKubunType.SumCurrency && (prev == null || (
                      prev.DataKubun != DataKubunType.SumCurrency &&
                      prev.DataKubun != DataKubunType.SumCurrencyPage)))) {
                // 品区計を描画する行を挿入する。
                InsertRow(new H2500OutputEntity(data) { RowType = "RowKeyTotalLine" });
            } else if (data.DataKubun == DataKubunType.SumGokei ||
                (data.DataKubun == DataKubunType.SumShohinKei && (prev == null || (
                prev.DataKubun != DataKubunType.SumShohinKei &&
                 prev.DataKubun != DataKubunType.SumShohinKeiPage)))) {
                // 合計 or 範囲となる前データじゃない →　合計を描画する行を挿入する。
                InsertRow(new H2500OutputEntity(data) { RowType = "RowTotalLine" });
            }
        }

        /// <summary>
        /// 明細行出力後処理
        /// </summary>
        /// <param name="context">コンテキスト</param>
        protected override void OnAfterRecordOutput(DocumentContext context) {
            // Excel output gets neither follow-on rows nor blank separators.
            if (context.OutputType == OutputType.Excel) {
                // Excel出力時はなにもしない
                return;
            }
            var dataRow = context.Record as H2500OutputEntity;
            var next = context.PeekNextRecord() as H2500OutputEntity;
            // The condition is read here for the IsZeiRitsuBetsuUchiwake and IsGokei options that
            // decide the blank row after a TekiyouIchi record.
            var be = (context.Header as List<BEH2500Condition>)[0];

            // TekiyouIchi records get their AnyRowTypes inserted in list order, each as a new
            // entity built from dataRow with that RowType, and then at most one blank row.
            if (dataRow.DataKubun == DataKubunType.TekiyouIchi) {
                // 但し書き場合、
                // 行タイプがある場合はそちらも出力する。
                dataRow.AnyRowTypes.ForEach(type => InsertRow(new H2500OutputEntity(dataRow) { RowType = type }));

                // The blank row needs IsZeiRitsuBetsuUchiwake and IsGokei both cleared and a
                // following record that is not TekiyouIchi; the customer-order class instead
                // checks only that the next record is Normal.
                if (!be.IsZeiRitsuBetsuUchiwake && !be.IsGokei && next != null && next.DataKubun != DataKubunType.TekiyouIchi) {
                    // 以下の条件を満たせばさらに空行を挿入
                    // 1.税率ごとの内訳を表示しない
                    // 2.伝表合計の場合でない
                    // 3.次のデータがあり、但し書きではない
                    InsertRow(new H2500OutputEntity(dataRow) { RowType = "RowBlank" });
                }
            } else if (dataRow.DataKubun == DataKubunType.Normal ||
                dataRow.DataKubun == DataKubunType.SumKomoku ||
                dataRow.DataKubun == DataKubunType.SumKomokuPage ||
                dataRow.DataKubun == DataKubunType.SumCurrency ||
                dataRow.DataKubun == DataKubunType.SumCurrencyPage) {
                // 明細、小計or小計ページ
                // 場合、
                if (next != null) {
                    // 次データが明細か但し書きの場合、空行を挿入する
                    if (next.DataKubun == DataKubunType.Normal ||
                        next.DataKubun == DataKubunType.TekiyouIchi) {
                        // This list of kinds is shorter than in the customer-order class, so
                        // tax-rate and slip-total kinds get no blank row after them here.
                        InsertRow(new H2500OutputEntity(dataRow) { RowType = "RowBlank" });
                    }
                }
            }
        }
    }
}
