/*
 * Loads every saved card from the app's local data folder, lists them, and opens a single card on
 * tap. OnCreate reads each *.txt file as a run of binary records into one list, stores that list
 * in DataCentr.Cards and binds it through MyCardAdapter. A tap stores the list position in
 * DataCentr.CardNamber and starts ActivityCard, which rebuilds that one card's view with the same
 * adapter from those shared fields, so MyCards must fill them first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace MasterCard
{
    [Activity(Label = "@string/app_name", Theme = "@style/AppTheme", ScreenOrientation = ScreenOrientation.Portrait)]
    public class MyCards : Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.mycards);

            ListView ListView1 = FindViewById<ListView>(Resource.Id.listView1);
            List<DataCard> data = new List<DataCard>();

            // Appends records until the stream ends; each record is six length-prefixed strings
            // followed by two Int32 values, so a file cut off mid-record makes ReadString or
            // ReadInt32 throw.
            void ReadFile(string pathFile)
            {
                FileStream fstream = File.OpenRead(pathFile);
                BinaryReader reader = new BinaryReader(fstream);

                while (reader.BaseStream.Position != reader.BaseStream.Length)
                {
                    data.Add(new DataCard
                    {
                        company = reader.ReadString(),
                        name = reader.ReadString(),
                        family = reader.ReadString(),
                        information = reader.ReadString(),
                        namber = reader.ReadString(),
                        code = reader.ReadString(),
                        image = reader.ReadInt32(),
                        position = reader.ReadInt32()
                    });
                }
                fstream.Close();
            }
            // All matching files feed the same list, so a list position counts across files in the
            // order GetFiles returns them; an empty folder gives an empty list.
            DirectoryInfo dirInfo = new DirectoryInfo(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData));
            foreach (FileInfo file in dirInfo.GetFiles("*.txt"))
            {
                ReadFile(file.ToString());
            }

            // Shared statically so ActivityCard can reach the same cards without passing them in
            // the intent.
            DataCentr.Cards = data;
            MyCardAdapter adapter = new MyCardAdapter(this, data);
            ListView1.Adapter = adapter;

            // Click list
            ListView1.ItemClick += ListView1_ItemClick;
        }
        //Обработчик события нажатия на элемент ListView
        void ListView1_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            // The position indexes DataCentr.Cards, which holds the same list the adapter shows.
            DataCentr.CardNamber = e.Position;
            var intent = new Intent(this, typeof(ActivityCard));
            StartActivity(intent);
        }
    }
    [Activity(Label = "@string/app_name", Theme = "@style/AppTheme", ScreenOrientation = ScreenOrientation.Portrait)]
    public class ActivityCard : Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // The single card's inflated row becomes the whole screen; it relies on Cards and
            // CardNamber still holding what MyCards set.
            SetContentView(new MyCardAdapter(this, DataCentr.Cards).GetView(DataCentr.CardNamber, null, null));
        }
    }
    class MyCardAdapter : BaseAdapter<DataCard>
    {
        List<DataCard> list;
        Context context;
        public MyCardAdapter(Context context, List<DataCard> list)
        {
            this.list = list;
            this.context = context;
        }
        public override int Count => list.Count;

        public override long GetItemId(int position)
        {
            // Items have no own id, so the list index serves as one.
            return position;
        }
        public override DataCard this[int position] => list[position];
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // A fresh row is inflated on every call and convertView and parent are not used, which
            // lets ActivityCard pass null for both.
            View view = LayoutInflater.From(context).Inflate(Resource.Layout.itemslist, null, false);

            TextView txtCom = view.FindViewById<TextView>(Resource.Id.tvCompany);
            TextView txtName = view.FindViewById<TextView>(Resource.Id.tvName);
            TextView txtEmail = view.FindViewById<TextView>(Resource.Id.tvEmail);
            TextView txtAbout = view.FindViewById<TextView>(Resource.Id.tvAbout);
            TextView txtTel = view.FindViewById<TextView>(Resource.Id.textViewTel);

            ImageView imageBrend = view.FindViewById<ImageView>(Resource.Id.ivBrend);
            ImageView imageQR = view.FindViewById<ImageView>(Resource.Id.ivCodeQR);

            txtCom.Text = list[position].company;
            txtName.Text = list[position].name;
            txtEmail.Text = list[position].family;
            txtAbout.Text = list[position].information;
            txtTel.Text = list[position].namber;

            BitmapResult brResult = new BitmapResult();
            imageBrend.SetImageResource(list[position].image);
            // The barcode bitmap is built from the stored format name and the card's number text.
            imageQR.SetImageBitmap(brResult.BarCoder(list[position].code, list[position].namber));
            return view;
        }
    }
}
