/*
 * Wraps a saved balance-report condition as a name-to-value dictionary. The constructor copies
 * ProgramId and ConditionNo from a plain BEAMC, deserializes its Data into the dictionary, and
 * immediately reserializes it. Every setter updates the dictionary and rewrites Data, so Data
 * mirrors the values. Getters fall back to a per-name default when a value is missing or of
 * another type. Derived reports supply the business side and account, and CreateCondition forces
 * both onto whatever condition was saved.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 残高表（H7A00・H7B00 など）の保存条件です。集計条件と、出力先の区分・すぐに計算するか・取引先名の桁数・
    /// 出力する金額の列を、名前と値の組にしてシリアル化した値（Data）に持ちます。
    /// </summary>
    [Serializable]
    public abstract class BEAMCBalance : BEAMC
    {
        /// <summary>
        /// Key for the aggregation condition. Every other value uses its property name as its key.
        /// </summary>
        private const string ConditionKey = "Condition";

        /// <summary>
        /// Holds every saved value. The reference is readonly, but its contents change through
        /// SetValue.
        /// </summary>
        private readonly Dictionary<string, object> m_Values;

        /// <summary>
        /// 保存された値から作ります（値のないもの・読めないものは既定の値です）。
        /// </summary>
        /// <param name="amc">保存された条件</param>
        protected BEAMCBalance(BEAMC amc)
        {
            this.ProgramId = amc.ProgramId;
            this.ConditionNo = amc.ConditionNo;
            this.m_Values = Read(amc.Data) ?? new Dictionary<string, object>();
            // Data that was unreadable or held another type is replaced at once by the serialized
            // dictionary. From construction on, Data always matches m_Values, even when empty.
            this.Write();
        }

        private static Dictionary<string, object> Read(byte[] data)
        {
            if (data == null || data.Length == 0)
            {
                return null;
            }
            try
            {
                using (MemoryStream stream = new MemoryStream(data))
                {
                    // A payload of another type yields null through the as cast, and the
                    // constructor treats that as an empty dictionary.
                    return new BinaryFormatter().Deserialize(stream) as Dictionary<string, object>;
                }
            }
            catch (System.Runtime.Serialization.SerializationException)
            {
                return null;
            }
        }

        private void Write()
        {
            using (MemoryStream stream = new MemoryStream())
            {
                new BinaryFormatter().Serialize(stream, this.m_Values);
                this.Data = stream.ToArray();
            }
        }

        /// <summary>名前の値を返します（なければ既定の値）。</summary>
        protected TValue GetValue<TValue>(string name, TValue defaultValue)
        {
            object value;
            // The type test keeps a mismatched value from throwing. For example, an int saved
            // under a bool name returns the default, and so does a stored null.
            return this.m_Values.TryGetValue(name, out value) && value is TValue ? (TValue)value : defaultValue;
        }

        /// <summary>名前の値を置き、保存する値（Data）を作り直します。</summary>
        protected void SetValue(string name, object value)
        {
            this.m_Values[name] = value;
            // The whole dictionary is reserialized on every set, so changing three values
            // serializes it three times.
            this.Write();
        }

        /// <summary>業務（得意先か支払先か）</summary>
        protected abstract PelrinixKanApplicationType SystemKubun { get; }

        /// <summary>科目</summary>
        protected abstract NSKamokuType Kamoku { get; }

        /// <summary>
        /// 保存された集計条件を返します。保存がなければ、集計キーなし・取引先コード順の条件です。
        /// 業務と科目はいつも帳票のものにします。
        /// </summary>
        public BEBalanceCondition CreateCondition()
        {
            // Because GetValue checks the type, a value of another type under this key also leads
            // to the new default condition.
            BEBalanceCondition saved = this.GetValue<BEBalanceCondition>(ConditionKey, null);
            BEBalanceCondition condition = saved != null ? (BEBalanceCondition)saved.CloneBySerializer()
                : new BEBalanceCondition() { Key1 = KomokuID.None, Key2 = KomokuID.None, OrderKey = KomokuID.TorihikisakiCd, BumonGroup = string.Empty, BumonGroupMei = string.Empty };
            // Side and account are overwritten after loading, so a condition saved under another
            // report still comes back with this report's SystemKubun and Kamoku.
            condition.SystemKubun = this.SystemKubun;
            condition.Kamoku = this.Kamoku;
            return condition;
        }

        /// <summary>集計条件を保存する値に入れます（集計条件の部分だけを写します）。</summary>
        public void SetConditionValue(BEBalanceCondition condition)
        {
            // Copies field by field into a new object, so later edits to the caller's instance do
            // not reach the dictionary or Data. Fields not listed here are not saved.
            BEBalanceCondition copy = new BEBalanceCondition()
            {
                SystemKubun = condition.SystemKubun,
                Kamoku = condition.Kamoku,
                CalcDateFrom = condition.CalcDateFrom,
                CalcDateTo = condition.CalcDateTo,
                BumonGroupId = condition.BumonGroupId,
                BumonGroup = condition.BumonGroup,
                BumonGroupMei = condition.BumonGroupMei,
                OrderKey = condition.OrderKey,
                IsZandakaTorihikisaki = condition.IsZandakaTorihikisaki,
                Key1 = condition.Key1,
                Key2 = condition.Key2,
                Hani1 = condition.Hani1,
                Hani2 = condition.Hani2,
                Hani3 = condition.Hani3,
                Hani1From = condition.Hani1From,
                Hani2From = condition.Hani2From,
                Hani3From = condition.Hani3From,
                Hani1To = condition.Hani1To,
                Hani2To = condition.Hani2To,
                Hani3To = condition.Hani3To,
            };
            this.SetValue(ConditionKey, copy);
        }

        /// <summary>出力先の区分</summary>
        public OutputCategoryType OutputCategoryType
        {
            // Each string key matches its property name. Renaming a key leaves values saved under
            // the old key unread, and they fall back to the default.
            get { return this.GetValue("OutputCategoryType", OutputCategoryType.None); }
            set { this.SetValue("OutputCategoryType", value); }
        }

        /// <summary>起動したらすぐに条件の画面を開くなら true</summary>
        public bool LoadOnInit
        {
            get { return this.GetValue("LoadOnInit", false); }
            set { this.SetValue("LoadOnInit", value); }
        }

        /// <summary>取引先名の表示桁数</summary>
        public int TorihikisakiDisplayDigits
        {
            get { return this.GetValue("TorihikisakiDisplayDigits", 30); }
            set { this.SetValue("TorihikisakiDisplayDigits", value); }
        }

        /// <summary>取引先名の最大桁数</summary>
        public int TorihikisakiWidthDigits
        {
            get { return this.GetValue("TorihikisakiWidthDigits", 30); }
            set { this.SetValue("TorihikisakiWidthDigits", value); }
        }

        /// <summary>振替（売掛金・買掛金へ）の列を出すなら true</summary>
        protected bool OutputFurikae1
        {
            // Both transfer flags default to true, so their columns show until turned off. They
            // are protected, and derived reports expose them under their own names.
            get { return this.GetValue("OutputFurikae1", true); }
            set { this.SetValue("OutputFurikae1", value); }
        }

        /// <summary>振替（前受金・未払金へ）の列を出すなら true</summary>
        protected bool OutputFurikae2
        {
            get { return this.GetValue("OutputFurikae2", true); }
            set { this.SetValue("OutputFurikae2", value); }
        }

        /// <summary>返金の列を出すなら true</summary>
        public bool OutputHenkin
        {
            get { return this.GetValue("OutputHenkin", true); }
            set { this.SetValue("OutputHenkin", value); }
        }
    }
}
