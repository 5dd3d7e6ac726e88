/*
 * Opens a pick-list dialog over one kind of master data and returns the chosen entity. Each public
 * method fetches the full list through a client proxy created for that call, using the caller id.
 * It then picks a title and passes code and name selectors to the generic Show method, which
 * fills, places and shows the dialog. A title comes from the system info's display name when one
 * is set, otherwise from a built-in default. Several overloads only forward to another with fixed
 * arguments.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Common
{
    /// <summary>
    /// 帳票の条件画面から開く参照画面（得意先・商品・仕入先・区分・部門・担当者・部門グループ・締日・口座・直送先・
    /// プロジェクト・製品の検索画面）です。マスターを読んで一覧を開き、選んだマスターを返します。
    /// 取り消したときや読めなかったときは DialogStatus が Cancel で Target は null です。
    /// </summary>
    public class PelrinixRefController
    {
        /// <summary>コンストラクタ</summary>
        /// <param name="sysInfo">システム管理情報</param>
        /// <param name="clientInfo">起動情報（呼出元ID）</param>
        public PelrinixRefController(BESysInfo sysInfo, IClientProcess clientInfo)
        {
            // Either value may be null; CallerId and NameOf then fall back instead of
            // dereferencing them.
            this.SysInfo = sysInfo;
            this.ClientInfo = clientInfo;
        }

        /// <summary>システム管理情報</summary>
        public BESysInfo SysInfo { get; private set; }

        /// <summary>起動情報</summary>
        public IClientProcess ClientInfo { get; private set; }

        private string CallerId
        {
            // A null ClientInfo gives a null caller id, which is passed unchanged to every list
            // request.
            get { return this.ClientInfo != null ? this.ClientInfo.CallerId : null; }
        }

        private string NameOf(KomokuID id, string defaultName)
        {
            // A null SysInfo, or a null or empty display name, gives defaultName; for example, the
            // customer lookup then shows its built-in title.
            string name = this.SysInfo != null ? this.SysInfo.GetName(id, false) : null;
            return string.IsNullOrEmpty(name) ? defaultName : name;
        }

        /// <summary>
        /// マスターの一覧で参照画面を開きます。
        /// </summary>
        private PelrinixRefResult<T> Show<T>(IWin32Window owner, Control referButton, string title, BusinessEntityResult<List<T>> list,
            Func<T, string> code, Func<T, string> name, string initializeCode) where T : class
        {
            // Starts as Cancel with no Target, so the error exit returns it unchanged, and a
            // dialog closed without OK leaves Target null.
            PelrinixRefResult<T> result = new PelrinixRefResult<T>() { DialogStatus = DialogResult.Cancel };
            if (list.Status != BusinessStatus.Ok)
            {
                // A failed fetch shows the business error and opens no dialog.
                TormetoBusinessErrorBox.Show(owner, list);
                return result;
            }
            using (PelrinixRefDialog dialog = new PelrinixRefDialog(title, "コード", "名称"))
            {
                // Rows are added in list order, and each keeps the entity itself, so the selection
                // can be returned without another lookup.
                foreach (T item in list.Target)
                {
                    dialog.AddRow(code(item), name(item), item);
                }
                // Applied once every row has been added; the closing-day, period and account
                // lookups pass null.
                dialog.SelectCode(initializeCode);
                // Positions the dialog against the button that opened it, before it is shown
                // modally.
                dialog.PlaceBelow(referButton);
                result.DialogStatus = dialog.ShowDialog(owner);
                if (result.DialogStatus == DialogResult.OK)
                {
                    // Because of the as cast, a selected value that is not a T gives a null Target
                    // even after OK.
                    result.Target = dialog.SelectedValue as T;
                }
            }
            // The dialog is disposed on leaving the using block, after the result has been copied
            // out.
            return result;
        }

        /// <summary>得意先の参照画面を開きます。</summary>
        public PelrinixRefResult<BESakuinTms> ShowTms(IWin32Window owner, Control referButton, SakuinMasterTypeTms masterType, int shimebi,
            OnOffType onOff, string initializeCode, BumonOutputType bumonOutputType)
        {
            // Forwards to the six-argument overload with the other arguments unchanged.
            return this.ShowTms(owner, referButton, masterType, shimebi, onOff, initializeCode);
        }

        /// <summary>得意先の参照画面を開きます。</summary>
        public PelrinixRefResult<BESakuinTms> ShowTms(IWin32Window owner, Control referButton, SakuinMasterTypeTms masterType, int shimebi,
            OnOffType onOff, string initializeCode)
        {
            // Only the billing-destination type gets the fixed billing title; every other type
            // uses the customer display name or its default.
            string title = masterType == SakuinMasterTypeTms.Seikyusaki ? "請求先" : this.NameOf(KomokuID.Tokuisaki, "得意先");
            return this.Show(owner, referButton, title, CPPelrinixRefFactory.Create().GetTmsList(this.CallerId),
                t => t.TokuisakiCode, t => t.TokuisakiMei1, initializeCode);
        }

        /// <summary>商品の参照画面を開きます。</summary>
        public PelrinixRefResult<BESakuinSms> ShowSms(IWin32Window owner, Control referButton, SakuinSystemType systemType, SakuinMasterTypeSms masterType,
            OnOffType onOff, string filter, string initializeCode)
        {
            return this.Show(owner, referButton, this.NameOf(KomokuID.Syohin, "商品"), CPPelrinixRefFactory.Create().GetSmsList(this.CallerId),
                s => s.SyohinCode, s => s.SyohinMei, initializeCode);
        }

        /// <summary>仕入先（支払先）の参照画面を開きます。</summary>
        public PelrinixRefResult<BESakuinRms> ShowRms(IWin32Window owner, Control referButton, SakuinMasterTypeRms masterType, int shimebi,
            OnOffType onOff, string initializeCode, BumonOutputType bumonOutputType)
        {
            // The payee type gets the payee title and every other type the supplier title; both
            // read the same supplier list.
            string title = masterType == SakuinMasterTypeRms.Shiharaisaki ? "支払先" : "仕入先";
            return this.Show(owner, referButton, title, CPPelrinixRefFactory.Create().GetRmsList(this.CallerId),
                r => r.ShiresakiCode, r => r.ShiresakiMei1, initializeCode);
        }

        /// <summary>区分の参照画面を開きます。</summary>
        public PelrinixRefResult<BEEMS> ShowEms(IWin32Window owner, Control referButton, EmsId emsId, string initializeCode)
        {
            // emsId chooses which category list is requested, with ems_kbn as the code column and
            // ems_str as the name.
            return this.Show(owner, referButton, "区分", CPPelrinixRefFactory.Create().GetEmsList(this.CallerId, emsId),
                e => e.ems_kbn, e => e.ems_str, initializeCode);
        }

        /// <summary>部門の参照画面を開きます。</summary>
        public PelrinixRefResult<BEEMSB> ShowEmsb(IWin32Window owner, Control referButton, string initializeCode, BumonOutputType bumonOutputType)
        {
            return this.Show(owner, referButton, this.NameOf(KomokuID.Bumon, "部門"), CPPelrinixRefFactory.Create().GetEmsbList(this.CallerId),
                e => e.emsb_kbn, e => e.emsb_str, initializeCode);
        }

        /// <summary>部門の参照画面を開きます。</summary>
        public PelrinixRefResult<BEEMSB> ShowEmsb(IWin32Window owner, Control referButton, string initializeCode)
        {
            // Same as the four-argument overload with all departments.
            return this.ShowEmsb(owner, referButton, initializeCode, BumonOutputType.All);
        }

        /// <summary>担当者の参照画面を開きます。</summary>
        public PelrinixRefResult<BEEMST> ShowEmst(IWin32Window owner, Control referButton, string initializeCode, BumonOutputType bumonOutputType)
        {
            return this.Show(owner, referButton, this.NameOf(KomokuID.Tantosya, "担当者"), CPPelrinixRefFactory.Create().GetEmstList(this.CallerId),
                e => e.emst_kbn, e => e.emst_str, initializeCode);
        }

        /// <summary>担当者の参照画面を開きます。</summary>
        public PelrinixRefResult<BEEMST> ShowEmst(IWin32Window owner, Control referButton, string initializeCode)
        {
            return this.ShowEmst(owner, referButton, initializeCode, BumonOutputType.All);
        }

        /// <summary>部門グループの参照画面を開きます。</summary>
        public PelrinixRefResult<BESakuinBmg> ShowBumonGroupDialog(IWin32Window owner, Control referButton, string initializeCode)
        {
            // The group list is requested with null and 0 as its extra arguments, and groups are
            // shown by bmg_code and bmg_name.
            return this.Show(owner, referButton, "部門グループ", CPPelrinixRefFactory.Create().GetBmgList(this.CallerId, null, 0),
                b => b.bmg_code, b => b.bmg_name, initializeCode);
        }

        /// <summary>締日の参照画面を開きます。</summary>
        public PelrinixRefResult<BESMB> ShowSmb(IWin32Window owner, Control referButton, PelrinixKanApplicationType applicationType, BumonOutputType bumonOutputType)
        {
            // The closing-day number is turned into text for the code column, and no code is
            // preselected.
            return this.Show(owner, referButton, "締日", CPPelrinixRefFactory.Create().GetSmbList(this.CallerId, applicationType),
                s => s.smb_smb.ToString(), s => s.smb_mei, null);
        }

        /// <summary>締日の参照画面を開きます。</summary>
        public PelrinixRefResult<BESMB> ShowSmb(IWin32Window owner, Control referButton, PelrinixKanApplicationType applicationType)
        {
            return this.ShowSmb(owner, referButton, applicationType, BumonOutputType.All);
        }

        /// <summary>締日の期間（請求・支払の期間）の参照画面を開きます。</summary>
        public PelrinixRefResult<BESMBR> ShowSmbr(IWin32Window owner, Control referButton, PelrinixKanApplicationType applicationType, short shimebi)
        {
            // The period's start date goes in the code column and its end date in the name column,
            // both as ToString text; shimebi selects the closing day whose periods are listed.
            return this.Show(owner, referButton, "締切期間", CPPelrinixRefFactory.Create().GetSmbrList(this.CallerId, applicationType, shimebi),
                s => s.smbr_sseiymd.ToString(), s => s.smbr_eseiymd.ToString(), null);
        }

        /// <summary>口座の参照画面を開きます。</summary>
        public PelrinixRefResult<BESakuinBank> ShowBank(IWin32Window owner, Control referButton)
        {
            // Accounts are listed by KozaCode and KozaMei with nothing preselected.
            return this.Show(owner, referButton, "口座", CPPelrinixRefFactory.Create().GetBankList(this.CallerId),
                b => b.KozaCode, b => b.KozaMei, null);
        }

        /// <summary>直送先の参照画面を開きます。</summary>
        public PelrinixRefResult<BESakuinYms> ShowYms(IWin32Window owner, Control referButton, OnOffType onOff, string filter, string initializeCode)
        {
            // The direct-delivery title uses the display name for the Chokusosaki item when one is
            // set.
            return this.Show(owner, referButton, this.NameOf(KomokuID.Chokusosaki, "直送先"), CPPelrinixRefFactory.Create().GetYmsList(this.CallerId),
                y => y.ChokusosakiCode, y => y.ChokusosakiMei, initializeCode);
        }

        /// <summary>プロジェクトの参照画面を開きます。</summary>
        public PelrinixRefResult<BEPJMS> ShowPjms(IWin32Window owner, Control referButton, OnOffType onOff, string initializeCode)
        {
            return this.Show(owner, referButton, this.NameOf(KomokuID.Project, "プロジェクト"), CPPelrinixRefFactory.Create().GetPjmsList(this.CallerId),
                p => p.pjms_code, p => p.pjms_name, initializeCode);
        }

        /// <summary>製品の参照画面を開きます。</summary>
        public PelrinixRefResult<BESakuinPar> ShowPar(IWin32Window owner, Control referButton, OnOffType onOff, string filter, string initializeCode)
        {
            // Products are listed by SeihinCode and SeihinMei under a fixed title.
            return this.Show(owner, referButton, "製品", CPPelrinixRefFactory.Create().GetParList(this.CallerId),
                p => p.SeihinCode, p => p.SeihinMei, initializeCode);
        }
    }
}
