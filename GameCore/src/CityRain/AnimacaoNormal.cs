/*
 * Keeps one animation per world cell, keyed by the cell's index. A cell holding a Hidro gets a
 * fixed animation using the texture for its level. Any other cell, empty ones included, only loses
 * the entry it had.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using PeldaDor.Animacao;
using GameCore;

namespace CityRain
{
    class AnimacaoNormal : AnimationPool
    {
        Texture2D[] _txHidro;
        internal Texture2D[] TxHidro
        {
            get { return _txHidro; }
            set { _txHidro = value; }
        }

        internal override void AdicionarAnimacao(int x, int y)
        {
            Construcao c = Mundo.GetConstr(x, y);

            int index = GetIndexAnimacao(x, y);
            
            // The old entry is removed before the type test, so a cell whose Hidro was replaced
            // ends up with no animation rather than a stale one.
            if (Animacoes.ContainsKey(index))
                Animacoes.Remove(index);

            IAnimacao anim;

            if (c is Hidro)
                anim = new AnimacaoFixa(3, 1, 200, TxHidro[c.Nivel - 1]);
            else
                return;

            Animacoes.Add(index, anim);
        }
    }
}
