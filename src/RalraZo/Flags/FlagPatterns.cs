/*
 * Names the flag layouts as an enum whose members take implicit integer values in declaration
 * order, from Random at 0 to AllRandomColors at 38.
 */
using System;

namespace RalraZo.Flags
{
    /// <summary>
    /// Represents different patterns of the flags.
    /// </summary>
    public enum FlagPatterns
    {
        /// <summary>
        /// Random pattern.
        /// </summary>
        Random,
        /// <summary>
        /// Each member below Random counts up by one, so SingleColor is 1; inserting a member here
        /// shifts every later value.
        /// </summary>
        SingleColor,
        TwoColumns,
        ThreeColumns,
        ThreeColumnsAlternating,
        TwoRows,
        TwoRowsTwoColumns,
        ThreeRows,
        ThreeRowsAlternating,
        ThreeRowsSmallerEnds,
        ThreeRowsLargestFirst,
        ThreeRowsSmallerEndsAlternating,
        ThreeRowsOneColumn,
        FourRows,
        FourRowsAlternating,
        FiveRows,
        FiveRowsAlternating,
        SixRowsAlternating,
        SevenRowsAlternating,
        EightRowsAlternating,
        NineRowsAlternating,
        TenRowsAlternating,
        ElevenRowsAlternating,
        TwelveRowsAlternating,
        ThirteenRowsAlternating,
        FourteenRowsAlternating,
        MiddleCircle,
        MiddleCross,
        CenteredCross,
        ScandinavianCross,
        BritishCross,
        StripedWithSquare,
        AusHunType,
        BrazilType,
        KoreaType,
        NorSweType,
        NepalType,
        QingType,
        /// <summary>
        /// Last member, value 38; adding new patterns after it leaves the existing values
        /// unchanged.
        /// </summary>
        AllRandomColors
    }
}
