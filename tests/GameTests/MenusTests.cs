/*
 * Menu and screen tests that drive one shared game through its own input: each test gets a game
 * from the fixture, presses keys with Aperta, then waits with AteEstado and EsperaTela for the
 * expected state and screen before asserting. The helpers AbreAjuda, PassaAsTresPaginas and
 * AbreOptions chain these steps and expect the game to already be in play or on the main menu.
 * Tests that change the profile, rankings or the exit request put them back in finally blocks,
 * because the next test in the collection reuses the same game and static data.
 */
using Sound = global::CityRain.Sound;

namespace GameTests {
    /// <summary>
    /// Tests in the same xUnit collection share the JogoFixture and do not run in parallel, which
    /// the shared static game state needs.
    /// </summary>
    [Collection("Jogo")]
    public class MenusTests {
        readonly JogoFixture f;
        public MenusTests(JogoFixture f) { this.f = f; }

        // F1 in play opens how to play.
        static void AbreAjuda(JogoDeTeste j) {
            j.Aperta(Keys.F1);
            j.AteEstado(GameStates.HowTo, 60);
            j.EsperaTela(j.TelaPool.HowToPlay, 300);
        }

        // Enter through how to play's three pages, back to play.
        static void PassaAsTresPaginas(JogoDeTeste j) {
            // One Enter per page: the first two move forward, and the third leaves from the last
            // page.
            j.Aperta(Keys.Enter);
            j.Aperta(Keys.Enter);
            j.Aperta(Keys.Enter);
            j.AteEstado(GameStates.Playing, 300);
        }

        // Up selects Options on the main menu, Enter opens it.
        static void AbreOptions(JogoDeTeste j) {
            j.Aperta(Keys.Up);
            j.Aperta(Keys.Enter);
            j.AteEstado(GameStates.Options, 300);
            j.EsperaTela(j.TelaPool.OptionsMenu, 300);
        }

        [Fact]
        public void MenuDePausaRetomaAbreOptionsESaiParaOMenuPrincipal() {
            JogoDeTeste j = f.NoMenu().EntraNoQuickPlay();
            j.AbreMenuDePausa();
            j.EscolheNoMenuDePausa(JogoDeTeste.OPCOES);
            j.AteEstado(GameStates.Options, 120);
            j.EsperaTela(j.TelaPool.OptionsMenu, 300);
            // Opened from play, Options goes back (Escape) to the pause menu, not the main menu.
            j.SaiParaMenu();
            // The next game's pause menu opens on Resume.
            j = f.NoMenu().EntraNoQuickPlay();
            j.AbreMenuDePausa();
            // Enter without any navigation confirms whatever is highlighted, so reaching Playing
            // shows the selection did not stay on Options from the previous game.
            j.Aperta(Keys.Enter);
            j.AteEstado(GameStates.Playing, 300);
            j.SaiParaMenu();
        }

        // The window loses focus the way MonoGame reports it: the platform's IsActive goes false.
        static void PerdeOFoco(JogoDeTeste j) {
            // Campo reads the harness field by name through reflection, and the property is then
            // set on that object.
            object plataforma = JogoDeTeste.Campo(j, "Platform");
            PropertyInfo ativa = plataforma.GetType().GetProperty("IsActive");
            // Setting true first makes the false that follows a change from active to inactive,
            // whatever the platform reported before.
            ativa.SetValue(plataforma, true);
            ativa.SetValue(plataforma, false);
        }

        [Fact]
        public void PerderOFocoAbreOMenuDePausaSoEmJogo() {
            JogoDeTeste j = f.NoMenu();
            PerdeOFoco(j);
            // The game gets frames to react before the state is checked, so a pause menu would
            // have had time to open.
            j.Quadros(30);
            Assert.Equal(GameStates.Menu, j.state);
            j.EntraNoQuickPlay();
            PerdeOFoco(j);
            j.AteEstado(GameStates.MenuInGame, 300);
            // These frames let the pause menu settle before a choice is made.
            j.Quadros(30);
            j.EscolheNoMenuDePausa(JogoDeTeste.RETOMAR);
            j.AteEstado(GameStates.Playing, 300);
            j.SaiParaMenu();
        }

        [Fact]
        public void AjudaNoJogoTemTresPaginasEVoltaAoJogo() {
            JogoDeTeste j = f.NoMenu().EntraNoQuickPlay();
            AbreAjuda(j);
            // Cancel steps back a page and never leaves from the first one.
            j.Aperta(Keys.Escape);
            j.Aperta(Keys.Enter);
            j.Aperta(Keys.Escape);
            j.Aperta(Keys.Enter);
            j.Aperta(Keys.Enter);
            // Normal here means the screen is not in the middle of a transition when the page
            // index is read.
            Assert.Equal(EstadoTela.Normal, j.TelaPool.HowToPlay.Estado);
            Assert.Equal(2, JogoDeTeste.Campo(j.TelaPool.HowToPlay, "IdxSubTelaAtual"));
            j.Aperta(Keys.Enter);
            j.AteEstado(GameStates.Playing, 300);
            j.SaiParaMenu();
        }

        [Fact]
        public void ComoJogarDoMenuDePausaComecaNaPrimeiraPaginaEVoltaAoJogo() {
            JogoDeTeste j = f.NoMenu().EntraNoQuickPlay();
            // Left on its last page.
            AbreAjuda(j);
            // After this the help screen has been left from its last page, which is why the index
            // check below shows it was reset to 0.
            PassaAsTresPaginas(j);
            j.AbreMenuDePausa();
            j.EscolheNoMenuDePausa(JogoDeTeste.COMO_JOGAR);
            j.AteEstado(GameStates.HowTo, 300);
            j.EsperaTela(j.TelaPool.HowToPlay, 300);
            Assert.Equal(0, JogoDeTeste.Campo(j.TelaPool.HowToPlay, "IdxSubTelaAtual"));
            PassaAsTresPaginas(j);
            j.SaiParaMenu();
        }

        [Fact]
        public void OptionsMudaVolumesELigaEDesligaOSomNoProfile() {
            JogoDeTeste j = f.NoMenu();
            AbreOptions(j);
            float musica = Sound.volMusic, efeitos = Sound.volInterface;
            // Down reaches the music row and Right adds 0.1. Down again reaches the interface row
            // and Left takes off 0.1.
            j.Aperta(Keys.Down);
            j.Aperta(Keys.Right);
            j.Aperta(Keys.Down);
            j.Aperta(Keys.Left);
            // The precision of 3 decimal places absorbs float rounding in the 0.1 steps.
            Assert.Equal(musica + 0.1f, Sound.volMusic, 3);
            Assert.Equal(efeitos - 0.1f, Sound.volInterface, 3);
            // Sound off mutes both and ignores the volume keys; on again gives them back.
            j.Aperta(Keys.Up);
            j.Aperta(Keys.Up);
            j.Aperta(Keys.Enter);
            Assert.Equal(0f, Sound.volMusic);
            Assert.Equal(0f, Sound.volInterface);
            // On the music row, Right must leave the volume at 0 while the sound is off.
            j.Aperta(Keys.Down);
            j.Aperta(Keys.Right);
            Assert.Equal(0f, Sound.volMusic);
            j.Aperta(Keys.Up);
            j.Aperta(Keys.Enter);
            Assert.Equal(musica + 0.1f, Sound.volMusic, 3);
            Assert.Equal(efeitos - 0.1f, Sound.volInterface, 3);
            // Escape leaves Options for the main menu, and the profile must then hold the changed
            // volumes.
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
            // The loop steps back from Estatua to a value not yet unlocked, so that the Add below
            // makes a change the reload can show.
            while (especiais.Contains(nova))
                nova--;
            // These copies hold the rankings as they were, so the finally block can restore them.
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
                AbreOptions(j);
                j.Aperta(Keys.Up);
                j.Aperta(Keys.Enter);
                j.AteEstado(GameStates.Menu, 300);
                // The volume is read after the save, so the reloaded profile can be compared with
                // what was written.
                float musica = perfil.VolMusic;

                // The next start: the loader reads the file and the profile is picked by name.
                Memoria.Jogo = InfoJogo.CarregarInfoJogo(Memoria.ArqSalvo);
                j.TelaPool.Loading.AtualizaProfiles();
                Assert.False(Memoria.Erro);
                // A different instance shows that the profile came from the file and not from the
                // object already in memory.
                Assert.NotSame(perfil, Memoria.ProfileAtual);
                perfil = Memoria.ProfileAtual;
                Assert.True(perfil.FasesLiberadas[19]);
                Assert.Equal(1234567, perfil.TempoLevels[19][4]);
                Assert.Equal(musica, perfil.VolMusic);
                Assert.Contains(nova, Mundo.EspeciaisDestravadas);
                Assert.Equal(987654, Mundo.RankingQuick[9].score);
                Assert.Equal(87654, Mundo.RankingBlockMania[9].score);
            } finally {
                // Restoring goes through the current profile, which after a successful reload is
                // the reloaded one.
                perfil = Memoria.ProfileAtual;
                perfil.FasesLiberadas[19] = fase;
                perfil.TempoLevels[19][4] = tempo;
                // Both the profile and Mundo get the saved copies, so they point to the same list
                // again.
                perfil.ConstrLiberadas = Mundo.EspeciaisDestravadas = especiais;
                Memoria.Jogo.RankingQuickPlay = Mundo.RankingQuick = quick;
                Memoria.Jogo.RankingBlockMania = Mundo.RankingBlockMania = mania;
                // The restored data is written back to the save file, so later runs start from
                // what was there before.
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
            // The credit groups are read through reflection from the Creditos screen field.
            var grupos = (List<List<string>>)JogoDeTeste.Campo(j.TelaPool.Creditos, "LstInformacoes");
            Assert.True(grupos.Count > 1);
            // 3 s a group; the last one stays.
            j.Quadros(60 * 3 * grupos.Count + 120);
            // Once the time has passed, the index must stay on the last group rather than wrapping
            // around to the first.
            Assert.Equal(grupos.Count - 1, JogoDeTeste.Campo(j.TelaPool.Creditos, "IdxInfoAtual"));
            j.Aperta(Keys.Enter);
            j.AteEstado(GameStates.Menu, 300);
        }

        [Fact]
        public void TelaCheiaComProfileTrocaOModoEGuardaAPreferencia() {
            JogoDeTeste j = f.NoMenu();
            bool cheia = j.graphics.IsFullScreen, preferencia = Memoria.ProfileAtual.Fullscreen;
            // F11 switches the screen mode and the profile preference together.
            j.Aperta(Keys.F11);
            Assert.Equal(!cheia, j.graphics.IsFullScreen);
            Assert.Equal(!preferencia, Memoria.ProfileAtual.Fullscreen);
            // Holding LeftAlt in the harness key set makes the next Enter an Alt+Enter, which
            // switches back. The key is removed so that later presses are plain.
            JogoDeTeste.Teclas.Add(Keys.LeftAlt);
            j.Aperta(Keys.Enter);
            JogoDeTeste.Teclas.Remove(Keys.LeftAlt);
            Assert.Equal(cheia, j.graphics.IsFullScreen);
            Assert.Equal(preferencia, Memoria.ProfileAtual.Fullscreen);
            // Alt+Enter must not also act as Enter on the main menu.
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
            j.EsperaTela(j.TelaPool.DemoFimXbox, 300);
            // Pad X asks the marketplace, which opens nothing; pad B goes back with Quit selected.
            j.Aperta(Keys.D3);
            Assert.Equal(GameStates.DemoFimXbox, j.state);
            j.Aperta(Keys.D2);
            j.AteEstado(GameStates.Menu, 300);
            j.EsperaTela(j.TelaPool.MainMenu, 300);
            // The game's private _shouldExit field is read to see whether an exit was requested.
            FieldInfo sair = typeof(Game).GetField("_shouldExit", BindingFlags.NonPublic | BindingFlags.Instance);
            // ForaDoTrial returns a disposable scope, and trial mode comes back when the using
            // block ends.
            using (JogoDeTeste.ForaDoTrial()) {
                try {
                    j.Aperta(Keys.Enter);
                    Assert.True((bool)sair.GetValue(j));
                } finally {
                    // The harness never ends the game: the request is withdrawn for the next tests.
                    sair.SetValue(j, false);
                    // _suppressDraw is cleared as well, so the shared game keeps drawing in the
                    // tests that follow.
                    typeof(Game).GetField("_suppressDraw", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(j, false);
                }
            }
            Assert.Equal(GameStates.Menu, j.state);
        }
    }
}
