/*
 * Runs a button-driven arithmetic quiz in the Small Basic graphics window, keeping all game state
 * in static fields shared by every method. _Main draws the menu and sizes the window, and after
 * that the game moves forward only through ButtonClicked events. A start-button click reaches
 * startterminal, which picks a difficulty from the points, draws a question through one of the
 * three generators and adds a text box and button for the answer. Each later click runs
 * entercommand, which scores the typed answer against equationsolution and calls startterminal
 * again to draw the next screen.
 */
using System;

internal sealed class _SmallBasicProgram
{
	/// <summary>
	/// Counts answered questions. Each generator takes its parity to choose the operators, so the
	/// operators alternate from one question to the next. It only grows, and nothing resets it.
	/// </summary>
	static Microsoft.SmallBasic.Library.Primitive equationcounter;
	/// <summary>
	/// Score, starting at 0. It rises or falls by exactly 1 per guess. The level, the loss screen
	/// at -1 and the win screen at 10 all depend on it.
	/// </summary>
	static Microsoft.SmallBasic.Library.Primitive points;
	/// <summary>
	/// Answer to the question on screen. The current generator sets it, and entercommand compares
	/// it against the typed text.
	/// </summary>
	static Microsoft.SmallBasic.Library.Primitive equationsolution;
	/// <summary>
	/// Stored as the text "False" or "True" rather than as a boolean. startterminal compares it
	/// with the exact string "False" to decide whether the win screen can show.
	/// </summary>
	static Microsoft.SmallBasic.Library.Primitive infinitemode;
	static Microsoft.SmallBasic.Library.Primitive number1;
	static Microsoft.SmallBasic.Library.Primitive number2;
	static Microsoft.SmallBasic.Library.Primitive remainder;
	static Microsoft.SmallBasic.Library.Primitive equation;
	static Microsoft.SmallBasic.Library.Primitive number3;
	static Microsoft.SmallBasic.Library.Primitive equationpart1;
	static Microsoft.SmallBasic.Library.Primitive equationpart2;
	static Microsoft.SmallBasic.Library.Primitive startbutton;
	static Microsoft.SmallBasic.Library.Primitive startbuttoninfinitemode;
	static Microsoft.SmallBasic.Library.Primitive lastbtnclicked;
	static Microsoft.SmallBasic.Library.Primitive menutext1;
	static Microsoft.SmallBasic.Library.Primitive menutext2;
	static Microsoft.SmallBasic.Library.Primitive menutext3;
	static Microsoft.SmallBasic.Library.Primitive menutext4;
	static Microsoft.SmallBasic.Library.Primitive menutext5;
	static Microsoft.SmallBasic.Library.Primitive lastbuttonclicked;
	static Microsoft.SmallBasic.Library.Primitive inputfield;
	static Microsoft.SmallBasic.Library.Primitive enter;
	static Microsoft.SmallBasic.Library.Primitive command;
	internal static void _Main()
	{
		Microsoft.SmallBasic.Library.Internal.SmallBasicApplication.BeginProgram();
		// The counter starts at 0, so the first question has remainder 0 and uses the subtraction
		// form.
		equationcounter = (Microsoft.SmallBasic.Library.Primitive)(0d);
		points = (Microsoft.SmallBasic.Library.Primitive)(0d);
		equationsolution = (Microsoft.SmallBasic.Library.Primitive)(0d);
		infinitemode = (Microsoft.SmallBasic.Library.Primitive)("False");
		// The menu is drawn before mainwindow sets the size and colours, so the font size of 30
		// that mainmenu leaves behind is reset to 21 for every later screen.
		mainmenu();
		mainwindow();
		// The game keeps going after this line, because the click handlers mainmenu registered do
		// the rest of the work.
		Microsoft.SmallBasic.Library.TextWindow.PauseIfVisible();
		Microsoft.SmallBasic.Library.Internal.SmallBasicApplication.EndProgram();
	}
	internal static void mainwindow()
	{
		// Sets the fixed 800 by 600 layout. The hard-coded coordinates used elsewhere, such as the
		// question at (300, 250) and the answer box at (260, 450), assume this size.
		Microsoft.SmallBasic.Library.GraphicsWindow.Width = (Microsoft.SmallBasic.Library.Primitive)(800d);
		Microsoft.SmallBasic.Library.GraphicsWindow.Height = (Microsoft.SmallBasic.Library.Primitive)(600d);
		Microsoft.SmallBasic.Library.GraphicsWindow.FontSize = (Microsoft.SmallBasic.Library.Primitive)(21d);
		Microsoft.SmallBasic.Library.GraphicsWindow.Title = (Microsoft.SmallBasic.Library.Primitive)("Math Genius");
		Microsoft.SmallBasic.Library.GraphicsWindow.BackgroundColor = (Microsoft.SmallBasic.Library.Primitive)("Moccasin");
		Microsoft.SmallBasic.Library.GraphicsWindow.Show();
	}
	internal static void easyequationgenerator()
	{
		// Math.GetRandomNumber returns a whole number from 1 up to its argument, so both operands
		// fall between 1 and 10.
		number1 = Microsoft.SmallBasic.Library.Math.GetRandomNumber((Microsoft.SmallBasic.Library.Primitive)(10d));
		number2 = Microsoft.SmallBasic.Library.Math.GetRandomNumber((Microsoft.SmallBasic.Library.Primitive)(10d));
		// With a counter of 0 or more, the remainder is 0 or 1, so exactly one of the two branches
		// below runs.
		remainder = Microsoft.SmallBasic.Library.Math.Remainder(equationcounter, (Microsoft.SmallBasic.Library.Primitive)(2d));
		if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((remainder == (Microsoft.SmallBasic.Library.Primitive)(0d))))
		{
			// The question is built as text and the solution is worked out separately. For
			// example, with 7 and 3 on an even counter, "7-3" is drawn and equationsolution
			// becomes 4. With 3 and 7 the solution is -4, so easy answers can be negative.
			equation = Microsoft.SmallBasic.Library.Text.Append(number1, (Microsoft.SmallBasic.Library.Primitive)("-"));
			Microsoft.SmallBasic.Library.GraphicsWindow.DrawText((Microsoft.SmallBasic.Library.Primitive)(300d), (Microsoft.SmallBasic.Library.Primitive)(250d), (equation + number2));
			equationsolution = (number1 - number2);
		}
		if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((remainder == (Microsoft.SmallBasic.Library.Primitive)(1d))))
		{
			equation = Microsoft.SmallBasic.Library.Text.Append(number1, (Microsoft.SmallBasic.Library.Primitive)("+"));
			Microsoft.SmallBasic.Library.GraphicsWindow.DrawText((Microsoft.SmallBasic.Library.Primitive)(300d), (Microsoft.SmallBasic.Library.Primitive)(250d), (equation + number2));
			equationsolution = (number1 + number2);
		}
	}
	internal static void mediumequationgenerator()
	{
		// Works the same way as the easy generator, but with operands from 1 to 100.
		number1 = Microsoft.SmallBasic.Library.Math.GetRandomNumber((Microsoft.SmallBasic.Library.Primitive)(100d));
		number2 = Microsoft.SmallBasic.Library.Math.GetRandomNumber((Microsoft.SmallBasic.Library.Primitive)(100d));
		remainder = Microsoft.SmallBasic.Library.Math.Remainder(equationcounter, (Microsoft.SmallBasic.Library.Primitive)(2d));
		if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((remainder == (Microsoft.SmallBasic.Library.Primitive)(0d))))
		{
			equation = Microsoft.SmallBasic.Library.Text.Append(number1, (Microsoft.SmallBasic.Library.Primitive)("-"));
			Microsoft.SmallBasic.Library.GraphicsWindow.DrawText((Microsoft.SmallBasic.Library.Primitive)(300d), (Microsoft.SmallBasic.Library.Primitive)(250d), (equation + number2));
			equationsolution = (number1 - number2);
		}
		if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((remainder == (Microsoft.SmallBasic.Library.Primitive)(1d))))
		{
			equation = Microsoft.SmallBasic.Library.Text.Append(number1, (Microsoft.SmallBasic.Library.Primitive)("+"));
			Microsoft.SmallBasic.Library.GraphicsWindow.DrawText((Microsoft.SmallBasic.Library.Primitive)(300d), (Microsoft.SmallBasic.Library.Primitive)(250d), (equation + number2));
			equationsolution = (number1 + number2);
		}
	}
	internal static void hardequationgenerator()
	{
		// The hard level draws three operands from 1 to 1000 and mixes the two operators in one
		// question.
		number1 = Microsoft.SmallBasic.Library.Math.GetRandomNumber((Microsoft.SmallBasic.Library.Primitive)(1000d));
		number2 = Microsoft.SmallBasic.Library.Math.GetRandomNumber((Microsoft.SmallBasic.Library.Primitive)(1000d));
		number3 = Microsoft.SmallBasic.Library.Math.GetRandomNumber((Microsoft.SmallBasic.Library.Primitive)(1000d));
		remainder = Microsoft.SmallBasic.Library.Math.Remainder(equationcounter, (Microsoft.SmallBasic.Library.Primitive)(2d));
		if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((remainder == (Microsoft.SmallBasic.Library.Primitive)(0d))))
		{
			equationpart1 = Microsoft.SmallBasic.Library.Text.Append(number1, (Microsoft.SmallBasic.Library.Primitive)("-"));
			equationpart2 = Microsoft.SmallBasic.Library.Text.Append(number2, (Microsoft.SmallBasic.Library.Primitive)("+"));
			// Text.Append joins the two parts, and "+ number3" appends the last operand as text
			// because the left side is no longer a number. For example, 500, 200 and 100 with an
			// even counter give "500-200+100", and the solution is (500-200)+100 = 400.
			Microsoft.SmallBasic.Library.GraphicsWindow.DrawText((Microsoft.SmallBasic.Library.Primitive)(300d), (Microsoft.SmallBasic.Library.Primitive)(250d), ((Microsoft.SmallBasic.Library.Text.Append(equationpart1, equationpart2) + number3)));
			equationsolution = ((number1 - number2) + number3);
		}
		if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((remainder == (Microsoft.SmallBasic.Library.Primitive)(1d))))
		{
			equationpart1 = Microsoft.SmallBasic.Library.Text.Append(number1, (Microsoft.SmallBasic.Library.Primitive)("+"));
			equationpart2 = Microsoft.SmallBasic.Library.Text.Append(number2, (Microsoft.SmallBasic.Library.Primitive)("-"));
			Microsoft.SmallBasic.Library.GraphicsWindow.DrawText((Microsoft.SmallBasic.Library.Primitive)(300d), (Microsoft.SmallBasic.Library.Primitive)(250d), ((Microsoft.SmallBasic.Library.Text.Append(equationpart1, equationpart2) + number3)));
			// On an odd counter the same operands read "500+200-100", and the solution is 600. It
			// is worked left to right, just as the text reads.
			equationsolution = ((number1 + number2) - number3);
		}
	}
	internal static void mainmenu()
	{
		// Both start buttons sit at x = 40. The Start button is at y = 30 and the infinite-mode
		// button at y = 150, where the infinite-mode menu line is drawn.
		startbutton = Microsoft.SmallBasic.Library.Controls.AddButton((Microsoft.SmallBasic.Library.Primitive)("Start"), (Microsoft.SmallBasic.Library.Primitive)(40d), (Microsoft.SmallBasic.Library.Primitive)(30d));
		startbuttoninfinitemode = Microsoft.SmallBasic.Library.Controls.AddButton((Microsoft.SmallBasic.Library.Primitive)("Start Infinte"), (Microsoft.SmallBasic.Library.Primitive)(40d), (Microsoft.SmallBasic.Library.Primitive)(150d));
		// From here on a button click runs startterminal, until startterminal hands the clicks on
		// to entercommand.
		Microsoft.SmallBasic.Library.Controls.ButtonClicked += startterminal;
		menutext1 = (Microsoft.SmallBasic.Library.Primitive)("Solve the problems and earn points your goal is to get 10 points.");
		menutext2 = (Microsoft.SmallBasic.Library.Primitive)("If you solve wrong you lose 1 point if points reach -1 you lose.");
		menutext3 = (Microsoft.SmallBasic.Library.Primitive)("The more points you gain the harder it gets.");
		menutext4 = (Microsoft.SmallBasic.Library.Primitive)("Math Genius, game by Sam Porter");
		menutext5 = (Microsoft.SmallBasic.Library.Primitive)("Infinte mode lets you solve as much as you want without an end.");
		Microsoft.SmallBasic.Library.GraphicsWindow.DrawText((Microsoft.SmallBasic.Library.Primitive)(100d), (Microsoft.SmallBasic.Library.Primitive)(30d), menutext1);
		Microsoft.SmallBasic.Library.GraphicsWindow.DrawText((Microsoft.SmallBasic.Library.Primitive)(100d), (Microsoft.SmallBasic.Library.Primitive)(50d), menutext2);
		Microsoft.SmallBasic.Library.GraphicsWindow.DrawText((Microsoft.SmallBasic.Library.Primitive)(100d), (Microsoft.SmallBasic.Library.Primitive)(70d), menutext3);
		Microsoft.SmallBasic.Library.GraphicsWindow.DrawText((Microsoft.SmallBasic.Library.Primitive)(150d), (Microsoft.SmallBasic.Library.Primitive)(150d), menutext5);
		// Only the last line drawn after this uses the larger font, since the earlier lines are
		// already on screen.
		Microsoft.SmallBasic.Library.GraphicsWindow.FontSize = (Microsoft.SmallBasic.Library.Primitive)(30d);
		Microsoft.SmallBasic.Library.GraphicsWindow.DrawText((Microsoft.SmallBasic.Library.Primitive)(100d), (Microsoft.SmallBasic.Library.Primitive)(300d), menutext4);
	}
	internal static void startterminal()
	{
		// LastClickedButton still names the most recent button. When entercommand calls this
		// method, that is the answer button, so infinite mode is left as it was.
		lastbtnclicked = Microsoft.SmallBasic.Library.Controls.LastClickedButton;
		// The start buttons' clicks reach this handler, and entercommand calls it after each guess,
		// so a click on the infinite-mode button switches infinite mode on for good; nothing
		// ever sets it back to "False".
		if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((lastbtnclicked == startbuttoninfinitemode)))
		{
			infinitemode = (Microsoft.SmallBasic.Library.Primitive)("True");
		}
		// Clears the menu or the previous question before drawing the new level label and
		// question.
		Microsoft.SmallBasic.Library.GraphicsWindow.Clear();
		// Easy covers every score below 3, including negative scores. At -1 an easy question is
		// drawn just before the loss screen replaces it.
		if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((points < (Microsoft.SmallBasic.Library.Primitive)(3d))))
		{
			Microsoft.SmallBasic.Library.GraphicsWindow.BackgroundColor = (Microsoft.SmallBasic.Library.Primitive)("Silver");
			Microsoft.SmallBasic.Library.GraphicsWindow.DrawText((Microsoft.SmallBasic.Library.Primitive)(600d), (Microsoft.SmallBasic.Library.Primitive)(10d), (Microsoft.SmallBasic.Library.Primitive)("Level: easy"));
			easyequationgenerator();
		}
		// The else branch below also runs when the score is under 3, so its inner check for 5 or
		// more is what keeps the hard level from being drawn on top of an easy question. For
		// example, 4 points gives medium, 5 points gives hard and 2 points gives easy only.
		if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.Primitive.op_And((points >= (Microsoft.SmallBasic.Library.Primitive)(3d)), (points < (Microsoft.SmallBasic.Library.Primitive)(5d)))))
		{
			Microsoft.SmallBasic.Library.GraphicsWindow.BackgroundColor = (Microsoft.SmallBasic.Library.Primitive)("Moccasin");
			Microsoft.SmallBasic.Library.GraphicsWindow.DrawText((Microsoft.SmallBasic.Library.Primitive)(600d), (Microsoft.SmallBasic.Library.Primitive)(10d), (Microsoft.SmallBasic.Library.Primitive)("Level: medium"));
			mediumequationgenerator();
		}
		else
		{
			if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((points >= (Microsoft.SmallBasic.Library.Primitive)(5d))))
			{
				Microsoft.SmallBasic.Library.GraphicsWindow.BackgroundColor = (Microsoft.SmallBasic.Library.Primitive)("DarkRed");
				Microsoft.SmallBasic.Library.GraphicsWindow.DrawText((Microsoft.SmallBasic.Library.Primitive)(600d), (Microsoft.SmallBasic.Library.Primitive)(10d), (Microsoft.SmallBasic.Library.Primitive)("Level: hard"));
				hardequationgenerator();
			}
		}
		// ButtonClicked holds one handler, so from here on a click runs entercommand alone; setting
		// it again on each call, as entercommand calls back into this method, changes nothing.
		Microsoft.SmallBasic.Library.Controls.ButtonClicked += entercommand;
		// The Clear above has already removed both start buttons along with the drawn text, so
		// this finds nothing left to remove.
		Microsoft.SmallBasic.Library.Controls.Remove(startbutton);
		// Creates the answer box and button again on every call, because each Clear in
		// entercommand and in this method removes the previous ones.
		inputfield = Microsoft.SmallBasic.Library.Controls.AddTextBox((Microsoft.SmallBasic.Library.Primitive)(260d), (Microsoft.SmallBasic.Library.Primitive)(450d));
		enter = Microsoft.SmallBasic.Library.Controls.AddButton((Microsoft.SmallBasic.Library.Primitive)("Enter guess"), (Microsoft.SmallBasic.Library.Primitive)(270d), (Microsoft.SmallBasic.Library.Primitive)(480d));
		Microsoft.SmallBasic.Library.GraphicsWindow.DrawText((Microsoft.SmallBasic.Library.Primitive)(10d), (Microsoft.SmallBasic.Library.Primitive)(10d), (Microsoft.SmallBasic.Library.Primitive)("Guess: "));
		Microsoft.SmallBasic.Library.GraphicsWindow.DrawText((Microsoft.SmallBasic.Library.Primitive)(300d), (Microsoft.SmallBasic.Library.Primitive)(10d), (Microsoft.SmallBasic.Library.Primitive)("Points: "));
		// Draws the current score just to the right of the "Points: " label at x = 300.
		Microsoft.SmallBasic.Library.GraphicsWindow.DrawText((Microsoft.SmallBasic.Library.Primitive)(377d), (Microsoft.SmallBasic.Library.Primitive)(10d), points);
		// The loss screen is drawn after the question, text box and button are created, so Clear
		// wipes the drawn text and the text box and button alike, and the red screen keeps only
		// its message and the last guess that entercommand draws after it.
		if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((points == -(Microsoft.SmallBasic.Library.Primitive)(1d))))
		{
			Microsoft.SmallBasic.Library.GraphicsWindow.Clear();
			Microsoft.SmallBasic.Library.GraphicsWindow.BackgroundColor = (Microsoft.SmallBasic.Library.Primitive)("red");
			Microsoft.SmallBasic.Library.GraphicsWindow.DrawText((Microsoft.SmallBasic.Library.Primitive)(100d), (Microsoft.SmallBasic.Library.Primitive)(200d), (Microsoft.SmallBasic.Library.Primitive)("You lost start again"));
		}
		// The win check is skipped in infinite mode, so there the score can pass 10 without ending
		// the game.
		if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((infinitemode == (Microsoft.SmallBasic.Library.Primitive)("False"))))
		{
			// Only an exact score of 10 wins. Because the score moves one step at a time, every
			// climb past 10 has to land on 10 first.
			if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((points == (Microsoft.SmallBasic.Library.Primitive)(10d))))
			{
				// This clears the screen the same way the loss branch does, so the answer box and
				// button are gone and no further guesses can be entered.
				Microsoft.SmallBasic.Library.GraphicsWindow.Clear();
				Microsoft.SmallBasic.Library.GraphicsWindow.BackgroundColor = (Microsoft.SmallBasic.Library.Primitive)("green");
				Microsoft.SmallBasic.Library.GraphicsWindow.PenColor = (Microsoft.SmallBasic.Library.Primitive)("white");
				Microsoft.SmallBasic.Library.GraphicsWindow.DrawText((Microsoft.SmallBasic.Library.Primitive)(100d), (Microsoft.SmallBasic.Library.Primitive)(200d), (Microsoft.SmallBasic.Library.Primitive)("You win and become math genius"));
			}
		}
	}
	internal static void entercommand()
	{
		// Counting the question before startterminal draws the next one flips the parity, so the
		// operator changes with each question.
		equationcounter = (equationcounter + (Microsoft.SmallBasic.Library.Primitive)(1d));
		lastbuttonclicked = Microsoft.SmallBasic.Library.Controls.LastClickedButton;
		// The answer is read before the Clear below, because Clear removes the text box that holds
		// it.
		command = Microsoft.SmallBasic.Library.Controls.GetTextBoxText(inputfield);
		// The typed text is compared as a Primitive against the stored number. An empty box or
		// anything other than the solution counts as wrong and costs a point.
		if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((command == equationsolution)))
		{
			points = (points + (Microsoft.SmallBasic.Library.Primitive)(1d));
		}
		else
		{
			points = (points - (Microsoft.SmallBasic.Library.Primitive)(1d));
		}
		// The screen is cleared before the next question so the old question, label and controls
		// do not stay under the new ones.
		Microsoft.SmallBasic.Library.GraphicsWindow.Clear();
		startterminal();
		// Draws the guess after startterminal has drawn its screen, so the last guess appears next
		// to the "Guess: " label, or on the loss or win screen.
		Microsoft.SmallBasic.Library.GraphicsWindow.DrawText((Microsoft.SmallBasic.Library.Primitive)(80d), (Microsoft.SmallBasic.Library.Primitive)(10d), command);
	}
}
