/*
 * Handles two form events. When a list item is picked, it sends the item's value and the
 * KaynakDepoID picker's selection to the server and writes the returned StokMiktari into both the
 * grid row and its list view row; clearing the pick blanks both. When the UygunSablonlar picker
 * has a selection, it puts that ID into the DATKalemListeFiltre filter's ActionController and
 * resubmits that filter.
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
    public class DepolarArasiTransferViewModel
    {               
        public static async void UrunSelectedChanged(Dictionary<string, object> dictParam, BaseViewModel viewModel)
        {
            // Param, ListItem ve UIOMIListFilter(asagida)
            ListItem item = dictParam["ListItem"] as ListItem;
            UIOMIGridViewRowResponse gvrr = dictParam["UIOMIGridViewRowResponse"] as UIOMIGridViewRowResponse;            
            ListViewItem lvi = dictParam["ListViewItem"] as ListViewItem;
                        
            if (item != null)
            {                
                int? kaynakDepoID = null;

                if (viewModel.FormControlsDict.ContainsKey("KaynakDepoID"))
                {                   
                    TORSATRAPicker picker = (TORSATRAPicker)viewModel.FormControlsDict["KaynakDepoID"];
                    string selected = picker.GetSelectedValue();
                    // With no selection KonumID is sent as null; a non-numeric selected value
                    // makes int.Parse throw FormatException.
                    if (!string.IsNullOrEmpty(selected))
                        kaynakDepoID = int.Parse(selected);
                }

                var ekReq = new BrimeVex.SolvaNor.BusinessEntities.Request.SYUrunBilgisiRequest
                {
                    UrunAramaID = item.Value,
                    KonumID = kaynakDepoID                    
                };

                // The await lets the caller continue; the stock figure is written only when the
                // reply comes back.
                BrimeVex.SolvaNor.BusinessEntities.Response.SYUrunBilgisiResponse response = await DalroVo.Business.RequestManager.SendRequest<BrimeVex.SolvaNor.BusinessEntities.Response.SYUrunBilgisiResponse>(null, "/urun-bilgisi-depo-stok-getir", ekReq);

                // A null response leaves the StokMiktari cells unchanged. Both rows must hold a
                // StokMiktari cell, or FirstOrDefault returns null and the assignment throws
                // NullReferenceException, here and in the clearing branch.
                if (response != null)
                {                    
                    gvrr.CellList.FirstOrDefault(o => o.Code == "StokMiktari").Value = response.StokMiktari;
                    lvi.ItemRowList.FirstOrDefault(o => o.Code == "StokMiktari").Value = response.StokMiktari;
                    // The caller drew the grid again when this method returned at the await, before
                    // the reply, so it is drawn once more to show the figure.
                    new DalroVo.UIMobileCore.UIRenderingEngine(viewModel).RenderGridView(dictParam["GridViewModel"] as GridViewModel);
                }

            }
            else
            {                
                gvrr.CellList.FirstOrDefault(o => o.Code == "StokMiktari").Value = "";
                lvi.ItemRowList.FirstOrDefault(o => o.Code == "StokMiktari").Value = "";
            }
        }

        public static async void DATKalemFillGrid(TORSATRAButton Param, BaseViewModel viewModel)
        {
            int? sablonID = null;

            if (viewModel.FormControlsDict.ContainsKey("UygunSablonlar"))
            {
                TORSATRAPicker picker = (TORSATRAPicker)viewModel.FormControlsDict["UygunSablonlar"];
                string selected = picker.GetSelectedValue();
                // An empty selection does nothing, so the list keeps its previous filter.
                if (!string.IsNullOrEmpty(selected))
                {
                    sablonID = int.Parse(selected);

                    string filterTag = "DATKalemListeFiltre";
                    // The DATKalemListeFiltre data model must exist, or dMD is null and reading
                    // ListFilter throws.
                    var dMD = viewModel.FormDataModelList.FirstOrDefault(o => o.Code == "DATKalemListeFiltre");

                    string ac = dMD.ListFilter.ActionController;
                    // Any earlier SablonID suffix is cut off before the new one is added, so
                    // repeated picks do not stack: "x/?SablonID=3" with ID 7 becomes
                    // "x/?SablonID=7". Everything from the first "/?SablonID=" on is dropped.
                    if (ac.Contains("/?SablonID="))
                        ac = ac.Substring(0, ac.IndexOf("/?SablonID="));
                    dMD.ListFilter.ActionController = ac + "/?SablonID=" + sablonID;

                    viewModel.ListFilterFormSubmit(filterTag);
                }
            }
        }
    }
}
