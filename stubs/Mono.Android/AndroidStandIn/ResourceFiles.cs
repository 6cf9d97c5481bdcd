// Stand-in for Xamarin.Android's Mono.Android: the resource system. The app's Resource class (found by reflection)
// maps ids to names; layouts, menus, raw files and strings are read from <AppContext.BaseDirectory>/Resources, the
// package data from <AppContext.BaseDirectory>/Properties/AndroidManifest.xml.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Text;
using Android.Views;
using Android.Widget;

namespace AndroidStandIn
{
    /// <summary>The names and ids of one app's Resource class (nested classes Id, Layout, Menu, Drawable, Raw, Style, String).</summary>
    internal sealed class ResourceTable
    {
        private static readonly Dictionary<Assembly, ResourceTable> cache = new Dictionary<Assembly, ResourceTable>();
        private static readonly ResourceTable empty = new ResourceTable(null);
        private static readonly Dictionary<string, int> frameworkIds = new Dictionary<string, int>
        {
            ["checkbox"] = 16908289, ["content"] = 16908290, ["edit"] = 16908291, ["empty"] = 16908292,
            ["icon"] = 16908294, ["list"] = 16908298, ["message"] = 16908299, ["progress"] = 16908301,
            ["summary"] = 16908304, ["tabcontent"] = 16908305, ["tabhost"] = 16908306, ["tabs"] = 16908307,
            ["text1"] = 16908308, ["text2"] = 16908309, ["title"] = 16908310, ["button1"] = 16908313,
            ["button2"] = 16908314, ["button3"] = 16908315,
        };
        private static int nextFrameworkId = 0x01027000;
        private static int nextSyntheticId = 0x7f7f0000;

        private readonly Dictionary<string, Dictionary<string, int>> byName = new Dictionary<string, Dictionary<string, int>>();
        private readonly Dictionary<string, Dictionary<int, string>> byId = new Dictionary<string, Dictionary<int, string>>();

        private ResourceTable(Type resourceClass)
        {
            if (resourceClass == null) return;
            foreach (Type nested in resourceClass.GetNestedTypes(BindingFlags.Public | BindingFlags.NonPublic))
            {
                var names = new Dictionary<string, int>(StringComparer.Ordinal);
                var ids = new Dictionary<int, string>();
                foreach (FieldInfo f in nested.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static))
                {
                    if (f.FieldType != typeof(int)) continue;
                    int value;
                    try
                    {
                        value = f.IsLiteral ? (int)f.GetRawConstantValue() : (int)f.GetValue(null);
                    }
                    catch (Exception)
                    {
                        continue;
                    }
                    names[f.Name] = value;
                    if (!ids.ContainsKey(value)) ids[value] = f.Name;
                }
                byName[nested.Name] = names;
                byId[nested.Name] = ids;
            }
        }

        public static bool HasResourceClass(Assembly assembly) => FindResourceClass(assembly) != null;

        private static Type FindResourceClass(Assembly assembly)
        {
            if (assembly == null || assembly == typeof(ResourceTable).Assembly || assembly.IsDynamic) return null;
            Type[] types;
            try
            {
                types = assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                types = e.Types.Where(t => t != null).ToArray();
            }
            return types.FirstOrDefault(t => t.Name == "Resource" && !t.IsNested
                && t.GetNestedType("Layout", BindingFlags.Public | BindingFlags.NonPublic) != null);
        }

        public static ResourceTable For(Assembly assembly)
        {
            if (assembly == null) return empty;
            lock (cache)
            {
                if (!cache.TryGetValue(assembly, out ResourceTable table))
                {
                    Type t = FindResourceClass(assembly);
                    table = t == null ? empty : new ResourceTable(t);
                    cache[assembly] = table;
                }
                return table;
            }
        }

        public static ResourceTable For(Context context)
        {
            ResourceTable t = For(context?.ResourceAssembly ?? Host.AppAssembly);
            if (t == empty && Host.AppAssembly != null) t = For(Host.AppAssembly);
            return t;
        }

        /// <summary>The field name of an id in a nested class ("Id", "Layout", ...), or null.</summary>
        public string Name(string kind, int id)
        {
            lock (byId)
                return byId.TryGetValue(kind, out Dictionary<int, string> ids) && ids.TryGetValue(id, out string name) ? name : null;
        }

        public int? Id(string kind, string name)
        {
            lock (byId)
                return byName.TryGetValue(kind, out Dictionary<string, int> names) && names.TryGetValue(name, out int id) ? id : (int?)null;
        }

        /// <summary>The id of a view id name; a name the Resource class lacks gets an id of its own, so it can be printed.</summary>
        public int ViewId(string name)
        {
            int? id = Id("Id", name);
            if (id.HasValue) return id.Value;
            lock (byId)
            {
                if (!byName.TryGetValue("Id", out Dictionary<string, int> names))
                {
                    byName["Id"] = names = new Dictionary<string, int>(StringComparer.Ordinal);
                    byId["Id"] = new Dictionary<int, string>();
                }
                if (names.TryGetValue(name, out int known)) return known;
                // A view id name that the Resource class lacks gets a number made here at run
                // time. On Android, every @id gets its number when the app is built.
                int made = nextSyntheticId++;
                names[name] = made;
                byId["Id"][made] = name;
                return made;
            }
        }

        public static int FrameworkId(string name)
        {
            lock (frameworkIds)
            {
                // A name missing from the table gets the next number from nextFrameworkId here. On
                // Android, android.R.id is a fixed set, and an unknown @android:id fails the
                // build.
                if (!frameworkIds.TryGetValue(name, out int id)) frameworkIds[name] = id = nextFrameworkId++;
                return id;
            }
        }

        public static string FrameworkName(int id)
        {
            lock (frameworkIds)
                foreach (KeyValuePair<string, int> p in frameworkIds)
                    if (p.Value == id) return p.Key;
            return null;
        }
    }

    /// <summary>Package name, version and label from Properties/AndroidManifest.xml.</summary>
    internal sealed class AppManifest
    {
        private static AppManifest current;

        public string Package { get; private set; }
        public int VersionCode { get; private set; } = 1;
        public string VersionName { get; private set; } = "1.0";
        public string Label { get; private set; }

        public static AppManifest Current
        {
            get
            {
                AppManifest m = current;
                if (m == null) current = m = Read();
                return m;
            }
        }

        public static void Forget() => current = null;

        private static AppManifest Read()
        {
            var m = new AppManifest();
            string path = System.IO.Path.Combine(AppContext.BaseDirectory, "Properties", "AndroidManifest.xml");
            if (File.Exists(path))
            {
                XElement root = XDocument.Load(path).Root;
                m.Package = (string)root.Attribute("package");
                string code = ResourceFiles.AndroidAttr(root, "versionCode");
                if (code != null) m.VersionCode = int.Parse(code, CultureInfo.InvariantCulture);
                m.VersionName = ResourceFiles.AndroidAttr(root, "versionName") ?? m.VersionName;
                XElement app = root.Elements().FirstOrDefault(e => e.Name.LocalName == "application");
                string label = app == null ? null : ResourceFiles.AndroidAttr(app, "label");
                if (label != null) m.Label = ResourceFiles.ResolveText(null, label);
            }
            // Without a manifest or a package attribute, the package is the app assembly's name in
            // lower case, or "app" if there is none. A real Android app always takes its package
            // from the manifest.
            if (m.Package == null) m.Package = Host.AppAssembly?.GetName().Name?.ToLowerInvariant() ?? "app";
            return m;
        }
    }

    /// <summary>Reads the app's resource files and builds views and menus from them.</summary>
    internal static class ResourceFiles
    {
        private const string AndroidNs = "http://schemas.android.com/apk/res/android";

        private static string ResourcesDir => System.IO.Path.Combine(AppContext.BaseDirectory, "Resources");

        internal static string AndroidAttr(XElement e, string name)
        {
            // An attribute without the android namespace is accepted too. Android reads android:
            // attributes only by that namespace.
            XAttribute a = e.Attribute(XName.Get(name, AndroidNs)) ?? e.Attribute(name);
            return a?.Value;
        }

        private static Resources.NotFoundException NotFound(int id) =>
            new Resources.NotFoundException("Resource ID #0x" + id.ToString("x"));

        /// <summary>Resources/FOLDER/NAME.* (exact name first, then ignoring case; also directly in Resources/).</summary>
        private static string FindFile(string folder, string name, string extension)
        {
            // Files are also looked for directly in Resources/ and matched ignoring case.
            // Android's compiled resources are found by id and are not matched this way.
            foreach (string dir in new[] { System.IO.Path.Combine(ResourcesDir, folder), ResourcesDir })
            {
                if (!Directory.Exists(dir)) continue;
                if (extension != null)
                {
                    string exact = System.IO.Path.Combine(dir, name + extension);
                    if (File.Exists(exact)) return exact;
                }
                string[] files = Directory.GetFiles(dir);
                Array.Sort(files, StringComparer.Ordinal);
                string hit = files.FirstOrDefault(f => System.IO.Path.GetFileNameWithoutExtension(f) == name
                        && (extension == null || System.IO.Path.GetExtension(f) == extension))
                    ?? files.FirstOrDefault(f => string.Equals(System.IO.Path.GetFileNameWithoutExtension(f), name, StringComparison.OrdinalIgnoreCase)
                        && (extension == null || string.Equals(System.IO.Path.GetExtension(f), extension, StringComparison.OrdinalIgnoreCase)));
                if (hit != null) return hit;
            }
            return null;
        }

        // ---- strings ----

        private static Dictionary<string, string> strings;

        /// <summary>The &lt;string name="..."&gt; entries of Resources/values/*.xml, if there are any.</summary>
        private static Dictionary<string, string> Strings
        {
            get
            {
                Dictionary<string, string> s = strings;
                if (s != null) return s;
                s = new Dictionary<string, string>(StringComparer.Ordinal);
                // Only Resources/values is read, so qualified folders such as values-de never
                // apply, and Unescape handles just four escapes. Android picks values by
                // configuration.
                string dir = System.IO.Path.Combine(ResourcesDir, "values");
                if (Directory.Exists(dir))
                    foreach (string file in Directory.GetFiles(dir, "*.xml"))
                        foreach (XElement e in XDocument.Load(file).Root.Elements().Where(x => x.Name.LocalName == "string"))
                        {
                            string n = (string)e.Attribute("name");
                            if (n != null) s[n] = Unescape(e.Value);
                        }
                return strings = s;
            }
        }

        public static string GetString(Context context, int id)
        {
            string name = ResourceTable.For(context).Name("String", id);
            if (name != null && Strings.TryGetValue(name, out string text)) return text;
            throw new Resources.NotFoundException("String resource ID #0x" + id.ToString("x"));
        }

        /// <summary>A text attribute: @string/NAME is looked up in Resources/values, else kept as written.</summary>
        internal static string ResolveText(ResourceTable table, string value)
        {
            if (value == null) return null;
            // A @string/NAME missing from values, or any other kind of reference, stays as the
            // written text. Android's build rejects an unknown reference.
            if (value.StartsWith("@string/", StringComparison.Ordinal) && Strings.TryGetValue(value.Substring(8), out string s)) return s;
            return Unescape(value);
        }

        private static string Unescape(string value) =>
            value.Replace("\\n", "\n").Replace("\\t", "\t").Replace("\\'", "'").Replace("\\\"", "\"");

        // ---- raw ----

        public static string RawFile(Context context, int id)
        {
            string name = ResourceTable.For(context).Name("Raw", id) ?? throw NotFound(id);
            return FindFile("raw", name, null) ?? throw new Resources.NotFoundException("File res/raw/" + name + " from resource ID #0x" + id.ToString("x"));
        }

        // ---- menus ----

        public static void InflateMenu(Context context, int menuRes, Android.Views.Menu menu)
        {
            ResourceTable table = ResourceTable.For(context);
            string folder = "menu";
            string name = table.Name("Menu", menuRes);
            if (name == null)
            {
                folder = "layout";
                name = table.Name("Layout", menuRes) ?? throw NotFound(menuRes);
            }
            string file = FindFile(folder, name, ".xml") ?? throw new Resources.NotFoundException("File res/" + folder + "/" + name + ".xml from resource ID #0x" + menuRes.ToString("x"));
            AddMenuItems(XDocument.Load(file).Root, menu, table, true, true);
        }

        private static void AddMenuItems(XElement parent, Android.Views.Menu menu, ResourceTable table, bool enabled, bool visible)
        {
            foreach (XElement e in parent.Elements())
            {
                switch (e.Name.LocalName)
                {
                    case "item":
                        string idRef = AndroidAttr(e, "id");
                        int id = idRef == null ? 0 : IdOfReference(table, idRef);
                        int order = int.TryParse(AndroidAttr(e, "orderInCategory"), NumberStyles.Integer, CultureInfo.InvariantCulture, out int o) ? o : 0;
                        // Only id, orderInCategory, title, enabled and visible are read. Icon,
                        // checkable, showAsAction and other item attributes are ignored, unlike
                        // Android's MenuInflater.
                        IMenuItem item = menu.AddItem(id, ResolveText(table, AndroidAttr(e, "title")) ?? "", order);
                        item.SetEnabled(Bool(AndroidAttr(e, "enabled"), enabled));
                        item.SetVisible(Bool(AndroidAttr(e, "visible"), visible));
                        // A sub-menu's items follow their item in the same list.
                        foreach (XElement sub in e.Elements().Where(x => x.Name.LocalName == "menu"))
                            AddMenuItems(sub, menu, table, enabled, visible);
                        break;
                    case "group":
                        AddMenuItems(e, menu, table, Bool(AndroidAttr(e, "enabled"), enabled), Bool(AndroidAttr(e, "visible"), visible));
                        break;
                    case "menu":
                        AddMenuItems(e, menu, table, enabled, visible);
                        break;
                }
            }
        }

        private static bool Bool(string value, bool fallback) =>
            value == null ? fallback : string.Equals(value, "true", StringComparison.OrdinalIgnoreCase);

        private static int IdOfReference(ResourceTable table, string reference)
        {
            int slash = reference.IndexOf('/');
            string name = slash >= 0 ? reference.Substring(slash + 1) : reference;
            if (reference.StartsWith("@android:", StringComparison.Ordinal)) return ResourceTable.FrameworkId(name);
            return table.ViewId(name);
        }

        // ---- layouts ----

        private sealed class InflateState
        {
            public Context Context;
            public ResourceTable Table;
            public View FocusTarget;
        }

        public static View InflateLayout(Context context, int layoutId, ViewGroup root, bool attachToRoot)
        {
            ResourceTable table = ResourceTable.For(context);
            var state = new InflateState { Context = context, Table = table };
            XElement top = LoadLayout(table, layoutId);
            View result;
            if (top.Name.LocalName == "merge")
            {
                if (root == null || !attachToRoot)
                    throw new Android.Views.InflateException("<merge /> can be used only with a valid ViewGroup root and attachToRoot=true");
                AddChildren(top, root, state);
                result = root;
            }
            else
            {
                View view = CreateView(top, state);
                if (root != null)
                {
                    ViewGroup.LayoutParams p = ParamsFor(root, top);
                    if (attachToRoot) root.AddView(view, p);
                    else view.LayoutParameters = p;
                }
                result = attachToRoot && root != null ? root : view;
            }
            state.FocusTarget?.RequestFocus();
            return result;
        }

        private static XElement LoadLayout(ResourceTable table, int layoutId)
        {
            string name = table.Name("Layout", layoutId) ?? throw NotFound(layoutId);
            string file = FindFile("layout", name, ".xml")
                ?? throw new Resources.NotFoundException("File res/layout/" + name + ".xml from xml type layout resource ID #0x" + layoutId.ToString("x"));
            return XDocument.Load(file).Root;
        }

        private static string ElementName(XElement e)
        {
            string name = e.Name.LocalName;
            if (name == "view") name = (string)e.Attribute("class") ?? name;
            int dot = name.LastIndexOf('.');
            if (dot >= 0) name = name.Substring(dot + 1);
            if (name.StartsWith("AppCompat", StringComparison.Ordinal) && name.Length > 9) name = name.Substring(9);
            return name;
        }

        private static void AddChildren(XElement parentElement, ViewGroup parent, InflateState state)
        {
            foreach (XElement e in parentElement.Elements())
            {
                string tag = ElementName(e);
                if (tag == "requestFocus")
                {
                    state.FocusTarget = parent;
                }
                else if (tag == "include")
                {
                    Include(e, parent, state);
                }
                else if (tag != "merge")
                {
                    View v = CreateView(e, state);
                    parent.AddView(v, ParamsFor(parent, e));
                }
            }
        }

        private static void Include(XElement include, ViewGroup parent, InflateState state)
        {
            string layout = (string)include.Attribute("layout") ?? AndroidAttr(include, "layout");
            if (layout == null) throw new Android.Views.InflateException("You must specify a layout in the include tag: <include layout=\"@layout/layoutID\" />");
            string name = layout.Substring(layout.IndexOf('/') + 1);
            int layoutId = state.Table.Id("Layout", name) ?? throw new Android.Views.InflateException("You must specify a valid layout reference. The layout ID " + layout + " is not valid.");
            XElement top = LoadLayout(state.Table, layoutId);
            if (top.Name.LocalName == "merge")
            {
                AddChildren(top, parent, state);
                return;
            }
            View v = CreateView(top, state);
            string id = AndroidAttr(include, "id");
            if (id != null) v.Id = IdOfReference(state.Table, id);
            string visibility = AndroidAttr(include, "visibility");
            if (visibility != null) v.Visibility = ParseVisibility(visibility);
            XElement paramsSource = AndroidAttr(include, "layout_width") != null && AndroidAttr(include, "layout_height") != null ? include : top;
            parent.AddView(v, ParamsFor(parent, paramsSource));
        }

        private static View CreateView(XElement e, InflateState state)
        {
            string tag = ElementName(e);
            bool hasChildren = e.Elements().Any(c => c.Name.LocalName != "requestFocus");
            View view = NewView(tag, hasChildren, state.Context);
            ApplyAttributes(view, e, state);
            if (view is ViewGroup group) AddChildren(e, group, state);
            else if (e.Elements().Any(c => c.Name.LocalName == "requestFocus")) state.FocusTarget = view;
            return view;
        }

        private static View NewView(string tag, bool hasChildren, Context c)
        {
            switch (tag)
            {
                case "LinearLayout": case "LinearLayoutCompat": return new LinearLayout(c);
                case "RelativeLayout": case "ConstraintLayout": case "CoordinatorLayout": return new RelativeLayout(c);
                case "FrameLayout": return new FrameLayout(c);
                case "ScrollView": case "HorizontalScrollView": case "NestedScrollView": return new ScrollView(c);
                case "TableLayout": return new TableLayout(c);
                case "TableRow": return new TableRow(c);
                case "RadioGroup": return new RadioGroup(c);
                case "TabHost": return new TabHost(c);
                case "TabWidget": return new TabWidget(c);
                case "DatePicker": return new DatePicker(c);
                case "ListView": case "GridView": return new ListView(c);
                case "Spinner": return new Spinner(c);
                case "TextView": case "CheckedTextView": return new TextView(c);
                case "EditText": case "TextInputEditText": return new EditText(c);
                case "AutoCompleteTextView": case "MultiAutoCompleteTextView": return new AutoCompleteTextView(c);
                case "Button": return new Button(c);
                case "ImageButton": return new ImageButton(c);
                case "ImageView": return new ImageView(c);
                case "CheckBox": return new CheckBox(c);
                case "RadioButton": return new RadioButton(c);
                case "ToggleButton": return new ToggleButton(c);
                case "Switch": case "SwitchCompat": return new CompoundButton(c);
                case "View": case "Space": return new View(c);
                // A tag not listed here becomes a plain ViewGroup or View, and some listed ones,
                // such as ConstraintLayout, GridView and Switch, map to simpler classes. Android's
                // LayoutInflater creates the named class or throws InflateException.
                default: return hasChildren ? new ViewGroup(c) : new View(c);
            }
        }

        private static void ApplyAttributes(View view, XElement e, InflateState state)
        {
            foreach (XAttribute a in e.Attributes())
            {
                if (a.IsNamespaceDeclaration || (a.Name.NamespaceName != AndroidNs && a.Name.NamespaceName.Length != 0)) continue;
                string v = a.Value;
                // Attributes not handled in this switch, such as onClick, style or padding, have
                // no effect here, while Android applies them.
                switch (a.Name.LocalName)
                {
                    case "id":
                        view.Id = IdOfReference(state.Table, v);
                        break;
                    case "text":
                        if (view is TextView tv) tv.SetTextQuietly(ResolveText(state.Table, v));
                        break;
                    case "hint":
                        if (view is TextView th) th.Hint = ResolveText(state.Table, v);
                        break;
                    case "visibility":
                        view.Visibility = ParseVisibility(v);
                        break;
                    case "enabled":
                        view.Enabled = Bool(v, true);
                        break;
                    case "checked":
                        if (view is CompoundButton cb) cb.Checked = Bool(v, false);
                        break;
                    case "inputType":
                        if (view is TextView ti) ti.InputType = ParseInputType(v);
                        break;
                    case "focusable":
                        view.Focusable = Bool(v, view.Focusable);
                        break;
                    case "focusableInTouchMode":
                        view.FocusableInTouchMode = Bool(v, view.FocusableInTouchMode);
                        break;
                    case "textOn":
                        if (view is ToggleButton on) on.TextOn = ResolveText(state.Table, v);
                        break;
                    case "textOff":
                        if (view is ToggleButton off) off.TextOff = ResolveText(state.Table, v);
                        break;
                    case "src":
                        int? image = DrawableRef(state.Table, v);
                        if (view is ImageView iv && image.HasValue) iv.SetImageResource(image.Value);
                        break;
                    case "background":
                        if (v.StartsWith("#", StringComparison.Ordinal)) view.SetBackgroundColor(ParseColor(v));
                        else if (DrawableRef(state.Table, v) is int bg) view.SetBackgroundResource(bg);
                        break;
                    case "textColor":
                        // Only #color values are set, and a @color reference is ignored. Android
                        // resolves such a reference.
                        if (view is TextView tc && v.StartsWith("#", StringComparison.Ordinal)) tc.SetTextColor(ParseColor(v));
                        break;
                    case "gravity":
                        if (view is TextView tg) tg.Gravity = ParseGravity(v);
                        break;
                    case "tag":
                        view.Tag = v;
                        break;
                }
            }
        }

        private static int? DrawableRef(ResourceTable table, string value)
        {
            if (!value.StartsWith("@drawable/", StringComparison.Ordinal) && !value.StartsWith("@mipmap/", StringComparison.Ordinal)) return null;
            string name = value.Substring(value.IndexOf('/') + 1);
            return table.Id("Drawable", name) ?? table.Id("Mipmap", name);
        }

        private static Color ParseColor(string v)
        {
            // #RGB and #ARGB are short forms of #RRGGBB and #AARRGGBB.
            if (v.Length == 4 || v.Length == 5)
                v = "#" + string.Concat(v.Substring(1).Select(ch => new string(ch, 2)));
            try
            {
                return Color.ParseColor(v);
            }
            catch (ArgumentException)
            {
                // An unparsable color becomes transparent here, while Android's Color.ParseColor
                // throws.
                return Color.Transparent;
            }
        }

        internal static ViewStates ParseVisibility(string v)
        {
            switch (v)
            {
                case "invisible": return ViewStates.Invisible;
                case "gone": return ViewStates.Gone;
                default: return ViewStates.Visible;
            }
        }

        private static InputTypes ParseInputType(string v)
        {
            InputTypes result = 0;
            foreach (string part in v.Split('|'))
            {
                switch (part.Trim())
                {
                    case "none": break;
                    case "text": result |= InputTypes.ClassText; break;
                    case "textPassword": result |= InputTypes.ClassText | InputTypes.TextVariationPassword; break;
                    case "textMultiLine": result |= InputTypes.ClassText | InputTypes.TextFlagMultiLine; break;
                    case "number": result |= InputTypes.ClassNumber; break;
                    case "numberSigned": result |= InputTypes.ClassNumber | InputTypes.NumberFlagSigned; break;
                    case "numberDecimal": result |= InputTypes.ClassNumber | InputTypes.NumberFlagDecimal; break;
                    case "phone": result |= InputTypes.ClassPhone; break;
                    case "datetime": result |= InputTypes.ClassDatetime; break;
                    case "date": result |= InputTypes.ClassDatetime | InputTypes.DatetimeVariationDate; break;
                    case "time": result |= InputTypes.ClassDatetime | InputTypes.DatetimeVariationTime; break;
                    // Any other value, such as textEmailAddress or textCapSentences, adds only
                    // ClassText and drops the variation or flag that Android would set.
                    default: result |= InputTypes.ClassText; break;
                }
            }
            return result;
        }

        private static GravityFlags ParseGravity(string v)
        {
            GravityFlags g = GravityFlags.NoGravity;
            foreach (string part in v.Split('|'))
            {
                switch (part.Trim())
                {
                    case "center": g |= GravityFlags.Center; break;
                    case "center_horizontal": g |= GravityFlags.CenterHorizontal; break;
                    case "center_vertical": g |= GravityFlags.CenterVertical; break;
                    // Start and end map to Left and Right, and values such as fill or
                    // clip_vertical are dropped. Android keeps its relative Start and End flags.
                    case "left": case "start": g |= GravityFlags.Left; break;
                    case "right": case "end": g |= GravityFlags.Right; break;
                    case "top": g |= GravityFlags.Top; break;
                    case "bottom": g |= GravityFlags.Bottom; break;
                }
            }
            return g;
        }

        private static int Dimension(string v, int fallback)
        {
            if (v == null) return fallback;
            if (v == "match_parent" || v == "fill_parent") return ViewGroup.LayoutParams.MatchParent;
            if (v == "wrap_content") return ViewGroup.LayoutParams.WrapContent;
            string number = new string(v.TakeWhile(ch => char.IsDigit(ch) || ch == '.' || ch == '-').ToArray());
            // The number is taken without its unit, so "16dp" gives 16 with no scaling by screen
            // density, and a @dimen reference gets the fallback. Android converts dp and sp to
            // pixels.
            return double.TryParse(number, NumberStyles.Float, CultureInfo.InvariantCulture, out double d) ? (int)d : fallback;
        }

        /// <summary>The layout params a child's layout_ attributes give inside the parent, of the parent's kind.</summary>
        private static ViewGroup.LayoutParams ParamsFor(ViewGroup parent, XElement e)
        {
            int width = Dimension(AndroidAttr(e, "layout_width"), ViewGroup.LayoutParams.WrapContent);
            int height = Dimension(AndroidAttr(e, "layout_height"), ViewGroup.LayoutParams.WrapContent);
            float weight = float.TryParse(AndroidAttr(e, "layout_weight"), NumberStyles.Float, CultureInfo.InvariantCulture, out float w) ? w : 0;
            if (parent is TableRow) return new TableRow.LayoutParams(width, height, weight);
            if (parent is TableLayout) return new TableLayout.LayoutParams(width, height) { Weight = weight };
            if (parent is LinearLayout) return new LinearLayout.LayoutParams(width, height, weight);
            // Any other parent, RelativeLayout and FrameLayout included, gets plain params, so
            // layout rules, margins and layout_gravity are dropped. Android gives each layout its
            // own LayoutParams.
            return new ViewGroup.LayoutParams(width, height);
        }
    }
}

namespace Android.Views
{
    public class InflateException : Android.Util.AndroidRuntimeException
    {
        public InflateException(string message) : base(message) { }
    }
}
