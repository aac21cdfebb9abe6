/*
 * Converts an angle in radians to degrees; for example, pi / 2 gives 90.
 */
using System;

namespace cs_net_lib.Extensions
{
    public static class Extensions
    {
        public static double ToDegree(this double radians) {
            return radians * 180.0 / Math.PI;
        }
    }
}
