using System.Text;

namespace GameCore
{
    /// <summary>
    /// noticia relativa a quando o pessoal se preocupa com o meio ambiente.
    /// </summary>
    class AmbienteAlto : Noticia
    {
        /// <summary>
        /// construtor
        /// </summary>
        internal AmbienteAlto()
        {
            Humor = eHumor.Feliz;
        }

        /// <summary>
        /// retorna o texto da mensagem.
        /// </summary>
        internal override string Mensagem
        {
            get { return Mundo.Textos.GetString(eStrings.Not25); }
        }
        /// <summary>
        /// Valid only once the game has passed 40 rounds, with CO2 under 50, dirty water under 5
        /// and no Lixo anywhere on the map.
        /// </summary>
        internal override bool AindaValida()
        {
            if (Mundo.rodada < 40)
                return false;

            bool temLixo = false;
            // The scan stops at the first Lixo found, so a clean map costs one full pass over
            // LimiteX by LimiteY cells.
            for (int x = 0; x < Mundo.LimiteX && !temLixo; x++)
            {
                for (int y = 0; y < Mundo.LimiteY && !temLixo; y++)
                {
                    temLixo = Mundo.GetConstr(x, y) is Lixo;
                }
            }

            return (Mundo.CO2 < 50) && (Mundo.AguaSuja < 5) && !temLixo;
        }
    }
}
