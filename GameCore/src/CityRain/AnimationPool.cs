using System;
using System.Collections.Generic;
using PeldaDor.Animacao;
using Microsoft.Xna.Framework;

namespace CityRain
{
    /// <summary>
    /// Animations are keyed by tile position, so each tile holds at most one animation.
    /// </summary>
    abstract class AnimationPool
    {
        protected Dictionary<int, IAnimacao> Animacoes = new Dictionary<int, IAnimacao>();
        
        /// <summary>
        /// Adiciona uma animacao para Dictionary
        /// </summary>
        internal abstract void AdicionarAnimacao(int x, int y);

        /// <summary>
        /// Update para todas as animacoes
        /// </summary>
        /// <param name="timeSpan"></param>
        internal void AtualizaAnimacoes(TimeSpan timeSpan)
        {
            foreach (var anim in Animacoes)
                anim.Value.UpdateAnimacao(timeSpan);
        }

        /// <summary>
        /// Key for tile (x, y) is x*100 + y; it only stays unique while y is between 0 and 99, for
        /// example (3, 7) gives 307.
        /// </summary>
        protected static int GetIndexAnimacao(int x, int y)
        {
            return (x * 100) + y;
        }

        /// <summary>
        /// Returns null when the tile has no animation.
        /// </summary>
        internal IAnimacao GetAnimacao(int x, int y)
        {
            IAnimacao item;

            if (!Animacoes.TryGetValue(GetIndexAnimacao(x, y), out item))
                return null;
            
            return item;
        }

        /// <summary>
        /// Metodo para limpar o dictionary
        /// </summary>
        internal void Clear()
        {
            Animacoes.Clear();
        }
    }
}
