/*
 * Keeps the last printed slip number as a single saved record under program ID C1100. Get scans
 * the records that BCPelrinixApp.Load returns for that ID and takes the number from condition 0.
 * Update writes the number back as the ASCII digits of its decimal form. Because the number
 * travels as text, a value written by Update is read back by Get with int.TryParse.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.BusinessComponent
{
    /// <summary>
    /// 伝票の発行番号の管理（C1100、最終印刷伝票No）を読み書きするビジネスコンポーネントです。番号はプログラムの保存条件
    /// （プログラムID "C1100"、条件番号 0、数字の文字列）に置きます。
    /// </summary>
    [SessionContext(SessionMode.FullAuto)]
    public class BCC1100 : ContextBoundObject
    {
        /// <summary>発行番号の管理を保存するプログラムID</summary>
        private const string ProgramId = "C1100";

        /// <summary>
        /// 最終印刷伝票No を読みます。保存されていなければ 0 です。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<BEC1100> Get()
        {
            BEC1100 c1100 = new BEC1100();
            // The result starts at the default of a new BEC1100, so when no record matches, the
            // returned number is 0.
            foreach (BEAMC amc in new BCPelrinixApp().Load(ProgramId).Target)
            {
                int no;
                // Records with another condition number, with null data or with text that is not
                // an int are skipped. If several condition-0 records parse, the last one read
                // wins.
                if (amc.ConditionNo == 0 && amc.Data != null && int.TryParse(Encoding.ASCII.GetString(amc.Data), out no))
                {
                    c1100.ChumonsyoSaisyuDenpyoNo = no;
                }
            }
            return new BusinessEntityResult<BEC1100>() { Target = c1100 };
        }

        /// <summary>
        /// 最終印刷伝票No を保存します。
        /// </summary>
        [TransactionSupport(TransactionMode.Required)]
        public virtual BusinessResult Update(BEC1100 c1100)
        {
            return new BCPelrinixApp().Save(ProgramId, new List<BEAMC>()
            {
                new BEAMC() { ProgramId = ProgramId, ConditionNo = 0, Data = Encoding.ASCII.GetBytes(c1100.ChumonsyoSaisyuDenpyoNo.ToString()) },
            });
        }
    }
}
