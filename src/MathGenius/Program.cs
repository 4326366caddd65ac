using System;

// Starts Math Genius, the compiled Small Basic program.
static class Program
{
    [STAThread]
    static void Main()
    {
        _SmallBasicProgram._Main();
    }
}
