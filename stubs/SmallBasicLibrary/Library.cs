// Stand-in for the rest of the Small Basic library that _SmallBasicProgram.cs calls, written for
// this project from its calls: Math, Text, TextWindow, the callback and the application's start and end.
using System.Windows.Forms;

namespace Microsoft.SmallBasic.Library
{
    public delegate void SmallBasicCallback();

    public static class Math
    {
        static readonly System.Random random = new System.Random();

        // A whole number from 1 to maxNumber.
        public static Primitive GetRandomNumber(Primitive maxNumber) => random.Next(1, (int)maxNumber.Value + 1);

        public static Primitive Remainder(Primitive dividend, Primitive divisor) => Primitive.Number(dividend.Value % divisor.Value);
    }

    public static class Text
    {
        public static Primitive Append(Primitive text1, Primitive text2) => text1.ToString() + text2.ToString();
    }

    public static class TextWindow
    {
        // No text window is ever shown, so there is nothing to wait for.
        public static void PauseIfVisible()
        {
        }
    }
}

namespace Microsoft.SmallBasic.Library.Internal
{
    public static class SmallBasicApplication
    {
        public static void BeginProgram() => GraphicsWindow.Prepare();

        // Runs the window, on this thread, until it is closed.
        public static void EndProgram()
        {
            if (GraphicsWindow.window.Visible)
                Application.Run(GraphicsWindow.window);
        }
    }
}
