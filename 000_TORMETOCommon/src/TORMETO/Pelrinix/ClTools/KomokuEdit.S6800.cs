namespace TORMETO.Pelrinix.ClTools
{
    public static partial class KomokuEdit
    {
        /// <summary>日付の年の表し方（EditDate の区分）です。</summary>
        public static class FormatNendoType
        {
            /// <summary>西暦４桁</summary>
            public const int YYYY = 0;
        }
    }
}
