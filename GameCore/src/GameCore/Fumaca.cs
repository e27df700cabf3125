/*
 * Holds four compile-time integer constants under one static class. Being const, their values are
 * copied into each place that uses them.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Audio;

namespace GameCore
{
    static class Fumaca
    {
        internal const int MAX_NUVENS = 14;
        internal const int MAX_ATUALIZ = 5;
        internal const short NUM_UPDATES = 2;
        internal const short PASSO_ALPHA = 17;
    }
}
