/*
 * Two activities collect a card's details and append them as one binary record to cards.txt in
 * local application data, then close the screen. CreationCardCode lets the user cycle a brand
 * image by tapping it and saves when Save is pressed. ScanResultBarcode reuses that screen and
 * fills in the format and number from DataCentr.ScanCode and ScanNamber.
 */
using System.Collections.Generic;
using System.IO;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Widget;

namespace MasterCard
{
    [Activity(Label = "@string/app_name", Theme = "@style/AppTheme", ScreenOrientation = ScreenOrientation.Portrait)]
    public class CreationCardCode : Activity
    {
        /// <summary>
        /// This is the format name saved with each record. It stays QR_CODE unless a subclass
        /// replaces it after base.OnCreate.
        /// </summary>
        protected string code = "QR_CODE";

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.creationcard);

            EditText etNamber = FindViewById<EditText>(Resource.Id.etNamber);
            ImageView imageBrend = FindViewById<ImageView>(Resource.Id.ivBrend);
            List<ImageBrend> brends = new List<ImageBrend>
            {
                new ImageBrend { image = Resource.Drawable.brend1 },
                new ImageBrend { image = Resource.Drawable.brend2 }
            };
            // Both click handlers share this index, so the saved image and index are the ones on
            // screen.
            int position = 0;
            imageBrend.SetImageResource(brends[position].image);
            imageBrend.Click += delegate
            {
                // Wraps around: with two brands, 0 goes to 1 and 1 goes back to 0.
                position = (position + 1) % brends.Count;
                imageBrend.SetImageResource(brends[position].image);
            };
            FindViewById<Button>(Resource.Id.btnSave).Click += delegate
            {
                // Only an empty number blocks saving; the other fields may be left empty.
                if (etNamber.Text.Length == 0)
                {
                    etNamber.Error = "Enter the card number";
                    return;
                }
                // One record, in the order MyCards reads it
                string pathFile = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), "cards.txt");
                // Append mode creates the file if it is missing and adds after earlier records.
                // BinaryWriter puts a length in front of each string, so a reader must take five
                // strings, the format string, and then two ints, in that order.
                using (BinaryWriter writer = new BinaryWriter(new FileStream(pathFile, FileMode.Append)))
                {
                    foreach (int id in new[] { Resource.Id.etCompany, Resource.Id.etName, Resource.Id.etFamily, Resource.Id.etInformation, Resource.Id.etNamber })
                        writer.Write(FindViewById<EditText>(id).Text);
                    writer.Write(code);
                    // Both the drawable resource id and its list index are stored.
                    writer.Write(brends[position].image);
                    writer.Write(position);
                }
                Finish();
            };
        }
    }
    [Activity(Label = "@string/app_name", Theme = "@style/AppTheme", ScreenOrientation = ScreenOrientation.Portrait)]
    public class ScanResultBarcode : CreationCardCode
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // The Save handler reads the field code only when clicked, so setting it here after
            // base.OnCreate changes what gets saved.
            code = DataCentr.ScanCode;
            FindViewById<EditText>(Resource.Id.etNamber).Text = DataCentr.ScanNamber;
        }
    }
}
