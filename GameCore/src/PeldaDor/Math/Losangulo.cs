namespace PeldaDor.Math
{
    #region Using Directives

    using System;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Content;
    using Microsoft.Xna.Framework.Graphics;

    #endregion


    /// <summary>
    /// Losango formado por dois triângulos que compartilham
    /// os pontos da direita e da esquerda
    /// </summary>
    internal struct Losangulo
    {
        /// <summary>
        /// triangulo formado pelo ponto de cima e pelos pontos laterais
        /// </summary>
        internal Triangulo Tria1;

        /// <summary>
        /// triangulo formado pelo ponto de baixo e pelos pontos laterais
        /// </summary>
        internal Triangulo Tria2;

        /// <summary>
        /// guarda o centro da peça
        /// </summary>
        private Vector2 _centro;
        public Vector2 Centro
        {
            get { return _centro; }
        }

        #region Métodos

        /// <summary>
        /// calcula centro dos dois triangulos apartir do primeiro deles
        /// </summary>
        private void CalcCentro()
        {
            // For a losango built by GeraLosangulo, P1.X of the top triangle is the horizontal
            // midpoint and P2.Y is the vertical midpoint. For example, the rect (0,0,64,32) gives
            // a centre of (32,16).
            _centro.X = Tria1.P1.X;
            _centro.Y = Tria1.P2.Y;
        }

        /// <summary>
        /// gera um losangulo apartir de um retangulo
        /// </summary>
        /// <param name="rect">retangulo a ser usado como base</param>
        /// <returns>losangulo criado</returns>
        internal static Losangulo GeraLosangulo(Rectangle rect)
        {
            Losangulo l = new Losangulo();

            // Points of the top triangle: top middle, right middle, left middle. Integer division
            // drops odd halves, so a width of 65 puts the top point at Left+32.
            l.Tria1.P1 = new Vector2(rect.Left + rect.Width / 2, rect.Top);
            l.Tria1.P2 = new Vector2(rect.Left + rect.Width, rect.Top + rect.Height / 2);
            l.Tria1.P3 = new Vector2(rect.Left, rect.Top + rect.Height / 2);

            // The bottom triangle reuses the side points and takes the bottom middle, so the two
            // triangles share one edge.
            l.Tria2.P1 = new Vector2(l.Tria1.P1.X, rect.Top + rect.Height);
            l.Tria2.P2 = l.Tria1.P2;
            l.Tria2.P3 = l.Tria1.P3;

            l.CalcCentro();

            return l;
        }

        /// <summary>
        /// informa se uma determinado ponto pertence ao losangulo
        /// </summary>
        /// <param name="x">coordenada x do ponto</param>
        /// <param name="y">coordenada y do ponto</param>
        ///<returns>True se ponto pertencer ao losangulo, senão, false</returns>
        internal bool Contains(int x, int y)
        {
            return (Tria1.Contains(x, y) || Tria2.Contains(x, y));
        }
        #endregion
    }
}
