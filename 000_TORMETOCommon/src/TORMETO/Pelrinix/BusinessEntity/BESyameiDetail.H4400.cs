/*
 * Adds a settable title that falls back to the first company-name line when it is unset or empty.
 */
namespace TORMETO.Pelrinix.BusinessEntity
{
    public partial class BESyameiDetail
    {
        private string m_SyameiTitle;

        /// <summary>選択肢に出す名前（設定がなければ社名・１）</summary>
        public string SyameiTitle
        {
            // Assigning null or an empty string brings the fallback back.
            get { return string.IsNullOrEmpty(m_SyameiTitle) ? this.Syamei1 : m_SyameiTitle; }
            set { m_SyameiTitle = value; }
        }
    }
}
