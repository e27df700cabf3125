// Test harness: the game's own class, stepped one 60 Hz frame at a time in game time (so the
// 30 s of logos and Loading take seconds), with keys held through MonoGame's own key list. Each
// frame does what MonoGame's SDL loop does: pump events, run queued GL work, update, draw.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using GameCore;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;
using Jogo = global::CityRain.CityRain;
using GameStates = global::CityRain.GameStates;

namespace GameTests {
    internal class JogoDeTeste : Jogo {
        static readonly TimeSpan QUADRO = TimeSpan.FromTicks(166667);
        static readonly List<Keys> Teclas = (List<Keys>)typeof(Keyboard)
            .GetField("_keys", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        readonly object plataforma;
        readonly MethodInfo bombeia;
        // Content loaded off the main thread waits for the main loop to run its GL work.
        static readonly MethodInfo filaGL = typeof(Game).Assembly.GetType("Microsoft.Xna.Framework.Threading")
            .GetMethod("Run", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Static);
        TimeSpan total;

        internal static void CarregaTextos() {
            Directory.SetCurrentDirectory(AppContext.BaseDirectory);
            if (Mundo.Textos == null)
                Mundo.Textos = new StringProvider("./Localization/messages.xml", ".");
        }

        internal JogoDeTeste() {
            plataforma = typeof(Game).GetField("Platform", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(this);
            bombeia = plataforma.GetType().GetMethod("SdlRunLoop", BindingFlags.NonPublic | BindingFlags.Instance);
            // Program.Main hands the running game to its static helpers (quit, marketplace).
            typeof(Jogo).Assembly.GetType("CityRain.Program")
                .GetField("GameAtual", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, this);
            RaizPrograma = ".";
            RunOneFrame();
        }

        internal void Quadro() {
            bombeia.Invoke(plataforma, null);
            filaGL.Invoke(null, null);
            total += QUADRO;
            GameTime gt = new GameTime(total, QUADRO);
            Update(gt);
            if (BeginDraw()) {
                Draw(gt);
                EndDraw();
            }
        }

        internal void Quadros(int n) {
            for (int i = 0; i < n; i++)
                Quadro();
        }

        /// <summary>Runs frames until the condition holds; fails after max frames.</summary>
        internal void Ate(Func<bool> condicao, int max = 3000, string oQue = null, int pausaMs = 0) {
            for (int i = 0; i < max; i++) {
                if (condicao())
                    return;
                Quadro();
                if (pausaMs > 0)
                    System.Threading.Thread.Sleep(pausaMs);
            }
            Assert.Fail("not reached in " + max + " frames: " + (oQue ?? "condition") + " (state " + state + ")");
        }

        internal void AteEstado(GameStates estado, int max = 3000) {
            Ate(() => state == estado, max, estado.ToString());
        }

        /// <summary>Holds a key for two frames, then lets it go for two.</summary>
        internal void Aperta(Keys tecla) {
            Teclas.Add(tecla);
            Quadros(2);
            Teclas.Remove(tecla);
            Quadros(2);
        }

        internal void Segura(Keys tecla, int quadros) {
            Teclas.Add(tecla);
            Quadros(quadros);
            Teclas.Remove(tecla);
            Quadros(1);
        }
    }

    /// <summary>
    /// One game for the whole run (MonoGame keeps one window per process): it is started as
    /// Program.Main does, through the logos and Loading, and the stand-in pad's Start (key 5)
    /// passes "press start" to the main menu.
    /// </summary>
    public class JogoFixture : IDisposable {
        internal readonly JogoDeTeste Jogo;
        internal readonly string PastaSave;

        public JogoFixture() {
            PastaSave = Path.Combine(Path.GetTempPath(), "jogo-testes-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("XNACOMPAT_SAVE_ROOT", PastaSave);
            JogoDeTeste.CarregaTextos();
            Memoria.Jogo = null;
            Memoria.ArqSalvo = null;
            Jogo = new JogoDeTeste();
            Jogo.AteEstado(GameStates.Loading, 1200);
            Jogo.Ate(() => Jogo.TerminouLoading && Jogo.TelaPool.CarregouTelas, 6000, "loading done", 5);
            Jogo.Quadros(1300);
            EsperouPressStart = Jogo.state == GameStates.Loading;
            Jogo.Aperta(Keys.D5);
            Jogo.AteEstado(GameStates.Menu, 600);
        }

        internal readonly bool EsperouPressStart;

        /// <summary>
        /// Puts the game back on the main menu, the way the in-game menu's Quit does, for a test
        /// that starts there (a test that failed half-way may have left another screen open).
        /// </summary>
        internal JogoDeTeste NoMenu() {
            if (Jogo.state != GameStates.Menu) {
                Mundo.EmiteNoticia = true;
                Tutorial.terraDestaque.Clear();
                Jogo.TelaPool.MainMenu.Entrar(null);
                Jogo.state = GameStates.Menu;
            }
            Jogo.Quadros(90);
            return Jogo;
        }

        public void Dispose() {
            Jogo.Dispose();
        }
    }

    [CollectionDefinition("Jogo")]
    public class ColecaoJogo : ICollectionFixture<JogoFixture> {
    }
}
