/*
 * Checks that the borderless main window follows the mouse: a left-button press followed by a move
 * shifts the form by the cursor's offset, and a move with no button held leaves it in place. The
 * mouse handlers are protected, so they are raised through reflection.
 */
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace RestoreClient.Tests
{
    public class WindowTests
    {
        [Fact]
        public void DraggingTheBorderlessMainWindowMovesIt()
        {
            using (var form = new Form1())
            {
                int left = form.Left, top = form.Top;
                Raise(form, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0));
                Raise(form, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 60, 40, 0));
                // The press is at (10, 10) and the move is to (60, 40), so the form should shift
                // by 50 right and 30 down.
                Assert.Equal(left + 50, form.Left);
                Assert.Equal(top + 30, form.Top);

                Raise(form, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, 100, 100, 0));
                Assert.Equal(left + 50, form.Left);
            }
        }

        private static void Raise(Control control, string method, MouseEventArgs e)
        {
            typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { e });
        }
    }
}
