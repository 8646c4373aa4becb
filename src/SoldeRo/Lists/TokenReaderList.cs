/*
 * Provides static keyboard helpers for text boxes. Two of them attach handlers: one selects all
 * text on Ctrl+A, and one blocks typed characters other than digits and control characters. The
 * others are predicates that detect Enter or Tab pressed without Alt, Shift or Control.
 */
namespace SoldeRo.Lists
{
    using System.Windows.Forms;

    internal static class TokenReaderList
    {
        internal static void AddSelectAllShortcut(TextBox textBox)
        {
            textBox.KeyDown += new KeyEventHandler(TokenReaderList.SelectAll_KeyDown);
        }

        /// <summary>
        /// char.IsDigit accepts any Unicode decimal digit, not only 0 to 9. Control characters such
        /// as Backspace pass so editing keys still work.
        /// </summary>
        internal static bool IsDigitOrControl(char character)
        {
            return (char.IsDigit(character) || char.IsControl(character));
        }

        internal static bool IsPlainEnter(KeyEventArgs e)
        {
            // Returns true only for Enter with no modifier held.
            return ((!e.Alt && !e.Shift) && (!e.Control && ((e.KeyCode == Keys.Return) || (e.KeyCode == Keys.Return))));
        }

        internal static bool IsPlainTab(KeyEventArgs e)
        {
            return ((!e.Alt && !e.Shift) && (!e.Control && (e.KeyCode == Keys.Tab)));
        }

        internal static bool IsPlainTabPreview(PreviewKeyDownEventArgs e)
        {
            // This is the PreviewKeyDown form of IsPlainTab. That event is raised for Tab before
            // the form treats it as focus navigation.
            return ((!e.Alt && !e.Shift) && (!e.Control && (e.KeyCode == Keys.Tab)));
        }

        internal static void AllowDigitsOnly(TextBox textBox)
        {
            textBox.KeyPress += new KeyPressEventHandler(TokenReaderList.DigitsOnly_KeyPress);
        }

        /// <summary>
        /// Setting Handled drops the character. This filters only typed characters, not text
        /// assigned in code.
        /// </summary>
        private static void DigitsOnly_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!TokenReaderList.IsDigitOrControl(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Only Control is checked, so Ctrl+Shift+A also selects all. The sender must be a TextBox,
        /// otherwise nothing happens.
        /// </summary>
        private static void SelectAll_KeyDown(object sender, KeyEventArgs e)
        {
            TextBox box = sender as TextBox;
            if (((box != null) && e.Control) && (e.KeyCode == Keys.A))
            {
                box.SelectAll();
            }
        }

        /// <summary>
        /// Returns a constant true.
        /// </summary>
        internal static bool ChangeWrapper()
        {
            return true;
        }

        internal static bool PrintWrapper()
        {
            return false;
        }
    }
}
