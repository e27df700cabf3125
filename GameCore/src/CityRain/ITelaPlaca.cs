/*
 * Declares a contract exposing a settable main texture and integer X and Y values, plus Ratio,
 * which returns a float, and CalcDesloc, which returns nothing.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Audio;

namespace CityRain
{
    internal interface ITelaPlaca
    {
        Texture2D TxPlacaPrincipal
        {
            get; set;
        }

        int Placa_Desc_X
        {
            get; set;
        }

        int Placa_Desc_Y
        {
            get; set;
        }

        float Ratio();
        void CalcDesloc();
    }
}
