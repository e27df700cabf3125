namespace GameTests {
    /// <summary>
    /// The campaign from the main menu: level choice (trial limit), the first level's briefing,
    /// quests read, completed and failed, level complete and game over.
    /// </summary>
    [Collection("Jogo")]
    public class CampanhaTests : IDisposable {
        readonly JogoFixture f;
        // The profile's campaign progress, put back after each test.
        readonly IDisposable progresso = JogoDeTeste.GuardaProgresso();

        public CampanhaTests(JogoFixture f) {
            this.f = f;
        }

        public void Dispose() {
            progresso.Dispose();
        }

        /// <summary>Confirm on the level strip, the tips, then play.</summary>
        static void JogaNivel(JogoDeTeste j) {
            j.Aperta(Keys.Enter);
            j.AteEstado(GameStates.Dicas, 600);
            j.AteEstado(GameStates.Playing, 900);
        }

        /// <summary>Drops the falling piece at (x, y), fast, and waits for the round to end.</summary>
        static void SoltaEm(JogoDeTeste j, int x, int y) {
            Mundo.Pa_X = x;
            Mundo.Pa_Y = y;
            j.SoltaPeca();
        }

        /// <summary>Drops the piece where all its cells land on free grass.</summary>
        static void SoltaEmLugarLivre(JogoDeTeste j) {
            Assert.True(JogoDeTeste.PoeEmLugarLivre(), "no free place for the piece");
            j.SoltaPeca();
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
            j.EsperaTela(j.TelaPool.CampaignMenu);
            j.Aperta(Keys.Escape);
            j.AteEstado(GameStates.MenuPlay, 600);
            j.EsperaTela(j.TelaPool.PlayMenu);
            j.Aperta(Keys.Escape);
            j.AteEstado(GameStates.Menu, 600);
        }

        [Fact]
        public void PrimeiroNivel_BriefingComoJogarETutorial() {
            JogoDeTeste.LiberaNiveis(1);
            var j = f.NoMenu().EntraNaCampanha();
            Assert.Equal(0, j.TelaPool.CampaignMenu.IdxLevelSel);
            j.Aperta(Keys.Enter);
            j.AteEstado(GameStates.IntroBriefing, 300);
            // Six messages: the first press shows a message whole, the second moves on.
            for (int i = 0; i < 12 && j.state == GameStates.IntroBriefing; i++)
                j.Aperta(Keys.Enter);
            j.AteEstado(GameStates.HowTo, 300);
            for (int pagina = 0; pagina < 3; pagina++) {
                j.EsperaTela(j.TelaPool.HowToPlay);
                j.Aperta(Keys.Enter);
            }
            j.AteEstado(GameStates.Playing, 300);
            Assert.IsType<Level1>(Mundo.CenarioAtual);
        }

        [Fact]
        public void Trial_Nivel5AbreOPopupENivel4Joga() {
            JogoDeTeste.LiberaNiveis(5);
            var j = f.NoMenu().EntraNaCampanha();
            Assert.Equal(4, j.TelaPool.CampaignMenu.IdxLevelSel);
            // Level 6 is locked: the strip does not move onto it.
            j.Aperta(Keys.Right);
            Assert.Equal(4, j.TelaPool.CampaignMenu.IdxLevelSel);
            j.Aperta(Keys.Enter);
            j.FechaPopUpDaDemo(GameStates.SelecionarCampanha);
            j.EsperaTela(j.TelaPool.CampaignMenu);
            j.Aperta(Keys.Left);
            j.Quadros(30);
            JogaNivel(j);
            Assert.IsType<Level4>(Mundo.CenarioAtual);
        }

        [Fact]
        public void MissaoFalhadaComCastigoLevaAoGameOver() {
            JogoDeTeste.LiberaNiveis(2);
            var j = f.NoMenu().EntraNaCampanha();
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
            j.EsperaTela(j.TelaPool.GameOver);
            j.Aperta(Keys.Enter);
            j.AteEstado(GameStates.SelecionarCampanha, 300);
            Assert.False(Memoria.ProfileAtual.FasesLiberadas[2]);
            VoltaAoMenu(j);
        }

        [Fact]
        public void Nivel6_DuasMissoesCompletasLiberamONivel7EGuardamOTempo() {
            using (JogoDeTeste.ForaDoTrial()) {
                JogoDeTeste.LiberaNiveis(6);
                // Level 2's second quest unlocks the recycling cooperative.
                if (!Mundo.EspeciaisDestravadas.Contains(eConstrEspeciais.Recicladora))
                    Mundo.EspeciaisDestravadas.Add(eConstrEspeciais.Recicladora);
                Mundo.EspeciaisDestravadas.Remove(eConstrEspeciais.BancoFederal);
                var j = f.NoMenu().EntraNaCampanha();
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
                // Leaving the result for the level complete screen.
                ConfirmaFimMissao(j);
                j.AteEstado(GameStates.LevelComplete, 10);
                Assert.True(Memoria.ProfileAtual.FasesLiberadas[6]);
                List<long> tempos = Memoria.ProfileAtual.TempoLevels[5];
                Assert.Equal(Mundo.tempoCenario.Ticks, tempos[0]);
                Assert.Equal(5, tempos.Count);
                j.EsperaTela(j.TelaPool.LevelComplete);
                j.Aperta(Keys.Enter);
                j.AteEstado(GameStates.SelecionarCampanha, 300);
                Assert.Equal(6, j.TelaPool.CampaignMenu.IdxLevelSel);
                VoltaAoMenu(j);
            }
        }
    }
}
