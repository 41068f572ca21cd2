// Stand-in for Xamarin.Forms.InputKit (Plugin.InputKit.Shared.Controls): a check box, radio buttons
// and the group that keeps one of them selected. A tap (a TapGestureRecognizer) toggles a check box
// and checks a radio button; the state lives in bindable properties.
using System;
using Xamarin.Forms;

namespace Plugin.InputKit.Shared.Controls
{
    /// <summary>
    /// A check box with a caption; a tap toggles IsChecked.
    /// </summary>
    public class CheckBox : View
    {
        public static readonly BindableProperty IsCheckedProperty = BindableProperty.Create(nameof(IsChecked), typeof(bool), typeof(CheckBox), false, BindingMode.TwoWay);

        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(CheckBox), "");

        /// <summary>
        /// How the checked state is drawn.
        /// </summary>
        public enum CheckType
        {
            Check
        }

        public CheckBox()
        {
            GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(() => IsChecked = !IsChecked) });
        }

        public bool IsChecked
        {
            get { return (bool)GetValue(IsCheckedProperty); }
            set { SetValue(IsCheckedProperty, value); }
        }

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public CheckType Type { get; set; }

        public Color BorderColor { get; set; }

        public Color Color { get; set; }
    }

    /// <summary>
    /// A radio button with a caption and a Value; a tap checks it. In a RadioButtonGroupView,
    /// checking one unchecks the others.
    /// </summary>
    public class RadioButton : View
    {
        public static readonly BindableProperty IsCheckedProperty = BindableProperty.Create(nameof(IsChecked), typeof(bool), typeof(RadioButton), false, BindingMode.TwoWay, propertyChanged: OnIsCheckedChanged);

        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(RadioButton), "");

        public static readonly BindableProperty ValueProperty = BindableProperty.Create(nameof(Value), typeof(object), typeof(RadioButton), null);

        public RadioButton()
        {
            GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(() => IsChecked = true) });
        }

        /// <summary>
        /// Raised when IsChecked changes; the group listens to it.
        /// </summary>
        internal event EventHandler CheckedChanged;

        public bool IsChecked
        {
            get { return (bool)GetValue(IsCheckedProperty); }
            set { SetValue(IsCheckedProperty, value); }
        }

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        /// <summary>
        /// What the group's SelectedItem becomes when this button is checked.
        /// </summary>
        public object Value
        {
            get { return GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public double TextFontSize { get; set; }

        public Color CircleColor { get; set; }

        public Color Color { get; set; }

        static void OnIsCheckedChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var button = (RadioButton)bindable;
            if (button.CheckedChanged != null)
            {
                button.CheckedChanged(button, EventArgs.Empty);
            }
        }
    }

    /// <summary>
    /// A stack of radio buttons of which at most one is checked. SelectedItem is the checked
    /// button's Value; setting it checks the button with that Value.
    /// </summary>
    public class RadioButtonGroupView : StackLayout
    {
        public static readonly BindableProperty SelectedItemProperty = BindableProperty.Create(nameof(SelectedItem), typeof(object), typeof(RadioButtonGroupView), null, BindingMode.TwoWay, propertyChanged: OnSelectedItemChanged);

        bool updating;

        public event EventHandler SelectedItemChanged;

        public object SelectedItem
        {
            get { return GetValue(SelectedItemProperty); }
            set { SetValue(SelectedItemProperty, value); }
        }

        protected override void OnChildAdded(Element child)
        {
            base.OnChildAdded(child);
            var button = child as RadioButton;
            if (button == null)
            {
                return;
            }
            button.CheckedChanged += Button_CheckedChanged;
            if (button.IsChecked)
            {
                Select(button);
            }
            else if (SelectedItem != null && Equals(button.Value, SelectedItem))
            {
                button.IsChecked = true;
            }
        }

        protected override void OnChildRemoved(Element child, int oldLogicalIndex)
        {
            base.OnChildRemoved(child, oldLogicalIndex);
            var button = child as RadioButton;
            if (button != null)
            {
                button.CheckedChanged -= Button_CheckedChanged;
            }
        }

        void Button_CheckedChanged(object sender, EventArgs e)
        {
            var button = (RadioButton)sender;
            if (updating)
            {
                return;
            }
            if (button.IsChecked)
            {
                Select(button);
            }
            else if (Equals(button.Value, SelectedItem))
            {
                SelectedItem = null;
            }
        }

        /// <summary>
        /// Checks only the given button and takes its Value as the selection.
        /// </summary>
        void Select(RadioButton chosen)
        {
            updating = true;
            foreach (View child in Children)
            {
                var button = child as RadioButton;
                if (button != null && button != chosen)
                {
                    button.IsChecked = false;
                }
            }
            updating = false;
            SelectedItem = chosen.Value;
        }

        static void OnSelectedItemChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var group = (RadioButtonGroupView)bindable;
            if (!group.updating)
            {
                group.updating = true;
                RadioButton match = null;
                foreach (View child in group.Children)
                {
                    var button = child as RadioButton;
                    if (button != null)
                    {
                        bool isMatch = match == null && newValue != null && Equals(button.Value, newValue);
                        if (isMatch)
                        {
                            match = button;
                        }
                        button.IsChecked = isMatch;
                    }
                }
                group.updating = false;
            }
            if (group.SelectedItemChanged != null)
            {
                group.SelectedItemChanged(group, EventArgs.Empty);
            }
        }
    }
}
