using System.ComponentModel;

namespace TORMETO.Pelrinix.UIParts.Label
{
    /// <summary>
    /// 分類項目欄（PelrinixBunruiItems）の各段の後ろに付ける語（「毎」「別」など）です。
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class PelrinixBunruiItemsControlProp
    {
        /// <summary>１段目（毎）の後ろの語</summary>
        public string TitleText1 { get; set; } = string.Empty;

        /// <summary>２段目（別）の後ろの語</summary>
        public string TitleText2 { get; set; } = string.Empty;

        /// <summary>３段目の後ろの語</summary>
        public string TitleText3 { get; set; } = string.Empty;

        /// <summary>４段目の後ろの語</summary>
        public string TitleText4 { get; set; } = string.Empty;
    }
}
