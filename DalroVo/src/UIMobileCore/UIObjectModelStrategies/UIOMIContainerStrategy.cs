/*
 * Renders a container item and returns the layout its children should be placed into. It either
 * nests a new StackLayout in the parent, wrapped in a Frame when the CSS class contains "alert",
 * or reuses the parent itself. Sections add a further card-body stack and return that instead.
 * Each time, the chosen layout is registered through AddToFormFieldsDict.
 */
using CYSANOR.UICorePortable.UIObjectModelItems;
using DalroVo.Models;
using System;
using System.Linq;
using Xamarin.Forms;

namespace DalroVo.UIMobileCore.UIObjectModelStrategies
{
    public class UIOMIContainerStrategy : UIObjectModelItemStrategyBase
    {
        public override Layout<View> BeginRender(UIObjectModelItemBase uiomib, Layout<View> Container)
        {
            UIOMIContainer ConcreteUIOMI = uiomib as UIOMIContainer;

            if (ConcreteUIOMI.RenderOuterHtml ?? true)
            {
                string ItemCss = ConcreteUIOMI.CssClass ?? "";

                if (ConcreteUIOMI is UIOMIContainerSection)
                {
                    ItemCss += " card";
                }
            }

            // A null RenderOuterHtml wraps only when the parent is not a Grid, and an explicit
            // true or false overrides this. Inside a multi-column Grid, this keeps children
            // directly in the grid cells.
            if (ConcreteUIOMI.RenderOuterHtml ?? !(Container is Grid))
            {
                bool IsAlert = (ConcreteUIOMI.CssClass ?? "").Contains("alert");

                StackLayout insideContainer = new StackLayout();

                if (IsAlert)
                {
                    Frame frame = new Frame();
                    frame.Content = insideContainer;
                    Container.Children.Add(frame);

                    // View options are applied to the frame with the flag set to true and to the
                    // inner stack with it set to false.
                    EvaluateViewOptions(ConcreteUIOMI.CssClass ?? "", frame, uiomib, true);

                }
                else
                {
                    Container.Children.Add(insideContainer);                 
                }
                EvaluateViewOptions(ConcreteUIOMI.CssClass ?? "", insideContainer, uiomib, false);



                // A section returns its card body, so its children end up inside the card and not
                // beside it.
                if (ConcreteUIOMI is UIOMIContainerSection)
                {
                    StackLayout container = new StackLayout();
                    container.Style = Util.GetStyle("slCardBody");
                    insideContainer.Children.Add(container);

                    AddToFormFieldsDict(uiomib, container);
                    return container;
                }

                AddToFormFieldsDict(uiomib, insideContainer);
                return insideContainer;
            }
            else
            {
                AddToFormFieldsDict(uiomib, Container);
                return Container;
            }
        }
        public override void EndRender(UIObjectModelItemBase uiomib, Layout<View> Container)
        {
            base.EndRender(uiomib, Container);           

        }
    }
}
