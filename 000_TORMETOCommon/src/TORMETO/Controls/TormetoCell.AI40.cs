namespace TORMETO.Controls
{
    public partial class TormetoCell
    {
        /// <summary>
        /// 和暦の日付のセルに元号を表示するか。日付の表示は DateCalendarStyle と書式（FormatStyle）に従い、和暦の書式は元号を含みます。
        /// </summary>
        public bool DateGengoVisible { get; set; } = true;
    }
}
