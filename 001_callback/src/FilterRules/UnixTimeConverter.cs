/*
 * Converts between DateTime ticks in local time and Unix milliseconds in UTC.
 */
using System;
namespace FilterRules {
    internal class UnixTimeConverter {
        private static long _epochOffset;
        static UnixTimeConverter() {
            DateTime epoch = new DateTime(1970, 1, 1);
            DateTime start = new DateTime(1, 1, 1);
            // Milliseconds from year 1 to the Unix epoch, 62135596800000.
            UnixTimeConverter._epochOffset = (epoch - start).Ticks / 10000L;
        }
        public static long ToUnixTime(long ticks) {
            // The new DateTime has Unspecified kind, which ToUniversalTime treats as local;
            // FromUnixTime mirrors this with ToLocalTime, which treats it as UTC.
            DateTime time = new DateTime(ticks);
            time = time.ToUniversalTime();
            return time.Ticks / 10000L - UnixTimeConverter._epochOffset;
        }
        public static long FromUnixTime(long milliseconds) {
            DateTime time = new DateTime((milliseconds + UnixTimeConverter._epochOffset) * 10000L);
            time = time.ToLocalTime();
            return time.Ticks;
        }
    }
}
