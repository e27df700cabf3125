/*
 * Loads and plays the game's music and sound effects. Songs are held per instance and played
 * through MediaPlayer. Effects sit in a static dictionary, so the static helpers work anywhere
 * once LoadContent has run, and a second LoadContent call throws because Add rejects existing
 * keys. Volume is kept in static levels (volMusic, volVoice, volInterface) and multipliers
 * (refMusic, refVoice, refInterface): aumentaSom scales them and aplicaSom pushes them out. Each
 * game-state method stops the current song before starting the next.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Media;
using System.Collections.Generic;
using GameCore;

namespace CityRain
{
    class Sound : GameComponent
    {
        /// <summary>
        /// Static, unlike songs, so effects can be played without a Sound instance.
        /// </summary>
        private static Dictionary<string, SoundEffect> soms = new Dictionary<string, SoundEffect>();
        internal static float volMusic = 0.7f;
        internal static float volVoice = 0.7f;
        internal static float volInterface = 0.7f;
        /// <summary>
        /// Name of the last effect started by PlayEffect; song changes do not update it.
        /// </summary>
        private static string playingAtual;
        /// <summary>
        /// Multipliers stored by aumentaSom and applied by aplicaSom; refVoice keeps its 1.0
        /// because aumentaSom never sets it.
        /// </summary>
        private static float refMusic = 1.0f, refVoice = 1.0f, refInterface = 1.0f;

        internal string PlayingAtual
        {
            get { return playingAtual; }
        }
        private Dictionary<string, Song> songs = new Dictionary<string, Song>();

        internal Sound(Game game)
            : base(game)
        {
            // Every song loops, including gameWin, gameOver and parabens, until another one
            // replaces it.
            MediaPlayer.IsRepeating = true;
            MediaPlayer.Volume = 0.7f;
        }
        internal void LoadContent(ContentManager content)
        {

            songs.Add("musicaFacil1", content.Load<Song>("Contents/Sound/NewMusic/musicaFacil1"));
            songs.Add("musicaFacil2", content.Load<Song>("Contents/Sound/NewMusic/musicaFacil2"));
            songs.Add("musicaMedio1", content.Load<Song>("Contents/Sound/NewMusic/musicaMedio1"));
            songs.Add("musicaMedio2", content.Load<Song>("Contents/Sound/NewMusic/musicaMedio2"));
            songs.Add("musicaDificil", content.Load<Song>("Contents/Sound/NewMusic/musicaDificil"));
            songs.Add("gameWin", content.Load<Song>("Contents/Sound/NewMusic/gameWin"));
            songs.Add("menu", content.Load<Song>("Contents/Sound/NewMusic/menu"));
            songs.Add("parabens", content.Load<Song>("Contents/Sound/NewMusic/parabens"));
            songs.Add("gameOver", content.Load<Song>("Contents/Sound/NewMusic/gameOver"));

            soms.Add("desastre", content.Load<SoundEffect>("Contents/Sound/NewMusic/desastre"));
            soms.Add("desab", content.Load<SoundEffect>("Contents/Sound/NewMusic/desab"));
            soms.Add("volta", content.Load<SoundEffect>("Contents/Sound/NewMusic/volta"));
            soms.Add("confirma", content.Load<SoundEffect>("Contents/Sound/NewMusic/confirma"));
            soms.Add("compra", content.Load<SoundEffect>("Contents/Sound/NewMusic/compra"));
            soms.Add("denied", content.Load<SoundEffect>("Contents/Sound/NewMusic/denied"));
            soms.Add("cair", content.Load<SoundEffect>("Contents/Sound/NewMusic/cair"));
            soms.Add("furacao", content.Load<SoundEffect>("Contents/Sound/NewMusic/furacao"));
            soms.Add("creditos", content.Load<SoundEffect>("Contents/Sound/NewMusic/FuracaoRapido"));
            soms.Add("levelUp", content.Load<SoundEffect>("Contents/Sound/NewMusic/levelUp"));
            soms.Add("logo", content.Load<SoundEffect>("Contents/Sound/NewMusic/logo"));
            // "teste" loads the same asset as "logo".
            soms.Add("teste", content.Load<SoundEffect>("Contents/Sound/NewMusic/logo"));
            soms.Add("mudancaControl", content.Load<SoundEffect>("Contents/Sound/NewMusic/mudancaControl"));

            soms.Add("mudarMenu", content.Load<SoundEffect>("Contents/Sound/NewMusic/mudarMenu"));
            soms.Add("pecaAgua", content.Load<SoundEffect>("Contents/Sound/NewMusic/pecaAgua"));
            soms.Add("carrossel2", content.Load<SoundEffect>("Contents/Sound/NewMusic/carrossel2"));
            soms.Add("questOferecida", content.Load<SoundEffect>("Contents/Sound/NewMusic/questOferecida"));
            
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Throws KeyNotFoundException for a name not loaded in LoadContent. The volume is clamped
        /// to 0-1, so callers may pass larger values such as volInterface * 2.
        /// </summary>
        internal static SoundEffectInstance PlayEffect(string nome, float volume)
        {
            SoundEffectInstance sei = soms[nome].PlayInstance();
            sei.Volume = MathHelper.Clamp(volume, 0f, 1f);
            playingAtual = nome;
            return sei;
        }
        internal void Play(string nome)
        {
            #region SwitchMusicasDoJogo
            // Setting volMusic before each song also undoes any temporary lowering made by
            // ChangeSomMusica.
            MediaPlayer.Volume = volMusic;                                                                  
            #endregion
            MediaPlayer.Play(songs[nome]);
        }

        internal static void StopSong()
        {
            MediaPlayer.Stop();
        }
        internal static void Stop(SoundEffectInstance sound)
        {
            sound.Stop();
        }
        internal static void aumentaSom(float volume)
        {
            // Stores volume as the multiplier and scales the level by it, clamped to 0-2. For
            // example, volMusic 0.7 with volume 1.2 gives refMusic 1.2 and volMusic 0.84. Calls
            // compound on the current value.
            volMusic = MathHelper.Clamp((refMusic = volume) * volMusic, 0.0f, 2.0f);
            volInterface = MathHelper.Clamp((refInterface = volume) * volInterface, 0.0f, 2.0f);
            
        }

        internal static void ChangeSomMusica(float valor)
        {
            MediaPlayer.Volume = valor;
        }

        internal static void aplicaSom()
        {
            // volMusic itself is left unchanged; only the player volume becomes refMusic *
            // volMusic. volInterface and volVoice are overwritten with their products, so each
            // call multiplies them again. With all multipliers at 1.0, the music returns to
            // volMusic and the other levels stay as they are.
            MediaPlayer.Volume = MathHelper.Clamp(refMusic * volMusic, 0.0f, 2.0f);
            volInterface = MathHelper.Clamp(refInterface * volInterface, 0.0f, 2.0f);
            volVoice = MathHelper.Clamp(refVoice * volVoice, 0.0f, 2.0f);
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
        }
        internal static void TocarSomMenu()
        {
        }
       
        internal static void TocarSomConfirma()
        {
            PlayEffect("mudarMenu", Sound.volInterface);   
        }

        internal static void TocarSomDesab()
        {
            PlayEffect("desab", Sound.volInterface);   
        }
        internal static void TocarSomVoltar()
        {
            PlayEffect("volta", Sound.volInterface);   

        }

        internal void TocarMusicaMenu()
        {
            StopSong();
            Play("menu");

        }

        internal void TocarMusicaJogo()
        {
            StopSong();

            // Easy tracks are chosen for levels 1-4 and the hard track for levels 16-20 and
            // BlockMania. Every other scenario picks one of the two medium tracks at random, each
            // with a one-in-two chance.
            if (Mundo.CenarioAtual is Level1 || Mundo.CenarioAtual is Level2)
                Play("musicaFacil1");
            else if (Mundo.CenarioAtual is Level3 || Mundo.CenarioAtual is Level4)
                Play("musicaFacil2");
            else if (Mundo.CenarioAtual is Level16 ||
                Mundo.CenarioAtual is Level17 ||
                Mundo.CenarioAtual is Level18 ||
                Mundo.CenarioAtual is Level19 ||
                Mundo.CenarioAtual is Level20 ||
                Mundo.CenarioAtual is BlockMania)
                Play("musicaDificil");
            else
            {
                Random rnd = new Random(); ;
                if (rnd.Next(2) == 0)
                    Play("musicaMedio1");
                else
                    Play("musicaMedio2");
            }
            
        }


        internal void TocarSomGameWin()
        {
            StopSong();
            Play("gameWin");
        }

        internal void TocarSomGameOver()
        {
            StopSong();
            Play("gameOver");
           
        }
        
        internal void TocarSomLevelComplete()
        {
            StopSong();
            Play("parabens");
            
        }

        internal void TocarMusicasCreditos()
        {
        }

        internal static void TocarSomDesastre()
        {
            // Ducks the music to at most 0.1 while the disaster plays. The effect asks for twice
            // the interface volume, and PlayEffect clamps that to 1; for example, 0.7 * 2 = 1.4
            // plays at 1.0.
            ChangeSomMusica(MathHelper.Min(0.1f,volMusic));
            PlayEffect("desastre", volInterface*2);
        }
    }
}
