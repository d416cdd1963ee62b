/*
 * Sets the operating system clock through the Win32 SetSystemTime call, converting the given time
 * to UTC and packing it into a struct shaped like SYSTEMTIME.
 */
using System;
using System.Runtime.InteropServices;
namespace FilterRules {
    internal class SystemTimeSetter {
        /// <summary>
        /// Eight 16-bit fields in this order match the SYSTEMTIME layout the native call reads, so
        /// they must not be reordered.
        /// </summary>
        internal struct SystemTimeValue {
            public short Year;
            public short Month;
            public short DayOfWeek;
            public short Day;
            public short Hour;
            public short Minute;
            public short Second;
            public short Millisecond;
        }

        [DllImport("kernel32.dll", EntryPoint = "SetSystemTime", CharSet = CharSet.Ansi)]
        internal static extern bool SetSystemTime(ref SystemTimeSetter.SystemTimeValue time);

        public static void SetSystemClock(DateTime time) {
            // ToUniversalTime treats Unspecified as local time, so only values already marked Utc
            // are passed as they are.
            if (time.Kind != DateTimeKind.Utc) {
                time = time.ToUniversalTime();
            }
            SystemTimeSetter.SystemTimeValue value;
            // DayOfWeek stays 0 from this default initialization.
            value = default(SystemTimeSetter.SystemTimeValue);
            value.Year = (short)time.Year;
            value.Month = (short)time.Month;
            value.Day = (short)time.Day;
            value.Hour = (short)time.Hour;
            value.Minute = (short)time.Minute;
            value.Second = (short)time.Second;
            value.Millisecond = (short)time.Millisecond;
            if (!SystemTimeSetter.SetSystemTime(ref value)) {
                throw new Exception("SetSystemTime failed");
            }
        }
    }
}
