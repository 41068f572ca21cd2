/*
 * Copies the LotNo and SonKullanmaTarihi values from a chosen grid row into the form, then submits
 * the form through the PaketleBtn button. The caller passes the grid and row index in a
 * dictionary; the method fills the text field and date picker, scrolls to the top, waits for the
 * user to dismiss a confirmation alert, and only then submits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CYSANOR.UICorePortable.UIObjectModelItems;
using CYSANOR.UICorePortable.UIObjectModelEntities;
using CYSANOR.PortableCore.ResponseEntities;

using CYSANOR.Core.Library;
using DalroVo.Business;

using Newtonsoft.Json.Linq;
using DalroVo.CustomControls;
using Xamarin.Forms;
using DalroVo.Models;
using System.Net.Http;
using Xamarin.Essentials;
using Newtonsoft.Json;
using ExpandableListViewDemo.Infrastructure;
using ZXing;
using ZXing.QrCode;
using ZXing.Common;
using ZXing.Mobile;
using DalroVo.Services;

using BrimeVex.SolvaNor.BusinessEntities.Response;
using DalroVo.UIMobileCore.UIObjectModelStrategies;
using DalroVo.ViewModels;
using OneScreenERPMobileApp.ViewModels.PageViewModels;
using BrimeVex.SolvaNor.BusinessEntities.Request;

namespace OneScreenERPMobileApp.ViewModels.PageViewModels
{
    public class DepoSevkiyatViewModel
    {
        public static DateTime? TORSATRAUtil { get; private set; }

        public static async void UrunStokListeSec(Dictionary<string, object> dictParam, BaseViewModel viewModel)
        {
            GridViewModel gvm = dictParam["GridViewModel"] as GridViewModel;
            // GridRowIndex must hold a boxed int; any other value makes the as-cast null and
            // gridRowIndex.Value throws InvalidOperationException.
            int? gridRowIndex = dictParam["GridRowIndex"] as int?;

            var lotNoCell = gvm.GridViewResponse.RowList[gridRowIndex.Value].CellList.FirstOrDefault(o=>o.Code == "LotNo");
            var sonKullanmaTarihiCell = gvm.GridViewResponse.RowList[gridRowIndex.Value].CellList.FirstOrDefault(o => o.Code == "SonKullanmaTarihi");

            string lotNo = "";
            if (lotNoCell != null && lotNoCell.Text != null)
                lotNo = lotNoCell.Text.ToString();

            string sonKullanmaTarihi = "";
            if (sonKullanmaTarihiCell != null && sonKullanmaTarihiCell.Text != null)
                sonKullanmaTarihi = sonKullanmaTarihiCell.Text.ToString();

            if (viewModel.FormControlsDict.ContainsKey("LotNo"))
            {
                TORSATRATextField textField = (TORSATRATextField)viewModel.FormControlsDict["LotNo"];
                textField.Text = (lotNo == null ? "" : lotNo);
            }

            if (viewModel.FormControlsDict.ContainsKey("SonKullanmaTarihi"))
            {
                TORSATRADatePicker datePicker = (TORSATRADatePicker)viewModel.FormControlsDict["SonKullanmaTarihi"];
                // The picker is cleared first, so a row with an empty date leaves it empty rather
                // than keeping an earlier row's date.
                datePicker.NullableDate = null;

                if (!string.IsNullOrEmpty(sonKullanmaTarihi))
                {
                    datePicker.Date = Util.ParseDateTime(sonKullanmaTarihi);
                    datePicker.AssignValue();
                }
            }

            viewModel.MainPageScrollToTop();

            // The submit below waits for this alert to be dismissed; being async void, the method
            // has already returned to its caller at this point.
            await viewModel.View.DisplayAlert("", "Seçim yapıldı", "Tamam");

            // If the PaketleBtn item is not a UIOMISubmitButton the as-cast yields null, and that
            // null is passed to FormSubmit.
            UIOMISubmitButton submitButton = viewModel.FormItemsDict["PaketleBtn"] as UIOMISubmitButton;
            viewModel.FormSubmit(submitButton, null);
        }

       
    }
}
