/*
 * Checks, without a server or a phone, helpers the app's pages use: merging query strings, reading
 * dates, looking up texts by language, reading item parameters from JSON, and picking a strategy
 * for an item type read from JSON.
 */
using System;
using CYSANOR.PortableCore.ResponseEntities;
using CYSANOR.UICorePortable.UIObjectModelItems;
using DalroVo.Library.MultiLanguage;
using DalroVo.Models;
using DalroVo.UIMobileCore;
using DalroVo.UIMobileCore.UIObjectModelStrategies;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

/// <summary>
/// Rules of 004 that the jobs rest on. ML is static, so these share the collection of the tests
/// that start the app in this process.
/// </summary>
[Collection("App")]
public class AppRuleTests
{
    [Fact]
    public void QueryPairsReplaceOrJoinTheCurrentQuery()
    {
        // Pairs of the first argument replace the same key in the second or are appended: "?b=3"
        // over "?a=1&b=2" gives "?a=1&b=3", and "?c=x" over "?a=1" gives "?a=1&c=x".
        Assert.Equal("?a=1&b=3", Util.ModifyQueryString("?b=3", "?a=1&b=2"));
        Assert.Equal("?a=1&c=x", Util.ModifyQueryString("?c=x", "?a=1"));
        // A pair without '=' throws IndexOutOfRangeException.
        Assert.Throws<IndexOutOfRangeException>(() => Util.ModifyQueryString("?flag", "?a=1"));
    }

    [Fact]
    public void DatesAreReadDayMonthYear()
    {
        // Day comes first: "05.03.2024" is 5 March 2024.
        Assert.Equal(new DateTime(2024, 3, 5), Util.ParseDateTime("05.03.2024"));
    }

    [Fact]
    public void TextsFollowTheLanguageAndFallBackToTurkish()
    {
        // An unknown language gets the Turkish text. An unknown control gets "" unless the last
        // argument is true, which returns the control's name.
        ML.Init();
        Assert.Equal("LOGIN", ML.GetText("Login", "btnLogin", "EN"));
        Assert.Equal("GİRİŞ", ML.GetText("Login", "btnLogin", "FR"));
        Assert.Equal("E-posta alanı boş bırakılamaz", ML.GetText("Login", "ForgotPasswordInfoRequired", "TR"));
        Assert.Equal("", ML.GetText("Login", "Yok", "TR"));
        Assert.Equal("Yok", ML.GetText("Login", "Yok", "TR", true));

        // UpdateML replaces the whole list: afterwards Login's btnLogin is empty, and a row with
        // no English text gives its Turkish one. The closing Init puts the full texts back for
        // later tests.
        ML.UpdateML(new MLKontrolResponse { Liste = new System.Collections.Generic.List<MLKontrolRowResponse> { new MLKontrolRowResponse { Sayfa = "Global", Kontrol = "Evet", Yazi_TR = "Evet", Yazi_DE = "Ja" } } });
        Assert.Equal("Ja", ML.GetText("Global", "Evet", "DE"));
        Assert.Equal("Evet", ML.GetText("Global", "Evet", "EN"));
        Assert.Equal("", ML.GetText("Login", "btnLogin", "EN"));
        ML.Init();
    }

    [Fact]
    public void ItemParametersAreReadAsTheTypeAsked()
    {
        // The value is read as the type asked for; a missing key gives null for a nullable type.
        Assert.Equal(5, UIObjectModelHelper.GetItemSpecificJSONValue<int?>("n", "{\"n\":5}"));
        Assert.Equal("x", (string)UIObjectModelHelper.GetItemSpecificJSONValue<JObject>("o", "{\"o\":{\"a\":\"x\"}}")["a"]);
        Assert.Null(UIObjectModelHelper.GetItemSpecificJSONValue<bool?>("b", "{\"n\":5}"));
    }

    [Fact]
    public void FormsAndListFiltersOnTheWireGetTheirStrategies()
    {
        // Read builds an item from JSON that holds only its "it" type, through the item converter;
        // a type with no strategy, such as HyperLinkButton, makes the factory return null.
        UIObjectModelItemBase Read(string itemType) => JsonConvert.DeserializeObject<UIObjectModelItemBase>("{\"it\":\"" + itemType + "\"}", UIObjectModelItemBase.StandartJsonConverter);

        Assert.IsType<UIOMIFormEditModeStrategy>(UIObjectModelFactory.CreateUIObjectModelStrategy(Read("D_FormEditMode")));
        Assert.IsType<UIOMIListFilterStrategy>(UIObjectModelFactory.CreateUIObjectModelStrategy(Read("D_ListFilter")));
        Assert.IsType<UIOMITextFieldDateStrategy>(UIObjectModelFactory.CreateUIObjectModelStrategy(Read("TextBoxDateTimePicker")));
        Assert.Null(UIObjectModelFactory.CreateUIObjectModelStrategy(Read("HyperLinkButton")));
    }
}
