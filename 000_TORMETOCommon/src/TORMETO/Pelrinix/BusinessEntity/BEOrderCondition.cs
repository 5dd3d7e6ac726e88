/*
 * Holds purchase order print settings (layout, numbering, items to print) and stores them as a
 * binary-serialized copy in a saved-parameter record keyed by ProgramKey with condition number 0.
 * GetBEAMC serializes the whole object. Initialize deserializes such Data and copies back only the
 * six settings properties. StartDenpyoNo, SysInfo and ChumonsyoSyamei are runtime values that the
 * saved record never carries.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 注文書の印字の設定（様式・番号の付け方・印字する項目）です。注文書を発行するプログラムに共通で、保存条件（プログラムID "Order"）に保存します。
    /// </summary>
    [Serializable]
    public class BEOrderCondition : BusinessEntityBase
    {
        /// <summary>
        /// These three NonSerialized fields are skipped by BinaryFormatter, so a deserialized copy
        /// holds them only as null or 0.
        /// </summary>
        [NonSerialized]
        private BESysInfo m_SysInfo;

        [NonSerialized]
        private BESyameiDetail m_ChumonsyoSyamei;

        [NonSerialized]
        private int m_StartDenpyoNo;

        /// <summary>注文書の様式（BEOrder.PrintType、101 以上は登録された様式の番号 + 101）</summary>
        public short PrintType { get; set; } = (short)BEOrder.PrintType.MEI_HYOJI;

        /// <summary>注文書に印字する番号の付け方</summary>
        public BEOrder.DenpyoNoType DenpyoNoType { get; set; } = BEOrder.DenpyoNoType.ChumonNo;

        /// <summary>先方担当者名があれば、あて名に先方担当者名（と先方担当者の敬称）を印字するなら true</summary>
        public bool IsSenpoTantosya { get; set; } = true;

        /// <summary>自社名を印字するなら true（応用紙の印字内容）</summary>
        public bool IsCompanyName { get; set; } = true;

        /// <summary>発注先コードを印字するなら true（応用紙の印字内容）</summary>
        public bool IsHachusakiCode { get; set; } = true;

        /// <summary>納期を印字するなら true（応用紙の印字内容）</summary>
        public bool IsNoki { get; set; } = true;

        /// <summary>保存の呼出元（プログラム）ID</summary>
        public string ProgramKey { get; set; }

        /// <summary>発行番号の最初の番号（最終印刷伝票No＋１。保存しません）</summary>
        public int StartDenpyoNo
        {
            get { return m_StartDenpyoNo; }
            set { m_StartDenpyoNo = value; }
        }

        /// <summary>システム管理情報（出力のときに渡します。保存しません）</summary>
        public BESysInfo SysInfo
        {
            get { return m_SysInfo; }
            set { m_SysInfo = value; }
        }

        /// <summary>注文書に印字する自社名（出力のときに渡します。保存しません）</summary>
        public BESyameiDetail ChumonsyoSyamei
        {
            get { return m_ChumonsyoSyamei; }
            set { m_ChumonsyoSyamei = value; }
        }

        /// <summary>
        /// 保存されたパラメータ情報から設定を読みます（読めないものは今の値のままです）。
        /// </summary>
        public void Initialize(BEAMC amc)
        {
            if (amc == null || amc.Data == null || amc.Data.Length == 0)
            {
                return;
            }
            // A SerializationException is swallowed, so unreadable Data leaves every setting as it
            // was, such as PrintType MEI_HYOJI and DenpyoNoType ChumonNo on a fresh instance.
            try
            {
                using (MemoryStream stream = new MemoryStream(amc.Data))
                {
                    // The as cast returns null for bytes holding another type, and that case
                    // returns with all current values unchanged.
                    BEOrderCondition saved = new BinaryFormatter().Deserialize(stream) as BEOrderCondition;
                    if (saved == null)
                    {
                        return;
                    }
                    // Only these six properties are copied; ProgramKey is serialized too, but it
                    // is not taken from the saved copy, so this instance keeps its own key.
                    this.PrintType = saved.PrintType;
                    this.DenpyoNoType = saved.DenpyoNoType;
                    this.IsSenpoTantosya = saved.IsSenpoTantosya;
                    this.IsCompanyName = saved.IsCompanyName;
                    this.IsHachusakiCode = saved.IsHachusakiCode;
                    this.IsNoki = saved.IsNoki;
                }
            }
            catch (System.Runtime.Serialization.SerializationException)
            {
            }
        }

        /// <summary>
        /// 注文書の設定を保存用のパラメータ情報（条件番号 0）にします。
        /// </summary>
        public BEAMC GetBEAMC()
        {
            using (MemoryStream stream = new MemoryStream())
            {
                new BinaryFormatter().Serialize(stream, this);
                // ToArray is read before the stream is disposed; ProgramId comes from ProgramKey,
                // so a null ProgramKey gives a record with a null ProgramId.
                return new BEAMC() { ProgramId = this.ProgramKey, ConditionNo = 0, Data = stream.ToArray() };
            }
        }
    }
}
