/*
 * Slides two screens across the display over a fixed time, with one screen replacing the other.
 * The constructor and each entry call SetaDirecao to set the start position, end limit, sign and
 * travel size for the direction. OnUpdate then moves Pos by Deslocamento times Mod on each frame
 * and calls Sair once Pos passes Limite. OnDraw draws TelaEsq offset by Pos and TelaDir one screen
 * size further along, with the shared city background drawn behind sideways slides and between the
 * screens for vertical ones.
 */
using GameCore;
using PeldaDor;
using Microsoft.Xna.Framework;


namespace CityRain
{
    internal class TransicaoSimples : TelaCityRain
    {
        internal enum eDirecao
        {
            DireitaParaEsquerda,
            EsquerdaParaDireita,
            CimaParaBaixo,
            BaixoParaCima
        }
        /// <summary>
        /// Transition length in milliseconds; SetaDirecao uses it to match the background speed to
        /// the slide.
        /// </summary>
        const int TEMPO_TRANSICAO = 500;

        Tela TelaDir, TelaEsq;


        eDirecao Direcao;
        int Limite,Tamanho;
        int Mod;
        float Pos;

        internal TransicaoSimples(CityRain game, eDirecao dir, Tela telaDir, Tela telaEsq)
            : base(game)
        {
            Direcao = dir;
            TelaDir = telaDir;
            TelaEsq = telaEsq;

            SetaDirecao();

            this.OnIniciarEntrada += new Tela.OnEvento(TransicaoSimples_OnIniciarEntrada);
            this.OnFimSaida += new Tela.OnEvento(TransicaoSimples_OnFimSaida);
        }

        /// <summary>
        /// Resets the slide state. Pos runs from its start toward Limite in the direction of Mod,
        /// covering 1024 in the horizontal cases and 720 in the vertical ones. For
        /// DireitaParaEsquerda, Mod is -1 and VelBase becomes -(-1)*1024/500 = 2.048; for
        /// EsquerdaParaDireita it is -2.048; vertical slides set the background speed to 0.
        /// </summary>
        private void SetaDirecao()
        {
            switch (Direcao)
            {
                case eDirecao.DireitaParaEsquerda:
                    Pos = 0;
                    Limite = -1024;
                    Mod = -1;
                    TelaPool.FundoCidade.VelBase = -Mod * 1024f / TEMPO_TRANSICAO;
                    Tamanho = 1024;
                    break;
                case eDirecao.EsquerdaParaDireita:
                    Pos = -1024;
                    Limite = 0;
                    Mod = 1;
                    TelaPool.FundoCidade.VelBase = -Mod * 1024f / TEMPO_TRANSICAO;
                    Tamanho = 1024;
                    break;

                case eDirecao.BaixoParaCima:
                    Pos = 0;
                    Limite = -720;
                    Mod = -1;
                    TelaPool.FundoCidade.VelBase =0; 
                    Tamanho = 720;
                    break;
                case eDirecao.CimaParaBaixo:
                    Pos = -720;
                    Limite = 0;
                    Mod = 1;
                    TelaPool.FundoCidade.VelBase = 0;
                    Tamanho = 720;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Runs SetaDirecao again so that a transition entered more than once starts from its first
        /// position, not where the last run stopped.
        /// </summary>
        void TransicaoSimples_OnIniciarEntrada()
        {
            switch (Direcao)
            {
                case eDirecao.DireitaParaEsquerda:
                case eDirecao.EsquerdaParaDireita:
                    TelaPool.FundoCidade.Animar = true;
                    break;
                
            }

            SetaDirecao();
        }

        /// <summary>
        /// Turns off the background animation that the entry handler turned on for sideways slides.
        /// </summary>
        void TransicaoSimples_OnFimSaida()
        {
            TelaPool.FundoCidade.Animar = false;
        }



        /// <summary>
        /// Converts elapsed milliseconds into a distance through CityRain.RegraDe3, from the 500 ms
        /// time and the travel size Tamanho; OnUpdate applies the sign.
        /// </summary>
        float Deslocamento(int milisegs)
        {
            const float TEMPO_TRANSICAO = 500.0f;


            return CityRain.RegraDe3(TEMPO_TRANSICAO, Tamanho, milisegs);
        }



        protected override void OnDraw()
        {
            base.OnDraw();

            switch (Direcao)
            {
                case eDirecao.DireitaParaEsquerda:
                case eDirecao.EsquerdaParaDireita:
                    TelaPool.FundoCidade.Draw(Tela.EstadoTela.Normal);
                    break;
            }

            


            // RecuperarEstado at the end is paired with this call, so the X and Y changes below
            // hold only for these draws.
            Vp.SalvarEstado();

            switch (Direcao)
            {
                case eDirecao.DireitaParaEsquerda:
                case eDirecao.EsquerdaParaDireita:
                    Vp.X = (int)Pos;                    
                    break;
                case eDirecao.CimaParaBaixo:
                case eDirecao.BaixoParaCima:
                    Vp.Y = (int)Pos;
                    break;              
            }
           
            TelaEsq.Draw(Tela.EstadoTela.Normal);

            switch (Direcao)
            {
                case eDirecao.DireitaParaEsquerda:
                case eDirecao.EsquerdaParaDireita:
                    // Places TelaDir one screen size after TelaEsq; for example, with a horizontal
                    // Pos of -512, TelaEsq is drawn at X -512 and TelaDir at X 512.
                    Vp.X =(int)(Tamanho+ Pos);
                    break;
                case eDirecao.CimaParaBaixo:
                case eDirecao.BaixoParaCima:
                    Vp.Y =(int)( Tamanho + Pos);
                    break;              
            }

            switch (Direcao)
            {
              
                case eDirecao.CimaParaBaixo:
                case eDirecao.BaixoParaCima:
                    TelaPool.FundoCidade.Draw(Tela.EstadoTela.Normal);
                    break;

                
            }

            TelaDir.Draw(Tela.EstadoTela.Normal);

            

            Vp.RecuperarEstado();            
        }

        protected override void OnUpdate(GameTime gameTime)
        {
            base.OnUpdate(gameTime);
            // The background is updated on every frame, whatever the direction.
            TelaPool.FundoCidade.Update(gameTime, EstadoTela.Normal);

            Pos += Deslocamento(gameTime.ElapsedGameTime.Milliseconds) * Mod;

            // Directions with Mod -1 end when Pos drops to Limite, and those with Mod 1 end when
            // it rises to it; Pos can pass Limite by up to one frame's step.
            switch(Direcao)
            {
                case eDirecao.DireitaParaEsquerda:
                case eDirecao.BaixoParaCima:
                    if (Pos <= Limite)
                    {
                        this.Sair();
                    }
                    break;
                case eDirecao.EsquerdaParaDireita:
                case eDirecao.CimaParaBaixo:
                    if (Pos >= Limite)
                    {
                        this.Sair();
                    }
                    break;
              
                default:
                    break;
            }
        }
    }
}
