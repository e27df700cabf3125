// Test harness: the game's own class, stepped one 60 Hz frame at a time in game time (so the
// 30 s of logos and Loading take seconds), with keys held through MonoGame's own key list. Each
// frame does what MonoGame's SDL loop does: pump events, run queued GL work, update, draw.
// The usings every test file shares are global, here.
global using System;
global using System.Collections.Generic;
global using System.IO;
global using System.Linq;
global using System.Reflection;
global using GameCore;
global using Microsoft.Xna.Framework;
global using Microsoft.Xna.Framework.Input;
global using Xunit;
global using Jogo = global::CityRain.CityRain;
global using GameStates = global::CityRain.GameStates;
global using EstadoTela = global::PeldaDor.Tela.EstadoTela;
global using InfoJogo = global::CityRain.InfoJogo;
global using Rank = global::CityRain.Rank;
using Microsoft.Xna.Framework.GamerServices;

namespace GameTests {
    internal class JogoDeTeste : Jogo {
        static readonly TimeSpan QUADRO = TimeSpan.FromTicks(166667);
        internal static readonly List<Keys> Teclas = (List<Keys>)typeof(Keyboard)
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

        /// <summary>A private field of the object, declared in its class or one it derives from.</summary>
        internal static object Campo(object dono, string nome) {
            for (Type t = dono.GetType(); t != null; t = t.BaseType) {
                FieldInfo campo = t.GetField(nome, BindingFlags.NonPublic | BindingFlags.Instance);
                if (campo != null)
                    return campo.GetValue(dono);
            }
            throw new MissingFieldException(dono.GetType().Name, nome);
        }

        /// <summary>Waits for the screen to finish coming in (state Normal): it takes keys from then on.</summary>
        internal void EsperaTela(PeldaDor.Tela tela, int max = 600) {
            Ate(() => tela.Estado == EstadoTela.Normal, max, tela.GetType().Name);
        }

        /// <summary>From the main menu: Play (Down always selects it).</summary>
        internal JogoDeTeste NoPlayMenu() {
            Aperta(Keys.Down);
            Aperta(Keys.Enter);
            AteEstado(GameStates.MenuPlay, 600);
            EsperaTela(TelaPool.PlayMenu);
            return this;
        }

        /// <summary>From the main menu: Play, Quick Play, to its settings.</summary>
        internal JogoDeTeste NoQuickPlayConf() {
            NoPlayMenu();
            Aperta(Keys.Down);
            Aperta(Keys.Enter);
            AteEstado(GameStates.QuickPlayConf, 600);
            EsperaTela(TelaPool.QuickPlayConf);
            return this;
        }

        /// <summary>
        /// From the main menu: Play, Quick Play, Play with the settings it opens on (the trial's
        /// Very Easy: 9x9, no blocks), the tips, in play.
        /// </summary>
        internal JogoDeTeste EntraNoQuickPlay() {
            NoQuickPlayConf();
            Aperta(Keys.Enter);
            AteEstado(GameStates.Playing, 1000);
            Quadros(30);
            return this;
        }

        /// <summary>From the main menu: Play, Campaign; the level strip opens on the last unlocked level.</summary>
        internal JogoDeTeste EntraNaCampanha() {
            NoPlayMenu();
            Aperta(Keys.Enter);
            AteEstado(GameStates.SelecionarCampanha, 600);
            EsperaTela(TelaPool.CampaignMenu);
            return this;
        }

        // The pause menu's items, top to bottom.
        internal const int RETOMAR = 0, COMO_JOGAR = 1, OPCOES = 2, SAIR = 3;

        internal void AbreMenuDePausa() {
            Aperta(Keys.Escape);
            AteEstado(GameStates.MenuInGame, 300);
            Quadros(30);
        }

        /// <summary>Down to the item, then Enter (the highlight may be left from the last visit).</summary>
        internal void EscolheNoMenuDePausa(int item) {
            for (int i = 0; i < 4 && (int)Campo(this, "IdxMenuInGame") != item; i++)
                Aperta(Keys.Down);
            Aperta(Keys.Enter);
        }

        /// <summary>From play: Escape to the pause menu, Quit to the main menu.</summary>
        internal void SaiParaMenu() {
            AbreMenuDePausa();
            EscolheNoMenuDePausa(SAIR);
            AteEstado(GameStates.Menu, 300);
        }

        /// <summary>
        /// The trial's popup, just asked for, opens; it reads keys once it has settled (250 ms),
        /// and Escape takes it back to the screen it came from.
        /// </summary>
        internal void FechaPopUpDaDemo(GameStates volta) {
            AteEstado(GameStates.DemoPopUp, 60);
            Quadros(30);
            Aperta(Keys.Escape);
            AteEstado(volta, 60);
        }

        /// <summary>Enter drops the falling piece where it is; waits for the round to end.</summary>
        internal void SoltaPeca() {
            int rodada = Mundo.rodada;
            Aperta(Keys.Enter);
            Ate(() => Mundo.rodada != rodada, 600, "round end");
        }

        /// <summary>Moves the falling piece, as the arrows would, where all its cells land on free grass; false if none fits.</summary>
        internal static bool PoeEmLugarLivre() {
            for (int x = 0; x < Mundo.LimiteX; x++)
                for (int y = 0; y < Mundo.LimiteY; y++) {
                    Mundo.Pa_X = x;
                    Mundo.Pa_Y = y;
                    bool livre = true;
                    for (int i = 0; i < Mundo.PecaAtual.Length; i++) {
                        int px = Mundo.PosXReal(i), py = Mundo.PosYReal(i);
                        livre &= Mundo.posValida(px, py) && Mundo.GetConstr(px, py) == null
                            && Mundo.GetTerra(px, py).Tipo == eTipoTerreno.Grama;
                    }
                    if (livre)
                        return true;
                }
            return false;
        }

        /// <summary>Opens the first levels of the campaign in the profile and locks the rest.</summary>
        internal static void LiberaNiveis(int quantos) {
            for (int i = 0; i < Memoria.ProfileAtual.FasesLiberadas.Length; i++)
                Memoria.ProfileAtual.FasesLiberadas[i] = i < quantos;
        }

        /// <summary>Trial mode off until the result is disposed (the tests run as the trial).</summary>
        internal static IDisposable ForaDoTrial() {
            Guide.SimulateTrialMode = false;
            return new AoDescartar(() => Guide.SimulateTrialMode = true);
        }

        /// <summary>
        /// The profile is shared by every test: its campaign progress (levels open, best times,
        /// specials) is put back and saved when the result is disposed.
        /// </summary>
        internal static IDisposable GuardaProgresso() {
            bool[] fases = (bool[])Memoria.ProfileAtual.FasesLiberadas.Clone();
            List<List<long>> tempos = Memoria.ProfileAtual.TempoLevels.Select(t => t.ToList()).ToList();
            List<eConstrEspeciais> especiais = Mundo.EspeciaisDestravadas.ToList();
            return new AoDescartar(() => {
                Array.Copy(fases, Memoria.ProfileAtual.FasesLiberadas, fases.Length);
                for (int i = 0; i < tempos.Count; i++) {
                    Memoria.ProfileAtual.TempoLevels[i].Clear();
                    Memoria.ProfileAtual.TempoLevels[i].AddRange(tempos[i]);
                }
                Mundo.EspeciaisDestravadas.Clear();
                Mundo.EspeciaisDestravadas.AddRange(especiais);
                Memoria.SaveInfo();
            });
        }

        sealed class AoDescartar : IDisposable {
            readonly Action acao;
            internal AoDescartar(Action acao) { this.acao = acao; }
            public void Dispose() { acao(); }
        }
    }

    /// <summary>
    /// One game for the whole run (MonoGame keeps one window per process): it is started as
    /// Program.Main does, through the logos and Loading, and the stand-in pad's Start (key 5)
    /// passes "press start" to the main menu.
    /// </summary>
    public class JogoFixture : IDisposable {
        internal readonly JogoDeTeste Jogo;

        public JogoFixture() {
            string pastaSave = Path.Combine(Path.GetTempPath(), "jogo-testes-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("XNACOMPAT_SAVE_ROOT", pastaSave);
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
