/*
 * Clamps a comparable value into [min, max]; Clamp(15, 0, 10) gives 10, and when min exceeds max a
 * value below min still gives min.
 */
using System;

namespace WindowGrid
{
    public static class MathHelper
    {
        public static T Clamp<T>(T value, T min, T max) where T : IComparable<T>
        {
            if (value.CompareTo(min) < 0)
                return min;
            if (value.CompareTo(max) > 0)
                return max;
            return value;
        }
    }
}
