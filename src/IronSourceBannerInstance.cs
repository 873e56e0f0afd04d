/*
 * Banner size and screen position codes, each numbered from 1; TABLET_BANNER is marked obsolete,
 * so any use of it draws a compiler warning.
 */
using System;

public enum IronSourceBannerSize
{
    BANNER          = 0x00000001,
    LARGE_BANNER    = 0x00000002,
    RECTANGLE_BANNER= 0x00000003,
    [Obsolete]
    TABLET_BANNER   = 0x00000004,
    SMART_BANNER    = 0x00000005,
};

public enum IronSourceBannerPosition
{
    TOP             = 0x00000001,
    BOTTOM          = 0x00000002,
};
