/*
 * Keeps the current and previous keyboard, gamepad and mouse states and answers per-frame input
 * queries from them. The constructor registers the instance as the IInputHandler game service.
 * Initialize primes the current states. Each Update then copies current to previous, polls all
 * three devices, and advances two timers: tempo for held-input repeat and TempoAnalogPress for
 * stick pushes. Query methods either compare current with previous state to report a fresh press,
 * or, with repeticao set, run a repeat cycle whose flags and tempo are shared with Update. Queries
 * must therefore be made after Update in the same frame.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace GameLib
{
    /// <summary>
    /// Input Handling Component, manages all input.
    /// </summary>
    public class InputHandler : GameComponent, IInputHandler
    {
        /// <summary>
        /// Sentinel for TempoAnalogPress meaning the stick has stayed centred long enough that the
        /// next push may fire again.
        /// </summary>
        const int PRONTO_ANALOG = -1;
        /// <summary>
        /// Once TempoAnalogPress, which counts from the start of a push through the hold and the
        /// release, exceeds this many milliseconds with the stick centred, it is set to
        /// PRONTO_ANALOG.
        /// </summary>
        const int TEMPO_ANALOG_INICIA = 100;
        #region Fields

		KeyboardState previousKeyState, keyState;

		GamePadState previousGamePadState, gamePadState;

        MouseState previousMouseState, mouseState;
		
		/// <summary>
		/// t0 is the delay in milliseconds before the first repeat, dt the current gap between
		/// later repeats, and initialDT the value dt returns to when input is released.
		/// </summary>
		int t0, dt, initialDT;
		
		/// <summary>
		/// Static, so every InputHandler polls the same controller; a change takes effect at the
		/// next Update.
		/// </summary>
		static PlayerIndex _indiceControle;

        Point mousePosition;

        long tempoAnalogPress;
        #endregion
        #region Properties
        #region IInputHandler Members

        public static PlayerIndex IndiceControle
		{
			get { return _indiceControle; }
			set { _indiceControle = value; }
		}


		/// <summary>
        /// Current Keyboard State
        /// </summary>
		public KeyboardState KeyboardState
		{
			get { return keyState; }
		}
		/// <summary>
		/// Last Keyboard State
		/// </summary>
		public KeyboardState PreviousKeyboardState
		{
			get { return previousKeyState; }
		}

        /// <summary>
        /// Current GamePad State
        /// </summary>
        public GamePadState GamePadState
        {
            get { return gamePadState; }
        }
        /// <summary>
        /// Last GamePad State
        /// </summary>
        public GamePadState PreviousGamePadState
        {
            get { return previousGamePadState; }
        }
        

        /// <summary>
        /// Current Mouse State
        /// </summary>
        public MouseState MouseState
        {
            get { return mouseState; }
            // A state set here only lasts until the next Update, which moves it into
            // PreviousMouseState and polls the mouse again.
            set { mouseState = value; }
        }
        /// <summary>
        /// Last Mouse State
        /// </summary>
        public MouseState PreviousMouseState
        {
            get { return previousMouseState; }
        }

		#endregion
		#endregion

		#region Initialization

        /// <summary>
        /// Creates a new instance of InputHandler
        /// </summary>
        public InputHandler(Game game, int t0, int dt) : base(game)
        {
			game.Services.AddService(typeof(IInputHandler), this);
            // The constructor takes (t0, dt) while SetRepeatTimes takes (dt, t0), hence the
            // swapped order here.
            SetRepeatTimes(dt, t0);
		}

		/// <summary>
		/// Fills the current states once so that the first Update's previous states hold real
		/// readings instead of defaults.
		/// </summary>
		public override void Initialize()
		{
			keyState = Keyboard.GetState();
			gamePadState = GamePad.GetState(_indiceControle);
            mouseState = Mouse.GetState();
			base.Initialize();
		}

		#endregion
		/// <summary>
		/// Each repeat shortens dt by decRepeatTime, down to minRepeatTime; for example dt=100
		/// gives gaps of 100, 80, 60, 50, 50 ms.
		/// </summary>
		private int minRepeatTime = 50, decRepeatTime = 20;
		/// <summary>
		/// Milliseconds of game time since GetPressedChar last returned a character; it keeps
		/// growing while idle, so the first keypress after a pause is returned at once.
		/// </summary>
		private int timer = 0;
		/// <summary>
		/// Minimum gap in milliseconds between characters returned by GetPressedChar.
		/// </summary>
		private int interval = 200;
		
		public int MouseWheel
		{
            // ScrollWheelValue is cumulative, so this difference is only the scrolling done
            // between the last two polls.
            get { return mouseState.ScrollWheelValue - previousMouseState.ScrollWheelValue; }
		}
		public Point MousePosition
		{
			get { return mousePosition; }
		}
		public bool Acelerate
		{
			get { return acelerate; }
			set { acelerate = value; }
		}
		public int RepeatTime
		{
			get { return dt; }
		}
		/// <summary>
		/// Milliseconds counted toward the next repeat; one counter is shared by the keyboard and
		/// gamepad repeat queries.
		/// </summary>
		int tempo = 0;
		/// <summary>
		/// primeira and segunda track the keyboard repeat stage, primeiraPad and segundaPad the
		/// gamepad one; the first of each is set by the initial press, the second once the t0 delay
		/// has passed.
		/// </summary>
		bool primeira = false, primeiraPad = false, segunda = false, segundaPad = false;
		bool acelerate = false;
		private void DecreaseRepeatTime()
		{
			dt -= decRepeatTime;
			if (dt < minRepeatTime)
				dt = minRepeatTime;
		}
		
		public bool MouseChanged()
		{
			// Compares the whole state, so a wheel turn or a button change counts as well as
			// movement.
			if (mouseState != previousMouseState)
				return true;
			return false;
		}
		public bool MouseMoved()
		{
			if (MouseState.X != PreviousMouseState.X || MouseState.Y != PreviousMouseState.Y)
				return true;
			return false;
		}
		
		/// <summary>
		/// ButtonState has Released below Pressed, so current less than previous means the button
		/// went from pressed to released: the click is reported on release.
		/// </summary>
		public bool MouseClicked(eMouseButton button)
		{
			switch (button)
			{
				case eMouseButton.Left:
					return MouseState.LeftButton < PreviousMouseState.LeftButton;
					
				case eMouseButton.Middle:
					return MouseState.MiddleButton < PreviousMouseState.MiddleButton;
					
				case eMouseButton.Right:
					return MouseState.RightButton < PreviousMouseState.RightButton;
			}
			return false;
		}
        public override void Update(GameTime gameTime)
        {
            // Accumulates game time for GetPressedChar's typing interval.
            timer += gameTime.ElapsedGameTime.Milliseconds;
            // Poll keyboard
            previousKeyState = keyState;

            // Poll xbox pad
            previousGamePadState = gamePadState;

            // Poll mouse
            previousMouseState = mouseState;
            // Berikan alla states till handlan
            keyState = Keyboard.GetState();
            gamePadState = GamePad.GetState(_indiceControle);
            mouseState = Mouse.GetState();
            mousePosition = new Point(mouseState.X, mouseState.Y);
			
			// While a repeat cycle is active, tempo either drops by the period it has reached or
			// gains this frame's milliseconds, never both. The query methods test tempo after
			// this, so the frame where tempo first reaches the period is the one that fires.
			// Example with dt=100 and 16 ms frames from tempo 12: 28, 44 and on to 108, which
			// fires and cuts dt to 80; the next Update subtracts 80, leaving 28.
			if (primeira || primeiraPad)
			{
				if (segunda || segundaPad)
				{
					if (tempo >= dt)
						tempo -= dt;
					else
						tempo += gameTime.ElapsedGameTime.Milliseconds;
				}
				else
				{	
					if (tempo >= t0)
						tempo -= t0;
					else
						tempo += gameTime.ElapsedGameTime.Milliseconds;
				}
			}
			// Any stick direction keeps TempoAnalogPress counting. After release it keeps counting
			// until it passes TEMPO_ANALOG_INICIA, then parks at PRONTO_ANALOG; for example, a
			// push released at 60 continues 76, 92, 108 while centred, then becomes -1.
			eDirection direcaoSoltou = DirAnalog(gamePadState);
			if (direcaoSoltou != eDirection.NENHUMA)
			{
				TempoAnalogPress += gameTime.ElapsedGameTime.Milliseconds;
			}
			else
			{
				if (TempoAnalogPress > TEMPO_ANALOG_INICIA)
					TempoAnalogPress = PRONTO_ANALOG;
				else if (TempoAnalogPress != PRONTO_ANALOG)
					TempoAnalogPress += gameTime.ElapsedGameTime.Milliseconds;
			}

            base.Update(gameTime);
		}

        public void SetRepeatTimes(int dt, int t0)
		{
			// Also resets initialDT, so the new dt is the one restored when input is released.
			initialDT = this.dt = dt;
			this.t0 = t0;
		}
        public long TempoAnalogPress { get => tempoAnalogPress; set => tempoAnalogPress = value; }

        /// <summary>
        /// Fires once per push: the first Update of a push lifts TempoAnalogPress from
        /// PRONTO_ANALOG or a low value to below 30, and setting it to 30 blocks further hits until
        /// the stick has been centred past TEMPO_ANALOG_INICIA.
        /// </summary>
        public bool VerificaAnalogico(eDirection d, bool repeticao)
        {
            if (PressedButtonAnalog(d, GamePadState))
            {
                if (TempoAnalogPress < 30 && TempoAnalogPress != PRONTO_ANALOG) {
                    TempoAnalogPress = 30;
                    return true;
                }
                return false;
            }
            return false;
        }
        private bool PressedButtonAnalog(eDirection d, GamePadState state)
        {
            Vector2 leftstick = state.ThumbSticks.Left;
            switch (d){
                case eDirection.Left:
                    // Components are compared with exact zero, so the straight directions need the
                    // other axis to read exactly 0; any mixed reading falls to a diagonal.
                    return leftstick.X < 0 && leftstick.Y == 0;
                case eDirection.Right:
                    return leftstick.X > 0 && leftstick.Y == 0;
                case eDirection.Up:
                    return leftstick.X == 0 && leftstick.Y > 0;
                case eDirection.TopLeft:
                    return leftstick.X < 0 && leftstick.Y > 0;
                case eDirection.TopRight:
                    return leftstick.X > 0 && leftstick.Y > 0;
                case eDirection.Down:
                    return leftstick.X == 0 && leftstick.Y < 0;
                case eDirection.BottomLeft:
                    return leftstick.X < 0 && leftstick.Y < 0;
                case eDirection.BottomRight:
                    return leftstick.X > 0 && leftstick.Y < 0;
                case eDirection.TOTAL:
                case eDirection.NENHUMA:
                    System.Diagnostics.Debug.Assert(false, "Essa opção nunca deve ser utilizada");
                    return false;
                default:
                    return false;
            }
        }
        public eDirection DirAnalog()
        {
            return DirAnalog(gamePadState);
        }
        /// <summary>
        /// Picks the dominant axis of the left stick by magnitude, with ties going to Up or Down.
        /// It reports true only for that direction, and only when its thumbstick button was not
        /// down in the previous state. Example: X=-0.3, Y=0.8 yields Up; X=0.5, Y=-0.5 yields Down;
        /// a centred stick yields false.
        /// </summary>
        public bool VerificaAnalogicoSemRepeticao(eDirection direcao)
        {
            Vector2 leftstick = gamePadState.ThumbSticks.Left;
            if (leftstick.X == 0 && leftstick.Y == 0)
                return false;
            if (leftstick.X < 0)
            {
                if (leftstick.Y < 0)
                    if (System.Math.Abs(leftstick.X) > System.Math.Abs (leftstick.Y))
                        return (direcao == eDirection.Left && !this.PressedButtonAnalogico(eDirection.Left, previousGamePadState));
                    else
                        return (eDirection.Down == direcao && !this.PressedButtonAnalogico(eDirection.Down, previousGamePadState));
                else
                    if (System.Math.Abs(leftstick.X) > System.Math.Abs (leftstick.Y))
                        return (direcao == eDirection.Left && !this.PressedButtonAnalogico(eDirection.Left, previousGamePadState));
                    else
                        return (eDirection.Up == direcao && !this.PressedButtonAnalogico(eDirection.Up, previousGamePadState));
            }
            else
            {
                if (leftstick.Y < 0)
                    if (System.Math.Abs(leftstick.X) > System.Math.Abs (leftstick.Y))
                        return (eDirection.Right == direcao && !this.PressedButtonAnalogico(eDirection.Right, previousGamePadState));
                    else
                        return (eDirection.Down == direcao && !this.PressedButtonAnalogico(eDirection.Down, previousGamePadState));
                else
                    if (System.Math.Abs(leftstick.X) > System.Math.Abs (leftstick.Y))
                        return (eDirection.Right == direcao && !this.PressedButtonAnalogico(eDirection.Right, previousGamePadState));
                    else
                        return (eDirection.Up == direcao && !this.PressedButtonAnalogico(eDirection.Up, previousGamePadState));
            }

        }
		/// <summary>
		/// Maps the sign combination of the left stick to a direction in the same order as
		/// PressedButtonAnalog, returning NENHUMA when both axes are exactly 0.
		/// </summary>
		public eDirection DirAnalog(GamePadState state)
        {
            Vector2 leftstick = state.ThumbSticks.Left;
            if (leftstick.X < 0 && leftstick.Y == 0)
                return eDirection.Left;
            if (leftstick.X > 0 && leftstick.Y == 0)
                return eDirection.Right;
            if (leftstick.X == 0 && leftstick.Y > 0)
                return eDirection.Up;
            if (leftstick.X < 0 && leftstick.Y > 0)
                return eDirection.TopLeft;
            if (leftstick.X > 0 && leftstick.Y > 0)
                return eDirection.TopRight;
            if (leftstick.X == 0 && leftstick.Y < 0)
                return eDirection.Down;
            if (leftstick.X < 0 && leftstick.Y < 0)
                return eDirection.BottomLeft;
            if (leftstick.X > 0 && leftstick.Y < 0)
                return eDirection.BottomRight;
            return eDirection.NENHUMA;
        }

		/// <summary>
		/// Returns '\0' until more than interval milliseconds have passed since the last character,
		/// and also when no held key maps to a character; only a returned character resets timer.
		/// </summary>
		public char GetPressedChar()
		{
			if (timer > interval)
			{
				Keys[] teclas = keyState.GetPressedKeys();
				if (teclas.Length > 0)
				{
					string c = "";
					foreach (Keys k in teclas)
					{
						// Key names of one character such as "A" are used as they are, and
						// the digit keys "D0" to "D9" give their second character. When
						// several keys are down, the last matching key in the array wins.
						if (k.ToString().Length == 1)
							c = k.ToString();
						else if (k >= Keys.D0 && k <= Keys.D9)
							c = k.ToString()[1].ToString();
					}
					if (c.Length == 1)
					{
						timer = 0;
						// Shift picks the case; ToUpper leaves digits unchanged, so Shift with the
						// 2 key still gives '2'.
						if (keyState.IsKeyDown(Keys.LeftShift) || keyState.IsKeyDown(Keys.RightShift))
							return char.ToUpper(c[0]);
						return char.ToLower(c[0]);
					}
					return '\0';
				}
				
			}
			return '\0';
		}

        /// <summary>
        /// With repeticao false this is an edge test against previousKeyState. With repeticao true,
        /// a first press returns true at once, then once more after t0 ms of hold, then once every
        /// dt ms as dt shrinks. When no key is down, or no cycle is active and tecla is not down,
        /// dt and the stage flags reset.
        /// </summary>
        public bool VerificaTecla(Keys tecla, bool repeticao)
        {
			if (repeticao)
			{
				if (keyState.GetPressedKeys().Length > 0)
				{
					if (primeira)
					{
						if (segunda)
						{
							// tempo is not reduced here; Update removes dt on the next frame.
							if (tempo >= dt)
							{
								if (keyState.IsKeyDown(tecla))
								{
									DecreaseRepeatTime();
									return true;
								}
							}
							return false;
						}
						else
						{
							if (tempo >= t0)
							{
								// Subtracting t0 rather than zeroing keeps any overshoot toward
								// the first dt period.
								tempo -= t0;
								segunda = true;
								return keyState.IsKeyDown(tecla);
							}
							return false;
						}
					}
					else if (keyState.IsKeyDown(tecla))
					{
						primeira = true;
						segunda = false;
						tempo = 0;
						return true;
					}
				}
				dt = initialDT;
				primeira = false;
				segunda = false;
				return false;
			}
			// A fresh press also clears primeira, so a later repeat query starts a new cycle.
			bool valor = keyState.IsKeyDown(tecla) && previousKeyState.IsKeyDown(tecla) != true;
			
			if (valor)
				primeira = false;
						
			return valor;
        }
		/// <summary>
		/// Runs the same repeat cycle as VerificaTecla but for the gamepad, accepting either the
		/// left stick's direction buttons or the D-pad. It uses its own stage flags with the shared
		/// tempo and dt. Without repeticao, a newly pushed stick direction or a new D-pad press
		/// counts.
		/// </summary>
		public bool VerificaDigitalOuAnalogico(eDirection button, bool repeticao)
		{
			if (repeticao)
			{
				if (IsAnyAnalogButtonPressed() || IsAnyDigitalButtonPressed())
				{
					if (primeiraPad)
					{
						if (segundaPad)
						{
							if (tempo >= dt)
							{
								if (PressedButtonAnalogico(button, gamePadState) || PressedButtonDigital(button, gamePadState))
								{
									DecreaseRepeatTime();
									return true;
								}
							}
							return false;
						}
						else
						{
							if (tempo >= t0)
							{
								tempo -= t0;
								segundaPad = true;
								return PressedButtonAnalogico(button, gamePadState) || PressedButtonDigital(button, gamePadState);
							}
							return false;
						}
					}
					else if (PressedButtonAnalogico(button, gamePadState) || PressedButtonDigital(button, gamePadState))
					{
						primeiraPad = true;
						segundaPad = false;
						tempo = 0;
						return true;
					}
				}
				dt = initialDT;
				primeiraPad = false;
				segundaPad = false;
				return false;
			}
			bool valor = VerificaAnalogicoSemRepeticao(button) || 
				(PressedButtonDigital(button, gamePadState) && !PressedButtonDigital(button, previousGamePadState));
			
			if (valor)
				primeiraPad = false;
						
			return valor;
		}
        /// <summary>
        /// D-pad-only variant of the repeat cycle in VerificaDigitalOuAnalogico; without repeticao
        /// it reports a D-pad press that was not present in the previous state.
        /// </summary>
        public bool verificaBotao(eDirection button, bool repeticao)
        {
            if (repeticao)
            {
                if (IsAnyDigitalButtonPressed())
                {
                    if (primeiraPad)
                    {
                        if (segundaPad)
                        {
                            if (tempo >= dt)
                            {
								if (PressedButtonDigital(button, gamePadState))
                                {
                                    DecreaseRepeatTime();
                                    return true;
                                }
                            }
                            return false;
                        }
                        else
                        {
                            if (tempo >= t0)
                            {
                                tempo -= t0;
                                segundaPad = true;
                                return PressedButtonDigital(button, gamePadState);
                            }
                            return false;
                        }
                    }
                    else if (PressedButtonDigital(button, gamePadState))
                    {
                        primeiraPad = true;
                        segundaPad = false;
                        tempo = 0;
                        return true;
                    }
                }
                dt = initialDT;
                primeiraPad = false;
                return false;
            }
            bool valor = (PressedButtonDigital(button, gamePadState) && !PressedButtonDigital(button, previousGamePadState));
			
			if (valor)
				primeiraPad = false;
						
			return valor;
        }
		/// <summary>
		/// Uses the library's left-thumbstick virtual buttons; a diagonal needs both of its axis
		/// buttons down at once.
		/// </summary>
		private bool PressedButtonAnalogico(eDirection button, GamePadState state)
		{
			switch (button){
				case eDirection.Left:
					return state.IsButtonDown(Buttons.LeftThumbstickLeft);
				case eDirection.Right:
					return state.IsButtonDown(Buttons.LeftThumbstickRight);
				case eDirection.Up:
					return state.IsButtonDown(Buttons.LeftThumbstickUp);
				case eDirection.Down:
					return state.IsButtonDown(Buttons.LeftThumbstickDown);
				case eDirection.TopLeft:
					return state.IsButtonDown(Buttons.LeftThumbstickUp) && state.IsButtonDown (Buttons.LeftThumbstickLeft);
				case eDirection.TopRight:
					return state.IsButtonDown(Buttons.LeftThumbstickRight) && state.IsButtonDown (Buttons.LeftThumbstickUp);
				case eDirection.BottomLeft:
					return state.IsButtonDown(Buttons.LeftThumbstickLeft) && state.IsButtonDown (Buttons.LeftThumbstickDown);
				case eDirection.BottomRight:
					return state.IsButtonDown(Buttons.LeftThumbstickDown) && state.IsButtonDown (Buttons.LeftThumbstickRight);
				default:
					return false;
			}
		}
		/// <summary>
		/// Same mapping on the D-pad; TOTAL and NENHUMA fall to default and give false.
		/// </summary>
		private bool PressedButtonDigital(eDirection button, GamePadState state)
		{
			switch (button){
				case eDirection.Left:
					return state.IsButtonDown(Buttons.DPadLeft);
				case eDirection.Right:
					return state.IsButtonDown(Buttons.DPadRight);
				case eDirection.Up:
					return state.IsButtonDown(Buttons.DPadUp);
				case eDirection.Down:
					return state.IsButtonDown(Buttons.DPadDown);
				case eDirection.TopLeft:
					return state.IsButtonDown(Buttons.DPadUp) && state.IsButtonDown (Buttons.DPadLeft);
				case eDirection.TopRight:
					return state.IsButtonDown(Buttons.DPadRight) && state.IsButtonDown (Buttons.DPadUp);
				case eDirection.BottomLeft:
					return state.IsButtonDown(Buttons.DPadLeft) && state.IsButtonDown (Buttons.DPadDown);
				case eDirection.BottomRight:
					return state.IsButtonDown(Buttons.DPadDown) && state.IsButtonDown (Buttons.DPadRight);
				default:
					return false;
			}
		}
		/// <summary>
		/// True only on the first Update in which the button is down.
		/// </summary>
		public bool verificaBotao(Buttons botao)
		{
			return gamePadState.IsButtonDown(botao) && previousGamePadState.IsButtonUp(botao); 
		}
		/// <summary>
		/// Used by the repeat cycles to tell whether any direction is still held; other buttons do
		/// not keep a cycle alive.
		/// </summary>
		private bool IsAnyDigitalButtonPressed()
		{
			return (this.gamePadState.IsButtonDown(Buttons.DPadDown) || this.gamePadState.IsButtonDown(Buttons.DPadUp) ||
				this.gamePadState.IsButtonDown(Buttons.DPadLeft) || this.gamePadState.IsButtonDown(Buttons.DPadRight));
		}
		/// <summary>
		/// Counterpart for the left stick's four direction buttons.
		/// </summary>
		private bool IsAnyAnalogButtonPressed()
		{
			return (this.gamePadState.IsButtonDown (Buttons.LeftThumbstickDown) ||
				this.gamePadState.IsButtonDown (Buttons.LeftThumbstickUp) || this.gamePadState.IsButtonDown (Buttons.LeftThumbstickLeft) ||
				this.gamePadState.IsButtonDown (Buttons.LeftThumbstickRight));
		}
        /// <summary>
        /// Raw left stick vector, untouched by any repeat or edge logic.
        /// </summary>
        public Vector2 verificaAnalogicoEsquerdo()
        {
            return gamePadState.ThumbSticks.Left;
        }
        public Vector2 verificaAnalogicoDireito()
        {
            return gamePadState.ThumbSticks.Right;
        }
        public float verificaGatilhoEsquerdo()
        {
            return gamePadState.Triggers.Left;
        }
        public float verificaGatilhoDireito()
        {
            return gamePadState.Triggers.Right;
        }
    }
}
