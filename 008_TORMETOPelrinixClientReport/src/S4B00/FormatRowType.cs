/*
 * Five row type strings. Nomal maps to "Default", and each other value equals its member name.
 */
namespace TORMETO.Pelrinix.Client.Report.S4B00
{
    static class FormatRowType
    {
        // 通常行
        public const string Nomal = "Default";
        // ２キー名行
        public const string Key2Title = "Key2Title";
        // ２キー計行
        public const string Key2Total = "Key2Total";
        // １キー計行
        public const string Key1Total = "Key1Total";
        // 計行
        public const string Total = "Total";
    }
}
