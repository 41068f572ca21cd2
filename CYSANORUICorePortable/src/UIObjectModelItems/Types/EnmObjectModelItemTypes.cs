namespace CYSANOR.UICorePortable.UIObjectModelItems.Types
{
    /// <summary>
    /// Item types of the object model; an item's ItemType is one of these names.
    /// </summary>
    public enum EnmObjectModelItemTypes
    {
        InputTypeButton, InputTypeImage, ATag, BreadCrumbs, Container, D_Container, TORSATRACheckBox, TORSATRASwitch,
        D_FormEditMode, D_FormViewMode, D_DataGrid, TORSATRAPicture, D_DataList, D_LiveList, D_LiveTreeList, D_StaticList,
        MultiSelectList, D_StaticCheckBoxList, Span, Header, LeftHyperLink, HyperLink, HyperLinkButton, Li, D_ListExportButton,
        D_ListFilter, UI, TORSATRATextArea, InputTypeText_Or_PWD, AutoCompleteTextBox, TextBoxDateTimePicker, TextBoxDatePicker,
        TextBoxDateRangeDatePicker, TORSATRATextBoxSlider, TORSATRATextBoxRangeSlider, TextBoxTimePicker, TORSATRAInputTypeHidden,
        MenuList, MenuItem, LeftMenuList, LeftMenuItem, FormField, HiddenField
    }

    /// <summary>
    /// How a block is laid out.
    /// </summary>
    public enum EnmUILayoutTypes
    {
        Vertical, Horizontal
    }
}
