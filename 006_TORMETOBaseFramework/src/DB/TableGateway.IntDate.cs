namespace TORMETO.BaseFramework.DB
{
  public abstract partial class TableGateway
  {
    /// <summary>
    /// <para>日付（<see cref="IntDate"/>）をデータベースの整数の値に変換します。</para>
    /// <para>空の日付（0）は DBNull に変換します（<see cref="ToDBInt(int)"/> と同じ）。</para>
    /// </summary>
    static public object ToDBInt(IntDate value)
    {
      return ToDBInt((int)value);
    }
  }
}
