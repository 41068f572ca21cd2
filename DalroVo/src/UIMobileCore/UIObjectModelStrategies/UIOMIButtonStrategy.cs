/*
 * Renders one button item from the UI object model as a custom button and runs its configured
 * behaviour when tapped. BeginRender stores the item, reads the OnClickMobile and OnLoadMobile
 * method names from the item's JSON parameters, and hooks Btn_OnClick. On a tap, the handler first
 * runs the OnClick method and toggles a target field's visibility. It then branches on the item
 * type: submit buttons post the form, optionally with a camera photo. File-upload buttons capture
 * or pick a photo, optionally cropped, and upload it. Other buttons navigate or submit their
 * parent list filter. A successful upload stores the returned CoreFileUploadID, which
 * SetFormCollection later adds as "hfFileUpload", so the upload response must arrive before the
 * form is collected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CYSANOR.PortableCore.ResponseEntities;
using CYSANOR.UICorePortable.UIObjectModelEntities;
using DalroVo.Business;
using DalroVo.CustomControls;
using DalroVo.Library.MultiLanguage;
using Plugin.ImageResizer;
using Plugin.Media;
using Plugin.Media.Abstractions;
using Stormlion.ImageCropper;
using Xamarin.Forms;

namespace DalroVo.UIMobileCore.UIObjectModelStrategies
{
    public class UIOMIButtonStrategy : UIOMIFormFieldStrategy
    {
        /// <summary>
        /// Item from the most recent BeginRender; EvaluateViewOptions reads its height class from
        /// here rather than from its own item argument.
        /// </summary>
        CYSANOR.UICorePortable.UIObjectModelItems.UIOMIButton uibtn;
        public string OnClick = "";
        public string OnLoad = "";
        /// <summary>
        /// Null until an upload response contains CoreFileUploadID; a later upload overwrites it
        /// and nothing here clears it.
        /// </summary>
        string UploadedCoreFileUploadID;
        /// <summary>
        /// Assigns the button item before calling the base render, then builds the control,
        /// registers it, applies view options, adds it to the container and finally runs the OnLoad
        /// method.
        /// </summary>
        public override Layout<View> BeginRender(CYSANOR.UICorePortable.UIObjectModelItems.UIObjectModelItemBase uiomib, Layout<View> Container)
        {
            this.uibtn = uiomib as CYSANOR.UICorePortable.UIObjectModelItems.UIOMIButton;
            Container = base.BeginRender(uiomib, Container);

            var cssClass = "btn-primary";
            // A non-empty inner class replaces the default entirely, e.g. "btn-success h-40" gives
            // cssClasses "btn btn-success h-40".
            if (!string.IsNullOrEmpty(this.uibtn.CssClassInner)) cssClass = uibtn.CssClassInner; //iç et için, başka modun cssinin iç ete aktarılması
            var cssClasses = "btn " + cssClass;

            var btn = new TORSATRAButton(this.uibtn.IconCssClass, this.uibtn.DefaultText, true);
            // Only a submit button with no explicit mobile layout option and a success class is
            // centered.
            if (string.IsNullOrEmpty(this.uibtn.MobileLayoutOption) && this.uibtn is CYSANOR.UICorePortable.UIObjectModelItems.UIOMISubmitButton)
            {
                if ((cssClasses ?? "").Contains("btn-success"))
                {
                    btn.HorizontalOptions = LayoutOptions.CenterAndExpand;
                }
            }
            btn.IsEnabled = uibtn.Enabled;

            this.AddToFormControlsDict(uiomib, btn, Container);
            EvaluateViewOptions(cssClasses, btn, this.uibtn, false);
            btn.UIOMIButton = this.uibtn;
            // Missing keys become "" so the IsNullOrEmpty checks here and in the click handler
            // skip them.
            OnClick = UIObjectModelHelper.GetItemSpecificJSONValue<string>("OnClickMobile", this.uibtn.ItemSpecificParamsJSON) ?? "";
            OnLoad = UIObjectModelHelper.GetItemSpecificJSONValue<string>("OnLoadMobile", this.uibtn.ItemSpecificParamsJSON) ?? "";
           
            btn.OnClick += Btn_OnClick;

            UIRenderingEngine.AddItemToContainer(Container, btn);
            // OnLoad runs only after the button is in the container and receives the button
            // itself.
            if (!string.IsNullOrEmpty(OnLoad)) CallDynamicMethod(OnLoad, btn);
            return Container;
        }
        public override void EvaluateViewOptions(string CssClass, View Control, CYSANOR.UICorePortable.UIObjectModelItems.UIObjectModelItemBase uiomib, bool TargetIsFrame = false)
        {
            var btn = Control as TORSATRAButton;

            // Picks the first space-separated token starting with "h-" and uses the rest as the
            // height, e.g. "btn-success h-48" sets height 48.
            if ((this.uibtn.CssClassInner ?? "").Contains("h-"))
            {
                var heightString = this.uibtn.CssClassInner.Split(' ').FirstOrDefault(o => o.StartsWith("h-"));
                // The Contains check can match inside another token such as "x-h-2", where no
                // token starts with "h-", so a null result is possible and skipped here.
                if (!string.IsNullOrEmpty(heightString))
                {
                    btn.SetHeight(int.Parse(heightString.Replace("h-", "")));
                }
            }
            // The base call always receives false for TargetIsFrame, whatever the caller passed.
            base.EvaluateViewOptions(CssClass, Control, uiomib, false);
        }
       
        public override void SetFormCollection(List<KeyValuePair<string, string>> FormCollection)
        {
            base.SetFormCollection(FormCollection);

            // Adds the upload id only after an upload has succeeded; otherwise the form collection
            // gets only what the base adds.
            if (!string.IsNullOrEmpty(UploadedCoreFileUploadID)) FormCollection.Add(new KeyValuePair<string, string>("hfFileUpload", UploadedCoreFileUploadID));

        }
        /// <summary>
        /// Works on the item attached to the tapped button, which this local variable takes in
        /// place of the field.
        /// </summary>
        async void Btn_OnClick(object sender, EventArgs e)
        {
            var btn = sender as TORSATRAButton;
            var uibtn = btn.UIOMIButton;

            // The configured OnClick method runs before the toggle and the type-specific
            // behaviour.
            if (!string.IsNullOrEmpty(OnClick)) this.CallDynamicMethod(OnClick, btn);

            var MobileToggleTarget = UIObjectModelHelper.GetItemSpecificJSONValue<string>("MobileToggleTarget", uibtn.ItemSpecificParamsJSON) ?? ""; //Butona clickte visible = false görünümlü öğesi
            // Toggles only when the key names a registered form field, then sets one icon glyph
            // for shown and another for hidden.
            if(!string.IsNullOrEmpty(MobileToggleTarget) && this.ViewModel.FormFieldsDict.ContainsKey(MobileToggleTarget))
            {
                var v = this.ViewModel.FormFieldsDict[MobileToggleTarget];
                v.IsVisible = !v.IsVisible;

                if (v.IsVisible) btn.SetIconLabelText("\uF106");
                else btn.SetIconLabelText("\uF107");

            }


            if (uibtn is CYSANOR.UICorePortable.UIObjectModelItems.UIOMISubmitButton)
            {
                // When this flag is false or absent, the submit goes through the plain FormSubmit
                // path below.
                var PostPhoto = UIObjectModelHelper.GetItemSpecificJSONValue<bool?>("PostPhotoWithFormMobile", uibtn.ItemSpecificParamsJSON); //post formun içindeki ilk camera inputun verisini de gönderir.
                if (PostPhoto.GetValueOrDefault())
                {
                    var PhotoSizeMobile = UIObjectModelHelper.GetItemSpecificJSONValue<long?>("PhotoSizeMobile", uibtn.ItemSpecificParamsJSON);

                    // The configured number is cast straight to the PhotoSize enum. When the key
                    // is absent, Medium is used.
                    var photoSize = (PhotoSize)(int)(PhotoSizeMobile ?? (int)PhotoSize.Medium); // Default mediumdai
                    // Set before the camera opens and cleared only after a photo comes back; if
                    // the capture returns null the flag stays true.
                    this.ViewModel.View.DontRefreshPageOnResume = true;
                    var file = await CrossMedia.Current.TakePhotoAsync(new StoreCameraMediaOptions
                    {
                        PhotoSize = photoSize, //custom, full, large, medium, small (default is medium)
                        CompressionQuality = 90, //quality override (1-100, where 100 is uncompressed and default is 92)
                       
                    });

                    if (file != null)
                    {
                        var stream = file.GetStream();
                        // The photo stream goes to FormSubmit together with the button item.
                        this.ViewModel.FormSubmit(uibtn,null, false, null, stream);
                        this.ViewModel.View.DontRefreshPageOnResume = false;
                        
                    }


                }
                else
                {
                    // When a list code is configured, it is passed to FormSubmit; otherwise the
                    // form is submitted with the button alone.
                    var FillListAfterSubmit = UIObjectModelHelper.GetItemSpecificJSONValue<string>("FillListAfterFormSubmitMobile", uibtn.ItemSpecificParamsJSON);

                    if (!string.IsNullOrEmpty(FillListAfterSubmit))
                    {
                        this.ViewModel.FormSubmit(uibtn, FillListAfterSubmit);
                    }
                    else
                    {
                        this.ViewModel.FormSubmit(uibtn);
                    }                   
                }
               
            }
            else if (uibtn is CYSANOR.UICorePortable.UIObjectModelItems.UIOMIFileUploadButton)
            {
                // These localized texts label the cropper and the action sheet; the action-sheet
                // result is compared with them to learn which source was chosen.
                string sourceText = ML.GetText("FotografYukle", false);
                string titleText = ML.GetText("FotografKes", false);
                string cancelText = ML.GetText("Iptal", false);
                string takePhotoText = ML.GetText("KameraIleCek", false);
                string pickPhotoText = ML.GetText("GaleridenSec", false);

                // Captured by the cropper callback, which assigns it later.
                byte[] fileContent = null;

                // Set for the whole upload flow; nothing in this branch resets it to false.
                this.ViewModel.View.DontRefreshPageOnResume = true;
                var UploadPhoto = UIObjectModelHelper.GetItemSpecificJSONValue<bool?>("UploadPhotoMobile", uibtn.ItemSpecificParamsJSON); //Post file
                if (UploadPhoto.GetValueOrDefault())
                {
                    var PhotoCrop = UIObjectModelHelper.GetItemSpecificJSONValue<bool?>("PhotoCrop", uibtn.ItemSpecificParamsJSON);
                    if (PhotoCrop.GetValueOrDefault())
                    {
                        // Width and height default to 1 and are used both as the crop aspect ratio
                        // and as the resize target.
                        var cropWidth = UIObjectModelHelper.GetItemSpecificJSONValue<long?>("PhotoCropWidth", uibtn.ItemSpecificParamsJSON) ?? 1;
                        var cropHeight = UIObjectModelHelper.GetItemSpecificJSONValue<long?>("PhotoCropHeight", uibtn.ItemSpecificParamsJSON) ?? 1;
                        var ratio = UIObjectModelHelper.GetItemSpecificJSONValue<long?>("PhotoCropFixedRatio", uibtn.ItemSpecificParamsJSON) ?? 1; //Fixed ratio default is 1
                        //Sabit ratio kırpma var, resmin boyutu sabit
                        bool fixedRatio = ratio == 1;
                        try
                        {
                            var imageCropper = new ImageCropper
                            {
                                PageTitle = titleText,
                                AspectRatioX = fixedRatio ? (int)cropWidth : 0,
                                AspectRatioY = fixedRatio ? (int)cropHeight : 0,
                                CropShape = ImageCropper.CropShapeType.Rectangle,
                                SelectSourceTitle = sourceText,
                                TakePhotoTitle = takePhotoText,
                                PhotoLibraryTitle = pickPhotoText,
                                CancelButtonTitle = cancelText,
                                Success = (imageFile) =>
                                {
                                    // The callback switches to the main thread before reading the
                                    // file, resizing and sending.
                                    Device.BeginInvokeOnMainThread(async () =>
                                    {
                                        this.ViewModel.View.DontRefreshPageOnResume = true;
                                        fileContent = System.IO.File.ReadAllBytes(imageFile);
                                        // The resized bytes, not the original, are uploaded below.
                                        var resizedContent = await CrossImageResizer.Current.ResizeImageWithAspectRatioAsync(fileContent, (int)cropWidth, (int)cropHeight);
                                        if (fileContent != null)
                                        {
                                            // Keeps only the name after the last slash, e.g.
                                            // "/a/b/img.jpg" becomes "img.jpg".
                                            if (imageFile.Contains("/")) imageFile = imageFile.Substring(imageFile.LastIndexOf("/") + 1);

                                            // Posts the image bytes and file name to the button's
                                            // ActionController and keeps any CoreFileUploadID for
                                            // SetFormCollection.
                                            var response = await RequestManager.SendRequest<UIMobileRenderingResponse>(this.ViewModel.View, uibtn.ActionController, new RequestEntityBase(), false, null, null, resizedContent, imageFile);
                                            if (response.ResultDict.ContainsKey("CoreFileUploadID")) this.UploadedCoreFileUploadID = response.ResultDict["CoreFileUploadID"].ToString();
                                            this.ViewModel.View.IsBusy = false;
                                        }


                                    });

                                }
                            };

                            // Show returns before the user picks an image, and Success runs later,
                            // so this try only covers building and showing the cropper.
                            imageCropper.Show(this.ViewModel.View);

                        }
                        catch (Exception ex)
                        {
                            await this.ViewModel.View.DisplayAlert("", ex.Message, "Ok");
                        }
                    }
                    else
                    {

                        // Returns the text of the tapped option; cancelling matches neither
                        // branch, so imageFile stays null and nothing is uploaded.
                        var imageSource = await this.ViewModel.View.DisplayActionSheet(sourceText, cancelText, null, takePhotoText, pickPhotoText);

                        string Source = imageSource;

                        MediaFile imageFile = null;


                        if (Source == takePhotoText)
                        {
                            // When either check fails, an alert is shown and no photo is taken.
                            if (!CrossMedia.Current.IsCameraAvailable || !CrossMedia.Current.IsTakePhotoSupported)
                                await this.ViewModel.View.DisplayAlert(ML.GetText("KameraKullanilmiyor", false), "", ML.GetText("Tamam", false));
                            else
                            {
                                var PhotoSizeMobile = UIObjectModelHelper.GetItemSpecificJSONValue<long?>("PhotoSizeMobile", uibtn.ItemSpecificParamsJSON);

                                var photoSize = (PhotoSize)(int)(PhotoSizeMobile ?? (int)PhotoSize.Medium); // Default mediumdai
                                this.ViewModel.View.DontRefreshPageOnResume = true; //Kameradan çekilmiş  resmi albüme kaydeder
                                // Unlike the submit-button capture, this one also saves to the
                                // album with metadata.
                                imageFile = await CrossMedia.Current.TakePhotoAsync(new StoreCameraMediaOptions
                                {
                                    PhotoSize = photoSize, //custom, full, large, medium, small (default is medium)
                                    CompressionQuality = 90, //quality override (1-100, where 100 is uncompressed and default is 92)
                                    SaveToAlbum = true,
                                    SaveMetaData = true
                                });
                            }


                        }
                        else if (Source == pickPhotoText)
                        {
                            if (!CrossMedia.Current.IsPickPhotoSupported)
                                await this.ViewModel.View.DisplayAlert("Galeri kullanılamıyor", "", ML.GetText("Tamam", false));
                            else
                                imageFile = await CrossMedia.Current.PickPhotoAsync();

                        }

                        // Reached with null after a cancelled capture, an unsupported source or a
                        // dismissed sheet, and then nothing is sent.
                        if (imageFile != null)
                        {
                            var stream = imageFile.GetStream();
                            var imageFileName = imageFile.Path;
                            if (imageFileName.Contains("/")) imageFileName = imageFileName.Substring(imageFileName.LastIndexOf("/") + 1);

                            fileContent = stream.ConvertToByteArray();

                            if (fileContent != null)
                            {
                                // Sends the original bytes without resizing, unlike the cropped
                                // path.
                                var response = await RequestManager.SendRequest<UIMobileRenderingResponse>(this.ViewModel.View, uibtn.ActionController, new RequestEntityBase(), false, null, null, fileContent, imageFileName);
                                if (response.ResultDict.ContainsKey("CoreFileUploadID")) this.UploadedCoreFileUploadID = response.ResultDict["CoreFileUploadID"].ToString();
                                // Busy is cleared only when bytes were sent; earlier exits leave
                                // it unchanged.
                                this.ViewModel.View.IsBusy = false;
                            }
                        }


                    }


                }
            }
            else
            {
                if (uibtn != null)
                {
                    // Edit-mode form events run before navigation or filter submission.
                    var FormEditMode = this.ViewModel.GetContainerForm(uibtn);
                    if (FormEditMode is CYSANOR.UICorePortable.UIObjectModelItems.UIOMIFormEditMode)
                    {
                        this.EvaluateFormEvent(FormEditMode as CYSANOR.UICorePortable.UIObjectModelItems.UIOMIFormEditMode);
                    }
                }
           

                // A non-empty ActionController navigates to that URL; otherwise a button inside a
                // list filter closes the open slide menu and submits that filter by its code; any
                // other button does nothing more.
                if (!string.IsNullOrEmpty(uibtn.ActionController)) this.ViewModel.PageUrlChanged(uibtn.ActionController, false);
                else if (uibtn.Parent is CYSANOR.UICorePortable.UIObjectModelItems.UIOMIListFilter)
                {
                    if (this.ViewModel.View.SlideMenu != null && this.ViewModel.View.SlideMenu.IsShown) this.ViewModel.View.HideMenu();
                    this.ViewModel.ListFilterFormSubmit((uibtn.Parent as CYSANOR.UICorePortable.UIObjectModelItems.UIOMIListFilter).Code);
                }
            }



           

        }
        /// <summary>
        /// Adds nothing to the base end-render step.
        /// </summary>
        public override void EndRender(CYSANOR.UICorePortable.UIObjectModelItems.UIObjectModelItemBase uiomib, Layout<View> Container)
        {
            base.EndRender(uiomib, Container);
        }
    }
}
