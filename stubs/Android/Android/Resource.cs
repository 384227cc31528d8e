// Stand-in for Android.Resource of Mono.Android: the framework's own resource ids the app names
// (list-item layouts, the text1 id inside them, the OK/Cancel strings). Values are Android's.
namespace Android
{
    public sealed class Resource
    {
        public sealed class Layout
        {
            public const int SimpleListItem1 = 17367043;
            public const int SimpleListItemSingleChoice = 17367055;
            public const int SimpleListItemMultipleChoice = 17367056;
            public const int SimpleSpinnerItem = 17367048;
            public const int SimpleSpinnerDropDownItem = 17367049;
            public const int SelectDialogItem = 17367057;
            public const int SelectDialogSingleChoice = 17367058;
        }

        public sealed class Id
        {
            public const int Text1 = 16908308;
            public const int Content = 16908290;
            public const int Empty = 16908292;
            public const int List = 16908298;
            public const int Tabhost = 16908306;
            public const int Tabcontent = 16908305;
            public const int Tabs = 16908307;
        }

        public sealed class String
        {
            public const int Ok = 17039370;
            public const int Cancel = 17039360;
        }
    }
}
