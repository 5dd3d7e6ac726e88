using System;

namespace TORMETO.Pelrinix.Common
{
    public static partial class AdjustDesignValues
    {
        /// <summary>標準の行の送り（6 行／インチ）の１行の高さ（帳票設計の単位 Document、1/300 インチ。設計の行の高さと同じ 51）</summary>
        private const float DefaultRowHeight = 51f;

        /// <summary>
        /// 行数を、行の送り pitch の高さ（帳票設計の単位 Document、印刷範囲の大きさと同じ単位）にします。
        /// </summary>
        /// <param name="rows">行数（小数の行も使えます）</param>
        /// <param name="pitch">行の送り</param>
        public static float SetRowValue(float rows, RowPitch pitch = RowPitch.Default)
        {
            return rows * DefaultRowHeight * (int)RowPitch.Default / (int)pitch;
        }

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
