/*
 * Replaces the base load and save with shared storage under one key fixed at construction, so
 * every subclass built with the same key reads and writes the same settings.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// プログラムをまたいで一つの印字の設定（見積書・注文書・納品書・送り状）を、その名前の保存条件に読み書きするクライアントプロキシの基底です。
    /// </summary>
    public abstract class CPSharedSettingBase : CPPelrinixBase
    {
        private readonly string m_SettingKey;

        /// <summary>設定を保存する名前（保存条件のプログラムIDの欄）を指定します。</summary>
        protected CPSharedSettingBase(string settingKey)
        {
            m_SettingKey = settingKey;
        }

        /// <summary>設定を読みます。保存がなければ、空の設定を一つ返します（既定の設定になります）。</summary>
        public override BusinessEntityResult<List<BEAMC>> LoadPelrinixApp(string callerId)
        {
            BusinessEntityResult<List<BEAMC>> result = this.Invoke(callerId, () => new BCPelrinixApp().LoadShared(m_SettingKey));
            // A failed status is returned untouched; only a successful read that brings back no
            // rows gets the single fallback row.
            if (result.Status == BusinessStatus.Ok && (result.Target == null || result.Target.Count == 0))
            {
                result.Target = new List<BEAMC>() { new BEAMC() { ProgramId = m_SettingKey, ConditionNo = 0 } };
            }
            return result;
        }

        /// <summary>設定を保存します。</summary>
        public override BusinessResult SavePelrinixApp(string callerId, List<BEAMC> amcList)
        {
            // The key is written onto each of the caller's objects before saving, which changes
            // them; a null list throws here before anything is saved.
            foreach (BEAMC amc in amcList)
            {
                amc.ProgramId = m_SettingKey;
            }
            return this.Invoke(callerId, () => new BCPelrinixApp().SaveShared(m_SettingKey, amcList));
        }
    }
}
