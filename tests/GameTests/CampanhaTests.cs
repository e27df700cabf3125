using System;
using System.Collections.Generic;
using System.Linq;
using GameCore;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Xunit;
using GameStates = global::CityRain.GameStates;
using EstadoTela = global::PeldaDor.Tela.EstadoTela;

namespace GameTests {
    /// <summary>
    /// The campaign from the main menu: level choice (trial limit), the first level's briefing,
    /// quests read, completed and failed, level complete and game over.
    /// </summary>
    [Collection("Jogo")]
    public class CampanhaTests : IDisposable {
        readonly JogoFixture f;
        // The profile is shared by every test: its campaign progress is put back afterwards.
        readonly bool[] fases;
        readonly List<List<long>> tempos;
        readonly List<eConstrEspeciais> especiais;

        public CampanhaTests(JogoFixture f) {
            this.f = f;
            fases = (bool[])Memoria.ProfileAtual.FasesLiberadas.Clone();
            tempos = Memoria.ProfileAtual.TempoLevels.Select(t => t.ToList()).ToList();
            especiais = Mundo.EspeciaisDestravadas.ToList();
        }

        public void Dispose() {
            Array.Copy(fases, Memoria.ProfileAtual.FasesLiberadas, fases.Length);
            for (int i = 0; i < tempos.Count; i++) {
                Memoria.ProfileAtual.TempoLevels[i].Clear();
                Memoria.ProfileAtual.TempoLevels[i].AddRange(tempos[i]);
            }
            Mundo.EspeciaisDestravadas.Clear();
            Mundo.EspeciaisDestravadas.AddRange(especiais);
            Memoria.SaveInfo();
        }

        static void LiberaNiveis(int quantos) {
            for (int i = 0; i < Memoria.ProfileAtual.FasesLiberadas.Length; i++)
                Memoria.ProfileAtual.FasesLiberadas[i] = i < quantos;
        }

        static void EsperaTela(JogoDeTeste j, PeldaDor.Tela tela) {
            j.Ate(() => tela.Estado == EstadoTela.Normal, 600, tela.GetType().Name);
        }

        /// <summary>Main menu → Play → Campaign; the menu opens on the last unlocked level.</summary>
        JogoDeTeste EntraNaCampanha() {
            var j = f.NoMenu();
            j.Aperta(Keys.Down);
            j.Aperta(Keys.Enter);
            j.AteEstado(GameStates.MenuPlay, 600);
            EsperaTela(j, j.TelaPool.PlayMenu);
            j.Aperta(Keys.Enter);
            j.AteEstado(GameStates.SelecionarCampanha, 600);
            EsperaTela(j, j.TelaPool.CampaignMenu);
            return j;
        }

        /// <summary>Confirm on the level strip, the tips, then play.</summary>
        static void JogaNivel(JogoDeTeste j) {
            j.Aperta(Keys.Enter);
            j.AteEstado(GameStates.Dicas, 600);
            j.AteEstado(GameStates.Playing, 900);
        }

        /// <summary>Drops the falling piece at (x, y), fast, and waits for the round to end.</summary>
        static void SoltaEm(JogoDeTeste j, int x, int y) {
            int rodada = Mundo.rodada;
            Mundo.Pa_X = x;
            Mundo.Pa_Y = y;
            j.Aperta(Keys.Enter);
            j.Ate(() => Mundo.rodada != rodada, 600, "round end");
        }

        /// <summary>Drops the piece where all its cells land on free grass.</summary>
        static void SoltaEmLugarLivre(JogoDeTeste j) {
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
                    if (livre) {
                        SoltaEm(j, x, y);
                        return;
                    }
                }
            Assert.Fail("no free place for the piece");
        }

        /// <summary>The quest slides in by itself, is read to its last objective and closed.</summary>
        static void LeMissao(JogoDeTeste j) {
            j.AteEstado(GameStates.InicioMissao, 300);
            j.Aperta(Keys.Enter);
            j.Ate(() => Mundo.MissaoAtual.listObjetivos.Last().Tempo >= 1000, 600, "objectives shown");
            j.Aperta(Keys.Escape);
            j.AteEstado(GameStates.Playing, 300);
            Assert.True(Mundo.MissaoAtual.Lido);
        }

        /// <summary>The quest result banner, confirmed once it has stopped.</summary>
        static void ConfirmaFimMissao(JogoDeTeste j) {
            j.AteEstado(GameStates.FimMissao, 10);
            j.Quadros(60);
            j.Aperta(Keys.Enter);
            j.Ate(() => j.state != GameStates.FimMissao, 120, "quest result left");
        }

        static void VoltaAoMenu(JogoDeTeste j) {
            EsperaTela(j, j.TelaPool.CampaignMenu);
            j.Aperta(Keys.Escape);
            j.AteEstado(GameStates.MenuPlay, 600);
            EsperaTela(j, j.TelaPool.PlayMenu);
            j.Aperta(Keys.Escape);
            j.AteEstado(GameStates.Menu, 600);
        }

        [Fact]
        public void PrimeiroNivel_BriefingComoJogarETutorial() {
            LiberaNiveis(1);
            var j = EntraNaCampanha();
            Assert.Equal(0, j.TelaPool.CampaignMenu.IdxLevelSel);
            j.Aperta(Keys.Enter);
            j.AteEstado(GameStates.IntroBriefing, 300);
            // Six messages: the first press shows a message whole, the second moves on.
            for (int i = 0; i < 12 && j.state == GameStates.IntroBriefing; i++)
                j.Aperta(Keys.Enter);
            j.AteEstado(GameStates.HowTo, 300);
            for (int pagina = 0; pagina < 3; pagina++) {
                EsperaTela(j, j.TelaPool.HowToPlay);
                j.Aperta(Keys.Enter);
            }
            j.AteEstado(GameStates.Playing, 300);
            Assert.IsType<Level1>(Mundo.CenarioAtual);
        }

        [Fact]
        public void Trial_Nivel5AbreOPopupENivel4Joga() {
            LiberaNiveis(5);
            var j = EntraNaCampanha();
            Assert.Equal(4, j.TelaPool.CampaignMenu.IdxLevelSel);
            // Level 6 is locked: the strip does not move onto it.
            j.Aperta(Keys.Right);
            Assert.Equal(4, j.TelaPool.CampaignMenu.IdxLevelSel);
            j.Aperta(Keys.Enter);
            j.AteEstado(GameStates.DemoPopUp, 60);
            j.Quadros(30);
            j.Aperta(Keys.Escape);
            j.AteEstado(GameStates.SelecionarCampanha, 60);
            EsperaTela(j, j.TelaPool.CampaignMenu);
            j.Aperta(Keys.Left);
            j.Quadros(30);
            JogaNivel(j);
            Assert.IsType<Level4>(Mundo.CenarioAtual);
        }

        [Fact]
        public void MissaoFalhadaComCastigoLevaAoGameOver() {
            LiberaNiveis(2);
            var j = EntraNaCampanha();
            JogaNivel(j);
            Assert.IsType<Level2>(Mundo.CenarioAtual);
            SoltaEmLugarLivre(j);
            LeMissao(j);
            Assert.IsType<Lv2_Q1>(Mundo.MissaoAtual);
            // The quest box reopens it on demand.
            j.Aperta(Keys.Q);
            LeMissao(j);
            // Its last round: the next round's check fails it.
            Mundo.MissaoAtual.Tempo = Mundo.rodada - Mundo.MissaoAtual.RodadaInicio + 1;
            SoltaEmLugarLivre(j);
            Assert.Equal(eResMissao.Fracassou, Mundo.MissaoAtual.EstadoMissao);
            ConfirmaFimMissao(j);
            j.AteEstado(GameStates.GameOver, 10);
            Assert.Equal(eEventoJogo.FalhouMissao, Mundo.EstadoJogo);
            EsperaTela(j, j.TelaPool.GameOver);
            j.Aperta(Keys.Enter);
            j.AteEstado(GameStates.SelecionarCampanha, 300);
            Assert.False(Memoria.ProfileAtual.FasesLiberadas[2]);
            VoltaAoMenu(j);
        }

        [Fact]
        public void Nivel6_DuasMissoesCompletasLiberamONivel7EGuardamOTempo() {
            Guide.SimulateTrialMode = false;
            try {
                LiberaNiveis(6);
                // Level 2's second quest unlocks the recycling cooperative.
                if (!Mundo.EspeciaisDestravadas.Contains(eConstrEspeciais.Recicladora))
                    Mundo.EspeciaisDestravadas.Add(eConstrEspeciais.Recicladora);
                Mundo.EspeciaisDestravadas.Remove(eConstrEspeciais.BancoFederal);
                var j = EntraNaCampanha();
                Assert.Equal(5, j.TelaPool.CampaignMenu.IdxLevelSel);
                JogaNivel(j);
                Assert.IsType<Level6>(Mundo.CenarioAtual);
                // Inside the police station's reach: the first pieces are a school, then a house.
                SoltaEm(j, 3, 4);
                LeMissao(j);
                Assert.IsType<Lv6_Q1>(Mundo.MissaoAtual);
                // Savings for both specials; the cooperative comes after the house.
                Mundo.Caixa += 1300;
                Assert.True(Mundo.comprarConstr(eConstrEspeciais.Recicladora));
                for (int i = 0; i < 3 && !(Mundo.PecaAtual[0] is Comercio); i++) {
                    j.Aperta(Keys.X);
                    j.Quadros(30);
                }
                Assert.IsType<Comercio>(Mundo.PecaAtual[0]);
                SoltaEm(j, 4, 5);
                Assert.False(Mundo.comprarConstr(eConstrEspeciais.BancoFederal));
                SoltaEm(j, 4, 7);
                Assert.Equal(eResMissao.Completou, Mundo.MissaoAtual.EstadoMissao);
                ConfirmaFimMissao(j);
                LeMissao(j);
                Assert.IsType<Lv6_Q2>(Mundo.MissaoAtual);
                // The first quest's reward: the federal bank can now be bought.
                Assert.True(Mundo.comprarConstr(eConstrEspeciais.BancoFederal));
                SoltaEmLugarLivre(j);
                SoltaEmLugarLivre(j);
                Assert.Equal(eResMissao.Completou, Mundo.MissaoAtual.EstadoMissao);
                // Leaving the result for the level complete screen (issue 8).
                ConfirmaFimMissao(j);
                j.AteEstado(GameStates.LevelComplete, 10);
                Assert.True(Memoria.ProfileAtual.FasesLiberadas[6]);
                List<long> tempos = Memoria.ProfileAtual.TempoLevels[5];
                Assert.Equal(Mundo.tempoCenario.Ticks, tempos[0]);
                Assert.Equal(5, tempos.Count);
                EsperaTela(j, j.TelaPool.LevelComplete);
                j.Aperta(Keys.Enter);
                j.AteEstado(GameStates.SelecionarCampanha, 300);
                Assert.Equal(6, j.TelaPool.CampaignMenu.IdxLevelSel);
                VoltaAoMenu(j);
            } finally {
                Guide.SimulateTrialMode = true;
            }
        }
    }
}
