/*
 * A mouse hit area made from a rectangle: a point hits when Rectangle.Contains accepts it, and
 * PontoCentral is its center.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;

namespace PeldaDor.Mouse
{
    struct RectMouse :IColisao
    {
        public Rectangle Rect;
        public int Index { get; set; }

        public bool Colisao(int x, int y)
        {
            return Rect.Contains(x, y);
        }

        public Vector2 PontoCentral
        {
            get { return new Vector2(Rect.Center.X, Rect.Center.Y); }
        }
    }
}
