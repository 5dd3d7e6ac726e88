using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Reflection;
using System.Text;

namespace TORMETO.BaseFramework.DB
{
  /// <summary>
  /// SQLのUPDATE句作成を支援します。
  /// </summary>
  [DebuggerStepThrough]
  public class UpdateCommandBuilder
  {
    private StringBuilder m_Command = new StringBuilder();

    private List<IDbDataParameter> m_Parameters = new List<IDbDataParameter>();

    /// <summary>
    /// UpdateCommandBuilderクラスの新しいインスタンスを初期化します。
    /// </summary>
    /// <param name="tableName">テーブル名。</param>
    public UpdateCommandBuilder(string tableName){
      // The table name is used as given, with none of the quoting done by TableGateway.TableName.
      m_Command.AppendFormat("UPDATE {0} SET ", tableName);
    }

    /// <summary>
    /// WHERE検索条件のためのパラメータリストを取得します。
    /// </summary>
    /// <value>WHERE検索条件のためのパラメータリスト。</value>
    public List<IDbDataParameter> Parameters{
      get{
        return m_Parameters;
      }
    }

    /// <summary>
    /// WHERE検索条件のためのパラメータ配列を取得します。
    /// </summary>
    /// <returns>WHERE検索条件のためのパラメータ配列。</returns>
    public IDbDataParameter[] GetParameterArray(){
      return m_Parameters.ToArray();
    }

    /// <summary>
    /// WHERE検索条件のためのパラメータが格納されるStringBuilderを取得します。
    /// </summary>
    /// <value>WHERE検索条件のためのパラメータが格納されるStringBuilder。</value>
    public StringBuilder Buffer{
      get{
        // Text appended here is not tracked in Parameters. The ", " separators depend only on the
        // parameter count.
        return m_Command;
      }
    }

    /// <summary>
    /// 文字列表現を返します。
    /// </summary>
    /// <returns>字列表現を返します</returns>
    public override string ToString(){
      return m_Command.ToString();
    }

    /// <summary>
    /// デバッグ出力用のメソッドです(DEBUGビルド時のみ呼び出されます)。
    /// </summary>
    [Conditional("DEBUG")]
    public void DebugWriteLine(){
      //NOP
    }
    
    #region リフレクションによるパラメータ追加

    /// <summary>
    /// 指定したフィールド、オブジェクトのプロパティの値を使用して
    /// クエリーにパラメータを追加します。
    /// プロパティ名は追加するパラメータ名と同じようにします。
    /// </summary>
    /// <param name="columnName">列名。</param>
    /// <param name="target">オブジェクト。</param>
    public void AppendByReflection(string columnName, object target){
      AppendByReflection(columnName, target, columnName);
    }


    /// <summary>
    /// 指定したフィールド、オブジェクトのプロパティの値を使用して
    /// クエリーにパラメータを追加します。
    /// </summary>
    /// <param name="columnName">列名。</param>
    /// <param name="target">オブジェクト。</param>
    /// <param name="propertyName">プロパティ名。</param>
    public void AppendByReflection(string columnName, object target, string propertyName){
      PropertyInfo info = target.GetType().GetProperty(propertyName, BindingFlags.Public | BindingFlags.Instance);
      // A missing public instance property is silently skipped, so no column or parameter is
      // added.
      if (info != null)
      {
        MethodInfo methodInfo = info.GetGetMethod();
        AppendCore<object>(columnName, methodInfo.Invoke(target, null), null);
      }
    }
    #endregion

    #region 不定型パラメータ追加

    /// <summary>
    /// クエリーにパラメータを追加します。
    /// パラメータ名は列名の先頭に@を字下げしたものが適用されます。
    /// </summary>
    /// <param name="columnName">列名。</param>
    /// <param name="dbType">DBパラメータの型。</param>
    public void Append(string columnName, DbType dbType){
      Append(columnName, dbType, 0);
    }


    /// <summary>
    /// クエリーにパラメータを追加します。
    /// パラメータ名は列名の先頭に@を字下げしたものが適用されます。
    /// </summary>
    /// <param name="columnName">列名。</param>
    /// <param name="dbType">DBパラメータの型。</param>
    /// <param name="dataSize">パラメータの型が文字列であった場合に設定する長さ。</param>
    public void Append(string columnName, DbType dbType, int dataSize){
      // The separator is added only after the first parameter, so "SET A = @A, B = @B" never
      // starts with a comma.
      if( 0 < m_Parameters.Count ){
        m_Command.Append(", ");
      }
      string paramName = "@" + columnName;
      m_Command.AppendFormat("{0} = {1}", columnName, paramName);
      // This creates a prepared parameter with no value, and the caller must set the value before
      // execution.
      this.AddParameter(paramName, dbType, dataSize);
    }


    /// <summary>
    /// クエリーにパラメータを追加します。
    /// パラメータ名は列名の先頭に@を字下げしたものが適用されます。
    /// </summary>
    /// <typeparam name="T">パラメータの型。</typeparam>
    /// <param name="columnName">列名。</param>
    /// <param name="value">パラメータの値。</param>
    public void Append<T>(string columnName, T value){
      this.AppendCore<T>(columnName, value, null);
    }


    /// <summary>
    /// クエリーにパラメータを追加します。
    /// </summary>
    /// <typeparam name="T">パラメータの型。</typeparam>
    /// <param name="columnName">列名。</param>
    /// <param name="value">パラメータの値。</param>
    /// <param name="paramName">パラメータ名。</param>
    public void Append<T>(string columnName, T value, string paramName){
      this.AppendCore<T>(columnName, value, paramName);
    }


    /// <summary>
    /// クエリーにパラメータを追加します。
    /// パラメータ名は列名の先頭に@を字下げしたものが適用されます。
    /// </summary>
    /// <param name="columnName">列名。</param>
    /// <param name="value">パラメータの値。</param>
    /// <param name="size">文字列の長さ。</param>
    public void AppendString(string columnName, string value, int size){
      AppendString(columnName, value, size, null);
    }

    
    /// <summary>
    /// クエリーにパラメータを追加します。
    /// </summary>
    /// <param name="columnName">列名。</param>
    /// <param name="value">パラメータの値。</param>
    /// <param name="size">文字列の長さ。</param>
    /// <param name="paramName">パラメータ名。</param>
    public void AppendString(string columnName, string value, int size, string paramName){
      if( 0 < m_Parameters.Count ){
        m_Command.Append(", ");
      }
      // A null or empty paramName falls back to "@"+columnName, as in the other overloads.
      if( string.IsNullOrEmpty(paramName) ){
        paramName = "@" + columnName;
      }
      m_Command.AppendFormat("{0} = {1}", columnName, paramName);
      // The type is forced to String with the given size, and a null value becomes DBNull.
      this.AddParameter(paramName, (value == null) ? DBNull.Value : (object)value, DbType.String, size);
    }


    /// <summary>
    /// クエリーにパラメータを追加します。
    /// </summary>
    /// <param name="columnName">列名。</param>
    /// <param name="value">パラメータの値。</param>
    /// <param name="paramName">パラメータ名。</param>
    /// <typeparam name="T">パラメータの型。</typeparam>
    private void AppendCore<T>(string columnName, T value, string paramName){
      if( 0 < m_Parameters.Count ){
        m_Command.Append(", ");
      }
      if( string.IsNullOrEmpty(paramName) ){
        paramName = "@" + columnName;
      }
      m_Command.AppendFormat("{0} = {1}", columnName, paramName);
      // Boxing a null T gives null, which is then sent as DBNull. Value types are always passed as
      // they are.
      this.AddParameter(paramName, (value != null) ? (object)value : DBNull.Value);
    }
    #endregion // 不定型パラメータ追加


    #region 内部処理

    /// <summary>
    /// WHERE検索条件に追加するパラメータを追加します。
    /// </summary>
    /// <param name="paramName">パラメータ名。</param>
    /// <param name="paramValue">パラメータの値。</param>
    private void AddParameter(string paramName, object paramValue){
      IDbDataParameter param = WhereQueryBuilder.CreateDbDataParameter(paramName, paramValue);
      this.AddParameterHelper(param);
    }


    /// <summary>
    /// WHERE検索条件に追加するパラメータを追加します。
    /// </summary>
    /// <param name="paramName">パラメータ名。</param>
    /// <param name="paramValue">パラメータの値。</param>
    /// <param name="dbType">パラメータの型。</param>
    /// <param name="size">文字列の長さ。</param>
    private void AddParameter(string paramName, object paramValue, DbType dbType, int size){
      IDbDataParameter param = WhereQueryBuilder.CreateDbDataParameter(paramName, dbType, size, paramValue);
      this.AddParameterHelper(param);
    }


    /// <summary>
    /// 値を指定しない準備済みパラメータを追加します。
    /// </summary>
    /// <param name="paramName">パラメータ名。</param>
    /// <param name="dbType">パラメータの型。</param>
    /// <param name="dataSize">文字列の長さ。</param>
    private void AddParameter(string paramName, DbType dbType, int dataSize){
      IDbDataParameter param = WhereQueryBuilder.CreatePreparedParameter(paramName, dbType, dataSize);
      this.AddParameterHelper(param);
    }

    #endregion // 内部処理


    #region AddParameterHelper
    
    /// <summary>
    /// パラメータを追加します。
    /// </summary>
    /// <param name="param">追加するパラメータ。</param>
    private void AddParameterHelper(IDbDataParameter param){
      // The same parameter instance added again is ignored. A different instance with the same
      // name throws, because a duplicate name would bind ambiguously.
      if(! m_Parameters.Contains(param)){					
        foreach(IDbDataParameter p in m_Parameters){
          if(p.ParameterName==param.ParameterName){
            throw new TormetoArgumentException();
          }
        }
        m_Parameters.Add(param);
      }
    }

    #endregion // AddParameterHelper
  }
}
