/*
 * Gives every item of the object model one shape and reads and writes it as JSON that remembers
 * the item's class. Properties go out under short keys and nulls are left out; DBID goes out only
 * when ShouldSerializeDBID returns true, which by default means RenderID is true. When reading,
 * the converter loads each item as a JObject and picks its class: from "cls" if that key is
 * present, otherwise from "it" through a fixed table, and the base class if neither gives one. It
 * then fills a new instance of that class. When writing, it emits the contract's properties itself
 * and adds "cls" when the object's class differs from the one the table gives, so that reading
 * with this converter can rebuild that class.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace CYSANOR.UICorePortable.UIObjectModelItems
{
    /// <summary>
    /// Base of every item of a UI object model: its type, code, value, texts and children.
    /// </summary>
    public class UIObjectModelItemBase
    {
        /// <summary>
        /// Reads each item as the class its ItemType is drawn with; pass it to every reply read.
        /// </summary>
        public static readonly JsonConverter StandartJsonConverter = new UIObjectModelItemJsonConverter();

        [JsonProperty(PropertyName = "it", NullValueHandling = NullValueHandling.Ignore)]
        public string ItemType { get; set; }

        [JsonProperty(PropertyName = "cd", NullValueHandling = NullValueHandling.Ignore)]
        public string Code { get; set; }

        /// <summary>
        /// Json.NET finds ShouldSerializeDBID by its name prefix, and WriteJson honours it through
        /// property.ShouldSerialize, so "id" appears only when that method returns true.
        /// </summary>
        [JsonProperty(PropertyName = "id", NullValueHandling = NullValueHandling.Ignore)]
        public int DBID { get; set; }

        /// <summary>
        /// Server-side only: whether DBID is sent to the client.
        /// </summary>
        [JsonIgnore]
        public bool RenderID { get; set; }

        [JsonProperty(PropertyName = "css", NullValueHandling = NullValueHandling.Ignore)]
        public string CssClass { get; set; }

        [JsonProperty(PropertyName = "dt", NullValueHandling = NullValueHandling.Ignore)]
        public string DataType { get; set; }

        [JsonProperty(PropertyName = "v", NullValueHandling = NullValueHandling.Ignore)]
        public string Value { get; set; }

        [JsonProperty(PropertyName = "dtx", NullValueHandling = NullValueHandling.Ignore)]
        public string DefaultText { get; set; }

        [JsonProperty(PropertyName = "ac", NullValueHandling = NullValueHandling.Ignore)]
        public string ActionController { get; set; }

        /// <summary>
        /// NullValueHandling cannot drop a bool, since its value is never null, so Selected and
        /// IsFormField are written even when false.
        /// </summary>
        [JsonProperty(PropertyName = "s", NullValueHandling = NullValueHandling.Ignore)]
        public bool Selected { get; set; }

        [JsonProperty(PropertyName = "iff", NullValueHandling = NullValueHandling.Ignore)]
        public bool IsFormField { get; set; }

        [JsonProperty(PropertyName = "pic", NullValueHandling = NullValueHandling.Ignore)]
        public string ParentItemCode { get; set; }

        /// <summary>
        /// A JSON object in a string, e.g. {"AutoFocusMobile":true}.
        /// </summary>
        [JsonProperty(PropertyName = "isp", NullValueHandling = NullValueHandling.Ignore)]
        public string ItemSpecificParamsJSON { get; set; }

        [JsonProperty(PropertyName = "ishp", NullValueHandling = NullValueHandling.Ignore)]
        public string ItemSpecificHTMLParamsJSON { get; set; }

        [JsonProperty(PropertyName = "mlo", NullValueHandling = NullValueHandling.Ignore)]
        public string MobileLayoutOption { get; set; }

        [JsonProperty(PropertyName = "mw", NullValueHandling = NullValueHandling.Ignore)]
        public string MobileWidth { get; set; }

        /// <summary>
        /// Because CanConvert accepts the base class, each child is read and written through the
        /// converter once it is registered, so nested items keep their classes at every depth.
        /// </summary>
        [JsonProperty(PropertyName = "ch", NullValueHandling = NullValueHandling.Ignore)]
        public List<UIObjectModelItemBase> Children { get; set; }

        /// <summary>
        /// Set on the client while rendering; points up the tree.
        /// </summary>
        [JsonIgnore]
        public UIObjectModelItemBase Parent { get; set; }

        /// <summary>
        /// The base rule ties DBID to RenderID.
        /// </summary>
        public virtual bool ShouldSerializeDBID()
        {
            // Returning false leaves "id" out even when DBID is nonzero, so a reader then gets
            // DBID as 0.
            return RenderID;
        }
    }

    /// <summary>
    /// Reads an item as the class of its ItemType, or of its "cls" key where one ItemType is drawn
    /// for several classes; writes "cls" where the class is not the ItemType's own.
    /// </summary>
    public class UIObjectModelItemJsonConverter : JsonConverter
    {
        /// <summary>
        /// Holds a bare class name, which ReadJson resolves inside the base class's namespace and
        /// assembly.
        /// </summary>
        private const string ClassKey = "cls";

        /// <summary>
        /// Several ItemTypes share one class here; for example InputTypeButton, InputTypeImage and
        /// ATag all read as UIOMIButton.
        /// </summary>
        private static readonly Dictionary<string, Type> ItemTypeClasses = new Dictionary<string, Type>
        {
            { "InputTypeButton", typeof(UIOMIButton) }, { "InputTypeImage", typeof(UIOMIButton) }, { "ATag", typeof(UIOMIButton) },
            { "D_ListExportButton", typeof(UIOMIListExportButton) }, { "BreadCrumbs", typeof(UIOMIBreadCrumbs) },
            { "Container", typeof(UIOMIContainer) }, { "D_Container", typeof(UIOMIContainer) }, { "Li", typeof(UIOMIContainer) }, { "UI", typeof(UIOMIContainer) },
            { "D_FormEditMode", typeof(UIOMIFormEditMode) }, { "D_FormViewMode", typeof(UIOMIContainer) },
            { "D_ListFilter", typeof(UIOMIListFilter) }, { "D_DataGrid", typeof(UIOMIGridView) }, { "D_DataList", typeof(UIOMIListView) },
            { "TORSATRACheckBox", typeof(UIOMICheckBox) }, { "TORSATRASwitch", typeof(UIOMISwitch) }, { "TORSATRAPicture", typeof(UIOMIImageView) },
            { "D_LiveList", typeof(UIOMISelectList) }, { "D_StaticList", typeof(UIOMISelectList) }, { "D_LiveTreeList", typeof(UIOMITreeList) },
            { "MultiSelectList", typeof(UIOMIMultiSelectList) }, { "D_StaticCheckBoxList", typeof(UIOMIRadioButtonList) },
            { "Span", typeof(UIOMILabel) }, { "Header", typeof(UIOMIHeader) }, { "HyperLink", typeof(UIOMIHyperLink) }, { "LeftHyperLink", typeof(UIOMIHyperLink) },
            { "HyperLinkButton", typeof(UIOMIHyperLinkButton) }, { "TORSATRATextArea", typeof(UIOMITextArea) },
            { "InputTypeText_Or_PWD", typeof(UIOMITextField) }, { "TextBoxDatePicker", typeof(UIOMITextField) }, { "TORSATRATextBoxSlider", typeof(UIOMITextField) },
            { "TORSATRATextBoxRangeSlider", typeof(UIOMITextField) }, { "TORSATRAInputTypeHidden", typeof(UIOMITextField) },
            { "AutoCompleteTextBox", typeof(UIOMITextFieldAutoComplete) }, { "TextBoxDateTimePicker", typeof(UIOMITextFieldDate) },
            { "TextBoxDateRangeDatePicker", typeof(UIOMITextFieldDateRange) }, { "TextBoxTimePicker", typeof(UIOMITextFieldTime) },
            { "MenuList", typeof(UIOMITopMenu) }, { "MenuItem", typeof(UIOMITopMenuItem) }, { "LeftMenuList", typeof(UIOMILeftMenu) }, { "LeftMenuItem", typeof(UIOMILeftMenuItem) },
            { "FormField", typeof(UIOMIFormField) }, { "HiddenField", typeof(UIOMIHiddenField) },
        };

        private static Type ItemTypeClass(string itemType)
        {
            Type type;
            // A null or unlisted ItemType maps to the base class; for example "Span" gives
            // UIOMILabel and "Foo" gives UIObjectModelItemBase.
            return itemType != null && ItemTypeClasses.TryGetValue(itemType, out type) ? type : typeof(UIObjectModelItemBase);
        }

        public override bool CanConvert(Type objectType)
        {
            return typeof(UIObjectModelItemBase).IsAssignableFrom(objectType);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // A JSON null stays null instead of becoming an empty item.
            if (reader.TokenType == JsonToken.Null)
            {
                return null;
            }
            JObject jo = JObject.Load(reader);
            string className = (string)jo[ClassKey];
            // "cls" takes priority over "it": {"it":"InputTypeButton","cls":"UIOMISubmitButton"}
            // reads as UIOMISubmitButton, and the true argument makes an unknown class name throw
            // instead of returning null.
            Type type = className != null
                ? typeof(UIObjectModelItemBase).Assembly.GetType(typeof(UIObjectModelItemBase).Namespace + "." + className, true)
                : ItemTypeClass((string)jo["it"]);
            // Throws when the declared type is narrower than the chosen class, for example when a
            // UIOMIFormField property receives an item whose "it" maps to UIOMIContainer.
            if (!objectType.IsAssignableFrom(type))
            {
                throw new JsonSerializationException(type.Name + " is not a " + objectType.Name);
            }
            // The chosen class needs a public parameterless constructor.
            object item = Activator.CreateInstance(type);
            // Filling the instance with Populate, instead of deserializing to its type, keeps this
            // converter from being called again for the same object, while nested values still
            // pass through the serializer's converters.
            serializer.Populate(jo.CreateReader(), item);
            return item;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            UIObjectModelItemBase item = (UIObjectModelItemBase)value;
            // Builds the JSON by hand from the resolved contract, because serializing value with
            // this same serializer would hand it back to this converter.
            JsonObjectContract contract = (JsonObjectContract)serializer.ContractResolver.ResolveContract(value.GetType());
            JObject jo = new JObject();
            foreach (JsonProperty property in contract.Properties)
            {
                // Skips what Json.NET itself would skip: [JsonIgnore] members such as RenderID and
                // Parent, unreadable members, and any member whose ShouldSerialize returns false.
                if (property.Ignored || !property.Readable || (property.ShouldSerialize != null && !property.ShouldSerialize(value)))
                {
                    continue;
                }
                object propertyValue = property.ValueProvider.GetValue(value);
                // A property's own NullValueHandling wins over the serializer's, and every
                // attributed property here uses Ignore, so a null Code or Children is left out.
                if (propertyValue == null && (property.NullValueHandling ?? serializer.NullValueHandling) == NullValueHandling.Ignore)
                {
                    continue;
                }
                // Values go through the same serializer, so each item of a Children list is
                // written through this converter too.
                jo.Add(property.PropertyName, propertyValue == null ? JValue.CreateNull() : JToken.FromObject(propertyValue, serializer));
            }
            // For example, a UIOMISubmitButton whose ItemType is InputTypeButton maps to
            // UIOMIButton, so it gains "cls":"UIOMISubmitButton"; a UIOMIButton with that ItemType
            // gets no "cls".
            if (value.GetType() != ItemTypeClass(item.ItemType))
            {
                jo.Add(ClassKey, value.GetType().Name);
            }
            jo.WriteTo(writer);
        }
    }
}
