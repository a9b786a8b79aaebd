namespace JalroRio.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManagerInstance {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(StringTable.een(49814), typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static System.Drawing.Bitmap BitmapResource01 {
            get {
                object obj = ResourceManagerInstance.GetObject(StringTable.een(49847), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap BitmapResource02 {
            get {
                object obj = ResourceManagerInstance.GetObject(StringTable.een(49787), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap BitmapResource03 {
            get {
                object obj = ResourceManagerInstance.GetObject(StringTable.een(49666), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap BitmapResource04 {
            get {
                object obj = ResourceManagerInstance.GetObject(StringTable.een(50122), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap BitmapResource05 {
            get {
                object obj = ResourceManagerInstance.GetObject(StringTable.een(50066), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap BitmapResource06 {
            get {
                object obj = ResourceManagerInstance.GetObject(StringTable.een(50012), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap BitmapResource07 {
            get {
                object obj = ResourceManagerInstance.GetObject(StringTable.een(50027), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap BitmapResource08 {
            get {
                object obj = ResourceManagerInstance.GetObject(StringTable.een(49968), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap BitmapResource09 {
            get {
                object obj = ResourceManagerInstance.GetObject(StringTable.een(49402), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap BitmapResource10 {
            get {
                object obj = ResourceManagerInstance.GetObject(StringTable.een(49289), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap BitmapResource11 {
            get {
                object obj = ResourceManagerInstance.GetObject(StringTable.een(49247), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap BitmapResource12 {
            get {
                object obj = ResourceManagerInstance.GetObject(StringTable.een(49261), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap BitmapResource13 {
            get {
                object obj = ResourceManagerInstance.GetObject(StringTable.een(49199), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap BitmapResource14 {
            get {
                object obj = ResourceManagerInstance.GetObject(StringTable.een(49663), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap BitmapResource15 {
            get {
                object obj = ResourceManagerInstance.GetObject(StringTable.een(49638), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap BitmapResource16 {
            get {
                object obj = ResourceManagerInstance.GetObject(StringTable.een(49559), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap BitmapResource17 {
            get {
                object obj = ResourceManagerInstance.GetObject(StringTable.een(49542), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static byte[] ByteArrayResource01 {
            get {
                object obj = ResourceManagerInstance.GetObject(StringTable.een(49589), resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] ByteArrayResource02 {
            get {
                object obj = ResourceManagerInstance.GetObject(StringTable.een(49574), resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] ByteArrayResource03 {
            get {
                object obj = ResourceManagerInstance.GetObject(StringTable.een(49491), resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] ByteArrayResource04 {
            get {
                object obj = ResourceManagerInstance.GetObject(StringTable.een(49484), resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static System.Drawing.Bitmap BitmapResource18 {
            get {
                object obj = ResourceManagerInstance.GetObject(StringTable.een(49529), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static byte[] ByteArrayResource05 {
            get {
                object obj = ResourceManagerInstance.GetObject(StringTable.een(37811), resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] ByteArrayResource06 {
            get {
                object obj = ResourceManagerInstance.GetObject(StringTable.een(49521), resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] ByteArrayResource07 {
            get {
                object obj = ResourceManagerInstance.GetObject(StringTable.een(49513), resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] ByteArrayResource08 {
            get {
                object obj = ResourceManagerInstance.GetObject(StringTable.een(49505), resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] ByteArrayResource09 {
            get {
                object obj = ResourceManagerInstance.GetObject(StringTable.een(49438), resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static System.Drawing.Bitmap BitmapResource19 {
            get {
                object obj = ResourceManagerInstance.GetObject(StringTable.een(49431), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap BitmapResource20 {
            get {
                object obj = ResourceManagerInstance.GetObject(StringTable.een(49408), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static byte[] ByteArrayResource10 {
            get {
                object obj = ResourceManagerInstance.GetObject(StringTable.een(49469), resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] ByteArrayResource11 {
            get {
                object obj = ResourceManagerInstance.GetObject(StringTable.een(49450), resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] ByteArrayResource12 {
            get {
                object obj = ResourceManagerInstance.GetObject(StringTable.een(52955), resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] ByteArrayResource13 {
            get {
                object obj = ResourceManagerInstance.GetObject(StringTable.een(52936), resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] ByteArrayResource14 {
            get {
                object obj = ResourceManagerInstance.GetObject(StringTable.een(52985), resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] ByteArrayResource15 {
            get {
                object obj = ResourceManagerInstance.GetObject(StringTable.een(52974), resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] ByteArrayResource16 {
            get {
                object obj = ResourceManagerInstance.GetObject(StringTable.een(52890), resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] ByteArrayResource17 {
            get {
                object obj = ResourceManagerInstance.GetObject(StringTable.een(52886), resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] ByteArrayResource18 {
            get {
                object obj = ResourceManagerInstance.GetObject(StringTable.een(52867), resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static System.Drawing.Bitmap BitmapResource21 {
            get {
                object obj = ResourceManagerInstance.GetObject(StringTable.een(52924), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap BitmapResource22 {
            get {
                object obj = ResourceManagerInstance.GetObject(StringTable.een(52911), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap BitmapResource23 {
            get {
                object obj = ResourceManagerInstance.GetObject(StringTable.een(52830), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap BitmapResource24 {
            get {
                object obj = ResourceManagerInstance.GetObject(StringTable.een(52803), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string TextResource {
            get {
                return ResourceManagerInstance.GetString(StringTable.een(52852), resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap BitmapResource25 {
            get {
                object obj = ResourceManagerInstance.GetObject(StringTable.een(52847), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap BitmapResource26 {
            get {
                object obj = ResourceManagerInstance.GetObject(StringTable.een(52759), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap BitmapResource27 {
            get {
                object obj = ResourceManagerInstance.GetObject(StringTable.een(52799), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap BitmapResource28 {
            get {
                object obj = ResourceManagerInstance.GetObject(StringTable.een(52771), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap BitmapResource29 {
            get {
                object obj = ResourceManagerInstance.GetObject(StringTable.een(53201), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
