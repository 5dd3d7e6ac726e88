using System;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.Client.Report.H5200
{
    /// <summary>
    /// Е—¦•К“а–ѕ‚йў@СҮBә{CрԦH225304AП√“ЗCEG2EЦɃ‰ǖҚD›В(“в†Ґ012㡞“¤)
    /// </summary>
    public class ZeiritsuUchiwakeSet : ICloneable
    {
        /// <summary>
        /// ԪV¤ ®éճJnNL‚«КХҮԧ
        /// </summary>
        public IntDate SeikyuKikanKaishi { get; set; }

        /// <summary>
        /// ԪV¤ ®é1”ӯвҒ|«“[n‰Я]‚¶®é‚з«®З¤†Уҡ‚НЃd‚щ‚©ш»ҮB
        /// </summary>
        public IntDate SeikyuKikanSyuryo { get; set; }

        /// <summary>
        /// дy€з۰©—пѓRҒ[ғh
        /// </summary>
        public string TokuisakiCode { get; set; }

        /// <summary>
        /// ѓVҒ|ғXғ‰2ғRҒ|ғh
        /// </summary>
        public string Key2Code { get; set; }

        /// <summary>
        /// ѓVҒ|ғXғ‰1ғRҒ|ғh
        /// </summary>
        public string Key1Code { get; set; }

        /// <summary>
        /// ғfҒ[ғ^‹و•КҒ{DataKubunТЏңh›
        /// </summary>
        public BEH5200.DataKubunType DataKubun { get; set; }

        /// <summary>
        /// Е—¦
        /// </summary>
        public decimal ZeiRitsu { get; set; }

        /// <summary>
        /// ЕЮөfѓtѓүғO
        /// </summary>
        public TaxKind UriageZeiSyubetsu { get; set; }

        /// <summary>
        /// ”ғЏ‚№‹ај‡
        /// </summary>
        public decimal Uriagedaka { get; set; }

        /// <summary>
        /// ”ғЏ‚№‹ај‡i‘ΕҢ™ЋҒ—p)
        /// </summary>
        public decimal ZeikomiUriage { get; set; }

        /// <summary>
        /// ѓVҒ|ғXғ‰ЕЉz
        /// </summary>
        public decimal SyohizeiTo { get; set; }

        /// <summary>
        /// “аҡБй„е
        /// </summary>
        public decimal UchiSyohizeiTo { get; set; }

        #region ICloneable ғпғ“ғo

        /// <summary>
        /// ѓNғҚҒ[ғ“‚мқм¬
        /// </summary>
        /// <returns>Ңі‚е‚ч‚й‚зћҚјԧ{</returns>
        public ZeiritsuUchiwakeSet Clone()
        {
            // A shallow copy; the string codes are shared, which is harmless since strings are
            // immutable, and the remaining members are copied by value.
            return (ZeiritsuUchiwakeSet)this.MemberwiseClone();
        }

        /// <summary>
        /// The explicit ICloneable implementation forwards to the typed Clone so both return the
        /// same kind of copy.
        /// </summary>
        object System.ICloneable.Clone()
        {
            return this.Clone();
        }

        #endregion
    }
}
