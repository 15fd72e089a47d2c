/*
 * Value and Text follow each other. Typing updates Value whenever the text parses, and a new Value
 * rewrites the text only when the shown number differs from it.
 */
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace EvvaRex.Recursos.Styles
{
    /// <summary>
    /// A text box for a decimal amount: it takes digits, the current culture's decimal separator and a leading
    /// minus only, shows Value in the current culture and writes back what is typed when it parses. Entering it
    /// selects its text unless SelectOnEntry.AvoidSelectOnEntry.
    /// </summary>
    public class DecimalTextBox : TextBox
    {
        /// <summary>
        /// Binds two-way by default, so a binding to Value receives typed amounts without needing
        /// Mode=TwoWay.
        /// </summary>
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register("Value", typeof(decimal), typeof(DecimalTextBox),
                new FrameworkPropertyMetadata(0m, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnValueChanged));

        public DecimalTextBox()
        {
            HorizontalContentAlignment = HorizontalAlignment.Right;
            // OnValueChanged runs only when the value changes, so the starting 0 has to be written
            // to the text here.
            Text = Value.ToString(CultureInfo.CurrentCulture);
        }

        public decimal Value
        {
            get => (decimal)GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var box = (DecimalTextBox)d;
            // The text is left alone when it already parses to the new value. If typed "2.0" has
            // set Value to 2, the echo back does not replace it, so the entry is not overwritten
            // mid-edit.
            if (!decimal.TryParse(box.Text, NumberStyles.Number, CultureInfo.CurrentCulture, out var shown) || shown != (decimal)e.NewValue)
                box.Text = ((decimal)e.NewValue).ToString(CultureInfo.CurrentCulture);
        }

        protected override void OnPreviewTextInput(TextCompositionEventArgs e)
        {
            var separator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            foreach (var c in e.Text)
            {
                // A character passes if it is a digit, the separator while none is present yet, or
                // a minus at the caret start when none is there. The first character that fails
                // rejects the whole input.
                if (!char.IsDigit(c) && !(separator.Contains(c) && !Text.Contains(separator)) && !(c == '-' && CaretIndex == 0 && !Text.Contains("-")))
                {
                    e.Handled = true;
                    break;
                }
            }
            base.OnPreviewTextInput(e);
        }

        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);
            // Text that does not parse, such as a lone "-" or an empty box, leaves Value
            // unchanged. SetCurrentValue keeps any binding on Value in place, where a plain
            // assignment would replace it.
            if (decimal.TryParse(Text, NumberStyles.Number, CultureInfo.CurrentCulture, out var value) && value != Value)
                SetCurrentValue(ValueProperty, value);
        }

        protected override void OnGotKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            base.OnGotKeyboardFocus(e);
            // Selecting all on entry means the first typed key replaces the old amount.
            if (!SelectOnEntry.AvoidSelectOnEntry)
                SelectAll();
        }
    }
}
