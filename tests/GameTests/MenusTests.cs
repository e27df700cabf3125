using System.Collections.Generic;
using System.Reflection;
using GameCore;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Xunit;
using GameStates = global::CityRain.GameStates;
using InfoJogo = global::CityRain.InfoJogo;
using Rank = global::CityRain.Rank;
using Sound = global::CityRain.Sound;
using EstadoTela = global::PeldaDor.Tela.EstadoTela;

namespace GameTests {
    [Collection("Jogo")]
    public class MenusTests {
        readonly JogoFixture f;
        public MenusTests(JogoFixture f) { this.f = f; }

        static readonly List<Keys> Teclado = (List<Keys>)typeof(Keyboard)
            .GetField("_keys", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);

        const int RETOMAR = 0, COMO_JOGAR = 1, OPCOES = 2, SAIR = 3;

        static object Campo(object dono, string nome) {
            for (System.Type t = dono.GetType(); ; t = t.BaseType) {
                FieldInfo campo = t.GetField(nome, BindingFlags.NonPublic | BindingFlags.Instance);
                if (campo != null)
                    return campo.GetValue(dono);
            }
        }

        /// <summary>Main menu, Play, Quick Play, Play (the trial's Very Easy preset), tips, play.</summary>
        JogoDeTeste EntraNoJogo() {
            JogoDeTeste j = f.NoMenu();
            // Down always selects Play.
            j.Aperta(Keys.Down);
            j.Aperta(Keys.Enter);
            j.AteEstado(GameStates.MenuPlay, 300);
            j.Ate(() => j.TelaPool.PlayMenu.Estado == EstadoTela.Normal, 300, "play menu");
            j.Aperta(Keys.Down);
            j.Aperta(Keys.Enter);
            j.AteEstado(GameStates.QuickPlayConf, 300);
            j.Ate(() => j.TelaPool.QuickPlayConf.Estado == EstadoTela.Normal, 300, "quick play settings");
            j.Aperta(Keys.Enter);
            j.AteEstado(GameStates.Playing, 1000);
            j.Quadros(30);
            return j;
        }

        void AbreMenuDePausa(JogoDeTeste j) {
            j.Aperta(Keys.Escape);
            j.AteEstado(GameStates.MenuInGame, 300);
            j.Quadros(30);
        }

        /// <summary>Down to the item, then Enter (the highlight may be left from the last visit).</summary>
        void EscolheNoMenuDePausa(JogoDeTeste j, int item) {
            for (int i = 0; i < 4 && (int)Campo(j, "IdxMenuInGame") != item; i++)
                j.Aperta(Keys.Down);
            j.Aperta(Keys.Enter);
        }

        [Fact]
        public void MenuDePausaRetomaAbreOptionsESaiParaOMenuPrincipal() {
            JogoDeTeste j = EntraNoJogo();
            AbreMenuDePausa(j);
            EscolheNoMenuDePausa(j, OPCOES);
            j.AteEstado(GameStates.Options, 120);
            j.Ate(() => j.TelaPool.OptionsMenu.Estado == EstadoTela.Normal, 300, "options");
            // Opened from play, Options goes back to the pause menu, not the main menu.
            j.Aperta(Keys.Escape);
            j.AteEstado(GameStates.MenuInGame, 300);
            j.Quadros(30);
            EscolheNoMenuDePausa(j, SAIR);
            j.AteEstado(GameStates.Menu, 300);
            // The next game's pause menu opens on Resume.
            j = EntraNoJogo();
            AbreMenuDePausa(j);
            j.Aperta(Keys.Enter);
            j.AteEstado(GameStates.Playing, 300);
            AbreMenuDePausa(j);
            EscolheNoMenuDePausa(j, SAIR);
            j.AteEstado(GameStates.Menu, 300);
        }

        [Fact]
        public void AjudaNoJogoTemTresPaginasEVoltaAoJogo() {
            JogoDeTeste j = EntraNoJogo();
            j.Aperta(Keys.F1);
            j.AteEstado(GameStates.HowTo, 60);
            j.Ate(() => j.TelaPool.HowToPlay.Estado == EstadoTela.Normal, 300, "how to play");
            // Cancel steps back a page and never leaves from the first one.
            j.Aperta(Keys.Escape);
            j.Aperta(Keys.Enter);
            j.Aperta(Keys.Escape);
            j.Aperta(Keys.Enter);
            j.Aperta(Keys.Enter);
            Assert.Equal(EstadoTela.Normal, j.TelaPool.HowToPlay.Estado);
            Assert.Equal(2, Campo(j.TelaPool.HowToPlay, "IdxSubTelaAtual"));
            j.Aperta(Keys.Enter);
            j.AteEstado(GameStates.Playing, 300);
            AbreMenuDePausa(j);
            EscolheNoMenuDePausa(j, SAIR);
            j.AteEstado(GameStates.Menu, 300);
        }

        [Fact]
        public void ComoJogarDoMenuDePausaComecaNaPrimeiraPaginaEVoltaAoJogo() {
            JogoDeTeste j = EntraNoJogo();
            // Left on its last page.
            j.Aperta(Keys.F1);
            j.AteEstado(GameStates.HowTo, 60);
            j.Ate(() => j.TelaPool.HowToPlay.Estado == EstadoTela.Normal, 300, "how to play");
            j.Aperta(Keys.Enter);
            j.Aperta(Keys.Enter);
            j.Aperta(Keys.Enter);
            j.AteEstado(GameStates.Playing, 300);
            AbreMenuDePausa(j);
            EscolheNoMenuDePausa(j, COMO_JOGAR);
            j.AteEstado(GameStates.HowTo, 300);
            j.Ate(() => j.TelaPool.HowToPlay.Estado == EstadoTela.Normal, 300, "how to play");
            Assert.Equal(0, Campo(j.TelaPool.HowToPlay, "IdxSubTelaAtual"));
            j.Aperta(Keys.Enter);
            j.Aperta(Keys.Enter);
            j.Aperta(Keys.Enter);
            j.AteEstado(GameStates.Playing, 300);
            AbreMenuDePausa(j);
            EscolheNoMenuDePausa(j, SAIR);
            j.AteEstado(GameStates.Menu, 300);
        }

        [Fact]
        public void OptionsMudaVolumesELigaEDesligaOSomNoProfile() {
            JogoDeTeste j = f.NoMenu();
            // Up selects Options on the main menu, Enter opens it.
            j.Aperta(Keys.Up);
            j.Aperta(Keys.Enter);
            j.AteEstado(GameStates.Options, 300);
            j.Ate(() => j.TelaPool.OptionsMenu.Estado == EstadoTela.Normal, 300, "options");
            float musica = Sound.volMusic, efeitos = Sound.volInterface;
            j.Aperta(Keys.Down);
            j.Aperta(Keys.Right);
            j.Aperta(Keys.Down);
            j.Aperta(Keys.Left);
            Assert.Equal(musica + 0.1f, Sound.volMusic, 3);
            Assert.Equal(efeitos - 0.1f, Sound.volInterface, 3);
            // Sound off mutes both and ignores the volume keys; on again gives them back.
            j.Aperta(Keys.Up);
            j.Aperta(Keys.Up);
            j.Aperta(Keys.Enter);
            Assert.Equal(0f, Sound.volMusic);
            Assert.Equal(0f, Sound.volInterface);
            j.Aperta(Keys.Down);
            j.Aperta(Keys.Right);
            Assert.Equal(0f, Sound.volMusic);
            j.Aperta(Keys.Up);
            j.Aperta(Keys.Enter);
            Assert.Equal(musica + 0.1f, Sound.volMusic, 3);
            Assert.Equal(efeitos - 0.1f, Sound.volInterface, 3);
            j.Aperta(Keys.Escape);
            j.AteEstado(GameStates.Menu, 300);
            Assert.Equal(musica + 0.1f, Memoria.ProfileAtual.VolMusic, 3);
            Assert.Equal(efeitos - 0.1f, Memoria.ProfileAtual.VolInterface, 3);
        }

        [Fact]
        public void SaveGuardaProgressoOpcoesERankingsQueOProximoInicioLe() {
            JogoDeTeste j = f.NoMenu();
            var perfil = Memoria.ProfileAtual;
            bool fase = perfil.FasesLiberadas[19];
            long tempo = perfil.TempoLevels[19][4];
            var especiais = new List<eConstrEspeciais>(Mundo.EspeciaisDestravadas);
            eConstrEspeciais nova = eConstrEspeciais.Estatua;
            while (especiais.Contains(nova))
                nova--;
            List<Rank> quick = new List<Rank>(Mundo.RankingQuick), mania = new List<Rank>(Mundo.RankingBlockMania);
            try {
                // What a played game leaves in memory: a level unlocked, a best time, a special
                // building, ranking entries.
                perfil.FasesLiberadas[19] = true;
                perfil.TempoLevels[19][4] = 1234567;
                Mundo.EspeciaisDestravadas.Add(nova);
                Mundo.AdicionaRanking(Mundo.RankingQuick, new Rank { nome = "Player", score = 987654 });
                Mundo.AdicionaRanking(Mundo.RankingBlockMania, new Rank { nome = "Player", score = 87654 });
                // Options' Back row saves on the way out.
                j.Aperta(Keys.Up);
                j.Aperta(Keys.Enter);
                j.AteEstado(GameStates.Options, 300);
                j.Ate(() => j.TelaPool.OptionsMenu.Estado == EstadoTela.Normal, 300, "options");
                j.Aperta(Keys.Up);
                j.Aperta(Keys.Enter);
                j.AteEstado(GameStates.Menu, 300);
                float musica = perfil.VolMusic;

                // The next start: the loader reads the file and the profile is picked by name.
                Memoria.Jogo = InfoJogo.CarregarInfoJogo(Memoria.ArqSalvo);
                j.TelaPool.Loading.AtualizaProfiles();
                Assert.False(Memoria.Erro);
                Assert.NotSame(perfil, Memoria.ProfileAtual);
                perfil = Memoria.ProfileAtual;
                Assert.True(perfil.FasesLiberadas[19]);
                Assert.Equal(1234567, perfil.TempoLevels[19][4]);
                Assert.Equal(musica, perfil.VolMusic);
                Assert.Contains(nova, Mundo.EspeciaisDestravadas);
                Assert.Equal(987654, Mundo.RankingQuick[9].score);
                Assert.Equal(87654, Mundo.RankingBlockMania[9].score);
            } finally {
                perfil = Memoria.ProfileAtual;
                perfil.FasesLiberadas[19] = fase;
                perfil.TempoLevels[19][4] = tempo;
                perfil.ConstrLiberadas = Mundo.EspeciaisDestravadas = especiais;
                Memoria.Jogo.RankingQuickPlay = Mundo.RankingQuick = quick;
                Memoria.Jogo.RankingBlockMania = Mundo.RankingBlockMania = mania;
                Memoria.SaveInfo();
            }
        }

        [Fact]
        public void CreditosMostramOsGruposAteOUltimoEVoltamAoMenu() {
            JogoDeTeste j = f.NoMenu();
            // Down selects Play; Left twice is Credits.
            j.Aperta(Keys.Down);
            j.Aperta(Keys.Left);
            j.Aperta(Keys.Left);
            j.Aperta(Keys.Enter);
            j.AteEstado(GameStates.Credits, 300);
            var grupos = (List<List<string>>)Campo(j.TelaPool.Creditos, "LstInformacoes");
            Assert.True(grupos.Count > 1);
            // 3 s a group; the last one stays.
            j.Quadros(60 * 3 * grupos.Count + 120);
            Assert.Equal(grupos.Count - 1, Campo(j.TelaPool.Creditos, "IdxInfoAtual"));
            j.Aperta(Keys.Enter);
            j.AteEstado(GameStates.Menu, 300);
        }

        [Fact]
        public void TelaCheiaComProfileTrocaOModoEGuardaAPreferencia() {
            JogoDeTeste j = f.NoMenu();
            bool cheia = j.graphics.IsFullScreen, preferencia = Memoria.ProfileAtual.Fullscreen;
            j.Aperta(Keys.F11);
            Assert.Equal(!cheia, j.graphics.IsFullScreen);
            Assert.Equal(!preferencia, Memoria.ProfileAtual.Fullscreen);
            Teclado.Add(Keys.LeftAlt);
            j.Aperta(Keys.Enter);
            Teclado.Remove(Keys.LeftAlt);
            Assert.Equal(cheia, j.graphics.IsFullScreen);
            Assert.Equal(preferencia, Memoria.ProfileAtual.Fullscreen);
            Assert.Equal(GameStates.Menu, j.state);
        }

        [Fact]
        public void QuitNoTrialMostraOFimDaDemoEForaDelePedeASaida() {
            JogoDeTeste j = f.NoMenu();
            // Down selects Play; Left is Quit.
            j.Aperta(Keys.Down);
            j.Aperta(Keys.Left);
            j.Aperta(Keys.Enter);
            j.AteEstado(GameStates.DemoFimXbox, 300);
            j.Ate(() => j.TelaPool.DemoFimXbox.Estado == EstadoTela.Normal, 300, "demo end screen");
            // Pad X asks the marketplace, which opens nothing; pad B goes back with Quit selected.
            j.Aperta(Keys.D3);
            Assert.Equal(GameStates.DemoFimXbox, j.state);
            j.Aperta(Keys.D2);
            j.AteEstado(GameStates.Menu, 300);
            j.Ate(() => j.TelaPool.MainMenu.Estado == EstadoTela.Normal, 300, "main menu");
            FieldInfo sair = typeof(Game).GetField("_shouldExit", BindingFlags.NonPublic | BindingFlags.Instance);
            Guide.SimulateTrialMode = false;
            try {
                j.Aperta(Keys.Enter);
                Assert.True((bool)sair.GetValue(j));
            } finally {
                // The harness never ends the game: the request is withdrawn for the next tests.
                sair.SetValue(j, false);
                typeof(Game).GetField("_suppressDraw", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(j, false);
                Guide.SimulateTrialMode = true;
            }
            Assert.Equal(GameStates.Menu, j.state);
        }
    }
}
