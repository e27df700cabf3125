using System;
using System.Linq;
using Microsoft.Xna.Framework;

namespace PeldaDor.Mouse
{
    /// <summary>
    /// Mouse hit area in the shape of a triangle; Index is the option value returned when the mouse
    /// hits it.
    /// </summary>
    struct TriaMouse : IColisao
    {
        public int Index
        {
            get;
            set;
        }

        /// <summary>
        /// Guarda o triângulo da área de colisão
        /// </summary>
        public PeldaDor.Math.Triangulo Tria;

        /// <summary>
        /// Verifica a colisão do mouse com os triângulos
        /// </summary>
        /// <param name="x">X do mouse</param>
        /// <param name="y">Y do mouse</param>
        /// <returns>True caso o mouse tenha colidido com as áreas</returns>
        public bool Colisao(int x, int y)
        {
            return Tria.Contains(x, y);
        }

        /// <summary>
        /// Retorna o ponto central da colisão
        /// </summary>
        public Vector2 PontoCentral
        {
            get { return Tria.Centro; }
        }
    }
}
