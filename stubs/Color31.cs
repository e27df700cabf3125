// Stands in for XNA 3.1's Color.TransparentWhite, which MonoGame does not have.
namespace Microsoft.Xna.Framework {
    public static class ExtensoesCor {
        extension(Color) {
            public static Color TransparentWhite => new Color(255, 255, 255, 0);
        }
    }
}
