/*
 * Wraps one item attribute for table display, showing a null name or value as an empty string and
 * joining both with a tab for copying.
 */
using TORMETO.BaseFramework;
using TORMETO.BusinessEntity;

namespace TORMETO.EITool
{
    /// <summary>
    /// 属性の表示制御に用いるクラスです。
    /// </summary>
    internal class AttributesDisplayEntity
    {
        #region プロパティ

        private BEItemAttribute Source { get; }

        public string Name { get => this.Source.Name ?? string.Empty; }

        public string Value { get => this.Source.Value ?? string.Empty; }

        public string CopyData
        {
            get => string.Join("\t",
                this.Name,
                this.Value);
        }

        #endregion
        #region コンストラクタ

        public AttributesDisplayEntity(BEItemAttribute source)
        {
            // A null source is rejected so the getters can read Source unguarded.
            if (source == null)
            {
                throw new TormetoArgumentException("想定外の引数が指定されています。");
            }

            this.Source = source;
        }

        #endregion
    }
}
