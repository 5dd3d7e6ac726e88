/*
 * Holds the print conditions for the combined quotation and can pack itself into a BEAMC record
 * for saving. GetBEAMC binary-serializes the whole object, inherited members included, and Clone
 * returns a typed copy through the base class. Every print flag except IsSyokaiJoken starts true.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 合計見積書の印刷条件です。
    /// </summary>
    [Serializable]
    public class BEH2300Condition : BEPelrinixConditionBase
    {
        /// <summary>出力区分（通常・バッチ）</summary>
        public OutputCategoryType OutputCategoryType { get; set; }

        /// <summary>見積番号の開始（0 は指定なし）</summary>
        public int CalcNoFrom { get; set; }

        /// <summary>見積番号の終了（0 は指定なし）</summary>
        public int CalcNoTo { get; set; }

        /// <summary>得意先コードの開始（空は指定なし）</summary>
        public string TokuisakiCodeFrom { get; set; } = string.Empty;

        /// <summary>得意先コードの終了（空は指定なし）</summary>
        public string TokuisakiCodeTo { get; set; } = string.Empty;

        /// <summary>見積書に印字する見積日（空なら日付を空けて印字）</summary>
        public IntDate Mitsumoribi { get; set; }

        /// <summary>備考</summary>
        public string Biko { get; set; } = string.Empty;

        /// <summary>自社名を印字するなら true</summary>
        public bool IsCompanyName { get; set; } = true;

        /// <summary>得意先コードを印字するなら true</summary>
        public bool IsTokuisakiCode { get; set; } = true;

        /// <summary>先方担当者名を印字するなら true</summary>
        public bool IsSenpoTantosya { get; set; } = true;

        /// <summary>敬称を印字するなら true</summary>
        public bool IsKeisyo { get; set; } = true;

        /// <summary>紹介条件（書簡）を印字するなら true</summary>
        public bool IsSyokaiJoken { get; set; }

        /// <summary>罫線を印字するなら true</summary>
        public bool IsLine { get; set; } = true;

        /// <summary>得意先ごとの通し番号を印字するなら true</summary>
        public bool IsSeqInTokuisaki { get; set; } = true;

        /// <summary>通し番号の印字のしかた</summary>
        public OutputSequenceType OutputSeqInTokuisaki { get; set; }

        /// <summary>選んでいるタイトル（条件）の番号</summary>
        public short SelectedIndex { get; set; }

        /// <summary>条件欄の印字のしかた</summary>
        public BEH2300.MitsumoriJokenType MitsumoriJoken { get; set; }

        /// <summary>
        /// この条件を保存用のパラメータ情報（条件番号 0）にします。
        /// </summary>
        public BEAMC GetBEAMC()
        {
            // The stream lives only for this call, and ToArray copies exactly the written bytes,
            // without the buffer's spare capacity, before the using block disposes it.
            using (MemoryStream stream = new MemoryStream())
            {
                // BinaryFormatter walks every field of this object and of its base classes. A
                // field whose type is not marked serializable makes Serialize throw
                // SerializationException, so any new property must have a serializable type.
                new BinaryFormatter().Serialize(stream, this);
                // ConditionNo is fixed at 0, so every call produces a record for the same slot
                // under this ProgramKey.
                return new BEAMC() { ProgramId = this.ProgramKey, ConditionNo = 0, Data = stream.ToArray() };
            }
        }

        /// <summary>複製を返します。</summary>
        public new BEH2300Condition Clone()
        {
            // Declared with new, so this typed Clone runs only through a BEH2300Condition
            // reference; the cast throws InvalidCastException if base.Clone returns an object of
            // another type.
            return (BEH2300Condition)base.Clone();
        }
    }
}
