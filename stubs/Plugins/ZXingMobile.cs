// Stand-in for ZXing.Mobile (ZXing.Net.Mobile): the camera barcode scanner. A scan asks the phone
// for a "scan" request, answered with the code's text (null when cancelled). The ZXing.Result comes
// from the real ZXing.Net; the phone's answer gives no raw bytes and no barcode format, so those
// are left empty.
using System.Threading.Tasks;
using PhoneDevice;
using ZXing;

namespace ZXing.Mobile
{
    /// <summary>
    /// Scans one barcode with the device's camera.
    /// </summary>
    public class MobileBarcodeScanner
    {
        /// <summary>
        /// The scanned code; null when the user cancels.
        /// </summary>
        public async Task<Result> Scan()
        {
            string text = await Phone.Request("scan", "barcode");
            if (text == null)
            {
                return null;
            }
            return new Result(text, null, new ResultPoint[0], default(BarcodeFormat));
        }
    }
}
