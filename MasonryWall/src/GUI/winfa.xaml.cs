/*
 * Lets the user view and change the shared value GlobalData.UserFa in a WPF window. On load, the
 * box is filled with the stored value at two decimals and pasting is blocked. Every change
 * therefore has to come through the PreviewKeyDown filter, which admits only digits and a single
 * dot, with at most two digits after it. OK parses the text with the invariant culture and writes
 * it back before closing, while Cancel closes without touching the stored value.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using System.Timers;

namespace MasonryWall.GUI
{
    public partial class winFA : System.Windows.Window
    {
        public winFA()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Closes the window and suppresses finalization; Cancel calls it after it has already
        /// closed the window itself.
        /// </summary>
        public virtual void Dispose()
        {
            if (this != null)
            {
                this.Close();
                GC.SuppressFinalize(this);
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {

            txtUserFa.Text = GlobalData.UserFa.ToString();
            // Reparsing the text shows the stored value with exactly two decimals, matching the
            // two-digit limit applied while typing, and with the dot that the key filter accepts.
            txtUserFa.Text = String.Format(CultureInfo.InvariantCulture, "{0:0.00}", Convert.ToDouble(txtUserFa.Text));
            // Pasted text would bypass the keystroke filter below, so every paste into this box is
            // cancelled.
            DataObject.AddPastingHandler(txtUserFa, NoPaste);
        }
        void NoPaste(object sender, DataObjectPastingEventArgs e)
        {
            e.CancelCommand();
        }
        // the PreviewKeyDown handler
        private void txtUserFa_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Runs before the TextBox inserts the key; setting e.Handled to true drops the
            // keystroke, and false lets it through.
            TextBox control = sender as TextBox;
            bool isNumpadKey = false;
            bool IsNumRowKey = false;
            bool controlIsSpecialKey = false;
            int dotIndex = 0;
            string strDecimal = string.Empty;
            bool isDotKeyOnly = false;
            bool bIsDot = false;
            int iDecimal = 0;
            try
            {
                isNumpadKey = (e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9) || e.Key == Key.Decimal;//stop NumPad
                IsNumRowKey = (e.Key >= Key.D0 && e.Key <= Key.D9) || e.Key == Key.OemPeriod;//stop also shift+key to get symbols
                // Digits and dots pressed with any modifier, Shift included, are dropped, so
                // Shift+digit symbols cannot be typed.
                if ((IsNumRowKey || isNumpadKey) && Keyboard.Modifiers != ModifierKeys.None)
                {
                    e.Handled = true;
                    return;
                }

                // Any modifier combination other than none or Shift alone counts as a shortcut
                // here, as do the editing and navigation keys, and these pass through untouched;
                // digit keys with modifiers were already rejected above.
                controlIsSpecialKey = (Keyboard.Modifiers != ModifierKeys.None && Keyboard.Modifiers != ModifierKeys.Shift) ||
                                   e.Key == Key.Back ||
                           e.Key == Key.Delete ||
                           e.Key == Key.Insert ||
                           e.Key == Key.Down ||
                           e.Key == Key.Left ||
                           e.Key == Key.Right ||
                           e.Key == Key.Up ||
                           e.Key == Key.Tab ||
                           e.Key == Key.Next ||
                           e.Key == Key.Prior ||
                           e.Key == Key.Return ||
                           e.Key == Key.Enter ||
                           e.Key == Key.Escape ||
                           e.Key == Key.Home ||
                           e.Key == Key.End;

                if (controlIsSpecialKey)
                {
                    e.Handled = false;
                    return;
                }
                // Every remaining key that is not a digit or a dot, letters and minus included, is
                // dropped, so the text can never hold a sign.
                if (!isNumpadKey && !IsNumRowKey)
                {
                    e.Handled = true;
                    return;
                }

                if (control.SelectionLength > 1 && !controlIsSpecialKey)
                {
                    if (bIsDot)
                        control.SelectedText = "";
                }

                if (e.Key == Key.Decimal || e.Key == Key.OemPeriod)
                {
                    isDotKeyOnly = true;
                }
                // Two is the number of decimal places allowed, and both the dot rules and the
                // digit rules below measure against it.
                iDecimal = 2;
                if (isDotKeyOnly)
                {
                    if (iDecimal != 0)
                    {
                        // A second dot is refused unless the current selection contains the
                        // existing one, in which case typing the new dot replaces it.
                        if (isDotKeyOnly && txtUserFa.Text.IndexOf(".") != -1 && !txtUserFa.SelectedText.Contains("."))
                        {
                            e.Handled = true;
                            return;
                        }
                        // A dot may only go where it leaves at most two characters after it: for
                        // "1234" the limit is 4 - 2 = 2, so a caret at 1 is refused while a caret
                        // at 2 gives "12.34".
                        if (isDotKeyOnly && (txtUserFa.SelectionStart < (txtUserFa.Text.Length - iDecimal)) && txtUserFa.SelectionLength == 0)
                        {
                            e.Handled = true;
                            return;
                        }
                        dotIndex = txtUserFa.Text.IndexOf(".");
                        if (dotIndex > -1)
                        {
                            strDecimal = txtUserFa.Text.Substring(dotIndex + 1);
                            if (strDecimal.Length > 1 && txtUserFa.SelectionLength == 0)
                            {
                                e.Handled = true;
                                return;
                            }
                        }
                    }
                    else
                    {
                        e.Handled = true;
                        return;
                    }
                }
                else if (iDecimal > 0)
                {
                    dotIndex = txtUserFa.Text.IndexOf(".");

                    // Digits typed at or before the dot go into the whole-number part, which has
                    // no length limit. With no dot, dotIndex is -1, so this test never returns
                    // early, yet digits still pass at the final assignment.
                    if (control.SelectionStart <= dotIndex)
                    {
                        return;
                    }
                    if (dotIndex > -1)
                    {
                        int iDec = txtUserFa.Text.Substring(dotIndex + 1).Length;
                        if (txtUserFa.SelectionLength == 0)
                        {
                            // Without a selection, a digit after the dot is refused once two
                            // decimals exist, so for "3.14" a further decimal digit is dropped;
                            // with a selection, the digit replaces the selected text instead.
                            if (iDec >= iDecimal)
                            {
                                e.Handled = true;
                                return;
                            }
                            if (iDec == iDecimal)
                            {
                                e.Handled = false;
                                control.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                                return;
                            }
                        }
                    }
                }
                // Every digit or dot key that reaches this point is let through.
                e.Handled = controlIsSpecialKey || IsNumRowKey || isNumpadKey ? false : bIsDot;

                return;
            }
            catch (Exception ex)
            {
                // Any failure is passed to the shared exception handler instead of escaping the
                // key event.
                GlobalData._ExceptionHandler.Message(ex,true);
            }
        }
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            // An empty box or a lone "." is not a number, so the dialog stays open.
            float fUserFa;
            if (!float.TryParse(txtUserFa.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out fUserFa))
                return;
            // The parsed value replaces the shared setting before the window closes.
            GlobalData.UserFa = fUserFa;
            this.Close();
        }
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Closing without writing GlobalData.UserFa discards whatever was typed.
            this.Close();
            this.Dispose();
        }
    }
}
