/*
 * Declares what a chimney smoke producer exposes: X and Y chimney position arrays, a chimney
 * count, the amount of smoke and the emission time, filtered and enabled flags, and a method that
 * increments smoke.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Audio;

namespace GameCore
{    
    /// <summary>
    /// Interface para as estruturas que produzem fumaça chaminé
    /// </summary>
    internal interface IFumaceador
    {
        int[] PosicaoYChamine { get; }
        int[] PosicaoXChamine { get; }
        int NumeroChamines { get; }
        int FumacaProduzida { get; }
        int TempoEmissao { get; }
        bool Filtrado { get; }
        bool Habilitado { get; }
        void IncrementaFumaca();   
    }   
}
