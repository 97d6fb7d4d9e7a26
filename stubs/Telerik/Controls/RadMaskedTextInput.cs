// Stand-in for Telerik UI for WPF (not served): RadMaskedTextInput as a TextBox whose Value follows its
// Text; the Mask is kept, not applied.
using System.Windows;
using System.Windows.Controls;

namespace Telerik.Windows.Controls
{
    public class RadMaskedTextInput : TextBox
    {
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register("Value", typeof(string), typeof(RadMaskedTextInput),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnValueChanged));

        /// <summary>
        /// Mask is a plain property in this stub, so a binding to it fails, unlike Telerik, where
        /// it is a dependency property.
        /// </summary>
        public string Mask { get; set; }

        public string Value
        {
            get { return (string)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var box = (RadMaskedTextInput)d;
            var text = (string)e.NewValue ?? string.Empty;
            if (box.Text != text)
                box.Text = text;
        }

        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);
            if ((Value ?? string.Empty) != Text)
                Value = Text;
        }
    }
}
