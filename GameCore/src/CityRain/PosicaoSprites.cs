/*
 * Serializable table of sprite vectors keyed by ePosSprites. GetRectangle treats one entry as the
 * top-left corner and another as width and height, truncating each float to int.
 */
using System;
using Microsoft.Xna.Framework;

namespace CityRain
{
    [Serializable]
    public class PosicaoSprites
    {
        public SerializableDictionary<ePosSprites, Vector2> _posicoes;
        internal Vector2 GetVector(ePosSprites sprite)
        {
            return _posicoes[sprite];
        }
        internal Rectangle GetRectangle(ePosSprites posicao, ePosSprites tamanho)
        {
            Vector2 posV = GetVector(posicao);
            Vector2 tamV = GetVector(tamanho);
            return new Rectangle((int)posV.X, (int)posV.Y, (int)tamV.X, (int)tamV.Y);
        }
    }
}
