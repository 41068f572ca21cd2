/*
 * Static helpers that read one typed value from an item's JSON parameter string, look up a font
 * size resource, and route link strings to a download, maps, form submit, modal or page navigation
 * on a BaseViewModel. A link may carry a target after a '|', and EvaluateLink picks the action
 * from that target. ShowDataSourceDetail builds such a link, and OpenModal handles the modal
 * target. OpenModal also ties the new modal's view model back to its opener, which the Parent
 * target later uses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using DalroVo.CustomControls;
using DalroVo.ViewModels;
using DalroVo.Views;
using Xamarin.Forms;

namespace DalroVo.UIMobileCore
{
    public class UIObjectModelHelper
    {


        /// <summary>
        /// Get json property with key name "Key" from the json string "ItemSpecificParamsJSON"
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="Key"></param>
        /// <param name="ItemSpecificParamsJSON"></param>
        /// <returns></returns>
        public static T GetItemSpecificJSONValue<T>(string Key, string ItemSpecificParamsJSON)
        {
            // A null or empty string skips parsing and returns default(T), such as 0 for int or
            // null for string; an absent key gives the same result. The whole JSON is parsed on
            // every call, so reading several keys parses it several times.
            if (!string.IsNullOrEmpty(ItemSpecificParamsJSON))
            {
                var ItemSpecificParams = JsonConvert.DeserializeObject<Dictionary<string, JToken>>(ItemSpecificParamsJSON);
                if (ItemSpecificParams.ContainsKey(Key))
                {
                    // Example: Key "Height" with {"Height":40} and T int returns 40; keys match
                    // case-sensitively.
                    return ItemSpecificParams[Key].ToObject<T>();
                }
            }
            return default(T);
        }


        public static double GetFontSize(string FontKey = "DefaultFontSize")
        {
            // The resource is unboxed with a cast, so it must hold a double; a resource stored as
            // another numeric type throws InvalidCastException.
            return (double)Application.Current.Resources[FontKey];
        }



        public static void ShowDataSourceDetail(TORSATRATextField txt, BaseViewModel ViewModel)
        {
            if (txt.ShowDataSourceDetail)
            {
                // For DataSourceDetailID 7 and parent 12 the link becomes
                // "/modal/core-data-source-detail/7/12|Modal", and the Modal suffix makes
                // EvaluateLink open it through OpenModal.
                string link = "/modal/core-data-source-detail/" + txt.DataSourceDetailID;
                if (!string.IsNullOrEmpty(txt.DataSourceParentObjectID))
                {
                    link = link + "/" + txt.DataSourceParentObjectID;
                }
                // Stored before opening, so the view model keeps the text field that asked for the
                // detail while the modal is shown.
                ViewModel.ShowDataSourceDetailTarget = txt;
                EvaluateLink(link + "|Modal", ViewModel);
            }
        }


        public static void EvaluateLink(string href, BaseViewModel ViewModel, string Target = null)
        {

            // Link|Browser
            string url = href;
            string target = "";
            string[] hrefArr = new string[] { };
            if (href.Contains('|'))
            {

                // Segment 0 is the url and segment 1 the target; for Submit, segment 2 is the
                // object name. For example, "/orders/5|Submit|Order" yields those three parts.
                hrefArr = href.Split('|');
                target = hrefArr[1];
                url = hrefArr[0];
            }

            if (!string.IsNullOrEmpty(Target))
            {
                // A non-empty Target argument overrides any target written in the href.
                target = Target;
            }

            if (target == "Browser")
            {
                ViewModel.DownloadFile(ViewModel.View, url);
                return;
            }
            else if (target == "Maps")
            {
                ViewModel.OpenMaps(url);
                return;
            }
            else if (target == "Submit")
            {
                string ObjectName = null;
                if (hrefArr.Length >= 3)
                {
                    ObjectName = hrefArr[2];
                }

                ViewModel.FormSubmit(url, new List<KeyValuePair<string, string>>(), ObjectName, false, null, null, true);
                return;
            }
            else if (target == "Modal")
            {
                OpenModal(url, ViewModel);
                return;
            }

            else if (target == "Parent")
            {
                // If the url is not relative or there is no parent view model, nothing happens,
                // because the final else is never reached for a Parent target.
                if (url.StartsWith("/"))
                {
                    if (ViewModel.ParentViewModel != null)
                    {
                        // The parent navigates without pushing onto its navigation stack, and then
                        // this modal is closed.
                        ViewModel.ParentViewModel.PageUrlChanged(url, true);
                        ViewModel.View.Navigation.PopModalAsync();
                        return;
                    }
                }

            }



            // GET Request
            else
            {
                // Reached only when the target is empty or unrecognised. A relative link opens its
                // url without the target; a javascript link keeps the full href.
                if (url.StartsWith("/"))
                {
                    if (Target == "Modal")
                    {
                        OpenModal(url, ViewModel);
                        return;

                    }
                    ViewModel.PageUrlChanged(url);
                    return;
                }

                // Any other link, such as an absolute one, is ignored here.
                if (href.StartsWith("javascript:"))
                {
                    ViewModel.PageUrlChanged(href);
                }

            }

        }

        public static void OpenModal(string url, BaseViewModel ViewModel)
        {
            if (url.StartsWith("/"))
            {
                Dashboard ModalPage = new Dashboard(url)
                {
                    IsModalPage = true
                };
                ViewModel.View.Navigation.PushModalAsync(ModalPage);
                ((BaseViewModel)ModalPage.BindingContext).ParentViewModel = ViewModel;

            }
        }

        public static void OpenModalWebBrowser(string url, BaseViewModel ViewModel)
        {
            if (url.StartsWith("/"))
            {
                // Non-relative urls are ignored, as in OpenModal.
                ViewModel.OpenBrowser(ViewModel.View, url, false, null, false, true, "", true, true, ViewModel);
            }
        }
    }
}
