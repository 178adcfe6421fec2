namespace MasterCard
{
    public class Resource
    {
        public class Drawable
        {
            public const int brend1 = 0x7f020000;
            public const int brend2 = 0x7f020001;
        }
        public class Id
        {
            public const int MyCard = 0x7f030000;
            public const int CreateCard = 0x7f030001;
            public const int ScanCard = 0x7f030002;
            public const int listView1 = 0x7f030003;
            public const int ivBrend = 0x7f030004;
            public const int tvCompany = 0x7f030005;
            public const int tvName = 0x7f030006;
            public const int tvEmail = 0x7f030007;
            public const int tvAbout = 0x7f030008;
            public const int textViewTel = 0x7f030009;
            public const int ivCodeQR = 0x7f03000a;
            public const int etCompany = 0x7f03000b;
            public const int etName = 0x7f03000c;
            public const int etFamily = 0x7f03000d;
            public const int etInformation = 0x7f03000e;
            public const int etNamber = 0x7f03000f;
            public const int btnSave = 0x7f030010;
        }
        public class Layout
        {
            public const int activity_main = 0x7f040000;
            public const int creationcard = 0x7f040001;
            public const int itemslist = 0x7f040002;
            public const int mycards = 0x7f040003;
        }
    }
}
