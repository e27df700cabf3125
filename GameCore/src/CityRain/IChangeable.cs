/*
 * Declares an interface with two parameterless actions, Avancar and Voltar, and a read-only float
 * Valor.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Audio;

namespace CityRain
{
    public interface IChangeable
    {
        void Avancar();

        void Voltar();

        float Valor
        {
            get;
        }
    }
}
