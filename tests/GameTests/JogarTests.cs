namespace GameTests {
    [Collection("Jogo")]
    public class JogarTests {
        readonly JogoFixture f;
        JogoDeTeste j;
        public JogarTests(JogoFixture f) { this.f = f; }

        static List<(int x, int y)> Grama() {
            var celulas = new List<(int x, int y)>();
            for (int x = 0; x < Mundo.LimiteX; x++)
                for (int y = 0; y < Mundo.LimiteY; y++)
                    if (Mundo.GetTerra(x, y).Tipo == eTipoTerreno.Grama && Mundo.GetConstr(x, y) == null)
                        celulas.Add((x, y));
            return celulas;
        }

        // Arrows take the falling piece to the cell (Left raises X, Down raises Y); Enter drops it.
        void Solta((int x, int y) celula) {
            for (int i = 0; i < 20 && Mundo.Pa_X != celula.x; i++)
                j.Aperta(Mundo.Pa_X < celula.x ? Keys.Left : Keys.Right);
            for (int i = 0; i < 20 && Mundo.Pa_Y != celula.y; i++)
                j.Aperta(Mundo.Pa_Y < celula.y ? Keys.Down : Keys.Up);
            Assert.Equal(celula, (Mundo.Pa_X, Mundo.Pa_Y));
            j.SoltaPeca();
        }

        // The special is unlocked in the profile, as a quest reward does, and bought by the game's
        // own call; after a first piece the centre lands with its bar full. Returns the grass cells.
        List<(int x, int y)> ConstroiCentro(eConstrEspeciais centro) {
            Mundo.EspeciaisDestravadas.Add(centro);
            Mundo.Caixa = 3000;
            Assert.True(Mundo.comprarConstr(centro));
            var grama = Grama();
            Solta(grama[0]);
            Solta(grama[1]);
            return grama;
        }

        [Fact]
        public void PecasMovemGiramCaemConstroemESobemDeNivel() {
            j = f.NoMenu().EntraNoQuickPlay();
            var grama = Grama();
            j.Aperta(Keys.Right);
            j.Aperta(Keys.Right);
            Assert.Equal(0, Mundo.Pa_X); // the board's edge stops the second step
            // A new game starts with a school; X turns it to the next of its family, Z back.
            Assert.IsType<Escola>(Mundo.PecaAtual[0]);
            j.Aperta(Keys.X);
            j.Quadros(30);
            Assert.IsType<Hospital>(Mundo.PecaAtual[0]);
            j.Aperta(Keys.Z);
            j.Quadros(30);
            Assert.IsType<Escola>(Mundo.PecaAtual[0]);
            double caixa = Mundo.Caixa;
            Solta(grama[0]);
            Assert.IsType<Escola>(Mundo.GetConstr(grama[0].x, grama[0].y));
            Assert.Equal(2, Mundo.rodada);
            Assert.Equal(caixa - 1, Mundo.Caixa); // a school costs 1 a round
            Assert.True(Mundo.score > 0);
            // The next piece, a house, dropped on the school destroys it: the news tells of it.
            var destruicao = Noticia.ListNot[(int)eCodNoticia.DestroiConstr];
            Solta(grama[0]);
            Assert.IsType<Residencia>(Mundo.GetConstr(grama[0].x, grama[0].y));
            Assert.Equal(1000, Mundo.Popu);
            Assert.Contains(destruicao, Mundo.NovasNoticias);
            // With no energy the next two pieces are power plants: the second levels up the first.
            Solta(grama[1]);
            Solta(grama[1]);
            var termica = Assert.IsType<Termica>(Mundo.GetConstr(grama[1].x, grama[1].y));
            Assert.Equal(2, termica.Nivel);
            j.Ate(() => termica.FumacaProduzida > 0, 120, "smoke");
            j.Ate(() => destruicao.Lida, 1500, "destroy news shown");
            j.SaiParaMenu();
        }

        [Fact]
        public void CompraEspecialNoCarrossel() {
            j = f.NoMenu().EntraNoQuickPlay();
            Mundo.Caixa = 250;
            j.Aperta(Keys.B);
            j.AteEstado(GameStates.Buy, 300);
            j.Quadros(90);
            // The ring opens on the fire station (every profile has it); Left turns to the
            // statue, still locked, so Enter buys nothing.
            j.Aperta(Keys.Left);
            j.Quadros(60);
            j.Aperta(Keys.Enter);
            j.Quadros(10);
            Assert.Equal(GameStates.Buy, j.state);
            Assert.Equal(250, Mundo.Caixa);
            j.Aperta(Keys.Right);
            j.Quadros(60);
            j.Aperta(Keys.Enter);
            j.AteEstado(GameStates.Playing, 300);
            Assert.Equal(50, Mundo.Caixa);
            Assert.IsType<Bombeiros>(Mundo.proxPeca[0]);
            Assert.Equal(1, Mundo.EstatisticaQuickPlay.EspeciaisCompradas);
            j.SaiParaMenu();
        }

        [Fact]
        public void TerremotoDerrubaPrediosEVoltaAoJogo() {
            j = f.NoMenu();
            using (JogoDeTeste.GuardaProgresso())
            using (JogoDeTeste.ForaDoTrial()) {
                // With levels 1-12 open the campaign menu opens on level 12, the one with earthquakes.
                JogoDeTeste.LiberaNiveis(12);
                j.EntraNaCampanha();
                j.Aperta(Keys.Enter);
                j.AteEstado(GameStates.Playing, 900);
                Assert.IsType<Level12>(Mundo.CenarioAtual);
                // Its first quest done and no disaster yet: the end of the round brings the quake.
                Mundo.missoesFinalizadas.Add(eTodasMissoes.Lv12_Q1);
                var noticia = Noticia.ListNot[(int)eCodNoticia.Terremoto];
                noticia.Lida = true;
                j.Aperta(Keys.Enter);
                j.AteEstado(GameStates.Terremoto, 600);
                var antes = (Construcao[,])Mundo.constr.Clone();
                j.Quadros(30);
                Assert.True(j.SaltoPool.Pulando);
                j.AteEstado(GameStates.Playing, 600);
                Assert.False(j.SaltoPool.Pulando);
                // Each building falls to rubble or stands (police and trash always stand); with
                // 29 others on this map, all standing has odds of 1 in 2^29.
                int caidos = 0;
                for (int x = 0; x < Mundo.TAM_X; x++)
                    for (int y = 0; y < Mundo.TAM_Y; y++) {
                        Construcao a = antes[x, y], d = Mundo.GetConstr(x, y);
                        if (a == null || a is Policia || a is Lixo)
                            Assert.Same(a, d);
                        else if (a != d) {
                            Assert.IsType<Escrombos>(d);
                            caidos++;
                        }
                    }
                Assert.True(caidos > 0);
                Assert.False(noticia.Lida);
                j.SaiParaMenu();
            }
        }

        [Fact]
        public void CentroDeUrbanismoDesfazARodada() {
            j = f.NoMenu().EntraNoQuickPlay();
            try {
                var grama = ConstroiCentro(eConstrEspeciais.CentroUrbanismo);
                Assert.Equal(15, Mundo.energiaBack);
                double caixa = Mundo.Caixa;
                Solta(grama[2]);
                Assert.NotNull(Mundo.GetConstr(grama[2].x, grama[2].y));
                // R: board, cash and round go back to before that piece, which falls again.
                j.Aperta(Keys.R);
                Assert.Null(Mundo.GetConstr(grama[2].x, grama[2].y));
                Assert.Equal(caixa, Mundo.Caixa);
                Assert.Equal(3, Mundo.rodada);
                Assert.Equal(0, Mundo.energiaBack);
                // With the bar empty R does nothing; each round charges it by one.
                Solta(grama[2]);
                j.Aperta(Keys.R);
                Assert.NotNull(Mundo.GetConstr(grama[2].x, grama[2].y));
                Assert.Equal(1, Mundo.energiaBack);
                j.SaiParaMenu();
            } finally {
                Mundo.EspeciaisDestravadas.Remove(eConstrEspeciais.CentroUrbanismo);
            }
        }

        [Fact]
        public void CentroBurocraticoReduzAQuedaPorUmaRodada() {
            j = f.NoMenu().EntraNoQuickPlay();
            try {
                var grama = ConstroiCentro(eConstrEspeciais.CentroBurocratico);
                Assert.Equal(7, Mundo.PoderDiminuirVelocidade);
                double velocidade = Mundo.VelCaida;
                j.Aperta(Keys.S);
                Assert.Equal(velocidade / 2, Mundo.VelCaida);
                double altura = Mundo.Pa_Altura;
                j.Quadros(10);
                Assert.Equal(altura + 10 * velocidade / 2, Mundo.Pa_Altura, 6);
                j.Aperta(Keys.S); // the bar is empty now
                Assert.Equal(velocidade / 2, Mundo.VelCaida);
                // The next round restores the speed and starts recharging the bar.
                Solta(grama[2]);
                Assert.Equal(velocidade, Mundo.VelCaida);
                Assert.Equal(1, Mundo.PoderDiminuirVelocidade);
                j.SaiParaMenu();
            } finally {
                Mundo.EspeciaisDestravadas.Remove(eConstrEspeciais.CentroBurocratico);
            }
        }

        [Fact]
        public void ClaraoDoRaioDeServicoApagaEVoltaSemSaltos() {
            // A police, hospital or school upgrade flashes its service area: the blue of the
            // tint goes 255 → 0 → 255 as the radius timer counts down from 1000 ms to 0.
            Jogo jogo = f.Jogo;
            var raio = (short[,])JogoDeTeste.Campo(jogo, "radius");
            MethodInfo calculaCor = typeof(Jogo).GetMethod("CalculaCor", BindingFlags.NonPublic | BindingFlags.Instance);
            int anterior = 255;
            try {
                for (short tempo = 1000; tempo >= 0; tempo -= 10) {
                    raio[0, 0] = tempo;
                    int azul = ((Color)calculaCor.Invoke(jogo, new object[] { 0, 0 })).B;
                    Assert.InRange(azul - anterior, -6, 6);
                    if (tempo == 500)
                        Assert.Equal(0, azul);
                    anterior = azul;
                }
                Assert.Equal(255, anterior);
            } finally {
                raio[0, 0] = -1;
            }
        }
    }
}
