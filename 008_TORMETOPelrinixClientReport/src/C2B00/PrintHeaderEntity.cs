/*
 * Header data for the barcode book: the title, the company name and the name of the chosen
 * category.
 */
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.Client.Report.C2B00
{
    /// <summary>
    /// バーコードブックの見出し（タイトル・会社名・分類区分の名前）です。
    /// </summary>
    internal class PrintHeaderEntity
    {
        /// <summary>コンストラクタ。</summary>
        /// <param name="sysInfo">システム情報</param>
        /// <param name="bunrui">分類区分</param>
        /// <param name="title">タイトル</param>
        public PrintHeaderEntity(BESysInfo sysInfo, BEC2B00Condition.BunruiType bunrui, string title)
        {
            this.Title = title;
            this.CompanyName = sysInfo.CompanyName;
            // Index 0 is the fixed product label, and indices 1 to 5 are the five product category
            // names from the system info.
            string[] names = { "商品", sysInfo.SyohinKubun1Mei, sysInfo.SyohinKubun2Mei, sysInfo.SyohinKubun3Mei, sysInfo.SyohinKubun4Mei, sysInfo.SyohinKubun5Mei };
            // The enum value is used as the index, so it must be 0 to 5. For example, 3 picks
            // SyohinKubun3Mei, and any value outside that range throws.
            this.BunruiMei = names[(int)bunrui];
        }

        /// <summary>タイトル</summary>
        public string Title { get; set; }

        /// <summary>会社名</summary>
        public string CompanyName { get; set; }

        /// <summary>分類区分の名前</summary>
        public string BunruiMei { get; set; }
    }
}
