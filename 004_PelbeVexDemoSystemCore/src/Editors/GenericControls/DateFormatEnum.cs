/*
 * Lists date and time display styles: Custom, plus pairings of long, short or no date with long,
 * short or no time.
 */
namespace PelbeVex.DemoSystem.Core.Editors.GenericControls
{
    public enum DateFormatEnum
    {
        Custom,
        LongDateNoTime,
        LongDateShortTime,
        LongDateLongTime,
        ShortDateNoTime,
        ShortDateShortTime,
        ShortDateLongTime,
        NoDateLongTime,
        NoDateShortTime,
    }
}
