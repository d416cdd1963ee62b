/*
 * Sets the Windows system clock from a DateTime by filling a SYSTEMTIME-shaped struct and calling
 * kernel32's SetSystemTime.
 */
using System;
namespace App.SystemUtilities {
using Text= System.Text;
using Microsoft.Win32;
using System.Runtime.InteropServices;

internal class SystemClock
{
[DllImport("kernel32.dll", SetLastError = false)]
internal extern static bool SetSystemTime(ref SystemTime p0);

/// <summary>
/// Field order must match the native layout, since the struct is marshaled by reference.
/// </summary>
internal struct SystemTime
{
public short Year;
public short Month;
public short DayOfWeek;
public short Day;
public short Hour;
public short Minute;
public short Second;
public short Millisecond;
}

public static void SetClock(DateTime time)
{
// SetSystemTime takes UTC; Local and Unspecified kinds are converted, with Unspecified treated as
// local.
if (time.Kind != DateTimeKind.Utc)
{
time = time.ToUniversalTime();
}
SystemTime s = new SystemTime();
s.Year = (short)time.Year;
s.Month = (short)time.Month;
s.Day = (short)time.Day;
s.Hour = (short)time.Hour;
s.Minute = (short)time.Minute;
s.Second = (short)time.Second;
s.Millisecond = (short)time.Millisecond;
if (!SetSystemTime(ref s))
{
throw new Exception("SetSystemTime failed");
}
}
}
}
