namespace TORMETO.BaseFramework
{
    /// <summary>プロファイルの 1 つの項目です。値がなければ null。</summary>
    public sealed class ProfileEntry
    {
        private string m_Value;

        public string GetString()
        {
            return m_Value;
        }

        public void SetString(string value)
        {
            m_Value = value;
        }

        public int GetInt(int defaultValue)
        {
            int value;
            return int.TryParse(m_Value, out value) ? value : defaultValue;
        }

        public bool GetBool(bool defaultValue)
        {
            bool value;
            return bool.TryParse(m_Value, out value) ? value : defaultValue;
        }

        public void SetBool(bool value)
        {
            m_Value = value.ToString();
        }

        /// <summary>値を消します（保存すると項目がなくなります）。</summary>
        public void Remove()
        {
            m_Value = null;
        }
    }
}
