using CYSANOR.UICorePortable.UIObjectModelItems;
using DalroVo.Models;
using Plugin.InputKit.Shared.Controls;
using System;
using Xamarin.Forms;
using System.Linq;
using System.Collections.Generic;

namespace DalroVo.UIMobileCore.UIObjectModelStrategies
{
    /// <summary>
    /// Base strategy for form fields, building on the container render.
    /// </summary>
    public class UIOMIFormFieldStrategy : UIOMIContainerStrategy
    {
        public override Layout<View> BeginRender(UIObjectModelItemBase uiomib, Layout<View> Container)
        {
            // The container render runs first, so everything below is added inside the layout it
            // returned.
            Container = base.BeginRender(uiomib, Container);
            UIOMIFormField ConcreteUIOMI = uiomib as UIOMIFormField;
            // A form field gets the "slFormField" style when its container is a StackLayout, plus
            // a caption label.
            if (uiomib.IsFormField)
            {
                if (Container is StackLayout)
                {
                    Container.Style = Util.GetStyle("slFormField");
                }

                string ChildrenCss = "";
                if (!string.IsNullOrEmpty(ConcreteUIOMI.ChildrenCssClass))
                {
                    // ChildrenCssClass is expected to hold three parts separated by '|'. With
                    // fewer parts, the indexing below throws.
                    ChildrenCss = ConcreteUIOMI.ChildrenCssClass.Split('|')[0];
                    string ElementCs = ConcreteUIOMI.ChildrenCssClass.Split('|')[1];
                    string LabelCs = ConcreteUIOMI.ChildrenCssClass.Split('|')[2];
                }

                string ContainerCss = "form-group " + ChildrenCss + " " + ConcreteUIOMI.CssClass;


                Label label = new Label();
                label.Text = ConcreteUIOMI.Label;
                label.FontSize = UIObjectModelHelper.GetFontSize("DefaultFontSize");
                label.Style = Util.GetStyle("labelFormBaslikStyle");
                // The label is always built but is only added when the field has label text.
                if (!string.IsNullOrEmpty(ConcreteUIOMI.Label))
                {
                    Container.Children.Add(label);
                }

            }

            // With two or more children, a Grid is used with one Auto row and one column per
            // child. A child's MobileWidth is parsed as a star weight, so widths "2" and "1" give
            // columns taking two thirds and one third. A missing width gives Auto, and non-numeric
            // text makes double.Parse throw.
            if (ConcreteUIOMI.Children != null && ConcreteUIOMI.Children.Count > 1)
            {
                Grid GridLayout = new Grid();
                GridLayout.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                GridLayout.Margin = new Thickness(0, 5, 0, 0);
                for (int i = 0; i < ConcreteUIOMI.Children.Count; i++)
                {
                    GridLength ColumnWidth = GridLength.Auto;
                    if (!string.IsNullOrEmpty(ConcreteUIOMI.Children[i].MobileWidth))
                    {
                        double Width = double.Parse(ConcreteUIOMI.Children[i].MobileWidth);
                        ColumnWidth = new GridLength(Width, GridUnitType.Star);
                    }
                    GridLayout.ColumnDefinitions.Add(new ColumnDefinition { Width = ColumnWidth });
                }
                Container.Children.Add(GridLayout);
                // Reassigning Container makes the grid, or the stack below, the layout returned to
                // the caller for the children.
                Container = GridLayout;
            }
            else if (ConcreteUIOMI.IsFormField)
            {
                StackLayout StackLayout = new StackLayout();
                StackLayout.Orientation = StackOrientation.Vertical;
                StackLayout.Style = Util.GetStyle("slContainer2");

                Container.Children.Add(StackLayout);
                Container = StackLayout;
            }


            // Only the first layout rendered for a given CSS class is registered, and later items
            // with the same class are ignored.
            if (!string.IsNullOrEmpty(uiomib.CssClass) && !ViewModel.FormControlsCssDict.ContainsKey(uiomib.CssClass))
            {
                ViewModel.FormControlsCssDict.Add(uiomib.CssClass, Container);
            }

            return Container;
        }
        public override void EndRender(UIObjectModelItemBase uiomib, Layout<View> Container)
        {
            base.EndRender(uiomib, Container);

            // After rendering, the strategy is added to the form data model whose Code matches
            // FormEditModeCode, at most once per ItemCode, so later lookups can reach the field.
            // Nothing happens when the list or a matching model is absent.
            if (!string.IsNullOrEmpty(this.FormEditModeCode))
            {
                if (ViewModel.FormDataModelList != null)
                {
                    FormDataModel FormDataModelItem = ViewModel.FormDataModelList.FirstOrDefault(o => o.Code == this.FormEditModeCode);
                    if (FormDataModelItem != null)
                    {
                        UIOMIFormFieldStrategy registeredField = FormDataModelItem.ItemList.FirstOrDefault(o => o.ItemCode == this.ItemCode);
                        if (registeredField == null)
                        {
                            FormDataModelItem.ItemList.Add(this);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// These defaults add nothing, return an empty value and ignore clears and sets. Field
        /// types such as the check box override them to take part in form collection.
        /// </summary>
        public virtual void SetFormCollection(List<KeyValuePair<string, string>> FormCollection)
        {
        }
        public virtual string GetValue()
        {
            return "";
        }
        public virtual void ClearValue()
        {

        }
        public virtual void SetValue(object NewValue)
        {

        }
        /// <summary>
        /// Maps an item code to its form key. For example, ("Price", "decimal") gives
        /// "PriceProp.StringValue", while a null, empty, "string", "int" or "EncryptedInt" type
        /// keeps "Price" as it is.
        /// </summary>
        public string CheckFormItemCode(string ItemCode, string DataType)
        {
            string ParameterKey = ItemCode;
            if (DataType != "string" && DataType != "int" && DataType != "EncryptedInt" && !string.IsNullOrEmpty(DataType))
            {
                ParameterKey += "Prop.StringValue";
            }
            return ParameterKey;

        }
        public virtual async void FillListItems(int ObjectModelItemID, int? ParentValue)
        {
        }

        /// <summary>
        /// Finds the parent item by matching its Code to ParentItemCode in FormItemsDict and
        /// returns the first match with a non-empty value, parsed as an int. Matches with empty
        /// values are skipped. A non-numeric value throws inside the try, and the catch turns it
        /// into null, the same result as when no parent is found.
        /// </summary>
        public int? GetParentItemValue(UIObjectModelItemBase uiomib)
        {
            try
            {
                if (!string.IsNullOrEmpty(uiomib.ParentItemCode))
                {
                    foreach (KeyValuePair<string, UIObjectModelItemBase> FormItem in ViewModel.FormItemsDict)
                    {
                        UIObjectModelItemBase uiombx = FormItem.Value;
                        if (uiombx != null)
                        {
                            if (uiombx.Code == uiomib.ParentItemCode)
                            {
                                if (!string.IsNullOrEmpty(uiombx.Value))
                                {
                                    return int.Parse(uiombx.Value);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return null;
        }
    }
}
