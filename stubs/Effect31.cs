// Stands in for XNA 3.1's Effect.Begin/End and EffectPass.Begin/End. In MonoGame a pass is
// applied with EffectPass.Apply and there is nothing to end.
namespace Microsoft.Xna.Framework.Graphics {
    public static class ExtensoesEfeito {
        public static void Begin(this Effect efeito) {
            // MonoGame's BasicEffect multiplies the diffuse colour by Alpha (premultiplied output);
            // 3.1 did not. Scaling the diffuse colour by 1/Alpha gives 3.1's output again under
            // straight-alpha blending.
            if (efeito is BasicEffect basico && basico.Alpha > 0f) {
                basico.DiffuseColor = new Vector3(1f / basico.Alpha);
            }
        }

        public static void End(this Effect efeito) {
        }

        public static void Begin(this EffectPass passo) {
            passo.Apply();
        }

        public static void End(this EffectPass passo) {
        }
    }
}
