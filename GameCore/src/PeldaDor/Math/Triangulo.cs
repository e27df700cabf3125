/*
 * Holds a triangle as three vertices and tests whether integer points lie inside it.
 * SegmentaPoligono fans a polygon from its first point into triangles. Each vertex setter
 * refreshes Centro, which holds a copy of P1.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace PeldaDor.Math
{
    struct Triangulo
    {
        private Vector2 _p1;
        private Vector2 _p2;
        private Vector2 _p3;

        private Vector2 _centro;

        internal Vector2 Centro
        {
            get { return _centro; }
        }

        internal Vector2 P1
        {
            get { return _p1; }
            set
            {
                _p1 = value;
                CalcCentro();
            }
        }
        internal Vector2 P2
        {
            get { return _p2; }
            set
            {
                _p2 = value;
                CalcCentro();
            }
        }
        internal Vector2 P3
        {
            get { return _p3; }
            set
            {
                _p3 = value;
                CalcCentro();
            }
        }

        private void CalcCentro()
        {
            _centro = P1;
        }
        /// <summary>
        /// A polygon of n points yields n - 2 triangles sharing pontos[0]; for example, 5 points
        /// give triangles (0,1,2), (0,2,3) and (0,3,4). With fewer than 3 points the list is empty.
        /// </summary>
        internal static List<Triangulo> SegmentaPoligono(List<Vector2> pontos)
        {
            List<Triangulo> Retorno = new List<Triangulo>();
            for (int i = 1; i < pontos.Count - 1; i++)
            {
                Triangulo t = new Triangulo();

                t.P1 = pontos[0];
                t.P2 = pontos[i];
                t.P3 = pontos[i + 1];
                Retorno.Add(t);
            }

            return Retorno;
        }

        /// <summary>
        /// Splits the offset from P1 into Prop1 along V1 and Prop2 along V2, with Prop1 + Prop2
        /// equal to the offset. The point is inside when both parts point the same way as their
        /// edges and Prop1/|V1| + Prop2/|V2| ≤ 1.
        /// </summary>
        internal bool Contains(int x, int y)
        {
            Vector2 pto = new Vector2(x, y);

            Vector2 V1 = P2 - P1;
            Vector2 V2 = P3 - P1;

            Vector2 Percurso = pto - P1;
            Vector2 Prop1;
            Vector2 Prop2;

            // Separate branches handle a horizontal V1 or a horizontal V2, whose x-per-y slope
            // would divide by zero. For P1 (0,0), P2 (4,0) and P3 (0,4), the point (1,1) gives
            // Prop2 = (0,1) and Prop1 = (1,0).
            if (V1.Y == 0)
            {
                Prop2.Y = Percurso.Y;
                Prop2.X = (V2.X / V2.Y) * Prop2.Y;
                Prop1 = Percurso - Prop2;
            }
            else if (V2.Y == 0)
            {
                Prop1.Y = Percurso.Y;
                Prop1.X = (V1.X / V1.Y) * Prop1.Y;
                Prop2 = Percurso - Prop1;
            }
            else
            {
                // For each edge, the x change per unit of y. Solving offset.X = Prop1.Y * LadoE +
                // Prop2.Y * LadoD together with offset.Y = Prop1.Y + Prop2.Y gives Prop2.Y.
                float LadoE = V1.X / V1.Y;
                float LadoD = V2.X / V2.Y;

                Prop2.Y = (Percurso.X - (Percurso.Y) * LadoE) / (LadoD - LadoE);
                Prop2.X = (Prop2.Y) * LadoD;
                Prop1 = Percurso - Prop2;
            }


            // In the triangle from the example above, the point (1,1) gives 1*4 + 1*4 = 8 ≤ 16, so
            // it is inside. The point (3,3) gives 3*4 + 3*4 = 24 > 16, so it is outside.
            return (((Prop1.X >= 0) == (V1.X >= 0)) && ((Prop1.Y >= 0) == (V1.Y >= 0)) &&
                ((Prop2.X >= 0) == (V2.X >= 0)) && ((Prop2.Y >= 0) == (V2.Y >= 0)) &&
                (Prop1.Length() * V2.Length() + Prop2.Length() * V1.Length() <= V1.Length() * V2.Length()) &&
                (Prop1.LengthSquared() <= V1.LengthSquared()) && (Prop2.LengthSquared() <= V2.LengthSquared()));
        }
    }
}
