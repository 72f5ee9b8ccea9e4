// Stand-in for the DevExpress WPF control library (DevExpress.Xpf.Editors), written for this
// project: the event data of the editors.
using System;
using System.Windows;

namespace DevExpress.Xpf.Editors
{
    /// <summary>
    /// Handles <see cref="SpinEdit.EditValueChanged"/>.
    /// </summary>
    /// <param name="sender">The editor.</param>
    /// <param name="e">The old and new value.</param>
    public delegate void EditValueChangedEventHandler(object sender, EditValueChangedEventArgs e);

    /// <summary>
    /// Handles <see cref="SpinEdit.Spin"/>.
    /// </summary>
    /// <param name="sender">The editor.</param>
    /// <param name="e">The direction of the spin.</param>
    public delegate void SpinEventHandler(object sender, SpinEventArgs e);

    /// <summary>
    /// The data of an edit value change.
    /// </summary>
    public class EditValueChangedEventArgs : RoutedEventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EditValueChangedEventArgs"/> class.
        /// </summary>
        /// <param name="routedEvent">The event raised.</param>
        /// <param name="oldValue">The value before the change.</param>
        /// <param name="newValue">The value after the change.</param>
        public EditValueChangedEventArgs(RoutedEvent routedEvent, object oldValue, object newValue)
            : base(routedEvent)
        {
            this.OldValue = oldValue;
            this.NewValue = newValue;
        }

        /// <summary>
        /// Gets the value before the change.
        /// </summary>
        public object OldValue { get; }

        /// <summary>
        /// Gets the value after the change.
        /// </summary>
        public object NewValue { get; }

        /// <summary>
        /// Calls a handler of this event.
        /// </summary>
        /// <param name="genericHandler">The handler.</param>
        /// <param name="genericTarget">The sender.</param>
        protected override void InvokeEventHandler(Delegate genericHandler, object genericTarget)
        {
            ((EditValueChangedEventHandler)genericHandler)(genericTarget, this);
        }
    }

    /// <summary>
    /// The data of a spin.
    /// </summary>
    public class SpinEventArgs : RoutedEventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SpinEventArgs"/> class.
        /// </summary>
        /// <param name="routedEvent">The event raised.</param>
        /// <param name="isSpinUp">True for a spin up, false for a spin down.</param>
        public SpinEventArgs(RoutedEvent routedEvent, bool isSpinUp)
            : base(routedEvent)
        {
            this.IsSpinUp = isSpinUp;
        }

        /// <summary>
        /// Gets whether the value is spun up.
        /// </summary>
        public bool IsSpinUp { get; }

        /// <summary>
        /// Calls a handler of this event.
        /// </summary>
        /// <param name="genericHandler">The handler.</param>
        /// <param name="genericTarget">The sender.</param>
        protected override void InvokeEventHandler(Delegate genericHandler, object genericTarget)
        {
            ((SpinEventHandler)genericHandler)(genericTarget, this);
        }
    }
}
