// Stands in for XNA 3.1's GameTime.ElapsedRealTime, which MonoGame does not have. The game
// time is used instead, an approximation.
using System;

namespace Microsoft.Xna.Framework {
    public static class ExtensoesTempo {
        extension(GameTime tempo) {
            public TimeSpan ElapsedRealTime => tempo.ElapsedGameTime;
        }
    }
}
