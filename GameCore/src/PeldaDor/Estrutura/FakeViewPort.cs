/*
 * A two-dimensional offset used to translate drawing positions. The offset can be saved on a stack
 * and restored later. SalvarEstado and RecuperarEstado must be called in pairs, last in, first
 * out. Each Trans overload returns the given point shifted by the current X and Y.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace PeldaDor.Estrutura
{
    class FakeViewPort
    {
        /// <summary>
        /// Holds saved offsets; RecuperarEstado restores the most recent one.
        /// </summary>
        Stack<Point> EstadosSalvos = new Stack<Point>();
        int _x;

        /// <summary>
        /// Posição X do ViewPort
        /// </summary>
        internal int X
        {
            get { return _x; }
            set { _x = value; }
        }
        int _y;
        
        /// <summary>
        /// Posição Y do ViewPort
        /// </summary>
        internal int Y
        {
            get { return _y; }
            set { _y = value; }
        }

        internal void SetPos(int x, int y)
        {
            this.X = x;
            this.Y = y;
        }

        internal Vector2 Trans(Vector2 orig)
        {
            // orig is a struct passed by value, so the caller's vector is not changed.
            orig.X += X;
            orig.Y += Y;
            return orig;
        }

        internal Vector2 Trans(int x, int y)
        {
            x += X;
            y += Y;
            return new Vector2(x, y);
        }

        internal Vector2 Trans(float x, float y)
        {
            // The float coordinates are cast to int, which truncates toward zero before the offset
            // is added: with X=10, Y=0, (3.7, -2.5) becomes (13, -2).
            return Trans((int)x, (int)y);
        }

        internal void Zerar()
        {
            // Clears only the current offset; saved states stay on the stack.
            X = Y = 0;
        }

        internal void SalvarEstado()
        {
            EstadosSalvos.Push(new Point(X, Y));
        }

        internal void RecuperarEstado()
        {
            // Stack.Pop throws InvalidOperationException when the stack is empty, so every call
            // needs an earlier SalvarEstado.
            Point p = EstadosSalvos.Pop();
            this.X = p.X;
            this.Y = p.Y;
        }
    }
}
