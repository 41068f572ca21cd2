/*
 * Android renderer for TORSATRAPicker that shows its items in a custom dialog instead of the
 * default picker UI. When the element has an Image, the native field gets a layered background: a
 * light-gray stroke with a tinted 40x40 icon on the right. Tapping the field makes Control_Click
 * inflate the CustomPicker layout, fill a list from element.Items and wire the list and button
 * handlers. Choosing an item writes SelectedIndex back to the Forms element and dismisses the
 * dialog held in the shared dialog field.
 */
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using OneScreenERPMobileApp.Droid;
using DalroVo.CustomControls;
using DalroVo.Library.MultiLanguage;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Android.Content.Res;
using View = Android.Views.View;


[assembly: ExportRenderer(typeof(TORSATRAPicker), typeof(TORSATRAPickerRenderer))]
namespace OneScreenERPMobileApp.Droid
{
    public class TORSATRAPickerRenderer : PickerRenderer
    {
        private TORSATRAPicker element;
        /// <summary>
        /// The dialog that is open now; each click replaces it, and the item and button handlers
        /// dismiss it.
        /// </summary>
        Android.App.Dialog dialog;

        public TORSATRAPickerRenderer(Context context) : base(context)
        {

        }

        protected override void OnElementChanged(ElementChangedEventArgs<Picker> e)
        {
            base.OnElementChanged(e);

            element = (TORSATRAPicker)Element;

            if (Control != null && Element != null)
            {
                if (!string.IsNullOrEmpty(element.Image))
                {
                    // The styled background and padding are applied only when an image name is
                    // set; pickers without one keep the base look.
                    Control.Background = AddPickerStyles(element.Image, element.ImageTintColor);
                    Control.InputType = InputTypes.TextFlagNoSuggestions;
                    // Padding is in raw pixels (left, top, right, bottom), not dip.
                    Control.SetPadding(20, 25, 20, 25);
                    // SetFocusable with a focusability value needs API level 26; on older devices
                    // the call throws and the exception is ignored, so the field stays focusable
                    // there.
                    try
                    {
                        Control.SetFocusable(ViewFocusability.NotFocusable);
                    }
                    catch (System.Exception) { }
                }
            }

            if (e.OldElement != null || e.NewElement != null)
            {
                Control.Click += Control_Click;
            }
        }

        public override void Draw(Canvas canvas)
        {
            base.Draw(canvas);
            if (Control != null)
            {
                // The text size is reapplied on every draw, after base.Draw, so the field keeps 16
                // dip.
                Control.SetTextSize(Android.Util.ComplexUnitType.Dip, 16);
            }
        }

        /// <summary>
        /// Builds a two-layer background: layer 0 is the stroke border and layer 1 is the icon,
        /// drawn above it. The border inset of zero makes it fill the whole field.
        /// </summary>
        public LayerDrawable AddPickerStyles(string imagePath, string imageTintColor)
        {
            ShapeDrawable shapeDrawable = new ShapeDrawable();
            shapeDrawable.Paint.Color = Android.Graphics.Color.LightGray;
            shapeDrawable.SetPadding(10, 10, 10, 10);
          
            // Stroke style draws only the outline, so the field's text area stays unfilled.
            shapeDrawable.Paint.SetStyle(Paint.Style.Stroke);
           
            Drawable[] drawables = new Drawable[2];
            drawables[0] = shapeDrawable;
            drawables[1] = GetDrawable(imagePath, imageTintColor);
            LayerDrawable layerDrawable = new LayerDrawable(drawables);
            layerDrawable.SetLayerInset(0, 0, 0, 0, 0);
            return layerDrawable;
        }

        /// <summary>
        /// The imagePath is a drawable resource name; a name with no matching resource gives
        /// identifier 0.
        /// </summary>
        BitmapDrawable GetDrawable(string imagePath, string imageTintColor)
        {
            // find the source image by its path
            int resID = Resources.GetIdentifier(imagePath, "drawable", this.Context.PackageName);
            var d = ContextCompat.GetDrawable(Context, resID);
            // The resource must be a bitmap drawable, because it is cast to BitmapDrawable here.
            Bitmap bitmap = ((BitmapDrawable)d).Bitmap;

            // Scale it to 40 x 40
            BitmapDrawable scaled = new BitmapDrawable(this.Resources, tintImage(Bitmap.CreateScaledBitmap(bitmap, 40, 40, true), imageTintColor));
            // Right gravity keeps the icon at its 40x40 size at the right edge instead of
            // stretching it across the field.
            scaled.Gravity = GravityFlags.Right;
            return scaled;
        }

        private void Control_Click(object sender, System.EventArgs e)
        {
            // Each click builds a new dialog from the CustomPicker layout, whose views are found
            // by their resource ids.
            dialog = new Android.App.Dialog(Forms.Context);
            dialog.SetContentView(Resource.Layout.CustomPicker);
            TextView txtviewTitle = (TextView)dialog.FindViewById(Resource.Id.txtviewTitle);
            txtviewTitle.Text = element.Title;
            TextView btnIptal = (TextView)dialog.FindViewById(Resource.Id.btnIptal);
            Android.Widget.ListView listView = (Android.Widget.ListView)dialog.FindViewById(Resource.Id.listView1);
            // The list rows come straight from element.Items, so a row's position is the same as
            // its index in the picker.
            listView.Adapter = new ArrayAdapter<string>(Forms.Context, Android.Resource.Layout.SimpleSpinnerDropDownItem, element.Items);
            listView.Clickable = true;
            listView.ItemClick += listView_ItemClick;
            btnIptal.Text = ML.GetText("Iptal");
            btnIptal.Click += btnIptal_Click;
            dialog.Show();
        }


        private void listView_ItemClick(object sender, Android.Widget.AdapterView.ItemClickEventArgs e)
        {
            // Setting SelectedIndex on the Forms element updates SelectedItem and fires its
            // selection events there.
            element.SelectedIndex = e.Position;
            if (dialog != null) dialog.Dismiss();
        }

        private void listView_ItemSelected(object sender, Android.Widget.AdapterView.ItemSelectedEventArgs e)
        {
            element.SelectedIndex = e.Position;
            if (dialog != null) dialog.Dismiss();
        }

        private void btnIptal_Click(object sender, System.EventArgs e)
        {
            if (dialog != null)
                dialog.Dismiss();
        }

        public Bitmap tintImage(Bitmap bitmap, string ImageTintColor)
        {
            Paint paint = new Paint();
            // SrcIn keeps each source pixel's alpha but replaces its color with the tint, so the
            // icon becomes a solid silhouette in ImageTintColor. ParseColor accepts forms such as
            // "#RRGGBB" and "#AARRGGBB" and throws on text it cannot parse.
            paint.SetColorFilter(new PorterDuffColorFilter(Android.Graphics.Color.ParseColor(ImageTintColor), PorterDuff.Mode.SrcIn));
            // The copy is drawn onto a new ARGB_8888 bitmap of the same size, so the input bitmap
            // is left as it was.
            Bitmap resultedBitmap = Bitmap.CreateBitmap(bitmap.Width, bitmap.Height, Bitmap.Config.Argb8888);
            Canvas canvas = new Canvas(resultedBitmap);
            canvas.DrawBitmap(bitmap, 0, 0, paint);
            return resultedBitmap;
        }
    }
}
