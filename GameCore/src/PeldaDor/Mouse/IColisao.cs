/*
 * Contract for indexed objects tested for a hit at integer coordinates.
 */
using Microsoft.Xna.Framework;
using System;

namespace PeldaDor.Mouse
{
    internal interface IColisao
    {
        int Index { get; set; }
        bool Colisao(int x, int y);
        Vector2 PontoCentral { get; }
    }
}
