/*
 * Declares a value type that carries only four private constants, so its instances hold no data of
 * their own.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Audio;

namespace CityRain
{
    struct Particula
    {
        private const float VELOCIDADE_PADRAO = 0.004f;
        private const int RAIO_PADRAO = 450;
        private const int ALTURA_MAXIMA = 550;
        private const float AFUNILAMENTO = 1.0f;
    }
}
