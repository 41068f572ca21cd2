/*
 * Renders an image item as an Image loaded from the URI in the item's Value, applies view options
 * using the item's CssClass, and adds the image to the container. Unlike the other strategies
 * here, it doesn't register the image as a form control.
 */
using CYSANOR.UICorePortable.UIObjectModelItems;
using DalroVo.Models;
using DalroVo.UIMobileCore.UIObjectModelStrategies;
using System;
using Xamarin.Forms;

namespace DalroVo.UIMobileCore.UIObjectModelStrategies
{
    public class UIOMIImageViewStrategy : UIObjectModelItemStrategyBase
    {
        public override Layout<View> BeginRender(UIObjectModelItemBase uiomib, Layout<View> Container)
        {
            Container = base.BeginRender(uiomib, Container);
            UIOMIImageView uiomiimageView = uiomib as UIOMIImageView;
            // The leading space keeps the class list separated when it is joined with other
            // classes.
            string cssClass = " " + uiomiimageView.CssClass;
            Image image = new Image();
            if (!string.IsNullOrEmpty(uiomiimageView.Value))
            {
                // new Uri throws on a relative or malformed string. The 400 height is set only
                // when a source exists, so an empty Value leaves an empty image with no fixed
                // height.
                image.Source = ImageSource.FromUri(new Uri(uiomiimageView.Value));
                image.HeightRequest = 400.0;
            }
            base.EvaluateViewOptions(cssClass, image, uiomiimageView, false);
            UIRenderingEngine.AddItemToContainer(Container, image);
            return Container;
        }

        public override void EndRender(UIObjectModelItemBase uiomib, Layout<View> Container)
        {
            base.EndRender(uiomib, Container);
        }
    }
}
