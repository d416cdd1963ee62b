/*
 * Converts between DateTime ticks and milliseconds since 1970-01-01, using an offset computed once
 * in the static constructor.
 */
using System;
namespace App.SystemUtilities {
using Text= System.Text;
using Microsoft.Win32;

internal class TimeConverter
{
private static long epochMillis;

static TimeConverter()
{
DateTime str = new DateTime(1970, 1, 1);
DateTime lda = new DateTime(1, 1, 1);
epochMillis = (str.Ticks - lda.Ticks) / 10000;
}

public static long ToUnixTime(long ticks)
{
DateTime dateTime = new DateTime(ticks);
// Input ticks are taken as local time; the division below drops sub-millisecond ticks.
dateTime = dateTime.ToUniversalTime();
long output = dateTime.Ticks / 10000;
return output - epochMillis;
}

public static long FromUnixTime(long unixMillis)
{
// An input of 0 maps to 1970-01-01 UTC, then is expressed in local time.
DateTime dateTime = new DateTime((unixMillis + epochMillis) * 10000);
dateTime = dateTime.ToLocalTime();
long output = dateTime.Ticks;
return output;
}
}
}
