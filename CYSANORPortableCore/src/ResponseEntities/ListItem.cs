/*
 * Selectable list entries for JSON with short property names, change notification on Text and
 * Selected, and tree fields such as Children, Level and collapse flags. ListItemResponse holds a
 * list of them and marks or reads the selected value by matching Value.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace CYSANOR.PortableCore.ResponseEntities
{
    [Serializable]
    public class ListItem : INotifyPropertyChanged
    {
        /// <summary>
        /// Set to an empty delegate so the Text and Selected setters can invoke it without a null
        /// check even when nobody has subscribed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate { };

        /// <summary>
        /// Json.NET reads and writes this private field directly as t, bypassing the setter, so
        /// deserializing it raises no PropertyChanged.
        /// </summary>
        [JsonProperty(PropertyName = "t", NullValueHandling = NullValueHandling.Ignore)]
        private string text;

        public string Text
        {
            get
            {
                return text;
            }
            set
            {
                text = value;
                // Fires on every assignment, even when the new text equals the old one.
                PropertyChanged(this, new PropertyChangedEventArgs("Text"));
            }
        }

        [JsonProperty(PropertyName = "v", NullValueHandling = NullValueHandling.Ignore)]
        public string Value { get; set; }

        [JsonProperty(PropertyName = "c", NullValueHandling = NullValueHandling.Ignore)]
        public string Code { get; set; }

        [JsonProperty(PropertyName = "c2", NullValueHandling = NullValueHandling.Ignore)]
        public string Code2 { get; set; }

        [JsonProperty(PropertyName = "cnt", NullValueHandling = NullValueHandling.Ignore)]
        public int? Count { get; set; }

        [JsonProperty(PropertyName = "pid", NullValueHandling = NullValueHandling.Ignore)]
        public int? PID { get; set; }

        [JsonProperty(PropertyName = "idstr", NullValueHandling = NullValueHandling.Ignore)]
        public string IDStr { get; set; }

        [JsonProperty(PropertyName = "pidstr", NullValueHandling = NullValueHandling.Ignore)]
        public string PIDStr { get; set; }

        [JsonProperty(PropertyName = "ordn", NullValueHandling = NullValueHandling.Ignore)]
        public int? OrderNo { get; set; }

        [JsonProperty(PropertyName = "cnttext", NullValueHandling = NullValueHandling.Ignore)]
        public string CountText { get; set; }

        /// <summary>
        /// Same pattern as text: serialized as s straight from the field, with the Selected setter
        /// raising the event on each assignment.
        /// </summary>
        [JsonProperty(PropertyName = "s", NullValueHandling = NullValueHandling.Ignore)]
        private bool selected;

        public bool Selected
        {
            get
            {
                return selected;
            }
            set
            {
                selected = value;
                PropertyChanged(this, new PropertyChangedEventArgs("Selected"));
            }
        }

        [JsonProperty(PropertyName = "ro", NullValueHandling = NullValueHandling.Ignore)]
        public bool? ReadOnly { get; set; }

        [JsonProperty(PropertyName = "chld", NullValueHandling = NullValueHandling.Ignore)]
        public List<ListItem> Children { get; set; }

        /// <summary>
        /// Held apart from Children; nothing here keeps it equal to Children.Count.
        /// </summary>
        [JsonProperty(PropertyName = "ccnt", NullValueHandling = NullValueHandling.Ignore)]
        public int? ChildrenCount { get; set; }

        [JsonProperty(PropertyName = "iclps", NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsCollapsed { get; set; }

        [JsonProperty(PropertyName = "ipclps", NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsParentCollapsed { get; set; }

        [JsonProperty(PropertyName = "lvl", NullValueHandling = NullValueHandling.Ignore)]
        public int? Level { get; set; }

        [JsonProperty(PropertyName = "lvlStr", NullValueHandling = NullValueHandling.Ignore)]
        public string LevelStr { get; set; }

        /// <summary>
        /// Free-form extra values; the object type lets each entry hold any JSON value, and the
        /// whole dictionary is omitted when null.
        /// </summary>
        [JsonProperty(PropertyName = "cd", NullValueHandling = NullValueHandling.Ignore)]
        public Dictionary<string, object> CustomData { get; set; }

        public ListItem()
        {
        }

        /// <summary>
        /// Goes through the Text and Selected setters, so constructing an item raises two
        /// PropertyChanged events, which at this point reach only the empty default handler.
        /// </summary>
        public ListItem(string Text, string Value, bool Selected = false, int? Count = null, bool? ReadOnly = null, string Code = null)
        {
            this.Text = Text;
            this.Value = Value;
            this.Selected = Selected;
            this.Count = Count;
            this.ReadOnly = ReadOnly;
            this.Code = Code;
        }
    }

    public class ListItemResponse
    {
        [JsonProperty(PropertyName = "il", NullValueHandling = NullValueHandling.Ignore)]
        public List<ListItem> ItemListe { get; set; }

        [JsonProperty(PropertyName = "enb", NullValueHandling = NullValueHandling.Ignore)]
        public bool? Enabled { get; set; }

        /// <summary>
        /// Marks only the first item whose Value equals val; other items keep their Selected state,
        /// so earlier selections are not cleared, and an unmatched val changes nothing.
        /// </summary>
        public void SetSelectedValue(string val)
        {
            var item = this.ItemListe.FirstOrDefault(o => o.Value == val);
            if (item != null)
                item.Selected = true;
        }
        /// <summary>
        /// Falls back to the first item's value when none is selected and to an empty string when
        /// the list is empty; e.g. items A and B with none selected give A's value.
        /// </summary>
        public string GetSelectedValue()
        {
            var selectedItem = this.ItemListe.FirstOrDefault(o => o.Selected);

            if (selectedItem != null)
                return selectedItem.Value;
            else if (this.ItemListe.Count > 0)
                return this.ItemListe[0].Value;
            else
                return "";
        }

        /// <summary>
        /// Starts with an empty list so SetSelectedValue and GetSelectedValue work on a fresh
        /// instance.
        /// </summary>
        public ListItemResponse()
        {
            ItemListe = new List<ListItem>();
        }
    }
}
