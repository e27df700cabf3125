/*
 * Keeps a list of hit shapes for each integer state: rectangles, polygons split into triangles,
 * and any IColisao. UpdateMouse returns the Index of the first shape, in insertion order, that
 * contains the point, or -1 if none does. LosangoMaisPerto instead returns the Index of the
 * LosaMouse whose centre is nearest. CriaState must run once per state before any other call for
 * that state. Otherwise TryGetValue leaves the list null and the call throws, and calling
 * CriaState twice for one state makes Dictionary.Add throw.
 */
using System.Collections.Generic;
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using PeldaDor.Math;

namespace PeldaDor.Mouse
{
    class MouseControl
    {
        private Dictionary<int, List<IColisao>> DicObjColisao;

        internal MouseControl() { DicObjColisao = new Dictionary<int, List<IColisao>>(); }

        internal void CriaState(int state) { DicObjColisao.Add(state, new List<IColisao>()); }
        internal void LimpaState(int state) { List<IColisao> lR; DicObjColisao.TryGetValue(state, out lR); lR.Clear(); }

        internal void AddRect(int state, Rectangle rect, int index)
        {
            List<IColisao> lri;
            DicObjColisao.TryGetValue(state, out lri);
            RectMouse rm = new RectMouse();
            rm.Rect = rect;
            rm.Index = index;
            lri.Add(rm);
        }

        internal void AddPoli(int state, List<Vector2> pontos, int index)
        {
            List<IColisao> lri;
            DicObjColisao.TryGetValue(state, out lri);
            // Every triangle carries the polygon's index, so a hit on any part of the polygon
            // reports the same index.
            List<Triangulo> t = Triangulo.SegmentaPoligono(pontos);
            TriaMouse tm;
            foreach (Triangulo tg in t)
            {
                tm = new TriaMouse();
                tm.Tria = tg;
                tm.Index = index;
                lri.Add(tm);
            }
        }

        internal void AddColisao(int state, IColisao obj)
        {
            List<IColisao> lR;
            DicObjColisao.TryGetValue(state, out lR);
            lR.Add(obj);
        }

        internal int UpdateMouse(int state, int x, int y)
        {
            List<IColisao> lR;
            DicObjColisao.TryGetValue(state, out lR);
            foreach (IColisao obj in lR)
            {
                if (obj.Colisao(x, y))
                    return obj.Index;
            }
            return -1;
        }

        internal int LosangoMaisPerto(int state, int x, int y)
        {
            List<IColisao> lR;
            DicObjColisao.TryGetValue(state, out lR);
            float menorDistancia = float.MaxValue, atual;
            int index = -1;

            Vector2 Mouse = new Vector2(x, y);
            foreach (IColisao o in lR)
            {
                atual = Vector2.Distance(Mouse, o.PontoCentral);

                // Distances are computed for all shapes, but only LosaMouse entries can win. On a
                // tie, the earlier entry is kept.
                if (atual < menorDistancia && o is LosaMouse)
                {
                    index = o.Index;
                    menorDistancia = atual;
                }
            }

            return index;
        }

        internal void DesenhaCursor(SpriteBatch sb, int x, int y, Texture2D txCursor)
        {
            // The method opens and closes its own batch, so it must not be called while the same
            // SpriteBatch is already between Begin and End.
            sb.Begin(SpriteBlendMode.AlphaBlend);
            sb.Draw(txCursor, new Vector2(x, y), Color.White);
            sb.End();
        }
    }

    /// <summary>
    /// Adding this struct through AddColisao stores a boxed copy, so changing the original
    /// afterwards does not affect the stored shape.
    /// </summary>
    struct LosaMouse : IColisao
    {
        internal Losangulo Losa;

        public int Index { get; set; }
        public bool Colisao(int x, int y) { return Losa.Contains(x, y); }
        public Vector2 PontoCentral { get { return Losa.Centro; } }
    }
}
