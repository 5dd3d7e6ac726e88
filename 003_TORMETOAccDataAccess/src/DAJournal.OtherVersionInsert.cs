/*
 * Writes a batch of journal entries to the database as one header row per journal plus rows in up
 * to four detail tables. Insert first walks the journals once. It collects every header and queues
 * each journal into the data, remark, fund and memo creators only when that creator says it needs
 * the journal. Headers are then numbered or scanned for their largest id, written one by one
 * through db.ExecutePreparedCommand, and finished by headerSQL.Execute. Detail rows follow only
 * when at least one journal has data lines, with temporary ids based on the table maximum read by
 * GetMaxDataId, and memo rows are written last on their own condition.
 */
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using System.Collections.Generic;
using System;

namespace TORMETO.Acc.DataAccess
{
    internal partial class DAJournal : ContextBoundObject
    {
        //-----------------------------------
        #region INSERT
        //-----------------------------------

        /// <summary>
        /// 仕訳をDBに保存します。
        /// </summary>
        /// <param name="journalList">保存する仕訳</param>
        /// <param name="keepId">IDの指定値があるか (全行なければtrue)</param>
        /// <param name="db">データベース接続</param>
        public void Insert(
            List<BEJournal> journalList, bool keepId,
            Database db)
        {
            // Holds the header of every journal in journalList order, whether or not any detail
            // creator queues that journal, so the header loop below sees exactly one entry per
            // journal.
            var beHeaderList = new List<BEJournalHeader>();
            // Only Execute is called on headerSQL; nothing is queued into it in the loop below,
            // unlike the four detail creators.
            var headerSQL = new HeaderSQLCreator();   // 仕訳テーブル
            var dataSQL   = new DataSQLCreator();     // 仕訳データテーブル
            var remSQL    = new RemSQLCreator();      // 摘要テーブル
            var shikinSQL = new ShikinSQLCreator();   // 資金繰りテーブル
            var keiriSQL  = new KeiriSQLCreator();    // 経理メモテーブル

            // An empty journalList writes no headers but still calls headerSQL.Execute, and since
            // TrueForAll is true for an empty list it skips the detail section.
            foreach (var beItem in journalList)
            {
                // Insert時はデリートフラグが必ずfalse
                TORMETO.Acc.BusinessEntity.BEJournalUtility.Nvl(beItem);
                // 一時テーブルにつめる
                beHeaderList.Add(beItem.JournalDataHeader);
                // Each creator decides per journal whether it has work, so one journal can land in
                // some detail tables and not others; the no-argument NeedsExecute and IsEmpty
                // checks further down depend on what was queued here.
                if (dataSQL  .NeedsExecute(beItem)) dataSQL  .AddCommand(beItem);
                if (remSQL   .NeedsExecute(beItem)) remSQL   .AddCommand(beItem);
                if (shikinSQL.NeedsExecute(beItem)) shikinSQL.AddCommand(beItem);
                if (keiriSQL .NeedsExecute(beItem)) keiriSQL .AddCommand(beItem);
            }

            // ヘッダはIDが0であれば自動リナンバーを使う
            bool setId = keepId;

            // Starts at 1 so the first renumbered header gets id 1; maxId starts at 0, so a list
            // whose given ids are all 0 or negative reports 0.
            var id =  1;
            int maxId = 0;
            // Read once so every header in this batch carries the same UpdateTime, which is also
            // the last value bound for each header row.
            DateTime dateTime = DateTime.Now;
            beHeaderList.ForEach(
                (beInsert) =>
                {
                    if (setId)
                    {
                        // When keepId says no header id was given, each header is numbered from
                        // 1 in list order, e.g. three headers become 1, 2, 3.
                        beInsert.Id = id++;
                    }
                    else
                    {
                        // Only used when header ids were given. The largest id written is passed to
                        // GenerateTmpIdsNoLock below, e.g. ids 0, 7 and 4 give maxId 7.
                        maxId = Math.Max(maxId, beInsert.Id);
                    }

                    // Set on the entity itself, so the caller's BEJournalHeader objects keep this
                    // time after Insert returns, just as they keep any renumbered Id.
                    beInsert.UpdateTime = dateTime;

                    // Values are positional: their order and count must match the parameters of
                    // the command ExecutePreparedCommand runs, so a column added or moved here
                    // must be matched there. Enum-like and date fields are cast to short or int,
                    // and optional ids, strings and times pass through TableGateway.ToDBInt,
                    // ToDBString and ToDBDateTime before binding.
                    object[] parameters = new object[]
                    {
                        /* Id                   */ beInsert.Id,
                        /* MgrId                */ beInsert.MgrId,
                        /* 伝票仕訳日付         */ (int)beInsert.Date,
                        /* 伝票番号             */ beInsert.Number,
                        /* 伝票区分             */ (short)beInsert.JournalClass,
                        /* 仕訳日付区分         */ beInsert.DateClass,
                        /* 状態                 */ (short)beInsert.State,
                        /* 総行数               */ beInsert.LineTotalCount,
                        /* 銀行CVS処理日付      */ (int)beInsert.AccProcessDate,
                        /* 入力日時             */ TableGateway.ToDBDateTime(beInsert.InputDateTime),
                        /* 入力者エリアユーザーId*/beInsert.InputAreaUserId,
                        /* 入力者ユーザーMgrId*/ TableGateway.ToDBInt(beInsert.InputUserMgrId),
                        /* 入力者部署グループId*/TableGateway.ToDBInt(beInsert.InputUserBuGroupId),
                        /* 削除日時             */ TableGateway.ToDBDateTime(beInsert.DeleteDateTime),
                        /* 削除者エリアユーザーId*/TableGateway.ToDBInt(beInsert.DeleteAreaUserId),
                        /* 入力者プログラムクラス*/(short)beInsert.InputProgramClass,
                        /* 仕訳区分Id           */ TableGateway.ToDBInt(beInsert.JournalAllocationId),
                        /* 入力モード           */ (short)beInsert.InputMode,
                        /* 補助入力モード       */ (short)beInsert.AuxiliaryInputMode,
                        /* 入力モジュール名     */ TableGateway.ToDBString(beInsert.InputModuleName),
                        /* 承認順位             */ (short)beInsert.ApprovalRank,
                        /* 承認者エリアユーザーID1*/TableGateway.ToDBInt(beInsert.ApprovalAreaUserId1),
                        /* 承認者エリアユーザーID2*/TableGateway.ToDBInt(beInsert.ApprovalAreaUserId2),
                        /* 承認者エリアユーザーID3*/TableGateway.ToDBInt(beInsert.ApprovalAreaUserId3),
                        /* 承認者エリアユーザーID4*/TableGateway.ToDBInt(beInsert.ApprovalAreaUserId4),
                        /* 承認者エリアユーザーID5*/TableGateway.ToDBInt(beInsert.ApprovalAreaUserId5),
                        /* 承認要求日時1       */ TableGateway.ToDBDateTime(beInsert.ApprovalDateTime1),
                        /* 承認要求日時2       */ TableGateway.ToDBDateTime(beInsert.ApprovalDateTime2),
                        /* 承認要求日時3       */ TableGateway.ToDBDateTime(beInsert.ApprovalDateTime3),
                        /* 承認要求日時4       */ TableGateway.ToDBDateTime(beInsert.ApprovalDateTime4),
                        /* 承認要求日時5       */ TableGateway.ToDBDateTime(beInsert.ApprovalDateTime5),
                        /* OLD_ID              */ TableGateway.ToDBInt(beInsert.OldId),
                        /* 組織ID              */ beInsert.OrgId,
                        /* 予備1               */ beInsert.Reserve1,
                        /* 予備2               */ beInsert.Reserve2,
                        /* 予備3               */ beInsert.Reserve3,
                        /* 予備金額1            */ beInsert.ReserveMoney1,
                        /* 予備金額2            */ beInsert.ReserveMoney2,
                        /* 予備金額3            */ beInsert.ReserveMoney3,
                        /* 予備文字列1          */ TableGateway.ToDBString(beInsert.ReserveString1),
                        /* 予備文字列2          */ TableGateway.ToDBString(beInsert.ReserveString2),
                        /* 予備文字列3          */ TableGateway.ToDBString(beInsert.ReserveString3),
                        /* 更新日時             */ TableGateway.ToDBDateTime(beInsert.UpdateTime),
                    };

                    // Runs once per header, so n journals mean n header executions, all before any
                    // detail row is written.
                    db.ExecutePreparedCommand(parameters);
                });

            // Only when header ids were given are temporary ids reserved, counted from the largest
            // header id that was written.
            if (!setId)
            {
                // heade用 tmpIdを確保
                db.GenerateTmpIdsNoLock("t1.tmp_id", maxId);
            }

            // TMP_ID更新
            headerSQL.Execute(db);

            // Detail tables are skipped when every journal has an empty JournalDataList, even if
            // remSQL or shikinSQL queued something; for example, two journals with 0 and 3 data
            // lines enter, but two with 0 and 0 do not.
            if (!journalList.TrueForAll(x => x.JournalDataList.Count == 0))
            {
                // データ行がある場合
                if (dataSQL.NeedsExecute() || remSQL.NeedsExecute() || shikinSQL.NeedsExecute())
                {
                    // insert・update処理を行う場合
                    int maxDataId = GetMaxDataId(db);
                    // Temporary ids for the detail rows are generated with the current largest id
                    // in m_current_jnl_data as their base, read just before this call; an empty
                    // table gives base 0.
                    db.GenerateTmpIdsNoLock("t2.tmp_id", maxDataId);

                    // Each table has its own counter, so ids restart at 1 per table: two data rows
                    // and one remark row get data ids 1 and 2 and remark id 1.
                    int id2 = 1, id3 = 1, id4 = 1;
                    // One timestamp is shared by the data, remark and fund rows of this call; it
                    // is taken after the header time, so it can differ from the header UpdateTime.
                    DateTime dateTime2 = DateTime.Now;

                    // データ
                    dataSQL.ForEach(
                        (beInsert) =>
                        {
                            // Overwrites any Id the entity had, whatever keepId says; keepId
                            // governs only the header numbering.
                            beInsert.Id = id2++;
                            beInsert.UpdateTime = dateTime2;
                            // Same positional rule as the header array. DrCrMatchNumber comes
                            // after the update time, so this order must stay exactly as the
                            // command expects rather than following the header layout.
                            object[] parameters = new object[]
                            {
                                /* Id                       */ beInsert.Id,
                                /* HeaderId                 */ beInsert.HeaderId,
                                /* MgrId                    */ beInsert.MgrId,
                                /* 伝票番号                 */ beInsert.Number,
                                /* 貸借区分                 */ (short)beInsert.DrCrMode,
                                /* 日付区分                 */ beInsert.DateClass,
                                /* 状態                     */ (short)beInsert.State,
                                /* 明細行数                 */ beInsert.LineNumber,
                                /* 課税取引区分             */ (short)beInsert.TaxCalcMode,
                                /* 部署Id                   */ TableGateway.ToDBInt(beInsert.BuId),
                                /* 科目Id                   */ TableGateway.ToDBInt(beInsert.KmkId),
                                /* 補助Id                   */ TableGateway.ToDBInt(beInsert.HojoId),
                                /* 枝番id                   */ TableGateway.ToDBInt(beInsert.ShoId),
                                /* 課税区分id               */ TableGateway.ToDBInt(beInsert.TaxClassId),
                                /* 課税取引Id               */ TableGateway.ToDBInt(beInsert.TaxKmkId),
                                /* 金額                     */ beInsert.Money,
                                /* 消費税                   */ beInsert.TaxMoney,
                                /* 消費税金額（税込）       */ beInsert.TaxOrgMoney,
                                /* 全額免税金額             */ beInsert.NonVanishMoney,
                                /* 相手行番号               */ beInsert.MatchLineNumber,
                                /* 相手部署ID               */ TableGateway.ToDBInt(beInsert.MatchBuId),
                                /* 相手科目ID               */ TableGateway.ToDBInt(beInsert.MatchKmkId),
                                /* 相手補助ID               */ TableGateway.ToDBInt(beInsert.MatchHojoId),
                                /* 相手枝番ID               */ TableGateway.ToDBInt(beInsert.MatchShoId),
                                /* 相手課税区分id           */ TableGateway.ToDBInt(beInsert.MatchTaxClassId),
                                /* 相手課税取引ID           */ TableGateway.ToDBInt(beInsert.MatchTaxKmkId),
                                /* 相手消費税               */ beInsert.MatchTaxMoney,
                                /* 相手消費税（税込）       */ beInsert.MatchTaxOrgMoney,
                                /* 印紙                     */ (short)beInsert.Stamp,
                                /* 銀行CSV取込状態          */ (short)beInsert.BankTransferState,
                                /* 仕訳種別番号             */ (short)beInsert.LineType,
                                /* 予備項目1                */ beInsert.Reserve1,
                                /* 予備項目2                */ beInsert.Reserve2,
                                /* 予備項目3                */ beInsert.Reserve3,
                                /* 更新日時                 */ TableGateway.ToDBDateTime(beInsert.UpdateTime),
                                /* 貸借一致番号             */ beInsert.DrCrMatchNumber
                            };
                            // Runs once per queued data row, in the order dataSQL.ForEach yields
                            // them.
                            db.ExecutePreparedCommand(parameters);
                        });

                    remSQL.ForEach(
                        (beInsert) =>
                        {
                            // Remark ids come from their own counter, so three remarks get 1, 2
                            // and 3 no matter how many data rows were written before them.
                            beInsert.Id = id3++;
                            beInsert.UpdateTime = dateTime2;
                            object[] parameters = new object[]
                            {
                                /* Id                       */ beInsert.Id,
                                /* HeaderId                 */ beInsert.HeaderId,
                                /* 入力種別                 */ (short)beInsert.InTranType,
                                /* 定期フラグ               */ beInsert.RecurrentFlag,
                                /* 定期終了年月             */ (int)beInsert.RecurrentExpireDate,
                                /* 残高調整フラグ           */ beInsert.RemainderFlag,
                                /* 売掛残高                 */ beInsert.SourceRemainder,
                                /* 差額                     */ beInsert.Difference,
                                /* 帳票番号                 */ beInsert.CyohyoNumber,
                                /* 仕訳番号                 */ beInsert.TargetKey,
                                /* 摘要                     */ beInsert.RemDigest,
                                /* 摘要資産1                */ beInsert.RemRemarks1,
                                /* 摘要資産2                */ beInsert.RemRemarks2,
                                /* 摘要資産3                */ beInsert.RemRemarks3,
                                /* 摘要資産4                */ beInsert.RemRemarks4,
                                /* 摘要資産5                */ beInsert.RemRemarks5,
                                /* 摘要資産6                */ beInsert.RemRemarks6,
                                /* 摘要資産7                */ beInsert.RemRemarks7,
                                /* 摘要資産8                */ beInsert.RemRemarks8,
                                /* 摘要データID             */ TableGateway.ToDBInt(beInsert.TekiyoDataId),
                                /* 為替レート区分           */ (short)beInsert.ExchangeClass,
                                /* 更新日時                 */ TableGateway.ToDBDateTime(beInsert.UpdateTime)
                            };
                            db.ExecutePreparedCommand(parameters);
                        });

                    shikinSQL.ForEach(
                        (beInsert) =>
                        {
                            beInsert.Id = id4++;
                            beInsert.UpdateTime = dateTime2;
                            // Boolean flags such as ShikinReplaceClass, CfReplaceClass,
                            // CfPLTradeMode and CfAutoCalcTaxMode are bound as short 1 or 0.
                            // UpdateTime is passed as the DateTime itself rather than through
                            // TableGateway.ToDBDateTime as in the data and remark arrays.
                            object[] parameters = new object[]
                            {
                                /* Id                       */ beInsert.Id,
                                /* HeaderId                 */ beInsert.HeaderId,
                                /* 貸借区分                 */ (short)beInsert.DrCrMode,
                                /* 明細行数                 */ beInsert.LineNumber,
                                /* 資金種別変更             */ beInsert.ShikinReplaceClass ? (short)1 : (short)0,
                                /* 資金科目ID               */ TableGateway.ToDBInt(beInsert.ShikinKmkId),
                                /* 資金中科目ID             */ TableGateway.ToDBInt(beInsert.ShikinCyuId),
                                /* 資金枝番ID               */ TableGateway.ToDBInt(beInsert.ShikinShoId),
                                /* 相手資金科目ID           */ TableGateway.ToDBInt(beInsert.MatchShikinKmkId),
                                /* 相手資金中科目ID         */ TableGateway.ToDBInt(beInsert.MatchShikinCyuId),
                                /* 相手資金枝番ID           */ TableGateway.ToDBInt(beInsert.MatchShikinShoId),
                                /* 資金税科目ID             */ TableGateway.ToDBInt(beInsert.TaxShikinKmkId),
                                /* 資金中科目ID             */ TableGateway.ToDBInt(beInsert.TaxShikinCyuId),
                                /* 資金枝番ID               */ TableGateway.ToDBInt(beInsert.TaxShikinShoId),
                                /* キャッシュフロー変更     */ beInsert.CfReplaceClass ? (short)1 : (short)0,
                                /* v資金科目ID              */ TableGateway.ToDBInt(beInsert.CfDirectKmkId),
                                /* v資金中科目ID            */ TableGateway.ToDBInt(beInsert.CfDirectCyuId),
                                /* v資金枝番ID              */ TableGateway.ToDBInt(beInsert.CfDirectShoId),
                                /* v相手資金科目ID          */ TableGateway.ToDBInt(beInsert.MatchCfDirectKmkId),
                                /* v相手資金中科目ID        */ TableGateway.ToDBInt(beInsert.MatchCfDirectCyuId),
                                /* v相手資金枝番ID          */ TableGateway.ToDBInt(beInsert.MatchCfDirectShoId),
                                /* v資金税科目ID            */ TableGateway.ToDBInt(beInsert.CfDirectTaxKmkId),
                                /* v資金中科目ID            */ TableGateway.ToDBInt(beInsert.CfDirectTaxCyuId),
                                /* v資金枝番ID              */ TableGateway.ToDBInt(beInsert.CfDirectTaxShoId),
                                /* i資金科目ID              */ TableGateway.ToDBInt(beInsert.CfIndirectKmkId),
                                /* i資金中科目ID            */ TableGateway.ToDBInt(beInsert.CfIndirectCyuId),
                                /* i資金枝番ID              */ TableGateway.ToDBInt(beInsert.CfIndirectShoId),
                                /* i相手資金科目ID          */ TableGateway.ToDBInt(beInsert.MatchCfIndirectKmkId),
                                /* i相手資金中科目ID        */ TableGateway.ToDBInt(beInsert.MatchCfIndirectCyuId),
                                /* i相手資金枝番ID          */ TableGateway.ToDBInt(beInsert.MatchCfIndirectShoId),
                                /* i資金税科目ID            */ TableGateway.ToDBInt(beInsert.CfIndirectTaxKmkId),
                                /* i資金中科目ID            */ TableGateway.ToDBInt(beInsert.CfIndirectTaxCyuId),
                                /* i資金枝番ID              */ TableGateway.ToDBInt(beInsert.CfIndirectTaxShoId),
                                /* 資金繰り調整科目ID       */ TableGateway.ToDBInt(beInsert.CfAdjustmentKmkId),
                                /* 資金繰り調整中科目ID     */ TableGateway.ToDBInt(beInsert.CfAdjustmentCyuId),
                                /* 資金繰り調整枝番ID       */ TableGateway.ToDBInt(beInsert.CfAdjustmentShoId),
                                /* 商Id                     */ TableGateway.ToDBInt(beInsert.ShomiId),
                                /* 基金Id                   */ TableGateway.ToDBInt(beInsert.KikinId),
                                /* 基金Id                   */ TableGateway.ToDBInt(beInsert.SubKikinId),
                                /* v資金収支取引フラグ      */ beInsert.CfPLTradeMode ? (short)1 : (short)0,
                                /* i自動計算消費税フラグ    */ beInsert.CfAutoCalcTaxMode ? (short)1 : (short)0,
                                /* 更新日時                 */ beInsert.UpdateTime
                            };
                            // Runs once per queued fund row; like the other two detail tables,
                            // this happens before any detail creator's Execute.
                            db.ExecutePreparedCommand(parameters);
                        });

                    // The three Execute calls come only after the rows of all three tables are
                    // written, so each runs with every data, remark and fund row of the batch in
                    // place. They are reached only when the detail section was entered.
                    dataSQL.Execute(db);
                    remSQL.Execute(db);
                    shikinSQL.Execute(db);
                }
            }

            // Memo rows do not depend on the data-line check above, so a batch whose journals have
            // no data lines still writes any memo rows that were queued.
            if (!keiriSQL.IsEmpty())
            {
                // 更新系のみ対象に
                int id5 = 1;
                // Memo rows get their own timestamp, taken after the detail section, so their
                // UpdateTime can be later than that of the headers and detail rows.
                DateTime dateTime3 = DateTime.Now;

                keiriSQL.ForEach(
                    (beInsert) =>
                    {
                        // Memo ids start again at 1, independent of the data, remark and fund
                        // counters.
                        beInsert.Id = id5++;
                        beInsert.UpdateTime = dateTime3;

                        // Six positional values: DetailInputStyle and VoucherMode are cast to
                        // short, while Remarks and UpdateTime are bound as they are, without the
                        // TableGateway helpers.
                        object[] parameters = new object[]
                        {
                            /* Id               */     beInsert.Id,
                            /* ヘッダーId       */         beInsert.HeaderId,
                            /* 伝票明細入力方法 */     (short)beInsert.DetailInputStyle,
                            /* 備考             */         beInsert.Remarks,
                            /* 伝票モード       */     (short)beInsert.VoucherMode,
                            /* 更新日時         */         beInsert.UpdateTime
                        };

                        db.ExecutePreparedCommand(parameters);
                    });

                // Runs only after every queued memo row has been written, and only when keiriSQL
                // held something.
                keiriSQL.Execute(db);
            }
        }

        /// <summary>
        /// 仕訳データ行の最大Idを取得します。
        /// </summary>
        /// <param name="db">データベース接続</param>
        /// <returns>仕訳のデータ行の最大Id</returns>
        private int GetMaxDataId(Database db)
        {
            // ISNULL turns the NULL that MAX returns on an empty table into 0, so the method
            // yields 0 when m_current_jnl_data has no rows. The using block disposes the reader on
            // return or on an exception.
            using (var result = db.ExecuteTextReader("SELECT ISNULL(MAX(id), 0) FROM m_current_jnl_data"))
            {
                // The aggregate query returns exactly one row, so a single Read positions on it
                // and its result is not checked.
                result.Read();
                // result[0] is unboxed to int, which works only when the column value comes back
                // as a 32-bit integer.
                return (int)result[0];
            }
        }
        //-----------------------------------
        #endregion
        //-----------------------------------
    }
}
