/*
 * Reads and batch-updates label rows holding an id, a colour, a name, a design and an update time.
 * Select writes the gateway's select phrase, optional row-lock hints, a WHERE on Id and an
 * optional ORDER BY into one buffer, then maps each row with CreateFromReader. BatchUpdate
 * prepares one UPDATE keyed by Id and runs it per label with values from CreateValues, whose order
 * must match the parameters BatchUpdate declares. Colours are stored as Win32 integers and designs
 * as 16-bit integers, converted both ways by the two mapping methods.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Drawing;

using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.BaseFramework.DataAccess;

using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>フセンのデータアクセスクラス</summary>
    [LoggingContext]
    [SessionContext(SessionMode.FullAuto)]
    [ExceptionContext(Info, ErrCode, ServerLayerType.DataAccess)]
    internal class DALabel : ContextBoundObject
    {
        /// <summary>Ｅ／ＲＰ向けのエラー情報</summary>
        internal const string Info = "フセン";
        /// <summary>ＪＳＰ向け（ページ番号付）のエラーコード</summary>
        internal const string ErrCode = "DALBL";

        /// <summary>DataReaderの情報をフセンにセットします</summary>
        /// <param name="reader">DataReader</param>
        /// <returns>フセン</returns>
        protected static BELabel CreateFromReader(IDataReader reader)
        {
            BELabel bsLabel = new BELabel();
            int index = -1;

            bsLabel.Id = reader.GetInt32(++index);
            // Colours are stored in Win32 form with red in the low byte, so Color.Red is stored as
            // 255 (0x000000FF) and read back here.
            bsLabel.Color = ColorTranslator.FromWin32(reader.GetInt32(++index));

            bsLabel.Name = TableGateway.FromDBString(reader, ++index);

            // The design column is read as a 16-bit integer and cast straight to the enum.
            bsLabel.Design = (LabelDesign)reader.GetInt16(++index);

            bsLabel.UpdateTime = TableGateway.FromDBDateTime(reader, ++index);

            return bsLabel;
        }

        /// <summary>WHERE句を設定する</summary>
        /// <param name="whereQuery">WHERE句ビルダー</param>
        /// <param name="beCondition">フセン抽出条件クラス</param>
        protected static void AppendWherePhrase(WhereQueryBuilder whereQuery, BELabelCondition beCondition)
        {
            if (beCondition == null)
            {
                return;
            }

            whereQuery.Append(
                beCondition.IdOperator, "Id", beCondition.Id, beCondition.IdCollection);
        }

        /// <summary>フセンを検索します。</summary>
        /// <param name="beCondition">フセン抽出条件クラス</param>
        /// <returns>フセンリスト</returns>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BELabel> Select(BELabelCondition beCondition, bool withUpdlock)
        {
            List<BELabel> bss = new List<BELabel>();
            var gateway = new LabelGateway();
            StringBuilder buffer = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(buffer);

            buffer.Append(gateway.SelectPhrase);

            // 行ロックのヒント句
            if (withUpdlock)
            {
                buffer.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }

            if (beCondition != null)
            {
                AppendWherePhrase(whereQuery, beCondition);
            }

            StringBuilder orderPhrase = new StringBuilder();

            // A null condition counts as ordering by Id; any other OrderBy value leaves
            // orderPhrase empty, so neither ORDER BY nor a direction is written.
            if (((beCondition != null) ? beCondition.OrderBy : BELabelCondition.OrderByType.Id) == BELabelCondition.OrderByType.Id)
            {
                orderPhrase.Append(" ORDER BY Id");
            }

            if (orderPhrase.Length > 0)
            {
                // OrderByDirection true, or a null condition, gives ascending; false gives
                // descending.
                orderPhrase.Append((beCondition == null || beCondition.OrderByDirection) ? " ASC" : " DESC");
            }

            buffer.Append(orderPhrase.ToString());

            // 行ロックのヒント句
            if (withUpdlock)
            {
                // The PostgreSQL hint goes after ORDER BY, at the very end of the statement.
                buffer.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }

            using (var reader = gateway.ExecuteReader(buffer, whereQuery.Parameters))
            {
                while (reader.Read())
                {
                    bss.Add(CreateFromReader(reader));
                }
            }

            return bss;
        }

        /// <summary>フセンを一括更新します。<br/></summary>
        /// <param name="beLabels">更新フセン</param>
        /// <param name="updatedCount">更新件数。</param>
        /// <returns>確定したフセン情報。</returns>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BELabel> BatchUpdate(List<BELabel> beLabels, out int updatedCount)
        {
            var db = new Database();

            LabelGateway gateway = new LabelGateway();
            UpdateCommandBuilder builder = new UpdateCommandBuilder(gateway.TableName);
            // The WHERE builder shares the UPDATE builder's buffer and parameter list, so the Id
            // parameter is declared after the four SET columns and must come last in each values
            // array.
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(builder.Buffer, builder.Parameters);

            DateTime updateTime = DateTime.Now;
            int affectCount = 0;

            builder.Append("Color", DbType.Int32);
            // Name is declared with a size of 24.
            builder.Append("Name", DbType.String, 24);
            builder.Append("Design", DbType.Int16);
            builder.Append("UpdateTime", DbType.DateTime);

            whereQuery.Append("Id", DbType.Int32);

            db.CreatePreparedCommand(builder.ToString(), builder.GetParameterArray());

            // ClearPreparedCommand sits in finally so the prepared command is released even when
            // an update throws partway through the list.
            try
            {
                // beLabels must not be null, since ForEach is called on it directly; every label
                // gets the same update time, and an id that matches no row adds 0 to the count.
                beLabels.ForEach(beLabel =>
                {
                    beLabel.UpdateTime = updateTime;

                    affectCount += db.ExecutePreparedCommand(CreateValues(beLabel));
                });
            }
            finally
            {
                db.ClearPreparedCommand();
            }

            updatedCount = affectCount;

            return beLabels;
        }

        /// <summary>
        /// Builds one row's values in parameter order: Color, Name, Design and UpdateTime for the
        /// SET list, then Id for the WHERE. The design goes through int to short to fit the Int16
        /// parameter.
        /// </summary>
        private object[] CreateValues(BELabel beLabel)
        {
            return new object[]
            {
                ColorTranslator.ToWin32(beLabel.Color),
                beLabel.Name,
                (short)(int)beLabel.Design,
                beLabel.UpdateTime,
                beLabel.Id,
            };
        }
    }
}
