/*
 * Drives a screen through a small state machine in which an optional Entrada child plays the entry
 * transition and an optional Saida child plays the exit. Entrar and Sair start those transitions,
 * and while one runs, Update and Draw go to the child instead of the screen. A child that finishes
 * calls its parent's FimFilho, which ends the parent's entry or completes its exit. A screen with
 * no parent enters its Destino once its exit completes. Events mark the start and end of entry and
 * exit.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace PeldaDor
{
    internal abstract class Tela
    {
        #region ControleEstadosTela

        /// <summary>
        /// Suspenso and Normal both run the screen's own OnUpdate and OnDraw; Suspenso is set once
        /// an exit completes.
        /// </summary>
        internal enum EstadoTela { Suspenso = 0, Normal = 1, Entrando = 2, Saindo = 3 }
        private EstadoTela _estado;

        #endregion

        #region Delegates

        protected delegate void OnEvento();
        protected event OnEvento OnIniciarEntrada;
        protected event OnEvento OnFimEntrada;
        protected event OnEvento OnIniciarSaida;
        protected event OnEvento OnFimSaida;

        #endregion

        #region Classe

        private Tela _entrada;
        private Tela _pai;
        private Tela _saida;

        internal virtual Tela Destino
        {
            get { return _destino; }
            set { _destino = value; }
        }

        internal virtual Tela Origem
        {
            get { return _origem; }
            set { _origem = value; }
        }

        
        private Tela _destino;
        private Tela _origem;

        protected Tela Entrada
        {
            get { return _entrada; }
            set
            {
                // Moves parenthood: the replaced child loses its parent and the new child gets
                // this screen as parent.
                AtualizaPai(_entrada, value);
                _entrada = value;
            }
        }
        protected Tela Saida
        {
            get { return _saida; }
            set
            {
                AtualizaPai(_saida, value);
                _saida = value;
            }
        }
        protected Tela Pai { get { return _pai; } }
        internal EstadoTela Estado { get { return _estado; } }
        #endregion

        #region Metodos

        private void AtualizaPai(Tela antiga, Tela nova)
        {
            if (antiga != null) antiga._pai = null;
            if (nova != null) nova._pai = this;
        }
        /// <summary>
        /// OnIniciarEntrada fires whether or not an Entrada child exists; without one, the screen
        /// goes straight to Normal and OnFimEntrada never fires.
        /// </summary>
        internal void Entrar(Tela origem)
        {
            #region Define Origem
            this.Origem = origem;
            #endregion

            #region ExecutaMetodoDelegate
            if (OnIniciarEntrada != null) OnIniciarEntrada();
            #endregion

            MudarEstado(_entrada, EstadoTela.Entrando);
        }
        protected void Sair(Tela destino = null)
        {
            #region Define Destino
            this.Destino = destino;
            #endregion

            #region ExecutaMetodoDelegate
            // OnIniciarSaida fires only when an exit child exists; without one, the exit completes
            // at once through TerminaTela.
            if (_saida!=null && OnIniciarSaida != null) OnIniciarSaida();
            #endregion

            MudarEstado(_saida, EstadoTela.Saindo);
            if(_saida==null) TerminaTela();
        }

        private void FimFilho()
        {
            #region Finaliza Tela Sufixo
            // Called by a child that has finished: an entry becomes Normal after OnFimEntrada, an
            // exit ends this screen, and other states do nothing.
            switch (this.Estado)
            {
                case EstadoTela.Entrando:
                    if (OnFimEntrada != null) OnFimEntrada();
                    this._estado = EstadoTela.Normal;
                    break;
                case EstadoTela.Saindo:
                    TerminaTela();
                    break;
            }
            #endregion
        }

        private void TerminaTela()
        {
            #region ExecutaMetodoDelegate
            // OnFimSaida handlers run before the state becomes Suspenso and before the destination
            // is entered.
            if (OnFimSaida != null) OnFimSaida();
            #endregion

            this._estado = EstadoTela.Suspenso;
            if (this.Pai != null)
            {
                Pai.FimFilho();
            }
            else
            {
                    if (this.Destino != null) this.Destino.Entrar(this);
                
            }
        }

        private void MudarEstado(Tela telaEstado, EstadoTela estado)
        {
            if (telaEstado != null)
            {
                this._estado = estado;
                // The child receives this screen's Origem, not this screen.
                telaEstado.Entrar(Origem);
            }
            else
            {
                this._estado = EstadoTela.Normal;
            }
        }

        internal void Draw(EstadoTela estado)
        {
            // MudarEstado sets Entrando and Saindo only when the child is non-null, so these calls
            // always have a child to use.
            switch (estado)
            {
                case EstadoTela.Entrando:
                    Entrada.Draw();
                    break;
                case EstadoTela.Suspenso:
                case EstadoTela.Normal:
                    OnDraw();
                    break;
                case EstadoTela.Saindo:
                    Saida.Draw();
                    break;
            }
        }
        internal void Draw()
        {
            this.Draw(Estado);
        }
        protected virtual void OnDraw()
        {
        }
        internal void Update(GameTime gameTime)
        {
            this.Update(gameTime, this.Estado);
        }
        internal void Update(GameTime gameTime, EstadoTela estado)
        {
            switch (estado)
            {
                case EstadoTela.Entrando:
                    Entrada.Update(gameTime);
                    break;
                case EstadoTela.Suspenso:
                case EstadoTela.Normal:
                    OnUpdate(gameTime);
                    break;
                case EstadoTela.Saindo:
                    Saida.Update(gameTime);
                    break;
            }
        }
        protected virtual void OnUpdate(GameTime gameTime)
        {
        }
        #endregion
    }
}
