/*
 * Checks that the UI object model and response entities survive Newtonsoft serialization with the
 * shared converter. Nested items come back as the classes their item type names, and unknown types
 * fall back to the base class. Status and alert types are written as enum names, and a write, read
 * and write again gives the same text.
 */
using System.Collections.Generic;
using CYSANOR.PortableCore;
using CYSANOR.PortableCore.ResponseEntities;
using CYSANOR.UICorePortable.UIObjectModelEntities;
using CYSANOR.UICorePortable.UIObjectModelItems;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

public class ModelJsonTests
{
    /// <summary>
    /// Both helpers pass the same StandartJsonConverter, so these tests cover that converter's
    /// handling and not Newtonsoft's defaults.
    /// </summary>
    static string Write(object o) => JsonConvert.SerializeObject(o, UIObjectModelItemBase.StandartJsonConverter);
    static T Read<T>(string s) => JsonConvert.DeserializeObject<T>(s, UIObjectModelItemBase.StandartJsonConverter);

    [Fact]
    public void PageReplyReadsNestedItemsAsTheirClassesAndWritesBackEqual()
    {
        var reply = new UIMobileRenderingResponse
        {
            ObjectModel = new UIObjectModel
            {
                Header = "Stok",
                ParamDict = new Dictionary<string, object> { { "MobileScroll", true } },
                Children = new List<UIObjectModelItemBase>
                {
                    new UIOMIFormEditMode
                    {
                        ItemType = "D_FormEditMode", Code = "fem", ActionController = "/stok/kaydet", RefreshPageAfterPostTimeout = 500,
                        Children = new List<UIObjectModelItemBase>
                        {
                            new UIOMIFormField
                            {
                                ItemType = "FormField", Code = "ffAd", IsFormField = true, Label = "Ad",
                                Children = new List<UIObjectModelItemBase> { new UIOMITextFieldAutoComplete { ItemType = "AutoCompleteTextBox", Code = "tfac", DBID = 7 } }
                            },
                            new UIOMISubmitButton { ItemType = "InputTypeButton", Code = "btnKaydet", DefaultText = "Kaydet", Enabled = false },
                            new UIOMIButton { ItemType = "InputTypeButton", Code = "btnVazgec" },
                        }
                    }
                }
            }
        };

        string json = Write(reply);
        var read = Read<UIMobileRenderingResponse>(json);

        var form = Assert.IsType<UIOMIFormEditMode>(read.ObjectModel.Children[0]);
        Assert.Equal(500, form.RefreshPageAfterPostTimeout);
        var field = Assert.IsType<UIOMIFormField>(form.Children[0]);
        Assert.Equal(7, Assert.IsType<UIOMITextFieldAutoComplete>(field.Children[0]).DBID);
        Assert.False(Assert.IsType<UIOMISubmitButton>(form.Children[1]).Enabled);
        Assert.IsType<UIOMIButton>(form.Children[2]);
        Assert.True((bool)read.ObjectModel.ParamDict["MobileScroll"]);
        // Writing the read object again must give the first JSON, so no field set above is lost or
        // reshaped on the round trip.
        Assert.Equal(json, Write(read));
    }

    [Fact]
    public void UnknownItemTypeReadsAsTheBaseAndDBIDFollowsRenderID()
    {
        // The item type, code and id travel under the short keys it, cd and id. The type text
        // Nothing has no class and stays a plain base item, while D_LiveList reads as
        // UIOMISelectList.
        var items = Read<List<UIObjectModelItemBase>>("[{\"it\":\"Nothing\",\"cd\":\"x\",\"id\":4},{\"it\":\"D_LiveList\",\"id\":9}]");

        Assert.Equal(typeof(UIObjectModelItemBase), items[0].GetType());
        Assert.IsType<UIOMISelectList>(items[1]);
        // The id read into the select list is not written back, while an autocomplete with DBID 9
        // writes it as id.
        Assert.DoesNotContain("\"id\"", Write(items[1]));
        Assert.Contains("\"id\":9", Write(new UIOMITextFieldAutoComplete { ItemType = "AutoCompleteTextBox", DBID = 9 }));
    }

    [Fact]
    public void StatusAndAlertMessageUseTheNamesThatCoreDeclares()
    {
        // The status and alert type are expected as their enum names, Error and Confirm, not as
        // numbers.
        var response = new ResponseEntityBase { Status = Types.EnmResponseStatus.Error, AlertMessage = new AlertMessage(AlertMessage.EnmAlertMessageTypes.Confirm, "Devam?") };

        var json = JObject.Parse(Write(response));
        Assert.Equal("Error", (string)json["Status"]);
        Assert.Equal("Confirm", (string)json["AlertMessage"]["Type"]);

        // With no Status in the JSON, the entity keeps OK. An AlertMessage that is present reads
        // with IsSet true.
        var read = Read<ResponseEntityBase>("{\"AlertMessage\":{\"Type\":\"Error\",\"Message\":\"Hata\"}}");
        Assert.Equal(Types.EnmResponseStatus.OK, read.Status);
        Assert.True(read.AlertMessage.IsSet);
        Assert.Equal(AlertMessage.EnmAlertMessageTypes.Error, read.AlertMessage.Type);
    }
}
