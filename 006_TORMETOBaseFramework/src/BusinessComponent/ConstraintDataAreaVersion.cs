/*
 * Checks that one named data area has exactly the area data version declared in the
 * version-settings file. On success it adds the area entity to the context's buffering list if the
 * context offers one. On failure it records error 010 with the area name and version.
 */
using TORMETO.BaseFramework.BusinessComponent;

namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// 指定データ領域バージョン拘束クラス
    /// </summary>
    internal class ConstraintDataAreaVersion : IBusinessConstraint
    {
        /// <summary>
        /// エラーコード。
        /// </summary>
        private const string ErrorCode = "010";

        /// <summary>
        /// エラーメッセージ。
        /// </summary>
        private const string ErrorMessage = "データ領域 '{0}' のデータバージョン '{1}' は現在のプログラムでは対応できません。データ領域を更新する必要があります。";

        /// <summary>
        /// 対象データ領域。
        /// </summary>
        public string DataArea
        {
            get;
            private set;
        }

        /// <summary>
        /// The data area name is fixed at construction and checked on each Check call.
        /// </summary>
        public ConstraintDataAreaVersion(string dataArea)
        {
            DataArea = dataArea;
        }

        /// <summary>
        /// 拘束の実施。
        /// </summary>
        /// <param name="methodContext">メソッドコンテキスト。</param>
        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            
            bool isValid = false;
            VersionSettings versions = null;
            BECommonDataArea areaTarget = null;

            if (VersionSettings.Exists())
            {
                versions = VersionSettings.FromFile();
            }
            // The name is validated before any lookup; an invalid name leaves areaTarget null, and
            // the check fails.
            if (BECommonDataArea.ValidateName(DataArea))
            {
                areaTarget = new BCCommonDataArea().GetByName_Internal(DataArea, null);
            }
            // Requires Compare to return exactly zero, which is stricter than the common-data
            // check.
            if (versions != null && areaTarget != null &&
                VersionSettings.Compare(versions.AreaDataVersion , areaTarget.DataVersion) == 0)
            {
                isValid = true;
            }
            if (isValid)
            {
                // Buffering is optional: a context that does not implement
                // IDataAreaBufferingTargets, or whose list is null, simply skips this step.
                IDataAreaBufferingTargets dataAreaBufferingTargets = methodContext as IDataAreaBufferingTargets;
                if (dataAreaBufferingTargets != null && dataAreaBufferingTargets.DataAreaTargets != null)
                {
                    dataAreaBufferingTargets.DataAreaTargets.Add(areaTarget);
                }
            }
            else
            {
                // The message shows the area's actual version when the area was found, and an
                // unknown marker otherwise.
                string errorMessage = string.Format(ErrorMessage, this.DataArea, (areaTarget != null ? areaTarget.DataVersion : "（不明）"));
                methodContext.SetConstraintError(ErrorCode, errorMessage);
            }
        }
    }
}
