/*
 * An industry variant with a maximum level of five that takes the fifth chimney-height entry and
 * offers half the base employment.
 */
using GameCore;
using CityRain;

namespace GameCore
{
    internal class Bane : Industria, IFumaceador
    {
        internal Bane()
            : base()
        {
            MaxNivel = 5;
        }

        public override int[] PosicaoYChamine
        {
            get
            {
                return posChamineY[4];
            }
        }

        internal override int Emprego
        {
            get
            {
                // Integer division rounds down, so a base of 7 gives 3.
                return base.Emprego / 2;
            }
        }
    }
}
