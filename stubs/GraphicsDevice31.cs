// Stands in for XNA 3.1 graphics members MonoGame lacks: GraphicsDevice.VertexDeclaration and
// RenderState.CullMode, SetRenderTarget/GetRenderTarget with a target index,
// RenderTarget2D.GetTexture, DisplayMode.RefreshRate and OutOfVideoMemoryException, plus
// ClearViewport, a Clear that keeps to the viewport as 3.1's Clear did.
using System;

namespace Microsoft.Xna.Framework.Graphics {
    // Only CullMode is used; it is carried by the device's RasterizerState.
    public sealed class RenderState {
        readonly GraphicsDevice device;

        internal RenderState(GraphicsDevice device) {
            this.device = device;
        }

        public CullMode CullMode {
            get { return device.RasterizerState.CullMode; }
            set {
                switch (value) {
                    case CullMode.None: device.RasterizerState = RasterizerState.CullNone; break;
                    case CullMode.CullClockwiseFace: device.RasterizerState = RasterizerState.CullClockwise; break;
                    default: device.RasterizerState = RasterizerState.CullCounterClockwise; break;
                }
            }
        }
    }

    // MonoGame never throws it.
    public sealed class OutOfVideoMemoryException : Exception {
    }

    public static class ExtensoesGraphicsDevice {
        extension(GraphicsDevice device) {
            // In MonoGame the draw call takes the declaration from the vertex type.
            public VertexDeclaration VertexDeclaration {
                get { return null; }
                set { }
            }

            public RenderState RenderState => new RenderState(device);
        }

        extension(DisplayMode modo) {
            // MonoGame does not expose the refresh rate.
            public int RefreshRate => 60;
        }

        public static void SetRenderTarget(this GraphicsDevice device, int index, RenderTarget2D alvo) {
            if (index != 0) {
                throw new ArgumentOutOfRangeException(nameof(index));
            }
            // 3.1 on PC kept the back buffer when a target was unset; MonoGame clears it to purple
            // unless the back buffer preserves its contents.
            device.PresentationParameters.RenderTargetUsage = RenderTargetUsage.PreserveContents;
            device.SetRenderTarget(alvo);
        }

        public static RenderTarget2D GetRenderTarget(this GraphicsDevice device, int index) {
            RenderTargetBinding[] alvos = device.GetRenderTargets();
            return index < alvos.Length ? alvos[index].RenderTarget as RenderTarget2D : null;
        }

        public static Texture2D GetTexture(this RenderTarget2D alvo) {
            return alvo;
        }

        // On DesktopGL Clear sets the scissor rectangle to the viewport, but the scissor test is
        // only on when the RasterizerState enables it.
        public static void ClearViewport(this GraphicsDevice device, Color cor) {
            RasterizerState anterior = device.RasterizerState;
            device.RasterizerState = new RasterizerState { CullMode = anterior.CullMode, ScissorTestEnable = true };
            device.Clear(cor);
            device.RasterizerState = anterior;
        }
    }
}
