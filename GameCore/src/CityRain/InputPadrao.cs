using System;
using GameLib;
using Microsoft.Xna.Framework.Input;

namespace CityRain
{
    // Game actions read from the keyboard, the controlling pad (InputHandler.IndiceControle)
    // and the mouse. The number keys 1-8 are left free for the pad stand-in.
    //
    // action                     keyboard          pad                      mouse
    // AcaoConfirma               Enter             A                        left click
    // AcaoCancelar               Escape            B
    // AcaoUp/Down/Left/Right     arrow keys        D-pad, left stick
    // AcaoComprar                B                 X
    // AcaoQuest                  Q                 Y
    // AcaoAjuda                  F1                Back
    // AcaoGiroEsq / AcaoGiroDir  Z / X             LB / RB                  wheel up / down
    // AcaoVoltarTempo            R                 left trigger
    // AcaoDiminuirVelocidadeCaida S                right trigger
    // AcaoComprarJogo            B                 X
    // AcaoFullScreen             Alt+Enter, F11
    //
    // Space is not a confirm key because CaixaTexto types it; F12 and PrintScreen take
    // screenshots. The bool argument is InputHandler's repeticao: false (the default) is a fresh
    // press only, true also repeats while held. Pad buttons are fresh presses only, except
    // LB/RB, which repeat on a timer of their own when asked to.
    internal class InputPadrao {
        const float GATILHO = 0.5f;
        const int ATRASO_REPETICAO = 200;

        private readonly InputHandler input;
        private long proximoGiroEsq, proximoGiroDir;

        internal InputPadrao(InputHandler input) {
            this.input = input;
        }

        internal int MouseX { get { return input.MouseState.X; } }
        internal int MouseY { get { return input.MouseState.Y; } }

        internal bool MoveuMouse() {
            return input.MouseMoved();
        }

        internal bool TeclaPressionada(Keys tecla) {
            return input.VerificaTecla(tecla, false);
        }

        internal bool AcaoConfirma(bool repeticao = false) {
            return input.VerificaTecla(Keys.Enter, repeticao) || input.verificaBotao(Buttons.A)
                || input.MouseClicked(eMouseButton.Left);
        }

        internal bool AcaoCancelar(bool repeticao = false) {
            return input.VerificaTecla(Keys.Escape, repeticao) || input.verificaBotao(Buttons.B);
        }

        internal bool AcaoUp(bool repeticao = false) { return Direcao(Keys.Up, eDirection.Up, repeticao); }
        internal bool AcaoDown(bool repeticao = false) { return Direcao(Keys.Down, eDirection.Down, repeticao); }
        internal bool AcaoLeft(bool repeticao = false) { return Direcao(Keys.Left, eDirection.Left, repeticao); }
        internal bool AcaoRight(bool repeticao = false) { return Direcao(Keys.Right, eDirection.Right, repeticao); }

        internal bool AcaoComprar(bool repeticao = false) {
            return input.VerificaTecla(Keys.B, repeticao) || input.verificaBotao(Buttons.X);
        }

        internal bool AcaoQuest(bool repeticao = false) {
            return input.VerificaTecla(Keys.Q, repeticao) || input.verificaBotao(Buttons.Y);
        }

        internal bool AcaoAjuda(bool repeticao = false) {
            return input.VerificaTecla(Keys.F1, repeticao) || input.verificaBotao(Buttons.Back);
        }

        internal bool AcaoGiroEsq(bool repeticao = false) {
            return input.VerificaTecla(Keys.Z, repeticao) || input.MouseWheel > 0
                || BotaoRepete(Buttons.LeftShoulder, repeticao, ref proximoGiroEsq);
        }

        internal bool AcaoGiroDir(bool repeticao = false) {
            return input.VerificaTecla(Keys.X, repeticao) || input.MouseWheel < 0
                || BotaoRepete(Buttons.RightShoulder, repeticao, ref proximoGiroDir);
        }

        internal bool AcaoVoltarTempo(bool repeticao = false) {
            return input.VerificaTecla(Keys.R, repeticao)
                || Gatilho(input.GamePadState.Triggers.Left, input.PreviousGamePadState.Triggers.Left);
        }

        internal bool AcaoDiminuirVelocidadeCaida(bool repeticao = false) {
            return input.VerificaTecla(Keys.S, repeticao)
                || Gatilho(input.GamePadState.Triggers.Right, input.PreviousGamePadState.Triggers.Right);
        }

        internal bool AcaoComprarJogo(bool repeticao = false) {
            return input.VerificaTecla(Keys.B, repeticao) || input.verificaBotao(Buttons.X);
        }

        // The frame in which this fires runs no screen update (CityRain.UpdateAndDraw.cs), so the Enter of
        // Alt+Enter does not also confirm.
        internal bool AcaoFullScreen() {
            KeyboardState teclado = input.KeyboardState;
            bool alt = teclado.IsKeyDown(Keys.LeftAlt) || teclado.IsKeyDown(Keys.RightAlt);
            return (alt && input.VerificaTecla(Keys.Enter, false)) || input.VerificaTecla(Keys.F11, false);
        }

        internal void AcaoInicioTerremoto() {
            GamePad.SetVibration(InputHandler.IndiceControle, 1.0f, 1.0f);
        }

        internal void AcaoFimTerremoto() {
            GamePad.SetVibration(InputHandler.IndiceControle, 0.0f, 0.0f);
        }

        // Keyboard and pad share one repeat timer in InputHandler, and a repeated check of an
        // idle device resets the repeat speed-up. So while one device is held, the idle one is
        // left unread; when both are idle both are read, which clears their repeat state.
        private bool Direcao(Keys tecla, eDirection direcao, bool repeticao) {
            if (!repeticao)
                return input.VerificaTecla(tecla, false) || input.VerificaDigitalOuAnalogico(direcao, false);

            bool teclado = input.KeyboardState.GetPressedKeys().Length > 0;
            bool pad = PadDirecionado();
            bool valor = false;
            if (teclado || !pad)
                valor = input.VerificaTecla(tecla, true);
            if (pad || !teclado)
                valor = input.VerificaDigitalOuAnalogico(direcao, true) || valor;
            return valor;
        }

        private bool PadDirecionado() {
            GamePadState pad = input.GamePadState;
            return pad.IsButtonDown(Buttons.DPadUp) || pad.IsButtonDown(Buttons.DPadDown)
                || pad.IsButtonDown(Buttons.DPadLeft) || pad.IsButtonDown(Buttons.DPadRight)
                || pad.IsButtonDown(Buttons.LeftThumbstickUp) || pad.IsButtonDown(Buttons.LeftThumbstickDown)
                || pad.IsButtonDown(Buttons.LeftThumbstickLeft) || pad.IsButtonDown(Buttons.LeftThumbstickRight);
        }

        // Fresh press of a pad button; with repeticao it fires again ATRASO_REPETICAO ms later
        // and then every InputHandler.RepeatTime ms while the button stays down.
        private bool BotaoRepete(Buttons botao, bool repeticao, ref long proximo) {
            long agora = Environment.TickCount64;
            if (input.verificaBotao(botao)) {
                proximo = agora + ATRASO_REPETICAO;
                return true;
            }
            if (repeticao && input.GamePadState.IsButtonDown(botao) && agora >= proximo) {
                proximo = agora + input.RepeatTime;
                return true;
            }
            return false;
        }

        // A trigger counts when it crosses half travel on this frame.
        private static bool Gatilho(float atual, float anterior) {
            return atual > GATILHO && anterior <= GATILHO;
        }
    }
}
