using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace GameLib
{
    /// <summary>
    /// Shows the frames per second in the window title, about once a second. The count is taken in
    /// Draw, so frames whose drawing is skipped are not counted.
    /// </summary>
    public class FPS : DrawableGameComponent
    {
        float elapsed = 0;
        int frameCount = 0;

        /// <summary>
        /// Creates a new instance of the Frames Per Second class.  This will use the current implementation of
        /// IGraphicsDeviceService defined in the game (typically a GraphicsDeviceManager)
        /// </summary>
        /// <param name="game">Game reference to use</param>
        /// <param name="synchVerticalRetrace">Flag to indicate if vertical sync is on or off</param>
        /// <param name="fixedTimeStep">Flag to indicate if fixed timesteps are to be used.</param>
        public FPS(Game game, bool synchVerticalRetrace, bool fixedTimeStep)
            : base(game)
        {
            //Get the game's reference to its Graphics device manager and its timestep.
            GraphicsDeviceManager deviceManager
                = (GraphicsDeviceManager)Game.Services.GetService(typeof(IGraphicsDeviceManager));

            deviceManager.SynchronizeWithVerticalRetrace = synchVerticalRetrace;
            Game.IsFixedTimeStep = fixedTimeStep;
        }

        /// <summary>
        /// Creates a new Frames Per Second class.  This will use the current implementation of
        /// IGraphicsDeviceService defined in the game (typically a GraphicsDeviceManager)
        /// </summary>
        /// <param name="game">Game reference to use</param>
        public FPS(Game game)
            : this(game, false, true)
        { }

        public override void Initialize()
        {
            base.Initialize();
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
        }
        public override void Draw(GameTime gameTime)
        {
            // Real time is used instead of game time, so a fixed time step does not hide the true
            // rate. For example 120 frames over 1.02 s shows about 117.6.
            elapsed += (float)gameTime.ElapsedRealTime.TotalSeconds;
            ++frameCount;

            //update the FPS every second
            if (elapsed > 1.0f)
            {
                Game.Window.Title = "FPS: " + (frameCount / elapsed).ToString ();
                
                //reset the counters
                frameCount = 0;
                elapsed = 0;
            }

            base.Draw(gameTime);
        }
    }
}
