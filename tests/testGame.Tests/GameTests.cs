using System;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using testGame;
using Xunit;

// Drives the real Game1 frame by frame on MonoGame under the virtual display; keys go through
// MonoGame's own keyboard state, positions are read from the game's fields.
public class GameTests : IDisposable
{
    readonly Game1 game = new Game1 { IsFixedTimeStep = false, InactiveSleepTime = TimeSpan.Zero };
    static List<Keys> pressed => (List<Keys>)typeof(Keyboard).GetField("_keys", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);

    public GameTests() { game.RunOneFrame(); Boards.Clear(); }
    public void Dispose() { pressed.Clear(); game.Dispose(); }

    object Field(string name) => typeof(Game1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(game);
    Vector2 Block => (Vector2)Field("blockPosition");
    List<Vector2> Boards => (List<Vector2>)Field("boardsPositions");

    // One frame with the given keys held; boards spawned off the left edge by chance are dropped.
    void Frame(params Keys[] keys)
    {
        pressed.Clear();
        pressed.AddRange(keys);
        game.RunOneFrame();
        pressed.Clear();
        Boards.RemoveAll(b => b.X < 0);
    }

    [Fact]
    public void StartsCentredOnTheGroundAndBoardsDriftRight()
    {
        Assert.Equal(new Point(800, 480), game.Window.ClientBounds.Size);
        Assert.Equal(new Vector2(384, 448), Block);
        Boards.Add(new Vector2(10, 100));
        Boards.Add(new Vector2(799, 200));
        game.RunOneFrame();
        Assert.Equal(new Vector2(12, 100), Boards[0]);
        Assert.DoesNotContain(new Vector2(801, 200), Boards);
        for (int i = 0; i < 3000 && Boards.Count < 2; i++) game.RunOneFrame();
        Vector2 spawned = Boards[1];
        Assert.Equal(-118, spawned.X);
        Assert.InRange(spawned.Y, 0, 480 - 16);
    }

    [Fact]
    public void ArrowsMoveTheBlockInsideTheWindow()
    {
        Frame(Keys.Right);
        Assert.Equal(394, Block.X);
        for (int i = 0; i < 50; i++) Frame(Keys.Right);
        Assert.Equal(768, Block.X);
        for (int i = 0; i < 100; i++) Frame(Keys.Left);
        Assert.Equal(0, Block.X);
    }

    [Fact]
    public void JumpRisesAndComesBackToTheGround()
    {
        for (int jump = 0; jump < 2; jump++)
        {
            Frame(Keys.Up);
            Assert.Equal(448 - 19, Block.Y);
            Frame();
            Assert.Equal(448 - 19 - 18, Block.Y);
            float top = Block.Y;
            for (int i = 0; i < 60; i++) { Frame(); top = Math.Min(top, Block.Y); }
            Assert.Equal(448 - 190, top);
            Assert.Equal(448, Block.Y);
        }
    }

    // Puts a board in the block's way and jumps: the block comes down onto it.
    void LandOnABoard()
    {
        Boards.Clear();
        Boards.Add(new Vector2(Block.X - 84, 300));
        Frame(Keys.Up);
        for (int i = 0; i < 40; i++) Frame();
        Assert.Equal(300 - 32 + 1, Block.Y);
    }

    [Fact]
    public void BlockLandsOnABoardRidesItJumpsFromItAndFallsWhenItIsGone()
    {
        LandOnABoard();
        float x = Block.X;
        Frame();
        Assert.Equal(x + 2, Block.X);
        Assert.Equal(269, Block.Y);
        Frame(Keys.Up);
        Assert.Equal(269 - 19, Block.Y);
        for (int i = 0; i < 60; i++) Frame();
        Assert.Equal(448, Block.Y);

        LandOnABoard();
        for (int i = 0; i < 400 && Block.Y == 269; i++) Frame();
        Assert.Empty(Boards);
        Assert.Equal(270, Block.Y);
        var drops = new List<float>();
        for (float y = 270; Block.Y < 448; y = Block.Y) { Frame(); drops.Add(Block.Y - y); }
        Assert.Equal(new float[] { 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19 }, drops);
        Frame();
        Assert.Equal(448, Block.Y);

        // A fall that ends on a lower board ends there: leaving that board starts a new, slow fall.
        LandOnABoard();
        Boards[0] = new Vector2(Block.X - 84, 400);
        for (int i = 0; i < 20; i++) Frame();
        Boards.Clear();
        Frame();
        Frame();
        Assert.Equal(400 - 32 + 1 + 1, Block.Y);
    }
}
