/*
 * Reads and replaces saved condition rows stored under a given value of the program ID column,
 * through PelrinixAppGateway. Load and Save in the main part of this class call these after
 * turning a caller ID into that value.
 */
using System.Collections.Generic;
using System.Data;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.DataAccess;

namespace TORMETO.Pelrinix.BusinessComponent
{
    public partial class BCPelrinixApp
    {
        /// <summary>
        /// 名前（プログラムID、またはプログラムをまたいで共有する設定（送り状の印字の設定など）の名前）の保存条件を条件番号の順に読みます。
        /// 保存されていなければ空のリストです。
        /// </summary>
        /// <param name="key">保存条件のプログラムIDの欄</param>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BEAMC>> LoadShared(string key)
        {
            List<BEAMC> list = new List<BEAMC>();
            // Reader columns are program ID, condition number and the saved data bytes, in that
            // order.
            using (IDataReader reader = new PelrinixAppGateway().SelectByProgramId(key))
            {
                while (reader.Read())
                {
                    list.Add(new BEAMC()
                    {
                        ProgramId = TableGateway.FromDBString(reader, 0),
                        ConditionNo = TableGateway.FromDBInt(reader, 1),
                        Data = TableGateway.FromDBBytes(reader, 2),
                    });
                }
            }
            return new BusinessEntityResult<List<BEAMC>>() { Target = list };
        }

        /// <summary>名前（プログラムID、または共有する設定の名前）の保存条件を置き換えます。</summary>
        /// <param name="key">保存条件のプログラムIDの欄</param>
        /// <param name="amcList">保存条件</param>
        [TransactionSupport(TransactionMode.Required)]
        public virtual BusinessResult SaveShared(string key, List<BEAMC> amcList)
        {
            PelrinixAppGateway gateway = new PelrinixAppGateway();
            // Replacement is delete-all, then insert, inside the transaction this method requires.
            // An empty amcList therefore leaves no saved conditions for the key.
            gateway.DeleteByProgramId(key);
            foreach (BEAMC amc in amcList)
            {
                // Every row is stored under key; the ProgramId held on each entity is not used.
                gateway.Insert(key, amc.ConditionNo, amc.Data);
            }
            return new BusinessResult();
        }
    }
}
