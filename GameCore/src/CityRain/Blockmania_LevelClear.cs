/*
 * Shows a "level clear" transition drawn over the playing scene. Two word textures slide in from
 * opposite sides, move a little further, then slide off, while a light animation plays for the
 * first 960 ms. OnIniciarEntrada resets positions, timers and phase each time the screen is
 * entered. OnUpdate runs a three-phase state machine that chooses the duration and distance for
 * the current slide, and at the end leaves for the Terremoto screen.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using PeldaDor.Animacao;

namespace CityRain
{
	class Blockmania_LevelClear : TelaCityRain
	{
		enum eAnimacao { Entrada, Proximas, Sai}

		private const int TEMPO_ANIMACAO_LUZ = 960;
		private const int TEMPO_LETRAS_ENTRA = 500;
		private const int TEMPO_LETRAS_PROXIMAS = 700;
		private const int TEMPO_LETRAS_SAI = 500;
		private const int DISTANCIA_ENTRA = 512;
		private const int DISTANCIA_PROXIMAS = 100;
		private const int DISTANCIA_SAI = 1228;

		AnimacaoFixa AfLuz;
		Texture2D TxLevel, TxClear;
		Vector2 PosLuz, PosLevel, PosClear;

		int TempoAtual, DistanciaAtual;
		/// <summary>
		/// TempoLetras counts time within the current phase and is reset at each phase change,
		/// while TempoPassado runs for the whole screen and controls the light.
		/// </summary>
		int TempoLetras, TempoPassado;
		eAnimacao EstadoAnimacao;

		internal Blockmania_LevelClear(CityRain game) : base(game)
		{
			EstadoJogo = GameStates.BlockMania_LevelComplete;

			TxLevel = Content.Load<Texture2D>(GameCore.Mundo.Textos.GetSprite(@"Blockmania\Level"));
			TxClear = Content.Load<Texture2D>(GameCore.Mundo.Textos.GetSprite(@"Blockmania\Clear"));
			AfLuz = new AnimacaoFixa(2, 12, 40, Content.Load<Texture2D>(@"Contents\Textures\Blockmania\Luz"));
			PosLuz = new Vector2(CityRain.CentralizaSpriteEmX(AfLuz.RectAtual().Width),
				CityRain.CentralizaSpriteEmY(AfLuz.RectAtual().Height));

			OnIniciarEntrada += new OnEvento(Blockmania_LevelClear_OnIniciarEntrada);
		}

		void Blockmania_LevelClear_OnIniciarEntrada()
		{
			TempoLetras = TempoPassado = 0;
			// Level starts fully off the left edge with its bottom at y=360, and Clear starts at
			// x=1024 with its top at y=360, so the two words sit one above the other.
			PosLevel = new Vector2(-TxLevel.Width, 360 - TxLevel.Height);
			PosClear = new Vector2(1024, 360);
			EstadoAnimacao = eAnimacao.Entrada;
			AfLuz.Zerar();

			TempoAtual = TEMPO_LETRAS_ENTRA;
			DistanciaAtual = DISTANCIA_ENTRA;
		}

		protected override void OnDraw()
		{
			base.OnDraw();
			// The playing scene is drawn first so that the menu, light and words in the
			// alpha-blended batch appear on top of it.
			DrawPlaying(GraphicsViewPort);

			SprBatch.Begin(SpriteBlendMode.AlphaBlend);
			DesenhaMenu();

			if (TempoPassado < TEMPO_ANIMACAO_LUZ)
			{
				SprBatch.Draw(AfLuz.Textura, PosLuz, AfLuz.RectAtual(), Color.White);
			}
			SprBatch.Draw(TxLevel, PosLevel, Color.White);
			SprBatch.Draw(TxClear, PosClear, Color.White);
			SprBatch.End();
		}

		protected override void OnUpdate(GameTime gameTime)
		{
			AfLuz.UpdateAnimacao(gameTime.ElapsedGameTime);
			TempoPassado += gameTime.ElapsedGameTime.Milliseconds;
			TempoLetras += gameTime.ElapsedGameTime.Milliseconds;

			switch (EstadoAnimacao)
			{
				case eAnimacao.Entrada:
					// Every phase ends once TempoLetras passes 700 ms, but movement stops when
					// TempoLetras reaches TempoAtual. For example, in Entrada the words move for
					// 500 ms and then stay still until 700 ms.
					if (TempoLetras > TEMPO_LETRAS_PROXIMAS)
					{
						TempoLetras = 0;
						EstadoAnimacao = eAnimacao.Proximas;

						TempoAtual = TEMPO_LETRAS_PROXIMAS;
						DistanciaAtual = DISTANCIA_PROXIMAS;
					}
					break;
				case eAnimacao.Proximas:
					if (TempoLetras > TEMPO_LETRAS_PROXIMAS)
					{
						TempoLetras = 0;
						EstadoAnimacao = eAnimacao.Sai;

						TempoAtual = TEMPO_LETRAS_SAI;
						DistanciaAtual = DISTANCIA_SAI;
					}
					break;
				case eAnimacao.Sai:
					if (TempoLetras > TEMPO_LETRAS_PROXIMAS)
					{
						Sair(TelaPool.Terremoto);
					}
					break;
			}

			// Each frame, Level moves right and Clear moves left by the same step, which RegraDe3
			// derives from the phase's duration, distance and elapsed milliseconds.
			if (TempoLetras < TempoAtual)
			{
				PosLevel.X += CityRain.RegraDe3(TempoAtual, DistanciaAtual, gameTime.ElapsedGameTime.Milliseconds);
				PosClear.X -= CityRain.RegraDe3(TempoAtual, DistanciaAtual, gameTime.ElapsedGameTime.Milliseconds);
			}

			base.OnUpdate(gameTime);
		}
	}
}
