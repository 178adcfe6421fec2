// Stand-in for Android, Xamarin.Essentials and ZXing.Net.Mobile (what the app calls) and the phone.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using MasterCard;
using ZXing;

namespace Android.App
{
    public class ActivityAttribute : Attribute
    {
        public string Label, Theme;
        public bool MainLauncher;
        public ScreenOrientation ScreenOrientation;
    }
    public class Activity : Context
    {
        internal static List<Activity> Screens = new List<Activity>();
        internal View Content;
        /// <summary>
        /// Returns the activity itself, unlike Android, where Application gives the app's
        /// Application object.
        /// </summary>
        public Context Application => this;
        protected virtual void OnCreate(Bundle savedInstanceState) { }
        public void SetContentView(int layoutResID) => Content = LayoutInflater.From(this).Inflate(layoutResID, null, false);
        public void SetContentView(View view) => Content = view;
        public T FindViewById<T>(int id) where T : View => Content.FindViewById<T>(id);
        public void StartActivity(Intent intent)
        {
            // Creates the activity and runs OnCreate at once with a null bundle, unlike Android,
            // which starts activities asynchronously through the system.
            Screens.Add((Activity)Activator.CreateInstance(intent.Type));
            Screens.Last().OnCreate(null);
        }
        public void Finish() => Screens.Remove(this);
        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults) { }
    }

    static class Phone
    {
        static void Main(string[] args)
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", System.IO.Directory.CreateDirectory(args[0]).FullName);
            new Activity().StartActivity(new Intent(null, typeof(Phone).Assembly.GetTypes().First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true)));
            for (Activity top; (top = Activity.Screens.LastOrDefault()) != null; )
            {
                Console.WriteLine("== " + top.GetType().Name + "\n" + Lines(top.Content, "\n"));
                if (Console.ReadLine() is not string line)
                    return;
                string[] parts = line.Split('=', '#');
                TextView view = top.Content.Views.Find(v => v.Name == parts[0]);
                if (line == "back")
                    top.Finish();
                else if (parts.Length == 1)
                    view.PerformClick();
                else if (view is ListView list)
                    list.PerformItemClick(int.Parse(parts[1]));
                else
                    view.Text = parts[1];
            }
        }

        static string Lines(View screen, string separator) => string.Join(separator, screen.Views.Select(v => v.Name + ": " + v.Text
            + (v.Error == null ? "" : " (error: " + v.Error + ")")
            + (v is ListView list ? string.Concat(Enumerable.Range(0, list.Adapter.Count).Select(i => "\n  " + v.Name + "#" + i + ": " + Lines(list.Adapter.GetView(i, null, null), " | "))) : "")));

        public static string Name(Type resources, int id) => resources.GetFields().First(f => (int)f.GetValue(null) == id).Name;

        public static Result Read(byte[] pixels, int width, int height) => new BarcodeReaderGeneric().Decode(pixels, width, height, RGBLuminanceSource.BitmapFormat.BGRA32);
    }
}
namespace Android.Support.V7.App
{
    public class AppCompatActivity : Activity { }
}
namespace Android.Content
{
    public class Context { }
    public class Intent
    {
        public Type Type;
        public Intent(Context context, Type type) => Type = type;
    }
}
namespace Android.Content.PM
{
    public enum ScreenOrientation { Portrait }
    public enum Permission { Granted }
}
namespace Android.OS
{
    public class Bundle { }
}
namespace Android.Runtime
{
    public class GeneratedEnumAttribute : Attribute { }
}
namespace Android.Util { }
namespace Android.Graphics
{
    public class Bitmap
    {
        public ZXing.Rendering.PixelData Data;
    }
}
namespace Android.Views
{
    public class View
    {
        public int Id;
        public string Name;
        public List<TextView> Views = new List<TextView>();
        public event EventHandler Click;
        public void PerformClick() => Click?.Invoke(this, null);
        public T FindViewById<T>(int id) where T : View => Views.Find(v => v.Id == id) as T;
    }
    public class ViewGroup : View { }
    public class LayoutInflater
    {
        public static LayoutInflater From(Context context) => new LayoutInflater();
        /// <summary>
        /// Ignores root and attachToRoot and reads the layout XML at run time into a flat list of
        /// widgets holding only an id and text. Android's inflater instead builds the full view
        /// tree from compiled resources.
        /// </summary>
        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            XNamespace android = "http://schemas.android.com/apk/res/android";
            var view = new View();
            foreach (var element in XDocument.Load(AppContext.BaseDirectory + "Resources/layout/" + Phone.Name(typeof(Resource.Layout), resource) + ".xml").Descendants().Skip(1))
            {
                var widget = (TextView)Activator.CreateInstance(Type.GetType("Android.Widget." + element.Name.LocalName));
                widget.Name = element.Attribute(android + "id").Value.Substring(5);
                widget.Id = (int)typeof(Resource.Id).GetField(widget.Name).GetValue(null);
                widget.Text += (string)element.Attribute(android + "text");
                view.Views.Add(widget);
            }
            return view;
        }
    }
}
namespace Android.Widget
{
    public class TextView : View
    {
        public string Text = "", Error;
    }
    public class EditText : TextView { }
    public class Button : TextView { }
    public class ImageView : TextView
    {
        /// <summary>
        /// Stores the drawable's field name as text instead of showing an image, unlike Android.
        /// </summary>
        public void SetImageResource(int resId) => Text = Phone.Name(typeof(Resource.Drawable), resId);
        public void SetImageBitmap(Bitmap bm) => Text = Phone.Read(bm.Data.Pixels, bm.Data.Width, bm.Data.Height) is Result result ? result.BarcodeFormat + " " + result.Text : "unreadable";
    }
    public abstract class BaseAdapter
    {
        public abstract int Count { get; }
        public abstract long GetItemId(int position);
        public abstract View GetView(int position, View convertView, ViewGroup parent);
    }
    public abstract class BaseAdapter<T> : BaseAdapter
    {
        public abstract T this[int position] { get; }
    }
    public class AdapterView : TextView
    {
        public class ItemClickEventArgs : EventArgs
        {
            public int Position;
        }
    }
    public class ListView : AdapterView
    {
        public BaseAdapter Adapter;
        public event EventHandler<ItemClickEventArgs> ItemClick;
        public void PerformItemClick(int position) => ItemClick(this, new ItemClickEventArgs { Position = position });
    }
}
namespace Xamarin.Essentials
{
    public static class Platform
    {
        public static void Init(Activity activity, Bundle bundle) { }
        public static void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults) { }
    }
}
namespace ZXing.Mobile
{
    public class MobileBarcodeScanner
    {
        public static void Initialize(Context application) { }
        /// <summary>
        /// Decodes the file named by CAMERA_IMAGE and gives null when it can't read it.
        /// ZXing.Net.Mobile instead opens a camera scanning screen.
        /// </summary>
        public Task<Result> Scan()
        {
            var picture = SkiaSharp.SKBitmap.Decode(Environment.GetEnvironmentVariable("CAMERA_IMAGE") ?? "");
            return Task.FromResult(picture == null ? null : Phone.Read(picture.Bytes, picture.Width, picture.Height));
        }
    }
    public class BarcodeWriter : BarcodeWriterPixelData
    {
        public new Bitmap Write(string contents) => new Bitmap { Data = base.Write(contents) };
    }
}
