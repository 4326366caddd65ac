/*
 * Runs a fixed five-question console quiz from top to bottom. Each question prints a prompt, reads
 * a line and answers with a set message; only the age reply is parsed and changes which message
 * appears. Console.ReadKey pauses between steps until any key is pressed.
 */
using System;

namespace TestGame
{
    class Program
    {
        static void Main(string[] args)
        {

            Console.WriteLine("TerminalGame 1.0\nYou have to awnser 5 questions ");
            Console.WriteLine("Press Enter to continue");
            Console.ReadKey();

            Console.WriteLine("1.\nWhat is your name?");
            // The name is read but not kept; the colour, game and music replies are dropped the
            // same way.
            Console.ReadLine();
            Console.WriteLine("That is cool nice to meet you.");
            Awnser answer = new Awnser();
            Console.ReadKey();
            Console.WriteLine("2.\nHow old are you?");
            // A reply that is not a whole number, and end-of-input (null), give 0, which falls into
            // the under-13 branch.
            int.TryParse(Console.ReadLine(), out int awnser);
            // Ages up to 12 take this branch, exactly 13 the next and 14 or more the last; each
            // branch only prints, so the quiz goes on to question 3 in every case.
            if (awnser < 13)
            {
                Console.WriteLine("Thats too bad! your not old enough to play:(");
            }
            else if (awnser == 13)
            {
                Console.WriteLine("Barely made it!");

            }
            else
            {
                Console.WriteLine("Your allowed to keep playing");
            }
            Console.ReadKey();
            Console.WriteLine("3.\nWhat is your favoirte colour");
            Console.ReadLine();
            Console.WriteLine("Nice mine is blue");
            Console.ReadKey();
            Console.WriteLine("4.\nWhat is your favorite game?");
            Console.ReadLine();
            Console.WriteLine("I like that game to");
            Console.ReadKey();
            Console.WriteLine("5.\nThis is the final Question.What type of music do you like?");
            Console.ReadLine();
            Console.WriteLine("Wow that is interesting thanks for playing!!!:)");
            Console.ReadKey();
        }
        class Awnser
        {
            public string awnser;
        }
    }
}
