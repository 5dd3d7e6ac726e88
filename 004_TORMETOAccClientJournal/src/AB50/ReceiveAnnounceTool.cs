/*
 * Reports whether the EB next folder exists and holds at least one file that matches a read
 * condition aimed at that folder.
 */
using System;
using System.Windows.Forms;
using TORMETO.Acc.Client;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.Client.Journal.AB50
{
    /// <summary>
    /// 総合振込ANSER連携機能ツールクラスです。
    /// </summary>
    public static class ReceiveAnnounceTool
    {
        /// <summary>
        /// EBデータのフォルダの状態が正常であり、振込EBデータがあるかどうか、
        /// EBデータファイルのあるフォルダとそのパスを取得する。
        /// </summary>
        public static Boolean ValidateEBDataFile()
        {
            // When the folder is missing, the method returns false before any file listing is
            // built.
            if (!Tool.ExistsDirectory(Receive.GetEBNextFolder())) { return false; }
            return (Receive.CreateFileInfoListForEBNextFolder(new EBDataReadCondition() { ReadTargetType = ReadTargetType.EBNextFolder }).Count > 0);
        }
    }
}
