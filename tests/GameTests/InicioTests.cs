namespace GameTests {
    [Collection("Jogo")]
    public class InicioTests {
        readonly JogoFixture f;
        public InicioTests(JogoFixture f) { this.f = f; }

        [Fact]
        public void LogosLoadingEPressStartLevamAoMenuComProfile() {
            // The fixture started the game: Loading waited for the pad, Start led to the menu.
            Assert.True(f.EsperouPressStart);
            Assert.Equal(GameStates.Menu, f.Jogo.state);
            Assert.Equal("Player", Memoria.ProfileAtual.Nome);
            Assert.True(File.Exists(Memoria.ArqSalvo));
        }
    }
}
