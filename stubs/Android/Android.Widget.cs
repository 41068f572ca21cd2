// Stands in for Mono.Android's Android.Widget: text views, lists and their adapter, a linear
// layout for 003's layout XML, and Toast, which puts its text on the phone's screen.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Text;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    /// <summary>
    /// Shows text.
    /// </summary>
    public class TextView : View
    {
        public TextView(Context context) : base(context)
        {
        }

        public string Text { get; set; }

        public virtual InputTypes InputType { get; set; }

        public virtual void SetTextSize(ComplexUnitType unit, float size)
        {
        }
    }

    /// <summary>
    /// A text view the user types in.
    /// </summary>
    public class EditText : TextView
    {
        public EditText(Context context) : base(context)
        {
        }
    }

    /// <summary>
    /// A text field that offers completions as the user types.
    /// </summary>
    public class AutoCompleteTextView : EditText
    {
        public AutoCompleteTextView(Context context) : base(context)
        {
        }
    }

    /// <summary>
    /// Lines up its children in a row or a column.
    /// </summary>
    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context)
        {
        }
    }

    /// <summary>
    /// The items an adapter view shows.
    /// </summary>
    public interface IListAdapter
    {
        int Count { get; }
    }

    /// <summary>
    /// A list of items, each shown as text.
    /// </summary>
    public class ArrayAdapter<T> : Java.Lang.Object, IListAdapter
    {
        private readonly IList<T> objects;

        public ArrayAdapter(Context context, int textViewResourceId, IList<T> objects)
        {
            this.objects = objects;
        }

        public int Count => objects.Count;

        public T GetItem(int position)
        {
            return objects[position];
        }
    }

    /// <summary>
    /// A view whose children come from an adapter.
    /// </summary>
    public abstract class AdapterView : ViewGroup
    {
        protected AdapterView(Context context) : base(context)
        {
        }

        /// <summary>
        /// An item was clicked.
        /// </summary>
        public class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(int position)
            {
                Position = position;
            }

            public int Position { get; }
        }

        /// <summary>
        /// An item was selected.
        /// </summary>
        public class ItemSelectedEventArgs : EventArgs
        {
            public ItemSelectedEventArgs(int position)
            {
                Position = position;
            }

            public int Position { get; }
        }
    }

    /// <summary>
    /// A scrolling list of an adapter's items.
    /// </summary>
    public class ListView : AdapterView
    {
        public ListView(Context context) : base(context)
        {
        }

        public event EventHandler<ItemClickEventArgs> ItemClick;

        public IListAdapter Adapter { get; set; }

        /// <summary>
        /// A click on the item at position, as the user's tap makes it; true if a listener took it.
        /// </summary>
        public bool PerformItemClick(View view, int position, long id)
        {
            var click = ItemClick;
            click?.Invoke(this, new ItemClickEventArgs(position));
            return click != null;
        }
    }

    /// <summary>
    /// How long a toast stays.
    /// </summary>
    public enum ToastLength
    {
        Short = 0,
        Long = 1
    }

    /// <summary>
    /// A short message over the app; showing it puts its text on the phone's screen ("toast").
    /// </summary>
    public class Toast : Java.Lang.Object
    {
        private readonly string text;

        private Toast(string text)
        {
            this.text = text;
        }

        public static Toast MakeText(Context context, string text, ToastLength duration)
        {
            return new Toast(text);
        }

        public virtual void Show()
        {
            PhoneDevice.Phone.Report("toast", text);
        }
    }
}
