// Stand-in for the maker's shared library: conversions of DateTime to and from unix milliseconds (UTC).
using System;

namespace Solribex
{
    public static class DateTimeTransform
    {
        public static long ToUnixTimeMillisecondsUtc(this DateTime value)
        {
            var utc = value.Kind == DateTimeKind.Local ? value.ToUniversalTime() : DateTime.SpecifyKind(value, DateTimeKind.Utc);
            return new DateTimeOffset(utc).ToUnixTimeMilliseconds();
        }

        internal static DateTime FromUnixTimeMillisecondsUtc(long value) => DateTimeOffset.FromUnixTimeMilliseconds(value).UtcDateTime;
    }
}
