/*
 * Plays the sideways slide between two menu screens over the animated city background. The
 * constructor wires a shared start handler plus one for the chosen direction, which sets the start
 * offset and the background speed. OnUpdate moves PosX across a screen width over TEMPO_MOVE while
 * scaling the background, clamps at the far edge and stops the background, then leaves on the next
 * update. OnDraw places the parent and its destination side by side from PosX.
 */
using GameCore;
using PeldaDor;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace CityRain
{
    class PlacasTrans : TelaCityRain
    {
        internal enum eOperacao{Entrando, Saindo};
        const int TEMPO_MOVE = 500;
        const float RATIO_MOVE_FUNDO = 0.5f;
        const float RATIO_CRESCE_FUNDO = 0.2f;

        float PosX;
        eOperacao OperacaoAtual;

        /// <summary>
        /// Direction sign: -1 when entering (PosX falls from SCREEN_WIDTH to 0), +1 when leaving
        /// (PosX rises from 0 to SCREEN_WIDTH).
        /// </summary>
        int Mod;

        internal PlacasTrans(CityRain game, eOperacao operacao)
            : base(game)
        {
            EstadoJogo = GameStates.Menu;

            OnIniciarEntrada += new PeldaDor.Tela.OnEvento(MainMenu_Trans_OnIniciarEntrada);
            OperacaoAtual = operacao;
            if (operacao == eOperacao.Saindo)
                OnIniciarEntrada += new PeldaDor.Tela.OnEvento(MainMenu_Saida_OnIniciarEntrada);
            else
                OnIniciarEntrada += new PeldaDor.Tela.OnEvento(MainMenu_Entrada_OnIniciarEntrada);
        }

        void AjustarVelCidade()
        {
            // The background scrolls opposite to Mod: +2.048 when entering, -2.048 when leaving.
            TelaPool.FundoCidade.VelBase = -Mod * 2.048f;
        }

        void MainMenu_Trans_OnIniciarEntrada()
        {
            TelaPool.FundoCidade.Animar = true;
        }

        void MainMenu_Entrada_OnIniciarEntrada()
        {
            Mod = -1;
            PosX = CityRain.SCREEN_WIDTH;
            AjustarVelCidade();
        }

        void MainMenu_Saida_OnIniciarEntrada()
        {
            Mod = 1;
            PosX = 0;
            AjustarVelCidade();
        }

        protected override void OnUpdate(GameTime gameTime)
        {
            base.OnUpdate(gameTime);
            // Animar is cleared by the clamp below, so Sair runs on the update after the slide
            // reaches its edge.
            if (TelaPool.FundoCidade.Animar)
            {
                PosX += Mod * CityRain.RegraDe3(TEMPO_MOVE, CityRain.SCREEN_WIDTH, gameTime.ElapsedGameTime.Milliseconds);
                // Entering shrinks the background ratio by RATIO_CRESCE_FUNDO across the move;
                // leaving grows it by the same amount.
                TelaPool.FundoCidade.RatioGeral += Mod * CityRain.RegraDe3(TEMPO_MOVE, RATIO_CRESCE_FUNDO, gameTime.ElapsedGameTime.Milliseconds);
            }
            else
                Sair(null);

            switch (OperacaoAtual)
            {
                case eOperacao.Entrando:
                    if (PosX < 0)
                    {
                        PosX = 0;
                        TelaPool.FundoCidade.Animar = false;
                    }
                    break;
                case eOperacao.Saindo:
                    if (PosX > CityRain.SCREEN_WIDTH)
                    {
                        PosX = CityRain.SCREEN_WIDTH;
                        TelaPool.FundoCidade.Animar = false;
                    }
                    break;
            }
            TelaPool.FundoCidade.Update(gameTime, PeldaDor.Tela.EstadoTela.Normal);
        }

        protected override void OnDraw()
        {
            switch (OperacaoAtual)
            {
                case eOperacao.Entrando:
                    DesenharDuasTelas(Pai.Destino, Pai);
                    break;
                case eOperacao.Saindo:
                    DesenharDuasTelas(Pai, Pai.Destino);
                    break;
            }
        }

        void DesenharDuasTelas(PeldaDor.Tela esq, PeldaDor.Tela dir)
        {
            Vp.SalvarEstado();
            TelaPool.FundoCidade.Draw(PeldaDor.Tela.EstadoTela.Normal);
            Vp.RecuperarEstado();

            Vp.SalvarEstado();
            // The left screen moves 1.5 times as fast as PosX: at PosX 100 it is drawn at x -150
            // while the right screen is drawn at x 924.
            Vp.SetPos(-(int)(PosX * 1.5), 0);
            esq.Draw(PeldaDor.Tela.EstadoTela.Normal);
            Vp.SetPos(1024 - (int)PosX, 0);
            dir.Draw(PeldaDor.Tela.EstadoTela.Normal);
            Vp.RecuperarEstado();
        }
    }
}
