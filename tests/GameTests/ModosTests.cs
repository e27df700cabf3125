/*
 * Drives the whole game by key presses through JogoDeTeste, sharing one fixture in the "Jogo"
 * collection. Each test starts at the menu, walks the screens with AteEstado and EsperaTela, and
 * checks Mundo, the rankings in memory and the rankings reloaded from the save file. Paths run
 * outside a ForaDoTrial scope hit a demo popup that FechaPopUpDaDemo closes; the same paths inside
 * the scope go on to the mode.
 */
using Statistics_Rankings = global::CityRain.Statistics_Rankings;
using Grafico = global::CityRain.Telas.Objetos.Grafico;

namespace GameTests {
    /// <summary>Statistics, quick play and block mania, each reached from the main menu by keys.</summary>
    [Collection("Jogo")]
    public class ModosTests {
        /// <summary>
        /// The fixture is shared by the collection, so each test navigates from the menu it
        /// returns.
        /// </summary>
        readonly JogoFixture f;
        public ModosTests(JogoFixture f) { this.f = f; }

        /// <summary>Drops the piece (Enter) until the round ends or play stops.</summary>
        static void JogaRodada(JogoDeTeste j) {
            // Presses Enter up to 100 times and stops as soon as the round counter moves or play
            // leaves Playing. It then fails if the round never changed.
            int rodada = Mundo.rodada;
            for (int i = 0; i < 100 && Mundo.rodada == rodada && j.state == GameStates.Playing; i++)
                j.Aperta(Keys.Enter);
            Assert.NotEqual(rodada, Mundo.rodada);
        }

        static bool TemEntrada(List<Rank> ranking, int score) {
            // Requires the current profile's name and the exact score.
            return ranking.Exists(r => r.nome == Memoria.ProfileAtual.Nome && r.score == score);
        }

        [Fact]
        public void EstatisticasNoTrialAbremOPopupEForaDeleMostramOsRankings() {
            // Up, Right and Enter on the main menu reach Statistics, which in trial shows the
            // popup and returns to the menu.
            var j = f.NoMenu();
            j.Aperta(Keys.Up);
            j.Aperta(Keys.Right);
            j.Aperta(Keys.Enter);
            j.FechaPopUpDaDemo(GameStates.Menu);
            using (JogoDeTeste.ForaDoTrial()) {
                // The menu kept Statistics selected.
                j.Aperta(Keys.Enter);
                j.AteEstado(GameStates.Statistics, 600);
                var tela = j.TelaPool.Statistics;
                j.EsperaTela(tela);
                Assert.Equal("Campanha", JogoDeTeste.Campo(tela, "IdxOpcaoSel").ToString());
                var rankings = (Statistics_Rankings)JogoDeTeste.Campo(tela, "ObjRanking");
                j.Aperta(Keys.Right);
                Assert.Equal("QuickPlay", JogoDeTeste.Campo(tela, "IdxOpcaoSel").ToString());
                // Same checks that the screen shows the stored ranking list itself, not a copy.
                Assert.Same(Memoria.Jogo.RankingQuickPlay, rankings.LstRanking);
                j.Aperta(Keys.Right);
                Assert.Equal("BlockMania", JogoDeTeste.Campo(tela, "IdxOpcaoSel").ToString());
                Assert.Same(Memoria.Jogo.RankingBlockMania, rankings.LstRanking);
                // Right once more lands on Back, which leaves on Enter.
                j.Aperta(Keys.Right);
                j.Aperta(Keys.Enter);
                j.AteEstado(GameStates.Menu, 600);
            }
        }

        [Fact]
        public void QuickPlayComAsConfiguracoesEscolhidasTerminaNoRelatorioEGuardaORanking() {
            using (JogoDeTeste.ForaDoTrial()) {
                var j = f.NoMenu().NoQuickPlayConf();
                // Preset Easy (75 rounds, 5 min, speed 0.2, blocks 10, 9x9), then 50 rounds and 8x8.
                j.Aperta(Keys.Up);
                j.Aperta(Keys.Right);
                j.Aperta(Keys.Enter);
                j.Aperta(Keys.Down);
                j.Aperta(Keys.Left);
                for (int i = 0; i < 4; i++)
                    j.Aperta(Keys.Down);
                j.Aperta(Keys.Left);
                j.Aperta(Keys.Down);
                j.Aperta(Keys.Enter);
                // The chosen settings are checked as Mundo values before the first frame of play;
                // Multiplicador comes from the preset.
                Assert.Equal(50, Mundo.MaxRodadas);
                Assert.Equal(8, Mundo.LimiteX);
                Assert.Equal(0.2, Mundo.VelCaida, 3);
                Assert.Equal(TimeSpan.FromMinutes(5), Mundo.tempoLimite);
                Assert.Equal(0.8f, Mundo.Multiplicador, 3);
                j.AteEstado(GameStates.Playing, 1200);
                for (int i = 0; i < 3; i++)
                    JogaRodada(j);
                // The rounds run out: the next one is the last.
                Mundo.MaxRodadas = Mundo.rodada;
                JogaRodada(j);
                Assert.Equal(GameStates.GameWin, j.state);
                Assert.True(TemEntrada(Mundo.RankingQuick, Mundo.score));
                // Reloading the save file checks that the ranking was written to disk, not only
                // kept in memory.
                Assert.True(TemEntrada(InfoJogo.CarregarInfoJogo(Memoria.ArqSalvo).RankingQuickPlay, Mundo.score));
                j.Quadros(30);
                j.Aperta(Keys.Enter);
                j.AteEstado(GameStates.QuickPlayReport, 600);
                var relatorio = j.TelaPool.QuickPlayReport;
                j.EsperaTela(relatorio);
                // Four rounds played give four records.
                Assert.Equal(4, Mundo.EstatisticaQuickPlay.RegistroEstatisticas.Count);
                var graficos = (Grafico)JogoDeTeste.Campo(relatorio, "ObjGraficos");
                j.Aperta(Keys.Down);
                Assert.Equal(Grafico.eGrafSel.Health, graficos.SelecaoAtual);
                j.Aperta(Keys.Up);
                j.Aperta(Keys.Up);
                Assert.Equal(Grafico.eGrafSel.Popularidade, graficos.SelecaoAtual);
                // A longer game is averaged down to at most fifty points, each the mean of its rounds.
                var registros = Mundo.EstatisticaQuickPlay.RegistroEstatisticas;
                registros.Clear();
                // 120 identical scores show that averaging keeps every point at 7 while cutting
                // their number to between 2 and 50.
                for (int i = 0; i < 120; i++)
                    registros.Add(new TipoRegistroEstatisticas { Score = 7 });
                graficos.CalculaPontos();
                var pontos = (List<TipoRegistroEstatisticas>)JogoDeTeste.Campo(graficos, "Registros");
                Assert.InRange(pontos.Count, 2, 50);
                Assert.All(pontos, p => Assert.Equal(7f, p.Score, 3));
                j.Aperta(Keys.Escape);
                j.AteEstado(GameStates.Menu, 600);
                j.Quadros(30);
            }
        }

        [Fact]
        public void QuickPlayNoTrialSoJogaVeryEasyEAPerdaVaiDoGameOverAoRelatorio() {
            var j = f.NoMenu().NoQuickPlayConf();
            // Trial starts on Play; six times Up reaches the presets, Right and Enter pick Easy.
            for (int i = 0; i < 6; i++)
                j.Aperta(Keys.Up);
            j.Aperta(Keys.Right);
            j.Aperta(Keys.Enter);
            j.FechaPopUpDaDemo(GameStates.QuickPlayConf);
            for (int i = 0; i < 6; i++)
                j.Aperta(Keys.Down);
            j.Aperta(Keys.Enter);
            Assert.Equal(50, Mundo.MaxRodadas);
            Assert.Equal(9, Mundo.LimiteX);
            Assert.Equal(0.1, Mundo.VelCaida, 3);
            j.AteEstado(GameStates.Playing, 1200);
            // A large negative Caixa makes the next round end in game over.
            Mundo.Caixa = -1000;
            JogaRodada(j);
            Assert.Equal(GameStates.GameOver, j.state);
            j.EsperaTela(j.TelaPool.GameOver);
            // Escape from game over leads to the quick play report rather than the menu.
            j.Aperta(Keys.Escape);
            j.AteEstado(GameStates.QuickPlayReport, 600);
            j.EsperaTela(j.TelaPool.QuickPlayReport);
            j.Aperta(Keys.Escape);
            j.AteEstado(GameStates.Menu, 600);
            j.Quadros(30);
        }

        [Fact]
        public void BlockManiaNoTrialAbreOPopupEForaDeleTemLevelClearTerremotoEGameOverComRanking() {
            var j = f.NoMenu().NoPlayMenu();
            j.Aperta(Keys.Down);
            j.Aperta(Keys.Down);
            j.Aperta(Keys.Enter);
            j.FechaPopUpDaDemo(GameStates.MenuPlay);
            using (JogoDeTeste.ForaDoTrial()) {
                // The play menu kept Block Mania selected.
                j.Aperta(Keys.Enter);
                j.AteEstado(GameStates.BlockMania_HowToPlay, 600);
                j.EsperaTela(j.TelaPool.Blockmania_HowToPlay);
                j.Aperta(Keys.Enter);
                j.AteEstado(GameStates.Playing, 600);
                var jogo = Assert.IsType<BlockMania>(Mundo.CenarioAtual);
                Assert.Equal(9, Mundo.LimiteX);
                // Eight rounds on empty cells destroy nothing; the level then rises.
                for (int i = 0; i < 8; i++) {
                    // PoeEmLugarLivre must find a free cell each time, so no building is destroyed
                    // and Vida stays at 10.
                    Assert.True(JogoDeTeste.PoeEmLugarLivre());
                    JogaRodada(j);
                }
                Assert.Equal(10, jogo.Vida);
                // After the eighth round the level-clear screen shows Level 2, and it leads to the
                // earthquake and back to play at the faster VelCaida.
                Assert.Equal(GameStates.BlockMania_LevelComplete, j.state);
                Assert.Equal(2, jogo.Level);
                j.AteEstado(GameStates.Terremoto, 600);
                j.AteEstado(GameStates.Playing, 900);
                Assert.Equal(0.3, Mundo.VelCaida, 3);
                // Dropping every piece on the same spot destroys buildings until no life is left.
                for (int i = 0; i < 40 && j.state != GameStates.GameOver; i++) {
                    j.AteEstado(GameStates.Playing, 900);
                    JogaRodada(j);
                }
                Assert.Equal(GameStates.GameOver, j.state);
                Assert.True(jogo.Vida <= 0);
                Assert.True(TemEntrada(InfoJogo.CarregarInfoJogo(Memoria.ArqSalvo).RankingBlockMania, jogo.Score));
                j.EsperaTela(j.TelaPool.GameOver);
                j.Aperta(Keys.Enter);
                j.AteEstado(GameStates.Menu, 60);
                j.Quadros(30);
                Assert.Equal(GameStates.Menu, j.state);
            }
        }

        [Fact]
        public void RankingFicaComDezEmOrdemSemOMenor() {
            var ranking = InfoJogo.CreateInfoJogo().RankingQuickPlay;
            // 450 takes its place in ascending order and the lowest default entry falls out. 50 is
            // below every entry and is not kept, so the list stays at ten.
            Mundo.AdicionaRanking(ranking, new Rank { nome = "a", score = 450 });
            Mundo.AdicionaRanking(ranking, new Rank { nome = "b", score = 50 });
            Assert.Equal(new[] { 200, 300, 400, 450, 500, 600, 700, 800, 900, 1000 }, ranking.ConvertAll(r => r.score));
        }
    }
}
