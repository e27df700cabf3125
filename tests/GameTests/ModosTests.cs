using System;
using System.Collections.Generic;
using System.Reflection;
using GameCore;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Xunit;
using GameStates = global::CityRain.GameStates;
using EstadoTela = global::PeldaDor.Tela.EstadoTela;
using InfoJogo = global::CityRain.InfoJogo;
using Rank = global::CityRain.Rank;
using Statistics_Rankings = global::CityRain.Statistics_Rankings;
using Grafico = global::CityRain.Telas.Objetos.Grafico;

namespace GameTests {
    /// <summary>Statistics, quick play and block mania, each reached from the main menu by keys.</summary>
    [Collection("Jogo")]
    public class ModosTests {
        readonly JogoFixture f;
        public ModosTests(JogoFixture f) { this.f = f; }

        static object Campo(object obj, string nome) {
            return obj.GetType().GetField(nome, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(obj);
        }

        JogoDeTeste NoPlayMenu() {
            var j = f.NoMenu();
            j.Aperta(Keys.Down);
            j.Aperta(Keys.Enter);
            j.AteEstado(GameStates.MenuPlay, 600);
            j.Ate(() => j.TelaPool.PlayMenu.Estado == EstadoTela.Normal, 600, "play menu");
            return j;
        }

        JogoDeTeste NoQuickPlayConf() {
            var j = NoPlayMenu();
            j.Aperta(Keys.Down);
            j.Aperta(Keys.Enter);
            j.AteEstado(GameStates.QuickPlayConf, 600);
            j.Ate(() => j.TelaPool.QuickPlayConf.Estado == EstadoTela.Normal, 600, "quick play settings");
            return j;
        }

        /// <summary>Drops the piece (Enter) until the round ends or play stops.</summary>
        static void JogaRodada(JogoDeTeste j) {
            int rodada = Mundo.rodada;
            for (int i = 0; i < 100 && Mundo.rodada == rodada && j.state == GameStates.Playing; i++)
                j.Aperta(Keys.Enter);
            Assert.NotEqual(rodada, Mundo.rodada);
        }

        static bool TemEntrada(List<Rank> ranking, int score) {
            return ranking.Exists(r => r.nome == Memoria.ProfileAtual.Nome && r.score == score);
        }

        [Fact]
        public void EstatisticasNoTrialAbremOPopupEForaDeleMostramOsRankings() {
            var j = f.NoMenu();
            j.Aperta(Keys.Up);
            j.Aperta(Keys.Right);
            j.Aperta(Keys.Enter);
            j.AteEstado(GameStates.DemoPopUp, 60);
            j.Quadros(20);
            j.Aperta(Keys.Escape);
            j.AteEstado(GameStates.Menu, 60);
            Guide.SimulateTrialMode = false;
            try {
                // The menu kept Statistics selected.
                j.Aperta(Keys.Enter);
                j.AteEstado(GameStates.Statistics, 600);
                var tela = j.TelaPool.Statistics;
                j.Ate(() => tela.Estado == EstadoTela.Normal, 600, "statistics");
                Assert.Equal("Campanha", Campo(tela, "IdxOpcaoSel").ToString());
                var rankings = (Statistics_Rankings)Campo(tela, "ObjRanking");
                j.Aperta(Keys.Right);
                Assert.Equal("QuickPlay", Campo(tela, "IdxOpcaoSel").ToString());
                Assert.Same(Memoria.Jogo.RankingQuickPlay, rankings.LstRanking);
                j.Aperta(Keys.Right);
                Assert.Equal("BlockMania", Campo(tela, "IdxOpcaoSel").ToString());
                Assert.Same(Memoria.Jogo.RankingBlockMania, rankings.LstRanking);
                // Right once more lands on Back, which leaves on Enter.
                j.Aperta(Keys.Right);
                j.Aperta(Keys.Enter);
                j.AteEstado(GameStates.Menu, 600);
            } finally {
                Guide.SimulateTrialMode = true;
            }
        }

        [Fact]
        public void QuickPlayComAsConfiguracoesEscolhidasTerminaNoRelatorioEGuardaORanking() {
            Guide.SimulateTrialMode = false;
            try {
                var j = NoQuickPlayConf();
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
                Assert.True(TemEntrada(InfoJogo.CarregarInfoJogo(Memoria.ArqSalvo).RankingQuickPlay, Mundo.score));
                j.Quadros(30);
                j.Aperta(Keys.Enter);
                j.AteEstado(GameStates.QuickPlayReport, 600);
                var relatorio = j.TelaPool.QuickPlayReport;
                j.Ate(() => relatorio.Estado == EstadoTela.Normal, 600, "report");
                Assert.Equal(4, Mundo.EstatisticaQuickPlay.RegistroEstatisticas.Count);
                var graficos = (Grafico)Campo(relatorio, "ObjGraficos");
                j.Aperta(Keys.Down);
                Assert.Equal(Grafico.eGrafSel.Health, graficos.SelecaoAtual);
                j.Aperta(Keys.Up);
                j.Aperta(Keys.Up);
                Assert.Equal(Grafico.eGrafSel.Popularidade, graficos.SelecaoAtual);
                j.Aperta(Keys.Escape);
                j.AteEstado(GameStates.Menu, 600);
                j.Quadros(30);
            } finally {
                Guide.SimulateTrialMode = true;
            }
        }

        [Fact]
        public void QuickPlayNoTrialSoJogaVeryEasyEAPerdaVaiDoGameOverAoRelatorio() {
            var j = NoQuickPlayConf();
            // Trial starts on Play; six times Up reaches the presets, Right and Enter pick Easy.
            for (int i = 0; i < 6; i++)
                j.Aperta(Keys.Up);
            j.Aperta(Keys.Right);
            j.Aperta(Keys.Enter);
            j.AteEstado(GameStates.DemoPopUp, 60);
            j.Quadros(20);
            j.Aperta(Keys.Escape);
            j.AteEstado(GameStates.QuickPlayConf, 60);
            for (int i = 0; i < 6; i++)
                j.Aperta(Keys.Down);
            j.Aperta(Keys.Enter);
            Assert.Equal(50, Mundo.MaxRodadas);
            Assert.Equal(9, Mundo.LimiteX);
            Assert.Equal(0.1, Mundo.VelCaida, 3);
            j.AteEstado(GameStates.Playing, 1200);
            Mundo.Caixa = -1000;
            JogaRodada(j);
            Assert.Equal(GameStates.GameOver, j.state);
            j.Ate(() => j.TelaPool.GameOver.Estado == EstadoTela.Normal, 600, "game over");
            j.Aperta(Keys.Escape);
            j.AteEstado(GameStates.QuickPlayReport, 600);
            j.Ate(() => j.TelaPool.QuickPlayReport.Estado == EstadoTela.Normal, 600, "report");
            j.Aperta(Keys.Escape);
            j.AteEstado(GameStates.Menu, 600);
            j.Quadros(30);
        }

        /// <summary>Moves the falling piece over empty cells, as the arrows would; false if none fits.</summary>
        static bool PoeEmLugarLivre() {
            for (int x = 0; x < Mundo.LimiteX; x++)
                for (int y = 0; y < Mundo.LimiteY; y++) {
                    Mundo.Pa_X = x;
                    Mundo.Pa_Y = y;
                    bool livre = true;
                    for (int i = 0; i < Mundo.PecaAtual.Length; i++) {
                        int px = Mundo.PosXReal(i), py = Mundo.PosYReal(i);
                        livre &= px >= 0 && py >= 0 && px < Mundo.LimiteX && py < Mundo.LimiteY && Mundo.GetConstr(px, py) == null;
                    }
                    if (livre)
                        return true;
                }
            return false;
        }

        [Fact]
        public void BlockManiaNoTrialAbreOPopupEForaDeleTemLevelClearTerremotoEGameOverComRanking() {
            var j = NoPlayMenu();
            j.Aperta(Keys.Down);
            j.Aperta(Keys.Down);
            j.Aperta(Keys.Enter);
            j.AteEstado(GameStates.DemoPopUp, 60);
            j.Quadros(20);
            j.Aperta(Keys.Escape);
            j.AteEstado(GameStates.MenuPlay, 60);
            Guide.SimulateTrialMode = false;
            try {
                // The play menu kept Block Mania selected.
                j.Aperta(Keys.Enter);
                j.AteEstado(GameStates.BlockMania_HowToPlay, 600);
                j.Ate(() => j.TelaPool.Blockmania_HowToPlay.Estado == EstadoTela.Normal, 600, "block mania how to play");
                j.Aperta(Keys.Enter);
                j.AteEstado(GameStates.Playing, 600);
                var jogo = Assert.IsType<BlockMania>(Mundo.CenarioAtual);
                Assert.Equal(9, Mundo.LimiteX);
                // Eight rounds on empty cells destroy nothing; the level then rises.
                for (int i = 0; i < 8; i++) {
                    Assert.True(PoeEmLugarLivre());
                    JogaRodada(j);
                }
                Assert.Equal(10, jogo.Vida);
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
                j.Ate(() => j.TelaPool.GameOver.Estado == EstadoTela.Normal, 600, "game over");
                j.Aperta(Keys.Enter);
                j.AteEstado(GameStates.Menu, 60);
                j.Quadros(30);
                Assert.Equal(GameStates.Menu, j.state);
            } finally {
                Guide.SimulateTrialMode = true;
            }
        }

        [Fact]
        public void RankingFicaComDezEmOrdemSemOMenor() {
            var ranking = InfoJogo.CreateInfoJogo().RankingQuickPlay;
            Mundo.AdicionaRanking(ranking, new Rank { nome = "a", score = 450 });
            Mundo.AdicionaRanking(ranking, new Rank { nome = "b", score = 50 });
            Assert.Equal(new[] { 200, 300, 400, 450, 500, 600, 700, 800, 900, 1000 }, ranking.ConvertAll(r => r.score));
        }
    }
}
