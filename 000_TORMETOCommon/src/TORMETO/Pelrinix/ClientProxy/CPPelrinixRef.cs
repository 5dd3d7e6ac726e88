/*
 * Reads master lists for reference screens by calling a new BCPelrinixRef inside the base Invoke
 * for each request and returning its result unchanged. callerId only sets the call context. The
 * parameterized getters forward their filter values as given, and the proxy neither checks nor
 * caches anything between calls.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 参照画面のマスターのクライアントプロキシです。
    /// </summary>
    public class CPPelrinixRef : CPPelrinixBase
    {
        /// <summary>得意先を読みます。</summary>
        public virtual BusinessEntityResult<List<BESakuinTms>> GetTmsList(string callerId)
        {
            // callerId is not passed to GetTmsList itself; it only selects the call context that
            // Invoke sets and frees around the read.
            return this.Invoke(callerId, () => new BCPelrinixRef().GetTmsList());
        }

        /// <summary>商品を読みます。</summary>
        public virtual BusinessEntityResult<List<BESakuinSms>> GetSmsList(string callerId)
        {
            return this.Invoke(callerId, () => new BCPelrinixRef().GetSmsList());
        }

        /// <summary>仕入先（支払先）を読みます。</summary>
        public virtual BusinessEntityResult<List<BESakuinRms>> GetRmsList(string callerId)
        {
            return this.Invoke(callerId, () => new BCPelrinixRef().GetRmsList());
        }

        /// <summary>区分を読みます。</summary>
        public virtual BusinessEntityResult<List<BEEMS>> GetEmsList(string callerId, EmsId emsId)
        {
            // emsId is forwarded as given; which list it selects and whether it is valid are left
            // to BCPelrinixRef.
            return this.Invoke(callerId, () => new BCPelrinixRef().GetEmsList(emsId));
        }

        /// <summary>部門を読みます。</summary>
        public virtual BusinessEntityResult<List<BEEMSB>> GetEmsbList(string callerId)
        {
            return this.Invoke(callerId, () => new BCPelrinixRef().GetEmsbList());
        }

        /// <summary>担当者を読みます。</summary>
        public virtual BusinessEntityResult<List<BEEMST>> GetEmstList(string callerId)
        {
            return this.Invoke(callerId, () => new BCPelrinixRef().GetEmstList());
        }

        /// <summary>部門グループを読みます（コードか ID で絞ります）。</summary>
        public virtual BusinessEntityResult<List<BESakuinBmg>> GetBmgList(string callerId, string code, int id)
        {
            // Both code and id are forwarded unchanged; how they combine to narrow the result is
            // decided by the business component, not here.
            return this.Invoke(callerId, () => new BCPelrinixRef().GetBmgList(code, id));
        }

        /// <summary>締日を読みます。</summary>
        public virtual BusinessEntityResult<List<BESMB>> GetSmbList(string callerId, PelrinixKanApplicationType sys)
        {
            // sys is forwarded as given; this proxy applies no default when a value is passed.
            return this.Invoke(callerId, () => new BCPelrinixRef().GetSmbList(sys));
        }

        /// <summary>締日の期間を読みます。</summary>
        public virtual BusinessEntityResult<List<BESMBR>> GetSmbrList(string callerId, PelrinixKanApplicationType sys, short shimebi)
        {
            // sys and shimebi are forwarded together unchanged; the proxy does no range check on
            // the shimebi value.
            return this.Invoke(callerId, () => new BCPelrinixRef().GetSmbrList(sys, shimebi));
        }

        /// <summary>口座を読みます。</summary>
        public virtual BusinessEntityResult<List<BESakuinBank>> GetBankList(string callerId)
        {
            // As in the other parameterless getters, a new BCPelrinixRef is built on each call, so
            // repeated calls read again and nothing is kept in this proxy.
            return this.Invoke(callerId, () => new BCPelrinixRef().GetBankList());
        }

        /// <summary>直送先を読みます。</summary>
        public virtual BusinessEntityResult<List<BESakuinYms>> GetYmsList(string callerId)
        {
            return this.Invoke(callerId, () => new BCPelrinixRef().GetYmsList());
        }

        /// <summary>プロジェクトを読みます。</summary>
        public virtual BusinessEntityResult<List<BEPJMS>> GetPjmsList(string callerId)
        {
            return this.Invoke(callerId, () => new BCPelrinixRef().GetPjmsList());
        }

        /// <summary>製品を読みます。</summary>
        public virtual BusinessEntityResult<List<BESakuinPar>> GetParList(string callerId)
        {
            return this.Invoke(callerId, () => new BCPelrinixRef().GetParList());
        }
    }
}
