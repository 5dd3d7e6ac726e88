/*
 * Gives the position of each deal-data input pattern element, from 0 for Number to 23 for TaxMoney
 * in declaration order. Text1 to Text5 take 9 to 13 and Number1 to Number5 take 14 to 18.
 */
using System;

namespace TORMETO.Acc.BusinessEntity {
    /// <summary>
    /// 取引委入力パターンの各要素の Index 列挙体です。
    /// </summary>
    public enum DealDataReceivePatternItemIndex {
        Number = 0,
        IncomeExpenditureType,
        Date,
        Customer,
        Money,
        Bu,
        Item,
        Summary,
        URL,
        Text1,
        Text2,
        Text3,
        Text4,
        Text5,
        Number1,
        Number2,
        Number3,
        Number4,
        Number5,
        RegistrationNumber,
        TaxClassification,
        TaxRate,
        TaxBreakdownMoney,
        TaxMoney
    }
}
