namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 仕入伝票の入荷方法（入力した画面）です。通常は仕入伝票入力（S4100）、それ以外は入荷入力（S4400）で入力した伝票です。
    /// </summary>
    public enum ArrivalMethod
    {
        /// <summary>通常の仕入</summary>
        Normal = 0,

        /// <summary>入荷</summary>
        Nyuka = 1,
        // S4A00 の名前（別名・別の版の値）：入荷入力（S4400）の伝票
        Kansei = Nyuka,
    }
}
