/*
 * Android renderer for TORSATRACircleBox that paints the box itself as an anti-aliased rounded
 * rectangle in the element's background color. Attaching an element turns drawing on and requests
 * a redraw, and a change to CornerRadius requests another, so Draw always reads the current
 * radius.
 */
using Android.Content;
using Android.Graphics;
using DalroVo.CustomControls;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using System.ComponentModel;
using View = Android.Views.View;
using OneScreenERPMobileApp.Droid;

[assembly: ExportRenderer(typeof(TORSATRACircleBox), typeof(TORSATRACircleBoxRenderer))]
namespace OneScreenERPMobileApp.Droid
{
    public class TORSATRACircleBoxRenderer : BoxRenderer
    {
        public TORSATRACircleBoxRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<BoxView> e)
        {
            base.OnElementChanged(e);
            // Renderers derive from a view group, which skips Draw by default; clearing this flag
            // makes the overridden Draw run.
            SetWillNotDraw(false); 
            Invalidate();          
        }

        
        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            if (e.PropertyName == TORSATRACircleBox.CornerRadiusProperty.PropertyName)
                Invalidate();
        }

        public override void Draw(Canvas canvas)
        {
            var element = Element as TORSATRACircleBox;
            var rect = new Android.Graphics.Rect();
            var paint = new Paint
            {
                Color = element.BackgroundColor.ToAndroid(),
                AntiAlias = true
            };

            GetDrawingRect(rect);

            // Scales the Forms radius to pixels by the ratio of native width to Forms width. For
            // example, a 300 px rect on an element 100 units wide with CornerRadius 50 gives 150
            // px.
            float cornerRadius = (float)(rect.Width() / element.Width * element.CornerRadius);
            canvas.DrawRoundRect(new RectF(rect), cornerRadius, cornerRadius, paint);
        }

    }
}
