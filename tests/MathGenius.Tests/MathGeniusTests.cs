/*
 * Each test rebuilds the game from scratch and then drives it through its window. The constructor
 * runs Begin, which makes a new window, resets the program's static fields and calls its menu and
 * window methods by reflection. Drawn finds text by the label's position, Click and Answer press
 * buttons by caption, and Solution works out the expected answer from the question label. Dispose
 * closes the window. The last fact checks how Primitive compares and adds values directly, without
 * the game.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.SmallBasic.Library;
using Microsoft.SmallBasic.Library.Internal;
using Xunit;

// Plays Math Genius through the program's own methods as _Main joins them, on the stand-in library's
// real window: real clicks on its buttons and answers typed into its text box.
public class MathGeniusTests : IDisposable
{
    /// <summary>
    /// Resolved once for the class; the game's state lives in static fields of this type, so it
    /// outlasts each test unless Begin resets it.
    /// </summary>
    static readonly Type program = Assembly.Load("MathGenius").GetType("_SmallBasicProgram");
    Form window;

    public MathGeniusTests() => Begin();

    public void Dispose() => window.Close();

    // What _Main does up to EndProgram, which would hold the test until the window is closed.
    void Begin()
    {
        // Lets a test start over mid-way, as the losing-and-winning test does, without leaving the
        // earlier window open.
        window?.Close();
        SmallBasicApplication.BeginProgram();
        // These static fields would otherwise keep their values from an earlier test in the same
        // run; infinitemode is set as the text "False" because ConvertToBoolean reads text.
        foreach (string name in new[] { "equationcounter", "points", "equationsolution" })
            program.GetField(name, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, (Primitive)0d);
        program.GetField("infinitemode", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, (Primitive)"False");
        program.GetMethod("mainmenu", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
        program.GetMethod("mainwindow", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
        // Takes the newest entry of Application.OpenForms, which is expected to be the window
        // BeginProgram just made and the calls above showed.
        window = Application.OpenForms.Cast<Form>().Last();
    }

    /// <summary>
    /// Gives null when no label is at the point and throws when two are, so any redraw at the same
    /// place must come after a Clear that removed the older label.
    /// </summary>
    Label Drawn(int x, int y) => window.Controls.OfType<Label>().SingleOrDefault(label => label.Location == new Point(x, y));

    void Click(string caption) => window.Controls.OfType<Button>().Single(button => button.Text == caption).PerformClick();

    void Answer(string guess)
    {
        // Fails unless exactly one text box is on screen.
        window.Controls.OfType<TextBox>().Single().Text = guess;
        Click("Enter guess");
    }

    // The question read left to right, with its operands checked against the level's range.
    int Solution(int operands, int max)
    {
        // Only unsigned operands match, so a question such as "12+5-8" passes but one with a
        // negative number fails the next assert, which shows the question text.
        Match question = Regex.Match(Drawn(300, 250).Text, operands == 2 ? @"^(\d+)([-+])(\d+)$" : @"^(\d+)([-+])(\d+)([-+])(\d+)$");
        Assert.True(question.Success, Drawn(300, 250).Text);
        int result = 0;
        // Group 0 is the whole match, odd groups are operands and each even group above 0 is the
        // sign before the next operand; for "7-3", i=0 adds 7, i=2 reads "-" and subtracts 3,
        // giving 4.
        for (int i = 0; i < question.Groups.Count - 1; i += 2)
        {
            int operand = int.Parse(question.Groups[i + 1].Value);
            Assert.InRange(operand, 1, max);
            result += i == 0 || question.Groups[i].Value == "+" ? operand : -operand;
        }
        return result;
    }

    string Points => Drawn(377, 10)?.Text;

    [Fact]
    public void MenuShowsItsLinesAndBothStartButtons()
    {
        Assert.Equal(new Size(800, 600), window.ClientSize);
        Assert.Equal("Math Genius", window.Text);
        Assert.Equal("Moccasin", window.BackColor.Name);
        Assert.Equal(12, Drawn(100, 30).Font.Size);
        Assert.StartsWith("Solve the problems", Drawn(100, 30).Text);
        Assert.StartsWith("If you solve wrong", Drawn(100, 50).Text);
        Assert.StartsWith("The more points", Drawn(100, 70).Text);
        Assert.StartsWith("Infinte mode", Drawn(150, 150).Text);
        Assert.Equal("Math Genius, game by Sam Porter", Drawn(100, 300).Text);
        Assert.Equal(30, Drawn(100, 300).Font.Size);
        Assert.Equal(new[] { "Start", "Start Infinte" }, window.Controls.OfType<Button>().Select(button => button.Text));
    }

    [Fact]
    public void RightAnswerScoresAndWrongOrEmptyOneCostsAPoint()
    {
        Click("Start");
        Assert.Equal("Level: easy", Drawn(600, 10).Text);
        Assert.Equal("Guess: ", Drawn(10, 10).Text);
        Assert.Equal("Points: ", Drawn(300, 10).Text);
        Assert.Equal("0", Points);
        Assert.Equal(new[] { "Enter guess" }, window.Controls.OfType<Button>().Select(button => button.Text));
        // The operator is expected to alternate from one question to the next, starting with
        // minus, while the points go 1, 0, 1, 0 after a right answer, one off by one, another
        // right one and an empty one.
        string[] operators = { "-", "+", "-", "+" };
        string[] points = { "1", "0", "1", "0" };
        for (int turn = 0; turn < 4; turn++)
        {
            Assert.Contains(operators[turn], Drawn(300, 250).Text);
            int solution = Solution(2, 10);
            string guess = turn == 1 ? (solution + 1).ToString() : turn == 3 ? "" : solution.ToString();
            Answer(guess);
            Assert.Equal(points[turn], Points);
            // The last guess is echoed at (80,10), even when it is empty.
            Assert.Equal(guess, Drawn(80, 10).Text);
        }
    }

    [Fact]
    public void LevelsFollowThePoints()
    {
        Click("Start");
        for (int points = 0; points < 8; points++)
        {
            Assert.Equal(points.ToString(), Points);
            // Below 3 points the level is easy with two operands up to 10; 3 and 4 are medium with
            // operands up to 100; from 5 it is hard with three operands up to 1000.
            string level = points < 3 ? "easy" : points < 5 ? "medium" : "hard";
            Assert.Equal("Level: " + level, Drawn(600, 10).Text);
            Assert.Equal(points < 3 ? "Silver" : points < 5 ? "Moccasin" : "DarkRed", window.BackColor.Name);
            Answer(Solution(points < 5 ? 2 : 3, points < 3 ? 10 : points < 5 ? 100 : 1000).ToString());
        }
    }

    [Fact]
    public void LosingAtMinusOneAndWinningAtTen()
    {
        Click("Start");
        // From 0 points a single empty answer drops the score to -1, which loses the game and
        // removes the text box.
        Answer("");
        Assert.Equal("Red", window.BackColor.Name);
        Assert.Equal("You lost start again", Drawn(100, 200).Text);
        Assert.Empty(window.Controls.OfType<TextBox>());

        Begin();
        Click("Start");
        // 1000 is used as the operand bound at every level, a looser check than the level's own
        // range.
        for (int points = 0; points < 10; points++)
            Answer(Solution(points < 5 ? 2 : 3, 1000).ToString());
        Assert.Equal("Green", window.BackColor.Name);
        Assert.Equal("You win and become math genius", Drawn(100, 200).Text);
        Assert.Equal(Color.White, Drawn(100, 200).ForeColor);
        Assert.Empty(window.Controls.OfType<TextBox>());
    }

    [Fact]
    public void InfiniteModeHasNoWinScreen()
    {
        Click("Start Infinte");
        // Eleven right answers go past ten points; in infinite mode this shows no win screen and
        // the text box stays.
        for (int points = 0; points < 11; points++)
            Answer(Solution(points < 5 ? 2 : 3, 1000).ToString());
        Assert.Equal("11", Points);
        Assert.Equal("Level: hard", Drawn(600, 10).Text);
        Assert.Single(window.Controls.OfType<TextBox>());
    }

    [Fact]
    public void ValuesCompareInValueOnlyWhenBothReadAsNumbers()
    {
        // "-5" reads as a number with its leading sign, so it equals -5; "" is not a number, so it
        // is compared as text with "0" and is unequal; "5-" is text, so + joins the two values
        // rather than adding them.
        Assert.True(Primitive.ConvertToBoolean((Primitive)"-5" == -5d));
        Assert.False(Primitive.ConvertToBoolean((Primitive)"" == 0d));
        Assert.Equal("5-3", ((Primitive)"5-" + 3d).ToString());
        Assert.Equal("8", ((Primitive)"5" + 3d).ToString());
    }
}
