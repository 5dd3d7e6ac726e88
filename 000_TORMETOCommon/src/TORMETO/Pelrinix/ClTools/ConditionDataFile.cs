/*
 * Reads and writes per-user column widths and output conditions in a roaming profile scoped to the
 * program given at construction. Each call opens its own ProfileSettings and disposes it, so no
 * profile state is kept between calls. The partial files add the section naming and the
 * serialization used by the output-condition methods.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClTools
{
    /// <summary>
    /// 帳票の利用者ごとの設定（列の幅、出力条件）を、プログラムごとのプロファイルに読み書きします。
    /// </summary>
    public partial class ConditionDataFile
    {
        private const string WidthSection = "ColumnWidth";
        /// <summary>
        /// The base section name; other profiles append "_" and their name.
        /// </summary>
        private const string OutputSection = "OutputCondition";

        /// <summary>ツリーの幅の既定値（画面の設計の値）</summary>
        private const float TreeViewDefaultWidth = 192f;

        /// <summary>
        /// Chooses the program whose profile is opened.
        /// </summary>
        private readonly IClientProcess m_ClientInfo;

        /// <summary>コンストラクタ</summary>
        /// <param name="clientInfo">起動情報（プログラムごとに分けて保存します）</param>
        public ConditionDataFile(IClientProcess clientInfo)
        {
            this.m_ClientInfo = clientInfo;
        }

        private ProfileSettings Open()
        {
            // Each call returns a new profile object, which the caller must dispose.
            return ProfileSettings.CreateRoamingUserProfile(this.m_ClientInfo, ProfileStorageUnit.Program);
        }

        /// <summary>
        /// 項目の列の幅を読みます。保存がなければ、項目の既定の幅（ツリーは画面の設計の幅、帳票が項目に幅を与えていればその幅）です。
        /// </summary>
        /// <param name="sysInfo">システム管理情報（既定の幅に使います）</param>
        /// <param name="items">項目</param>
        /// <returns>幅を入れた項目（渡したもの）</returns>
        public List<KomokuItem> GetKomokuItemCollection(BESysInfo sysInfo, List<KomokuItem> items)
        {
            // Built once per call and used only when neither the design width nor the item gives a
            // width.
            KomokuDefWidth defWidth = new KomokuDefWidth(sysInfo);
            using (ProfileSettings profile = this.Open())
            {
                foreach (KomokuItem item in items)
                {
                    // The order of precedence is: "TreeView" takes 192; an item width that differs
                    // from DefaultColumnWidth is kept; otherwise the width comes from
                    // KomokuDefWidth by name.
                    float defaultWidth = item.Name == "TreeView" ? TreeViewDefaultWidth : item.ColumnWidth != KomokuItem.DefaultColumnWidth ? item.ColumnWidth : defWidth.GetDefaultWidth(item.Name);
                    // A stored decimal takes priority, and the computed width is passed as the
                    // fallback.
                    item.ColumnWidth = (float)profile.Sections[WidthSection].Entries[item.Name].GetDecimal((decimal)defaultWidth);
                }
            }
            // The list passed in is changed in place and returned as the same instance.
            return items;
        }

        /// <summary>項目の列の幅を保存します。</summary>
        /// <param name="items">項目</param>
        public void SetKomokuItemCollection(List<KomokuItem> items)
        {
            using (ProfileSettings profile = this.Open())
            {
                foreach (KomokuItem item in items)
                {
                    // Entries are keyed by item name, so when two items share a name, the later
                    // one's width is stored.
                    profile.Sections[WidthSection].Entries[item.Name].SetDecimal((decimal)item.ColumnWidth);
                }
                // All widths are written in one save.
                profile.Save();
            }
        }

        /// <summary>保存した出力条件を読みます（なければ新しい出力条件です）。</summary>
        public BEPelrinixOutputCondition GetOutputCondition()
        {
            // Same data as GetOutputCondition(profileName) when given this program's ID.
            return this.ReadOutputCondition(OutputSection);
        }

        /// <summary>出力条件を保存します。</summary>
        /// <param name="condition">出力条件</param>
        public void SetOutputCondition(BEPelrinixOutputCondition condition)
        {
            this.WriteOutputCondition(condition, OutputSection);
        }
    }
}
