// Stand-in for the DevExpress WPF control library (DevExpress.Xpf.Editors), written for this
// project: a numeric text box that spins with the Up and Down keys.
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace DevExpress.Xpf.Editors
{
    /// <summary>
    /// A text box holding a decimal value kept between optional limits. Typing a number sets
    /// <see cref="Value"/> at once; the Up and Down keys raise <see cref="Spin"/> and then step the
    /// value by one. Every change of the value raises <see cref="EditValueChanged"/>.
    /// </summary>
    public class SpinEdit : TextBox
    {
        /// <summary>
        /// Identifies the <see cref="Value"/> property.
        /// </summary>
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            nameof(Value),
            typeof(decimal),
            typeof(SpinEdit),
            new FrameworkPropertyMetadata(0m, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnValueChanged, CoerceValue));

        /// <summary>
        /// Identifies the <see cref="MinValue"/> property.
        /// </summary>
        public static readonly DependencyProperty MinValueProperty = DependencyProperty.Register(
            nameof(MinValue),
            typeof(decimal?),
            typeof(SpinEdit),
            new PropertyMetadata(null, OnLimitChanged));

        /// <summary>
        /// Identifies the <see cref="MaxValue"/> property.
        /// </summary>
        public static readonly DependencyProperty MaxValueProperty = DependencyProperty.Register(
            nameof(MaxValue),
            typeof(decimal?),
            typeof(SpinEdit),
            new PropertyMetadata(null, OnLimitChanged));

        /// <summary>
        /// Identifies the <see cref="IsFloatValue"/> property.
        /// </summary>
        public static readonly DependencyProperty IsFloatValueProperty = DependencyProperty.Register(
            nameof(IsFloatValue),
            typeof(bool),
            typeof(SpinEdit),
            new PropertyMetadata(true, OnLimitChanged));

        /// <summary>
        /// Identifies the <see cref="EditValueChanged"/> event.
        /// </summary>
        public static readonly RoutedEvent EditValueChangedEvent = EventManager.RegisterRoutedEvent(
            nameof(EditValueChanged),
            RoutingStrategy.Bubble,
            typeof(EditValueChangedEventHandler),
            typeof(SpinEdit));

        /// <summary>
        /// Identifies the <see cref="Spin"/> event.
        /// </summary>
        public static readonly RoutedEvent SpinEvent = EventManager.RegisterRoutedEvent(
            nameof(Spin),
            RoutingStrategy.Bubble,
            typeof(SpinEventHandler),
            typeof(SpinEdit));

        /// <summary>
        /// True while the text is being written from the value, so that the text is not read back.
        /// </summary>
        private bool showingValue;

        /// <summary>
        /// True while the value is being set from typed text, so that the text is not rewritten
        /// under the caret.
        /// </summary>
        private bool readingText;

        /// <summary>
        /// Initializes a new instance of the <see cref="SpinEdit"/> class showing 0.
        /// </summary>
        public SpinEdit()
        {
            this.ShowValue();
        }

        /// <summary>
        /// Occurs after <see cref="Value"/> has changed.
        /// </summary>
        public event EditValueChangedEventHandler EditValueChanged
        {
            add { this.AddHandler(EditValueChangedEvent, value); }
            remove { this.RemoveHandler(EditValueChangedEvent, value); }
        }

        /// <summary>
        /// Occurs when the user spins the value, before it changes. A handler that sets Handled
        /// keeps the value.
        /// </summary>
        public event SpinEventHandler Spin
        {
            add { this.AddHandler(SpinEvent, value); }
            remove { this.RemoveHandler(SpinEvent, value); }
        }

        /// <summary>
        /// Gets or sets the value, kept between <see cref="MinValue"/> and <see cref="MaxValue"/>
        /// and whole when <see cref="IsFloatValue"/> is false.
        /// </summary>
        public decimal Value
        {
            get { return (decimal)this.GetValue(ValueProperty); }
            set { this.SetValue(ValueProperty, value); }
        }

        /// <summary>
        /// Gets or sets the smallest value, or null for none.
        /// </summary>
        public decimal? MinValue
        {
            get { return (decimal?)this.GetValue(MinValueProperty); }
            set { this.SetValue(MinValueProperty, value); }
        }

        /// <summary>
        /// Gets or sets the largest value, or null for none.
        /// </summary>
        public decimal? MaxValue
        {
            get { return (decimal?)this.GetValue(MaxValueProperty); }
            set { this.SetValue(MaxValueProperty, value); }
        }

        /// <summary>
        /// Gets or sets whether the value may have a fraction; when false it is rounded to a whole
        /// number.
        /// </summary>
        public bool IsFloatValue
        {
            get { return (bool)this.GetValue(IsFloatValueProperty); }
            set { this.SetValue(IsFloatValueProperty, value); }
        }

        /// <summary>
        /// Sets the value from the typed text when it reads as a number.
        /// </summary>
        /// <param name="e">The event data.</param>
        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);
            decimal typed;
            if (!this.showingValue
                && decimal.TryParse(this.Text, NumberStyles.Number, CultureInfo.CurrentCulture, out typed))
            {
                this.readingText = true;
                try
                {
                    this.Value = typed;
                }
                finally
                {
                    this.readingText = false;
                }
            }
        }

        /// <summary>
        /// Spins on the Up and Down keys.
        /// </summary>
        /// <param name="e">The event data.</param>
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            base.OnPreviewKeyDown(e);
            if (!e.Handled && (e.Key == Key.Up || e.Key == Key.Down))
            {
                this.DoSpin(e.Key == Key.Up);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Shows the value, as kept within the limits, when the editor loses focus.
        /// </summary>
        /// <param name="e">The event data.</param>
        protected override void OnLostFocus(RoutedEventArgs e)
        {
            base.OnLostFocus(e);
            this.ShowValue();
        }

        /// <summary>
        /// Shows the new value and raises <see cref="EditValueChanged"/>.
        /// </summary>
        /// <param name="d">The editor.</param>
        /// <param name="e">The old and new value.</param>
        private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            SpinEdit editor = (SpinEdit)d;
            if (!editor.readingText)
            {
                editor.ShowValue();
            }

            editor.RaiseEvent(new EditValueChangedEventArgs(EditValueChangedEvent, e.OldValue, e.NewValue));
        }

        /// <summary>
        /// Keeps the value between the limits, and whole unless fractions are allowed.
        /// </summary>
        /// <param name="d">The editor.</param>
        /// <param name="baseValue">The value asked for.</param>
        /// <returns>The value kept.</returns>
        private static object CoerceValue(DependencyObject d, object baseValue)
        {
            SpinEdit editor = (SpinEdit)d;
            decimal value = (decimal)baseValue;
            if (!editor.IsFloatValue)
            {
                value = Math.Round(value, MidpointRounding.AwayFromZero);
            }

            if (editor.MinValue.HasValue && value < editor.MinValue.Value)
            {
                value = editor.MinValue.Value;
            }

            if (editor.MaxValue.HasValue && value > editor.MaxValue.Value)
            {
                value = editor.MaxValue.Value;
            }

            return value;
        }

        /// <summary>
        /// Applies a changed limit or fraction setting to the value.
        /// </summary>
        /// <param name="d">The editor.</param>
        /// <param name="e">The event data.</param>
        private static void OnLimitChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            d.CoerceValue(ValueProperty);
        }

        /// <summary>
        /// Raises <see cref="Spin"/> and, unless a handler handled it, steps the value by one.
        /// </summary>
        /// <param name="up">True to step up, false to step down.</param>
        private void DoSpin(bool up)
        {
            SpinEventArgs args = new SpinEventArgs(SpinEvent, up);
            this.RaiseEvent(args);
            if (!args.Handled)
            {
                this.Value = this.Value + (up ? 1m : -1m);
                this.SelectAll();
            }
        }

        /// <summary>
        /// Writes the value into the text.
        /// </summary>
        private void ShowValue()
        {
            this.showingValue = true;
            try
            {
                this.Text = this.IsFloatValue
                    ? this.Value.ToString(CultureInfo.CurrentCulture)
                    : this.Value.ToString("0", CultureInfo.CurrentCulture);
            }
            finally
            {
                this.showingValue = false;
            }
        }
    }
}
