namespace GameTests {
    /// <summary>
    /// Rules of the city, played through Mundo's own round: a piece is put over a cell and falls
    /// until it lands (Mundo.passaTick), as in play. GameCore state is static, hence the collection.
    /// </summary>
    [Collection("Jogo")]
    public class RegrasTests {
        readonly JogoFixture f;
        public RegrasTests(JogoFixture f) {
            this.f = f;
            JogoDeTeste.CarregaTextos();
        }

        // Grass everywhere and a river along the last row, 200 rounds, no quests.
        class Campo : Cenario {
            protected override void Configurar() {
                QuantAguaPotavel = 30;
                base.Configurar();
                NumRounds = 200;
                for (int x = 0; x < 11; x++)
                    for (int y = 0; y < 11; y++)
                        Terra[x, y] = y == 10 ? Terreno.CriaRio() : Terreno.CriaGrama();
            }
        }

        static void NovoCampo() {
            Mundo.CenarioAtual = new Campo();
            Mundo.carregaFase();
        }

        /// <summary>Drops the given piece (or the current one) over (x, y) until it lands.</summary>
        static void Cai(int x, int y, Peca peca = null) {
            if (peca != null) {
                Mundo.PecaAtual = new Peca[] { peca };
                Mundo.modsPeca = new mod[1];
            }
            Mundo.Pa_X = x;
            Mundo.Pa_Y = y;
            Mundo.movDesce();
            while (Mundo.passaTick()) { }
        }

        [Fact]
        public void FabricaSobeDeNivelEFiltroAoLadoCortaOCO2() {
            NovoCampo();
            Industria fabrica = new Industria();
            Cai(5, 5, fabrica);
            Assert.Same(fabrica, Mundo.GetConstr(5, 5));
            Assert.Equal(new[] { 5, 5, 20, 15, -5 }, new[] { fabrica.Emprego, fabrica.Lixo, fabrica.CO2, fabrica.Faturamento, fabrica.Energia });
            Cai(5, 5, new Industria());
            Assert.Equal(2, fabrica.Nivel);
            Assert.Equal(40, fabrica.CO2);

            // The filter factory covers its own cell on the round it lands, its neighbours the next.
            Cai(5, 6, new FabricaFiltro());
            Assert.NotNull(Mundo.FabricaFiltros);
            Assert.False(fabrica.TemFiltro);
            Cai(0, 0, new Residencia());
            Assert.True(fabrica.TemFiltro);
            Assert.Equal(20, fabrica.CO2);
        }

        [Fact]
        public void JardimBotanicoCaiComSeusQuatroAuxiliaresELevaOsJuntoAoSerDestruido() {
            NovoCampo();
            Mundo.filaEspeciais.Enqueue(eConstrEspeciais.JardimBotanico);
            Cai(0, 0, new Residencia());
            Assert.IsType<JardimBotanico>(Mundo.proxPeca[0]);
            Cai(0, 2, new Residencia());
            Assert.Equal(5, Mundo.PecaAtual.Length);
            Cai(5, 5);
            Assert.IsType<JardimBotanico>(Mundo.GetConstr(5, 5));
            Assert.IsType<JardimBotanico_1>(Mundo.GetConstr(5, 6));
            Assert.IsType<JardimBotanico_2>(Mundo.GetConstr(5, 4));
            Assert.IsType<JardimBotanico_3>(Mundo.GetConstr(6, 5));
            Assert.IsType<JardimBotanico_4>(Mundo.GetConstr(4, 5));
            // Only the garden itself counts as a special building.
            Assert.Equal(new[] { typeof(JardimBotanico) }, Mundo.listaEspeciais);

            Cai(5, 5, new Comercio());
            Assert.IsType<Comercio>(Mundo.GetConstr(5, 5));
            Assert.All(new[] { Mundo.GetConstr(5, 6), Mundo.GetConstr(5, 4), Mundo.GetConstr(6, 5), Mundo.GetConstr(4, 5) }, Assert.Null);
            Assert.Empty(Mundo.listaEspeciais);
        }

        [Fact]
        public void NoticiasDeEducacaoESaudeValemEnquantoOsNumerosDaCidadePedem() {
            NovoCampo();
            Noticia educacaoAlta = Noticia.ListNot[(int)eCodNoticia.EducacaoAlta];
            Noticia saudeBaixa = Noticia.ListNot[(int)eCodNoticia.SaudeBaixa];
            // Past round 30 with no home out of a school's reach: good school news.
            Mundo.rodada = 31;
            Cai(0, 0, new Escola());
            Assert.Contains(educacaoAlta, Mundo.NovasNoticias);
            Assert.DoesNotContain(saudeBaixa, Mundo.NovasNoticias);
            Assert.Equal(Mundo.Textos.GetString(eStrings.Not14), educacaoAlta.Mensagem);

            // Seven homes with no hospital: health news; the school news is no longer true.
            int[][] casas = { new[] { 3, 3 }, new[] { 4, 3 }, new[] { 5, 3 }, new[] { 6, 3 }, new[] { 7, 3 }, new[] { 3, 4 } };
            foreach (int[] c in casas)
                Mundo.setConstr(c[0], c[1], new Residencia());
            Cai(4, 4, new Residencia());
            Assert.Contains(saudeBaixa, Mundo.NovasNoticias);
            List<Noticia> lidas = new List<Noticia>();
            for (Noticia n; (n = Mundo.LerNoticia()) != null;)
                lidas.Add(n);
            Assert.Contains(saudeBaixa, lidas);
            Assert.DoesNotContain(educacaoAlta, lidas);
            Assert.DoesNotContain(educacaoAlta, Mundo.NovasNoticias);
            Assert.Contains(saudeBaixa.Mensagem, new[] { Mundo.Textos.GetString(eStrings.Not11), Mundo.Textos.GetString(eStrings.Not12), Mundo.Textos.GetString(eStrings.Not13) });

            // A hospital reaching every home ends it.
            Cai(5, 5, new Hospital());
            Assert.False(saudeBaixa.AindaValida());
        }

        [Fact]
        public void ReservaAmbientalMostraSeuTextoEVoltaComoElaMesmaAoDesfazerARodada() {
            NovoCampo();
            Assert.Equal(Mundo.Textos.GetString(eStrings.DescEnvReserve), new Reflorestar().TextoIlust);
            Mundo.filaEspeciais.Enqueue(eConstrEspeciais.ReservaAmbiental);
            Cai(0, 0, new Residencia());
            Assert.IsType<Reflorestar>(Mundo.proxPeca[0]);
            // Undo puts the waiting special back at the head of the queue, and the next round
            // makes it the next piece again.
            Mundo.CenarioAtual.voltarCenario();
            Assert.Equal(eConstrEspeciais.ReservaAmbiental, Mundo.filaEspeciais.Peek());
            Cai(0, 0, new Residencia());
            Assert.IsType<Reflorestar>(Mundo.proxPeca[0]);
        }

        [Fact]
        public void EspeciaisDestruidosDesfazemOQueFizeramAoCairEContam() {
            NovoCampo();
            Cai(5, 5, new ArvoreVida());
            Assert.Equal(new[] { 2, 2 }, new[] { Mundo.eficComer, Mundo.eficIndus });
            Cai(5, 5, new Comercio());
            Assert.IsType<Comercio>(Mundo.GetConstr(5, 5));
            Assert.Equal(new[] { 0, 0 }, new[] { Mundo.eficComer, Mundo.eficIndus });

            // A hydro plant on the river counts as destroyed, as every other building does.
            Cai(5, 10, new Hidro());
            int destruidas = Mundo.EstatisticaQuickPlay.ConstrucoesDestruidas;
            Mundo.GetConstr(5, 10).destruir();
            Assert.Equal(destruidas + 1, Mundo.EstatisticaQuickPlay.ConstrucoesDestruidas);
        }

        delegate void Troca(ref Peca p, ref List<Type> l);

        [Fact]
        public void TrocarAPecaAndaUmPassoNaSuaListaNosDoisSentidos() {
            Troca[] frente = { Civil.mudarPecaAtual, Energia.mudarPecaAtual, Prefeitura.mudarPecaAtual };
            Troca[] tras = { Civil.mudarPecaAtualCont, Energia.mudarPecaAtualCont, Prefeitura.mudarPecaAtualCont };
            for (int familia = 0; familia < frente.Length; familia++) {
                Peca p = null;
                List<Type> l = new List<Type>();
                frente[familia](ref p, ref l);
                List<Type> inicio = l.ToList();
                for (int i = 0; i < inicio.Count; i++) {
                    Type antes = p.GetType();
                    frente[familia](ref p, ref l);
                    Assert.Equal(l[(l.IndexOf(antes) + 1) % l.Count], p.GetType());
                }
                Assert.Equal(inicio, l);
                tras[familia](ref p, ref l);
                Assert.Equal(inicio.Last(), p.GetType());
                Assert.Equal(inicio.Last(), l[0]);
            }
        }

        [Fact]
        public void NiveisSemMissaoOuSemLugarParaElaSeguemJogando() {
            // Level 11's only quest is over: the next pieces come from the level as usual.
            Mundo.CenarioAtual = new Level11();
            Mundo.carregaFase();
            Mundo.missoesFinalizadas.Add(eTodasMissoes.Lv11_Q1);
            Mundo.MissaoAtual = null;
            Cai(0, 0, new Residencia());
            Assert.NotNull(Mundo.proxPeca);

            // Level 1's block quest finds row 7 full: it waits, with no marker shown.
            Mundo.CenarioAtual = new Level1();
            Mundo.carregaFase();
            Mundo.missoesFinalizadas.AddRange(new[] { eTodasMissoes.Lv1_Q1, eTodasMissoes.Lv1_Q2, eTodasMissoes.Lv1_Q3, eTodasMissoes.Lv1_Q4 });
            Mundo.MissaoAtual = null;
            for (int x = 0; x < Mundo.LimiteX; x++)
                Mundo.setConstr(x, 7, new Residencia());
            Assert.False(Mundo.CenarioAtual.GeraMissao());
            Assert.Null(Mundo.MissaoAtual);
            Assert.False(Mundo.MostraX);
        }

        [Fact]
        public void AcaoDisparaUmaVezPorToqueERepeteSoQuandoPedida() {
            JogoDeTeste j = f.NoMenu();
            int toques = 0, repeticoes = 0;
            // Down held for one second on the main menu, the actions read after each frame.
            JogoDeTeste.Teclas.Add(Keys.Down);
            try {
                for (int i = 0; i < 60; i++) {
                    j.Quadro();
                    if (j.InputPool.AcaoDown(false)) toques++;
                    if (j.InputPool.AcaoDown(true)) repeticoes++;
                }
            } finally {
                JogoDeTeste.Teclas.Remove(Keys.Down);
            }
            j.Quadro();
            Assert.Equal(1, toques);
            Assert.InRange(repeticoes, 4, 30);
            Assert.False(j.InputPool.AcaoDown(true));
            Assert.Equal(GameStates.Menu, j.state);
        }
    }
}
