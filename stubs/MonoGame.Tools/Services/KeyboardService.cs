// Stand-in for the MonoGame.Tools helper library, written for this project.
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace MonoGame.Tools.Services
{
    /// <summary>
    /// Reads the keyboard once a frame and keeps the previous state, so that a press counts once.
    /// </summary>
    public class KeyboardService : GameComponent
    {
        public KeyboardState CurrentState { get; private set; }
        public KeyboardState PreviousState { get; private set; }

        public KeyboardService(Game game) : base(game)
        {
            game.Services.AddService(typeof(KeyboardService), this);
        }

        public override void Update(GameTime gameTime)
        {
            PreviousState = CurrentState;
            CurrentState = Keyboard.GetState();
            base.Update(gameTime);
        }

        public bool IsKeyDown(Keys key)
        {
            return CurrentState.IsKeyDown(key);
        }

        /// <summary>
        /// True only on the frame when the key goes down.
        /// </summary>
        public bool IsKeyPressed(Keys key)
        {
            return CurrentState.IsKeyDown(key) && PreviousState.IsKeyUp(key);
        }
    }
}
