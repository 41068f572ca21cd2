/*
 * Static helpers for pages and view models: busy overlays, style and color lookups in application
 * resources, number and date parsing, and URL rewriting. The server address, app type, logo source
 * and forgot-password flag each live in an App field mirrored into SecureStorage. Getters prefer
 * the stored value and copy it into App, while setters update both. ModifyUrl builds on GetBaseUrl
 * and the query-string helpers.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using Xamarin.Forms;
using Xamarin.Essentials;
using CYSANOR.PortableCore.ResponseEntities;
using DalroVo.ViewModels;
using FFImageLoading.Forms;

namespace DalroVo.Models
{
    public static class Util
    {
        /// <summary>
        /// On the first call it wraps the page content in an outer Grid and lays an overlay over
        /// it, with visibility bound to IsWorking on the binding context. Later calls return the
        /// outer Grid's child at index 1 and show it, so they rely on the Grid built by an earlier
        /// call.
        /// </summary>
        public static Grid AddProgressDisplay(ContentPage cp)
        {
            if (!(cp.Content is Grid))
            {
                var content = cp.Content;
                var mainGrid = new Grid();
                mainGrid.Children.Add(content);

                // The Star, Auto, Star rows centre the indicator vertically: the Auto middle row
                // takes its height and the Star rows split the rest.
                Grid grid = new Grid
                {
                    BackgroundColor = Color.FromHex("#64FFE0B2"),
                    Padding = 50,
                    RowDefinitions = {
                        new RowDefinition { Height = new GridLength(1, GridUnitType.Star) },
                        new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) },
                        new RowDefinition { Height = new GridLength(1, GridUnitType.Star) }
                    }
                };
                grid.SetBinding(Grid.IsVisibleProperty, "IsWorking");

                var indicator = new ActivityIndicator
                {
                    IsEnabled = true,
                    IsVisible = true,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    IsRunning = true
                };
                grid.Children.Add(indicator, 0, 1);

                // Added after the content, so it is drawn on top and sits at index 1, which the
                // else branch reads.
                mainGrid.Children.Add(grid);
                cp.Content = mainGrid;
                return grid;
            }
            else
            {
                Grid grid = ((cp.Content as Grid).Children[1]) as Grid;
                grid.IsVisible = true;
                return grid;
            }
        }

        /// <summary>
        /// Reads numbers written with "." for thousands and "," for decimals: "1.234,5" gives
        /// 1234.5. Any "." is dropped, so "1.5" gives 15. The final Parse uses the Turkish culture,
        /// so the result does not depend on the device locale. Null input throws.
        /// </summary>
        public static decimal StringToDecimal(string deger)
        {
            if (deger.Trim() == "")
                return 0;
            else
                return decimal.Parse(deger.Replace(",", CultureInfo.GetCultureInfo("tr-TR")
                    .NumberFormat.NumberDecimalSeparator).Replace(".", ""), CultureInfo.GetCultureInfo("tr-TR"));
        }

        /// <summary>
        /// Returns null for a null or empty key or one not in the resources; a non-Style resource
        /// under the key makes the cast throw.
        /// </summary>
        public static Style GetStyle(string key)
        {
            if (!string.IsNullOrEmpty(key) && Application.Current.Resources.ContainsKey(key))
                return (Style)Application.Current.Resources[key];
            else
                return null;
        }


        /// <summary>
        /// Falls back to white, so a missing color resource shows as white rather than failing.
        /// </summary>
        public static Color GetColor(string key)
        {
            if (Application.Current.Resources.ContainsKey(key))
                return (Color)Application.Current.Resources[key];
            else
                return Color.White;
        }

        /// <summary>
        /// Searches only this style's own Setters and takes the first matching property name. A
        /// null style, no match or a null value give default(T); a value of another type makes the
        /// cast throw.
        /// </summary>
        public static T GetSetterValueFromStyle<T>(this Style StyleParam, string PropertyName)
        {
            if (StyleParam != null)
            {
                var Setter = StyleParam.Setters.FirstOrDefault(o => o.Property.PropertyName == PropertyName);
                if (Setter != null)
                {
                    var SetterValue = Setter.Value;
                    if (SetterValue != null)
                    {
                        return (T)SetterValue;
                    }
                }
            }

            return default(T);

        }

        /// <summary>
        /// A DynamicResource is looked up by key through GetColor, so a missing resource gives
        /// white. A Color is returned as is, and anything else is read as hex text. A null style,
        /// no match or a null value give transparent.
        /// </summary>
        public static Color GetColorFromStyle(this Style StyleParam, string PropertyName)
        {
            if (StyleParam != null)
            {
                var Setter = StyleParam.Setters.FirstOrDefault(o => o.Property.PropertyName == PropertyName);
                if (Setter != null)
                {
                    var SetterValue = Setter.Value;
                    if (SetterValue != null)
                    {
                        if (SetterValue is Xamarin.Forms.Internals.DynamicResource)
                        {
                            return GetColor((SetterValue as Xamarin.Forms.Internals.DynamicResource).Key);
                        }
                        else if (SetterValue is Color)
                        {
                            return (Color)SetterValue;
                        }
                        else
                        {
                            return Color.FromHex(SetterValue.ToString());
                        }
                    }
                }
            }

            return Color.Transparent;

        }

        /// <summary>
        /// Lowers red, green and blue by 0.1 each, clamped at 0, and keeps alpha: (0.5, 0.05, 1.0)
        /// becomes (0.4, 0, 0.9).
        /// </summary>
        public static Color GetHighlightColor(Color orgColor)
        {
            return Color.FromRgba(Math.Max(orgColor.R - 0.1, 0), Math.Max(orgColor.G - 0.1, 0), Math.Max(orgColor.B - 0.1, 0), orgColor.A);
        }

        /// <summary>
        /// Builds a full-size overlay with a half-transparent white layer and a centred indicator.
        /// The indicator's running state and the container's visibility both bind to IsBusy on the
        /// page object itself, not its binding context. The proportional bounds apply once the
        /// caller adds the container to an AbsoluteLayout.
        /// </summary>
        public static AbsoluteLayout GenerateActivityIndicator(ContentPage page)
        {
            var activityIndicatorContainer = new AbsoluteLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            var loadingStackLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.White,
                Opacity = 0.5
            };
            activityIndicatorContainer.Children.Add(loadingStackLayout);

            var activityIndicator = new ActivityIndicator
            {
                Color = Color.FromHex("727CF5"),
                IsRunning = false
            };
            activityIndicator.SetBinding(ActivityIndicator.IsRunningProperty, new Binding(nameof(BaseViewModel.IsBusy), mode: BindingMode.OneWay, source: page));

            AbsoluteLayout.SetLayoutFlags(activityIndicator, AbsoluteLayoutFlags.PositionProportional);
            AbsoluteLayout.SetLayoutBounds(activityIndicator, new Rectangle(0.5, 0.5, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));

            activityIndicatorContainer.IsVisible = false;
            activityIndicatorContainer.Children.Add(activityIndicator);
            activityIndicatorContainer.SetBinding(Grid.IsVisibleProperty, new Binding(nameof(BaseViewModel.IsBusy), mode: BindingMode.OneWay, source: page));

            AbsoluteLayout.SetLayoutBounds(loadingStackLayout, new Rectangle(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(loadingStackLayout, AbsoluteLayoutFlags.All);

            AbsoluteLayout.SetLayoutBounds(activityIndicatorContainer, new Rectangle(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(activityIndicatorContainer, AbsoluteLayoutFlags.All);

            // The binding context must be set before this call for the view model to get the
            // container and indicator; otherwise this step is skipped.
            if (page.BindingContext is DalroVo.ViewModels.BaseViewModel)
            {
                (page.BindingContext as DalroVo.ViewModels.BaseViewModel).LoadingIndicatorContainer = activityIndicatorContainer;
                (page.BindingContext as DalroVo.ViewModels.BaseViewModel).LoadingIndicator = activityIndicator;
            }

            return activityIndicatorContainer;
        }



        /// <summary>
        /// Maps "success" and "danger" to up and down arrows; any other value, null included, gives
        /// an empty string.
        /// </summary>
        public static string DegisimIkonGetir(string degisimCss)
        {
            if (degisimCss == "success")
                return "↑";

            else if (degisimCss == "danger")
                return "↓";

            return "";
        }

        /// <summary>
        /// Returns the sign as text; zero gives an empty string.
        /// </summary>
        public static string DegisimIsaretGetir(decimal degisim)
        {
            if (degisim > 0)
                return "+";

            else if (degisim < 0)
                return "-";

            return "";
        }

        /// <summary>
        /// Same two keys as DegisimIkonGetir, mapped to style names; anything else gets
        /// lblDBItemNatural.
        /// </summary>
        public static string DegisimStyleGetir(string degisimCss)
        {
            if (degisimCss == "success")
                return "lblDBItemSuccess";

            else if (degisimCss == "danger")
                return "lblDBItemDanger";

            return "lblDBItemNatural";
        }


        /// <summary>
        /// Resolves the address in order: App.BaseAddress, then the stored BaseAddress (read
        /// synchronously and cached into App), then the ServerUrl resource.
        /// </summary>
        public static string GetBaseUrl(bool ReplaceDefaultUrl = true)
        {
            string BaseUrl = "";
            string TempBaseUrl = GetDefaultBaseUrl();

            if (string.IsNullOrEmpty(BaseUrl))
            {
                BaseUrl = App.BaseAddress;

                if (string.IsNullOrEmpty(BaseUrl))
                {
                    BaseUrl = SecureStorage.GetAsync("BaseAddress").Result;
                    App.BaseAddress = BaseUrl;
                }
            }

            if (string.IsNullOrEmpty(BaseUrl) && !String.IsNullOrEmpty(TempBaseUrl))
            {
                BaseUrl = TempBaseUrl;
            }

            if (BaseUrl == TempBaseUrl && (!App.IsCustomerApp && ReplaceDefaultUrl == true))
            {
                BaseUrl = BaseUrl.Replace("://", "://erp.");
            }

            return BaseUrl;
        }

        public static string GetDefaultBaseUrl()
        {
            string BaseUrl = "";
            if (Application.Current.Resources.ContainsKey("ServerUrl"))
                BaseUrl = (string)Application.Current.Resources["ServerUrl"];

            return BaseUrl;
        }

        public static void SetBaseUrl(string baseAddress)
        {
            if (baseAddress.EndsWith("/"))
            {
                baseAddress = baseAddress.Substring(0, baseAddress.Length - 1);
            }

            App.BaseAddress = baseAddress;
            SecureStorage.SetAsync("BaseAddress", baseAddress);
        }

        /// <summary>
        /// A non-empty stored value overrides App.AppType; with nothing stored the App field is
        /// returned unchanged.
        /// </summary>
        public static string GetAppType()
        {
            var AppType = SecureStorage.GetAsync("AppType").Result;

            if (!String.IsNullOrEmpty(AppType))
                App.AppType = AppType;

            return App.AppType;
        }

        public static void SetAppType(string AppType)
        {
            App.AppType = AppType;
            SecureStorage.SetAsync("AppType", AppType);
        }

        public static string GetLogoSource()
        {
            var LogoSource = SecureStorage.GetAsync("LogoSource").Result;

            if (!String.IsNullOrEmpty(LogoSource))
                App.LogoSource = LogoSource;

            return App.LogoSource;
        }

        public static void SetLogoSource(string LogoSource)
        {
            App.LogoSource = LogoSource;
            SecureStorage.SetAsync("LogoSource", LogoSource);
        }


        /// <summary>
        /// Stored as "1" or "0"; any other non-empty stored text reads as false.
        /// </summary>
        public static bool GetForgotPasswordVisible()
        {
            var ForgotPasswordVisible = SecureStorage.GetAsync("ForgotPasswordVisible").Result;

            if (!String.IsNullOrEmpty(ForgotPasswordVisible))
                App.ForgotPasswordVisible = (ForgotPasswordVisible == "1") ? true : false;

            return App.ForgotPasswordVisible;
        }

        public static void SetForgotPasswordVisible(bool ForgotPasswordVisible)
        {
            App.ForgotPasswordVisible = ForgotPasswordVisible;
            SecureStorage.SetAsync("ForgotPasswordVisible", (ForgotPasswordVisible) ? "1" : "0");
        }


        /// <summary>
        /// A NewUrl starting with "?" merges its pairs into OldUrl's query: with a base address
        /// that has no path, "Page/List?a=1" plus "?b=2" gives "Page/List?a=1&amp;b=2". "refresh"
        /// keeps OldUrl, and anything else replaces it.
        /// </summary>
        public static string ModifyUrl(string OldUrl, string NewUrl)
        {
            if (NewUrl.StartsWith("?"))
            {
                var BaseUrl = GetBaseUrl();
                Uri OldUri = null;
                // Relative URLs are joined to the base address, adding "/" when missing, so Uri
                // can split path and query.
                if (!OldUrl.StartsWith("http"))
                {
                    OldUri = new Uri(BaseUrl + ((!OldUrl.StartsWith("/")) ? "/" : "") + OldUrl);
                }
                else
                {
                    OldUri = new Uri(OldUrl);
                }

                string RelativeNewUrl = OldUri.AbsolutePath + ModifyQueryString(NewUrl, OldUri.Query.ToString());
                if (RelativeNewUrl.StartsWith("/"))
                    RelativeNewUrl = RelativeNewUrl.Substring(1);

                return RelativeNewUrl;
            }
            else if (NewUrl == "refresh")
            {
                return OldUrl;
            }
            else
            {
                return NewUrl;
            }
        }

        /// <summary>
        /// Applies each pair in turn, so a later pair overwrites an earlier one of the same name; a
        /// part without "=" throws at ParamNV[1].
        /// </summary>
        public static string ModifyQueryString(string NewQueryString, string QueryString)
        {
            var Params = NewQueryString.Split('&');
            foreach (var Param in Params)
            {
                var ParamNV = Param.Split('=');
                QueryString = ModifyQueryStringValue(ParamNV[0], ParamNV[1], QueryString);
            }

            return QueryString;
        }

        public static string ModifyQueryStringValue(string ParamName, string ParamValue, string QueryString)
        {
            // Only the first pair of "?b=2&c=3" carries the "?", so it is stripped here.
            if (ParamName.StartsWith("?"))
            {
                ParamName = ParamName.Substring(1);
            }
            var NvCollection = System.Web.HttpUtility.ParseQueryString(QueryString);
            NvCollection.Set(ParamName, ParamValue);

            return "?" + NvCollection.ToString();
        }


        /// <summary>
        /// Reads fixed positions (day at 0, month at 3, year at 6), so the separators are ignored:
        /// "05.03.2021" gives 5 March 2021. Input shorter than ten characters throws.
        /// </summary>
        public static DateTime ParseDateTime(string tarih)
        {
            int day = int.Parse(tarih.Substring(0, 2));
            int month = int.Parse(tarih.Substring(3, 2));
            int year = int.Parse(tarih.Substring(6, 4));

            return DateTime.Parse(year.ToString() + "-" + month.ToString() + "-" + day.ToString());
        }

        /// <summary>
        /// Splits "ClassName.MethodName", finds the class under App.AppNameSpace plus
        /// ".ViewModels.PageViewModels.", and calls its public static method with Param and
        /// ViewModel. For example, "OrderPage.Save" calls Save on OrderPage. Text after a second
        /// dot is ignored, and a definition with no dot throws.
        /// </summary>
        public static void CallDynamicMethod(string MethodDefinition, object Param, BaseViewModel ViewModel)
        {
           
            var ClassName = MethodDefinition.Split('.')[0];
            var MethodName = MethodDefinition.Split('.')[1];

            string FullClassName = App.AppNameSpace + ".ViewModels.PageViewModels." + ClassName;
            Type t = Type.GetType(FullClassName);
            t.InvokeMember(MethodName,
                           System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Public  |System.Reflection.BindingFlags.Static,
                           null,
                           null,
                           new object[] {Param, ViewModel});
        }
    }
}
