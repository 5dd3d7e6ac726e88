/*
 * Defines the abstract condition entity for balance reports. It extends the base balance condition
 * with customer-name digit settings, an output category and a load-on-init flag. Derived classes
 * supply the output targets, the column settings, and the Backup and Restore behaviour.
 */
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;

namespace TORMETO.Pelrinix.Client.Report.Balance
{
    /// <summary>
    /// 残高推移表・残高試算表の条件入力基底クラスです。
    /// </summary>
    public abstract class BalanceConditionBase : BEBalanceCondition
    {
        /// <summary>
        /// 取引先名表示文字数を取得または設定します。
        /// </summary>
        public int TorihikisakiDisplayDigits { get; set; }

        /// <summary>
        /// 取引先名最大文字数を取得または設定します。
        /// </summary>
        public int TorihikisakiWidthDigits { get; set; }

        /// <summary>
        /// OutputCategoryTypeを取得または設定します。
        /// </summary>
        public OutputCategoryType OutputCategoryType { get; set; }


        public bool LoadOnInit { get; set; }


        /// <summary>
        /// 通常のコンストラクタです。
        /// </summary>
        protected BalanceConditionBase() : base()
        {
        }

        /// <summary>
        /// Copyするコンストラクタです。
        /// </summary>
        /// <param name="condition">業務条件情報にコピーされる残高推移表条件情報。</param>
        public BalanceConditionBase(BEBalanceCondition condition) : this()
        {
            // Runs after the parameterless constructor through this(), so the values copied from
            // condition land on a fully constructed object.
            condition.CopyTo(this);
        }
        /// <summary>
        /// Deep Copy した Entity を返します。
        /// </summary>
        public new BalanceConditionBase Clone()
        {
            // The cast throws InvalidCastException if base.Clone returns an object that is not a
            // BalanceConditionBase.
            return (BalanceConditionBase)base.Clone();
        }
        /// <summary>
        /// 残高推移表クラス毎に作成する出力対象モジュールを取得します。
        /// </summary>
        public abstract System.Collections.Generic.List<IBalanceOutputTarget> CreateOutputTargets();

        /// <summary>
        /// 残高推移表クラス毎に作成する項目表示区分設定をリストで返します。
        /// </summary>
        public abstract System.Collections.Generic.List<IViewColumnSetting> CreateViewColumnSettings(KomokuDefWidth komokuDefWidth);

        /// <summary>
        /// Derived classes decide which state is saved.
        /// </summary>
        public abstract void Backup();

        /// <summary>
        /// Counterpart of Backup; each derived class defines what is brought back.
        /// </summary>
        public abstract void Restore();
    }
}
