/*
 * A screen with no behaviour of its own beyond the base screen, plus a slot-count constant set to
 * 0.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.GamerServices;


namespace CityRain
{
    class Profiles : TelaCityRain
    {
        internal const int NUMERO_SLOTS = 0;

        internal Profiles(CityRain game) : base(game)
        {
        }
    }
}
