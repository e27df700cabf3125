/*
 * Builds sine and cosine tables once, in the static constructor, for 48 evenly spaced angles
 * around the full circle, 7.5 degrees apart.
 */
using System;
using GameCore;

namespace CityRain
{
    static class FastMathHelper
    {
        const double TWO_PI = 2 * Math.PI;
        const int NUMERO_ENTRADAS = 48;
        const double DIFERENCIAL_ANGULO = TWO_PI / NUMERO_ENTRADAS;

        static double[] tabelaSenos;
        static double[] tabelaCossenos;

        static FastMathHelper()
        {
            tabelaSenos = new double[NUMERO_ENTRADAS];
            tabelaCossenos = new double[NUMERO_ENTRADAS];

            double sen = Math.Sin(DIFERENCIAL_ANGULO);
            double cos = Math.Cos(DIFERENCIAL_ANGULO);
            
            tabelaSenos[0] = 0;
            tabelaCossenos[0] = 1;
            for (int i = 1; i < NUMERO_ENTRADAS; i++)
            {
                // Each entry turns the previous one by one step using the angle-sum identities.
                // Entry 1 holds the sine and cosine of 7.5 degrees, and entry 12 comes out near
                // sin 90° = 1 and cos 90° = 0, with rounding error building up along the way.
                tabelaSenos[i] = (tabelaSenos[i - 1] * cos) + (tabelaCossenos[i - 1] * sen);
                tabelaCossenos[i] = (tabelaCossenos[i - 1] * cos) - (tabelaSenos[i - 1] * sen);
            }
        }
    }
}
