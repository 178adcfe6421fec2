/*
 * Shows the start screen with three buttons: one opens the saved-card list, one opens card
 * creation and one scans a barcode with the camera. A successful scan stores the decoded text and
 * format name in DataCentr's static fields and only then starts ScanResultBarcode, so those shared
 * fields are set before that activity runs. Xamarin.Essentials is initialised on creation and
 * receives permission results through the override below.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Widget;
using Android.Support.V7.App;
using Xamarin.Essentials;

namespace MasterCard
{
    [Activity(Label = "@string/app_name", Theme = "@style/AppTheme", MainLauncher = true, ScreenOrientation = ScreenOrientation.Portrait)]
    public class MainActivity : AppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Must run before any Xamarin.Essentials call so the library knows the current
            // activity.
            Platform.Init(this, savedInstanceState);
            // Set our view from the "main" layout resource
            SetContentView(Resource.Layout.activity_main);

            Button MyCard = FindViewById<Button>(Resource.Id.MyCard);
            Button CreateCard = FindViewById<Button>(Resource.Id.CreateCard);
            Button ScanCard = FindViewById<Button>(Resource.Id.ScanCard);

            MyCard.Click += delegate
            {
                var intent = new Android.Content.Intent(this, typeof(MyCards));
                StartActivity(intent);
            };
            CreateCard.Click += delegate
            {
                var intent = new Android.Content.Intent(this, typeof(CreationCardCode));
                StartActivity(intent);
            };
            ScanCard.Click += async delegate
            {
                // Initialised on each tap, just before the scanner is created.
                ZXing.Mobile.MobileBarcodeScanner.Initialize(Application);

                var scanner = new ZXing.Mobile.MobileBarcodeScanner();

                var result = await scanner.Scan();

                // With no result nothing is stored and no screen opens.
                if (result != null)
                {
                    DataCentr.ScanNamber = result.Text;
                    // Stores the format enum's name, for example QR_CODE, rather than its numeric
                    // value.
                    DataCentr.ScanCode = result.BarcodeFormat.ToString();
                    var intent = new Android.Content.Intent(this, typeof(ScanResultBarcode));
                    StartActivity(intent);
                }
            };
        }
        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Android.Content.PM.Permission[] grantResults)
        {
            // Passes permission answers on so Xamarin.Essentials requests waiting on them can
            // complete.
            Xamarin.Essentials.Platform.OnRequestPermissionsResult(requestCode, permissions, grantResults);

            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }
    }
}
