/*
 * Generates one numbered UPDATE statement per row for BatchCommandBase. Each statement sets every
 * column in EntityDataList. When condition columns are given, it matches rows with a WHERE clause
 * joined by AND. Condition columns use BatchCommandData too, so their parameters are also named
 * "@" + column + row index. Their values follow the row's SET values in the value array.
 * ParamSize, SetWhereParamValue and SetWherePrams all read EntityConditionList, which keeps the
 * value count and parameter count per row equal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;

using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.BaseFramework.Log;
using TORMETO.ApplicationIntegration;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.DataAccess
{
    public class BatchUpdateCommand<T> : BatchCommandBase<T> where T : BusinessEntityBase
    {
        #region プロパティ
        /// <summary>
        /// May be null or empty; then no WHERE clause is written, and the UPDATE applies to every
        /// row of the table.
        /// </summary>
        protected List<BatchCommandData<T>> EntityConditionList { get; set; }
        #endregion

        #region コンストラクタ

        public BatchUpdateCommand(string physicalTableName, int batchCont,
            List<BatchCommandData<T>> entityDataList,
            Func<T, string> createSyncLogString,
            List<BatchCommandData<T>> entityConditionList)
            : base(physicalTableName, batchCont, entityDataList, createSyncLogString)
        {
            this.EntityConditionList = entityConditionList;
        }

        #endregion

        #region パラメータ作成処理

        protected override int ParamSize
        {
            get
            {
                // Example: 3 SET columns and 1 condition column give 4 values per row.
                int paramSize = base.ParamSize;
                if(this.EntityConditionList != null)
                {
                    paramSize += this.EntityConditionList.Count;
                }
                return paramSize;
            }
        }
        protected override int SetWhereParamValue(int paramIndex, object[] paramValues, T item)
        {
            if (this.EntityConditionList != null)
            {
                this.EntityConditionList.ForEach(data =>
                {
                    // Written directly after the row's SET values, the same order in which
                    // SetWherePrams adds the parameters.
                    paramValues[paramIndex++] = data.GetData(item);
                });
            }
            return paramIndex;
        }

        protected override void SetWherePrams(int index, List<IDbDataParameter> cmdParams)
        {
            if (this.EntityConditionList != null)
            {
                this.EntityConditionList.ForEach(item =>
                {
                    cmdParams.Add(item.GetIDbDataParameter(index.ToString()));
                });
            }
        }

        #endregion

        #region パラメータ区分

        protected override string CreateQuery(string numberString)
        {
            // For SET columns A, B, condition Id and row "0": "UPDATE T SET A = @A0, B = @B0 WHERE
            // ⏎Id = @Id0 ;⏎".
            StringBuilder queryString = new StringBuilder();

            queryString.AppendFormat("UPDATE {0} SET ", this.PhysicalTableName);

            this.EntityDataList.ForEach(item =>
            {
                queryString.Append(item.ColName);
                queryString.Append(" = ");

                queryString.Append("@");
                queryString.Append(item.ColName);
                queryString.Append(numberString);

                queryString.Append(", ");
            });
            queryString.Remove(queryString.Length - 2, 2);

            // Any() skips an empty list, where the trailing removal would otherwise cut into the
            // text already written.
            if (this.EntityConditionList != null && this.EntityConditionList.Any())
            {
                queryString.AppendLine(" WHERE ");

                this.EntityConditionList.ForEach(item =>
                {
                    queryString.Append(item.ColName);
                    queryString.Append(" = ");

                    queryString.Append("@");
                    queryString.Append(item.ColName);
                    queryString.Append(numberString);

                    queryString.Append(" AND ");
                });
                // Removes "AND " (4 characters), leaving one space before the semicolon.
                queryString.Remove(queryString.Length - 4, 4);
            }
            queryString.Append(";");
            queryString.AppendLine();

            return queryString.ToString();
        }

        #endregion
    }
}
