/*
 * Writes journal entries to the database: a header row plus its child rows (Data, Rem, Shikin and,
 * for some entries, Keiri). Each header gets its Id, from DAIdGenerator or from the caller, before
 * any child is written, and that Id is copied into the HeaderId of every child, so headers always
 * go first. A single entry goes through InsertWrapper, which writes the header either through the
 * gateway (InsertHeader) or together with its Keiri row in one combined command
 * (InsertHeaderAndKeiri). A list goes through BatchInsert, which writes all headers with one
 * prepared command and then each kind of child row as one batch. Every path stamps headers with a
 * single DateTime.Now and fills a zero OrgId with the row's own Id, and hands back the same entity
 * objects it received, now carrying the assigned values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.BaseFramework.DataAccess;

using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.DataAccess
{
    ///	<summary>
    /// 仕訳データテーブルのデータアクセスを実行するためのクラスです。
    ///	</summary>
    ///	<remarks>
    /// 作 成 日： 2010/05/14
    /// 戻 り 値： なし
    /// 概    要： エンティティを使用したデータベース処理を実行するためのロジックを保持します。
    /// </remarks>
    internal partial class DAJournal : ContextBoundObject
    {
        #region InsertWrapper

        /// <summary>
        ///	<para>作 成 日： 2012/03/09</para>
        ///	<para>戻 り 値： BEJournal 処理完了後に渡されたエンティティ</para>
        ///	<para>概    要： 引数のエンティティを使用して、データベースに新規にレコードを登録します。</para>
        /// <para>備    考： 伝票ヘッダ、仕訳明細データ、仕訳交際費明細データ、仕訳備考データ</para>
        ///	</summary>
        [TransactionSupport]
        [MethodException]
        public virtual BEJournal InsertWrapper(BEJournal beInsert, JournalInsertType journalInsertType)
        {
            // Both branches leave this referencing beInsert itself: Normal assigns it directly,
            // and InsertHeaderAndKeiri returns its argument. So insertedData.Header below is the
            // header whose Id was just assigned.
            BEJournal insertedData = null;

            // The insert type only decides how the header (and possibly a Keiri row) is written.
            // Child rows are written the same way afterwards for both types.
            switch (journalInsertType)
            {
                case JournalInsertType.Normal:
                    insertedData = beInsert;
                    // InsertHeader sets Id, UpdateTime and possibly OrgId on the header and
                    // returns that same object. On this path no Keiri row is written, even if
                    // beInsert.Keiri is filled.
                    insertedData.Header = InsertHeader(beInsert.Header);
                    break;
                case JournalInsertType.Keiri:
                    // The header Id here comes from InsertHeaderAndKeiri's own generator call, not
                    // from InsertHeader. The header and Keiri rows are sent in one command.
                    insertedData = InsertHeaderAndKeiri(beInsert);
                    break;
                default:
                    // Any other enum value throws before this method has written anything, so no
                    // child rows are stored for it.
                    throw new TormetoArgumentException("想定外の挿入の種類が指定されました。");
            }

            // The header Id exists only after the switch, so HeaderId has to be copied here,
            // before BatchInsertData runs. Moving this above the switch would store an unassigned
            // HeaderId. Example: the header receives Id 500, so every BEJournalData gets HeaderId
            // 500. A null DataList throws NullReferenceException at this ForEach call.
            beInsert.DataList.ForEach(delegate(BEJournalData target)
            {
                target.HeaderId = insertedData.Header.Id;
            });
            // The list is passed even when empty. The order here is Data, Rem, Shikin, while
            // BatchInsert uses Data, Shikin, Rem.
            this.BatchInsertData( beInsert.DataList );

            // Same HeaderId copy for remark rows. It must also come before its batch insert.
            beInsert.RemList.ForEach(delegate(BEJournalRem target)
            {
                target.HeaderId = insertedData.Header.Id;
            });
            this.BatchInsertRem( beInsert.RemList );

            // Same HeaderId copy for Shikin rows, which are written last on this path.
            beInsert.ShikinList.ForEach(delegate(BEJournalShikin target)
            {
                target.HeaderId = insertedData.Header.Id;
            });
            this.BatchInsertShikin( beInsert.ShikinList );

            // Returns the caller's own object, now holding the header Id and the children's
            // HeaderId values.
            return beInsert;
        }

        #endregion InsertWrapper

        /// <summary>
        ///	<para>作 成 日： 2012/09/05</para>
        ///	<para>戻 り 値： 処理完了後の引数ののオブジェクト</para>
        ///	<para>概    要： ヘッダーと経理を挿入します。</para>
        /// <para>備    考：</para>
        ///	</summary>
        [TransactionSupport]
        [MethodException]
        protected virtual BEJournal InsertHeaderAndKeiri(BEJournal beInsert)
        {
            // Declared outside both blocks so the header and the Keiri row get exactly the same
            // UpdateTime.
            DateTime dateTime;

            // SQL collects both INSERT statements, and parameterList collects the parameters for
            // both. Nothing runs until the single ExecuteCommand at the end of the second block.
            StringBuilder SQL = new StringBuilder();
            // This one list serves both statements, so parameter names must not repeat across the
            // two tables. The table-name prefix below handles that.
            List<IDbDataParameter> parameterList = new List<IDbDataParameter>();
            {
                // The braces around each block let the second block reuse the names tableGateway,
                // id, columns and values.
                JournalHeaderGateway tableGateway = new JournalHeaderGateway();
                // The Id is taken from the generator under this gateway's TableName before any SQL
                // runs.
                Int32 id = new DAIdGenerator().New(tableGateway.TableName);
                dateTime = DateTime.Now;

                StringBuilder columns = new StringBuilder();
                StringBuilder values = new StringBuilder();

                // Builds the column list and the placeholder list in one pass. Example: a table T
                // with ColumnList [Id, MgrId] gives "Id, MgrId" and "@T_Id, @T_MgrId".
                foreach (String column in tableGateway.ColumnList)
                {
                    // Adds a separator before every column except the first, so neither list
                    // starts with a comma.
                    if (columns.Length > 0)
                    {
                        columns.Append(", ");
                        values.Append(", ");
                    }
                    columns.Append(column);
                    // Prefixing the placeholder with the table name keeps Id and UpdateTime
                    // distinct from the Keiri columns of the same name, which share parameterList.
                    values.AppendFormat("@{0}_{1}", tableGateway.TableName, column);
                }

                // The entity is changed before its parameters are built, so the parameters carry
                // the new Id and time, and the caller sees them too.
                beInsert.Header.Id = id;
                beInsert.Header.UpdateTime = dateTime;
                // A zero OrgId is replaced only after Id is set, so the row points at itself.
                if (beInsert.Header.OrgId == 0)
                {
                    // OrgId・・・ゼロの場合、IDをセットして、編集元の仕訳を明確にする。
                    beInsert.Header.OrgId = beInsert.Header.Id;
                }
                // Each name here must equal one placeholder built from ColumnList. A column in
                // ColumnList with no parameter of the same name leaves a placeholder without a
                // value.
                parameterList.Add(DatabaseFactory.CreateParameter(String.Format("@{0}_{1}", tableGateway.TableName, "Id"), DbType.Int32, beInsert.Header.Id));
                parameterList.Add(DatabaseFactory.CreateParameter(String.Format("@{0}_{1}", tableGateway.TableName, "MgrId"), DbType.Int32, beInsert.Header.MgrId));
                // Date and AccProcessDate are cast to int, and the enum-like fields are cast to
                // short to match their Int32 and Int16 parameter types.
                parameterList.Add(DatabaseFactory.CreateParameter(String.Format("@{0}_{1}", tableGateway.TableName, "Date"), DbType.Int32, (int)beInsert.Header.Date));
                parameterList.Add(DatabaseFactory.CreateParameter(String.Format("@{0}_{1}", tableGateway.TableName, "Number"), DbType.Int32, beInsert.Header.Number));
                parameterList.Add(DatabaseFactory.CreateParameter(String.Format("@{0}_{1}", tableGateway.TableName, "JournalClass"), DbType.Int16, (short)beInsert.Header.JournalClass));
                parameterList.Add(DatabaseFactory.CreateParameter(String.Format("@{0}_{1}", tableGateway.TableName, "DateClass"), DbType.Int32, beInsert.Header.DateClass));
                parameterList.Add(DatabaseFactory.CreateParameter(String.Format("@{0}_{1}", tableGateway.TableName, "State"), DbType.Int16, (short)beInsert.Header.State));
                parameterList.Add(DatabaseFactory.CreateParameter(String.Format("@{0}_{1}", tableGateway.TableName, "LineTotalCount"), DbType.Int32, beInsert.Header.LineTotalCount));
                parameterList.Add(DatabaseFactory.CreateParameter(String.Format("@{0}_{1}", tableGateway.TableName, "AccProcessDate"), DbType.Int32, (int)beInsert.Header.AccProcessDate));
                // Fields passed through TableGateway.ToDBDateTime, ToDBInt or ToDBString are
                // converted first. Fields such as MgrId, InputAreaUserId and the Reserve values go
                // in unchanged.
                parameterList.Add(DatabaseFactory.CreateParameter(String.Format("@{0}_{1}", tableGateway.TableName, "InputDateTime"), DbType.DateTime, TableGateway.ToDBDateTime(beInsert.Header.InputDateTime)));
                parameterList.Add(DatabaseFactory.CreateParameter(String.Format("@{0}_{1}", tableGateway.TableName, "InputAreaUserId"), DbType.Int32, beInsert.Header.InputAreaUserId));
                parameterList.Add(DatabaseFactory.CreateParameter(String.Format("@{0}_{1}", tableGateway.TableName, "InputUserMgrId"), DbType.Int32, TableGateway.ToDBInt(beInsert.Header.InputUserMgrId)));
                parameterList.Add(DatabaseFactory.CreateParameter(String.Format("@{0}_{1}", tableGateway.TableName, "InputUserBuGroupId"), DbType.Int32, TableGateway.ToDBInt(beInsert.Header.InputUserBuGroupId)));
                parameterList.Add(DatabaseFactory.CreateParameter(String.Format("@{0}_{1}", tableGateway.TableName, "DeleteDateTime"), DbType.DateTime, TableGateway.ToDBDateTime(beInsert.Header.DeleteDateTime)));
                parameterList.Add(DatabaseFactory.CreateParameter(String.Format("@{0}_{1}", tableGateway.TableName, "DeleteAreaUserId"), DbType.Int32, TableGateway.ToDBInt(beInsert.Header.DeleteAreaUserId)));
                parameterList.Add(DatabaseFactory.CreateParameter(String.Format("@{0}_{1}", tableGateway.TableName, "InputProgramClass"), DbType.Int16, (short)beInsert.Header.InputProgramClass));
                parameterList.Add(DatabaseFactory.CreateParameter(String.Format("@{0}_{1}", tableGateway.TableName, "JournalAllocationId"), DbType.Int32, TableGateway.ToDBInt(beInsert.Header.JournalAllocationId)));
                parameterList.Add(DatabaseFactory.CreateParameter(String.Format("@{0}_{1}", tableGateway.TableName, "InputMode"), DbType.Int16, (short)beInsert.Header.InputMode));
                parameterList.Add(DatabaseFactory.CreateParameter(String.Format("@{0}_{1}", tableGateway.TableName, "AuxiliaryInputMode"), DbType.Int16, (short)beInsert.Header.AuxiliaryInputMode));
                // String parameters carry explicit sizes (64 here; 64, 128 and 256 for the reserve
                // strings). BatchInsertHeader uses the same sizes.
                parameterList.Add(DatabaseFactory.CreateParameter(String.Format("@{0}_{1}", tableGateway.TableName, "InputModuleName"), DbType.String, 64, TableGateway.ToDBString(beInsert.Header.InputModuleName)));
                parameterList.Add(DatabaseFactory.CreateParameter(String.Format("@{0}_{1}", tableGateway.TableName, "ApprovalRank"), DbType.Int16, (short)beInsert.Header.ApprovalRank));
                parameterList.Add(DatabaseFactory.CreateParameter(String.Format("@{0}_{1}", tableGateway.TableName, "ApprovalAreaUserId1"), DbType.Int32, TableGateway.ToDBInt(beInsert.Header.ApprovalAreaUserId1)));
                parameterList.Add(DatabaseFactory.CreateParameter(String.Format("@{0}_{1}", tableGateway.TableName, "ApprovalAreaUserId2"), DbType.Int32, TableGateway.ToDBInt(beInsert.Header.ApprovalAreaUserId2)));
                parameterList.Add(DatabaseFactory.CreateParameter(String.Format("@{0}_{1}", tableGateway.TableName, "ApprovalAreaUserId3"), DbType.Int32, TableGateway.ToDBInt(beInsert.Header.ApprovalAreaUserId3)));
                parameterList.Add(DatabaseFactory.CreateParameter(String.Format("@{0}_{1}", tableGateway.TableName, "ApprovalAreaUserId4"), DbType.Int32, TableGateway.ToDBInt(beInsert.Header.ApprovalAreaUserId4)));
                parameterList.Add(DatabaseFactory.CreateParameter(String.Format("@{0}_{1}", tableGateway.TableName, "ApprovalAreaUserId5"), DbType.Int32, TableGateway.ToDBInt(beInsert.Header.ApprovalAreaUserId5)));
                parameterList.Add(DatabaseFactory.CreateParameter(String.Format("@{0}_{1}", tableGateway.TableName, "ApprovalDateTime1"), DbType.DateTime, TableGateway.ToDBDateTime(beInsert.Header.ApprovalDateTime1)));
                parameterList.Add(DatabaseFactory.CreateParameter(String.Format("@{0}_{1}", tableGateway.TableName, "ApprovalDateTime2"), DbType.DateTime, TableGateway.ToDBDateTime(beInsert.Header.ApprovalDateTime2)));
                parameterList.Add(DatabaseFactory.CreateParameter(String.Format("@{0}_{1}", tableGateway.TableName, "ApprovalDateTime3"), DbType.DateTime, TableGateway.ToDBDateTime(beInsert.Header.ApprovalDateTime3)));
                parameterList.Add(DatabaseFactory.CreateParameter(String.Format("@{0}_{1}", tableGateway.TableName, "ApprovalDateTime4"), DbType.DateTime, TableGateway.ToDBDateTime(beInsert.Header.ApprovalDateTime4)));
                parameterList.Add(DatabaseFactory.CreateParameter(String.Format("@{0}_{1}", tableGateway.TableName, "ApprovalDateTime5"), DbType.DateTime, TableGateway.ToDBDateTime(beInsert.Header.ApprovalDateTime5)));
                parameterList.Add(DatabaseFactory.CreateParameter(String.Format("@{0}_{1}", tableGateway.TableName, "OldId"), DbType.Int32, TableGateway.ToDBInt(beInsert.Header.OldId)));
                // OrgId has already been resolved above, so a zero never reaches this parameter.
                parameterList.Add(DatabaseFactory.CreateParameter(String.Format("@{0}_{1}", tableGateway.TableName, "OrgId"), DbType.Int32, beInsert.Header.OrgId));
                parameterList.Add(DatabaseFactory.CreateParameter(String.Format("@{0}_{1}", tableGateway.TableName, "Reserve1"), DbType.Int32, beInsert.Header.Reserve1));
                parameterList.Add(DatabaseFactory.CreateParameter(String.Format("@{0}_{1}", tableGateway.TableName, "Reserve2"), DbType.Int32, beInsert.Header.Reserve2));
                parameterList.Add(DatabaseFactory.CreateParameter(String.Format("@{0}_{1}", tableGateway.TableName, "Reserve3"), DbType.Int32, beInsert.Header.Reserve3));
                parameterList.Add(DatabaseFactory.CreateParameter(String.Format("@{0}_{1}", tableGateway.TableName, "ReserveMoney1"), DbType.Currency, beInsert.Header.ReserveMoney1));
                parameterList.Add(DatabaseFactory.CreateParameter(String.Format("@{0}_{1}", tableGateway.TableName, "ReserveMoney2"), DbType.Currency, beInsert.Header.ReserveMoney2));
                parameterList.Add(DatabaseFactory.CreateParameter(String.Format("@{0}_{1}", tableGateway.TableName, "ReserveMoney3"), DbType.Currency, beInsert.Header.ReserveMoney3));
                parameterList.Add(DatabaseFactory.CreateParameter(String.Format("@{0}_{1}", tableGateway.TableName, "ReserveString1"), DbType.String, 64, TableGateway.ToDBString(beInsert.Header.ReserveString1)));
                parameterList.Add(DatabaseFactory.CreateParameter(String.Format("@{0}_{1}", tableGateway.TableName, "ReserveString2"), DbType.String, 128, TableGateway.ToDBString(beInsert.Header.ReserveString2)));
                parameterList.Add(DatabaseFactory.CreateParameter(String.Format("@{0}_{1}", tableGateway.TableName, "ReserveString3"), DbType.String, 256, TableGateway.ToDBString(beInsert.Header.ReserveString3)));
                // UpdateTime is read back from the header, which now holds the shared dateTime.
                parameterList.Add(DatabaseFactory.CreateParameter(String.Format("@{0}_{1}", tableGateway.TableName, "UpdateTime"), DbType.DateTime, TableGateway.ToDBDateTime(beInsert.Header.UpdateTime)));

                // The statement ends with ";" and a line break, so the Keiri INSERT appended next
                // is a separate statement in the same command text.
                SQL.AppendFormat(
                    "INSERT INTO {0} ({1}) VALUES({2});",
                    tableGateway.TableName, columns.ToString(), values.ToString());
                SQL.AppendLine();
            }
            {
                // This second block builds the Keiri INSERT with the same column and placeholder
                // scheme as the header block.
                JournalKeiriGateway tableGateway = new JournalKeiriGateway();
                // The Keiri Id comes from its own generator key, the Keiri gateway's TableName.
                Int32 id = new DAIdGenerator().New(tableGateway.TableName);

                StringBuilder columns = new StringBuilder();
                StringBuilder values = new StringBuilder();

                foreach (String column in tableGateway.ColumnList)
                {
                    if (columns.Length > 0)
                    {
                        columns.Append(", ");
                        values.Append(", ");
                    }
                    columns.Append(column);
                    values.AppendFormat("@{0}_{1}", tableGateway.TableName, column);
                }

                // The Keiri row gets its own Id and points to the header Id assigned in the first
                // block, so the first block must run first.
                beInsert.Keiri.Id = id;
                beInsert.Keiri.HeaderId = beInsert.Header.Id;
                // Reuses the timestamp from the header block instead of reading the clock again.
                beInsert.Keiri.UpdateTime = dateTime;
                parameterList.Add(DatabaseFactory.CreateParameter(String.Format("@{0}_{1}", tableGateway.TableName, "Id"), DbType.Int32, beInsert.Keiri.Id));
                parameterList.Add(DatabaseFactory.CreateParameter(String.Format("@{0}_{1}", tableGateway.TableName, "HeaderId"), DbType.Int32, beInsert.Keiri.HeaderId));
                parameterList.Add(DatabaseFactory.CreateParameter(String.Format("@{0}_{1}", tableGateway.TableName, "DetailInputStyle"), DbType.Int16, (short)beInsert.Keiri.DetailInputStyle));
                parameterList.Add(DatabaseFactory.CreateParameter(String.Format("@{0}_{1}", tableGateway.TableName, "Remarks"), DbType.String, 68, beInsert.Keiri.Remarks));
                parameterList.Add(DatabaseFactory.CreateParameter(String.Format("@{0}_{1}", tableGateway.TableName, "VoucherMode"), DbType.Int16, (short)beInsert.Keiri.VoucherMode));
                parameterList.Add(DatabaseFactory.CreateParameter(String.Format("@{0}_{1}", tableGateway.TableName, "UpdateTime"), DbType.DateTime, TableGateway.ToDBDateTime(beInsert.Keiri.UpdateTime)));

                // This Keiri statement is appended after the header statement, so the command text
                // inserts the header first.
                SQL.AppendFormat(
                    "INSERT INTO {0} ({1}) VALUES({2});",
                    tableGateway.TableName, columns.ToString(), values.ToString());

                // The only database call in this method. Both rows go in one command, but both Ids
                // were already taken from the generator before it.
                new Database().ExecuteCommand(
                    SQL.ToString(),
                    parameterList.ToArray());
            }

            // Returns the argument with Header and Keiri Ids, HeaderId and UpdateTime filled in.
            return beInsert;

        }


        #region BatchInsert

        /// <summary>
        ///	<para>作 成 日： 2010/05/24</para>
        ///	<para>戻 り 値： なし</para>
        ///	<para>概    要： 一括登録処理</para>
        /// <para>備    考： 伝票ヘッダ、仕訳明細データ、仕訳交際費明細データ、仕訳備考データ</para>
        ///	</summary>
        [TransactionSupport]
        [MethodException]
        public virtual List<BEJournal> BatchInsert(List<BEJournal> beInsertList, Boolean setHeaderId)
        {
            // Collects the headers in list order, so header i belongs to journal i.
            List<BEJournalHeader> beJournalHeaderList = new List<BEJournalHeader>();
            beInsertList.ForEach(delegate(BEJournal beJournal)
            {
                beJournalHeaderList.Add(beJournal.Header);
            });
            // Must run before the children are handled. With setHeaderId true, the header Ids are
            // assigned inside this call; with false, the Ids already on the headers are written as
            // given.
            this.BatchInsertHeader(beJournalHeaderList, setHeaderId);

            List<BEJournalData> beJournalDataList = new List<BEJournalData>();
            List<BEJournalShikin> beJournalShikinList = new List<BEJournalShikin>();
            List<BEJournalRem> beJournalRemList = new List<BEJournalRem>();
            List<BEJournalKeiri> beJournalKeiriList = new List<BEJournalKeiri>();
            // For each journal, copies its header Id into every child, then flattens the children
            // into one list per kind, so each kind is written with one batch call.
            beInsertList.ForEach(delegate(BEJournal beJournal)
            {
                beJournal.DataList.ForEach(delegate(BEJournalData target)
                {
                    target.HeaderId = beJournal.Header.Id;
                });
                beJournal.ShikinList.ForEach(delegate(BEJournalShikin target)
                {
                    target.HeaderId = beJournal.Header.Id;
                });
                beJournal.RemList.ForEach(delegate(BEJournalRem target)
                {
                    target.HeaderId = beJournal.Header.Id;
                });
                beJournalDataList.AddRange(beJournal.DataList);
                beJournalShikinList.AddRange(beJournal.ShikinList);
                beJournalRemList.AddRange(beJournal.RemList);
                // Only journals whose header InputProgramClass is Keiri add a Keiri row. The Keiri
                // object of any other journal is neither changed nor written.
                if (beJournal.Header.InputProgramClass == InputProgramClass.Keiri)
                {
                    beJournal.Keiri.HeaderId = beJournal.Header.Id;
                    beJournalKeiriList.Add(beJournal.Keiri);
                }
            });


            // The Data, Shikin and Rem lists are passed even when empty. The Keiri batch runs only
            // when at least one Keiri journal was found.
            this.BatchInsertData(beJournalDataList);
            this.BatchInsertShikin(beJournalShikinList);
            this.BatchInsertRem(beJournalRemList);
            if (beJournalKeiriList.Count > 0)
            {
                this.BatchInsertKeiri(beJournalKeiriList);
            }

            // Returns the same list, its headers and children now carrying Ids and HeaderIds.
            return beInsertList;
        }

        #endregion BatchInsert

        #region 仕訳ヘッダー

        #region Insert

        /// <summary>
        ///	<para>作 成 日： 2010/05/14</para>
        ///	<para>戻 り 値： BJournal 処理完了後に渡されたエンティティ</para>
        ///	<para>概    要： 引数のエンティティを使用して、データベースに新規にレコードを登録します。</para>
        ///	</summary>
        [TransactionSupport]
        [MethodException]
        protected virtual BEJournalHeader InsertHeader(BEJournalHeader beInsert)
        {
            {
                // The gateway's positional Insert call below writes the row.
                JournalHeaderGateway tableGateway = new JournalHeaderGateway();
                // The generator key is the literal "JournalHeader", the same key BatchInsertHeader
                // uses.
                Int32 id = new DAIdGenerator().New("JournalHeader");
                DateTime dateTime = DateTime.Now;

                // Id and UpdateTime are set on the entity before the insert, so the caller's
                // object matches the stored row.
                beInsert.Id = id;
                beInsert.UpdateTime = dateTime;
                if (beInsert.OrgId == 0)
                {
                    // OrgId・・・ゼロの場合、IDをセットして、編集元の仕訳を明確にする。
                    beInsert.OrgId = beInsert.Id;
                }
                // The arguments are positional: their order must match the gateway's Insert
                // signature. It follows the same column order as the Append calls in
                // BatchInsertHeader.
                tableGateway.Insert(
                    beInsert.Id,
                    beInsert.MgrId,
                    (int)beInsert.Date,
                    beInsert.Number,
                    (short)beInsert.JournalClass,
                    beInsert.DateClass,
                    (short)beInsert.State,
                    beInsert.LineTotalCount,
                    (int)beInsert.AccProcessDate,
                    TableGateway.ToDBDateTime(beInsert.InputDateTime),
                    beInsert.InputAreaUserId,
                    TableGateway.ToDBInt(beInsert.InputUserMgrId),
                    TableGateway.ToDBInt(beInsert.InputUserBuGroupId),
                    TableGateway.ToDBDateTime(beInsert.DeleteDateTime),
                    TableGateway.ToDBInt(beInsert.DeleteAreaUserId),
                    (short)beInsert.InputProgramClass,
                    TableGateway.ToDBInt(beInsert.JournalAllocationId),
                    (short)beInsert.InputMode,
                    (short)beInsert.AuxiliaryInputMode,
                    TableGateway.ToDBString(beInsert.InputModuleName),
                    (short)beInsert.ApprovalRank,
                    TableGateway.ToDBInt(beInsert.ApprovalAreaUserId1),
                    TableGateway.ToDBInt(beInsert.ApprovalAreaUserId2),
                    TableGateway.ToDBInt(beInsert.ApprovalAreaUserId3),
                    TableGateway.ToDBInt(beInsert.ApprovalAreaUserId4),
                    TableGateway.ToDBInt(beInsert.ApprovalAreaUserId5),
                    TableGateway.ToDBDateTime(beInsert.ApprovalDateTime1),
                    TableGateway.ToDBDateTime(beInsert.ApprovalDateTime2),
                    TableGateway.ToDBDateTime(beInsert.ApprovalDateTime3),
                    TableGateway.ToDBDateTime(beInsert.ApprovalDateTime4),
                    TableGateway.ToDBDateTime(beInsert.ApprovalDateTime5),
                    TableGateway.ToDBInt(beInsert.OldId),
                    beInsert.OrgId,
                    beInsert.Reserve1,
                    beInsert.Reserve2,
                    beInsert.Reserve3,
                    beInsert.ReserveMoney1,
                    beInsert.ReserveMoney2,
                    beInsert.ReserveMoney3,
                    TableGateway.ToDBString(beInsert.ReserveString1),
                    TableGateway.ToDBString(beInsert.ReserveString2),
                    TableGateway.ToDBString(beInsert.ReserveString3),
                    TableGateway.ToDBDateTime(beInsert.UpdateTime));
            }

            // Returns the argument itself. InsertWrapper relies on this when it assigns the result
            // back to Header.
            return beInsert;
        }

        #endregion

        #region BatchInsert

        /// <summary>
        ///	<para>作 成 日： 2010/05/24</para>
        ///	<para>戻 り 値： なし</para>
        ///	<para>概    要： 一括登録処理</para>
        ///	</summary>
        [TransactionSupport]
        [MethodException]
        protected virtual List<BEJournalHeader> BatchInsertHeader(List<BEJournalHeader> beInsertList, Boolean setId)
        {
            // Only TableName is read from the gateway. It names the table for the command builder.
            JournalHeaderGateway tableGateway = new JournalHeaderGateway();
            // When setId is true, id is the next Id to hand out. When false, maxId tracks the
            // largest Id the caller supplied.
            Int32 id = 0;
            Int32 maxId = 0;

            // One timestamp for every row in this batch.
            DateTime dateTime = DateTime.Now;

            if (setId)
            {
                // One call reserves Count Ids, and the loop treats the returned value as the first
                // of a consecutive run. Example: Count 3 with 100 returned gives 100, 101 and 102.
                id = new DAIdGenerator().New("JournalHeader", beInsertList.Count);
            }

            // This one Database instance holds the prepared command and the buffered row values
            // until they are executed and cleared.
            Database db = new Database();

            // The builder fixes the column names and DbTypes in order, 43 columns from Id to
            // UpdateTime. The same order governs the values added per row below.
            InsertCommandBuilder insertCommandBuilder = new InsertCommandBuilder(tableGateway.TableName);
            insertCommandBuilder.Append("Id", DbType.Int32);
            insertCommandBuilder.Append("MgrId", DbType.Int32);
            insertCommandBuilder.Append("Date", DbType.Int32);
            insertCommandBuilder.Append("Number", DbType.Int32);
            insertCommandBuilder.Append("JournalClass", DbType.Int16);
            insertCommandBuilder.Append("DateClass", DbType.Int32);
            insertCommandBuilder.Append("State", DbType.Int16);
            insertCommandBuilder.Append("LineTotalCount", DbType.Int32);
            insertCommandBuilder.Append("AccProcessDate", DbType.Int32);
            insertCommandBuilder.Append("InputDateTime", DbType.DateTime);
            insertCommandBuilder.Append("InputAreaUserId", DbType.Int32);
            insertCommandBuilder.Append("InputUserMgrId", DbType.Int32);
            insertCommandBuilder.Append("InputUserBuGroupId", DbType.Int32);
            insertCommandBuilder.Append("DeleteDateTime", DbType.DateTime);
            insertCommandBuilder.Append("DeleteAreaUserId", DbType.Int32);
            insertCommandBuilder.Append("InputProgramClass", DbType.Int16);
            insertCommandBuilder.Append("JournalAllocationId", DbType.Int32);
            insertCommandBuilder.Append("InputMode", DbType.Int16);
            insertCommandBuilder.Append("AuxiliaryInputMode", DbType.Int16);
            insertCommandBuilder.Append("InputModuleName", DbType.String, 64);
            insertCommandBuilder.Append("ApprovalRank", DbType.Int16);
            insertCommandBuilder.Append("ApprovalAreaUserId1", DbType.Int32);
            insertCommandBuilder.Append("ApprovalAreaUserId2", DbType.Int32);
            insertCommandBuilder.Append("ApprovalAreaUserId3", DbType.Int32);
            insertCommandBuilder.Append("ApprovalAreaUserId4", DbType.Int32);
            insertCommandBuilder.Append("ApprovalAreaUserId5", DbType.Int32);
            insertCommandBuilder.Append("ApprovalDateTime1", DbType.DateTime);
            insertCommandBuilder.Append("ApprovalDateTime2", DbType.DateTime);
            insertCommandBuilder.Append("ApprovalDateTime3", DbType.DateTime);
            insertCommandBuilder.Append("ApprovalDateTime4", DbType.DateTime);
            insertCommandBuilder.Append("ApprovalDateTime5", DbType.DateTime);
            insertCommandBuilder.Append("OldId", DbType.Int32);
            insertCommandBuilder.Append("OrgId", DbType.Int32);
            insertCommandBuilder.Append("Reserve1", DbType.Int32);
            insertCommandBuilder.Append("Reserve2", DbType.Int32);
            insertCommandBuilder.Append("Reserve3", DbType.Int32);
            insertCommandBuilder.Append("ReserveMoney1", DbType.Currency);
            insertCommandBuilder.Append("ReserveMoney2", DbType.Currency);
            insertCommandBuilder.Append("ReserveMoney3", DbType.Currency);
            insertCommandBuilder.Append("ReserveString1", DbType.String, 64);
            insertCommandBuilder.Append("ReserveString2", DbType.String, 128);
            insertCommandBuilder.Append("ReserveString3", DbType.String, 256);
            insertCommandBuilder.Append("UpdateTime", DbType.DateTime);
            // The command is prepared once. Each row only adds values to it.
            db.CreatePreparedCommand(insertCommandBuilder.ToString(), insertCommandBuilder.GetParameterArray());

            // Runs in list order, so with setId the Ids rise in the order of beInsertList.
            beInsertList.ForEach(delegate(BEJournalHeader target)
            {
                if (setId)
                {
                    // Post-increment: the current value goes to this row, and the next row gets
                    // one more.
                    target.Id = id++;
                }
                else if (target.Id > maxId)
                {
                    // maxId starts at 0, so it rises only for positive Ids, and it stays 0 for an
                    // empty list.
                    maxId = target.Id;
                }

                // Every header in the batch gets the same UpdateTime.
                target.UpdateTime = dateTime;

                // Same OrgId rule as InsertHeader, applied after the Id is known for this row.
                if (target.OrgId == 0)
                {
                    target.OrgId = target.Id;
                }

                // Values carry no column name, so only their position ties each one to a column.
                // Each row needs exactly one value per Append call, in the same order. A missing
                // or swapped value shifts every later value.
                db.AddPreparedCommand(target.Id);
                db.AddPreparedCommand(target.MgrId);
                db.AddPreparedCommand((int)target.Date);
                db.AddPreparedCommand(target.Number);
                db.AddPreparedCommand((short)target.JournalClass);
                db.AddPreparedCommand(target.DateClass);
                db.AddPreparedCommand((short)target.State);
                db.AddPreparedCommand(target.LineTotalCount);
                db.AddPreparedCommand((int)target.AccProcessDate);
                db.AddPreparedCommand(TableGateway.ToDBDateTime(target.InputDateTime));
                db.AddPreparedCommand(target.InputAreaUserId);
                db.AddPreparedCommand(TableGateway.ToDBInt(target.InputUserMgrId));
                db.AddPreparedCommand(TableGateway.ToDBInt(target.InputUserBuGroupId));
                db.AddPreparedCommand(TableGateway.ToDBDateTime(target.DeleteDateTime));
                db.AddPreparedCommand(TableGateway.ToDBInt(target.DeleteAreaUserId));
                db.AddPreparedCommand((short)target.InputProgramClass);
                db.AddPreparedCommand(TableGateway.ToDBInt(target.JournalAllocationId));
                db.AddPreparedCommand((short)target.InputMode);
                db.AddPreparedCommand((short)target.AuxiliaryInputMode);
                db.AddPreparedCommand(TableGateway.ToDBString(target.InputModuleName));
                db.AddPreparedCommand((short)target.ApprovalRank);
                db.AddPreparedCommand(TableGateway.ToDBInt(target.ApprovalAreaUserId1));
                db.AddPreparedCommand(TableGateway.ToDBInt(target.ApprovalAreaUserId2));
                db.AddPreparedCommand(TableGateway.ToDBInt(target.ApprovalAreaUserId3));
                db.AddPreparedCommand(TableGateway.ToDBInt(target.ApprovalAreaUserId4));
                db.AddPreparedCommand(TableGateway.ToDBInt(target.ApprovalAreaUserId5));
                db.AddPreparedCommand(TableGateway.ToDBDateTime(target.ApprovalDateTime1));
                db.AddPreparedCommand(TableGateway.ToDBDateTime(target.ApprovalDateTime2));
                db.AddPreparedCommand(TableGateway.ToDBDateTime(target.ApprovalDateTime3));
                db.AddPreparedCommand(TableGateway.ToDBDateTime(target.ApprovalDateTime4));
                db.AddPreparedCommand(TableGateway.ToDBDateTime(target.ApprovalDateTime5));
                db.AddPreparedCommand(TableGateway.ToDBInt(target.OldId));
                db.AddPreparedCommand(target.OrgId);
                db.AddPreparedCommand(target.Reserve1);
                db.AddPreparedCommand(target.Reserve2);
                db.AddPreparedCommand(target.Reserve3);
                db.AddPreparedCommand(target.ReserveMoney1);
                db.AddPreparedCommand(target.ReserveMoney2);
                db.AddPreparedCommand(target.ReserveMoney3);
                db.AddPreparedCommand(TableGateway.ToDBString(target.ReserveString1));
                db.AddPreparedCommand(TableGateway.ToDBString(target.ReserveString2));
                db.AddPreparedCommand(TableGateway.ToDBString(target.ReserveString3));
                db.AddPreparedCommand(TableGateway.ToDBDateTime(target.UpdateTime));
            });

            // Sends all buffered rows, then clears the prepared command so this Database instance
            // no longer holds them.
            db.ExecuteBufferingPreparedCommand();
            db.ClearPreparedCommand();

            // When the caller supplied the Ids, the generator's session counter for headers is
            // reset and seeded with the largest of them. Example: Ids 7, 12 and 9 pass 12.
            if (setId == false)
            {
                DAIdGenerator daIdGenerator = new DAIdGenerator();

                // The key must match the one used by New in InsertHeader and above, or the
                // re-seeding would not affect header Ids.
                string identityKey = "JournalHeader";
                daIdGenerator.ResetInCurrentSession(identityKey);
                daIdGenerator.NewInCurrentSession(identityKey, maxId);
            }

            // Returns the same list, now carrying Ids, UpdateTime and resolved OrgId values.
            return beInsertList;
        }

        /// <summary>
        /// バッチインサート処理を行います。
        /// </summary>
        /// <param name="beInsertList"></param>
        /// <returns></returns>
        [TransactionSupport]
        [MethodException]
        protected virtual List<BEJournalHeader> BatchInsertHeader(List<BEJournalHeader> beInsertList)
        {
            // The overload without a flag always has the generator assign the Ids.
            return BatchInsertHeader(beInsertList, true);
        }

        #endregion
        #endregion

    }
}
