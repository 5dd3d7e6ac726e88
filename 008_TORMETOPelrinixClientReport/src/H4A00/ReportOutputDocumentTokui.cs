/*
 * Lays out H4A00 report rows through three H4A00OutputDocumentBase hooks, each of which returns at
 * once for CSV output; they share the RowType and AnyRowTypes of each H4A00OutputEntity.
 * SetMeisaiRowType chooses the main row from MasterKubun and queues SyohinMei2, Kikaku and
 * RowBlank extras. It compares HeaderId with the neighbouring records to give a lone detail a
 * second line. OnBeforeRecordOutput checks whether an EmptyOut record and its extras fit the page,
 * setting NextPage if not. Otherwise it inserts RowDenpyoTotalLine or RowTotalLine separators
 * where a total or a run of related records begins. OnAfterRecordOutput inserts the queued extras
 * and the blank rows that depend on the next record.
 */
using TORMETO.OutputTools;
using TORMETO.Pelrinix.Common;
using System.Collections.Generic;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.BaseFramework;
using static TORMETO.Pelrinix.BusinessEntity.BEH4A00;

namespace TORMETO.Pelrinix.Client.Report.H4A00
{
    class ReportOutputDocumentTokui : H4A00OutputDocumentBase
    {
        protected override void SetMeisaiRowType(DocumentContext context)
        {
            //基本的に印字後の判定を行うので、印字前判定は以下のみ
            if(context.OutputType == OutputType.CSV)
            {
                return;
            }
            //印字設定
            var header = context.Header as List<BEH4A00Condition>;
            var record = context.Record as H4A00OutputEntity;
            // Both neighbours are null at the ends of the data, and those nulls count as a group
            // boundary in the tests below.
            var nextRecord = context.PeekNextRecord() as H4A00OutputEntity;
            var prevRecord = context.PeekPreviousRecord() as H4A00OutputEntity;
            // Header must be a non-empty List<BEH4A00Condition>, otherwise this throws; only the
            // first condition is used.
            var condition = header[0];

            var has_syohinmei2_row = HasSyohinMei2Row(condition, record.SyohinMei2);
            var has_kikaku_row = HasKikakuRow(condition, record);
            //データ区分で印字設定
            if(has_syohinmei2_row)
            {
                // SyohinMei2 is queued before any master-specific extra, so a SyohinHinko record
                // with both lines gives [SyohinMei2, Kikaku].
                record.AnyRowTypes.Add("RowDefault_SyohinMei2");
            }
            if(record.MasterKubun == MasterType.SyohinHinko)
            {
                record.RowType = "RowDefault_GeneralCommodity";
                if(has_kikaku_row)
                {
                    record.AnyRowTypes.Add("RowDefault_Kikaku");
                }
            }
            else if (record.MasterKubun == MasterType.SyohinZappi)
            {
                record.RowType = "RowDefault_CoarseCommerce";
            }
            else if(record.MasterKubun == MasterType.SyohinChosei)
            {
                record.RowType = "RowDefault_PettyCharge";
            }
            else if(record.MasterKubun == MasterType.SyohinWari)
            {
                record.RowType = "RowDefault_Discount";
            }
            else if(record.MasterKubun == MasterType.SyohinSeihin)
            {
                record.RowType = "RowDefault_Article";
                //数量が入っている場合はセット扱い
                if (record.Suryo != 0)
                {
                    record.RowType = "RowDefault_Set";
                    if(has_kikaku_row)
                    {
                        record.AnyRowTypes.Add("RowDefault_Kikaku");
                    }
                }
            }
            // This runs only when nothing was queued above, for any MasterKubun. If the record is
            // the only detail in its HeaderId group, IsSeibi is set, and Seikyubi is not
            // IntDate.Empty, SyohinMei2 is added so that the group prints a second line. The
            // record counts as the only detail when the previous and next records are each
            // missing, Dammy, or of another HeaderId.
            if (record.AnyRowTypes.Count == 0)
            {
                //取引先が複数ページにわたるときの2行目印字
                if (prevRecord == null
                    || prevRecord.DataKubun == DataKubunType.Dammy
                    || prevRecord.HeaderId != record.HeaderId)
                {
                    //明細1行目が空欄出力対象日付だった場合の2行目印字
                    if (nextRecord == null
                        || nextRecord.DataKubun == DataKubunType.Dammy
                        || nextRecord.HeaderId != record.HeaderId
                        )
                    {
                        //請求取引先対応
                        if (condition.IsSeibi)
                        {
                            if (record.Seikyubi != IntDate.Empty)
                            {
                                record.AnyRowTypes.Add("RowDefault_SyohinMei2");
                            }
                        }
                    }
                }
            }
            // RowBlank goes into AnyRowTypes, so the page-fit check counts it with the other
            // extras. It is queued only when the next record is EmptyOut with another HeaderId,
            // IsZeiRitsu and IsZeiRitsuBetsuUchiwake are set, and IsGokei is not.
            if(record.MasterKubun == MasterType.SyohinSeihin)
            {
                //次のレコードがからアウトの場合、で改ページする場合
                if (nextRecord != null 
                    && nextRecord.DataKubun == DataKubunType.EmptyOut 
                    && record.HeaderId != nextRecord.HeaderId
                    && condition.IsZeiRitsu && condition.IsZeiRitsuBetsuUchiwake && !condition.IsGokei)
                {
                    record.AnyRowTypes.Add("RowBlank");
                }
            }
        }

        protected override void OnBeforeRecordOutput(DocumentContext context)
        {
            //基本的に印字後の判定を行うので、印字前判定は以下のみ
            if (context.OutputType == OutputType.CSV)
            {
                return;
            }
            var dataRow = context.Record as H4A00OutputEntity;
            // previowsRecord is null for the first record, and every run-start test below treats
            // that as the start of a run.
            var previowsRecord = context.PeekPreviousRecord() as H4A00OutputEntity;
            var nextRecord = context.PeekNextRecord() as H4A00OutputEntity;
            var header = context.Header as List<BEH4A00Condition>;
            var condition = header[0];
            // Branches are tested in order and exclude each other. In the last one,
            // ZeiritsuKakuteiSet, Key2Gokei and Key1Gokei always get a RowTotalLine.
            // ShouhizeiZeigakuBetu, TantouSha and NyukinKesike get one only when the previous
            // record is not of the same or paired kind (ShouhizeiZeigakuBetuS, IppanSeihin,
            // Nyukin).
            if (dataRow.DataKubun == DataKubunType.EmptyOut)
            {
                var printAbleData = new List<string>(dataRow.AnyRowTypes);
                // The main row joins the queued extras, so a RowDefault_Set with [SyohinMei2,
                // Kikaku] is tested as three row types.
                printAbleData.Add(dataRow.RowType);
                //ページ内最終行を超える場合は改ページ対象
                //改ページの判定を行い、改ページ対象の場合はシステムに申請する。
                if (!context.IsPrintAbleRow(printAbleData))
                {
                    context.NextPage = true;
                    return;
                }
            }
            //値の印字後に先に改行線を入れておく
            else if (dataRow.DataKubun == DataKubunType.TorihikiSet
                || (condition.IsGokei && dataRow.DataKubun == DataKubunType.ShohizeiZeigaku))
            {
                // ShohizeiZeigaku reaches this branch only under IsGokei. A RowDenpyoTotalLine is
                // inserted only when the previous record is not TorihikiSet, ScorePerPage or
                // ShohizeiZeigaku. For example, TorihikiSet followed by ShohizeiZeigaku inserts
                // one line, for the TorihikiSet only.
                if (previowsRecord == null
                    || (previowsRecord.DataKubun != DataKubunType.TorihikiSet
                        && previowsRecord.DataKubun != DataKubunType.ScorePerPage
                        && previowsRecord.DataKubun != DataKubunType.ShohizeiZeigaku))

                {
                    //改行線追加
                    InsertRow(new H4A00OutputEntity(dataRow) { RowType = "RowDenpyoTotalLine" });
                }

            }
            else if (dataRow.DataKubun == DataKubunType.DenpyoGokei)
            {
                // DenpyoGokei also skips the line after ShouhizeiGokei or another DenpyoGokei, so
                // a chain of totals shares the single line of its first record.
                if (previowsRecord == null
                    || (previowsRecord.DataKubun != DataKubunType.TorihikiSet
                        && previowsRecord.DataKubun != DataKubunType.ScorePerPage
                        && previowsRecord.DataKubun != DataKubunType.ShohizeiZeigaku
                        && previowsRecord.DataKubun != DataKubunType.ShouhizeiGokei
                        && previowsRecord.DataKubun != DataKubunType.DenpyoGokei))
                {
                    //改行線追加
                    InsertRow(new H4A00OutputEntity(dataRow) { RowType = "RowDenpyoTotalLine" });
                }
            }
            else if (dataRow.DataKubun == DataKubunType.ZeiritsuKakuteiSet
                 || dataRow.DataKubun == DataKubunType.Key2Gokei
                 || dataRow.DataKubun == DataKubunType.Key1Gokei
                 || (dataRow.DataKubun == DataKubunType.ShouhizeiZeigakuBetu
                        && (previowsRecord == null
                            || (previowsRecord.DataKubun != DataKubunType.ShouhizeiZeigakuBetu
                                && previowsRecord.DataKubun != DataKubunType.ShouhizeiZeigakuBetuS)))
                || (dataRow.DataKubun == DataKubunType.TantouSha
                        && (previowsRecord == null
                            || (previowsRecord.DataKubun != DataKubunType.TantouSha
                                && previowsRecord.DataKubun != DataKubunType.IppanSeihin)))
                || (dataRow.DataKubun == DataKubunType.NyukinKesike
                        && (previowsRecord == null
                            || (previowsRecord.DataKubun != DataKubunType.NyukinKesike
                                && previowsRecord.DataKubun != DataKubunType.Nyukin))))
            {
                //改行線追加
                InsertRow(new H4A00OutputEntity(dataRow) { RowType = "RowTotalLine" });
            }

        }
        protected override void OnAfterRecordOutput(DocumentContext context)
        {
            //基本的に印字後の判定を行うので、印字前判定は以下のみ
            if (context.OutputType == OutputType.CSV)
            {
                return;
            }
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
                    // Each queued extra becomes a new H4A00OutputEntity built from the record,
                    // with RowType set to that entry, inserted in list order.
                    InsertRow(new H4A00OutputEntity(dataRow) { RowType = type });
                });
                //次のレコードが空行の場合は空欄行を出力
                if (nextRecord != null 
                    && nextRecord.DataKubun == DataKubunType.Dammy)
                {
                    // After an EmptyOut record a blank row is added only when the next record is
                    // Dammy, and not when it is another kind or absent.
                    InsertRow(new H4A00OutputEntity(dataRow) { RowType = "RowBlank" });
                }
            }
            //空行に使用されているタイプに対して改行線などの処理を行う
            else if (dataRow.DataKubun == DataKubunType.Dammy
                || dataRow.DataKubun == DataKubunType.ShohizeiZeigaku
                || dataRow.DataKubun == DataKubunType.ShouhizeiGokei
                || dataRow.DataKubun == DataKubunType.DenpyoGokei
                || dataRow.DataKubun == DataKubunType.TorihikiSet
                || dataRow.DataKubun == DataKubunType.ScorePerPage
                || dataRow.DataKubun == DataKubunType.Key1Gokei
                || dataRow.DataKubun == DataKubunType.Key1Zeigaku
                || dataRow.DataKubun == DataKubunType.TantouSha
                || dataRow.DataKubun == DataKubunType.IppanSeihin)
            {
                //次のレコードが印字対象ではないとき
                if (nextRecord != null)
                {
                    // Each of the ten listed kinds gets a blank row only when the next record is
                    // Dammy or EmptyOut, and none when it is the last record.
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
