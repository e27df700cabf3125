// Stands in for XNA 3.1's SpriteBatch.Begin overloads that take a SpriteBlendMode, and for the
// SpriteBlendMode and SaveStateMode enums, which MonoGame (XNA 4.0 API) no longer has.
// AlphaBlend keeps 3.1's straight (non-premultiplied) alpha.
namespace Microsoft.Xna.Framework.Graphics {
    public enum SpriteBlendMode {
        None,
        AlphaBlend
    }

    public enum SaveStateMode {
        None
    }

    public static class ExtensoesSpriteBatch {
        public static void Begin(this SpriteBatch sb, SpriteBlendMode blendMode) {
            sb.Begin(SpriteSortMode.Deferred, Mistura(blendMode));
        }

        // SaveStateMode is always None in the game, so nothing is saved or restored.
        public static void Begin(this SpriteBatch sb, SpriteBlendMode blendMode, SpriteSortMode sortMode, SaveStateMode stateMode) {
            sb.Begin(sortMode, Mistura(blendMode));
        }

        static BlendState Mistura(SpriteBlendMode modo) {
            switch (modo) {
                case SpriteBlendMode.None: return BlendState.Opaque;
                default: return BlendState.NonPremultiplied;
            }
        }
    }
}
