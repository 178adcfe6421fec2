/*
 * Encodes a string as a 400 by 200 barcode bitmap, taking the format from its BarcodeFormat name;
 * Enum.Parse throws on an unknown name.
 */
using System;
using Android.Graphics;
using ZXing;
using ZXing.Common;

namespace MasterCard
{
    class BitmapResult
    {
        public Bitmap BarCoder(string code, string namber)
        {
            return new ZXing.Mobile.BarcodeWriter
            {
                Format = (BarcodeFormat)Enum.Parse(typeof(BarcodeFormat), code),
                Options = new EncodingOptions { Width = 400, Height = 200 }
            }.Write(namber);
        }
    }
}
