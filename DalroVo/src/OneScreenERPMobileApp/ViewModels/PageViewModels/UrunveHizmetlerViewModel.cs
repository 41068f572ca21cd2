/*
 * Switches the FirmaKodu part of a form between an editable and a read-only display and fills it
 * from the server. A static flag ties the handlers together: FirmaKoduEklemeOnload and the
 * FirmaKoduGuncellenecek button set it and show the editable FirmaKodu area, while
 * FirmaKoduGuncellemeOnload clears it and shows the read-only one. UrunUygunFirmaKoduGetir,
 * reached from the button and from TedarikKaynagi or UrunGrubu changes, only contacts the server
 * while the flag is set, and its reply shows either a prefix with a number or a free-text field.
 */
using System;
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


using DalroVo.Services;

using BrimeVex.SolvaNor.BusinessEntities.Response;
using DalroVo.UIMobileCore.UIObjectModelStrategies;
using DalroVo.ViewModels;
using OneScreenERPMobileApp.ViewModels.PageViewModels;
using BrimeVex.SolvaNor.BusinessEntities.Request;

namespace OneScreenERPMobileApp.ViewModels.PageViewModels
{
    public class UrunveHizmetlerViewModel
    {
        /// <summary>
        /// Being static, the flag is shared by every form using these handlers and keeps its value
        /// until an onload or the button sets it again.
        /// </summary>
        public static bool hfFirmaKoduGuncellenecek = false;

        public static void FirmaKoduEklemeOnload(TORSATRAButtonBase btn, BaseViewModel viewModel)
        {
            if (viewModel.FormControlsCssDict.ContainsKey("FirmaKoduReadOnly"))
            {
                viewModel.FormControlsCssDict["FirmaKoduReadOnly"].IsVisible = false;
            }

            if (viewModel.FormControlsCssDict.ContainsKey("FirmaKodu"))
            {
                viewModel.FormControlsCssDict["FirmaKodu"].IsVisible = true;
            }

            // Both onload modes hide the free-text field; UrunUygunFirmaKoduGetir decides later
            // whether it shows.
            if (viewModel.FormControlsDict.ContainsKey("FirmaKoduFreeText"))
            {
                viewModel.FormControlsDict["FirmaKoduFreeText"].IsVisible = false;
            }

            UrunveHizmetlerViewModel.hfFirmaKoduGuncellenecek = true;
        }

        public static void FirmaKoduGuncellemeOnload(TORSATRAButtonBase btn, BaseViewModel viewModel)
        {
            if (viewModel.FormControlsCssDict.ContainsKey("FirmaKoduReadOnly"))
            {
                viewModel.FormControlsCssDict["FirmaKoduReadOnly"].IsVisible = true;
            }

            if (viewModel.FormControlsCssDict.ContainsKey("FirmaKodu"))
            {
                viewModel.FormControlsCssDict["FirmaKodu"].IsVisible = false;
            }

            if (viewModel.FormControlsDict.ContainsKey("FirmaKoduFreeText"))
            {
                viewModel.FormControlsDict["FirmaKoduFreeText"].IsVisible = false;
            }

            // With the flag cleared, later TedarikKaynagi or UrunGrubu changes do not fetch a new
            // code.
            UrunveHizmetlerViewModel.hfFirmaKoduGuncellenecek = false;
        }

        public static void FirmaKoduGuncellenecek(TORSATRAButtonBase btn, BaseViewModel viewModel)
        {
            if (viewModel.FormControlsDict.ContainsKey("FirmaKoduGuncellenecek"))
            {
                ((TORSATRAEntry)viewModel.FormControlsDict["FirmaKoduGuncellenecek"]).Text = "1";
            }

            // The flag must be set before the call at the end, or UrunUygunFirmaKoduGetir sends no
            // request.
            UrunveHizmetlerViewModel.hfFirmaKoduGuncellenecek = true;

            if (viewModel.FormControlsCssDict.ContainsKey("FirmaKoduReadOnly"))
            {
                viewModel.FormControlsCssDict["FirmaKoduReadOnly"].IsVisible = false;
            }

            if (viewModel.FormControlsCssDict.ContainsKey("FirmaKodu"))
            {
                viewModel.FormControlsCssDict["FirmaKodu"].IsVisible = true;
            }

            // The call is async void, so this handler returns before the reply arrives and fills
            // the fields.
            UrunUygunFirmaKoduGetir(viewModel);
        }

        public static void TedarikKaynagiSelectedChanged(TORSATRAMultiSelect ddl, BaseViewModel viewModel)
        {
            UrunUygunFirmaKoduGetir(viewModel);
        }
        public static void UrunGrubuSelectedChanged(TORSATRAMultiSelect ddl, BaseViewModel viewModel)
        {
            UrunUygunFirmaKoduGetir(viewModel);
        }

        public static async void UrunUygunFirmaKoduGetir(BaseViewModel viewModel)
        {
            // calis stays true only while the flag is set; the else branch also records "1" in the
            // FirmaKoduGuncellenecek entry before the request.
            bool calis = true;

            if (!UrunveHizmetlerViewModel.hfFirmaKoduGuncellenecek)
            {
                calis = false;
            }
            else
            {
                if (viewModel.FormControlsDict.ContainsKey("FirmaKoduGuncellenecek"))
                {
                    ((TORSATRAEntry)viewModel.FormControlsDict["FirmaKoduGuncellenecek"]).Text = "1";
                }

            }

            if (calis == true)
            {
                // Both controls must be TORSATRAMultiSelect instances, or the cast throws
                // InvalidCastException.
                TORSATRAMultiSelect ddlTedarikKaynagi = (TORSATRAMultiSelect)viewModel.FormControlsDict["TedarikKaynagi"];
                TORSATRAMultiSelect ddlUrunGrubu = (TORSATRAMultiSelect)viewModel.FormControlsDict["UrunGrubu"];

                SYUrunUygunFirmaKoduRequest req = new SYUrunUygunFirmaKoduRequest();
                // Each source flag is 1 when the selected-values text contains that word as a
                // substring, else 0; text holding both "SatinAlma" and "Uretim" sets both to 1,
                // and with no selection the null text becomes "" and both are 0.
                req.TedarikKaynagiSatinAlma = ((ddlTedarikKaynagi.GetSelectedValues() ?? "").Contains("SatinAlma") ? 1 : 0);
                req.TedarikKaynagiUretim = ((ddlTedarikKaynagi.GetSelectedValues() ?? "").Contains("Uretim") ? 1 : 0);
                req.UrunGrubuStr = (ddlUrunGrubu.GetSelectedValues() ?? "");

                SYUrunUygunFirmaKoduResponse resp = await RequestManager.SendRequest<SYUrunUygunFirmaKoduResponse>(null, "/urun-uygun-firma-kodu-getir", req);

                // A null response leaves every FirmaKodu control as it was.
                if (resp != null)
                {
                    // When the FirmaKoduInt entry is not null, all four controls are first emptied
                    // and hidden, so no value or visibility from an earlier reply survives;
                    // FirmaKoduID stays hidden even after it receives the ID.
                    if (viewModel.FormControlsDict["FirmaKoduInt"] != null)
                    {
                        ((TORSATRATextField)viewModel.FormControlsDict["FirmaKoduInt"]).Text = "";
                        ((TORSATRAEntry)viewModel.FormControlsDict["FirmaKoduID"]).Text = "";
                        ((TORSATRATextField)viewModel.FormControlsDict["FirmaKoduFreeText"]).Text = "";
                        ((Label)viewModel.FormControlsDict["FirmaKoduPrefix"]).Text = "";

                        ((Label)viewModel.FormControlsDict["FirmaKoduPrefix"]).IsVisible = false;
                        ((TORSATRATextField)viewModel.FormControlsDict["FirmaKoduInt"]).IsVisible = false;
                        ((TORSATRAEntry)viewModel.FormControlsDict["FirmaKoduID"]).IsVisible = false;
                        ((TORSATRATextField)viewModel.FormControlsDict["FirmaKoduFreeText"]).IsVisible = false;

                        // A non-empty FirmaKodu shows the prefix label and number field and stores
                        // UrunFirmaKoduID in FirmaKoduID; otherwise only the free-text field
                        // appears, empty.
                        if(!string.IsNullOrEmpty(resp.FirmaKodu))
                        {
                            ((Label)viewModel.FormControlsDict["FirmaKoduPrefix"]).IsVisible = true;
                            ((Label)viewModel.FormControlsDict["FirmaKoduPrefix"]).Text = resp.FirmaKoduPrefix;

                            ((TORSATRATextField)viewModel.FormControlsDict["FirmaKoduInt"]).IsVisible = true;
                            ((TORSATRATextField)viewModel.FormControlsDict["FirmaKoduInt"]).Text = resp.FirmaKoduIntStr;

                            ((TORSATRAEntry)viewModel.FormControlsDict["FirmaKoduID"]).Text = resp.UrunFirmaKoduID.ToString();
                        }
                        else
                        {
                            ((TORSATRATextField)viewModel.FormControlsDict["FirmaKoduFreeText"]).IsVisible = true;
                        }
                    }
                }
            }
        }
    }
}
