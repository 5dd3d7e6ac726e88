/*
 * Rewrites every Kmk row whose trimmed Code is all digits to a fixed length with one PostgreSQL
 * UPDATE, overriding the DAKmk version. The SQL prefixes padding to the code and keeps its last
 * codeLength characters using an end-anchored regular expression, with a separate expression when
 * underDigits is positive. ExtendedCode gets the same expression only where it equals Code. A sync
 * log entry is then written for rows with a positive Id.
 */
using System;
using System.Text;
using System.Data;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DataAccess;
using TORMETO.BaseFramework.DB;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.DataAccess
{
  [ExceptionContext("主科目", "DAKMK", ServerLayerType.DataAccess)]
  [SessionContext(SessionMode.FullAuto)]
  [LoggingContext()]
  class DAKmkPostgres : DAKmk
  {
    [MethodExceptionAttribute()]
    [TransactionSupport(TransactionMode.Required)]
    public override int AdjustCodeLengthFillZero(int codeLength, int underDigits, bool fillZero)
    {
      StringBuilder commandText = new StringBuilder();
      WhereQueryBuilder whereQuery = new WhereQueryBuilder(commandText);

      // .{codeLength}$
      StringBuilder replacePatternText = new StringBuilder();
      // For codeLength 4 the pattern is "....$", which matches the last four characters of a
      // string.
      for (int i = 0; i < codeLength; i++)
        replacePatternText.Append(".");
      replacePatternText.Append("$");

      string replaceText = string.Empty;
      // Zero or negative underDigits selects plain left padding; a positive value selects an
      // expression that first right-pads with @RightZero and cuts to underDigits characters, with
      // CASE repeating that expression as its fallback when the end-anchored substring is NULL.
      if (underDigits <= 0)
      {
        // 頭0埋め
        // 0005 -> @Zero || '': substring('00000005' from '.{4}$') -> 0005
        replaceText = string.Format("COALESCE(substring(@Zero || RTRIM(Code) from '{0}'), @Zero || RTRIM(Code))", replacePatternText.ToString());
      }
      else
      {
        // 小数点を含んだコードの0埋め
        // 5.5 -> @Zero || 5.50 -> substring(From 1 for 4):5.50 -> substring(0005.50 from '.{4}$') -> 0005.50
        // RIGHT補填 CODE || @RightZero
        replaceText = string.Format("CASE WHEN substring(@Zero || substring(RTRIM(Code) || @RightZero from 1 for {0}) from '{1}') IS NULL THEN @Zero || substring(RTRIM(Code) || @RightZero from 1 for {0})  ELSE substring(@Zero || substring(RTRIM(Code) || @RightZero from 1 for {0}) from '{1}') END", underDigits, replacePatternText.ToString());
      }

      commandText.AppendFormat("UPDATE {0} SET ", Common.Tables.Kmk);

      // 科目コード更新
      commandText.Append("Code = ");
      commandText.Append(replaceText);

      commandText.Append(", ");

      // 拡張科目コード更新
      commandText.Append("ExtendedCode = (CASE WHEN Code = ExtendedCode THEN ");
      // In PostgreSQL every SET expression sees the row's values from before the update, so Code
      // here is the old code, and ExtendedCode follows Code only where the two were equal.
      commandText.Append(replaceText);
      commandText.Append(" ELSE ExtendedCode END)");

      commandText.Append(", ");

      // システム項目
      commandText.Append("UpdateTime = @UpdateTime");

      // "{0:D4}" of 0 gives "0000", so @Zero is codeLength zeros when fillZero is set and an empty
      // string otherwise, which leaves short codes unpadded on the left.
      if (fillZero)
        whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@Zero", DbType.String, 10, string.Format("{0:D" + codeLength.ToString() + "}", 0)));
      else
        whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@Zero", DbType.String, 10, string.Empty));
      // @RightZero is codeLength zeros whatever fillZero is, and only the underDigits expression
      // refers to it.
      whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@RightZero", DbType.String, 10, string.Format("{0:D" + codeLength.ToString() + "}", 0)));
      whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@CodeLength", DbType.Int32, codeLength));
      whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, TableGateway.ToDBDateTime(DateTime.Now)));

      // システム科目は除外
      string find = "^[0-9]*$";
      commandText.Append(" WHERE ");
      // Only rows whose trimmed Code consists solely of digits are updated; the pattern also
      // matches an empty trimmed code.
      commandText.Append("RTRIM(Code) ~ @NotNumberCodePattern");
      whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@NotNumberCodePattern", DbType.String, find.Length, find));

      int adjustCount = new Database().ExecuteCommand(commandText.ToString(), whereQuery.GetParameterArray());
      LocalDatabase localDb = new LocalDatabase();
      // This entry is written whether or not any rows changed, and its condition is "Id > 0"
      // rather than a list of the updated rows.
      localDb.WriteSyncLog(Common.Tables.Kmk, SyncCommandType.Update, "Id > 0");
      return adjustCount;
    }
  }
}
