using System;
using System.Collections.Generic;

namespace CYSANOR.UICorePortable.UIObjectModelEntities
{
    /// <summary>
    /// A page response whose Type field carries the runtime class name, so clients can tell derived
    /// page types apart.
    /// </summary>
    public class UIOMIPageResponse : UIObjectModelResponseBase
    {
        /// <summary>
        /// Example: "UIOMIPageResponse"
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// Set by the constructor, so it is never null right after construction.
        /// </summary>
        public UIOMIBreadCrumbsData BreadCrumbsData { get; set; }

        /// <summary>
        /// UI object model notlar generic page. This property used only there.
        /// </summary>
        public UIOMIPageResponse UIOMR_NotlarResponse { get; set; }

        /// <summary>
        /// ParamDict comes from the base class and is replaced here with an empty dictionary.
        /// </summary>
        public UIOMIPageResponse()
        {
            ParamDict = new Dictionary<string, object>();

            BreadCrumbsData = new UIOMIBreadCrumbsData();

            // GetType() gives the most derived type, so a subclass reports its own name, not
            // "UIOMIPageResponse".
            Type = this.GetType().Name;
        }
    }

    /// <summary>
    /// Like UIOMIListResponseProp, but with Enabled where that class has Disabled; the default
    /// false means disabled here and enabled there.
    /// </summary>
    public class UIOMIPageResponseProp
    {
        /// <summary>
        /// Work can be done in objects
        /// 
        /// a.b.c
        /// a[4].b.c
        /// </summary>
        public string StringValue { get; set; }

        public string CssClass { get; set; }

        public bool Enabled { get; set; }

        public Dictionary<string, object> Params { get; set; }
    }
}
