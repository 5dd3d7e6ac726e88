namespace TORMETO.Pelrinix.ClTools
{
    public static partial class ClTool
    {
        /// <summary>
        /// 日付の表示の形（KomokuEdit.EditDate に区分として渡します）。
        /// </summary>
        public enum DateFormatType : short
        {
            /// <summary>西暦の年月日</summary>
            FormatS = 0,
            /// <summary>会社の年号の設定に従う年月日</summary>
            FormatF = 1,
        }
    }
}
