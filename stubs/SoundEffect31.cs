// Stands in for XNA 3.1's SoundEffect.Play() that returned the playing instance (MonoGame's
// returns a bool). An extension cannot take Play's name, so the game calls PlayInstance.
namespace Microsoft.Xna.Framework.Audio {
    public static class ExtensoesSom {
        public static SoundEffectInstance PlayInstance(this SoundEffect som) {
            SoundEffectInstance instancia = som.CreateInstance();
            instancia.Play();
            return instancia;
        }
    }
}
