/*
 * Column names for S5300. ShiresakiMei and Jyusyo point at the "1" columns, "ColShiresakiMei1" and
 * "ColJyusyo1".
 */
namespace TORMETO.Pelrinix.Client.Report.S5300
{
    static class ColumnNames
    {
        /// <summary>
        /// Suffix form, unlike the "Col" prefix of the rest.
        /// </summary>
        public const string Kotei = "KoteiColumn";

        public const string ShiresakiCode = "ColShiresakiCode";


        public const string ShiresakiMei = "ColShiresakiMei1";

        public const string SenpoTantousyaMei = "ColSenpoTantousyaMei";

        public const string Tel = "ColTel";

        public const string YubinBango = "ColYubinBango";

        public const string Jyusyo = "ColJyusyo1";

    }
}
