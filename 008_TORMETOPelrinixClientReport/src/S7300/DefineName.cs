/*
 * Keeps fixed Japanese label strings as constants, so text such as "経過" or "消費税等" comes from one
 * place wherever the code needs it.
 */
namespace TORMETO.Pelrinix.Client.Report.S7300
{
    static class DefineName
    {
        /// <summary>買掛金</summary>
        internal const string Kaikakekin = "買掛金";

        /// <summary>未払金</summary>
        internal const string Mibaraikin = "未払金";
                
        /// <summary>消費税等</summary>
        internal const string SyohizeiName1 = "消費税等";
        
        /// <summary>消費税調整額</summary>
        internal const string HoseiName = "消費税調整額";

        /// <summary>経過</summary>
        internal const string TransitionalMeasures = "経過";
    }
}
