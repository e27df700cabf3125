// Stands in for a game controller on a PC that has none: an SDL virtual game controller, which
// MonoGame's GamePad sees as a connected pad (PlayerIndex.One when no real pad is plugged in).
// While the number keys 1-8 are held its buttons A, B, X, Y, Start, Back, LeftShoulder and
// RightShoulder are pressed. GamerServicesComponent starts it and updates it every frame; SDL
// applies the button state in its next event pump, so GamePad sees it on the next frame.
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.Xna.Framework.Input;

namespace Microsoft.Xna.Framework.GamerServices {
    internal static unsafe class ControleVirtual {
        // The name MonoGame loads SDL2 by on Linux; the resolver hands out MonoGame's own handle.
        const string Sdl = "libSDL2-2.0.so.0";

        const ushort SDL_VIRTUAL_JOYSTICK_DESC_VERSION = 1;
        const ushort SDL_JOYSTICK_TYPE_GAMECONTROLLER = 1;
        const ushort SDL_CONTROLLER_AXIS_MAX = 6;
        const ushort SDL_CONTROLLER_BUTTON_MAX = 21;

        // SDL_VirtualJoystickDesc, SDL 2.24 to 2.32.
        [StructLayout(LayoutKind.Sequential)]
        struct SDL_VirtualJoystickDesc {
            public ushort version;
            public ushort type;
            public ushort naxes;
            public ushort nbuttons;
            public ushort nhats;
            public ushort vendor_id;
            public ushort product_id;
            public ushort padding;
            public uint button_mask;
            public uint axis_mask;
            public IntPtr name;
            public IntPtr userdata;
            public IntPtr Update;
            public IntPtr SetPlayerIndex;
            public IntPtr Rumble;
            public IntPtr RumbleTriggers;
            public IntPtr SetLED;
            public IntPtr SendEffect;
        }

        [DllImport(Sdl, CallingConvention = CallingConvention.Cdecl)]
        static extern int SDL_JoystickAttachVirtualEx(SDL_VirtualJoystickDesc* desc);

        [DllImport(Sdl, CallingConvention = CallingConvention.Cdecl)]
        static extern IntPtr SDL_JoystickOpen(int device_index);

        [DllImport(Sdl, CallingConvention = CallingConvention.Cdecl)]
        static extern int SDL_JoystickSetVirtualButton(IntPtr joystick, int button, byte value);

        [DllImport(Sdl, CallingConvention = CallingConvention.Cdecl)]
        static extern IntPtr SDL_GetError();

        // Key held -> SDL_GameControllerButton index (A=0, B=1, X=2, Y=3, BACK=4, START=6,
        // LEFTSHOULDER=9, RIGHTSHOULDER=10).
        static readonly (Keys tecla, int botao)[] Teclas = {
            (Keys.D1, 0), (Keys.D2, 1), (Keys.D3, 2), (Keys.D4, 3),
            (Keys.D5, 6), (Keys.D6, 4), (Keys.D7, 9), (Keys.D8, 10)
        };

        static IntPtr joystick;

        static ControleVirtual() {
            NativeLibrary.SetDllImportResolver(typeof(ControleVirtual).Assembly, (nome, assembly, caminho) => {
                if (nome != Sdl) {
                    return IntPtr.Zero;
                }
                // MonoGame's internal class Sdl keeps the handle of the library it loaded.
                FieldInfo campo = typeof(Game).Assembly.GetType("Sdl")?.GetField("NativeLibrary", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static);
                return campo?.GetValue(null) is IntPtr handle ? handle : IntPtr.Zero;
            });
        }

        internal static void Conectar() {
            if (joystick != IntPtr.Zero) {
                return;
            }
            try {
                SDL_VirtualJoystickDesc desc = new SDL_VirtualJoystickDesc {
                    version = SDL_VIRTUAL_JOYSTICK_DESC_VERSION,
                    type = SDL_JOYSTICK_TYPE_GAMECONTROLLER,
                    naxes = SDL_CONTROLLER_AXIS_MAX,
                    nbuttons = SDL_CONTROLLER_BUTTON_MAX
                };
                // Zero masks: SDL maps button i to controller button i and the six axes in order.
                int indice = SDL_JoystickAttachVirtualEx(&desc);
                if (indice < 0) {
                    Console.Error.WriteLine("ControleVirtual: " + Marshal.PtrToStringUTF8(SDL_GetError()));
                    return;
                }
                joystick = SDL_JoystickOpen(indice);
            } catch (Exception e) when (e is DllNotFoundException || e is EntryPointNotFoundException) {
                Console.Error.WriteLine("ControleVirtual: " + e.Message);
            }
        }

        internal static void Atualizar() {
            if (joystick == IntPtr.Zero) {
                return;
            }
            KeyboardState teclado = Keyboard.GetState();
            foreach ((Keys tecla, int botao) in Teclas) {
                SDL_JoystickSetVirtualButton(joystick, botao, teclado.IsKeyDown(tecla) ? (byte)1 : (byte)0);
            }
        }
    }
}
