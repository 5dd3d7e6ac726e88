/*
 * Holds the conditions chosen in the S7300 ledger condition dialog and can restore them from a
 * saved print-condition record. The defaults select every department, person in charge and payee
 * (empty codes) and no closing day (-1). They include cash, card and other slips, use
 * YoshiType.Ouyo paper from page 1, and classify details by arrival destination with slip-level
 * balance and tax. Slip totals are on, the other optional columns off, and item name 2 prints in
 * 36 half-width digits. Initialize replaces these values with the saved ones when the record can
 * be read, and keeps them otherwise.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 買掛金・未払金元帳（S7300）の条件ダイアログで決める印刷条件です。
    /// </summary>
    public partial class BES7300Condition
    {
        /// <summary>保存された条件の中で選ばれている条件なら 0</summary>
        public int SelectedIndex { get; set; } = -1;

        /// <summary>支払締日（-1 なら指定なし）</summary>
        public short ShiharaiShimebi { get; set; } = -1;

        /// <summary>担当部門コード（空なら全部門）</summary>
        public string BumonCode { get; set; } = string.Empty;

        /// <summary>担当者コード（空なら全員）</summary>
        public string TantosyaCode { get; set; } = string.Empty;

        /// <summary>支払先コード（自）</summary>
        public string ShiharaisakiCodeFrom { get; set; } = string.Empty;

        /// <summary>支払先コード（至）</summary>
        public string ShiharaisakiCodeTo { get; set; } = string.Empty;

        /// <summary>仕入がなくても残高があれば出すなら true</summary>
        public bool IsNothingShireAndExistZandaka { get; set; } = true;

        /// <summary>現金の伝票を出すなら true</summary>
        public bool IsGenkin { get; set; } = true;

        /// <summary>カードの伝票を出すなら true</summary>
        public bool IsCard { get; set; } = true;

        /// <summary>その他の伝票を出すなら true</summary>
        public bool IsSonota { get; set; } = true;


        /// <summary>用紙</summary>
        public YoshiType Paper { get; set; } = YoshiType.Ouyo;

        /// <summary>開始ページ</summary>
        public int StartPage { get; set; } = 1;

        /// <summary>明細欄書式</summary>
        public MeisaiSyoshikiType MeisaiSyoshiki { get; set; } = MeisaiSyoshikiType.Hinmei;

        /// <summary>明細欄分類</summary>
        public MeisaiBunruiType MeisaiBunrui { get; set; } = MeisaiBunruiType.Nyukasaki;

        /// <summary>入荷先名の出し方</summary>
        public OutputTorihikisakiMeiType OutputNyukasakiMeiType { get; set; } = OutputTorihikisakiMeiType.Mei1Mei2;

        /// <summary>残高の表示</summary>
        public ZandakaOutputType OutputZandaka { get; set; } = ZandakaOutputType.Denpyo;

        /// <summary>消費税の表示</summary>
        public ZeiOutputType OutputSyohizei { get; set; } = ZeiOutputType.Denpyo;

        /// <summary>仕入伝票の合計金額を出すなら true</summary>
        public bool IsDenpyoGokei { get; set; } = true;

        /// <summary>仕入伝票の摘要を出すなら true</summary>
        public bool IsShireTekiyo { get; set; } = false;

        /// <summary>スポットの名前を優先するなら true</summary>
        public bool IsSpot { get; set; } = false;

        /// <summary>支払伝票の摘要を出すなら true</summary>
        public bool IsShiharaiTekiyo { get; set; } = false;

        /// <summary>税の識別の印を出すなら true</summary>
        public bool IsZeiShikibetsu { get; set; } = false;

        /// <summary>入数・箱数を出すなら true</summary>
        public bool IsIriHako { get; set; } = false;

        /// <summary>単位を出すなら true</summary>
        public bool IsTani { get; set; } = false;

        /// <summary>商品名２を出すなら true</summary>
        public bool IsSyohinMei2 { get; set; } = false;

        /// <summary>規格・色・サイズを出すなら true</summary>
        public bool IsKikakuColorSize { get; set; } = false;

        /// <summary>備考を出すなら true</summary>
        public bool IsBiko { get; set; } = false;

        /// <summary>手形番号・記録番号を出すなら true</summary>
        public bool IsTegataNoKirokuNo { get; set; } = false;


        /// <summary>税率を出すなら true</summary>
        public bool IsZeiritsu { get; set; } = false;

        /// <summary>軽減税率の印を出すなら true</summary>
        public bool IsKeigenZeiritsuMark { get; set; } = false;

        /// <summary>経過措置の対象の印を出すなら true</summary>
        public bool IsTransitionalMeasures { get; set; } = false;

        /// <summary>税率ごとの内訳を出すなら true</summary>
        public bool IsZeiritsuUchiwake { get; set; } = false;

        /// <summary>用紙送りをするなら true</summary>
        public bool FeedPaper { get; set; } = false;

        /// <summary>商品名２の印字桁数</summary>
        public int SyohinMei2DisplayDigits { get; set; } = 36;

        /// <summary>照会の単位</summary>
        public BES7300.SelectModeType SelectMode { get; set; } = BES7300.SelectModeType.Hinmei;

        /// <summary>計算のあと画面に出すか</summary>
        public BES7300.ExecDisplayType ExecDisplay { get; set; } = BES7300.ExecDisplayType.ViewFile;

        /// <summary>
        /// 保存された印刷条件の値をこの条件に入れます（読めないものは今の値のままです）。
        /// </summary>
        public void Initialize(BEAMC amc)
        {
            // A null record, null data or zero bytes mean nothing was saved, so the current values
            // stay and nothing is thrown.
            if (amc == null || amc.Data == null || amc.Data.Length == 0)
            {
                return;
            }
            // Only SerializationException is caught and ignored, which leaves the current values
            // in place. Exceptions of other types still reach the caller.
            try
            {
                // The stream wraps the saved bytes and is disposed on leaving the block, even when
                // deserialization throws.
                using (MemoryStream stream = new MemoryStream(amc.Data))
                {
                    // The as cast yields null, rather than throwing, when the stored object is of
                    // another type.
                    BES7300Condition saved = new BinaryFormatter().Deserialize(stream) as BES7300Condition;
                    if (saved != null)
                    {
                        // Copies onto this instance through CopyTo instead of replacing it, so the
                        // caller keeps using the same object.
                        saved.CopyTo(this);
                    }
                }
            }
            catch (System.Runtime.Serialization.SerializationException)
            {
            }
        }

        /// <summary>複製します。</summary>
        public new BES7300Condition Clone()
        {
            // Typed Clone that hides the base one. The cast expects base.Clone to return an object
            // of this runtime type.
            return (BES7300Condition)base.Clone();
        }
    }
}
