// Stands in for Mono.Android's Android.Views (View, ViewGroup, LayoutInflater reading 003's
// Resources/layout XML) and Android.Views.InputMethods (InputMethodManager telling the phone when
// the keyboard is shown or hidden).
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Widget;

namespace Android.Views
{
    /// <summary>
    /// Where content sits in its space.
    /// </summary>
    [Flags]
    public enum GravityFlags
    {
        NoGravity = 0,
        Left = 3,
        Right = 5,
        Center = 17
    }

    /// <summary>
    /// Whether a view can take focus.
    /// </summary>
    public enum ViewFocusability
    {
        NotFocusable = 0,
        Focusable = 1,
        FocusableAuto = 16
    }

    /// <summary>
    /// A thing on the screen. The phone draws no views, so drawing, padding and focusability
    /// change nothing.
    /// </summary>
    public class View : Java.Lang.Object
    {
        private sealed class WindowBinder : IBinder
        {
            internal static readonly WindowBinder Window = new WindowBinder();
        }

        public View(Context context)
        {
            Context = context;
        }

        public event EventHandler Click;

        public Context Context { get; }

        public Resources Resources => Context.Resources;

        public int Id { get; set; }

        public virtual Drawable Background { get; set; }

        public bool Clickable { get; set; }

        public IBinder WindowToken => WindowBinder.Window;

        public virtual void SetFocusable(ViewFocusability focusable)
        {
        }

        public virtual void SetPadding(int left, int top, int right, int bottom)
        {
        }

        public virtual void SetWillNotDraw(bool willNotDraw)
        {
        }

        public virtual void Invalidate()
        {
        }

        public virtual void Draw(Canvas canvas)
        {
        }

        /// <summary>
        /// The visible area; nothing is laid out on the phone, so it is empty.
        /// </summary>
        public void GetDrawingRect(Rect outRect)
        {
            outRect.Left = outRect.Top = outRect.Right = outRect.Bottom = 0;
        }

        /// <summary>
        /// A click, as the user's tap makes it; true if a listener took it.
        /// </summary>
        public bool PerformClick()
        {
            var click = Click;
            click?.Invoke(this, EventArgs.Empty);
            return click != null;
        }

        public View FindViewById(int id)
        {
            return FindViewTraversal(id);
        }

        internal virtual View FindViewTraversal(int id)
        {
            return Id == id ? this : null;
        }
    }

    /// <summary>
    /// A view that holds other views.
    /// </summary>
    public abstract class ViewGroup : View
    {
        private readonly List<View> children = new List<View>();

        protected ViewGroup(Context context) : base(context)
        {
        }

        public int ChildCount => children.Count;

        public View GetChildAt(int index)
        {
            return children[index];
        }

        public virtual void AddView(View child)
        {
            children.Add(child);
        }

        public virtual void RemoveAllViews()
        {
            children.Clear();
        }

        internal override View FindViewTraversal(int id)
        {
            if (Id == id)
            {
                return this;
            }
            foreach (var child in children)
            {
                var found = child.FindViewTraversal(id);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }
    }

    /// <summary>
    /// Makes views from the app's layout XML (Resources/layout/NAME.xml): each element becomes the
    /// widget of its name, android:id takes its id from the app's Resource class, android:text
    /// sets a TextView's text.
    /// </summary>
    public class LayoutInflater : Java.Lang.Object
    {
        private readonly Context context;

        private LayoutInflater(Context context)
        {
            this.context = context;
        }

        public static LayoutInflater From(Context context)
        {
            return new LayoutInflater(context);
        }

        public virtual View Inflate(int resource, ViewGroup root)
        {
            var file = AppPackage.GetFile("layout", resource);
            if (file == null)
            {
                throw new FileNotFoundException("No layout has the id " + resource + ".");
            }
            var view = Create(XDocument.Load(file).Root);
            root?.AddView(view);
            return view;
        }

        private View Create(XElement element)
        {
            var name = element.Name.LocalName;
            var type = name.Contains('.')
                ? AppPackage.Assembly.GetType(name)
                : typeof(View).Assembly.GetType("Android.Widget." + name) ?? typeof(View).Assembly.GetType("Android.Views." + name);
            if (type == null)
            {
                throw new InvalidOperationException("No view is named " + name + ".");
            }
            var view = (View)Activator.CreateInstance(type, context);
            var id = (string)element.Attribute(AppPackage.AndroidNs + "id");
            if (id != null)
            {
                view.Id = AppPackage.GetId("id", id.Substring(id.IndexOf('/') + 1));
            }
            var text = (string)element.Attribute(AppPackage.AndroidNs + "text");
            if (text != null && view is TextView textView)
            {
                textView.Text = text;
            }
            foreach (var child in element.Elements())
            {
                ((ViewGroup)view).AddView(Create(child));
            }
            return view;
        }
    }
}

namespace Android.Views.InputMethods
{
    /// <summary>
    /// How to hide the keyboard.
    /// </summary>
    [Flags]
    public enum HideSoftInputFlags
    {
        None = 0,
        ImplicitOnly = 1
    }

    /// <summary>
    /// How to show the keyboard.
    /// </summary>
    [Flags]
    public enum ShowFlags
    {
        Implicit = 1,
        Forced = 2
    }

    /// <summary>
    /// The on-screen keyboard; showing or hiding it is told to the phone ("keyboard").
    /// </summary>
    public sealed class InputMethodManager : Java.Lang.Object
    {
        internal InputMethodManager()
        {
        }

        /// <summary>
        /// Whether the keyboard is on the screen.
        /// </summary>
        public bool IsShown { get; private set; }

        public bool HideSoftInputFromWindow(IBinder windowToken, HideSoftInputFlags flags)
        {
            IsShown = false;
            PhoneDevice.Phone.Report("keyboard", "hidden");
            return true;
        }

        public bool ShowSoftInput(View view, ShowFlags flags)
        {
            IsShown = true;
            PhoneDevice.Phone.Report("keyboard", "shown");
            return true;
        }
    }
}
