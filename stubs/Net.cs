// Stands in for XNA 3.1's Microsoft.Xna.Framework.Net, of which the game calls nothing: one
// placeholder type so that `using Microsoft.Xna.Framework.Net;` compiles.
namespace Microsoft.Xna.Framework.Net {
    public static class NetworkSession {
    }
}
