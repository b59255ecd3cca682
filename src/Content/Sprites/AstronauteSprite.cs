/*
 * Keyboard-controlled astronaut that switches among idle, run and jump textures, applies a simple
 * per-frame gravity, and offers rectangle tests for platform contact. Each Update reads the
 * keyboard service's current and previous states. Mouvement then picks the texture, horizontal
 * direction and frame limit, and the jump timer and gravity follow. The sprite moves and animates
 * only while isActive is set. Draw cuts the source rectangle from whichever texture is current.
 * hasJump is only ever set to true here, and hasHitLeft and hasHitRight are only read.
 */
using MonoGame.Tools;
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using MonoGame.Tools.Sprites;
using MonoGame.Tools.Services;


namespace Galnelor.Sim.ES.PRITENO.GARLEREL.Content.Sprites
{
    public class AstronauteSprite : KeyboardSprite
    {
        /// <summary>
        /// _CurrentTexture is the one Draw renders; Draw also compares it by reference with texIdle
        /// to choose the idle frame layout.
        /// </summary>
        private Texture2D texIdle, texJump, texRun, _CurrentTexture;
        /// <summary>
        /// Horizontal flip used in Draw: FlipHorizontally while moving left, None while moving
        /// right.
        /// </summary>
        private SpriteEffects isInverse;

        private const int nbColonneIdle = 1;
        private const int nbColonneJump = 1;
        /// <summary>
        /// Idle and jump frame sizes divide both width and height by a column count of 1, so each
        /// of those textures is drawn as one whole frame.
        /// </summary>
        private readonly int FrameIdleWidth,FrameIdleHeight ,FrameJumpWidth, FrameJumpHeight;
        private KeyboardService keyboardService;
        private KeyboardState currentKeyboardState;
        private KeyboardState previousKeyboardState;
        /// <summary>
        /// Scaled by _initialSpeed to give _speed. X is -1, 0 or 1 from the arrow keys, and Y runs
        /// from -0.5 at jump start to a little above 0.5 as gravity adds up.
        /// </summary>
        public Vector2 direction;
        bool isActive;
        /// <summary>
        /// While true, the jump texture is shown, the frame is held at 0 and gravity is added on
        /// each Update.
        /// </summary>
        public bool hasJump;
        /// <summary>
        /// When set, Mouvement ignores the matching arrow key, so the sprite cannot keep walking
        /// that way.
        /// </summary>
        public bool hasHitLeft, hasHitRight;
        

         
        //temps depuis le dernier saut
        private int _timeSinceLastJump;
        private const int MILLISECONDS_PER_FRAME = 85;
        private const int _MINIMUMFRAME = 0;
       /// <summary>
       /// The frame index wraps to _MINIMUMFRAME on reaching this value: 1 keeps a single frame,
       /// and 5 cycles frames 0 to 4 of the run strip.
       /// </summary>
       private int maximumFrame;

        /// <summary>
        /// Tolerance in pixels for the top and bottom contact tests.
        /// </summary>
        private const int PENETRATIONMARGIN = 5;
        /// <summary>
        /// Minimum milliseconds between two accepted Space presses.
        /// </summary>
        private const int TIMEPERJUMP = 300;
    
        /// <summary>
        /// The base gets the run texture laid out as 1 row of 6 columns, while the frame count
        /// passed is rows * columns. The sprite starts in the jump state with direction.Y at 0.1,
        /// so it begins by falling.
        /// </summary>
        public AstronauteSprite(Texture2D textureIdle, Texture2D textureJump, Texture2D textureRun, int rows, int columns, Vector2 position, Vector2 speed) : base(textureRun, 1, 6, position, speed, rows * columns, MILLISECONDS_PER_FRAME)
        {
            texIdle = textureIdle;
            texJump = textureJump;
            texRun = textureRun;
            hasJump = true;
            keyboardService = ServicesHelper.GetService<KeyboardService>();
            direction.Y = 0.1f;
            isActive = true;
            isInverse = SpriteEffects.None;
            _CurrentTexture = textureRun;
            FrameIdleHeight = texIdle.Height / nbColonneIdle;
            FrameIdleWidth = texIdle.Width / nbColonneIdle;
            FrameJumpHeight = texJump.Height / nbColonneJump;
            FrameJumpWidth = texJump.Width / nbColonneJump;
            maximumFrame = 1;
    }
        /// <summary>
        /// Order matters. Mouvement sets texture and direction from the keys, the jump check can
        /// then override direction.Y, and gravity runs after that. Speed, animation and the base's
        /// parameterless Update apply only while isActive is true.
        /// </summary>
        public override void Update(GameTime gameTime, Rectangle clientBound)
        {
            currentKeyboardState = keyboardService.CurrentState;
            previousKeyboardState = keyboardService.PreviousState;
            Mouvement();

            _timeSinceLastJump += gameTime.ElapsedGameTime.Milliseconds;

            // A jump starts only when more than 300 ms have passed since the last one; -0.5 points
            // upward and the timer resets.
            if (_timeSinceLastJump > TIMEPERJUMP && keyboardService.IsKeyPressed(Keys.Space))
            {
                _timeSinceLastJump = 0;
                hasJump = true;
                isActive = true;
                direction.Y = -0.5f;
            }

            if (hasJump)
            {
                _currentFrame = 0;
                maximumFrame = 1;
                _CurrentTexture = texJump;
                // Gravity is added per Update call, not per millisecond. From -0.5 it takes 50
                // calls to reach 0 at the top of the jump, and it stops growing just above 0.5.
                if (direction.Y <= 0.5f) direction.Y += 0.01f;

            }

   
            if (isActive) { 
            _speed = _initialSpeed * direction;
            _timeSinceLastFrame += gameTime.ElapsedGameTime.Milliseconds;

            if (_timeSinceLastFrame > _millesecondsPerFrame)
            {
                // Subtracting instead of zeroing carries the leftover time into the next frame.
                _timeSinceLastFrame -= _millesecondsPerFrame;
                _currentFrame++;
                if (_currentFrame == maximumFrame)
                {
                    _currentFrame = _MINIMUMFRAME;
                }

            }

            Update();
            }

        }
        //Void Mouvement permet de jouer la bonne anim en fonction des touches presser
        private void Mouvement()
        {
            // GetPressedKeys counts every key, so this branch runs only when nothing at all is
            // held. The sprite then stops horizontally and shows the idle texture unless it is
            // airborne.
            if (currentKeyboardState.GetPressedKeys().Length == 0)
            {
                if (!hasJump)
                {
                    _CurrentTexture = texIdle;
                }
                direction.X = 0;
                _currentFrame = _MINIMUMFRAME;
                maximumFrame = 1;
            }
            else
            {
                if (currentKeyboardState.IsKeyDown(Keys.Left) && !hasHitLeft)
                {
                    if (!hasJump)
                    {
                        _CurrentTexture = texRun;
                        maximumFrame = 5;
                    }
                    direction.X = -1;
                    isActive = true;
                    isInverse = SpriteEffects.FlipHorizontally;
                }
                // Checked after Left, so holding both arrows ends with direction.X at 1 and no
                // flip.
                if (currentKeyboardState.IsKeyDown(Keys.Right) && !hasHitRight)
                {
                    if (!hasJump)
                    {
                        _CurrentTexture = texRun;
                        maximumFrame = 5;
                    }
                    direction.X = 1;
                    isActive = true;
                    isInverse = SpriteEffects.None;
                }
                // Any change in held keys while grounded resets the frame and clears isActive,
                // overriding the true set just above. Example: on the Update where Right is first
                // pressed, direction is set but the sprite does not move; on the next one, with
                // the keys unchanged, it moves.
                if (currentKeyboardState != previousKeyboardState && !hasJump)
                {
                    _currentFrame = _MINIMUMFRAME;
                    isActive = false;
                }
            }

        }

        public override void Draw(SpriteBatch spriteBatch)
        {
           
            int row, column;
            Rectangle frame;
            // The jump layout is chosen first, whatever _CurrentTexture holds. With one column,
            // row equals _currentFrame, which Update holds at 0 while jumping.
            if (hasJump)
            {
                row = _currentFrame / nbColonneJump;
                column = _currentFrame % nbColonneJump;
                frame = new Rectangle(column * FrameJumpWidth, row * FrameJumpHeight, FrameJumpWidth, FrameJumpHeight);
            }
            else if (_CurrentTexture == texIdle)
            {
                row = _currentFrame / nbColonneIdle;
                column = _currentFrame % nbColonneIdle;
                frame = new Rectangle(column * FrameIdleWidth, row * FrameIdleHeight, FrameIdleWidth, FrameIdleHeight);
            }
            else
            {
                // Run frames use the layout given to the base: with 6 columns, frame 3 is column 3
                // of row 0.
                row = _currentFrame / _columns;
                column = _currentFrame % _columns;
                frame = new Rectangle(column * _frameWidth, row * _frameHeight, _frameWidth, _frameHeight);
            }
            

            spriteBatch.Draw(_CurrentTexture, _position, frame, Color.White, 0f, Vector2.Zero, 1f, isInverse, 0f);
        }

        /// <summary>
        /// Returns true when the hit box bottom lies within 5 px above r1.Top, inclusive, and the
        /// boxes overlap horizontally by at least that margin. Example: with r1 Top 400, Left 100,
        /// Right 300, a box with Bottom 397 spanning X 90 to 150 gives true. It changes no state.
        /// </summary>
        public Boolean isOnTopOf(Rectangle r1)
        {
            if (this.HitBox.Bottom >= r1.Top - PENETRATIONMARGIN && this.HitBox.Bottom <= r1.Top && this.HitBox.Right >= r1.Left + PENETRATIONMARGIN && this.HitBox.Left <= r1.Right - PENETRATIONMARGIN)
            {
                return true;
            }

            else
                return false;
        }

        /// <summary>
        /// When the head lies within 5 px below r1.Bottom, the last vertical step is undone by
        /// subtracting _speed.Y and a slow downward direction is set.
        /// </summary>
        public void isOnBottomOf(Rectangle r1)
        {
            if (this.HitBox.Top >= r1.Bottom - PENETRATIONMARGIN && this.HitBox.Top <= r1.Bottom && this.HitBox.Right >= r1.Left + PENETRATIONMARGIN && this.HitBox.Left <= r1.Right - PENETRATIONMARGIN)
            {
                //chute l'or d'une collision
                direction.Y = 0.05f;
                _position.Y -= _speed.Y;

            }
        }

        /// <summary>
        /// Matches when the box reaches r1.Left, its left edge stays at least one box width short
        /// of r1.Right, and the two overlap vertically; a match undoes the last horizontal step.
        /// </summary>
        public void isOnTheLeftOf(Rectangle r1)
        {
            if (this.HitBox.Right >= r1.Left && this.HitBox.Left <= r1.Right - this.HitBox.Width && this.HitBox.Bottom >= r1.Top && this.HitBox.Top <= r1.Bottom)
            {
                _position.X -= _speed.X;
            }
        }

        /// <summary>
        /// Mirror test for the other side of r1; a match also undoes the last horizontal step by
        /// subtracting _speed.X.
        /// </summary>
        public void isOnTheRightOf(Rectangle r1)
        {
            if (this.HitBox.Left <= r1.Right && this.HitBox.Right >= r1.Left + this.HitBox.Width && this.HitBox.Bottom >= r1.Top && this.HitBox.Top <= r1.Bottom)
            {
                _position.X -= _speed.X;
            }
        }
    }
}
