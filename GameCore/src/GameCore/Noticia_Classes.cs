/*
 * Keeps one shared Noticia instance per eCodNoticia code in ListNot, indexed by the code's integer
 * value, and moves those instances in and out of Mundo.NovasNoticias. AddNoticia posts a news item
 * only when Mundo.emiteNoticia is set, the item is not already listed, and it is either new
 * (Rodada -1) or its expiry has passed. Members of ListVerifNot are appended at the end, while all
 * others are inserted at the front. VerificaNoticias polls each ListVerifNot entry's AindaValida
 * and offers the valid ones. Subclasses supply Humor, Mensagem and their own validity rule.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace GameCore
{
    // O código de cada notícia deve ser menor que o total de notícias, e as não utilizadas devem conter null.
    internal class Noticia
    {
        const int DURACAO_NOTICIA = 7000;
        internal const int INICIO_RECOLHER = 1000;
        private static List<Noticia> _listNoticias;
        internal static List<Noticia> ListNot
        {
            get { return Noticia._listNoticias; }
            set { Noticia._listNoticias = value; }
        }
        internal static List<int> listaTempoDuracao = new List<int>();
        internal bool IsTutorial { get; set; }
        internal bool SetarTutorial { get; set; }
        /// <summary>
        /// Holds the subset of ListNot that VerificaNoticias polls. Membership in this list also
        /// decides whether AddNoticia appends an item or puts it at the front.
        /// </summary>
        private static List<Noticia> ListVerifNot;
        int codigo;
        int duracao;
        bool lida;
        int rodada;
        internal enum eHumor
        {
            Feliz, Aff, Aflita, Brava, Furiosa, Pisca
        }
        internal eHumor Humor = eHumor.Feliz;

        /// <summary>
        /// ListNot is first filled with MAXIMO null slots so that each code can be assigned by
        /// index. Codes given no instance here stay null. Terremoto gets a plain Noticia, whose
        /// Mensagem is the empty string.
        /// </summary>
        static Noticia()
        {
            ListNot = new List<Noticia>((int)eCodNoticia.MAXIMO);
            for (int i = 0; i < (int)eCodNoticia.MAXIMO; i++)
                ListNot.Add(null);
            ListVerifNot = new List<Noticia>();

            ListNot[(int)eCodNoticia.AmbienteAlto] = new AmbienteAlto();
            ListNot[(int)eCodNoticia.ConstrEnergeticaCara] = new ConstrEnergeticaCara();
            ListNot[(int)eCodNoticia.ArPoluido] = new ArPoluido();
            ListNot[(int)eCodNoticia.CaixaBaixo] = new CaixaBaixo();
            ListNot[(int)eCodNoticia.EducacaoAlta] = new EducacaoAlta();
            ListNot[(int)eCodNoticia.EducacaoBaixa] = new EducacaoBaixa();
            ListNot[(int)eCodNoticia.EmpregoBaixo] = new EmpregoBaixo();
            ListNot[(int)eCodNoticia.PrazerAlto] = new PrazerAlto();
            ListNot[(int)eCodNoticia.PrazerBaixo] = new PrazerBaixo();
            ListNot[(int)eCodNoticia.RioSujo] = new RioSujo();
            ListNot[(int)eCodNoticia.SaudeAlta] = new SaudeAlta();
            ListNot[(int)eCodNoticia.SaudeBaixa] = new SaudeBaixa();
            ListNot[(int)eCodNoticia.SegurancaAlta] = new SegurancaAlta();
            ListNot[(int)eCodNoticia.SegurancaBaixa] = new SegurancaBaixa();
            ListNot[(int)eCodNoticia.JogouLixo] = new JogouLixo();
            ListNot[(int)eCodNoticia.DestroiConstr] = new DestroiConstr();
            ListNot[(int)eCodNoticia.ConstrLonge] = new ConstrLonge();
            ListNot[(int)eCodNoticia.MuitoLixo] = new MuitoLixo();
            ListNot[(int)eCodNoticia.NaoCompraConstr] = new NaoCompraConstr();
            ListNot[(int)eCodNoticia.NaoEmpilha] = new NaoEmpilha();
            ListNot[(int)eCodNoticia.NaoTrocouConstr] = new NaoTrocouConstr();
            ListNot[(int)eCodNoticia.PrimeiraQuest] = new PrimeiraQuest();
            ListNot[(int)eCodNoticia.LandFillFull] = new LandFillFull();
            ListNot[(int)eCodNoticia.Introducao] = new Introducao();
            ListNot[(int)eCodNoticia.ConstruirX] = new ConstruirX();
            ListNot[(int)eCodNoticia.ConstruirXErro] = new ConstruirXErro();
            ListNot[(int)eCodNoticia.MudarPecaCaindo] = new MudarPecaCaindo();
            ListNot[(int)eCodNoticia.ConstruirPertoErrado] = new ConstruirPertoErrado();
            ListNot[(int)eCodNoticia.AumentarNivel] = new AumentarNivel();
            ListNot[(int)eCodNoticia.AumentarNivelErro] = new AumentarNivelErro();
            ListNot[(int)eCodNoticia.ComoComprar] = new ComoComprar();
            ListNot[(int)eCodNoticia.ComoComprarErro] = new ComoComprarErro();
            ListNot[(int)eCodNoticia.ComoInformacoes] = new ComoInformacoes();
            ListNot[(int)eCodNoticia.ConstruirHidroErro] = new ConstruirHidroErro();
            ListNot[(int)eCodNoticia.ConstruirAterroErro] = new ConstruirAterroErro();
            ListNot[(int)eCodNoticia.JogarLixoErro] = new JogarLixoErro();
            ListNot[(int)eCodNoticia.CriaBlock] = new CriaBlock();
            ListNot[(int)eCodNoticia.CriaBlockErro] = new CriaBlockErro();
            ListNot[(int)eCodNoticia.Terremoto] = new Noticia();

            // VerificaNoticias checks and appends entries in this order, so within one call the
            // high-indicator news land in NovasNoticias before the low ones and the complaints.
            ListVerifNot.Add(ListNot[(int)eCodNoticia.PrazerAlto]);
            ListVerifNot.Add(ListNot[(int)eCodNoticia.SaudeAlta]);
            ListVerifNot.Add(ListNot[(int)eCodNoticia.AmbienteAlto]);
            ListVerifNot.Add(ListNot[(int)eCodNoticia.EducacaoAlta]);
            ListVerifNot.Add(ListNot[(int)eCodNoticia.SegurancaAlta]);
            ListVerifNot.Add(ListNot[(int)eCodNoticia.CaixaBaixo]);
            ListVerifNot.Add(ListNot[(int)eCodNoticia.ConstrEnergeticaCara]);
            ListVerifNot.Add(ListNot[(int)eCodNoticia.ArPoluido]);
            ListVerifNot.Add(ListNot[(int)eCodNoticia.EmpregoBaixo]);
            ListVerifNot.Add(ListNot[(int)eCodNoticia.RioSujo]);
            ListVerifNot.Add(ListNot[(int)eCodNoticia.EducacaoBaixa]);
            ListVerifNot.Add(ListNot[(int)eCodNoticia.PrazerBaixo]);
            ListVerifNot.Add(ListNot[(int)eCodNoticia.SaudeBaixa]);
            ListVerifNot.Add(ListNot[(int)eCodNoticia.SegurancaBaixa]);
            ListVerifNot.Add(ListNot[(int)eCodNoticia.MuitoLixo]);
            ListVerifNot.Add(ListNot[(int)eCodNoticia.NaoCompraConstr]);
            ListVerifNot.Add(ListNot[(int)eCodNoticia.NaoEmpilha]);
            ListVerifNot.Add(ListNot[(int)eCodNoticia.NaoTrocouConstr]);            
        }

        /// <summary>
        /// Resets every entry to unread and Rodada -1, which makes AddNoticia treat each item as
        /// new again regardless of its expiry.
        /// </summary>
        internal static void renovaNoticias()
        {
            for (int i = _listNoticias.Count - 1; i >= 0; i--)
            {
                Noticia not = _listNoticias[i];
                not.lida = false;
                not.Rodada = -1;
            }
        }

        /// <summary>
        /// Remove uma notícia da lista Mundo.NovasNoticias
        /// </summary>
        /// <param name="not">Enumerador com o código da notícia</param>
        internal static void RemoveNoticia(eCodNoticia not)
        {
            // ListNot holds the only instance for each code. Clearing IsTutorial on the listed
            // item therefore clears it on the shared object that later AddNoticia calls reuse. If
            // the item is not listed, nothing changes.
            int index = Mundo.NovasNoticias.IndexOf(Noticia.ListNot[(int)not]);

            if (index >= 0)
                Mundo.NovasNoticias[index].IsTutorial = false;

            Mundo.NovasNoticias.Remove(Noticia.ListNot[(int)not]);
        }

        /// <summary>
        /// Adiciona uma notícia na lista Mundo.NovasNoticias
        /// </summary>
        /// <param name="not">Código da notícia</param>
        /// <param name="tempoExpira">Número de rodadas até a notícia poder ser adicionada novamente</param>
        /// <returns></returns>
        internal static bool AddNoticia(eCodNoticia not, int tempoExpira = 0)
        {
            // Looks up the shared instance by code and forwards it. With the default expiry of 0,
            // an item whose Rodada is set can return only once Mundo.rodada is greater than that
            // Rodada.
            return Noticia.AddNoticia(Noticia.ListNot[(int)not], tempoExpira);
        }

        /// <summary>
        /// Adiciona uma notícia na lista Mundo.NovasNoticias
        /// </summary>
        /// <param name="not">Notícia que será adicionada</param>
        /// <param name="tempoExpira">Número de rodadas até a notícia poder ser adicionada novamente</param>
        internal static bool AddNoticia(Noticia @not, int tempoExpira)
        {
            if (Mundo.emiteNoticia)
            {
                // Example: with Rodada 10 and tempoExpira 30, the test passes only once
                // Mundo.rodada is 41 or more. With Rodada -1 the second condition always lets the
                // item through.
                if (((@not.Rodada + tempoExpira) < Mundo.rodada || @not.Rodada == -1)) //notícia nova na lista
                {
                    if (!Mundo.NovasNoticias.Contains(@not))
                    {
                        // Posting marks the item unread again. Items outside ListVerifNot, such as
                        // tutorial hints and error messages, go to index 0 ahead of anything
                        // already waiting.
                        @not.Lida = false;
                        //notícias verificadas pelo verifica noticia vão na lista na ordem em
                        //que foram adicionadas
                        if (!Noticia.ListVerifNot.Contains(@not))
                            Mundo.NovasNoticias.Insert(0, @not);
                        else
                            Mundo.NovasNoticias.Add(@not);

                        // Returns true only when the item was actually inserted. It returns false
                        // when emission is off, the expiry test fails, or the item is already
                        // listed.
                        return true;
                    }
                }
            }
            return false;
        }

        internal static bool VerificaNoticias()
        {
            bool retorno = false;

            // Each valid entry is offered with a 30-round expiry. retorno becomes true if any
            // entry was valid, even when AddNoticia then declines it as a duplicate or as not yet
            // expired.
            for (int i = 0; i < ListVerifNot.Count; i++)
                if (ListVerifNot[i].AindaValida())
                {
                    Noticia.AddNoticia(ListVerifNot[i], 30);
                    retorno = true;
                }
            return retorno;
        }

        /// <summary>
        /// Every news item starts unread with Rodada -1, so its first AddNoticia passes the expiry
        /// test. Duracao defaults to 6000, not DURACAO_NOTICIA.
        /// </summary>
        internal Noticia()
        {
            this.IsTutorial = false;
            this.SetarTutorial = false;
            Codigo = 0;
            this.Lida = false;
            this.Rodada = -1;
            this.Duracao = 6000;
        }        
        
        /// <summary>
        /// The base rule treats the item as always valid. Subclasses override it to tie the item to
        /// world state that VerificaNoticias reads.
        /// </summary>
        internal virtual bool AindaValida()
        {
            return true;
        }

        internal int Rodada
        {
            get { return this.rodada; }
            set { this.rodada = value; }
        }

        internal int Codigo
        {
            set { this.codigo = value; }
        }

        internal int Duracao
        {
            get { return this.duracao; }
            set { this.duracao = value; }
        }

        internal bool Lida
        {
            get { return this.lida; }
            set { this.lida = value; }
        }

        /// <summary>
        /// The base message is empty, and ToString forwards to Mensagem, so subclasses without an
        /// override render as an empty string.
        /// </summary>
        internal virtual string Mensagem
        {
            get { return ""; }
        }

        public override string ToString()
        {
            return Mensagem;
        }
    }

    internal class PrimeiraQuest : Noticia
    {
        public PrimeiraQuest()
        {
        }
    }

    internal class Criminalidade_Alta : Noticia
    {
        public Criminalidade_Alta()
        {
        }

        /// <summary>
        /// Valid only while Mundo.Crimes is above 6, that is from 7 upward.
        /// </summary>
        internal override bool AindaValida()
        {
            return Mundo.Crimes > 6;
        }
    }

    internal class AumentarNivelErro : Noticia
    {
        internal AumentarNivelErro()
        {
            // Shown with the Aflita mood instead of the default Feliz.
            this.Humor = eHumor.Aflita;
        }

        internal override string Mensagem
        {
            get { return Mundo.Textos.GetString(eStrings.Not44); }
        }

        internal override bool AindaValida()
        {
            // Valid only while the scenario is a Level1 and the current mission is Lv1_Q3 whose
            // first objective is still incomplete. The cast-free access works because
            // listObjetivos is read through the Missao base.
            return Mundo.CenarioAtual is Level1
                && Mundo.MissaoAtual is Lv1_Q3
                && !Mundo.MissaoAtual.listObjetivos[0].completou;
        }
    }

    internal class Aprov_Governo_Baixa : Noticia
    {
        public Aprov_Governo_Baixa()
        {
        }

        internal override bool AindaValida()
        {
            // Valid while Mundo.aprovPovo is below 30, so a value of exactly 30 no longer triggers
            // it.
            return Mundo.aprovPovo < 30;
        }
    }
}
