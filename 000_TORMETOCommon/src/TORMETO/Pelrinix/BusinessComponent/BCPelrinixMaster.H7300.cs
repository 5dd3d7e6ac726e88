using System.Collections.Generic;
using System.Data;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.DataAccess;

namespace TORMETO.Pelrinix.BusinessComponent
{
    public partial class BCPelrinixMaster
    {
        /// <summary>締日マスターから、条件（業務・締日が等しい）に合う締日を返します。</summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BESMB>> FindSmb(BESMBCondition condition)
        {
            List<KeyValuePair<string, object>> where = new List<KeyValuePair<string, object>>();
            if (condition.smb_sysOperator == WhereQueryOperator.Equal) { where.Add(new KeyValuePair<string, object>("Sys", (short)condition.smb_sys)); }
            if (condition.smb_smbOperator == WhereQueryOperator.Equal) { where.Add(new KeyValuePair<string, object>("Smb", condition.smb_smb)); }
            List<BESMB> rows = new List<BESMB>();
            using (IDataReader reader = PelrinixMasterGateway.Shimebi().Select(where.ToArray()))
            {
                while (reader.Read())
                {
                    rows.Add(new BESMB() { smb_sys = (PelrinixKanApplicationType)TableGateway.FromDBShort(reader, 0), smb_smb = TableGateway.FromDBShort(reader, 1), smb_mei = TableGateway.FromDBString(reader, 2) });
                }
            }
            return new BusinessEntityResult<List<BESMB>>() { Target = rows };
        }

        /// <summary>部門マスターから、条件（部門コードが等しい）に合う部門を返します。</summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BEEMSB>> FindEmsb(BEEMSBCondition condition)
        {
            List<BEEMSB> rows = new List<BEEMSB>();
            foreach (KeyValuePair<string, string> row in FindKbn(PelrinixMasterGateway.Emsb(), condition.emsb_kbnOperator, condition.emsb_kbn))
            {
                rows.Add(new BEEMSB() { emsb_kbn = row.Key, emsb_str = row.Value });
            }
            return new BusinessEntityResult<List<BEEMSB>>() { Target = rows };
        }

        /// <summary>担当者マスターから、条件（担当者コードが等しい）に合う担当者を返します。</summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BEEMST>> FindEmst(BEEMSTCondition condition)
        {
            List<BEEMST> rows = new List<BEEMST>();
            foreach (KeyValuePair<string, string> row in FindKbn(PelrinixMasterGateway.Emst(), condition.emst_kbnOperator, condition.emst_kbn))
            {
                rows.Add(new BEEMST() { emst_kbn = row.Key, emst_str = row.Value });
            }
            return new BusinessEntityResult<List<BEEMST>>() { Target = rows };
        }

        /// <summary>コードと名前のマスター（Kbn・Name）から、コードが等しい行（比べ方が Equal でなければすべて）を返します。</summary>
        private static List<KeyValuePair<string, string>> FindKbn(PelrinixMasterGateway gateway, WhereQueryOperator op, string kbn)
        {
            List<KeyValuePair<string, object>> where = new List<KeyValuePair<string, object>>();
            if (op == WhereQueryOperator.Equal) { where.Add(new KeyValuePair<string, object>("Kbn", kbn)); }
            List<KeyValuePair<string, string>> rows = new List<KeyValuePair<string, string>>();
            using (IDataReader reader = gateway.Select(where.ToArray()))
            {
                while (reader.Read())
                {
                    rows.Add(new KeyValuePair<string, string>(TableGateway.FromDBString(reader, 0), TableGateway.FromDBString(reader, 1)));
                }
            }
            return rows;
        }
    }
}
