/*
 * Carries the user policy part of the system information: password minimum length, validity days,
 * lockout count, complexity types, strength and mail service status. CreateFromSystemInfo copies
 * these six values out of a system information object, and SetToSystemInfo writes the same six
 * back. A policy edited between the two calls therefore updates only those fields and leaves the
 * rest of the system information as it was. GetPasswordComplexTypeNames turns the complexity flag
 * value into display names.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using TORMETO.BaseFramework.DataAccess;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonSystemUserPolicy : BusinessEntityBase, IBusinessEntityBase
    {
        public short PasswordMinimumLength { get; set; }
        public short PasswordAvailableDays { get; set; }
        public short LockoutCount { get; set; }
        public PasswordComplexTypes PasswordComplexTypes { get; set; }
        public PasswordStrengthType PasswordStrength { get; set; }
        public MailServiceUseStatus MailServiceUseStatus { get; set; }

        /// <summary>システム情報のユーザーポリシーの値から作ります。</summary>
        public static BECommonSystemUserPolicy CreateFromSystemInfo(BECommonSystemInfo beSystemInfo)
        {
            // A null beSystemInfo throws a NullReferenceException as soon as its first property is
            // read.
            return new BECommonSystemUserPolicy
            {
                PasswordMinimumLength = beSystemInfo.PasswordMinimumLength,
                PasswordAvailableDays = beSystemInfo.PasswordAvailableDays,
                LockoutCount = beSystemInfo.LockoutCount,
                PasswordComplexTypes = beSystemInfo.PasswordComplexTypes,
                PasswordStrength = beSystemInfo.PasswordStrength,
                MailServiceUseStatus = beSystemInfo.MailServiceUseStatus,
            };
        }

        /// <summary>ユーザーポリシーの値をシステム情報に入れます。</summary>
        public void SetToSystemInfo(BECommonSystemInfo beSystemInfo)
        {
            beSystemInfo.PasswordMinimumLength = this.PasswordMinimumLength;
            beSystemInfo.PasswordAvailableDays = this.PasswordAvailableDays;
            beSystemInfo.LockoutCount = this.LockoutCount;
            beSystemInfo.PasswordComplexTypes = this.PasswordComplexTypes;
            beSystemInfo.PasswordStrength = this.PasswordStrength;
            beSystemInfo.MailServiceUseStatus = this.MailServiceUseStatus;
        }

        /// <summary>パスワードの複雑さの種類の表示名（含まれる種類ごと）。</summary>
        public static List<string> GetPasswordComplexTypeNames(PasswordComplexTypes types)
        {
            // Each flag is tested on its own, so a combined value gives several names, always in
            // the order upper case, lower case, digit, symbol. For UpperCase | Digit the list
            // holds two names, and a value with none of the four flags gives an empty list.
            var names = new List<string>();
            if ((types & PasswordComplexTypes.UpperCase) != 0) names.Add("英大文字");
            if ((types & PasswordComplexTypes.LowerCase) != 0) names.Add("英小文字");
            if ((types & PasswordComplexTypes.Digit) != 0) names.Add("数字");
            if ((types & PasswordComplexTypes.Symbol) != 0) names.Add("記号");
            return names;
        }

        /// <summary>文字列の項目がテーブルの列の長さに収まるとき true。</summary>
        public bool Validate()
        {
            return string.IsNullOrEmpty(GetInvalidMessage());
        }

        /// <summary>長さを超えた最初の項目の説明。正しければ空文字列。</summary>
        public string GetInvalidMessage()
        {
            return string.Empty;
        }
    }
}
