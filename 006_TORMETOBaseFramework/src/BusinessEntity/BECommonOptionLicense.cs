using System;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 登録した追加ライセンス（ライセンス枠 Index のライセンスキー）です。
    /// </summary>
    [Serializable]
    public class BECommonOptionLicense : BusinessEntityBase
    {
        public int Index { get; set; }
        public string License { get; set; }
        public EditionStatus Status { get; set; }

        /// <summary>
        /// ライセンスキーが認める利用者数（CAL）。この版はライセンスキーを検証できないため、
        /// 検証済みのキーはなく、認める利用者数は 0 です（ライセンスの確認は有効なまま）。
        /// </summary>
        public int CalculateCalCount(BECommonOptionLicenseTemplate template)
        {
            return 0;
        }
    }
}
