/*
 * A landfill with three levels that stores up to five units of trash per level. The stored count
 * in lixos decides whether it accepts more and which image ImageManager shows. Its Lixo property,
 * fixed at 1, is separate from that stored count, and its stress equals its level.
 */
using System.Text;

namespace GameCore
{
    class Aterro:Prefeitura
    {
		private int lixos;

		internal Aterro()
		{
			tamX = 1;
			tamY = 1;
			nivel = 1;
            MaxNivel = 3;
            TextoIlust = Mundo.Textos.GetString(GameCore.eStrings.DescLandfill);
		}	

		public override string ToString()
		{
            return Mundo.Textos.GetString(GameCore.eStrings.NameLandfill);
		}

		internal override Construcao novaInstancia()
		{
			return new Aterro();
		}
        internal override int AguaSuja
        {
            get
            {
                return calcAguaSuja(Lixo);
            }
        }
        internal override int CO2
        {
            get
            {
                return calcCO2(Lixo);
            }
        }
		/// <summary>
		/// Once Nivel*5 is reached it returns false and leaves the count unchanged. The increment
		/// that reaches capacity posts one LandFillFull news item. At level 2, going from 9 to 10
		/// posts the news, and the next call returns false.
		/// </summary>
		internal bool adicionarLixo()
		{
			if( lixos == (Nivel * 5) )
				return false; 
			lixos++;
			if (lixos == (Nivel * 5) )
				Noticia.AddNoticia(eCodNoticia.LandFillFull, 0);
			
			return true;
		}
		internal override int Emprego
		{
			get
			{
				return 1;
			}
		}

		internal override int Energia
		{
			get
			{
				return 0;
			}
		}

		internal override int Extress
		{
			get
			{
                return Nivel;
			}
		}

		internal override int Faturamento
		{
			get
			{
				return 0;
			}
		}

		internal override int Lixo
		{
			get
			{
				return 1;
			}
		}

		internal int Lixos
		{
			get { return lixos; }
		}
    }
}
