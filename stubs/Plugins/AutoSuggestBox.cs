// Stand-in for dotMorten.Xamarin.Forms.AutoSuggestBox: a text box that offers suggestions from
// ItemsSource while the user types. There is no native text box here, so the phone calls
// UserTypedText, UserChoseSuggestion and UserSubmittedText for what the user does.
using System;
using System.Collections;
using System.Reflection;
using Xamarin.Forms;

namespace dotMorten.Xamarin.Forms
{
    /// <summary>
    /// A text box with a suggestion list. TextChanged tells why the text changed; QuerySubmitted
    /// tells that the user chose a suggestion or submitted the text.
    /// </summary>
    public class AutoSuggestBox : View
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(AutoSuggestBox), "", BindingMode.TwoWay, propertyChanged: OnTextChanged);

        public static readonly BindableProperty PlaceholderTextProperty = BindableProperty.Create(nameof(PlaceholderText), typeof(string), typeof(AutoSuggestBox), null);

        public static readonly BindableProperty DisplayMemberPathProperty = BindableProperty.Create(nameof(DisplayMemberPath), typeof(string), typeof(AutoSuggestBox), null);

        public static readonly BindableProperty TextMemberPathProperty = BindableProperty.Create(nameof(TextMemberPath), typeof(string), typeof(AutoSuggestBox), null);

        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IList), typeof(AutoSuggestBox), null);

        public static readonly BindableProperty IsSuggestionListOpenProperty = BindableProperty.Create(nameof(IsSuggestionListOpen), typeof(bool), typeof(AutoSuggestBox), false, BindingMode.TwoWay);

        // Why the next change of Text happens; anything but the user methods is code.
        AutoSuggestionBoxTextChangeReason reason = AutoSuggestionBoxTextChangeReason.ProgrammaticChange;

        public event EventHandler<AutoSuggestBoxTextChangedEventArgs> TextChanged;

        public event EventHandler<AutoSuggestBoxQuerySubmittedEventArgs> QuerySubmitted;

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public string PlaceholderText
        {
            get { return (string)GetValue(PlaceholderTextProperty); }
            set { SetValue(PlaceholderTextProperty, value); }
        }

        /// <summary>
        /// The suggestion item's property shown in the list (the item's text when empty).
        /// </summary>
        public string DisplayMemberPath
        {
            get { return (string)GetValue(DisplayMemberPathProperty); }
            set { SetValue(DisplayMemberPathProperty, value); }
        }

        /// <summary>
        /// The suggestion item's property that becomes Text when it is chosen (the item's text
        /// when empty).
        /// </summary>
        public string TextMemberPath
        {
            get { return (string)GetValue(TextMemberPathProperty); }
            set { SetValue(TextMemberPathProperty, value); }
        }

        /// <summary>
        /// The suggestions.
        /// </summary>
        public IList ItemsSource
        {
            get { return (IList)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public bool IsSuggestionListOpen
        {
            get { return (bool)GetValue(IsSuggestionListOpenProperty); }
            set { SetValue(IsSuggestionListOpenProperty, value); }
        }

        /// <summary>
        /// Stand-in only, called by the phone: the user typed so that the box holds text. Raises
        /// TextChanged with UserInput (when the text differs) and opens the suggestion list.
        /// </summary>
        public void UserTypedText(string text)
        {
            reason = AutoSuggestionBoxTextChangeReason.UserInput;
            try
            {
                Text = text;
            }
            finally
            {
                reason = AutoSuggestionBoxTextChangeReason.ProgrammaticChange;
            }
            IsSuggestionListOpen = true;
        }

        /// <summary>
        /// Stand-in only, called by the phone: the user chose an item of ItemsSource. Sets Text
        /// from the item's TextMemberPath, raises TextChanged with SuggestionChosen, closes the
        /// list and raises QuerySubmitted with the item as ChosenSuggestion.
        /// </summary>
        public void UserChoseSuggestion(object item)
        {
            string text = GetMemberText(item, TextMemberPath);
            bool same = text == Text;
            reason = AutoSuggestionBoxTextChangeReason.SuggestionChosen;
            try
            {
                Text = text;
                if (same)
                {
                    RaiseTextChanged();
                }
            }
            finally
            {
                reason = AutoSuggestionBoxTextChangeReason.ProgrammaticChange;
            }
            IsSuggestionListOpen = false;
            RaiseQuerySubmitted(item);
        }

        /// <summary>
        /// Stand-in only, called by the phone: the user submitted the typed text (the Enter key)
        /// without choosing a suggestion. Closes the list and raises QuerySubmitted with a null
        /// ChosenSuggestion.
        /// </summary>
        public void UserSubmittedText()
        {
            IsSuggestionListOpen = false;
            RaiseQuerySubmitted(null);
        }

        /// <summary>
        /// The text of a suggestion item for a member path (DisplayMemberPath or TextMemberPath):
        /// that property's value, or the item's own text when the path is empty or not found.
        /// </summary>
        public static string GetMemberText(object item, string memberPath)
        {
            if (item == null)
            {
                return "";
            }
            if (!string.IsNullOrEmpty(memberPath))
            {
                PropertyInfo property = item.GetType().GetRuntimeProperty(memberPath);
                if (property != null)
                {
                    object value = property.GetValue(item);
                    return value == null ? "" : value.ToString();
                }
            }
            return item.ToString();
        }

        void RaiseTextChanged()
        {
            if (TextChanged != null)
            {
                TextChanged(this, new AutoSuggestBoxTextChangedEventArgs(reason));
            }
        }

        void RaiseQuerySubmitted(object chosen)
        {
            if (QuerySubmitted != null)
            {
                QuerySubmitted(this, new AutoSuggestBoxQuerySubmittedEventArgs(chosen));
            }
        }

        static void OnTextChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((AutoSuggestBox)bindable).RaiseTextChanged();
        }
    }

    /// <summary>
    /// Why the text of an AutoSuggestBox changed.
    /// </summary>
    public enum AutoSuggestionBoxTextChangeReason
    {
        UserInput = 0,
        ProgrammaticChange = 1,
        SuggestionChosen = 2
    }

    /// <summary>
    /// The data of AutoSuggestBox.TextChanged.
    /// </summary>
    public sealed class AutoSuggestBoxTextChangedEventArgs : EventArgs
    {
        internal AutoSuggestBoxTextChangedEventArgs(AutoSuggestionBoxTextChangeReason reason)
        {
            Reason = reason;
        }

        public AutoSuggestionBoxTextChangeReason Reason { get; private set; }
    }

    /// <summary>
    /// The data of AutoSuggestBox.QuerySubmitted.
    /// </summary>
    public sealed class AutoSuggestBoxQuerySubmittedEventArgs : EventArgs
    {
        internal AutoSuggestBoxQuerySubmittedEventArgs(object chosenSuggestion)
        {
            ChosenSuggestion = chosenSuggestion;
        }

        /// <summary>
        /// The chosen suggestion item; null when the user submitted typed text.
        /// </summary>
        public object ChosenSuggestion { get; private set; }
    }
}
