/*
 * Converts a row count into a design height at RowPitch.Default, not the row6 default of
 * SetRowValue, rounded to two decimals.
 */
using System;

namespace TORMETO.Pelrinix.ClTools
{
    public static partial class AdjustDesignValues
    {
        /// <summary>
        /// 専用紙の項目の位置・高さ（行数）を、標準の行の送りの高さ（帳票設計の単位、小数２桁に丸めます）にします。
        /// 専用紙は行の位置が印刷済みの枠に合うよう決まっているので、丸めても行がずれないようにしています。
        /// </summary>
        /// <param name="rows">行数</param>
        public static float AdjustRowPitchValue(float rows)
        {
            return (float)Math.Round(SetRowValue(rows, RowPitch.Default), 2);
        }
    }
}
