/*
 * Attaches keyboard, focus, text-change and paste handlers to the text boxes held in GlobalData,
 * then filters, validates, formats and reacts to what is typed into them. The constructor calls
 * AddEventsToControls, so the GlobalData control arrays and single boxes must already exist when
 * an instance is created. GotFocus and LoadTextFocus record the box's text in StartingValue. The
 * PreviewLostKeyboardFocus handlers check the edited text, put StartingValue back through
 * DisplayError when the value is rejected, and repaint only when the value changed. The onError
 * flag stops a focus event raised during the error message from replacing StartingValue, and
 * shared flags such as drawGraphics, IsValidDataForGraphics, FieldEdited, FileEdited and Solved
 * are set for the document and drawing code.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Input;
using Microsoft.VisualBasic;

namespace MasonryWall.MWall
    {
    public class GlobalEvents
        {
        /// <summary>
        /// Set to true only inside DisplayError, between restoring the old text and selecting it,
        /// and cleared again before DisplayError returns.
        /// </summary>
        private bool IsError; //Monitoring error state
        /// <summary>
        /// Text the focused box held when it gained focus, captured by GotFocus and LoadTextFocus;
        /// the lost-focus handlers compare the new text with it and write it back when input is
        /// rejected or fails to parse. It starts empty until a box first gets focus.
        /// </summary>
        public string StartingValue = "";
        public bool StartOptValue;
        /// <summary>
        /// True only while DisplayError runs from a lost-focus handler; GotFocus and LoadTextFocus
        /// leave StartingValue alone while it is set, so the value shown before the bad edit is the
        /// one restored.
        /// </summary>
        private bool onError;

        /// <summary>
        /// Constructor.
        /// </summary>
        public GlobalEvents()
            {
            // Any exception raised while wiring the controls, such as a missing entry in one of
            // the GlobalData arrays, is rethrown unchanged, so construction fails instead of
            // returning an object.
            try
                {
                //Adding event handlers to their specified controls...
                this.AddEventsToControls();
                }
            catch (Exception)
                {
                throw;
                }
            }

        //Input Validations***********************************
        /// <summary>
        /// Event handler that check validation in Percent fixed inside Masonry Data Dialog.
        /// </summary>
        public void PreviewLostKeyboardFocusPercent(object sender, KeyboardFocusChangedEventArgs e)
            {
            // Drawing is switched off while the value is checked, and the finally block switches
            // it back on for every path, the exception path included. IsValidDataForGraphics stays
            // false unless the value is accepted.
            GlobalData._MWallUserControl.drawGraphics = false;
            TextBox txtBox = (TextBox)sender;
            GlobalData.IsValidDataForGraphics = false;
            try
                {
                // Empty, blank, lone "." or lone "-" text becomes "0", so the parse calls below
                // see a number instead of partial input.
                if (txtBox.Text == null || txtBox.Text.Trim() == "" || txtBox.Text == "." || txtBox.Text == "-") { txtBox.Text = "0"; }
                //If the textbox doesn't have a tag, assume display only and set to 0
                if (txtBox.Tag == null || txtBox.Tag.ToString() == string.Empty || txtBox.Tag.ToString().Trim() == "") { txtBox.Text = "0"; }
                // ISValidData checks the text against the rules keyed by the box's Tag. A box
                // without a Tag has already been forced to "0" on the line above.
                bool boolOK = GlobalData._Validation.ISValidData(txtBox.Text, txtBox.Tag.ToString());
                // A value equal to the one captured on focus is always accepted, even if it would
                // fail the range check, so leaving the box unedited never raises an error. This
                // box compares whole-number parses; for example, start "25" and text "25" gives
                // true here.
                if (int.Parse(txtBox.Text) == int.Parse(this.StartingValue))
                    { boolOK = true; }

                if (boolOK)
                    {
                    // GetDecimalFormat reformats the accepted text. Right alignment undoes the
                    // left alignment that GotFocus set for editing.
                    GlobalData._MWallDocument.GetDecimalFormat(txtBox);
                    txtBox.TextAlignment = TextAlignment.Right;
                    GlobalData.IsValidDataForGraphics = true;
                    // Only a changed value reaches the model and the drawing. For example, start
                    // "25" and new text "50" stores 50 in iPercentFixed and then repaints.
                    if (double.Parse(txtBox.Text) != double.Parse(this.StartingValue))
                        {
                        // Reads GlobalData.dbPercentFixed instead of the sender.
                        // AddEventsToControls attaches this handler only to dbPercentFixed, so
                        // both refer to the same box.
                        GlobalData.iPercentFixed = System.Convert.ToInt32(GlobalData.dbPercentFixed.Text);
                        GlobalData._MWallUserControl.PaintGraphics();
                        }
                    }
                else
                    {
                    // onError brackets DisplayError so that a focus event raised while the message
                    // box is open keeps the earlier StartingValue. Setting Handled on this preview
                    // event cancels the focus change, so the user stays in the restored box.
                    onError = true;
                    this.DisplayError(txtBox);
                    onError = false;
                    e.Handled = true;
                    }
                }
            catch (Exception ex)
                {
                // A parse or lookup failure is reported, the text goes back to the value captured
                // on focus, and focus stays in the box.
                GlobalData._ExceptionHandler.Message(ex, true);
                txtBox.Text = this.StartingValue;
                e.Handled = true;
                }
            finally
                {
                GlobalData._MWallUserControl.drawGraphics = true;
                }
            }

        /// <summary>
        /// Event handler that check validation in LostFocus inside Masonry Data Dialog.
        /// </summary>
        public void PreviewLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
            {
            // Shared handler for every box in C_dbData. It follows the same steps as the
            // percent-fixed handler but compares values as doubles and changes no model field
            // itself.
            GlobalData._MWallUserControl.drawGraphics = false;
            TextBox txtBox = (TextBox)sender;
            GlobalData.IsValidDataForGraphics = false;
            try
                {
                // Blank or partial input becomes "0" before any parsing.
                if (txtBox.Text == null || txtBox.Text.Trim() == "" || txtBox.Text == "." || txtBox.Text == "-") { txtBox.Text = "0"; }
                //If the textbox doesn't have a tag, assume display only and set to 0
                if (txtBox.Tag == null || txtBox.Tag.ToString() == string.Empty || txtBox.Tag.ToString().Trim() == "") { txtBox.Text = "0"; }
                // The Tag selects the range rules used by ISValidData and, on failure, by
                // DisplayError.
                bool boolOK = GlobalData._Validation.ISValidData(txtBox.Text, txtBox.Tag.ToString());
                // Compared as doubles, so "12" typed over "12.00" counts as unchanged and is
                // accepted without a range check.
                if (double.Parse(txtBox.Text) == double.Parse(this.StartingValue))
                    { boolOK = true; }

                // On acceptance the text is reformatted and right-aligned, and the drawing is
                // refreshed only if the numeric value moved away from the one captured on focus.
                if (boolOK)
                    {
                    GlobalData._MWallDocument.GetDecimalFormat(txtBox);
                    txtBox.TextAlignment = TextAlignment.Right;
                    GlobalData.IsValidDataForGraphics = true;
                    if (double.Parse(txtBox.Text) != double.Parse(this.StartingValue))
                        { GlobalData._MWallUserControl.PaintGraphics(); }
                    }
                else
                    {
                    // A rejected value is replaced with StartingValue by DisplayError, and the
                    // focus change is cancelled.
                    onError = true;
                    this.DisplayError(txtBox);
                    onError = false;
                    e.Handled = true;
                    }
                }
            catch (Exception ex)
                {
                // Any exception is reported, StartingValue is restored and focus stays put.
                GlobalData._ExceptionHandler.Message(ex, true);
                txtBox.Text = this.StartingValue;
                e.Handled = true;
                }
            finally
                {
                GlobalData._MWallUserControl.drawGraphics = true;
                }
            }

        /// <summary>
        /// Event handler that check validation in Maximum Shell Thickness Masonry Data Dialog.
        /// </summary>
        public void PreviewLostKeyboardFocusMaximumShellThickness(object sender, KeyboardFocusChangedEventArgs e)
            {
            // Handler for C_txtMaximumShellThickness. Its limit comes from another box's current
            // value instead of the Tag rules.
            GlobalData._MWallUserControl.drawGraphics = false;
            TextBox txtBox = (TextBox)sender;
            GlobalData.IsValidDataForGraphics = false;
            try
                {
                // Blank or partial input becomes "0".
                if (txtBox.Text == null || txtBox.Text.Trim() == "" || txtBox.Text == "." || txtBox.Text == "-") { txtBox.Text = "0"; }
                //If the textbox doesn't have a tag, assume display only and set to 0
                if (txtBox.Tag == null || txtBox.Tag.ToString() == string.Empty || txtBox.Tag.ToString().Trim() == "") { txtBox.Text = "0"; }
                bool boolOK = false;
                // Accepts values from 0 up to the current WALL_CGS text, with both ends included.
                // For example, with WALL_CGS "3.81", "3.81" is accepted and "4" is rejected.
                // Unlike the other handlers, an unchanged value is not accepted automatically.
                if ((System.Convert.ToDouble(txtBox.Text) >= 0) && (System.Convert.ToDouble(txtBox.Text) <= System.Convert.ToDouble(GlobalData.C_dbData[GlobalData.WALL_CGS].Text)))
                    { boolOK = true; }

                if (boolOK)
                    {
                    // Accepted values are formatted and right-aligned, and a repaint happens only
                    // when the value differs from the one captured on focus.
                    GlobalData._MWallDocument.GetDecimalFormat(txtBox);
                    txtBox.TextAlignment = TextAlignment.Right;
                    GlobalData.IsValidDataForGraphics = true;
                    if (double.Parse(txtBox.Text) != double.Parse(this.StartingValue))
                        { GlobalData._MWallUserControl.PaintGraphics(); }
                    }
                else
                    {
                    onError = true;
                    // Uses the overload that takes a message, because the upper limit here is the
                    // wall value and not a stored range.
                    this.DisplayError(txtBox, "Sorry, " + txtBox.Text + " is out of range.\nAcceptable values are >= 0 and \nmust be less than the inputted value of the \"Depth to c.g. Steel, Wall\"");
                    onError = false;
                    e.Handled = true;
                    }
                }
            catch (Exception ex)
                {
                // A conversion failure, including one in the WALL_CGS text, restores StartingValue
                // and keeps focus.
                GlobalData._ExceptionHandler.Message(ex, true);
                txtBox.Text = this.StartingValue;
                e.Handled = true;
                }
            finally
                {
                GlobalData._MWallUserControl.drawGraphics = true;
                }
            }

        /// <summary>
        /// Event handler for the different textboxs for the Unit Loads and factors Combinations  selected inside Load Combinations Dialogs.
        /// </summary>
        public void PreviewLostKeyboardFocusLoad(object sender, KeyboardFocusChangedEventArgs e)
            {
            // Handler for the LCLF load-factor boxes. It performs no range check, so any text that
            // converts is accepted.
            GlobalData._MWallUserControl.drawGraphics = false;
            TextBox txtBox = (TextBox)sender;
            GlobalData.IsValidDataForGraphics = false;
            try
                {
                // Blank or partial input becomes "0.00" here, not "0".
                if (txtBox.Text == null || txtBox.Text.Trim() == "" || txtBox.Text == "." || txtBox.Text == "-") { txtBox.Text = "0.00"; }
                // When sUseSTDcombs is "NO", the twelve factor boxes are copied into
                // SavedLoadFactor. The loop runs over indexes 0 to 11, so LCLF and SavedLoadFactor
                // need at least twelve entries.
                if (GlobalData.sUseSTDcombs == "NO")
                    {
                    for (int i = 0; i <= 11; i++)
                        {
                        GlobalData.SavedLoadFactor[i] = System.Convert.ToSingle(GlobalData.LCLF[i].Text);
                        GlobalData.IsValidDataForGraphics = true;
                        }
                    }

                // Every factor is read again from its box on each lost focus, not only the
                // sender's, so the LC fields always match all twelve box texts. Indexes 0 and 1
                // feed LC1DLF and LC1LLF, 2 to 4 the LC2 fields, 5 to 7 the LC3 fields, 8 and 9
                // the LC4 fields, and 10 and 11 the LC5 fields.
                GlobalData.LC1DLF = System.Convert.ToSingle(GlobalData.LCLF[0].Text);
                GlobalData.LC1LLF = System.Convert.ToSingle(GlobalData.LCLF[1].Text);
                GlobalData.LC2DLF = System.Convert.ToSingle(GlobalData.LCLF[2].Text);
                GlobalData.LC2LLF = System.Convert.ToSingle(GlobalData.LCLF[3].Text);
                GlobalData.LC2WLF = System.Convert.ToSingle(GlobalData.LCLF[4].Text);
                GlobalData.LC3DLF = System.Convert.ToSingle(GlobalData.LCLF[5].Text);
                GlobalData.LC3LLF = System.Convert.ToSingle(GlobalData.LCLF[6].Text);
                GlobalData.LC3SLF = System.Convert.ToSingle(GlobalData.LCLF[7].Text);
                GlobalData.LC4DLF = System.Convert.ToSingle(GlobalData.LCLF[8].Text);
                GlobalData.LC4WLF = System.Convert.ToSingle(GlobalData.LCLF[9].Text);
                GlobalData.LC5DLF = System.Convert.ToSingle(GlobalData.LCLF[10].Text);
                GlobalData.LC5SLF = System.Convert.ToSingle(GlobalData.LCLF[11].Text);

                // Formatting and right alignment run only after all twelve conversions succeed.
                GlobalData._MWallDocument.GetDecimalFormat(txtBox);
                txtBox.TextAlignment = TextAlignment.Right;
                GlobalData.IsValidDataForGraphics = true;
                }
            catch (Exception ex)
                {
                // The fields are assigned in order, so a box that fails to convert leaves the
                // fields before it updated. The sender then gets StartingValue back and keeps
                // focus.
                GlobalData._ExceptionHandler.Message(ex, true);
                txtBox.Text = this.StartingValue;
                e.Handled = true;
                }
            finally
                {
                GlobalData._MWallUserControl.drawGraphics = true;
                }
            }

        /// <summary>
        /// Event handler for the different textboxs for The load information inside Main Dialog.
        /// </summary>
        public void PreviewLostKeyboardFocusGrid(object sender, KeyboardFocusChangedEventArgs e)
            {
            // Handler for the load-grid magnitude, start and end boxes.
            GlobalData._MWallUserControl.drawGraphics = false;
            TextBox txtBox = (TextBox)sender;
            GlobalData.IsValidDataForGraphics = false;
            try
                {
                // Unlike the other handlers, blank text is allowed: it returns at once and leaves
                // the cell empty. IsValidDataForGraphics stays false, and the finally block still
                // turns drawing back on.
                if (txtBox.Text != null)
                    {
                    if (txtBox.Text.Trim() == "") { return; }
                    // A lone "." or "-" becomes "0". A box without a Tag is also forced to "0" on
                    // the lines that follow.
                    if (txtBox.Text == "." || txtBox.Text == "-") { txtBox.Text = "0"; }

                    //If the textbox doesn't have a tag, assume display only and set to 0
                    if (txtBox.Tag == null || txtBox.Tag.ToString() == string.Empty || txtBox.Tag.ToString().Trim() == "")
                        { txtBox.Text = "0"; }

                    // Range check keyed by the box's Tag.
                    bool boolOK = GlobalData._Validation.ISValidData(txtBox.Text, txtBox.Tag.ToString());
                    if (boolOK)
                        {
                        GlobalData._MWallDocument.GetDecimalFormat(txtBox);
                        txtBox.TextAlignment = TextAlignment.Right;
                        GlobalData.IsValidDataForGraphics = true;

                        // String comparison made after formatting, so a repaint happens whenever
                        // the formatted text differs from the text captured on focus.
                        if (txtBox.Text != this.StartingValue)
                            {
                            GlobalData._MWallUserControl.PaintGraphics();
                            }
                        }
                    else
                        {
                        // The error path also repaints, after DisplayError has put StartingValue
                        // back, so the drawing matches the restored value.
                        onError = true;
                        this.DisplayError(txtBox);
                        GlobalData._MWallUserControl.PaintGraphics();
                        onError = false;
                        e.Handled = true;
                        }
                    }
                }
            catch (Exception ex)
                {
                // A failure restores the text from focus time and keeps focus in the cell.
                GlobalData._ExceptionHandler.Message(ex, true);
                txtBox.Text = this.StartingValue;
                e.Handled = true;
                }
            finally
                {
                GlobalData._MWallUserControl.drawGraphics = true;
                }
            }

        /// <summary>
        /// //Load the value from the Load Type to the variable resourese load Type...
        /// </summary>
        public void PreviewLostKeyboardFocusLoadType(object sender, KeyboardFocusChangedEventArgs e)
            {
            // The Tag of a load-type box is used directly as the row index into GlobalData.Type.
            // The text is stored without a check because AllowSpecificCharacter only lets H or W
            // be typed. Center alignment undoes LoadTextFocus's left alignment.
            TextBox txtBox = (TextBox)sender;
            GlobalData.Type[System.Convert.ToInt32(((TextBox)sender).Tag)] = ((TextBox)sender).Text;
            txtBox.TextAlignment = TextAlignment.Center;
            }

        /// <summary>
        /// Event handler for the different textboxs for factored applied axial loadings inside Main Dialog.
        /// </summary>
        public void PreviewLostKeyboardFocusFa(object sender, KeyboardFocusChangedEventArgs e)
            {
            // Validates against the Tag rules like the other handlers, but it never repaints and
            // does not accept an unchanged value automatically.
            GlobalData._MWallUserControl.drawGraphics = false;
            TextBox txtBox = (TextBox)sender;
            GlobalData.IsValidDataForGraphics = false;
            try
                {
                // Blank or partial input becomes "0".
                if (txtBox.Text == null || txtBox.Text.Trim() == "" || txtBox.Text == "." || txtBox.Text == "-") { txtBox.Text = "0"; }
                //If the textbox doesn't have a tag, assume display only and set to 0
                if (txtBox.Tag == null || txtBox.Tag.ToString() == string.Empty || txtBox.Tag.ToString().Trim() == "") { txtBox.Text = "0"; }
                // Accepted text is formatted and right-aligned. Rejected text is replaced by
                // StartingValue with focus kept.
                bool boolOK = GlobalData._Validation.ISValidData(txtBox.Text, txtBox.Tag.ToString());
                if (boolOK)
                    {
                    GlobalData._MWallDocument.GetDecimalFormat(txtBox);
                    txtBox.TextAlignment = TextAlignment.Right;
                    GlobalData.IsValidDataForGraphics = true;
                    }
                else
                    {
                    onError = true;
                    this.DisplayError(txtBox);
                    onError = false;
                    e.Handled = true;
                    }
                }
            catch (Exception ex)
                {
                // A failure restores StartingValue and cancels the focus change.
                GlobalData._ExceptionHandler.Message(ex, true);
                txtBox.Text = this.StartingValue;
                e.Handled = true;
                }
            finally
                {
                GlobalData._MWallUserControl.drawGraphics = true;
                }
            }
        //End Input Validations***********************************

        //Editing events*******************************************
        /// <summary>
        /// Load cases combobox inside Main dialog events handlers.
        /// </summary>
        private void LoadCasesEventHandler(object sender, SelectionChangedEventArgs e)
            {
            }

        /// <summary>
        /// Line Load cases combobox event handler.
        /// </summary>
        private void LineLoadCasesEventHandler(object sender, SelectionChangedEventArgs e)
            {
            }

        /// <summary>
        /// Line Load cases combobox selection changed event handler.
        /// </summary>
        private void LineLoadCases_SelectionChanged(object sender, SelectionChangedEventArgs e)
            {
            }

        /// <summary>
        /// Event handler for the different textboxs changedText events...
        /// </summary>
        private void LoadsTextChanged(Object sender, TextChangedEventArgs e)
            {
            }

        /// <summary>
        /// Event handler for the different textboxs changedText events....
        /// </summary>
        /// <remarks>
        /// This event is also used to discriminate when the Design code selected at the options is IBC-S
        /// and proceed to apply correspondçing validations.
        /// </remarks>
        private void TextChanged(Object sender, TextChangedEventArgs e)
            {
            // Marks this box's slot in FieldsEdited, using its Tag as the index. A Tag that fails
            // to convert is reported, and the shared flags below are still set.
            try
                { GlobalData.FieldsEdited[System.Convert.ToInt32(((TextBox)sender).Tag)] = true; }
            catch (Exception ex)
                {
                GlobalData._ExceptionHandler.Message(ex, true);
                }

            // Any change marks the field and the file as edited and clears Solved. Text set in
            // code, such as DisplayError's restore of StartingValue, also raises this event and so
            // also sets these flags.
            GlobalData.FieldEdited = true;
            GlobalData.FileEdited = true;
            GlobalData.Solved = false;
            // Only boxes whose names begin with W_txtWallHeight, compared without regard to case,
            // and only under the "IBC-S" design, call UpdateFields on each change of text.
            if ((sender as TextBox).Name.StartsWith("W_txtWallHeight", StringComparison.InvariantCultureIgnoreCase))
                {
                if (GlobalData.sDesign == "IBC-S")
                    {
                    GlobalData._MWallDocument.UpdateFields();
                    }
                }
            }

        /// <summary>
        /// Event handler for the different textboxs get focus events...
        /// </summary>
        /// <remarks>
        /// The event also stores the initial value in the global variable "StartingValue" to be used in other functions...
        /// </remarks>
        private void GotFocus(object sender, RoutedEventArgs e)
            {
            // Left alignment, scrolling to the end and selecting all let the next keystroke
            // replace the whole value.
            TextBox txtbox = (sender as TextBox);
            txtbox.TextAlignment = TextAlignment.Left;
            txtbox.ScrollToEnd();
            txtbox.SelectAll();
            // While DisplayError is running, the value being restored must survive the focus
            // event.
            if (!onError)
                { this.StartingValue = (sender as TextBox).Text; }
            // FieldEdited is cleared here and set again by TextChanged, so LostFocus does its
            // recalculations only when the text changed since the box gained focus.
            GlobalData.FieldEdited = false;
            try
                { GlobalData.FieldsEdited[System.Convert.ToInt32((sender as TextBox).Tag)] = false; }
            catch (Exception ex)
                {
                GlobalData._ExceptionHandler.Message(ex, true);
                }
            }

        /// <summary>
        /// Event handler for the different textboxs for the Unit Loads and factors Combinations got focus events...
        /// </summary>
        private void LoadTextFocus(object sender, RoutedEventArgs e)
            {
            // Same editing setup and StartingValue capture as GotFocus, but without touching the
            // edit flags.
            TextBox txtbox = (sender as TextBox);
            txtbox.TextAlignment = TextAlignment.Left;
            txtbox.ScrollToEnd();
            txtbox.SelectAll();

            if (!onError)
                { this.StartingValue = (sender as TextBox).Text; }
            }

        /// <summary>
        /// Event handler for the Main Form textboxs lost focus events...
        /// </summary>
        private void LostFocus(object sender, RoutedEventArgs e)
            {
            try
                {
                // Clears this box's FieldsEdited slot. The shared FieldEdited flag decides whether
                // any of the cases below run.
                GlobalData.FieldsEdited[System.Convert.ToInt32((sender as TextBox).Tag)] = false;
                if (GlobalData.FieldEdited)
                    {
                    // Dispatches on the box's Tag. Tags not listed here, and tags 27, 28, 30, 31
                    // and 32, do nothing.
                    switch (System.Convert.ToInt32((sender as TextBox).Tag))
                        {
                        case 27: //Wall Height
                        case 28: //width
                        case 30: //Shell Thickness
                        case 31: //Vertical Bar Size
                        case 32: //Horizontal Bar Size
                            break; //Do nothing
                        case 1: //Length
                            // Tag 1 recomputes WALL_CGS as (WALL_THICK - FUDGE_FACTOR) / 2 using
                            // float values. For example, 8 and 0.5 give "3.75". The masonry data
                            // is then refreshed and reformatted.
                            GlobalData.C_dbData[GlobalData.WALL_CGS].Text = System.Convert.ToString((System.Convert.ToSingle(GlobalData.C_dbData[GlobalData.WALL_THICK].Text) - System.Convert.ToSingle(GlobalData.C_dbData[GlobalData.FUDGE_FACTOR].Text)) / 2);
                            GlobalData._MWallDocument.UpdateMasonry();
                            GlobalData._MWallDocument.SetMasonryFormat();
                            break;
                        case 4: //Start P location 
                            // Tag 4 recomputes PARAPET_CGS the same way from PARAPET_THICK and
                            // FUDGE_FACTOR, without refreshing the masonry data.
                            GlobalData.C_dbData[GlobalData.PARAPET_CGS].Text = System.Convert.ToString((System.Convert.ToSingle(GlobalData.C_dbData[GlobalData.PARAPET_THICK].Text) - System.Convert.ToSingle(GlobalData.C_dbData[GlobalData.FUDGE_FACTOR].Text)) / 2);
                            break;
                        case 19: //int for the Percent of fixity
                        case 33: //Shell Face
                            // Tags 19 and 33 only refresh and reformat the masonry data.
                            GlobalData._MWallDocument.UpdateMasonry();
                            GlobalData._MWallDocument.SetMasonryFormat();
                            break;
                        case 20: //f'c
                        case 21: // value of Em
                        case 22: //value of Fv
                        case 23: //fy or Fs
                        case 24: //Allow Axial or Fa
                        case 25: //Allow Bending or Fb
                        case 26: //Allow Shear or Fvm
                        case 29:
                            // Tags 20 to 26 and 29: when bUserEdit is false, a warning is shown
                            // and the masonry data is refreshed and reformatted. When bUserEdit is
                            // true, the typed value is left as it is.
                            if (GlobalData.bUserEdit == false)
                                {
                                // Chr(34) puts double quotes around the menu name in the message.
                                MessageBox.Show("Warning, the program is currently set to automatically calculate\nthe DEFAULT MASONRY DATA.  If you wish to edit this data,\nthen choose " + Microsoft.VisualBasic.Strings.Chr(34) + "Masonry Data..." + Microsoft.VisualBasic.Strings.Chr(34) + " from the Options Menu.", "Default Masonry Data", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                                GlobalData._MWallDocument.UpdateMasonry();
                                GlobalData._MWallDocument.SetMasonryFormat();
                                }
                            break;
                        }
                    }
                }
            catch (Exception er)
                {
                GlobalData._ExceptionHandler.Message(er, true);
                }
            }

        /// <summary>
        ///Event handler for the different textboxs for the Unit Loads and factors Combinations lost focus events... 
        /// </summary>
        private void LoadTextLostFocus(object sender, RoutedEventArgs e)
            {
            // Follow-up work for the load-grid boxes once they lose focus. The branch is chosen by
            // the name prefix of the box, and each branch repaints only when it changes something.
            float _fStartLocation = 0;
            try
                {
                // Empty text skips all branches.
                if ((sender as TextBox).Text != "")
                    {
                    if ((sender as TextBox).Name.StartsWith("L_txtType", StringComparison.InvariantCultureIgnoreCase))
                        {
                        // Choosing "W" for a row whose start box is empty fills start with "0.00"
                        // and end with WALL_HT + PARAPET_HT. For example, 10 and 2 give an end of
                        // "12", which is then formatted. Here the type box's Tag is used directly
                        // as the row index.
                        if ((sender as TextBox).Text == "W")
                            {
                            if (GlobalData.C_txtStart[System.Convert.ToInt32((sender as TextBox).Tag)].Text == "")
                                {
                                GlobalData.C_txtStart[System.Convert.ToInt32((sender as TextBox).Tag)].Text = "0.00";
                                _fStartLocation = System.Convert.ToSingle(GlobalData.C_dbData[GlobalData.WALL_HT].Text) + System.Convert.ToSingle(GlobalData.C_dbData[GlobalData.PARAPET_HT].Text);
                                GlobalData.C_txtEnd[System.Convert.ToInt32((sender as TextBox).Tag)].Text = System.Convert.ToString(_fStartLocation);
                                GlobalData._MWallDocument.GetDecimalFormat(GlobalData.C_txtEnd[System.Convert.ToInt32((sender as TextBox).Tag)]);
                                GlobalData._MWallUserControl.PaintGraphics();
                                }
                            }
                        }
                    else if ((sender as TextBox).Name.StartsWith("L_txtMagnitude", StringComparison.InvariantCultureIgnoreCase))
                        {
                        // A non-empty magnitude always triggers a repaint.
                        GlobalData._MWallUserControl.PaintGraphics();
                        }

                    else if ((sender as TextBox).Name.StartsWith("L_txtStart", StringComparison.InvariantCultureIgnoreCase))
                        {
                        // Start boxes have Tags offset by 58 from their row index. For example,
                        // Tag 60 is row 2. For an "H" row, the end is made equal to the start, so
                        // both ends share one location.
                        if (GlobalData.C_txtType[(System.Convert.ToInt32((sender as TextBox).Tag) - 58)].Text == "H")
                            {
                            GlobalData.C_txtEnd[(System.Convert.ToInt32((sender as TextBox).Tag) - 58)].Text = GlobalData.C_txtStart[(System.Convert.ToInt32((sender as TextBox).Tag) - 58)].Text;
                            GlobalData._MWallDocument.GetDecimalFormat(GlobalData.C_txtEnd[(System.Convert.ToInt32((sender as TextBox).Tag) - 58)]);
                            GlobalData._MWallUserControl.PaintGraphics();
                            }
                        }
                    else if ((sender as TextBox).Name.StartsWith("L_txtEnd", StringComparison.InvariantCultureIgnoreCase))
                        {
                        // End boxes have Tags offset by 63. For example, Tag 65 is row 2. For an
                        // "H" row, the start is copied from the end, so the two stay equal
                        // whichever box was edited.
                        if (GlobalData.C_txtType[(System.Convert.ToInt32((sender as TextBox).Tag) - 63)].Text == "H")
                            {
                            GlobalData.C_txtStart[(System.Convert.ToInt32((sender as TextBox).Tag) - 63)].Text = GlobalData.C_txtEnd[(System.Convert.ToInt32((sender as TextBox).Tag) - 63)].Text;
                            GlobalData._MWallDocument.GetDecimalFormat(GlobalData.C_txtStart[(System.Convert.ToInt32((sender as TextBox).Tag) - 63)]);
                            GlobalData._MWallUserControl.PaintGraphics();
                            }
                        }
                    }
                }
            catch (Exception er)
                {
                // Any failure, such as a Tag that doesn't convert or is out of range, is reported
                // and the key texts stay as they were.
                GlobalData._ExceptionHandler.Message(er, true);
                }
            }

        /// <summary>
        /// Event handler for the different textboxs for optFocus events...
        /// </summary>
        private void OptFocus(object sender, RoutedEventArgs e)
            {
            }

        /// <summary>
        /// Event handler for the different textboxs for optLostFocus events...
        /// </summary>
        private void OptLostFocus(object sender, RoutedEventArgs e)
            {
            }
        //End Editing events*******************************************

        //General events*************************************************
        /// <summary>
        /// Specifies acceptable keys to be pressed inside a specified textbox in attributes.
        /// </summary>
        private void AllowNumber(object sender, KeyEventArgs e)
            {
            // Key filter for numeric boxes. It decides through e.Handled whether a keystroke
            // reaches the box, using the _TextProperty entry selected by the box's Tag for the
            // sign and decimal-place rules.
            TextBox txtbox = sender as TextBox;

            bool NumberKey = false;
            bool IsNumberKey = false;
            bool ControlKey = false;
            int index = 0;
            string DecimalValue = string.Empty;
            bool isMinusAllowed = false;
            bool originalHandled = false;
            bool decimalAllowed = false;
            int iAllowDec = 0;

            try
                {
                //Specific properties
                if (e.Key == Key.Return)
                    { txtbox.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next)); }

                // NumberKey covers keypad digits and keypad decimal, and IsNumberKey covers
                // top-row digits and the period key.
                NumberKey = ((System.Windows.Input.Key.NumPad0 <= e.Key && e.Key <= System.Windows.Input.Key.NumPad9) || (System.Windows.Input.Key.Decimal) == e.Key);
                IsNumberKey = ((System.Windows.Input.Key.D0 <= e.Key && e.Key <= System.Windows.Input.Key.D9) || System.Windows.Input.Key.OemPeriod == e.Key);

                // A digit or period pressed with any modifier, Shift included, is blocked, which
                // rules out the shifted symbols on the digit row.
                if ((IsNumberKey || NumberKey) && System.Windows.Input.Keyboard.Modifiers != System.Windows.Input.ModifierKeys.None)
                    {
                    e.Handled = true;
                    return;
                    }

                // Control keys are any modifier other than Shift alone, such as Ctrl+C, plus the
                // editing and navigation keys. They always pass through unchanged.
                ControlKey = ((System.Windows.Input.Keyboard.Modifiers != System.Windows.Input.ModifierKeys.None &&
                    System.Windows.Input.Keyboard.Modifiers != System.Windows.Input.ModifierKeys.Shift) ||
                    e.Key == System.Windows.Input.Key.Back ||
                    e.Key == System.Windows.Input.Key.Delete ||
                    e.Key == System.Windows.Input.Key.Insert ||
                    e.Key == System.Windows.Input.Key.Down ||
                    e.Key == System.Windows.Input.Key.Left ||
                    e.Key == System.Windows.Input.Key.Right ||
                    e.Key == System.Windows.Input.Key.Up ||
                    e.Key == System.Windows.Input.Key.Tab ||
                    e.Key == System.Windows.Input.Key.Next ||
                    e.Key == System.Windows.Input.Key.Prior ||
                    e.Key == System.Windows.Input.Key.Return ||
                    e.Key == System.Windows.Input.Key.Return ||
                    e.Key == System.Windows.Input.Key.Escape ||
                    e.Key == System.Windows.Input.Key.Home ||
                    e.Key == System.Windows.Input.Key.End);

                if (ControlKey)
                    {
                    e.Handled = false;
                    return;
                    }

                // The minus key is passed only when the box's Min is negative and the caret is at
                // position 0. For example, with Min -100, "-" typed at the start is allowed and
                // typed at position 3 is blocked.
                if (e.Key == System.Windows.Input.Key.OemMinus || e.Key == System.Windows.Input.Key.Subtract)
                    { isMinusAllowed = true; }

                originalHandled = (GlobalData._TextProperty[System.Convert.ToInt32(txtbox.Tag)].Min < 0);

                if (isMinusAllowed && originalHandled && txtbox.SelectionStart == 0)
                    {
                    e.Handled = false;
                    return;
                    }

                if (isMinusAllowed)
                    {
                    e.Handled = true;
                    return;
                    }

                // Every other key that is neither a digit nor a period is blocked.
                if (!NumberKey && !IsNumberKey && !isMinusAllowed)
                    {
                    e.Handled = true;
                    return;
                    }

                // With more than one character selected and a negative Min, the selection is
                // cleared before the key arrives.
                if (txtbox.SelectionLength > 1 && !ControlKey)
                    {
                    if (originalHandled)
                        { txtbox.SelectedText = ""; }
                    }

                // A decimal point is refused when DecDigit is 0, when the text already holds "."
                // and nothing is selected, or when the caret sits more than DecDigit characters
                // from the end. For example, with "1234" and DecDigit 2, a caret at 1 is refused
                // and a caret at 2 is allowed.
                if (e.Key == System.Windows.Input.Key.Decimal || e.Key == System.Windows.Input.Key.OemPeriod)
                    { decimalAllowed = true; }

                iAllowDec = GlobalData._TextProperty[System.Convert.ToInt32(txtbox.Tag)].DecDigit;
                if (decimalAllowed)
                    {
                    if (iAllowDec > 0)
                        {
                        if (decimalAllowed && (txtbox.Text.IndexOf(".") != -1) && (txtbox.SelectionLength == 0))
                            {
                            e.Handled = true;
                            return;
                            }
                        if (decimalAllowed && (txtbox.SelectionStart < (txtbox.Text.Length - iAllowDec)) && (txtbox.SelectionLength == 0))
                            {
                            e.Handled = true;
                            return;
                            }
                        index = txtbox.Text.IndexOf(".");
                        if (index > -1)
                            {
                            DecimalValue = txtbox.Text.Substring(index + 1);
                            if (DecimalValue.Length > 1 && txtbox.SelectionLength == 0)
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
                else if (iAllowDec > 0)
                    {
                    index = txtbox.Text.IndexOf(".");
                    if (txtbox.SelectionStart <= index) { return; }
                    if (index > -1)
                        {
                        int ileft = txtbox.Text.Substring(index + 1).Length;
                        if (txtbox.SelectionLength == 0)
                            {
                            if (ileft >= iAllowDec)
                                {
                                e.Handled = true;
                                return;
                                }
                            else if (ileft == iAllowDec)
                                {
                                e.Handled = false;
                                txtbox.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                                return;
                                }
                            }
                        }
                    }
                // Only digit and period keys reach this line, so they are passed to the box.
                e.Handled = (ControlKey || IsNumberKey || NumberKey) ? false : originalHandled;
                }
            catch (Exception ex)
                { GlobalData._ExceptionHandler.Message(ex, true); }
            }

        /// <summary>
        /// Specifies the character to be inputted inside a specified textbox.
        /// </summary>
        private void AllowSpecificCharacter(object sender, KeyEventArgs e)
            {
            // Key filter for the load-type boxes: only H, W and control or navigation keys are
            // handled, and every other key is blocked.
            TextBox txtbox = sender as TextBox;
            try
                {
                if (e.Key == Key.Return)
                    { txtbox.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next)); }

                if (e.Key == System.Windows.Input.Key.H || e.Key == System.Windows.Input.Key.W ||
                    (((System.Windows.Input.Keyboard.Modifiers != System.Windows.Input.ModifierKeys.None &&
                    System.Windows.Input.Keyboard.Modifiers != System.Windows.Input.ModifierKeys.Shift) ||
                    e.Key == System.Windows.Input.Key.Back ||
                    e.Key == System.Windows.Input.Key.Delete ||
                    e.Key == System.Windows.Input.Key.Insert ||
                    e.Key == System.Windows.Input.Key.Down ||
                    e.Key == System.Windows.Input.Key.Left ||
                    e.Key == System.Windows.Input.Key.Right ||
                    e.Key == System.Windows.Input.Key.Up ||
                    e.Key == System.Windows.Input.Key.Tab ||
                    e.Key == System.Windows.Input.Key.Next ||
                    e.Key == System.Windows.Input.Key.Prior ||
                    e.Key == System.Windows.Input.Key.Return ||
                    e.Key == System.Windows.Input.Key.Return ||
                    e.Key == System.Windows.Input.Key.Escape ||
                    e.Key == System.Windows.Input.Key.Home ||
                    e.Key == System.Windows.Input.Key.End)))
                    {
                    if (e.Key == System.Windows.Input.Key.H || e.Key == System.Windows.Input.Key.W)
                        {
                        // H or W replaces the whole text with that capital letter, so a type box
                        // holds exactly one letter. The keystroke itself is swallowed and focus
                        // moves on, which runs PreviewLostKeyboardFocusLoadType and
                        // LoadTextLostFocus.
                        txtbox.Text = (e.Key.ToString()).ToUpper();
                        e.Handled = true;
                        txtbox.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                        }
                    else
                        {
                        // Editing and navigation keys reach the box unchanged.
                        e.Handled = false;
                        }
                    return;
                    }
                e.Handled = true;
                }
            catch (Exception ex)
                {
                GlobalData._ExceptionHandler.Message(ex, true);
                }
            }

        /// <summary>
        /// Catching the PasteEvent and cancelling.
        /// </summary>
        private void NoPaste(Object sender, DataObjectPastingEventArgs e)
            {
            // Every paste is cancelled, so text can only arrive through the key filters attached
            // alongside this handler.
            e.CancelCommand();
            }
        //End General events*************************************************

        /// <summary>
        /// Adding specified event handler to their controls.
        /// </summary>
        public void AddEventsToControls()
            {
            // Wires handlers by group. C_dbData, LCLF, dbPercentFixed and
            // C_txtMaximumShellThickness get the edit-tracking GotFocus, TextChanged and LostFocus
            // handlers. The load-grid boxes get the load versions, and the type boxes get the H/W
            // filter in place of AllowNumber. Handlers are added with +=, so calling this again on
            // the same controls attaches each one a second time.
            int i = 0;

            try
                {
                //=================================================================
                //Main Dialog
                //=================================================================
                //Adding events to Wall control objects.
                //-----------------------------------------------------------------
                for (i = 0; i < GlobalData.C_dbData.Length; i++)
                    {
                    // Each box in C_dbData gets the general validator, which reads its range from
                    // the box's Tag.
                    GlobalData.C_dbData[i].PreviewLostKeyboardFocus += PreviewLostKeyboardFocus;
                    GlobalData.C_dbData[i].PreviewKeyDown += AllowNumber;
                    GlobalData.C_dbData[i].TextChanged += TextChanged;
                    GlobalData.C_dbData[i].GotFocus += GotFocus;
                    GlobalData.C_dbData[i].LostFocus += LostFocus;
                    //Adding to the No Paste event.
                    DataObject.AddPastingHandler(GlobalData.C_dbData[i], NoPaste);
                    }

                //Adding events for Load case Sop control objects.
                //-----------------------------------------------------------------
                for (i = 0; i < GlobalData.C_txtType.Length; i++)
                    {
                    // Load-type boxes store their letter on lost focus instead of running a
                    // numeric check.
                    GlobalData.C_txtType[i].PreviewLostKeyboardFocus += PreviewLostKeyboardFocusLoadType;
                    GlobalData.C_txtType[i].PreviewKeyDown += AllowSpecificCharacter;
                    GlobalData.C_txtType[i].TextChanged += LoadsTextChanged;
                    GlobalData.C_txtType[i].GotFocus += LoadTextFocus; //Just to Maintain (not required)...
                    GlobalData.C_txtType[i].LostFocus += LoadTextLostFocus;
                    //Adding to the No Paste event.
                    DataObject.AddPastingHandler(GlobalData.C_txtType[i], NoPaste);
                    }

                for (i = 0; i < GlobalData.C_txtMagnitude.Length; i++)
                    {
                    // Magnitude, start and end boxes share the grid validator, which allows blank
                    // cells.
                    GlobalData.C_txtMagnitude[i].PreviewLostKeyboardFocus += PreviewLostKeyboardFocusGrid;
                    GlobalData.C_txtMagnitude[i].PreviewKeyDown += AllowNumber;
                    GlobalData.C_txtMagnitude[i].TextChanged += LoadsTextChanged;
                    GlobalData.C_txtMagnitude[i].GotFocus += LoadTextFocus; //Just to Maintain (not required)...
                    GlobalData.C_txtMagnitude[i].LostFocus += LoadTextLostFocus;
                    //Adding to the No Paste event.
                    DataObject.AddPastingHandler(GlobalData.C_txtMagnitude[i], NoPaste);
                    }

                for (i = 0; i < GlobalData.C_txtStart.Length; i++)
                    {
                    GlobalData.C_txtStart[i].PreviewLostKeyboardFocus += PreviewLostKeyboardFocusGrid;
                    GlobalData.C_txtStart[i].PreviewKeyDown += AllowNumber;
                    GlobalData.C_txtStart[i].TextChanged += LoadsTextChanged;
                    GlobalData.C_txtStart[i].GotFocus += LoadTextFocus; //Just to Maintain (not required)...
                    GlobalData.C_txtStart[i].LostFocus += LoadTextLostFocus;
                    //Adding to the No Paste event.
                    DataObject.AddPastingHandler(GlobalData.C_txtStart[i], NoPaste);
                    }

                for (i = 0; i < GlobalData.C_txtEnd.Length; i++)
                    {
                    GlobalData.C_txtEnd[i].PreviewLostKeyboardFocus += PreviewLostKeyboardFocusGrid;
                    GlobalData.C_txtEnd[i].PreviewKeyDown += AllowNumber;
                    GlobalData.C_txtEnd[i].TextChanged += LoadsTextChanged;
                    GlobalData.C_txtEnd[i].GotFocus += LoadTextFocus; //Just to Maintain (not required)...
                    GlobalData.C_txtEnd[i].LostFocus += LoadTextLostFocus;
                    //Adding to the No Paste event.
                    DataObject.AddPastingHandler(GlobalData.C_txtEnd[i], NoPaste);
                    }

                //Factors for combination pattern.
                for (i = 0; i < GlobalData.LCLF.Length; i++)
                    {
                    // Factor boxes use the load validator but the main edit-tracking focus
                    // handlers, so their Tags also index FieldsEdited.
                    GlobalData.LCLF[i].PreviewLostKeyboardFocus += PreviewLostKeyboardFocusLoad;
                    GlobalData.LCLF[i].PreviewKeyDown += AllowNumber;
                    GlobalData.LCLF[i].TextChanged += TextChanged;
                    GlobalData.LCLF[i].GotFocus += GotFocus;
                    GlobalData.LCLF[i].LostFocus += LostFocus;
                    //Adding to the No Paste event.
                    DataObject.AddPastingHandler(GlobalData.LCLF[i], NoPaste);
                    }

                //=================================================================
                //Main Data dialog desing properties ( masonry)
                //=================================================================
                //Adding events to design control objects.
                //-----------------------------------------------------------------
                //Percent fixity
                GlobalData.dbPercentFixed.PreviewLostKeyboardFocus += PreviewLostKeyboardFocusPercent;
                // The percent-fixed box gets its own validator, which also copies the value into
                // iPercentFixed.
                GlobalData.dbPercentFixed.PreviewKeyDown += AllowNumber;
                GlobalData.dbPercentFixed.TextChanged += TextChanged;
                GlobalData.dbPercentFixed.GotFocus += GotFocus;
                GlobalData.dbPercentFixed.LostFocus += LostFocus;
                //Adding to the No Paste event.
                DataObject.AddPastingHandler(GlobalData.dbPercentFixed, NoPaste);

                //Maximum shell thickness...
                GlobalData.C_txtMaximumShellThickness.PreviewLostKeyboardFocus += PreviewLostKeyboardFocusMaximumShellThickness;
                // The maximum shell thickness box is checked against the current WALL_CGS value.
                GlobalData.C_txtMaximumShellThickness.PreviewKeyDown += AllowNumber;
                GlobalData.C_txtMaximumShellThickness.TextChanged += TextChanged;
                GlobalData.C_txtMaximumShellThickness.GotFocus += GotFocus;
                GlobalData.C_txtMaximumShellThickness.LostFocus += LostFocus;
                //Adding to the No Paste event.
                DataObject.AddPastingHandler(GlobalData.C_txtMaximumShellThickness, NoPaste);
                }
            catch (Exception)
                {
                // Rethrown unchanged to the constructor, which rethrows it in turn.
                throw;
                }
            }

        /// <summary>
        /// Reports the range from the _RunningTextProperty entry selected by the box's Tag, with
        /// each bound formatted to two decimals. For example, Min 0 and Max 100 read "between 0.00
        /// and 100.00". It then puts StartingValue back, reformats it, and left-aligns and selects
        /// it so the user can retype in the box that keeps focus.
        /// </summary>
        private void DisplayError(object ObjError)
            {
            TextBox txtbox = (TextBox)ObjError;
            System.Windows.MessageBox.Show("Sorry, " + txtbox.Text + " is out of range." + "\nAcceptable values are between " + string.Format("{0:0.00}", GlobalData._RunningTextProperty[System.Convert.ToInt32(txtbox.Tag.ToString())].Min) + " and " + string.Format("{0:0.00}", GlobalData._RunningTextProperty[System.Convert.ToInt32(txtbox.Tag.ToString())].Max), "Out of Range", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            txtbox.Text = this.StartingValue;
            this.IsError = true;
            // A formatting failure is reported and doesn't stop the restore steps that follow.
            try
                { GlobalData._MWallDocument.GetDecimalFormat(txtbox); }
            catch (Exception ex)
                { GlobalData._ExceptionHandler.Message(ex, true); }
            txtbox.TextAlignment = TextAlignment.Left;
            txtbox.SelectAll();
            this.IsError = false;

            // The masonry data is refreshed and reformatted after the restore, so values derived
            // from it match the restored text.
            GlobalData._MWallDocument.UpdateMasonry();
            GlobalData._MWallDocument.SetMasonryFormat();

            // Cleared last because restoring the text raised TextChanged, which set FieldEdited.
            // Clearing it means the restored value doesn't count as a user edit when LostFocus
            // runs.
            GlobalData.FieldEdited = false;
            }

        /// <summary>
        /// Same restore steps as the other overload, but it shows the caller's message instead of
        /// building one from the Tag's range, so the box needs no range entry.
        /// </summary>
        private void DisplayError(object ObjError, string errormessage)
            {
            TextBox txtbox = (TextBox)ObjError;
            // Shows the caller's message and then restores the text captured on focus.
            System.Windows.MessageBox.Show(errormessage, "Out of Range", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            txtbox.Text = this.StartingValue;
            this.IsError = true;
            try
                { GlobalData._MWallDocument.GetDecimalFormat(txtbox); }
            catch (Exception ex)
                { GlobalData._ExceptionHandler.Message(ex, true); }

            txtbox.TextAlignment = TextAlignment.Left;
            txtbox.SelectAll();
            this.IsError = false;

            // Refreshes and reformats the masonry data, then clears FieldEdited so the restored
            // value is not treated as an edit.
            GlobalData._MWallDocument.UpdateMasonry();
            GlobalData._MWallDocument.SetMasonryFormat();
            GlobalData.FieldEdited = false;
            }
        }
    }
