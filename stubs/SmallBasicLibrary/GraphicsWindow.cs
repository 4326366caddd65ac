// Stand-in for the Small Basic library's GraphicsWindow and Controls, written for this project from
// what _SmallBasicProgram.cs calls: a Windows Forms window; drawn text is a label at its place.
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.SmallBasic.Library
{
    public static class GraphicsWindow
    {
        internal static Form window;

        internal static void Prepare()
        {
            window = new Form { BackColor = Color.White };
            FontSize = 12;
            PenColor = "Black";
        }

        /// <summary>
        /// Set-only here; Small Basic's GraphicsWindow.Width can also be read.
        /// </summary>
        public static Primitive Width
        {
            set => window.ClientSize = new Size((int)value.Value, window.ClientSize.Height);
        }

        public static Primitive Height
        {
            set => window.ClientSize = new Size(window.ClientSize.Width, (int)value.Value);
        }

        public static Primitive Title
        {
            set => window.Text = value.ToString();
        }

        public static Primitive BackgroundColor
        {
            // Only color names are understood here; Small Basic also takes hex values such as
            // #FF0000, which Color.FromName does not turn into that color.
            set => window.BackColor = Color.FromName(value.ToString());
        }

        public static Primitive FontSize { get; set; }

        public static Primitive PenColor { get; set; }

        public static void DrawText(Primitive x, Primitive y, Primitive text)
        {
            var label = new Label
            {
                AutoSize = true,
                Location = new Point((int)x.Value, (int)y.Value),
                Text = text.ToString(),
                Font = new Font(FontFamily.GenericSansSerif, (float)FontSize.Value, GraphicsUnit.Pixel),
                ForeColor = Color.FromName(PenColor.ToString()),
                BackColor = Color.Transparent,
            };
            window.Controls.Add(label);
            label.BringToFront();
        }

        public static void Show() => window.Show();

        // Removes the drawn text and the controls alike.
        public static void Clear() => window.Controls.Clear();
    }

    public static class Controls
    {
        static int count;
        static SmallBasicCallback buttonClicked;

        public static Primitive LastClickedButton { get; private set; }

        // Holds one handler: a program assigns its handler, so a new one replaces the one before.
        public static event SmallBasicCallback ButtonClicked
        {
            add => buttonClicked = value;
            remove => buttonClicked -= value;
        }

        public static Primitive AddButton(Primitive caption, Primitive left, Primitive top)
        {
            var button = new Button { Text = caption.ToString(), AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink };
            string name = Add(button, "Button", left, top);
            button.Click += (sender, e) =>
            {
                LastClickedButton = name;
                buttonClicked?.Invoke();
            };
            return name;
        }

        public static Primitive AddTextBox(Primitive left, Primitive top) => Add(new TextBox(), "TextBox", left, top);

        public static Primitive GetTextBoxText(Primitive textBoxName) => GraphicsWindow.window.Controls[textBoxName.ToString()]?.Text;

        // A name no longer on screen is let be.
        public static void Remove(Primitive controlName) => GraphicsWindow.window.Controls.RemoveByKey(controlName.ToString());

        static string Add(Control control, string kind, Primitive left, Primitive top)
        {
            control.Name = kind + ++count;
            control.Location = new Point((int)left.Value, (int)top.Value);
            GraphicsWindow.window.Controls.Add(control);
            return control.Name;
        }
    }
}
