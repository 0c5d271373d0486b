/*
 * Enumerates input data kinds with explicit values 0 to 9, so numeric casts do not depend on
 * declaration order.
 */
namespace Soldetia.Common.FormFunction
{
    using System;

    public enum DataType
    {
        Date = 6,
        Decimal = 4,
        Default = 9,
        Integer = 2,
        KeyBoard = 0,
        Money = 7,
        NumberAndLetter = 1,
        PositiveDecimal = 5,
        PositiveInteger = 3,
        PositiveMoney = 8
    }
}
