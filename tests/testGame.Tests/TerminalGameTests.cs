/*
 * Runs the built quiz as a child process under script, so that it sees a terminal. All of the
 * player's input is written up front, and the output is read to the end. AssertInOrder then checks
 * that the expected text appears in the given order.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

// Plays the quiz as its own program in a pseudo-terminal (util-linux script), as a player would.
public class TerminalGameTests
{
    static string Play(string age)
    {
        string quiz = Path.Combine(AppContext.BaseDirectory, "TerminalGame.dll");
        // -q keeps script quiet, -e passes on the child's exit code, -c gives the command, and
        // /dev/null keeps the session record from being saved.
        var start = new ProcessStartInfo("script", $"-qec \"dotnet {quiz}\" /dev/null") { RedirectStandardInput = true, RedirectStandardOutput = true };
        using Process player = Process.Start(start);
        // The empty lines answer the Enter pauses; the other lines answer the five questions in
        // turn.
        player.StandardInput.Write($"\nSam\n\n{age}\n\nred\n\nchess\n\nrock\n\n");
        player.StandardInput.Close();
        string output = player.StandardOutput.ReadToEnd();
        player.WaitForExit();
        // The terminal echoes each typed answer into the output, which is why the answers appear
        // after their questions; anything before the banner is dropped, and carriage returns are
        // removed from the terminal's line endings.
        return output.Substring(output.IndexOf("TerminalGame 1.0")).Replace("\r", "");
    }

    static void AssertInOrder(string output, params string[] parts)
    {
        int at = 0;
        foreach (string part in parts)
        {
            // The search starts where the last part ended, so parts must appear in order and
            // cannot overlap.
            int found = output.IndexOf(part, at);
            Assert.True(found >= 0, $"\"{part}\" missing after position {at} of:\n{output}");
            at = found + part.Length;
        }
    }

    [Fact]
    public void QuizAsksFiveQuestionsInOrderAndThanksThePlayer()
    {
        AssertInOrder(Play("20"), "TerminalGame 1.0\nYou have to awnser 5 questions", "Press Enter to continue",
            "1.\nWhat is your name?\nSam\nThat is cool nice to meet you.",
            "2.\nHow old are you?\n20\nYour allowed to keep playing",
            "3.\nWhat is your favoirte colour\nred\nNice mine is blue",
            "4.\nWhat is your favorite game?\nchess\nI like that game to",
            "5.\nThis is the final Question.What type of music do you like?\nrock\nWow that is interesting thanks for playing!!!:)");
    }

    /// <summary>
    /// A non-number such as "ten" gets the same reply as 10; 13 is just old enough and 14 is fully
    /// allowed.
    /// </summary>
    [Theory]
    [InlineData("10", "Thats too bad! your not old enough to play:(")]
    [InlineData("ten", "Thats too bad! your not old enough to play:(")]
    [InlineData("13", "Barely made it!")]
    [InlineData("14", "Your allowed to keep playing")]
    public void EveryAgeGetsItsReplyAndGoesOnToQuestionThree(string age, string reply)
    {
        AssertInOrder(Play(age), $"How old are you?\n{age}\n{reply}\n", "3.\nWhat is your favoirte colour");
    }
}
