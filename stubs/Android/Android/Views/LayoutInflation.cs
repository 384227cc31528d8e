// Stand-in for Android's XML layout inflation (LayoutInflater.inflate over compiled layouts): reads the app's
// Resources/layout/NAME.axml, matches each element to a view class by name (Android.Widget, Android.Views,
// Android.Webkit, or a full class name of the app or this assembly), gives it its android:id through the
// app's generated VELRENIA.Resource+Id, and applies the plain attributes (text, hint, visibility, checked,
// enabled, input type, gravity). The framework's list-item layouts are built in code.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Util;
using Android.Widget;

namespace Android.Views
{
    public static class LayoutInflation
    {
        private static readonly XNamespace AndroidNs = "http://schemas.android.com/apk/res/android";

        /// <summary>The default AndroidHost.Inflater.</summary>
        public static View Inflate(Context context, int layoutId, ViewGroup root, bool attachToRoot)
        {
            View v = Marco(context, layoutId);
            if (v == null)
            {
                string name = ResourceTable.NameOf("Layout", layoutId)
                    ?? throw new Resources.NotFoundException("Layout resource ID #0x" + layoutId.ToString("x"));
                XElement raiz = Cargar(name);
                if (raiz.Name.LocalName == "merge")
                {
                    if (root == null || !attachToRoot) throw new InvalidOperationException("<merge /> can be used only with a valid ViewGroup root and attachToRoot=true");
                    foreach (var e in raiz.Elements()) Agregar(context, root, e);
                    return root;
                }
                v = Crear(context, raiz);
            }
            if (root != null && attachToRoot)
            {
                root.AddView(v);
                return root;
            }
            return v;
        }

        private static XElement Cargar(string name)
        {
            string dir = Path.Combine(AndroidHost.AppFolder, "Resources", "layout");
            string f = Path.Combine(dir, name + ".axml");
            if (!File.Exists(f)) f = Path.Combine(dir, name + ".xml");
            return XDocument.Load(f).Root;
        }

        /// <summary>The framework's layouts the app names (simple_spinner_item and the like): one TextView with id text1.</summary>
        private static View Marco(Context context, int layoutId)
        {
            if (layoutId == Android.Resource.Layout.SimpleSpinnerItem || layoutId == Android.Resource.Layout.SimpleSpinnerDropDownItem
                || layoutId == Android.Resource.Layout.SimpleListItem1 || layoutId == Android.Resource.Layout.SelectDialogItem)
                return new TextView(context) { Id = Android.Resource.Id.Text1 };
            if (layoutId == Android.Resource.Layout.SelectDialogSingleChoice || layoutId == Android.Resource.Layout.SimpleListItemSingleChoice
                || layoutId == Android.Resource.Layout.SimpleListItemMultipleChoice)
                return new CheckedTextView(context) { Id = Android.Resource.Id.Text1 };
            return null;
        }

        private static void Agregar(Context context, ViewGroup padre, XElement e)
        {
            switch (e.Name.LocalName)
            {
                case "include":
                    string layout = (string)e.Attribute("layout");
                    XElement inc = Cargar(layout.Substring(layout.IndexOf('/') + 1));
                    if (inc.Name.LocalName == "merge")
                    {
                        foreach (var h in inc.Elements()) Agregar(context, padre, h);
                        return;
                    }
                    View iv = Crear(context, inc);
                    string iid = (string)e.Attribute(AndroidNs + "id");
                    if (iid != null) iv.Id = IdDe(iid);
                    padre.AddView(iv);
                    return;
                case "requestFocus":
                    padre.RequestFocus();
                    return;
                case "fragment":
                    // A fragment tag is filled by the activity when it runs the fragment's class (none in this app's layouts).
                    var marco = new FrameLayout(context);
                    Atributos(marco, e);
                    padre.AddView(marco);
                    return;
            }
            padre.AddView(Crear(context, e));
        }

        private static View Crear(Context context, XElement e)
        {
            Type tipo = TipoDe(e.Name.LocalName == "view" ? (string)e.Attribute("class") : e.Name.LocalName);
            View v;
            var ctor2 = tipo.GetConstructor(new[] { typeof(Context), typeof(IAttributeSet) });
            if (ctor2 != null)
                v = (View)ctor2.Invoke(new object[] { context, new AttributeSet(e) });
            else
                v = (View)Activator.CreateInstance(tipo, context);
            Atributos(v, e);
            if (v is ViewGroup g && !(v is AdapterView))
                foreach (var h in e.Elements()) Agregar(context, g, h);
            return v;
        }

        private static readonly Dictionary<string, Type> tipos = new Dictionary<string, Type>();

        private static Type TipoDe(string name)
        {
            lock (tipos)
            {
                if (tipos.TryGetValue(name, out var t)) return t;
                Assembly propio = typeof(View).Assembly;
                if (name.Contains("."))
                {
                    t = AndroidHost.AppAssembly?.GetType(name, false, true) ?? propio.GetType(name, false, true);
                    if (t == null)
                        foreach (var a in AppDomain.CurrentDomain.GetAssemblies())
                            if ((t = a.GetType(name, false, true)) != null) break;
                    if (t == null)
                    {
                        // A library view named by its Java package (e.g. signaturecapture.library.X): match the .NET class by its simple name.
                        string simple = name.Substring(name.LastIndexOf('.') + 1);
                        foreach (var tt in propio.GetTypes())
                            if (tt.Name == simple && typeof(View).IsAssignableFrom(tt)) { t = tt; break; }
                    }
                }
                else
                    t = propio.GetType("Android.Widget." + name) ?? propio.GetType("Android.Views." + name) ?? propio.GetType("Android.Webkit." + name);
                if (t == null || !typeof(View).IsAssignableFrom(t))
                    throw new InvalidOperationException("Binary XML file: Error inflating class " + name);
                tipos[name] = t;
                return t;
            }
        }

        /// <summary>The id of "@+id/NAME", "@id/NAME" or "@android:id/NAME".</summary>
        internal static int IdDe(string valor)
        {
            string name = valor.Substring(valor.IndexOf('/') + 1);
            if (valor.StartsWith("@android:"))
            {
                FieldInfo f = typeof(Android.Resource.Id).GetField(Pascal(name));
                return f != null ? (int)f.GetValue(null) : 0;
            }
            return ResourceTable.IdOf("Id", name);
        }

        private static string Pascal(string s)
        {
            var partes = s.Split('_');
            for (int i = 0; i < partes.Length; i++)
                if (partes[i].Length > 0) partes[i] = char.ToUpperInvariant(partes[i][0]) + partes[i].Substring(1);
            return string.Concat(partes);
        }

        private static void Atributos(View v, XElement e)
        {
            foreach (XAttribute a in e.Attributes())
            {
                if (a.Name.Namespace != AndroidNs) continue;
                string val = a.Value;
                switch (a.Name.LocalName)
                {
                    case "id": v.Id = IdDe(val); break;
                    case "tag": v.Tag = ResourceTable.Resolve(val); break;
                    case "visibility": v.Visibility = val == "gone" ? ViewStates.Gone : val == "invisible" ? ViewStates.Invisible : ViewStates.Visible; break;
                    case "enabled": v.Enabled = val != "false"; break;
                    case "clickable": v.Clickable = val == "true"; break;
                    case "focusable": v.Focusable = val == "true"; break;
                    case "contentDescription": v.ContentDescription = ResourceTable.Resolve(val); break;
                    case "layout_width":
                    case "layout_height":
                        if (v.LayoutParameters == null)
                            v.LayoutParameters = new ViewGroup.LayoutParams(Medida((string)e.Attribute(AndroidNs + "layout_width")), Medida((string)e.Attribute(AndroidNs + "layout_height")));
                        break;
                }
                if (v is TextView tv)
                    switch (a.Name.LocalName)
                    {
                        case "text": tv.Text = ResourceTable.Resolve(val); break;
                        case "hint": tv.Hint = ResourceTable.Resolve(val); break;
                        case "inputType": tv.InputType = Entrada(val); break;
                        case "gravity": tv.Gravity = Gravedad(val); break;
                    }
                if (v is CompoundButton cb && a.Name.LocalName == "checked") cb.Checked = val == "true";
                if (v is ProgressBar pb)
                    switch (a.Name.LocalName)
                    {
                        case "max": pb.Max = int.Parse(val); break;
                        case "progress": pb.Progress = int.Parse(val); break;
                    }
                if (v is LinearLayout ll && a.Name.LocalName == "orientation") ll.Orientation = val == "horizontal" ? Orientation.Horizontal : Orientation.Vertical;
                if (v is ImageView iv && a.Name.LocalName == "src" && val.StartsWith("@drawable/")) iv.SetImageResource(ResourceTable.IdOf("Drawable", val.Substring(10)));
            }
        }

        private static int Medida(string s) => s == "match_parent" || s == "fill_parent" ? ViewGroup.LayoutParams.MatchParent : ViewGroup.LayoutParams.WrapContent;

        private static Android.Text.InputTypes Entrada(string s)
        {
            Android.Text.InputTypes r = 0;
            foreach (var p in s.Split('|'))
                switch (p.Trim())
                {
                    case "text": r |= Android.Text.InputTypes.ClassText; break;
                    case "textMultiLine": r |= Android.Text.InputTypes.ClassText | Android.Text.InputTypes.TextFlagMultiLine; break;
                    case "textPassword": r |= Android.Text.InputTypes.ClassText | Android.Text.InputTypes.TextVariationPassword; break;
                    case "number": r |= Android.Text.InputTypes.ClassNumber; break;
                    case "numberDecimal": r |= Android.Text.InputTypes.ClassNumber | Android.Text.InputTypes.NumberFlagDecimal; break;
                    case "numberSigned": r |= Android.Text.InputTypes.ClassNumber | Android.Text.InputTypes.NumberFlagSigned; break;
                    case "phone": r |= Android.Text.InputTypes.ClassPhone; break;
                    case "datetime": r |= Android.Text.InputTypes.ClassDatetime; break;
                    default: r |= Android.Text.InputTypes.ClassText; break;
                }
            return r;
        }

        private static GravityFlags Gravedad(string s)
        {
            GravityFlags r = 0;
            foreach (var p in s.Split('|'))
                switch (p.Trim())
                {
                    case "center": r |= GravityFlags.Center; break;
                    case "center_vertical": r |= GravityFlags.CenterVertical; break;
                    case "center_horizontal": r |= GravityFlags.CenterHorizontal; break;
                    case "right": case "end": r |= GravityFlags.Right; break;
                    case "left": case "start": r |= GravityFlags.Left; break;
                    case "top": r |= GravityFlags.Top; break;
                    case "bottom": r |= GravityFlags.Bottom; break;
                }
            return r;
        }

        /// <summary>The element's attributes as a view constructor gets them.</summary>
        private sealed class AttributeSet : Java.Lang.Object, IAttributeSet
        {
            private readonly XElement e;

            public AttributeSet(XElement e)
            {
                this.e = e;
            }

            public int AttributeCount => new List<XAttribute>(e.Attributes()).Count;

            public string GetAttributeValue(string namespaceUri, string name) => (string)e.Attribute(XName.Get(name, namespaceUri ?? ""));
        }
    }
}
