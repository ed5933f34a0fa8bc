/*
 * Defines TextProperty, a small value type that stores a minimum, a maximum and a decimal digit
 * count for numeric text box input, with no check that Min is at most Max.
 */
using System;
using System.Windows.Controls;
using System.Windows;
// ---------------------------------------------------------------------
// Public class for defining constants which are used for Text Box input
// ---------------------------------------------------------------------

namespace MasonryWall.MWall
{
    public static class TextBoxProperties
    {
        /// <summary>
        /// As a struct, each copy is independent, and an unset value has Max, Min and DecDigit all
        /// zero.
        /// </summary>
        public struct TextProperty
        {
            private double _Max;

            public double Max
            {
                get { return _Max; }
                set { _Max = value; }
            }
            private double _Min;

            public double Min
            {
                get { return _Min; }
                set { _Min = value; }
            }
            /// <summary>
            /// Int16 limits the digit count to the range -32768 to 32767.
            /// </summary>
            private Int16 _DecDigit;

            public Int16 DecDigit
            {
                get { return _DecDigit; }
                set { _DecDigit = value; }
            }

        }
    }
}
