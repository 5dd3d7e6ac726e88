/*
 * Adds a display name with a fallback, plus two integer flags, to an output design catalog entry.
 */
namespace TORMETO.BaseFramework
{
    public partial class BECommonOutputDesignCatalog
    {
        private string m_DisplayName;

        /// <summary>出力形式の選択肢に出す名前（カタログ定義の displayName 属性。なければデザイン名）</summary>
        public string DisplayName
        {
            // Falls back to Name when the stored display name is null or empty. Setting an empty
            // string therefore brings the fallback back.
            get { return string.IsNullOrEmpty(m_DisplayName) ? this.Name : m_DisplayName; }
            set { m_DisplayName = value; }
        }

        /// <summary>様式の区分（カタログ定義の flag1 属性。伝票の様式では出力形式の区分）</summary>
        public int Flag1 { get; set; }

        /// <summary>様式の属性（カタログ定義の flag2 属性。0x100 なら簡易様式）</summary>
        public int Flag2 { get; set; }
    }
}
