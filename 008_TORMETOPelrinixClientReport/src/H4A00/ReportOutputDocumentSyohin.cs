/*
 * Lays out H4A00 report rows by overriding three H4A00OutputDocumentBase hooks, each of which
 * returns at once for CSV output. SetMeisaiRowType picks a record's main RowType from its
 * MasterKubun and fills AnyRowTypes with extra Mei2, SyohinMei2 and Kikaku lines, based on the
 * first header condition and the record's fields. OnBeforeRecordOutput uses those row types to ask
 * the context whether an EmptyOut record fits on the page, and sets NextPage if it does not. It
 * also inserts RowKey1Key2Line or RowKikanLine separators for totals, and for run starts found by
 * comparing with the previous record. OnAfterRecordOutput inserts the extra rows and blank
 * spacers, based on the next record.
 */
using TORMETO.OutputTools;
using TORMETO.Pelrinix.Common;
using System.Collections.Generic;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.Tools;
using static TORMETO.Pelrinix.BusinessEntity.BEH4A00;

namespace TORMETO.Pelrinix.Client.Report.H4A00
{
    class ReportOutputDocumentSyohin : H4A00OutputDocumentBase
    {
        //各データの印字前判定
        protected override void SetMeisaiRowType(DocumentContext context)
        {
            //基本的に印字後の判定を行うので、印字前判定は以下のみ
            if (context.OutputType == OutputType.CSV)
            {
                // For CSV no row types are assigned, so RowType and AnyRowTypes keep whatever they
                // already held.
                return;
            }
            //印字設定
            var header = context.Header as List<BEH4A00Condition>;
            var record = context.Record as H4A00OutputEntity;
            // Header must be a non-empty List<BEH4A00Condition>: a different type or an empty list
            // throws here, and only the first condition is used.
            var condition = header[0];
            var has_syohinmei2_row = HasSyohinMei2Row(condition, record.SyohinMei2);
            var has_kikaku_row = HasKikakuRow(condition, record);
            var has_key3 = !PelrinixStringTool.IsNullOrEmpty(record.Key3Mei2);
            // has_uriage_no is true only when IsUriageNo2 is set and DenpyoNo2 is non-empty.
            var has_uriage_no = condition.IsUriageNo2 && !PelrinixStringTool.IsNullOrEmpty(record.DenpyoNo2);
            if (record.MasterKubun == MasterType.SyohinHinko)
            {
                record.RowType = "RowDefault_GeneralCommodity"; 
                // With a Kikaku row the extras always end in a Kikaku line, and InjiTypeSyohin and
                // has_uriage_no are ignored. key3 plus SyohinMei2 gives [Mei2, SyohinMei2,
                // Kikaku], key3 alone gives [Mei2, Kikaku], SyohinMei2 alone gives [SyohinMei2_2,
                // Kikaku], and neither gives [Kikaku2].
                if (has_kikaku_row)
                {
                    if (has_key3)
                    {
                        record.AnyRowTypes.Add("RowDefault_Mei2");
                        if (has_syohinmei2_row)
                        {
                            record.AnyRowTypes.Add("RowDefault_SyohinMei2");
                        }
                        record.AnyRowTypes.Add("RowDefault_Kikaku");
                    }
                    else
                    {
                        if (has_syohinmei2_row)
                        {
                            record.AnyRowTypes.Add("RowDefault_SyohinMei2_2");
                            record.AnyRowTypes.Add("RowDefault_Kikaku");
                        }
                        else{
                            record.AnyRowTypes.Add("RowDefault_Kikaku2");
                        }
                    }
                }
                else
                {
                    // Without a Kikaku row, extras are added only when InjiTypeSyohin is set or
                    // has_uriage_no holds; otherwise nothing is added.
                    if (((BEPelrinixConditionBase)condition).InjiTypeSyohin || has_uriage_no)
                    {
                        if(has_syohinmei2_row)
                        {
                            if (has_key3)
                            {
                                record.AnyRowTypes.Add("RowDefault_Mei2");
                                record.AnyRowTypes.Add("RowDefault_SyohinMei2");
                            }
                            else
                            {
                                record.AnyRowTypes.Add("RowDefault_SyohinMei2_2");
                            }
                        }
                        else
                        {
                            // Mei2 also appears without key3 when has_uriage_no holds. For
                            // example, InjiTypeSyohin false, IsUriageNo2 true, DenpyoNo2 filled
                            // and Key3Mei2 empty gives [Mei2].
                            if (has_uriage_no || has_key3)
                            {
                                record.AnyRowTypes.Add("RowDefault_Mei2");
                            }
                        }
                    }
                }
            }
            else
            {
                // A MasterKubun other than these three leaves RowType unchanged, but it still gets
                // the same extra-line rules as the non-Kikaku SyohinHinko case.
                if (record.MasterKubun == MasterType.SyohinZappi)
                {
                    record.RowType = "RowDefault_CoarseCommerce";
                }
                else if (record.MasterKubun == MasterType.SyohinChosei)
                {
                    record.RowType = "RowDefault_PettyCharge";
                }
                else if (record.MasterKubun == MasterType.SyohinWari)
                {
                    record.RowType = "RowDefault_Discount";
                }
                if (((BEPelrinixConditionBase)condition).InjiTypeSyohin || has_uriage_no)
                {
                    if (has_syohinmei2_row)
                    {
                        if (has_key3)
                        {
                            record.AnyRowTypes.Add("RowDefault_Mei2");
                            record.AnyRowTypes.Add("RowDefault_SyohinMei2");
                        }
                        else
                        {
                            record.AnyRowTypes.Add("RowDefault_SyohinMei2_2");
                        }
                    }
                    else
                    {
                        if (has_uriage_no || has_key3)
                        {
                            record.AnyRowTypes.Add("RowDefault_Mei2");
                        }
                    }
                }

            }
        }
        protected override void OnBeforeRecordOutput(DocumentContext context)
        {
            //基本的に印字後判定を行いたいので、印字前判定は以下のみ
            if (context.OutputType == OutputType.CSV)
            {
                return;
            }
            var record = context.Record as H4A00OutputEntity;
            // prevRecord is null for the first record, and each run-start test below treats null
            // as a run start.
            var prevRecord = context.PeekPreviousRecord() as H4A00OutputEntity;
            // The branches exclude each other. Key2Gokei and Key1Gokei always get a
            // RowKey1Key2Line row. ShouhizeiZeigakuBetu gets one only when the previous record is
            // not ShouhizeiZeigakuBetu or ShouhizeiZeigakuBetuS, and TantouSha only when the
            // previous record is not TantouSha or IppanSeihin. ZeiritsuKakuteiSet, and a
            // NyukinKesike not preceded by NyukinKesike or Nyukin, get RowKikanLine.
            if (record.DataKubun == DataKubunType.EmptyOut)
            {
                // The fit check passes the extras plus the main row together. For example,
                // RowDefault_GeneralCommodity with [Mei2, Kikaku] passes three row types.
                var printAbleData = new List<string>(record.AnyRowTypes);
                printAbleData.Add(record.RowType);
                //ページ内最終行を超える場合は改ページ対象
                //改ページの判定を行い、改ページ対象の場合はシステムに申請する。
                if (!context.IsPrintAbleRow(printAbleData))
                {
                    // When the rows do not fit, setting NextPage is the only action taken for the
                    // record.
                    context.NextPage = true;
                }
            }
            //値の印字後に先に改行線を入れておく
            else if (record.DataKubun == DataKubunType.Key2Gokei
                     || record.DataKubun == DataKubunType.Key1Gokei
                     || ( record.DataKubun == DataKubunType.ShouhizeiZeigakuBetu
                        && (prevRecord == null
                            || (prevRecord.DataKubun != DataKubunType.ShouhizeiZeigakuBetu
                                && prevRecord.DataKubun != DataKubunType.ShouhizeiZeigakuBetuS)))
                     || ( record.DataKubun == DataKubunType.TantouSha
                        && (prevRecord == null
                            || (prevRecord.DataKubun != DataKubunType.TantouSha
                                && prevRecord.DataKubun != DataKubunType.IppanSeihin))))
            {
                //改行線追加
                InsertRow(new H4A00OutputEntity(record) { RowType = "RowKey1Key2Line" });

            }
            //値の印字後に先に改行線を入れておく
            else if (record.DataKubun == DataKubunType.ZeiritsuKakuteiSet
                     || (record.DataKubun == DataKubunType.NyukinKesike
                        && (prevRecord == null
                            || (prevRecord.DataKubun != DataKubunType.NyukinKesike
                                && prevRecord.DataKubun != DataKubunType.Nyukin))))
            {
                //改行線追加
                InsertRow(new H4A00OutputEntity(record) { RowType = "RowKikanLine" });

            }
        }

        protected override void OnAfterRecordOutput(DocumentContext context)
        {
            //基本的に印字後の判定を行うので、印字前判定は以下のみ
            if (context.OutputType == OutputType.CSV)
            {
                return;
            }
            // Reads the RowType and AnyRowTypes set by SetMeisaiRowType; nextRecord is null for
            // the last record.
            var dataRow = context.Record as H4A00OutputEntity;
            var nextRecord = context.PeekNextRecord() as H4A00OutputEntity;
            var header = context.Header as List<BEH4A00Condition>;
            var condition = header[0];
            //印字の値を印字した後に空行などの処理を行う
            if (dataRow.DataKubun == DataKubunType.EmptyOut)
            {
                //印字対象の行を解析して、追加行を出力
                dataRow.AnyRowTypes.ForEach(type =>
                {
                    // Each extra becomes a new H4A00OutputEntity built from the record, with
                    // RowType set to that entry, inserted in list order.
                    InsertRow(new H4A00OutputEntity(dataRow) { RowType = type });
                });
                //次のレコードが明細でない場合は空欄行を出力
                if (!condition.IsZeiRitsuBetsuUchiwake && !condition.IsGokei)
                {
                    // A blank row follows an EmptyOut record only when neither
                    // IsZeiRitsuBetsuUchiwake nor IsGokei is set, a next record exists, and that
                    // record is not EmptyOut.
                    if (nextRecord != null)
                    {
                        if (nextRecord.DataKubun != DataKubunType.EmptyOut)
                        {
                            InsertRow(new H4A00OutputEntity(dataRow) { RowType = "RowBlank" });
                        }
                    }
                }
            }
            //空行に使用されているタイプに対して改行線などの処理を行う
            else if (dataRow.DataKubun == DataKubunType.Dammy
                || dataRow.DataKubun == DataKubunType.Key1Gokei
                || dataRow.DataKubun == DataKubunType.Key1Zeigaku
                || dataRow.DataKubun == DataKubunType.TantouSha
                || dataRow.DataKubun == DataKubunType.IppanSeihin)
            {
                //次のレコードが印字対象ではないとき
                if (nextRecord != null)
                {
                    // Dammy, Key1Gokei, Key1Zeigaku, TantouSha and IppanSeihin records get a blank
                    // row only when the next record is Dammy or EmptyOut, and none when they are
                    // last.
                    if (nextRecord.DataKubun == DataKubunType.Dammy || nextRecord.DataKubun == DataKubunType.EmptyOut)
                    {
                        //空欄行
                        InsertRow(new H4A00OutputEntity(dataRow) { RowType = "RowBlank" });

                    }
                }

            }
        }
    }
}
