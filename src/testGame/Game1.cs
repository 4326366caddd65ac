using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace testGame
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// const fields to contain the speed of the block, as well as the odds for a board to spawn and the speed of the board
        /// </summary>
        const int blockSpeed = 10;
        const float boardSpawnOdds = 0.01f;
        const int boardSpeed = 2;

        /// <summary>
        /// Will contain all the game materials: the game graphic manager for the grpahics, the sprite batch for
        /// the sprites, the block ad boards textures
        /// </summary>
        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;
        Texture2D blockTexture, boardTexture;

        /// <summary>
        /// Contains the block's position, jump speed,
        /// positions of all the boards, boolean to know if on a board or not, an integer to know how fast
        /// is the block climbing down after not hitting a board, and com boolen to know if the curretnly 
        /// hit a board.
        /// </summary>
        Vector2 blockPosition;
        int blockJumpSpeed = 20;
        List<Vector2> boardsPositions = new List<Vector2>();
        bool jumpState = false;
        int downSpeed = 0;
        bool hit = false;

        /// <summary>
        /// An instance of Random class which will be used to calculate the odds
        /// </summary>
        Random random = new Random();

        /// <summary>
        /// A field which will determine the board's position the block is currently on.
        /// </summary>
        Vector2 boardIntersects = Vector2.Zero;

        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";
        }

        protected override void Initialize()
        {
            base.Initialize();
        }

        protected override void LoadContent()
        {
            // Loads both the block and broads textures from the content, and places the block in the 
            // middle of the game's window
            blockTexture = Content.Load<Texture2D>("block");
            boardTexture = Content.Load<Texture2D>("broad");
            blockPosition = new Vector2((Window.ClientBounds.Width - blockTexture.Width) / 2, Window.ClientBounds.Height - blockTexture.Height);
            spriteBatch = new SpriteBatch(GraphicsDevice);
        }

        protected override void UnloadContent()
        {
        }

        protected override void Update(GameTime gameTime)
        {
            #region Logic
            // This code is designated to the logic of the game's components (block and boards' positions,
            // colisions etc.)

            // Allows gamepad support
            if (GamePad.GetState(PlayerIndex.One).Buttons.Back == ButtonState.Pressed) this.Exit();

            // Allows keyboard support
            KeyboardState kbState = Keyboard.GetState();

            // Block's horixontal movmement
            if (kbState.IsKeyDown(Keys.Left)) blockPosition.X -= blockSpeed;
            if (kbState.IsKeyDown(Keys.Right)) blockPosition.X += blockSpeed;
            // Keeps the whole block inside the window horizontally.
            blockPosition.X = MathHelper.Clamp(blockPosition.X, 0, Window.ClientBounds.Width - blockTexture.Width);

            // Block's vertical movement
            if (kbState.IsKeyDown(Keys.Up)) jumpState = true;
            if (jumpState == true)
            {
                // Decrement before moving: the block rises 19, 18, … 0 pixels, 190 in all, then
                // the negative speed brings it down.
                blockJumpSpeed--;
                blockPosition.Y -= blockJumpSpeed;
            }
            // If the block passes the bottom of the game's window, put it back on the ground
            if (blockPosition.Y > Window.ClientBounds.Height - blockTexture.Height)
            {
                blockPosition.Y = Window.ClientBounds.Height - blockTexture.Height;
                // Restores the full jump speed so the next jump starts fresh.
                blockJumpSpeed = 20;
                jumpState = false;
                downSpeed = 0;
            }

            // As long as the block is no longer on a board, drop it down
            if(hit == true)
            {
                // The block rests one pixel inside the board (Y minus height plus one), so its
                // rectangle keeps intersecting next frame and hit stays true. A jump may start
                // only from that exact snapped height.
                if(kbState.IsKeyDown(Keys.Up) && blockPosition.Y == boardIntersects.Y - blockTexture.Height + 1)
                {
                    blockJumpSpeed = 20;
                    jumpState = true;
                }
                else if(blockJumpSpeed < 0 || blockJumpSpeed == 20)
                {
                    blockPosition.Y = boardIntersects.Y - blockTexture.Height + 1;
                    // Rides along with the board.
                    blockPosition.X += boardSpeed;
                    blockJumpSpeed = 20;
                    jumpState = false;
                    downSpeed = 0;
                }
            }
            else
            {
                if (jumpState == false)
                {
                    if (blockPosition.Y < Window.ClientBounds.Height - blockTexture.Height)
                    {
                        // downSpeed goes -1, -2, -3, …, so subtracting it moves the block down
                        // faster each frame. It is reset to 0 on the ground and on a board.
                        downSpeed--;
                        blockPosition.Y -= downSpeed;
                    }

                }
            }

            // Boards spawning and moving logic:
            if (random.NextDouble() < boardSpawnOdds)
            {
                float y = (float)random.NextDouble() * (Window.ClientBounds.Height - boardTexture.Height);
                // Spawns fully off the left edge. Y lies in [0, window height - board height), so
                // the board is always fully on screen vertically.
                boardsPositions.Add(new Vector2(-boardTexture.Width, y));
            }

            // Calculating the block's rectangle position
            Rectangle blockRectangle = new Rectangle((int)blockPosition.X, (int)blockPosition.Y, blockTexture.Width, blockTexture.Height);
            // Cleared each frame so hit stays true only while the block overlaps a board.
            hit = false;
            // Board's moving logic and collision:
            for (int i = 0; i < boardsPositions.Count; i++)
            {

                boardsPositions[i] = new Vector2(boardsPositions[i].X + boardSpeed, boardsPositions[i].Y);
                Rectangle boardRectangle = new Rectangle((int)boardsPositions[i].X, (int)boardsPositions[i].Y, boardTexture.Width, boardTexture.Height);
                if (boardsPositions[i].X > Window.ClientBounds.Width)
                {
                    boardsPositions.RemoveAt(i);
                    // Step back so the element shifted into slot i is not skipped.
                    i--;
                    continue;
                }
                // If the block's rectangle intersects a board's rectangle, remember that board
                if (blockRectangle.Intersects(boardRectangle))
                {
                    // If several boards overlap the block, the last one in the list is kept.
                    boardIntersects = boardsPositions[i];
                    hit = true;
                }
            }
            #endregion
            base.Update(gameTime);
        }

        protected override void Draw(GameTime gameTime)
        {
            // Clears the screen and starts drawing the block and board's sprites
            GraphicsDevice.Clear(Color.CornflowerBlue);
            spriteBatch.Begin();
            spriteBatch.Draw(blockTexture, blockPosition, Color.White);
            foreach (Vector2 position in boardsPositions)
            {
                spriteBatch.Draw(boardTexture, position, Color.White);
            }
            spriteBatch.End();
            base.Draw(gameTime);
        }
    }
}
