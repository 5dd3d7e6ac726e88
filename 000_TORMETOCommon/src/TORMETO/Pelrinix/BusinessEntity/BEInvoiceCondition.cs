/*
 * Holds invoice print settings shared by invoice issuing and slip entry, and round-trips them
 * through one saved-condition record as a binary-serialized copy of the whole object. GetBEAMC
 * writes the object into the Data of a record with condition number 0. Initialize reads such Data
 * back and copies the stored object onto this instance, keeping the defaults when nothing usable
 * is stored. ProgramKey, SysInfo and SyameiOkurijyo live in NonSerialized fields, so they never
 * enter the saved bytes and a stored copy brings them back only as null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 送り状の印字の設定（送り状発行と伝票入力が共有する、依頼主・記事・個口・送り日など）です。
    /// 保存条件（BEAMC）の一件に丸ごと保存します。
    /// </summary>
    [Serializable]
    public class BEInvoiceCondition : BusinessEntityBase
    {
        /// <summary>出力順（条件画面の並び順）</summary>
        public enum OutputOrderType
        {
            /// <summary>得意先コード順</summary>
            TokuisakiCode = 0,

            /// <summary>伝票No順（受注は受注No順）</summary>
            DenpyoNo = 1,
        }

        /// <summary>対象伝票（条件画面の並び順）</summary>
        public enum TargetSlipType
        {
            /// <summary>全伝票（直送先のある伝票は直送先、ない伝票は得意先（請求先）が宛先）</summary>
            SeikyuSakiFirst = 0,

            /// <summary>直送伝票（直送先のある伝票だけ）</summary>
            ChokusosakiFirst = 1,

            /// <summary>通常伝票（直送先のない伝票だけ）</summary>
            Tsujo = 2,
        }

        /// <summary>送り状の種類（1～7 は運送会社の用紙、101 以上は自由書式）</summary>
        public short PrintType { get; set; } = 1;

        /// <summary>宛先の選び方</summary>
        public BEInvoice.OkuriType OkuriType { get; set; }

        /// <summary>複数伝票ある宛先を１枚にまとめるなら true</summary>
        public bool Integrate { get; set; }

        /// <summary>直送先を宛先にするなら true</summary>
        public bool IsSendChokusosaki { get; set; }

        /// <summary>依頼主の社名を印字するなら true</summary>
        public bool OutputCompanyName { get; set; }

        /// <summary>送り日（空なら印字しない）</summary>
        public IntDate Okuribi { get; set; } = IntDate.Empty;

        /// <summary>記事１</summary>
        public string Kiji1 { get; set; }

        /// <summary>記事２</summary>
        public string Kiji2 { get; set; }

        /// <summary>記事３</summary>
        public string Kiji3 { get; set; }

        /// <summary>記事４</summary>
        public string Kiji4 { get; set; }

        /// <summary>記事５</summary>
        public string Kiji5 { get; set; }

        /// <summary>個口数（0 なら印字しない）</summary>
        public short Koguchi { get; set; }

        /// <summary>西濃運輸の旧用紙なら true</summary>
        public bool OutputOldSeino { get; set; }

        /// <summary>ヤマト運輸の旧用紙なら true</summary>
        public bool OutputOldYamato { get; set; }

        /// <summary>出力するプログラムの呼出元ID（帳票定義を読む鍵）</summary>
        [NonSerialized]
        private string m_ProgramKey;

        /// <summary>出力するプログラムの呼出元ID（帳票定義を読む鍵。保存しません）</summary>
        public string ProgramKey
        {
            get { return m_ProgramKey; }
            set { m_ProgramKey = value; }
        }

        /// <summary>
        /// Marked NonSerialized like m_ProgramKey, so BinaryFormatter skips it and the system
        /// information never reaches the saved Data.
        /// </summary>
        [NonSerialized]
        private BESysInfo m_SysInfo;

        /// <summary>システム管理情報（保存しません）</summary>
        public BESysInfo SysInfo
        {
            get { return m_SysInfo; }
            set { m_SysInfo = value; }
        }

        [NonSerialized]
        private BESyameiOkurijyo m_SyameiOkurijyo;

        /// <summary>送り状の依頼主の社名（保存しません）</summary>
        public BESyameiOkurijyo SyameiOkurijyo
        {
            get { return m_SyameiOkurijyo; }
            set { m_SyameiOkurijyo = value; }
        }

        /// <summary>
        /// 保存条件の一件から設定を読みます。読めない（空・壊れた）保存条件なら既定の設定のままです。
        /// </summary>
        public void Initialize(BEAMC amc)
        {
            // A missing record or empty Data means nothing was saved, so the current values, such
            // as PrintType 1 and an empty Okuribi on a fresh instance, stay as they are.
            if (amc == null || amc.Data == null || amc.Data.Length == 0)
            {
                return;
            }
            BEInvoiceCondition saved;
            try
            {
                using (MemoryStream stream = new MemoryStream(amc.Data))
                {
                    // The as cast yields null when the bytes hold some other type, which is then
                    // treated like a missing record instead of throwing.
                    saved = new BinaryFormatter().Deserialize(stream) as BEInvoiceCondition;
                }
            }
            catch (System.Runtime.Serialization.SerializationException)
            {
                // Bytes that cannot be deserialized are also treated as no saved settings; only
                // SerializationException is caught here.
                saved = null;
            }
            if (saved != null)
            {
                // CopyTo from the base class moves the stored values onto this instance, so the
                // caller keeps its own reference rather than receiving a new object.
                saved.CopyTo(this);
            }
        }

        /// <summary>設定を保存条件（条件番号 0 の一件）にします。</summary>
        public List<BEAMC> GetBEAMC()
        {
            using (MemoryStream stream = new MemoryStream())
            {
                // Serializing this writes every serializable property, including all five Kiji
                // lines and Koguchi, while the three NonSerialized fields are left out.
                new BinaryFormatter().Serialize(stream, this);
                // ToArray is read before the stream is disposed; the result is always a
                // one-element list whose record sets only condition number 0 and Data, with no
                // ProgramId set here.
                return new List<BEAMC>() { new BEAMC() { ConditionNo = 0, Data = stream.ToArray() } };
            }
        }
    }
}
