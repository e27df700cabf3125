using System.Text.RegularExpressions;
using ePosSprites = global::CityRain.ePosSprites;

namespace GameTests {
    /// <summary>
    /// The data files the game reads: its texts, the screen positions and the credits.
    /// </summary>
    [Collection("Jogo")]
    public class DadosTests {
        readonly JogoFixture f;
        public DadosTests(JogoFixture f) { this.f = f; }

        [Fact]
        public void TextosCaemNosSeusLugaresEOIdiomaNomeiaAPasta() {
            JogoDeTeste.CarregaTextos();
            Assert.Equal("English", Mundo.Textos.GetString(eStrings.Language));
            Assert.Equal("Factory", Mundo.Textos.GetString(eStrings.NameFactory));
            // Every slot has its text, up to the last one.
            Assert.All(Enum.GetValues<eStrings>().Where(s => s < eStrings.TOTAL),
                s => Assert.False(string.IsNullOrWhiteSpace(Mundo.Textos.GetString(s)), s.ToString()));
            Assert.Equal("Contents/English/creditos.dat", Mundo.Textos.GetSprite("creditos.dat"));
            Assert.True(File.Exists(Mundo.Textos.GetSprite("creditos.dat")));
        }

        [Fact]
        public void TelasAchamSuasPosicoesECreditos() {
            // Every position the game's code asks for is in the file the game loaded at start.
            DirectoryInfo raiz = new DirectoryInfo(AppContext.BaseDirectory);
            while (!Directory.Exists(Path.Combine(raiz.FullName, "GameCore", "src")))
                raiz = raiz.Parent;
            IEnumerable<string> lidas = Directory.GetFiles(Path.Combine(raiz.FullName, "GameCore", "src"), "*.cs", SearchOption.AllDirectories)
                .SelectMany(a => Regex.Matches(File.ReadAllText(a), @"ePosSprites\.(\w+)").Select(m => m.Groups[1].Value))
                .Distinct();
            Assert.NotEmpty(lidas);
            Assert.All(lidas, nome => Assert.True(f.Jogo.PosSprites._posicoes.ContainsKey(Enum.Parse<ePosSprites>(nome)), nome));

            // Each credits group is a title followed by its names.
            var grupos = (List<List<string>>)JogoDeTeste.Campo(f.Jogo.TelaPool.Creditos, "LstInformacoes");
            Assert.NotEmpty(grupos);
            Assert.All(grupos, g => Assert.True(g.Count >= 2 && g.All(t => !string.IsNullOrWhiteSpace(t)), string.Join("/", g)));
        }
    }
}
