/*
 * Compares doubles with a fixed slack of 0.0001: EQ accepts a difference of at most that much
 * either way, and LE and GE also accept a value up to that far past the bound.
 */
using System;

namespace cs_net_lib
{
    /// <summary>Comparisons of lengths and angles within a small tolerance.</summary>
    public static class Compare
    {
        public const double Tolerance = 0.0001;

        public static bool EQ(double a, double b) {
            return Math.Abs(a - b) <= Tolerance;
        }

        /// <summary>
        /// For example, LE(1.00005, 1.0) is true, while LE(1.0002, 1.0) is false.
        /// </summary>
        public static bool LE(double a, double b) {
            return a <= b + Tolerance;
        }

        public static bool GE(double a, double b) {
            return a >= b - Tolerance;
        }
    }
}
