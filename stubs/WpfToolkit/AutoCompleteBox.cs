// Stand-in for the WPF Toolkit's AutoCompleteBox (package WPFToolkit, not served): a text box with
// the members its callers use, Text, ItemsSource and the routed TextChanged event.
using System.Collections;
using System.Windows.Data;

namespace System.Windows.Controls
{
    public class AutoCompleteBox : Control
    {
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(AutoCompleteBox),
            new FrameworkPropertyMetadata("", FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnTextPropertyChanged));

        public static readonly RoutedEvent TextChangedEvent = EventManager.RegisterRoutedEvent("TextChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(AutoCompleteBox));

        public AutoCompleteBox()
        {
            FrameworkElementFactory textBox = new FrameworkElementFactory(typeof(TextBox));
            textBox.SetBinding(TextBox.TextProperty, new Binding("Text") { RelativeSource = RelativeSource.TemplatedParent, Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
            Template = new ControlTemplate(typeof(AutoCompleteBox)) { VisualTree = textBox };
        }

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        /// <summary>
        /// Only stored here and never offers suggestions; the Toolkit's box filters these items
        /// into a drop-down as the user types.
        /// </summary>
        public IEnumerable ItemsSource { get; set; }

        public event RoutedEventHandler TextChanged
        {
            add { AddHandler(TextChangedEvent, value); }
            remove { RemoveHandler(TextChangedEvent, value); }
        }

        private static void OnTextPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((AutoCompleteBox)d).RaiseEvent(new RoutedEventArgs(TextChangedEvent));
        }
    }
}
