/*
 * Runs the mission briefing screen, the mission status badge, the timed cross-fade between
 * background screens, and the game's startup and graphics-device setup. Per-frame update methods
 * advance millisecond or tick counters held in shared fields, and the draw methods read those same
 * fields back through RegraDe3 proportions to get alpha, scale and position. Assigning
 * telaObjetivo arms the background wait that updateFundo counts down before fading into the next
 * background. At startup the constructor registers components and the device-settings handler,
 * Initialize creates the sprite batch and hooks sign-in events, and LoadContent builds the screen
 * manager and centres the viewport.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Storage;
using PeldaDor.Mouse;

using GameCore;

namespace CityRain {
	partial class CityRain : Game {
		/// <summary>
		/// A PlayerIndex cast from -1 means no controller is bound; TrocouGameTag restores this
		/// same value on sign-out.
		/// </summary>
		internal PlayerIndex IdxPlayer = (PlayerIndex) (-1);
		internal SaltoPecas SaltoPool = new SaltoPecas();
		/// <summary>
		/// Every cell is set to -1 in LoadContent before any other use.
		/// </summary>
		private short[,] radius = new short[11, 11];
		/// <summary>
		/// Starts at the last column index of the world grid.
		/// </summary>
		internal int ordemDec = Mundo.LimiteX - 1;
		internal GameStates state = GameStates.Abertura;
		private int TimeNotiApar = 4500;
		private Color corFundo = new Color(80, 161, 211);
		private List<Rectangle> itensMenu = new List<Rectangle>();
		internal PeldaDor.Estrutura.FakeViewPort Vp = new PeldaDor.Estrutura.FakeViewPort();
		private Color transparente = new Color(255, 255, 255, 100);
		private short[,] Transition = new short[Mundo.LimiteX, Mundo.LimiteY];
		internal AnimacaoNormal AnimePool = new AnimacaoNormal();
		internal AnimacaoRioSujo AnimePool_RioSujo = new AnimacaoRioSujo();
		private bool lightColumnEnabled = true;
		private List<int> ListaIndicesRotacao = new List<int>();
		private int SCALE_TIME = 200;
		private int proxIndiceCompra = -1;
		private bool ExecutarSom = true;
		private bool somAbertura = true;
		//comprar
		private Texture2D[] txBlockX = new Texture2D[3];
		private TimeSpan tsTempoBlock = new TimeSpan(0, 0, 2);

		private int altMax = 75;

		private List<sobeBlock> listBlocks = new List<sobeBlock>();
		
		//Fim comprar

		//Inicio abertura
		internal bool DrawPlayFundo = true;
		private TimeSpan tpEsconder = new TimeSpan(0, 0, 0, 0, 400);
		private TimeSpan tsFadeOn = new TimeSpan(0, 0, 0, 0, 250);
		//Fim Abertura
		//Inicio Visão
		private int PosXMessagem = -500;
		private int ModMessagem = -1;
		private TimeSpan tsMoveMessagem = new TimeSpan(0, 0, 0, 0, 600);
		private TimeSpan tpMoveCaixas = new TimeSpan(0, 0, 0, 0, 200);
		private int distCentroMax = 55;
		//Fim Visão

		//Missão

		TimeSpan tsSubida = new TimeSpan(0, 0, 5);


		/// <summary>
		/// Reveals the briefing text like a typewriter: at most one character per frame, once
		/// TempoLeitura has built up more than 30 ms. Leftover time carries over, so 16 ms frames
		/// reveal one character roughly every second frame.
		/// </summary>
		private void UpdateInicioMissao(GameTime gt) {
			TempoLeitura += gt.ElapsedGameTime.Milliseconds;
			if (Mundo.MissaoAtual.CaracLeitura < Mundo.MissaoAtual.Descricao.Length) {
				if (TempoLeitura > 30) {
					TempoLeitura -= 30;
					Mundo.MissaoAtual.CaracLeitura += 1;

				}
			} else {
				// The portrait animation starts only after the whole description is visible.
				if (CatherineEstado == eMissaoAnim.NaoAparece) {
					CatherineEstado = eMissaoAnim.Crescendo;
				}
				// Objectives animate one at a time: only the first one still under 1000 ms gets
				// this frame's time. The break stops later objectives from starting early.
				for (int i = 0; i < Mundo.MissaoAtual.listObjetivos.Count; i++) {
					if (Mundo.MissaoAtual.listObjetivos[i].Tempo < 1000) {
						TempoLeitura = 0;
						Mundo.MissaoAtual.listObjetivos[i].Tempo += gt.ElapsedGameTime.Milliseconds;
						break;
					}
				}
			}
			// Reads the last objective, so the list must hold at least one entry. Until that
			// objective finishes, any action button only skips the text to its full length.
			if (Mundo.MissaoAtual.listObjetivos[Mundo.MissaoAtual.listObjetivos.Count - 1].Tempo >= 1000) {
				// A mouse confirm counts only when the cursor reports hit 1 for the current state.
				if (MousePool.UpdateMouse((int)state, InputPool.MouseX, InputPool.MouseY) == 1 && InputPool.AcaoConfirma(false)) {
					SobeTelaQuest();
				}
				if (InputPool.AcaoCancelar(false) || InputPool.AcaoComprar(false) || InputPool.AcaoQuest(false))
					SobeTelaQuest();
			} else if (InputPool.AcaoConfirma(false) || InputPool.AcaoCancelar(false) || InputPool.AcaoComprar(false) || InputPool.AcaoQuest(false)) {
				Mundo.MissaoAtual.CaracLeitura = Mundo.MissaoAtual.Descricao.Length;
			}
			// Ratio is computed from the time before this frame's increment. Growing goes from 0
			// to 1.2 over 200 ms, so 100 ms gives 0.6. The pull-back goes from 1.2 to 1.0 over 100
			// ms, so 50 ms gives 1.1.
			switch (CatherineEstado) {
				case eMissaoAnim.Crescendo:
					CatherineRatio = RegraDe3(200, 1.2f, CatherineTime);
					if (CatherineTime < 200) {
						CatherineTime += gt.ElapsedGameTime.Milliseconds;
					} else {
						CatherineEstado = eMissaoAnim.VoltaUmPouco;
						CatherineTime = 0;
					}
					break;
				case eMissaoAnim.VoltaUmPouco:
					CatherineRatio = 1.2f - RegraDe3(100, 0.2f, CatherineTime);
					if (CatherineTime < 100) {
						CatherineTime += gt.ElapsedGameTime.Milliseconds;
					} else {
						CatherineEstado = eMissaoAnim.Normal;
						CatherineTime = 0;
					}
					break;
				case eMissaoAnim.Normal:
					CatherineRatio = 1f;
					break;
				case eMissaoAnim.NaoAparece:
					break;
			}
			updateTrans(gt);

			// Marked as read on every frame; VerificaNovaMissao relies on this flag to avoid
			// offering the briefing again.
			Mundo.MissaoAtual.Lido = true;
		}
		/// <summary>
		/// Returns true whenever a current mission exists, whichever branch runs. An unread mission
		/// opens the briefing. A read mission that has ended opens the end-mission screen, and a
		/// failure also zeroes distCentro and stops the music first.
		/// </summary>
		internal bool VerificaNovaMissao() {
			if (Mundo.MissaoAtual != null) {
				if (!Mundo.MissaoAtual.Lido) {
					Sound.PlayEffect("questOferecida", Sound.volInterface);
					chamaDesceTelaQuest(GameStates.InicioMissao);
				} else {
					if (Mundo.MissaoAtual.EstadoMissao != eResMissao.Continua) {
						if (Mundo.MissaoAtual.EstadoMissao == eResMissao.Fracassou) {
							distCentro = 0;
							Sound.StopSong();
							Sound.aumentaSom(1f);
						}
						TelaPool.EndMission.Entrar(null);
						state = GameStates.FimMissao;
					}
				}
				return true;
			}
			return false;
		}
		/// <summary>
		/// Greedy word wrap: a line is drawn once adding the next word would exceed pLinha pixels.
		/// Each line is centred inside pLinha, and lines are spaced by the height of "W" plus 2 px.
		/// A word wider than pLinha still gets a line of its own and overflows. Returns the number
		/// of lines drawn.
		/// </summary>
		private int centralizarMsg(String p, SpriteFont sf, Vector2 v, int pLinha, SpriteBatch sb, Color cor) {
			String[] palavras = p.Split(' ');
			String linhaAtual = palavras[0];
			int nroLinha = 0;
			int alt = (int)(sf.MeasureString("W").Y) + 2;
			Vector2 tr;

			for (int i = 1; i < palavras.Length; ++i) {
				if (sf.MeasureString(linhaAtual + " " + palavras[i]).X > pLinha) {
					tr = new Vector2();
					// Centring offset, e.g. pLinha 150 and a 100 px line start 25 px right of v.X.
					tr.X = v.X + (pLinha - sf.MeasureString(linhaAtual).X) / 2;
					tr.Y = v.Y + alt * nroLinha++;
					sb.DrawString(sf, linhaAtual, tr, cor);
					linhaAtual = palavras[i];
				} else {
					linhaAtual = linhaAtual + " " + palavras[i];
				}
			}

			tr = new Vector2();
			tr.X = v.X + (pLinha - sf.MeasureString(linhaAtual).X) / 2;
			tr.Y = v.Y + alt * nroLinha++;
			sb.DrawString(sf, linhaAtual, tr, cor);

			return nroLinha;
		}

		/// <summary>
		/// Same wrap as centralizarMsg, but each full line spreads its words with equal gaps. The
		/// last line is drawn left-aligned. limite is a character budget consumed word by word,
		/// each word plus one for its space, so only that many characters appear.
		/// </summary>
		private static void justificarMsg(String p, SpriteFont sf, Vector2 v, int pLinha, SpriteBatch sb, Color cor, int limite) {
			String[] palavras = p.Split(' ');
			String linhaAtual = palavras[0];

			int nroLinha = 0;
			int alt = (int)(sf.MeasureString("W").Y) + 2;

			for (int i = 1; i < palavras.Length; ++i) {
				if (sf.MeasureString(linhaAtual + " " + palavras[i]).X > pLinha) {
					String[] blocos = linhaAtual.Split(' ');
					if (blocos.Length != 1) {
						// Spare width is split between the gaps, e.g. pLinha 200 with three words
						// totalling 140 px gives two gaps of 30 px.
						int espCol = (pLinha - (int)sf.MeasureString(linhaAtual.Replace(" ", "")).X) / (blocos.Length - 1);
						int tmpX = 0;
						for (int j = 0; j < blocos.Length; j++) {
							limite -= blocos[j].Length + 1;
							Vector2 tr = new Vector2();
							tr.X = v.X + tmpX;
							tr.Y = v.Y + alt * nroLinha;
							// LimitaStr cuts the word where the budget runs out; later words get
							// an empty string.
							sb.DrawString(sf, LimitaStr(blocos[j], limite), tr, cor);
							tmpX += (int)sf.MeasureString(blocos[j]).X + espCol;
						}
					} else {
						limite -= blocos[0].Length + 1;
						Vector2 tr = new Vector2();
						tr.X = v.X;
						tr.Y = v.Y + alt * nroLinha;
						sb.DrawString(sf, LimitaStr(blocos[0], limite), tr, cor);
					}
					linhaAtual = palavras[i];
					nroLinha++;
				} else {
					linhaAtual = linhaAtual + " " + palavras[i];
				}
			}
			limite -= linhaAtual.Length;
			int tmp2X = 0;
			Vector2 tr1 = new Vector2();
			tr1.X = v.X + tmp2X;
			// This last line's Y uses its own measured height instead of the "W" height used
			// above.
			tr1.Y = v.Y + (sf.MeasureString(linhaAtual).Y + 2) * nroLinha;
			sb.DrawString(sf, LimitaStr(linhaAtual, limite), tr1, cor);
		}
		/// <summary>
		/// A negative limite removes that many characters from the end, e.g. "cidade" with -2 gives
		/// "cida". If that is more than the length, the result is empty; zero or positive keeps the
		/// whole string.
		/// </summary>
		private static string LimitaStr(string str, int limite) {
			if (limite < 0) {
				if (-limite > str.Length) {
					return "";
				} else {
					return str.Substring(0, str.Length + limite);
				}
			}
			return str;
		}

		/// <summary>
		/// Draws the mission badge only after the briefing has been read. The alpha byte maps to an
		/// opacity of 0 to 1, capped at 0.7.
		/// </summary>
		private void DesenhaMissaoAtual(byte alpha) {
			if (Mundo.MissaoAtual != null) {
				if (Mundo.MissaoAtual.Lido) {
					Color cor;
					if (IsTVAnalogica()) {
						cor = new Color(255, 255, 255, MathHelper.Clamp(RegraDe3(255, 1, alpha), 0, 0.7f));
					} else {
						cor = new Color(255, 255, 255, MathHelper.Clamp(RegraDe3(255, 1, alpha), 0, 0.7f));
					}
					Vector2 pos = new Vector2();

					pos.X = 929;
					pos.Y = txBotaoQuest.Height + MULTIPLICADOR_ANALOG;

					if (IsTVAnalogica()) {
						pos.X -= 135;
						pos.Y += 60;
					}

					// Urgent when remaining rounds are at most a third of the mission's Tempo, or
					// at most 3.
					if (Mundo.MissaoAtual.RodadasFaltando <= Mundo.MissaoAtual.Tempo / 3 || Mundo.MissaoAtual.RodadasFaltando <= 3) {
						// Green and blue rise from 0 to 255 and fall back every 500 ms, pulsing
						// the badge red. For example, tmp 125 gives gb 127. The pulse colour uses
						// the raw alpha, not the 0.7 cap.
						int tmp = TempoPassado % 500;
						byte gb;
						if (tmp < 250) {
							gb = (byte)RegraDe3(250, 255, tmp);
						} else {
							tmp -= 250;
							gb = (byte)(255 - RegraDe3(250, 255, tmp));
						}
						cor = new Color(255, gb, gb, (int)alpha);
					}
					String msg = "";
					switch (MissaoClick) {
						case eMissaoClick.NroRounds:
							msg = Mundo.MissaoAtual.RodadasFaltando + " " + Mundo.Textos.GetString(GameCore.eStrings.Rounds);
							break;
						case eMissaoClick.ClickHere:
							msg = Mundo.Textos.GetString(GameCore.eStrings.ClickHere);
							break;
					}
					if (MissaoClick == eMissaoClick.ClickHere) {
						Vector2 pos2;
						if (IsTVAnalogica()) {
							pos2 = new Vector2(821, 149);
						} else {
							pos2 = new Vector2(920, 90);
						}
						spriteBatch.Draw(TxPressY, pos2, Color.White);
					} else {
						// The black shadow is drawn first at the base position, then the text 2 px
						// up-left over it. RegraDe3(255, 1, A) turns the byte alpha into a 0–1
						// factor.
						centralizarMsg(msg, FtRounds, pos, IsTVAnalogica() ? 150 : txBotaoQuest.Width, spriteBatch, new Color(Color.Black, RegraDe3(255, 1, cor.A)));
						pos.X -= 2;
						pos.Y -= 2;
						centralizarMsg(msg, FtRounds, pos, IsTVAnalogica() ? 150 : txBotaoQuest.Width, spriteBatch, cor);
					}
					pos.X = 930;
					pos.Y = 0 + 10;
					if (!IsTVAnalogica()) {
						spriteBatch.Draw(txBotaoQuest, pos, cor);
					}
				}
			}
		}

		/// <summary>
		/// Outside Level2–Level4 the badge mode is fixed: Level1 shows the click prompt and the
		/// other levels show rounds. On Level2–Level4 it alternates every TEMPO_TROCA_MISSAO_CLICK
		/// ms.
		/// </summary>
		private void VerificaMissao(GameTime gameTime) {
			if (!(Mundo.CenarioAtual is Level2) && !(Mundo.CenarioAtual is Level3) && !(Mundo.CenarioAtual is Level4)) {
				if (Mundo.CenarioAtual is Level1) {
					MissaoClick = eMissaoClick.ClickHere;

				} else {
					MissaoClick = eMissaoClick.NroRounds;
				}
				return;
			}
			TempoMissaoClick += gameTime.ElapsedGameTime.Milliseconds;
			if (TempoMissaoClick > TEMPO_TROCA_MISSAO_CLICK) {
				TempoMissaoClick = 0;
				switch (MissaoClick) {
					case eMissaoClick.NroRounds:
						MissaoClick = eMissaoClick.ClickHere;
						break;
					case eMissaoClick.ClickHere:
						MissaoClick = eMissaoClick.NroRounds;
						break;
				}
			}
		}
		internal circFundos.eTela telaObjetivo {
			get {
				return _telaObjetivo;
			}
			// A target that differs from the current screen puts tpTrocaFundo one tick past the
			// wait, so the next updateFundo starts fading at once. The same target clears the wait
			// instead.
			set {
				_telaObjetivo = value;
				if (value != fundoAtual.tela) {
					tpTrocaFundo = tsTrocaFundo.Ticks + 1;
				} else {
					tpTrocaFundo = 0;
				}
			}
		}
		/// <summary>
		/// Wait before a fade: one minute when night is the target, otherwise 100 ms.
		/// </summary>
		internal TimeSpan tsTrocaFundo {
			get {
				if (telaObjetivo == circFundos.eTela.noite)
					return new TimeSpan(0, 1, 0);
				return new TimeSpan(0, 0, 0, 0, 100);
			}
		}
		/// <summary>
		/// Fade length: 5 s when the next background is night, 2 s when night is the target but the
		/// next one is not, otherwise 500 ms.
		/// </summary>
		internal TimeSpan tsDuracTroca {
			get {
				if (fundoAtual.proxFundo.tela == circFundos.eTela.noite)
					return new TimeSpan(0, 0, 5);
				if (telaObjetivo == circFundos.eTela.noite)
					return new TimeSpan(0, 0, 2);
				return new TimeSpan(0, 0, 0, 0, 500);
			}
		}

		/// <summary>
		/// Proportion V1·A2/A1, e.g. RegraDe3(200, 1.2f, 100) = 0.6. Float division, so an A1 of
		/// zero yields infinity or NaN rather than throwing.
		/// </summary>
		internal static float RegraDe3(float A1, float V1, float A2) {
			return (V1 * A2) / A1;
		}

		/// <summary>
		/// With no fade running, the background is drawn opaque without blending. During a fade,
		/// the next background is laid over it with alpha scaled by progress, e.g. halfway through
		/// a 500 ms fade gives about 127.
		/// </summary>
		internal void DesenhaFundo() {
			if (tpDuracTroca == 0)
				spriteBatch.Begin(SpriteBlendMode.None);
			else
				spriteBatch.Begin(SpriteBlendMode.AlphaBlend);

			spriteBatch.Draw(fundoAtual.txFundo, Vector2.Zero, Color.White);
			if (tpDuracTroca != 0) {
				spriteBatch.Draw(fundoAtual.proxFundo.txFundo, Vector2.Zero, new Color(255, 255, 255, (int)(byte)RegraDe3(tsDuracTroca.Ticks, 255, tpDuracTroca)));
			}
			spriteBatch.End();
		}

		/// <summary>
		/// Two phases share these counters. tpTrocaFundo counts the wait; once it passes
		/// tsTrocaFundo, tpDuracTroca counts the fade. At the end of the fade the background
		/// advances to proxFundo and both counters reset.
		/// </summary>
		internal void updateFundo(GameTime gt) {
			if (fundoAtual == null)
				return;
			if (tpTrocaFundo > tsTrocaFundo.Ticks) {
				tpDuracTroca += gt.ElapsedGameTime.Ticks;
				if (tpDuracTroca > tsDuracTroca.Ticks) {
					tpTrocaFundo = 0;
					tpDuracTroca = 0;
					fundoAtual = fundoAtual.proxFundo;
				}
			} else {
				// A night target keeps counting even when night is already showing, so night moves
				// on after its one-minute wait.
				if (telaObjetivo == circFundos.eTela.noite || telaObjetivo != fundoAtual.tela) {
					tpTrocaFundo += gt.ElapsedGameTime.Ticks;
					tpDuracTroca = 0;
				}
			}
		}

		/// <summary>
		/// Flags an analog-TV layout when the desktop mode is smaller than the game's screen size.
		/// The DemoFimXbox state skips back-buffer sizing but still rebuilds the render target.
		/// </summary>
		private void ConfigureDeviceSettings(object sender, PreparingDeviceSettingsEventArgs e) {
			if (state != GameStates.DemoFimXbox) {
				DisplayMode bestMode = GraphicsAdapter.DefaultAdapter.CurrentDisplayMode;

				if (bestMode.Width < SCREEN_WIDTH || bestMode.Height < SCREEN_HEIGHT) {
					_TVAnalogica = true;
				}

				if (e.GraphicsDeviceInformation.PresentationParameters.IsFullScreen) {
					float aspectRatio = GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.AspectRatio;
					int refreshRate = GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.RefreshRate;

					// Each accepted mode becomes the new height bound. The loop therefore ends on
					// the lowest matching height of at least SCREEN_HEIGHT, with the same aspect
					// ratio and no higher refresh rate.
					foreach (DisplayMode m in GraphicsAdapter.DefaultAdapter.SupportedDisplayModes) {
						if (Math.Abs(m.AspectRatio - aspectRatio) < MARGEM_DIFF_RATIO &&
								m.Height >= SCREEN_HEIGHT &&
								m.Height < bestMode.Height &&
								m.RefreshRate <= refreshRate) {
							bestMode = m;
						}
					}
					if (bestMode.Width < SCREEN_WIDTH || bestMode.Height < SCREEN_HEIGHT) {
						e.GraphicsDeviceInformation.PresentationParameters.BackBufferWidth = SCREEN_WIDTH;
						e.GraphicsDeviceInformation.PresentationParameters.BackBufferHeight = SCREEN_HEIGHT;
					} else {

						e.GraphicsDeviceInformation.PresentationParameters.BackBufferWidth = bestMode.Width;
						e.GraphicsDeviceInformation.PresentationParameters.BackBufferHeight = bestMode.Height;
					}
				} else {
					//Sem a necessidade do foreach, desnecessário pegar o valor atual.
					e.GraphicsDeviceInformation.PresentationParameters.BackBufferWidth = SCREEN_WIDTH;
					e.GraphicsDeviceInformation.PresentationParameters.BackBufferHeight = SCREEN_HEIGHT;
				}
			}
			// On the first call the device does not exist yet, so the render target is built only
			// on later resets, sized to the chosen back buffer.
			if (GraphicsDevice != null) {
				renderTarget = new RenderTarget2D(GraphicsDevice, e.GraphicsDeviceInformation.PresentationParameters.BackBufferWidth, e.GraphicsDeviceInformation.PresentationParameters.BackBufferHeight, false, SurfaceFormat.Color, DepthFormat.None, 0, RenderTargetUsage.DiscardContents);
			}
		}

		internal CityRain() {
			graphics = new GraphicsDeviceManager(this);
			content = new ContentManager(Services);
			// Registered before the device is created, so the first device already uses these
			// sizing rules.
			graphics.PreparingDeviceSettings += new EventHandler<PreparingDeviceSettingsEventArgs>(ConfigureDeviceSettings);
			graphics.PreferMultiSampling = false;
			graphics.IsFullScreen = false;


			input = new GameLib.InputHandler(this, 200, 100);
			InputPool = new InputPadrao(input);
			MousePool = new MouseControl();
			Components.Add(input);

			Sound = new Sound(this);
			Sound.LoadContent(Content);
			Components.Add(Sound);

			Components.Add(new GamerServicesComponent(this));

			Deactivated += new EventHandler<EventArgs>(CityRain_Deactivated);
		}

		/// <summary>
		/// Focus loss opens the in-game menu only while playing; other states are left alone.
		/// </summary>
		void CityRain_Deactivated(object sender, EventArgs e) {
			CityRain Game = this;
			if (Game.state == GameStates.Playing) {
				Game.chamaDesceTela(GameStates.MenuInGame);
			}
		}

		/// <summary>
		/// Sign-in events are hooked only after base.Initialize has run the registered components,
		/// including GamerServicesComponent.
		/// </summary>
		protected override void Initialize() {
			// Create a new SpriteBatch, which can be used to draw textures.
			spriteBatch = new SpriteBatch(graphics.GraphicsDevice);
			input.Initialize();
			Sound.Initialize();
			Sound.aplicaSom();


			// Inicializa pacotes de tudo
			base.Initialize();
			SignedInGamer.SignedOut += new EventHandler<SignedOutEventArgs>(SignedInGamer_SignedOut);
			SignedInGamer.SignedIn += new EventHandler<SignedInEventArgs>(SignedInGamer_SignedIn);
		}

		void SignedInGamer_SignedOut(object sender, SignedOutEventArgs e) {
			TrocouGameTag(e.Gamer);
		}

		void SignedInGamer_SignedIn(object sender, SignedInEventArgs e) {
			TrocouGameTag(e.Gamer);
		}

		/// <summary>
		/// Resets when the gamer is null, or when the bound player signs in or out outside the
		/// Loading state; changes by other players are ignored. The reset clears the profile,
		/// disposes the storage container, drops saved data, stops music and returns to the loading
		/// screen.
		/// </summary>
		private void TrocouGameTag(SignedInGamer Gamer) {
			if (Gamer == null || (Gamer.PlayerIndex == IdxPlayer && state != GameStates.Loading)) {
				IdxPlayer = (PlayerIndex) (-1);
				GamePlayer = null;
				Profile = null;
				if (XboxContainer != null)
					XboxContainer.Dispose();
				XboxContainer = null;
				GameCore.Memoria.Jogo = null;
				Memoria.ArqSalvo = null;
				Sound.StopSong();
				Memoria.Erro = false;
				TelaPool.FundoCidade.SetarLoading();
				state = GameStates.Loading;
				TelaPool.Loading.Entrar(null);
				return;
			}
		}

		protected override void LoadContent() {
			for (int i = 0; i < 11; i++) {
				for (int j = 0; j < 11; j++) {
					radius[i, j] = -1;
				}
			}

			TelaPool = new TelaManager(this);
			menuAbertura = Content.Load<Texture2D>(Mundo.Textos.GetSprite("Abertura\\Ovolo"));
			vpPadrao = GraphicsDevice.Viewport;
			CalcViewport();
		}

		/// <summary>
		/// Centres a fixed SCREEN_WIDTH × SCREEN_HEIGHT viewport in the back buffer. For example, a
		/// 1920×1080 buffer with a 1280×720 screen gives X 320 and Y 180. vpTotal keeps a viewport
		/// covering the whole buffer.
		/// </summary>
		internal void CalcViewport() {
			vpPadrao.Height = SCREEN_HEIGHT;
			vpPadrao.Width = SCREEN_WIDTH;
			vpPadrao.X = (GraphicsDevice.PresentationParameters.BackBufferWidth - vpPadrao.Width) / 2;
			vpPadrao.Y = (GraphicsDevice.PresentationParameters.BackBufferHeight - vpPadrao.Height) / 2;
			GraphicsDevice.Viewport = vpPadrao;
			vpTotal = vpPadrao;
			vpTotal.X = 0;
			vpTotal.Y = 0;
			vpTotal.Width = GraphicsDevice.PresentationParameters.BackBufferWidth;
			vpTotal.Height = GraphicsDevice.PresentationParameters.BackBufferHeight;
		}

		private void LoadIntrinsic() {
			_loadAnimacao();
		}
	}
}
//EOF
